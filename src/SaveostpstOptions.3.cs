using System.Runtime.CompilerServices;
using CymeFen;
using CymeFen;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Client;
using NativeExchangeClient;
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
			xDMkJ8uRAd = "";
			JpUR9CmZuR = new List<ExMailHeaderClass>();
			// Fourteen slots, each starting as an empty string rather than null.
			K11RkUiGj7 = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
			bTBR49sA2x = "";
			HaAR8t22W6 = string.Empty;
			g6YRqx9vwO = string.Empty;
			EbkRF0dK5H = string.Empty;
			cpCRHD0s4n = string.Empty;
			AD7R1LEMQ1 = string.Empty;
			T9pRlspLoV = string.Empty;
			gTtRZnAA61 = "";
			hUNRd6kWiv = "";
			E94RV9WLYZ = new List<TreeNode>();
			ha0R2yjoIi = new Hashtable();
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
			get { return CHWRMSIu92; }
			set { CHWRMSIu92 = value; }
		}

		public string SoftwareAs
		{
			get { return UVlRXUNTDG; }
			set { UVlRXUNTDG = value; }
		}

		public string DestinationStoreName
		{
			get { return YSfRn3kWAY; }
			set { YSfRn3kWAY = value; }
		}

		public string SourceOSTPath
		{
			get { return Bl6R3TZCaP; }
			set { Bl6R3TZCaP = value; }
		}

		public List<clsFolderList> FolderList
		{
			get { return zXXRi7guDV; }
			set { zXXRi7guDV = value; }
		}

		public Product pd
		{
			get { return QnqRtXhGGg; }
			set { QnqRtXhGGg = value; }
		}

		public List<string> LstSpecialCharaters
		{
			get { return rGSRr3bfaN; }
			set { rGSRr3bfaN = value; }
		}

		public string tempPath
		{
			get { return ETkRse53Lp; }
			set { ETkRse53Lp = value; }
		}

		public List<ExMailBoxDetailsClass> AllMailBoxDetails
		{
			get { return HOsRvp0C7J; }
			set { HOsRvp0C7J = value; }
		}

		public List<ExMailBoxFolderTreeClass> AllMailboxFolderTreeList
		{
			get { return KKURP4Eami; }
			set { KKURP4Eami = value; }
		}

		public List<ExMailBoxTableList> AllTableList
		{
			get { return qinRbgOkm2; }
			set { qinRbgOkm2 = value; }
		}

		public object ExVeddbSession
		{
			get { return iAxRwg4mQS; }
			set { iAxRwg4mQS = value; }
		}

		public Hashtable HashListOfTables
		{
			get { return CWmRKBEbne; }
			set { CWmRKBEbne = value; }
		}

		public CymeFen MailBoxRecovery
		{
			get { return MXtRphYy9X; }
			set { MXtRphYy9X = value; }
		}

		public bool ispubdb
		{
			get { return fIMRQeAh53; }
			set { fIMRQeAh53 = value; }
		}

		public List<sourceFileList> sourceFileListData
		{
			get { return rSgR0EwvMj; }
			set { rSgR0EwvMj = value; }
		}
	}
}
