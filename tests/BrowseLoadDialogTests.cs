/*
 * Each test builds a visible BrowseLoadDialog over a source list of its own, then clicks its
 * buttons or calls its private handlers through Driver. It then checks both that list and the row
 * count of flistBxSourcePath. A picker or message box opened by a click is answered by a WhenShown
 * watcher registered before the click, because the click does not return until that modal form
 * closes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CymeFen.Tests
{
    public class BrowseLoadDialogTests
    {
        private static BrowseLoadDialog Shown(List<sourceFileList> sources)
        {
            // The dialog works on the very list it is handed, so a test can inspect that list
            // after a click; a titled Product is all the product data it gets.
            var dialog = new BrowseLoadDialog { pd = new Product { pd_title = "Product Information" }, sourceFileListData = sources };
            dialog.Show();
            return dialog;
        }

        [Fact]
        public void Add_a_file_lists_the_chosen_file_by_path_and_lowercase_name()
        {
            BrowseLoadDialog dialog = Shown(new List<sourceFileList>());
            Driver.WhenShown("DialogForm", files =>
            {
                var controls = files.Controls.Cast<Control>().ToList();
                // The first combo box not in drop-down-list style is taken as the picker's file
                // name box; the sample's full path is typed there and then opened.
                controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = Driver.Sample;
                controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });

            Driver.Get<Button>(dialog, "btnAddFiles").PerformClick();

            sourceFileList added = dialog.sourceFileListData.Single();
            Assert.Equal(Driver.Sample, added.FilePath);
            // The name is expected in lower case: Mailbox.ost gives mailbox.ost.
            Assert.Equal("mailbox.ost", added.FileName);
            Assert.Equal(1, Driver.Get<Paravit.FastObjectListView>(dialog, "flistBxSourcePath").GetItemCount());
        }

        [Fact]
        public void Adding_a_folder_lists_its_mailbox_files_once_with_plain_lowercase_names()
        {
            string folder = Driver.NewFolder();
            foreach (string name in new[] { "Inbox.MBX.mbox", "Archive.edb", "notes.txt" })
            {
                File.WriteAllText(Path.Combine(folder, name), "");
            }
            BrowseLoadDialog dialog = Shown(new List<sourceFileList>());

            Driver.Call(dialog, "analyseFolders", folder);
            // A second pass over the same folder must add nothing, so each file stays listed once.
            Driver.Call(dialog, "analyseFolders", folder);

            // The expected names drop every dotted suffix and are lower case, so Inbox.MBX.mbox
            // gives inbox and Archive.edb gives archive, while notes.txt is not listed; sorting
            // keeps the check free of the order the files are read in.
            Assert.Equal(new[] { "archive", "inbox" }, dialog.sourceFileListData.Select(s => s.FileName).OrderBy(n => n));
        }

        [Fact]
        public void Add_folder_asks_for_a_folder_and_keeps_the_selected_row()
        {
            var sources = new List<sourceFileList> { new sourceFileList { FilePath = "/a/one.pst", FileName = "one" } };
            BrowseLoadDialog dialog = Shown(sources);
            Driver.Get<Paravit.FastObjectListView>(dialog, "flistBxSourcePath").SelectedIndices.Add(0);
            bool asked = false;
            // The action only notes that the folder picker opened; WhenShown then closes it
            // unanswered, so nothing is added and the single row stays.
            Driver.WhenShown("DialogForm", folders => asked = true);

            Driver.Get<Button>(dialog, "btnAddFolder").PerformClick();

            Assert.True(asked);
            Assert.Single(sources);
        }

        [Fact]
        public void Remove_file_drops_the_selected_row_and_remove_all_the_rest()
        {
            var sources = new List<sourceFileList>
            {
                new sourceFileList { FilePath = "/a/one.pst", FileName = "one" },
                new sourceFileList { FilePath = "/a/two.pst", FileName = "two" }
            };
            BrowseLoadDialog dialog = Shown(sources);
            var list = Driver.Get<Paravit.FastObjectListView>(dialog, "flistBxSourcePath");

            list.SelectedIndices.Add(0);
            Driver.Get<Button>(dialog, "btnRemove").PerformClick();
            Assert.Equal("two", sources.Single().FileName);
            Assert.Equal(1, list.GetItemCount());

            Driver.Click(dialog, "btnRemoveAll_Click");
            Assert.Empty(sources);
            Assert.Equal(0, list.GetItemCount());
        }

        [Fact]
        public void Convert_with_an_empty_list_asks_for_files_and_stays_open()
        {
            BrowseLoadDialog dialog = Shown(new List<sourceFileList>());
            bool asked = false;
            Driver.WhenShown("MessageBoxForm", box => asked = true);

            // With an empty list the handler is expected to warn, set CancelProcess and leave the
            // dialog showing.
            Driver.Click(dialog, "btnConvert_Click");

            Assert.True(asked);
            Assert.True(dialog.CancelProcess);
            Assert.True(dialog.Visible);
        }
    }
}
