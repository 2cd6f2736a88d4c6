using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using CymeFen.Language;

namespace CymeFen
{
    /// <summary>
    /// The main window: the sources' folders in six category trees, and the messages of the folder
    /// selected in one of them.
    /// </summary>
    public partial class CymeFen : Form
    {
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem exportMailboxToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private TabControl tabCategories;
        private TabPage tabMail;
        private TabPage tabCalendar;
        private TabPage tabContacts;
        private TabPage tabTasks;
        private TabPage tabNotes;
        private TabPage tabOthers;
        private TreeView MC7xvstKW3;
        private TreeView F2TxnG9UcQ;
        private TreeView PyFxMmWvua;
        private TreeView oJrxidlYr5;
        private TreeView c6nxbc5X5N;
        private TreeView H49xrv7MKd;
        private TreeView pvexV9iynb;
        private Paravit.FastObjectListView lvMessages;
        private Paravit.OLVColumn colSubject;
        private Paravit.OLVColumn colSenderName;
        private Paravit.OLVColumn colDeliveryTime;
        private ProgressBar u8exus5fVm;

        private Product pd;
        private List<sourceFileList> sourceFileListData;
        private string Jui1pwrF24;
        private List<clsFolderList> gjWl7rtF0g;
        private List<clsFolderList> EgVlkncLp4;
        private List<clsFolderList> CPjlR7ftBd;
        private List<clsFolderList> zk5lIqL7yW;
        private List<clsFolderList> QG2l4cBN7r;
        private List<clsFolderList> KbHlBQQQh4;
        private List<clsFolderList> imkl9qyFA4;
        private bool GkO1TBRfpu;
        private string eP61YFMveC;
        private string DTd1Dy3aJy;
        private string bgx1jgndZ4;
        private string qq815sK0oi;

        public CymeFen()
        {
            pd = new Product { pd_title = en_US.pd_title };
            sourceFileListData = new List<sourceFileList>();
            EgVlkncLp4 = new List<clsFolderList>();
            CPjlR7ftBd = new List<clsFolderList>();
            zk5lIqL7yW = new List<clsFolderList>();
            QG2l4cBN7r = new List<clsFolderList>();
            KbHlBQQQh4 = new List<clsFolderList>();
            imkl9qyFA4 = new List<clsFolderList>();
            InitializeComponent();
        }

