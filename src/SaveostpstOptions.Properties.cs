using System.Runtime.CompilerServices;
using CymeFen;
using CymeFen;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Mapi;
using MailEncoding;

namespace CymeFen
{
	public partial class SaveostpstOptions : Form
	{
		/// <summary>
		/// Each field gets an empty string or an empty collection here rather than null, so code
		/// that reads them before the caller assigns anything sees an empty value.
		/// </summary>
		public SaveostpstOptions()
		{
			destinationPSTPath = "";
			mailHeaders = new List<ExMailHeaderClass>();
			// Fourteen slots, each starting as an empty string rather than null.
			selectedFiles = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
			currentFileName = "";
			outputFolderPath = string.Empty;
			outputFileName = string.Empty;
			outputExtension = string.Empty;
			folderPath = string.Empty;
			subFolderPath = string.Empty;
			savePath = string.Empty;
			currentFolderName = "";
			currentFolderPath = "";
			selectedNodes = new List<TreeNode>();
			folderTable = new Hashtable();
			// The fields are set before InitializeComponent, so anything it triggers already finds
			// them holding their empty values.
			InitializeComponent();
		}

		/// <summary>
		/// These properties store and return the reference as given, with no check or copy, so a
		/// list or tree set here stays shared with the caller.
		/// </summary>
		public TreeView treeView
		{
			get { return targetTreeView; }
			set { targetTreeView = value; }
		}

		public string SoftwareAs
		{
			get { return sourceFilePath; }
			set { sourceFilePath = value; }
		}

		public string DestinationStoreName
		{
			get { return targetFilePath; }
			set { targetFilePath = value; }
		}

		public string SourceOSTPath
		{
			get { return statusText; }
			set { statusText = value; }
		}

		public List<clsFolderList> FolderList
		{
			get { return folderList; }
			set { folderList = value; }
		}

		public Product pd
		{
			get { return product; }
			set { product = value; }
		}

		public List<string> LstSpecialCharaters
		{
			get { return selctedPst_Folder_Label; }
			set { selctedPst_Folder_Label = value; }
		}

		public string tempPath
		{
			get { return selectedFormat; }
			set { selectedFormat = value; }
		}

		public List<ExMailBoxDetailsClass> AllMailBoxDetails
		{
			get { return pstFileNames; }
			set { pstFileNames = value; }
		}

		public List<ExMailBoxFolderTreeClass> AllMailboxFolderTreeList
		{
			get { return mailBoxFolderTree; }
			set { mailBoxFolderTree = value; }
		}

		public List<ExMailBoxTableList> AllTableList
		{
			get { return mailBoxTables; }
			set { mailBoxTables = value; }
		}

		public object ExVeddbSession
		{
			get { return syncLock; }
			set { syncLock = value; }
		}

		public Hashtable HashListOfTables
		{
			get { return processedFolderTable; }
			set { processedFolderTable = value; }
		}

		public CymeFen MailBoxRecovery
		{
			get { return mainForm; }
			set { mainForm = value; }
		}

		public bool ispubdb
		{
			get { return isRunning; }
			set { isRunning = value; }
		}

		public List<sourceFileList> sourceFileListData
		{
			get { return MySource; }
			set { MySource = value; }
		}
	}
}
