/*
 * Each test opens the sample, or a file that is no mailbox, through Driver.OpenMainWindow and then
 * reads the main window's private trees and message list. The checks cover which tree the folders
 * land in, what a selection lists, how check marks spread and what cancelling the open dialog
 * leaves behind.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CymeFen.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void Open_loads_every_folder_of_the_sample_into_the_others_tree()
        {
            CymeFen main = Driver.OpenMainWindow(Driver.Sample);

            TreeView others = Driver.Get<TreeView>(main, "treeOthers");
            TreeNode root = others.Nodes.Cast<TreeNode>().Single();
            // The root node carries the source file's full path as its text.
            Assert.Equal(Driver.Sample, root.Text);
            Assert.Equal(new[] { "Inbox", "Sent Items", "Calendar", "Contacts", "Tasks", "Notes", "Journal" },
                root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Each folder now answers to its node in the category tree, which the export matches.
            List<clsFolderList> folders = Driver.Get<List<sourceFileList>>(main, "sourceFileListData").Single().FolderList;
            Assert.All(folders, f => Assert.Same(others, f.TreeNode.TreeView));
            // The Mail tree keeps its root but gets no folder under it.
            Assert.Empty(Driver.Get<TreeView>(main, "treeMail").Nodes[0].Nodes);
        }

        [Fact]
        public void Selecting_a_folder_lists_its_messages_and_a_root_clears_them()
        {
            CymeFen main = Driver.OpenMainWindow(Driver.Sample);
            TreeView others = Driver.Get<TreeView>(main, "treeOthers");
            var messages = Driver.Get<Paravit.FastObjectListView>(main, "lvMessages");
            Driver.Get<TabControl>(main, "tabCategories").SelectedIndex = 5;

            others.SelectedNode = others.Nodes[0].Nodes[0];
            // All 35 Inbox mails are listed here, unlike the 30 that the exports write.
            Assert.Equal(35, messages.GetItemCount());

            others.SelectedNode = others.Nodes[0];
            Assert.Equal(0, messages.GetItemCount());
        }

        [Fact]
        public void Checking_a_node_passes_its_state_to_every_subfolder()
        {
            CymeFen main = Driver.OpenMainWindow(Driver.Sample);
            TreeNode root = Driver.Get<TreeView>(main, "treeOthers").Nodes[0];

            // Checking and then unchecking the root must leave every child unchecked, so the
            // uncheck is passed down as well, not only the check.
            root.Checked = true;
            root.Checked = false;

            Assert.All(root.Nodes.Cast<TreeNode>(), n => Assert.False(n.Checked));
        }

        [Fact]
        public void Closing_the_open_dialog_leaves_the_loaded_sources_as_they_were()
        {
            CymeFen main = Driver.OpenMainWindow(Driver.Sample);
            Driver.WhenShown("BrowseLoadDialog", dialog =>
            {
                ((BrowseLoadDialog)dialog).sourceFileListData.Clear();
                Driver.Click(dialog, "btnCancel_Click");
            });

            Driver.Click(main, "openToolStripMenuItem_Click");

            Assert.Single(Driver.Get<List<sourceFileList>>(main, "sourceFileListData"));
            Assert.Equal(7, Driver.Get<TreeView>(main, "treeOthers").Nodes[0].Nodes.Count);
        }

        [Fact]
        public void A_file_that_is_no_mailbox_loads_no_folders()
        {
            string folder = Driver.NewFolder();
            string notAStore = System.IO.Path.Combine(folder, "broken.pst");
            System.IO.File.WriteAllText(notAStore, "not a mailbox");
            // This is registered before the window opens, since the load is expected to show a
            // message box for the bad file; the empty action lets WhenShown close it.
            Driver.WhenShown("MessageBoxForm", box => { });

            CymeFen main = Driver.OpenMainWindow(notAStore);

            // A file that fails to load keeps its source row but gets a null FolderList rather
            // than an empty one.
            Assert.Null(Driver.Get<List<sourceFileList>>(main, "sourceFileListData").Single().FolderList);
            Assert.Empty(Driver.Get<TreeView>(main, "treeOthers").Nodes[0].Nodes);
        }
    }
}