        /// <summary>
        /// Starts a new folder list for the next source.
        /// </summary>
        private void eNDFYqhKUo()
        {
            gjWl7rtF0g = new List<clsFolderList>();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog works on a copy, so Close leaves the loaded sources as they were.
            using (BrowseLoadDialog dialog = new BrowseLoadDialog())
            {
                dialog.pd = pd;
                dialog.sourceFileListData = new List<sourceFileList>(sourceFileListData);
                dialog.ShowDialog(this);
                if (dialog.CancelProcess)
                {
                    return;
                }
                sourceFileListData = dialog.sourceFileListData;
            }
            pvexV9iynb.Nodes.Clear();
            foreach (sourceFileList source in sourceFileListData)
            {
                try
                {
                    eNDFYqhKUo();
                    using (PersonalStorage storage = PersonalStorage.FromFile(source.FilePath))
                    {
                        AddStorageFolders(storage.RootFolder, pvexV9iynb.Nodes.Add(source.FilePath));
                    }
                    source.FolderList = gjWl7rtF0g;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            foreach (TreeView tree in new[] { MC7xvstKW3, F2TxnG9UcQ, PyFxMmWvua, oJrxidlYr5, c6nxbc5X5N, H49xrv7MKd })
            {
                tree.Nodes.Clear();
            }
            foreach (List<clsFolderList> list in new[] { EgVlkncLp4, CPjlR7ftBd, zk5lIqL7yW, QG2l4cBN7r, KbHlBQQQh4, imkl9qyFA4 })
            {
                list.Clear();
            }
            lvMessages.ClearObjects();
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28736), MC7xvstKW3);
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28426), F2TxnG9UcQ);
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48212), PyFxMmWvua);
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28604), oJrxidlYr5);
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28526), c6nxbc5X5N);
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48226), H49xrv7MKd);
        }

        /// <summary>
        /// Adds a node for every folder below parent, depth first, and records each folder with it.
        /// </summary>
        private void AddStorageFolders(FolderInfo parent, TreeNode parentNode)
        {
            foreach (FolderInfo folder in parent.EnumerateFolders())
            {
                TreeNode node = parentNode.Nodes.Add(folder.DisplayName);
                gjWl7rtF0g.Add(new clsFolderList { folderInfo = folder, FullPath = node.FullPath, TreeNode = node });
                AddStorageFolders(folder, node);
            }
        }

        /// <summary>
        /// Lists the messages of the folder shown by node; a node with no folder clears the list.
        /// </summary>
        private void vSKHuv2FjS(TreeNode node)
        {
            lvMessages.ClearObjects();
            foreach (sourceFileList source in sourceFileListData)
            {
                foreach (clsFolderList folder in source.FolderList ?? new List<clsFolderList>())
                {
                    if (folder.TreeNode == node)
                    {
                        using (PersonalStorage storage = PersonalStorage.FromFile(source.FilePath))
                        {
                            FolderInfo folderInfo = storage.GetFolderById(folder.folderInfo.EntryId);
                            foreach (MessageInfo messageInfo in folderInfo.GetContents())
                            {
                                lvMessages.AddObject(storage.ExtractMessage(messageInfo));
                            }
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gives every node below node the same check state.
        /// </summary>
        private void bsmHvU5JnJ(TreeNode node, bool isChecked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = isChecked;
                bsmHvU5JnJ(child, isChecked);
            }
        }

        /// <summary>
        /// The icon of a folder, by the same class fragments as the category trees: 0 mail,
        /// 1 calendar, 2 contacts, 3 tasks, 4 notes, 5 any other.
        /// </summary>
        private int Gf9FamNlju(string name, string containerClass)
        {
            string folderClass = (containerClass ?? "").ToLower();
            int[] fragments = { 28736, 28446, 28662, 28604, 28526 };
            for (int i = 0; i < fragments.Length; i++)
            {
                if (folderClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(fragments[i])))
                {
                    return i;
                }
            }
            return 5;
        }

        private void exportMailboxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeView[] trees = { MC7xvstKW3, F2TxnG9UcQ, PyFxMmWvua, oJrxidlYr5, c6nxbc5X5N, H49xrv7MKd };
            using (SaveostpstOptions options = new SaveostpstOptions())
            {
                options.treeView = trees[tabCategories.SelectedIndex];
                options.SoftwareAs = "PST";
                options.pd = pd;
                options.sourceFileListData = sourceFileListData;
                options.ShowDialog(this);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMailboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabCategories = new System.Windows.Forms.TabControl();
            this.tabMail = new System.Windows.Forms.TabPage();
            this.tabCalendar = new System.Windows.Forms.TabPage();
            this.tabContacts = new System.Windows.Forms.TabPage();
            this.tabTasks = new System.Windows.Forms.TabPage();
            this.tabNotes = new System.Windows.Forms.TabPage();
            this.tabOthers = new System.Windows.Forms.TabPage();
            this.MC7xvstKW3 = new System.Windows.Forms.TreeView();
            this.F2TxnG9UcQ = new System.Windows.Forms.TreeView();
            this.PyFxMmWvua = new System.Windows.Forms.TreeView();
            this.oJrxidlYr5 = new System.Windows.Forms.TreeView();
            this.c6nxbc5X5N = new System.Windows.Forms.TreeView();
            this.H49xrv7MKd = new System.Windows.Forms.TreeView();
            this.pvexV9iynb = new System.Windows.Forms.TreeView();
            this.lvMessages = new Paravit.FastObjectListView();
            this.colSubject = new Paravit.OLVColumn();
            this.colSenderName = new Paravit.OLVColumn();
            this.colDeliveryTime = new Paravit.OLVColumn();
            this.u8exus5fVm = new System.Windows.Forms.ProgressBar();
            this.menuStrip1.SuspendLayout();
            this.tabCategories.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.exportMailboxToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = en_US.File;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = en_US.Open;
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.exportMailboxToolStripMenuItem.Name = "exportMailboxToolStripMenuItem";
            this.exportMailboxToolStripMenuItem.Text = en_US.ExportMailbox;
            this.exportMailboxToolStripMenuItem.Click += new System.EventHandler(this.exportMailboxToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = en_US.Exit;
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tabCategories: one tree of folders a category
            // 
            this.tabCategories.Controls.Add(this.tabMail);
            this.tabCategories.Controls.Add(this.tabCalendar);
            this.tabCategories.Controls.Add(this.tabContacts);
            this.tabCategories.Controls.Add(this.tabTasks);
            this.tabCategories.Controls.Add(this.tabNotes);
            this.tabCategories.Controls.Add(this.tabOthers);
            this.tabCategories.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabCategories.Name = "tabCategories";
            this.tabCategories.Size = new System.Drawing.Size(330, 500);
            this.tabMail.Controls.Add(this.MC7xvstKW3);
            this.tabMail.Text = "Mail";
            this.tabCalendar.Controls.Add(this.F2TxnG9UcQ);
            this.tabCalendar.Text = "Calendar";
            this.tabContacts.Controls.Add(this.PyFxMmWvua);
            this.tabContacts.Text = "Contacts";
            this.tabTasks.Controls.Add(this.oJrxidlYr5);
            this.tabTasks.Text = "Tasks";
            this.tabNotes.Controls.Add(this.c6nxbc5X5N);
            this.tabNotes.Text = "Notes";
            this.tabOthers.Controls.Add(this.H49xrv7MKd);
            this.tabOthers.Text = "Others";
            this.MC7xvstKW3.CheckBoxes = true;
            this.MC7xvstKW3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MC7xvstKW3.Name = "MC7xvstKW3";
            this.MC7xvstKW3.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree1_AfterCheck);
            this.MC7xvstKW3.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree1_AfterSelect);
            this.F2TxnG9UcQ.CheckBoxes = true;
            this.F2TxnG9UcQ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.F2TxnG9UcQ.Name = "F2TxnG9UcQ";
            this.F2TxnG9UcQ.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree2_AfterCheck);
            this.F2TxnG9UcQ.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree2_AfterSelect);
            this.PyFxMmWvua.CheckBoxes = true;
            this.PyFxMmWvua.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PyFxMmWvua.Name = "PyFxMmWvua";
            this.PyFxMmWvua.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree3_AfterCheck);
            this.PyFxMmWvua.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree3_AfterSelect);
            this.oJrxidlYr5.CheckBoxes = true;
            this.oJrxidlYr5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oJrxidlYr5.Name = "oJrxidlYr5";
            this.oJrxidlYr5.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree4_AfterCheck);
            this.oJrxidlYr5.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree4_AfterSelect);
            this.c6nxbc5X5N.CheckBoxes = true;
            this.c6nxbc5X5N.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c6nxbc5X5N.Name = "c6nxbc5X5N";
            this.c6nxbc5X5N.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree5_AfterCheck);
            this.c6nxbc5X5N.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree5_AfterSelect);
            this.H49xrv7MKd.CheckBoxes = true;
            this.H49xrv7MKd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.H49xrv7MKd.Name = "H49xrv7MKd";
            this.H49xrv7MKd.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree6_AfterCheck);
            this.H49xrv7MKd.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree6_AfterSelect);
            // 
            // pvexV9iynb: the folders as read from the sources, not shown
            // 
            this.pvexV9iynb.Name = "pvexV9iynb";
            this.pvexV9iynb.Visible = false;
            // 
            // lvMessages
            // 
            this.lvMessages.AllColumns.Add(this.colSubject);
            this.lvMessages.AllColumns.Add(this.colSenderName);
            this.lvMessages.AllColumns.Add(this.colDeliveryTime);
            this.lvMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSubject,
            this.colSenderName,
            this.colDeliveryTime});
            this.lvMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMessages.FullRowSelect = true;
            this.lvMessages.GridLines = true;
            this.lvMessages.Name = "lvMessages";
            this.lvMessages.View = System.Windows.Forms.View.Details;
            this.colSubject.AspectName = "Subject";
            this.colSubject.Text = en_US.Subject;
            this.colSubject.Width = 300;
            this.colSenderName.AspectName = "SenderName";
            this.colSenderName.Text = en_US.From;
            this.colSenderName.Width = 160;
            this.colDeliveryTime.AspectName = "DeliveryTime";
            this.colDeliveryTime.Text = en_US.Date;
            this.colDeliveryTime.Width = 140;
            // 
            // u8exus5fVm
            // 
            this.u8exus5fVm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.u8exus5fVm.Name = "u8exus5fVm";
            this.u8exus5fVm.Size = new System.Drawing.Size(960, 16);
            // 
            // CymeFen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 560);
            this.Controls.Add(this.lvMessages);
            this.Controls.Add(this.tabCategories);
            this.Controls.Add(this.u8exus5fVm);
            this.Controls.Add(this.pvexV9iynb);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CymeFen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = en_US.MailPreview;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabCategories.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
