/*
 * Collects a list of mailbox and database source files, plus a temporary working folder, in a
 * modal Windows Forms dialog. Files come from a single-file picker or a folder scan and are stored
 * in sourceFileListData. The list view only mirrors that list, so every add or remove handler
 * updates both. Load resets the dialog's state and sets CancelProcess to true, and only Convert
 * with a non-empty list clears it before closing. A caller can then read CancelProcess,
 * sourceFileListData and EDBTempPath from the public properties.
 */
using Paravit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CymeFen
{
	public class BrowseLoadDialog : Form
	{
		private IContainer components;

		private Label Label12;

		private Label Label11;

		private TextBox txtWorkingPath;

		private Button btnBrowseTemp;

		private Button btnCancel;

		private Button btnConvert;

		private Label label3;

		private PictureBox PictureBox1;

		private FastObjectListView flistBxSourcePath;

		private OLVColumn colName;

		private OLVColumn colStatus;

		private Button btnRemoveAll;

		private Button btnRemove;

		private Button btnAddFolder;

		private Button btnAddFiles;

		/// <summary>
		/// Supplies the message box title in btnConvert_Click, so it must be assigned before the
		/// user can press Convert.
		/// </summary>
		private Product _pd;

		/// <summary>
		/// True means the user did not confirm; only btnConvert_Click sets it to false.
		/// </summary>
		private bool _CancelProcess;

		private string _edbFilePath;

		private string _ostFilePath;

		private string _pstFilePath;

		private string _nsfFilePath;

		private string _mboxFolderPath;

		private string _emlFolderPath;

		private string _msgFolderPath;

		/// <summary>
		/// The backing list of selected sources; the list view is rebuilt from it, never the other
		/// way round.
		/// </summary>
		private List<sourceFileList> _sourceFileListData;

		private string _edbStmPath;

		/// <summary>
		/// Working folder; defaults to the system temp path in Load and changes only through
		/// btnBrowseTemp_Click.
		/// </summary>
		private string _edbTempPath;

		/// <summary>
		/// Set to "PST" by the constructor and overwritten with "MDB" when the form loads.
		/// </summary>
		private string _fileRecoveryType;

		private bool _advanceRecovery;

		/// <summary>
		/// Gets or sets the pd.
		/// </summary>
		/// <value>The pd.</value>
		public Product pd
		{
			get
			{
				return this._pd;
			}
			set
			{
				this._pd = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [cancel process].
		/// </summary>
		/// <value>
		/// <c>true</c> if [cancel process]; otherwise, <c>false</c>.
		/// </value>
		public bool CancelProcess
		{
			get
			{
				return this._CancelProcess;
			}
			set
			{
				this._CancelProcess = value;
			}
		}

		/// <summary>
		/// Gets or sets the EDB file path.
		/// </summary>
		/// <value>The EDB file path.</value>
		public string EDBFilePath
		{
			get
			{
				return this._edbFilePath;
			}
			set
			{
				this._edbFilePath = value;
			}
		}

		/// <summary>
		/// Gets or sets the OST file path.
		/// </summary>
		/// <value>The OST file path.</value>
		public string OSTFilePath
		{
			get
			{
				return this._ostFilePath;
			}
			set
			{
				this._ostFilePath = value;
			}
		}

		/// <summary>
		/// Gets or sets the PST file path.
		/// </summary>
		/// <value>The PST file path.</value>
		public string PSTFilePath
		{
			get
			{
				return this._pstFilePath;
			}
			set
			{
				this._pstFilePath = value;
			}
		}

		/// <summary>
		/// Gets or sets the NSF file path.
		/// </summary>
		/// <value>The NSF file path.</value>
		public string NSFFilePath
		{
			get
			{
				return this._nsfFilePath;
			}
			set
			{
				this._nsfFilePath = value;
			}
		}

		/// <summary>
		/// Gets or sets the MBOX folder path.
		/// </summary>
		/// <value>The MBOX folder path.</value>
		public string MBOXFolderPath
		{
			get
			{
				return this._mboxFolderPath;
			}
			set
			{
				this._mboxFolderPath = value;
			}
		}

		/// <summary>
		/// Gets or sets the eml folder path.
		/// </summary>
		/// <value>The eml folder path.</value>
		public string EMLFolderPath
		{
			get
			{
				return this._emlFolderPath;
			}
			set
			{
				this._emlFolderPath = value;
			}
		}

		/// <summary>
		/// Gets or sets the MSG folder path.
		/// </summary>
		/// <value>The MSG folder path.</value>
		public string MSGFolderPath
		{
			get
			{
				return this._msgFolderPath;
			}
			set
			{
				this._msgFolderPath = value;
			}
		}

		/// <summary>
		/// Gets or sets the source file list data.
		/// </summary>
		/// <value>The source file list data.</value>
		public List<sourceFileList> sourceFileListData
		{
			get
			{
				return this._sourceFileListData;
			}
			set
			{
				this._sourceFileListData = value;
			}
		}

		/// <summary>
		/// Gets or sets the EDB STM path.
		/// </summary>
		/// <value>The EDB STM path.</value>
		public string EDBSTMPath
		{
			get
			{
				return this._edbStmPath;
			}
			set
			{
				this._edbStmPath = value;
			}
		}

		/// <summary>
		/// Gets or sets the EDB temporary path.
		/// </summary>
		/// <value>The EDB temporary path.</value>
		public string EDBTempPath
		{
			get
			{
				return this._edbTempPath;
			}
			set
			{
				this._edbTempPath = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the file recovery.
		/// </summary>
		/// <value>The type of the file recovery.</value>
		public string FileRecoveryType
		{
			get
			{
				return this._fileRecoveryType;
			}
			set
			{
				this._fileRecoveryType = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [advance recovery].
		/// </summary>
		/// <value>
		///   <c>true</c> if [advance recovery]; otherwise, <c>false</c>.
		/// </value>
		public bool advanceRecovery
		{
			get
			{
				return this._advanceRecovery;
			}
			set
			{
				this._advanceRecovery = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BrowseLoadDialog"/> class.
		/// </summary>
		public BrowseLoadDialog()
		{
            this.InitializeComponent();
			// These two values last only until Load runs, which sets advanceRecovery to true and
			// FileRecoveryType to "MDB".
			advanceRecovery = false;
			FileRecoveryType = "PST";
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Marks the dialog as cancelled before closing so the caller ignores the collected
			// list.
			CancelProcess = true;
			base.Close();
		}

		/// <summary>
		/// Stores the chosen .mdb path in EDBSTMPath without touching any control; dismissing the
		/// picker leaves the previous value.
		/// </summary>
		private void btnBrowse_MDB_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "MDB File(*.mdb)|*.mdb;";
			openFileDialog.InitialDirectory = "C:";
			openFileDialog.Title = "Select MDB File";
			DialogResult dialogResult = openFileDialog.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				EDBSTMPath = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// txtWorkingPath is disabled, so this picker is the only way to change the working folder;
		/// the property and the text box are updated together.
		/// </summary>
		private void btnBrowseTemp_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			DialogResult dialogResult = folderBrowserDialog.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				EDBTempPath = folderBrowserDialog.SelectedPath;
				txtWorkingPath.Text = EDBTempPath;
			}
		}

		private void BrowseLoadDialog_Load(object sender, EventArgs e)
		{
			// Defaults to cancelled, so closing through the title bar counts the same as Close.
			CancelProcess = true;
			EDBFilePath = "";
			EDBSTMPath = "";
			EDBTempPath = "";
			// Starts from the system temp folder so the working path is never empty when the form
			// opens.
			EDBTempPath = Path.GetTempPath();
			txtWorkingPath.Text = EDBTempPath;
			FileRecoveryType = "MDB";
			advanceRecovery = true;
			// A caller may preset the list before showing the dialog; those entries are kept and
			// displayed, otherwise an empty list is created.
			if (sourceFileListData == null)
			{
				sourceFileListData = new List<sourceFileList>();
			}
			flistBxSourcePath.AddObjects(sourceFileListData);
		}

		private void btnConvert_Click(object sender, EventArgs e)
		{
			// An empty list keeps the dialog open with a prompt, so CancelProcess stays true until
			// at least one source exists.
			if (sourceFileListData.Count == 0)
			{
				MessageBox.Show("Please add some Database File to the List.", pd.pd_title);
			}
			else
			{
				CancelProcess = false;
				base.Close();
			}
		}

		/// <summary>
		/// Scans only the files directly inside filePath, not subfolders, and adds each .edb, .mbx
		/// or .mbox file whose full path is not already listed. Any error, such as an unreadable
		/// folder, is swallowed and adds nothing.
		/// </summary>
		private void analyseFolders(string filePath)
		{
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(filePath);
				FileInfo[] files = directoryInfo.GetFiles();
				foreach (FileInfo fileInfo in files)
				{
					string extension = fileInfo.Extension;
					string lowerExtension = extension.ToLower();
					// The extension is lowered first, so "MAIL.EDB" matches as well as "mail.edb".
					if (lowerExtension == ".edb" || lowerExtension == ".mbx" || lowerExtension == ".mbox")
					{
						try
						{
							string fullName = fileInfo.FullName;
							string name = fileInfo.Name;
							name = name.ToLower();
							// Replace strips each extension anywhere in the lowered name, not just
							// at its end: "Sales.EDB" becomes "sales", and "a.mbox.edb" becomes
							// "a".
							name = name.Replace(".edb", "");
							name = name.Replace(".mbox", "");
							name = name.Replace(".mbx", "");
							long length = fileInfo.Length;
							if (!fileIsExists(fullName))
							{
								sourceFileList item = new sourceFileList
								{
									FilePath = fullName,
									FileName = name
								};
								sourceFileListData.Add(item);
							}
						}
						catch
						{
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Linear scan comparing paths with ordinal, case-sensitive equality, so "C:\A.edb" and
		/// "c:\a.edb" count as different files.
		/// </summary>
		private bool fileIsExists(string filePath)
		{
			bool result = false;
			foreach (sourceFileList sourceFileListDatum in sourceFileListData)
			{
				if (sourceFileListDatum.FilePath == filePath)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// When filePath has subfolders, it adds .edb, .mbx and .mbox files found directly in each
		/// subfolder and then recurses into that subfolder. The files of filePath itself are not
		/// scanned in that branch. A folder with no subfolders is scanned for .nsf files only. No
		/// duplicate check is made here.
		/// </summary>
		private void analyseFoldersAndSubFolder(string filePath)
		{
			try
			{
				string[] directories = Directory.GetDirectories(filePath);
				if (directories.Length != 0)
				{
					foreach (string directory in directories)
					{
						try
						{
							DirectoryInfo directoryInfo = new DirectoryInfo(directory);
							FileInfo[] files = directoryInfo.GetFiles();
							foreach (FileInfo fileInfo in files)
							{
								string extension = fileInfo.Extension;
								string lowerExtension = extension.ToLower();
								if (lowerExtension == ".edb" || lowerExtension == ".mbx" || lowerExtension == ".mbox")
								{
									try
									{
										MethodInvoker method = null;
										string fullName = fileInfo.FullName;
										string name = fileInfo.Name;
										name = name.ToLower();
										name = name.Replace(".edb", "");
										name = name.Replace(".mbox", "");
										name = name.Replace(".mbx", "");
										long length = fileInfo.Length;
										sourceFileList addObject = new sourceFileList
										{
											FilePath = fullName,
											FileName = name
										};
										// When called from a worker thread, the list and view
										// updates are marshalled to the UI thread through Invoke;
										// on the UI thread they run directly.
										if (InvokeRequired)
										{
											if (method == null)
											{
												method = delegate
												{
													flistBxSourcePath.AddObject(addObject);
													sourceFileListData.Add(addObject);
													flistBxSourcePath.RefreshObject(addObject);
												};
											}
											Invoke(method);
										}
										else
										{
											flistBxSourcePath.AddObject(addObject);
											sourceFileListData.Add(addObject);
											flistBxSourcePath.RefreshObject(addObject);
										}
									}
									catch
									{
									}
								}
							}
							// Errors raised while recursing into a subfolder are shown to the
							// user, and the loop continues with the next sibling folder.
							try
							{
								analyseFoldersAndSubFolder(directory);
							}
							catch (Exception ex)
							{
								MessageBox.Show(ex.Message);
							}
						}
						catch (UnauthorizedAccessException)
						{
						}
					}
				}
				else
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(filePath);
					FileInfo[] files = directoryInfo.GetFiles();
					foreach (FileInfo fileInfo in files)
					{
						string extension = fileInfo.Extension;
						if (extension.ToLower() == ".nsf")
						{
							try
							{
								string fullName = fileInfo.FullName;
								string name = fileInfo.Name;
								name = name.ToLower();
								name = name.Replace(".nsf", "");
								long length = fileInfo.Length;
								sourceFileList item = new sourceFileList
								{
									FilePath = fullName,
									FileName = name
								};
								sourceFileListData.Add(item);
								flistBxSourcePath.AddObjects(sourceFileListData);
							}
							catch
							{
							}
						}
					}
				}
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		/// <summary>
		/// Multiselect is not enabled, so exactly one file is taken per click despite the picker's
		/// title.
		/// </summary>
		private void btnAddFiles_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "All Supportive File(*.edb,*.nsf, *.mbx, *.mbox, *.ost, *.pst)|*.edb; *.nsf; *.mbx; *.mbox; *.ost; *.pst|MDBx Storage File(*.stm)|*.stm";
			openFileDialog.Title = "Select one or more files to open";
			DialogResult dialogResult = openFileDialog.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				try
				{
					string fileName = openFileDialog.FileName;
					if (!fileIsExists(fileName))
					{
						// Only .mbx, .edb and .mbox are stripped, so "Box.PST" is listed as
						// "box.pst" while "Box.EDB" becomes "box".
						string name = Path.GetFileName(fileName);
						name = name.ToLower();
						name = name.Replace(".mbx", "");
						name = name.Replace(".edb", "");
						name = name.Replace(".mbox", "");
						sourceFileList item = new sourceFileList
						{
							FilePath = fileName,
							FileName = name
						};
						sourceFileListData.Add(item);
					}
				}
				catch
				{
				}
			}
			// The view is rebuilt from the list even when the picker was cancelled, which keeps
			// the two in step.
			flistBxSourcePath.ClearObjects();
			flistBxSourcePath.AddObjects(sourceFileListData);
		}

		private void btnAddFolder_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			DialogResult dialogResult = folderBrowserDialog.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				string selectedPath = folderBrowserDialog.SelectedPath;
				if (Directory.Exists(selectedPath))
				{
					try
					{
						// Clearing the view first and then adding the whole list avoids showing
						// entries twice; analyseFolders itself only updates the list.
						flistBxSourcePath.ClearObjects();
						// Non-recursive scan; files already listed by full path are skipped.
						analyseFolders(selectedPath);
						flistBxSourcePath.AddObjects(sourceFileListData);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Acts on the single selected row; with nothing selected the click does nothing.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			object selectedObject = flistBxSourcePath.SelectedObject;
			if (selectedObject != null)
			{
				sourceFileList sourceFileList = (sourceFileList)selectedObject;
				sourceFileListData.Remove(sourceFileList);
				flistBxSourcePath.RemoveObject(sourceFileList);
				flistBxSourcePath.Refresh();
			}
		}

		private void btnRemoveAll_Click(object sender, EventArgs e)
		{
			try
			{
				// Empties the list and the view together so Convert sees an empty list and refuses
				// to close.
				sourceFileListData.Clear();
				flistBxSourcePath.ClearObjects();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Releases designer-created components before the base form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout code. colName shows each entry's FilePath and colStatus its FileName
		/// through AspectName. The list view runs in virtual mode, the button Click handlers and
		/// the Load handler are wired here, and images come from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseLoadDialog));
			this.Label12 = new System.Windows.Forms.Label();
			this.Label11 = new System.Windows.Forms.Label();
			this.txtWorkingPath = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnBrowseTemp = new System.Windows.Forms.Button();
			this.btnConvert = new System.Windows.Forms.Button();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.flistBxSourcePath = new Paravit.FastObjectListView();
			this.colName = new Paravit.OLVColumn();
			this.colStatus = new Paravit.OLVColumn();
			this.btnRemoveAll = new System.Windows.Forms.Button();
			this.btnAddFolder = new System.Windows.Forms.Button();
			this.btnAddFiles = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flistBxSourcePath)).BeginInit();
			this.SuspendLayout();
			this.Label12.AutoSize = true;
			this.Label12.BackColor = System.Drawing.Color.Transparent;
			this.Label12.Font = new System.Drawing.Font("Tahoma", 13.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Label12.Location = new System.Drawing.Point(8, 63);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(180, 17);
			this.Label12.TabIndex = 0;
			this.Label12.Text = "Select MBM Database Source";
			this.Label11.AutoSize = true;
			this.Label11.BackColor = System.Drawing.Color.Transparent;
			this.Label11.Font = new System.Drawing.Font("Tahoma", 13.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Label11.Location = new System.Drawing.Point(9, 328);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(152, 17);
			this.Label11.TabIndex = 2;
			this.Label11.Text = "Select Path (Temp Folder)";
			this.txtWorkingPath.Enabled = false;
			this.txtWorkingPath.Location = new System.Drawing.Point(9, 353);
			this.txtWorkingPath.Multiline = true;
			this.txtWorkingPath.Name = "txtWorkingPath";
			this.txtWorkingPath.Size = new System.Drawing.Size(469, 26);
			this.txtWorkingPath.TabIndex = 5;
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Tahoma", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Olive;
			this.label3.Location = new System.Drawing.Point(8, 385);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(219, 16);
			this.label3.TabIndex = 13;
			this.label3.Text = "Note : Uncheck to skip created folders.";
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(107, 92, 115);
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.Location = new System.Drawing.Point(284, 416);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 36);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "&Close";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
			this.btnBrowseTemp.Image = global::CymeFen.Properties.Resources.Choose_Folder;
			this.btnBrowseTemp.Location = new System.Drawing.Point(484, 353);
			this.btnBrowseTemp.Name = "btnBrowseTemp";
			this.btnBrowseTemp.Size = new System.Drawing.Size(105, 30);
			this.btnBrowseTemp.TabIndex = 8;
			this.btnBrowseTemp.Text = "Change";
			this.btnBrowseTemp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnBrowseTemp.UseVisualStyleBackColor = true;
			this.btnBrowseTemp.Click += new System.EventHandler(btnBrowseTemp_Click);
			this.btnConvert.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnConvert.BackColor = System.Drawing.Color.FromArgb(75, 181, 73);
			this.btnConvert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnConvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConvert.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btnConvert.ForeColor = System.Drawing.Color.White;
			this.btnConvert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConvert.Location = new System.Drawing.Point(165, 416);
			this.btnConvert.Name = "btnConvert";
			this.btnConvert.Size = new System.Drawing.Size(109, 35);
			this.btnConvert.TabIndex = 9;
			this.btnConvert.Text = "C&onvert";
			this.btnConvert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnConvert.UseVisualStyleBackColor = false;
			this.btnConvert.Click += new System.EventHandler(btnConvert_Click);
			this.PictureBox1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.PictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.PictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox1.Image")));
			this.PictureBox1.Location = new System.Drawing.Point(0, 0);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(601, 50);
			this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.PictureBox1.TabIndex = 45;
			this.PictureBox1.TabStop = false;
			this.flistBxSourcePath.AllColumns.Add(this.colName);
			this.flistBxSourcePath.AllColumns.Add(this.colStatus);
			this.flistBxSourcePath.AllowColumnReorder = true;
			this.flistBxSourcePath.AllowDrop = true;
			this.flistBxSourcePath.CellEditUseWholeCell = false;
			this.flistBxSourcePath.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName,
			this.colStatus});
			this.flistBxSourcePath.Cursor = System.Windows.Forms.Cursors.Default;
			this.flistBxSourcePath.FullRowSelect = true;
			this.flistBxSourcePath.GridLines = true;
			this.flistBxSourcePath.HeaderUsesThemes = true;
			this.flistBxSourcePath.HeaderWordWrap = true;
			this.flistBxSourcePath.HideSelection = false;
			this.flistBxSourcePath.HighlightBackgroundColor = System.Drawing.Color.Empty;
			this.flistBxSourcePath.HighlightForegroundColor = System.Drawing.Color.Empty;
			this.flistBxSourcePath.IncludeColumnHeadersInCopy = true;
			this.flistBxSourcePath.Location = new System.Drawing.Point(9, 93);
			this.flistBxSourcePath.Name = "flistBxSourcePath";
			this.flistBxSourcePath.ShowGroups = false;
			this.flistBxSourcePath.ShowImagesOnSubItems = true;
			this.flistBxSourcePath.Size = new System.Drawing.Size(465, 225);
			this.flistBxSourcePath.TabIndex = 46;
			this.flistBxSourcePath.UseCompatibleStateImageBehavior = false;
			this.flistBxSourcePath.View = System.Windows.Forms.View.Details;
			this.flistBxSourcePath.VirtualMode = true;
			this.colName.AspectName = "FilePath";
			this.colName.FillsFreeSpace = true;
			this.colName.Text = "File Path";
			this.colName.Width = 264;
			this.colStatus.AspectName = "FileName";
			this.colStatus.FillsFreeSpace = true;
			this.colStatus.Text = "File Name";
			this.colStatus.Width = 160;
			this.btnRemoveAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnRemoveAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRemoveAll.ForeColor = System.Drawing.SystemColors.Highlight;
			this.btnRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveAll.Image")));
			this.btnRemoveAll.Location = new System.Drawing.Point(480, 208);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.Size = new System.Drawing.Size(115, 31);
			this.btnRemoveAll.TabIndex = 50;
			this.btnRemoveAll.Text = "   Remove All";
			this.btnRemoveAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnRemoveAll.UseVisualStyleBackColor = true;
			this.btnRemoveAll.Click += new System.EventHandler(btnRemoveAll_Click);
			this.btnAddFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnAddFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddFolder.ForeColor = System.Drawing.SystemColors.Highlight;
			this.btnAddFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFolder.Image")));
			this.btnAddFolder.Location = new System.Drawing.Point(480, 168);
			this.btnAddFolder.Name = "btnAddFolder";
			this.btnAddFolder.Size = new System.Drawing.Size(115, 31);
			this.btnAddFolder.TabIndex = 49;
			this.btnAddFolder.Text = "  Add Folder";
			this.btnAddFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnAddFolder.UseVisualStyleBackColor = true;
			this.btnAddFolder.Click += new System.EventHandler(btnAddFolder_Click);
			this.btnAddFiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnAddFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddFiles.ForeColor = System.Drawing.SystemColors.Highlight;
			this.btnAddFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFiles.Image")));
			this.btnAddFiles.Location = new System.Drawing.Point(480, 130);
			this.btnAddFiles.Name = "btnAddFiles";
			this.btnAddFiles.Size = new System.Drawing.Size(115, 31);
			this.btnAddFiles.TabIndex = 48;
			this.btnAddFiles.Text = "  Add a File";
			this.btnAddFiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnAddFiles.UseVisualStyleBackColor = true;
			this.btnAddFiles.Click += new System.EventHandler(btnAddFiles_Click);
			this.btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnRemove.AutoSize = true;
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRemove.ForeColor = System.Drawing.SystemColors.Highlight;
			this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
			this.btnRemove.Location = new System.Drawing.Point(480, 93);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(115, 30);
			this.btnRemove.TabIndex = 47;
			this.btnRemove.Text = " Remove File";
			this.btnRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(btnRemove_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(601, 463);
			this.Controls.Add(this.btnRemoveAll);
			this.Controls.Add(this.btnAddFolder);
			this.Controls.Add(this.btnAddFiles);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.flistBxSourcePath);
			this.Controls.Add(this.PictureBox1);
			this.Controls.Add(this.Label12);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnBrowseTemp);
			this.Controls.Add(this.txtWorkingPath);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.Label11);
			this.Controls.Add(this.btnConvert);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BrowseLoadDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Open Mailbox File (EDB)";
			this.Load += new System.EventHandler(BrowseLoadDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flistBxSourcePath)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
