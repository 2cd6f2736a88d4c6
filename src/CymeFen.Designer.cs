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
        private TreeView treeMail;
        private TreeView treeCalendar;
        private TreeView treeContacts;
        private TreeView treeTasks;
        private TreeView treeNotes;
        private TreeView treeOthers;
        private TreeView treeSourceFolders;
        private Paravit.FastObjectListView lvMessages;
        private Paravit.OLVColumn colSubject;
        private Paravit.OLVColumn colSenderName;
        private Paravit.OLVColumn colDeliveryTime;
        private ProgressBar progressBar;

        private Product pd;
        private List<sourceFileList> sourceFileListData;
        private string currentSourcePath;
        private List<clsFolderList> sourceFolders;
        private List<clsFolderList> mailFolders;
        private List<clsFolderList> calendarFolders;
        private List<clsFolderList> contactFolders;
        private List<clsFolderList> taskFolders;
        private List<clsFolderList> noteFolders;
        private List<clsFolderList> otherFolders;
        private bool GkO1TBRfpu;
        private string emlRootKind;
        private string emlRootPath;
        private string emlOtherRootPath;
        private string folderTreeRootPath;

        public CymeFen()
        {
            pd = new Product { pd_title = en_US.pd_title };
            sourceFileListData = new List<sourceFileList>();
            mailFolders = new List<clsFolderList>();
            calendarFolders = new List<clsFolderList>();
            contactFolders = new List<clsFolderList>();
            taskFolders = new List<clsFolderList>();
            noteFolders = new List<clsFolderList>();
            otherFolders = new List<clsFolderList>();
            InitializeComponent();
        }

        /// <summary>
        /// Starts a new folder list for the next source.
        /// </summary>
        private void StartSourceFolders()
        {
            sourceFolders = new List<clsFolderList>();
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
            treeSourceFolders.Nodes.Clear();
            foreach (sourceFileList source in sourceFileListData)
            {
                try
                {
                    StartSourceFolders();
                    using (PersonalStorage storage = PersonalStorage.FromFile(source.FilePath))
                    {
                        AddStorageFolders(storage.RootFolder, treeSourceFolders.Nodes.Add(source.FilePath));
                    }
                    source.FolderList = sourceFolders;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            foreach (TreeView tree in new[] { treeMail, treeCalendar, treeContacts, treeTasks, treeNotes, treeOthers })
            {
                tree.Nodes.Clear();
            }
            foreach (List<clsFolderList> list in new[] { mailFolders, calendarFolders, contactFolders, taskFolders, noteFolders, otherFolders })
            {
                list.Clear();
            }
            lvMessages.ClearObjects();
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28736), treeMail);
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28426), treeCalendar);
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48212), treeContacts);
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28604), treeTasks);
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28526), treeNotes);
            PopulateCategoryTree(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48226), treeOthers);
        }

        /// <summary>
        /// Adds a node for every folder below parent, depth first, and records each folder with it.
        /// </summary>
        private void AddStorageFolders(FolderInfo parent, TreeNode parentNode)
        {
            foreach (FolderInfo folder in parent.EnumerateFolders())
            {
                TreeNode node = parentNode.Nodes.Add(folder.DisplayName);
                sourceFolders.Add(new clsFolderList { folderInfo = folder, FullPath = node.FullPath, TreeNode = node });
                AddStorageFolders(folder, node);
            }
        }

        /// <summary>
        /// Lists the messages of the folder shown by node; a node with no folder clears the list.
        /// </summary>
        private void ShowFolderMessages(TreeNode node)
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
        private void CheckChildNodes(TreeNode node, bool isChecked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = isChecked;
                CheckChildNodes(child, isChecked);
            }
        }

        /// <summary>
        /// The icon of a folder, by the same class fragments as the category trees: 0 mail,
        /// 1 calendar, 2 contacts, 3 tasks, 4 notes, 5 any other.
        /// </summary>
        private int GetFolderImageIndex(string name, string containerClass)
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
            return fragments.Length;
        }

        private void exportMailboxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeView[] trees = { treeMail, treeCalendar, treeContacts, treeTasks, treeNotes, treeOthers };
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
            this.treeMail = new System.Windows.Forms.TreeView();
            this.treeCalendar = new System.Windows.Forms.TreeView();
            this.treeContacts = new System.Windows.Forms.TreeView();
            this.treeTasks = new System.Windows.Forms.TreeView();
            this.treeNotes = new System.Windows.Forms.TreeView();
            this.treeOthers = new System.Windows.Forms.TreeView();
            this.treeSourceFolders = new System.Windows.Forms.TreeView();
            this.lvMessages = new Paravit.FastObjectListView();
            this.colSubject = new Paravit.OLVColumn();
            this.colSenderName = new Paravit.OLVColumn();
            this.colDeliveryTime = new Paravit.OLVColumn();
            this.progressBar = new System.Windows.Forms.ProgressBar();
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
            this.tabMail.Controls.Add(this.treeMail);
            this.tabMail.Text = "Mail";
            this.tabCalendar.Controls.Add(this.treeCalendar);
            this.tabCalendar.Text = "Calendar";
            this.tabContacts.Controls.Add(this.treeContacts);
            this.tabContacts.Text = "Contacts";
            this.tabTasks.Controls.Add(this.treeTasks);
            this.tabTasks.Text = "Tasks";
            this.tabNotes.Controls.Add(this.treeNotes);
            this.tabNotes.Text = "Notes";
            this.tabOthers.Controls.Add(this.treeOthers);
            this.tabOthers.Text = "Others";
            this.treeMail.CheckBoxes = true;
            this.treeMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMail.Name = "treeMail";
            this.treeMail.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeMail_AfterCheck);
            this.treeMail.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMail_AfterSelect);
            this.treeCalendar.CheckBoxes = true;
            this.treeCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCalendar.Name = "treeCalendar";
            this.treeCalendar.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeCalendar_AfterCheck);
            this.treeCalendar.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeCalendar_AfterSelect);
            this.treeContacts.CheckBoxes = true;
            this.treeContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeContacts.Name = "treeContacts";
            this.treeContacts.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeContacts_AfterCheck);
            this.treeContacts.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeContacts_AfterSelect);
            this.treeTasks.CheckBoxes = true;
            this.treeTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeTasks.Name = "treeTasks";
            this.treeTasks.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeTasks_AfterCheck);
            this.treeTasks.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeTasks_AfterSelect);
            this.treeNotes.CheckBoxes = true;
            this.treeNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeNotes.Name = "treeNotes";
            this.treeNotes.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeNotes_AfterCheck);
            this.treeNotes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeNotes_AfterSelect);
            this.treeOthers.CheckBoxes = true;
            this.treeOthers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeOthers.Name = "treeOthers";
            this.treeOthers.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeOthers_AfterCheck);
            this.treeOthers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeOthers_AfterSelect);
            // 
            // treeSourceFolders: the folders as read from the sources, not shown
            // 
            this.treeSourceFolders.Name = "treeSourceFolders";
            this.treeSourceFolders.Visible = false;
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
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(960, 16);
            // 
            // CymeFen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 560);
            this.Controls.Add(this.lvMessages);
            this.Controls.Add(this.tabCategories);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.treeSourceFolders);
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
