/*
 * Declares the fields and the Dispose override of a partial Windows Forms dialog. The fields hold
 * its controls, a list view with three columns, Aspose PST and mbox storage objects, progress
 * counters, output path parts and lookup tables. Dispose releases the component container and then
 * hands off to the base form.
 */
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;
using MRG.Controls.UI;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CymeFen
{
	public partial class SaveostpstOptions : Form
	{
		/// <summary>
		/// Container for designer-created components; Dispose releases it only when it is not null.
		/// </summary>
		private IContainer components;
		private TextBox textBox1;
		private Button button1;
		private Label label2;
		private Paravit.FastObjectListView fastObjectListView1;
		private Paravit.OLVColumn olvColumn1;
		private Paravit.OLVColumn olvColumn2;
		private Button button2;
		private Button button3;
		private Label label3;
		private Label label4;
		private Paravit.OLVColumn olvColumn3;
		private Label label5;
		private Label label6;
		private LoadingCircle loadingCircle1;
		private TableLayoutPanel tableLayoutPanel1;
		private RadioButton radioButton1;
		private RadioButton radioButton2;
		private RadioButton radioButton3;
		private RadioButton radioButton4;
		private RadioButton radioButton5;
		private RadioButton radioButton6;
		private RadioButton radioButton7;
		private RadioButton radioButton8;
		private RadioButton radioButton9;
		private Panel panel1;
		private CheckBox checkBox1;
		private Label label7;
		private ComboBox comboBox1;
		private Label label8;
		private Label label9;
		private RadioButton radioButton10;
		private RadioButton radioButton11;
		private string destinationPSTPath;
		private FolderInfo currentFolder;
		/// <summary>
		/// Aspose PST stores, one for the source and one for the target; Dispose below does not
		/// release them.
		/// </summary>
		private PersonalStorage personalStorage;
		private PersonalStorage targetPst;
		private List<ExMailHeaderClass> mailHeaders;
		private string[] selectedFiles;
		private TreeView sourceTreeView;
		private string saveAsOption;
		/// <summary>
		/// Both counters are 64-bit, so item totals summed across large stores do not overflow an
		/// int.
		/// </summary>
		private long totalItemCount;
		private long processedItemCount;
		private string outputFolderPath;
		private string outputFileName;
		private string outputExtension;
		private string folderPath;
		private string subFolderPath;
		private string savePath;
		private bool IsForceClose;
		private List<ExMailBoxDetailsClass> mailBoxDetails;
		private List<ExSetColumnNameWithIndex> columnIndexes;
		private List<savingLogProgress> savingLogs;
		private savingLogProgress sp;
		/// <summary>
		/// Aspose writer that appends messages to an mbox file.
		/// </summary>
		private MboxStorageWriter storage;
		private int mailCount;
		private string currentFolderName;
		private string currentFolderPath;
		private List<TreeNode> treeNodeList;
		/// <summary>
		/// Non-generic table, so keys and values come back as object and must be cast on read.
		/// </summary>
		private Hashtable extensionMap;
		private TreeView targetTreeView;
		private string softwareAs;
		private string destinationStoreName;
		private string sourceOstPath;
		private List<clsFolderList> folderList;
		private Product product;
		private List<string> specialCharacters;
		private string tempFolderPath;
		private List<ExMailBoxDetailsClass> allMailBoxDetails;
		private List<ExMailBoxFolderTreeClass> mailBoxFolderTree;
		private List<ExMailBoxTableList> mailBoxTables;
		private object veddbSession;
		private Hashtable processedFolderTable;
		private CymeFen mainForm;
		private bool isPubDb;
		private List<sourceFileList> sourceFiles;
		private string SelectedFormat;
		private long fileSizeLimit;

		/// <summary>
		/// NoInlining makes the JIT keep this as a separate method call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// When disposing is false the call comes from the finalizer, so managed objects such
			// as components must not be touched.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Runs on both paths so the base form always releases its own resources.
			base.Dispose(disposing);
		}
	}
}
