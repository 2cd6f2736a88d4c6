using System.Collections.Generic;

namespace CymeFen
{
    /// <summary>
    /// One source mailbox file picked in BrowseLoadDialog, with the folders read from it.
    /// </summary>
    public class sourceFileList
    {
        public string FilePath { get; set; }

        public string FileName { get; set; }

        public List<clsFolderList> FolderList { get; set; }
    }
}
