/*
 * Holds the state of the save-options form: the constructor resets its working fields to empty
 * values before building the controls, and the properties let a caller hand in source data,
 * sessions, tree views and lists. The caller sets these properties before the form uses them.
 */
using System.Runtime.CompilerServices;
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
		public SaveostpstOptions()
		{
			destinationPSTPath = "";
			mailHeaders = new List<ExMailHeaderClass>();
			// Starts with fourteen empty-string slots, so any index from 0 to 13 reads as ""
			// rather than null until a real path is stored.
			selectedFiles = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
			saveAsOption = "";
			outputFolderPath = string.Empty;
			outputFileName = string.Empty;
			outputExtension = string.Empty;
			folderPath = string.Empty;
			subFolderPath = string.Empty;
			savePath = string.Empty;
			currentFolderName = "";
			currentFolderPath = "";
			treeNodeList = new List<TreeNode>();
			extensionMap = new Hashtable();
			// Controls are built only after every field above has a non-null starting value.
			InitializeComponent();
		}

		/// <summary>
		/// The setter stores the caller's TreeView reference itself, so changes to that tree show
		/// through this property.
		/// </summary>
		public TreeView treeView
		{
			get { return targetTreeView; }
			set { targetTreeView = value; }
		}

		public string SoftwareAs
		{
			get { return softwareAs; }
			set { softwareAs = value; }
		}

		public string DestinationStoreName
		{
			get { return destinationStoreName; }
			set { destinationStoreName = value; }
		}

		public string SourceOSTPath
		{
			get { return sourceOstPath; }
			set { sourceOstPath = value; }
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
			get { return specialCharacters; }
			set { specialCharacters = value; }
		}

		public string tempPath
		{
			get { return tempFolderPath; }
			set { tempFolderPath = value; }
		}

		public List<ExMailBoxDetailsClass> AllMailBoxDetails
		{
			get { return allMailBoxDetails; }
			set { allMailBoxDetails = value; }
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

		/// <summary>
		/// Typed as object, so readers must cast it back to the session type they expect.
		/// </summary>
		public object ExVeddbSession
		{
			get { return veddbSession; }
			set { veddbSession = value; }
		}

		/// <summary>
		/// Exposes the processedFolderTable field under a different name; both names reach the same
		/// Hashtable.
		/// </summary>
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
			get { return isPubDb; }
			set { isPubDb = value; }
		}

		/// <summary>
		/// Like the other list properties, this shares the caller's list instance rather than
		/// keeping its own.
		/// </summary>
		public List<sourceFileList> sourceFileListData
		{
			get { return sourceFiles; }
			set { sourceFiles = value; }
		}
	}
}
