using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CymeFen {
    public partial class SaveostpstOptions : Form {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveostpstOptions));
            this.txtSaveTo = new System.Windows.Forms.TextBox();
            this.lblSaveTo = new System.Windows.Forms.Label();
            this.lblOptions = new System.Windows.Forms.Label();
            this.logListView = new Paravit.FastObjectListView();
            this.colSourceFolder = new Paravit.OLVColumn();
            this.olvColumnFileSize = new Paravit.OLVColumn();
            this.olvColumnTotalMessages = new Paravit.OLVColumn();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progbar = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblFolder = new System.Windows.Forms.Label();
            this.loadingCircle2 = new MRG.Controls.UI.LoadingCircle();
            this.panelrdn = new System.Windows.Forms.TableLayoutPanel();
            this.rdn_NdayEmails = new System.Windows.Forms.RadioButton();
            this.panelAdvanceOption = new System.Windows.Forms.Panel();
            this.chkAdvanceOption = new System.Windows.Forms.CheckBox();
            this.advLabel = new System.Windows.Forms.Label();
            this.cmbAdvance = new System.Windows.Forms.ComboBox();
            this.lblAdvance = new System.Windows.Forms.Label();
            this.rdn_bymonth = new System.Windows.Forms.RadioButton();
            this.rdn_bydate = new System.Windows.Forms.RadioButton();
            this.rdn_dateRange = new System.Windows.Forms.RadioButton();
            this.rdn_DBX = new System.Windows.Forms.RadioButton();
            this.rdn_IMAP = new System.Windows.Forms.RadioButton();
            this.rdn_bySubject = new System.Windows.Forms.RadioButton();
            this.rdn_NewMails = new System.Windows.Forms.RadioButton();
            this.rdn_SharePoint = new System.Windows.Forms.RadioButton();
            this.rdn_IncludeSub = new System.Windows.Forms.RadioButton();
            this.rdn_AllMails = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbFileFormat = new System.Windows.Forms.ComboBox();
            this.txtFileSize = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.logListView)).BeginInit();
            this.panelrdn.SuspendLayout();
            this.panelAdvanceOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSaveTo
            // 
            this.txtSaveTo.Enabled = false;
            this.txtSaveTo.Location = new System.Drawing.Point(10, 105);
            this.txtSaveTo.Name = "txtSaveTo";
            this.txtSaveTo.Size = new System.Drawing.Size(473, 20);
            this.txtSaveTo.TabIndex = 1;
            // 
            // lblSaveTo
            // 
            this.lblSaveTo.AutoSize = true;
            this.lblSaveTo.BackColor = System.Drawing.Color.Transparent;
            this.lblSaveTo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaveTo.Location = new System.Drawing.Point(9, 84);
            this.lblSaveTo.Name = "lblSaveTo";
            this.lblSaveTo.Size = new System.Drawing.Size(101, 14);
            this.lblSaveTo.TabIndex = 3;
            this.lblSaveTo.Text = "Destination Folder";
            // 
            // lblOptions
            // 
            this.lblOptions.AutoSize = true;
            this.lblOptions.BackColor = System.Drawing.Color.Transparent;
            this.lblOptions.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOptions.Location = new System.Drawing.Point(9, 137);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(91, 14);
            this.lblOptions.TabIndex = 4;
            this.lblOptions.Text = "Filter Options";
            this.lblOptions.Click += new System.EventHandler(this.lblOptions_Click);
            // 
            // logListView
            // 
            this.logListView.AllColumns.Add(this.colSourceFolder);
            this.logListView.AllColumns.Add(this.olvColumnFileSize);
            this.logListView.AllColumns.Add(this.olvColumnTotalMessages);
            this.logListView.AllowColumnReorder = true;
            this.logListView.AllowDrop = true;
            this.logListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.logListView.CellEditUseWholeCell = false;
            this.logListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSourceFolder,
            this.olvColumnFileSize,
            this.olvColumnTotalMessages});
            this.logListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.logListView.FullRowSelect = true;
            this.logListView.GridLines = true;
            this.logListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.logListView.HeaderUsesThemes = true;
            this.logListView.HeaderWordWrap = true;
            this.logListView.HideSelection = false;
            this.logListView.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.logListView.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.logListView.IncludeColumnHeadersInCopy = true;
            this.logListView.Location = new System.Drawing.Point(10, 346);
            this.logListView.Name = "logListView";
            this.logListView.SelectColumnsOnRightClickBehaviour = Paravit.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.logListView.ShowGroups = false;
            this.logListView.ShowImagesOnSubItems = true;
            this.logListView.Size = new System.Drawing.Size(564, 157);
            this.logListView.TabIndex = 6;
            this.logListView.UseCompatibleStateImageBehavior = false;
            this.logListView.UseExplorerTheme = true;
            this.logListView.UseFiltering = true;
            this.logListView.View = System.Windows.Forms.View.Details;
            this.logListView.VirtualMode = true;
            // 
            // colSourceFolder
            // 
            this.colSourceFolder.AspectName = "folder_path";
            this.colSourceFolder.FillsFreeSpace = true;
            this.colSourceFolder.Text = "Source Folder";
            this.colSourceFolder.Width = 181;
            // 
            // olvColumnFileSize
            // 
            this.olvColumnFileSize.AspectName = "saved_message_count";
            this.olvColumnFileSize.Text = "Saved Messages";
            this.olvColumnFileSize.Width = 120;
            // 
            // olvColumnTotalMessages
            // 
            this.olvColumnTotalMessages.AspectName = "loaded_message_count";
            this.olvColumnTotalMessages.Text = "Total Messages";
            this.olvColumnTotalMessages.Width = 120;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 619);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(586, 22);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // btnFinish
            // 
            this.btnFinish.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinish.ForeColor = System.Drawing.Color.White;
            this.btnFinish.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFinish.Location = new System.Drawing.Point(299, 580);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(85, 33);
            this.btnFinish.TabIndex = 11;
            this.btnFinish.Text = "Finish";
            this.btnFinish.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFinish.UseVisualStyleBackColor = false;
            this.btnFinish.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(181)))), ((int)(((byte)(73)))));
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(171, 580);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(122, 34);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save to..";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.ForeColor = System.Drawing.Color.White;
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(489, 102);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(85, 26);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse..";
            this.btnBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(11, 323);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(37, 14);
            this.lblStatus.TabIndex = 13;
            this.lblStatus.Text = "Status";
            // 
            // progbar
            // 
            this.progbar.Location = new System.Drawing.Point(12, 527);
            this.progbar.Name = "progbar";
            this.progbar.Size = new System.Drawing.Size(562, 16);
            this.progbar.TabIndex = 16;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(12, 507);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(133, 13);
            this.lblMessage.TabIndex = 19;
            this.lblMessage.Text = "No items to be imported.";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Teal;
            this.lblTitle.Location = new System.Drawing.Point(363, 322);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(97, 17);
            this.lblTitle.TabIndex = 29;
            this.lblTitle.Text = "Mailbox Details";
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(58, 559);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(28, 13);
            this.lblFolder.TabIndex = 30;
            this.lblFolder.Text = "none";
            // 
            // loadingCircle2
            // 
            this.loadingCircle2.Active = true;
            this.loadingCircle2.Color = System.Drawing.SystemColors.MenuHighlight;
            this.loadingCircle2.InnerCircleRadius = 5;
            this.loadingCircle2.Location = new System.Drawing.Point(14, 547);
            this.loadingCircle2.Name = "loadingCircle2";
            this.loadingCircle2.NumberSpoke = 12;
            this.loadingCircle2.OuterCircleRadius = 11;
            this.loadingCircle2.RotationSpeed = 100;
            this.loadingCircle2.Size = new System.Drawing.Size(39, 34);
            this.loadingCircle2.SpokeThickness = 2;
            this.loadingCircle2.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle2.TabIndex = 31;
            this.loadingCircle2.Text = "loadingCircle2";
            this.loadingCircle2.Visible = false;
            // 
            // panelrdn
            // 
            this.panelrdn.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.panelrdn.ColumnCount = 2;
            this.panelrdn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelrdn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 362F));
            this.panelrdn.Controls.Add(this.rdn_NdayEmails, 0, 5);
            this.panelrdn.Controls.Add(this.panelAdvanceOption, 1, 0);
            this.panelrdn.Controls.Add(this.rdn_bymonth, 0, 0);
            this.panelrdn.Controls.Add(this.rdn_bydate, 0, 1);
            this.panelrdn.Controls.Add(this.rdn_dateRange, 0, 2);
            this.panelrdn.Controls.Add(this.rdn_DBX, 1, 2);
            this.panelrdn.Controls.Add(this.rdn_IMAP, 0, 3);
            this.panelrdn.Controls.Add(this.rdn_bySubject, 1, 3);
            this.panelrdn.Controls.Add(this.rdn_NewMails, 0, 4);
            this.panelrdn.Controls.Add(this.rdn_SharePoint, 1, 4);
            this.panelrdn.Controls.Add(this.rdn_IncludeSub, 1, 5);
            this.panelrdn.Controls.Add(this.rdn_AllMails, 1, 1);
            this.panelrdn.Location = new System.Drawing.Point(10, 155);
            this.panelrdn.Name = "panelrdn";
            this.panelrdn.RowCount = 6;
            this.panelrdn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.panelrdn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.panelrdn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.panelrdn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.panelrdn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.panelrdn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.panelrdn.Size = new System.Drawing.Size(564, 161);
            this.panelrdn.TabIndex = 32;
            // 
            // rdn_NdayEmails
            // 
            this.rdn_NdayEmails.AutoSize = true;
            this.rdn_NdayEmails.Location = new System.Drawing.Point(5, 136);
            this.rdn_NdayEmails.Name = "rdn_NdayEmails";
            this.rdn_NdayEmails.Size = new System.Drawing.Size(136, 17);
            this.rdn_NdayEmails.TabIndex = 38;
            this.rdn_NdayEmails.Text = "Get emails of last N days";
            this.rdn_NdayEmails.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_NdayEmails.UseVisualStyleBackColor = true;
            this.rdn_NdayEmails.CheckedChanged += new System.EventHandler(this.rdn_NdayEmails_CheckedChanged);
            // 
            // panelAdvanceOption
            // 
            this.panelAdvanceOption.Controls.Add(this.chkAdvanceOption);
            this.panelAdvanceOption.Controls.Add(this.advLabel);
            this.panelAdvanceOption.Controls.Add(this.cmbAdvance);
            this.panelAdvanceOption.Controls.Add(this.lblAdvance);
            this.panelAdvanceOption.Location = new System.Drawing.Point(203, 5);
            this.panelAdvanceOption.Name = "panelAdvanceOption";
            this.panelAdvanceOption.Size = new System.Drawing.Size(257, 21);
            this.panelAdvanceOption.TabIndex = 36;
            // 
            // chkAdvanceOption
            // 
            this.chkAdvanceOption.AutoSize = true;
            this.chkAdvanceOption.Location = new System.Drawing.Point(4, 3);
            this.chkAdvanceOption.Name = "chkAdvanceOption";
            this.chkAdvanceOption.Size = new System.Drawing.Size(70, 17);
            this.chkAdvanceOption.TabIndex = 33;
            this.chkAdvanceOption.Text = "EndDate";
            this.chkAdvanceOption.UseVisualStyleBackColor = true;
            this.chkAdvanceOption.CheckedChanged += new System.EventHandler(this.chkAdvanceOption_CheckedChanged);
            // 
            // advLabel
            // 
            this.advLabel.AutoSize = true;
            this.advLabel.Location = new System.Drawing.Point(231, 4);
            this.advLabel.Name = "advLabel";
            this.advLabel.Size = new System.Drawing.Size(22, 13);
            this.advLabel.TabIndex = 33;
            this.advLabel.Text = "...";
            // 
            // cmbAdvance
            // 
            this.cmbAdvance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdvance.FormattingEnabled = true;
            this.cmbAdvance.Items.AddRange(new object[] {
            "Jan",
            "Feb",
            "Mar",
            "Apr",
            "May",
            "Jun",
            "Jul",
            "Aug",
            "Sep",
            "Oct",
            "Nov",
            "Dec",
            "All"});
            this.cmbAdvance.Location = new System.Drawing.Point(165, 0);
            this.cmbAdvance.Name = "cmbAdvance";
            this.cmbAdvance.Size = new System.Drawing.Size(60, 21);
            this.cmbAdvance.TabIndex = 35;
            // 
            // lblAdvance
            // 
            this.lblAdvance.AutoSize = true;
            this.lblAdvance.Location = new System.Drawing.Point(83, 4);
            this.lblAdvance.Name = "lblAdvance";
            this.lblAdvance.Size = new System.Drawing.Size(76, 13);
            this.lblAdvance.TabIndex = 34;
            this.lblAdvance.Text = "Choose month:";
            // 
            // rdn_bymonth
            // 
            this.rdn_bymonth.AutoSize = true;
            this.rdn_bymonth.Checked = true;
            this.rdn_bymonth.Location = new System.Drawing.Point(5, 5);
            this.rdn_bymonth.Name = "rdn_bymonth";
            this.rdn_bymonth.Size = new System.Drawing.Size(86, 17);
            this.rdn_bymonth.TabIndex = 0;
            this.rdn_bymonth.TabStop = true;
            this.rdn_bymonth.Text = "emails by ...";
            this.rdn_bymonth.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_bymonth.UseVisualStyleBackColor = true;
            this.rdn_bymonth.CheckedChanged += new System.EventHandler(this.rdn_bymonth_CheckedChanged);
            // 
            // rdn_bydate
            // 
            this.rdn_bydate.AutoSize = true;
            this.rdn_bydate.Location = new System.Drawing.Point(5, 34);
            this.rdn_bydate.Name = "rdn_bydate";
            this.rdn_bydate.Size = new System.Drawing.Size(96, 17);
            this.rdn_bydate.TabIndex = 2;
            this.rdn_bydate.Text = "emails by date";
            this.rdn_bydate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_bydate.UseVisualStyleBackColor = true;
            this.rdn_bydate.CheckedChanged += new System.EventHandler(this.rdn_bydate_CheckedChanged);
            // 
            // rdn_dateRange
            // 
            this.rdn_dateRange.AutoSize = true;
            this.rdn_dateRange.Location = new System.Drawing.Point(5, 60);
            this.rdn_dateRange.Name = "rdn_dateRange";
            this.rdn_dateRange.Size = new System.Drawing.Size(89, 17);
            this.rdn_dateRange.TabIndex = 1;
            this.rdn_dateRange.Text = "datewise ...";
            this.rdn_dateRange.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_dateRange.UseVisualStyleBackColor = true;
            this.rdn_dateRange.CheckedChanged += new System.EventHandler(this.rdn_dateRange_CheckedChanged);
            // 
            // rdn_DBX
            // 
            this.rdn_DBX.AutoSize = true;
            this.rdn_DBX.Location = new System.Drawing.Point(203, 60);
            this.rdn_DBX.Name = "rdn_DBX";
            this.rdn_DBX.Size = new System.Drawing.Size(86, 17);
            this.rdn_DBX.TabIndex = 4;
            this.rdn_DBX.Text = "emails from ";
            this.rdn_DBX.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_DBX.UseVisualStyleBackColor = true;
            this.rdn_DBX.CheckedChanged += new System.EventHandler(this.rdn_DBX_CheckedChanged);
            // 
            // rdn_IMAP
            // 
            this.rdn_IMAP.AutoSize = true;
            this.rdn_IMAP.Location = new System.Drawing.Point(5, 85);
            this.rdn_IMAP.Name = "rdn_IMAP";
            this.rdn_IMAP.Size = new System.Drawing.Size(94, 17);
            this.rdn_IMAP.TabIndex = 5;
            this.rdn_IMAP.Text = "emails from ";
            this.rdn_IMAP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_IMAP.UseVisualStyleBackColor = true;
            this.rdn_IMAP.CheckedChanged += new System.EventHandler(this.rdn_IMAP_CheckedChanged);
            // 
            // rdn_bySubject
            // 
            this.rdn_bySubject.AutoSize = true;
            this.rdn_bySubject.Location = new System.Drawing.Point(203, 85);
            this.rdn_bySubject.Name = "rdn_bySubject";
            this.rdn_bySubject.Size = new System.Drawing.Size(93, 17);
            this.rdn_bySubject.TabIndex = 6;
            this.rdn_bySubject.Text = "emails from ";
            this.rdn_bySubject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_bySubject.UseVisualStyleBackColor = true;
            this.rdn_bySubject.CheckedChanged += new System.EventHandler(this.rdn_bySubject_CheckedChanged);
            // 
            // rdn_NewMails
            // 
            this.rdn_NewMails.AutoSize = true;
            this.rdn_NewMails.Location = new System.Drawing.Point(5, 110);
            this.rdn_NewMails.Name = "rdn_NewMails";
            this.rdn_NewMails.Size = new System.Drawing.Size(95, 17);
            this.rdn_NewMails.TabIndex = 7;
            this.rdn_NewMails.Text = "emails from ";
            this.rdn_NewMails.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_NewMails.UseVisualStyleBackColor = true;
            this.rdn_NewMails.CheckedChanged += new System.EventHandler(this.rdn_NewMails_CheckedChanged);
            // 
            // rdn_SharePoint
            // 
            this.rdn_SharePoint.AutoSize = true;
            this.rdn_SharePoint.Location = new System.Drawing.Point(203, 110);
            this.rdn_SharePoint.Name = "rdn_SharePoint";
            this.rdn_SharePoint.Size = new System.Drawing.Size(86, 17);
            this.rdn_SharePoint.TabIndex = 8;
            this.rdn_SharePoint.Text = "emails from ";
            this.rdn_SharePoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_SharePoint.UseVisualStyleBackColor = true;
            this.rdn_SharePoint.CheckedChanged += new System.EventHandler(this.rdn_SharePoint_CheckedChanged);
            // 
            // rdn_IncludeSub
            // 
            this.rdn_IncludeSub.AutoSize = true;
            this.rdn_IncludeSub.Location = new System.Drawing.Point(203, 136);
            this.rdn_IncludeSub.Name = "rdn_IncludeSub";
            this.rdn_IncludeSub.Size = new System.Drawing.Size(87, 17);
            this.rdn_IncludeSub.TabIndex = 3;
            this.rdn_IncludeSub.Text = "emails from ";
            this.rdn_IncludeSub.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_IncludeSub.UseVisualStyleBackColor = true;
            this.rdn_IncludeSub.CheckedChanged += new System.EventHandler(this.rdn_IncludeSub_CheckedChanged);
            // 
            // rdn_AllMails
            // 
            this.rdn_AllMails.AutoSize = true;
            this.rdn_AllMails.Location = new System.Drawing.Point(203, 34);
            this.rdn_AllMails.Name = "rdn_AllMails";
            this.rdn_AllMails.Size = new System.Drawing.Size(173, 17);
            this.rdn_AllMails.TabIndex = 37;
            this.rdn_AllMails.Text = "All emails";
            this.rdn_AllMails.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rdn_AllMails.UseVisualStyleBackColor = true;
            this.rdn_AllMails.CheckedChanged += new System.EventHandler(this.rdn_AllMails_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, -2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(587, 52);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 45;
            this.pictureBox1.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.lblHeader.Location = new System.Drawing.Point(82, 59);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(370, 12);
            this.lblHeader.TabIndex = 46;
            this.lblHeader.Text = "Windows 7,Vista,XP and server - w/SQL EXPRESS, OS: 32 and 64 bit (includes Window" +
                "s 8 and 10)";
            // 
            // cmbFileFormat
            // 
            this.cmbFileFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileFormat.FormattingEnabled = true;
            this.cmbFileFormat.Items.AddRange(new object[] {
            "PST",
            "MSG",
            "MSG\\UNICODE",
            "MSG\\ANSI",
            "PDF",
            "EML",
            "EML\\Multi Folder PST",
            "MBOX",
            "EMLX",
            "HTML"});
            this.cmbFileFormat.Location = new System.Drawing.Point(120, 132);
            this.cmbFileFormat.Name = "cmbFileFormat";
            this.cmbFileFormat.Size = new System.Drawing.Size(150, 21);
            this.cmbFileFormat.TabIndex = 47;
            // 
            // txtFileSize
            // 
            this.txtFileSize.Location = new System.Drawing.Point(280, 132);
            this.txtFileSize.Name = "txtFileSize";
            this.txtFileSize.Size = new System.Drawing.Size(40, 20);
            this.txtFileSize.TabIndex = 48;
            this.txtFileSize.Text = "1";
            // 
            // SaveostpstOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(586, 641);
            this.Controls.Add(this.txtFileSize);
            this.Controls.Add(this.cmbFileFormat);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panelrdn);
            this.Controls.Add(this.loadingCircle2);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progbar);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.logListView);
            this.Controls.Add(this.lblOptions);
            this.Controls.Add(this.lblSaveTo);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtSaveTo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveostpstOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "galnoRo OST to PST Converter";
            this.Load += new System.EventHandler(this.SaveostpstOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logListView)).EndInit();
            this.panelrdn.ResumeLayout(false);
            this.panelrdn.PerformLayout();
            this.panelAdvanceOption.ResumeLayout(false);
            this.panelAdvanceOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Disabled, so the user cannot type a path here.
        /// </summary>
        public System.Windows.Forms.TextBox txtSaveTo;
        private System.Windows.Forms.ComboBox cmbFileFormat;
        private System.Windows.Forms.TextBox txtFileSize;
        private System.Windows.Forms.Label lblSaveTo;
        private System.Windows.Forms.Label lblOptions;
        /// <summary>
        /// Columns read row fields by the names "folder_path", "saved_message_count" and "loaded_message_count", so
        /// renaming those properties leaves the cells blank without any build error.
        /// </summary>
        private Paravit.FastObjectListView logListView;
        private Paravit.OLVColumn colSourceFolder;
        private Paravit.OLVColumn olvColumnFileSize;
        private Paravit.OLVColumn olvColumnTotalMessages;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar progbar;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblFolder;
        private MRG.Controls.UI.LoadingCircle loadingCircle2;
        private System.Windows.Forms.TableLayoutPanel panelrdn;
        public System.Windows.Forms.RadioButton rdn_NdayEmails;
        private System.Windows.Forms.Panel panelAdvanceOption;
        public System.Windows.Forms.CheckBox chkAdvanceOption;
        public System.Windows.Forms.Label advLabel;
        /// <summary>
        /// Items 0 to 11 are the months January to December and item 12 is "All", so a selected
        /// index equals the month number minus one.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbAdvance;
        public System.Windows.Forms.Label lblAdvance;
        /// <summary>
        /// All the rdn_ buttons share panelrdn as their parent, so they form one group where only
        /// one can be checked; this one starts checked.
        /// </summary>
        public System.Windows.Forms.RadioButton rdn_bymonth;
        public System.Windows.Forms.RadioButton rdn_bydate;
        public System.Windows.Forms.RadioButton rdn_dateRange;
        public System.Windows.Forms.RadioButton rdn_DBX;
        public System.Windows.Forms.RadioButton rdn_IMAP;
        public System.Windows.Forms.RadioButton rdn_bySubject;
        public System.Windows.Forms.RadioButton rdn_NewMails;
        public System.Windows.Forms.RadioButton rdn_SharePoint;
        public System.Windows.Forms.RadioButton rdn_IncludeSub;
        public System.Windows.Forms.RadioButton rdn_AllMails;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblHeader;
    }
}
