using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace CymeFen
{
    /// <summary>
    /// A folder of a source file and the tree node that shows it; FullPath is that node's path.
    /// </summary>
    public class clsFolderList
    {
        public FolderInfo folderInfo { get; set; }

        public string FullPath { get; set; }

        public TreeNode TreeNode { get; set; }
    }
}
