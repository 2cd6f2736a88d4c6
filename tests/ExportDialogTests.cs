/*
 * Tests of SaveostpstOptions, the export dialog. Some open it from a main window loaded with the
 * sample and act on it inside a WhenShown callback. Others build it bare, set private fields
 * through Driver and call a single private method. The export runs go through Driver.Export, whose
 * beforeRun action changes the dialog just before bw_DoWork, and they judge only what lands in a
 * fresh destination folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Xunit;

namespace CymeFen.Tests
{
    public class ExportDialogTests
    {
        [Fact]
        public void Save_without_a_destination_asks_for_one_and_starts_nothing()
        {
            CymeFen main = Driver.OpenMainWindow(Driver.Sample);
            bool asked = false;
            // This is a non-null marker, so Assert.Null below proves the field was read and found
            // unset.
            string format = "not read";
            Driver.WhenShown("SaveostpstOptions", dialog =>
            {
                // This is registered inside the callback because the message box opens from
                // btn_save_Click, which runs there and waits until that box closes.
                Driver.WhenShown("MessageBoxForm", box => asked = true);
                Driver.Click(dialog, "btn_save_Click");
                format = Driver.Get<string>(dialog, "SelectedFormat");
            });

            Driver.Click(main, "exportMailboxToolStripMenuItem_Click");

            Assert.True(asked);
            Assert.Null(format);
        }

        [Fact]
        public void Finish_during_a_run_stops_it_before_the_next_folder()
        {
            string destination = Driver.NewFolder();
            bool stillOpen = false;

            Driver.Export(Driver.OpenMainWindow(Driver.Sample), "MBOX", destination, dialog =>
            {
                // The header gets the text the test expects the cancel handler to read as a run
                // under way, so Finish is expected to stop the run rather than close the dialog.
                Driver.Get<Label>(dialog, "lblHeader").Text = "Import in progress";
                Driver.Click(dialog, "BtnCancel_Click");
                stillOpen = dialog.Visible;
            });

            Assert.True(stillOpen);
            // beforeRun comes before bw_DoWork, so the stop is already set ahead of the first
            // folder and no mbox file may appear.
            Assert.Empty(Driver.Files(destination, "*.mbox"));
        }

        [Fact]
        public void An_empty_split_size_still_exports_every_folder()
        {
            string destination = Driver.NewFolder();

            // A blank split-size box must not block the export; the Inbox still ends up as
            // Mailbox/Inbox/Inbox.mbox.
            Driver.Export(Driver.OpenMainWindow(Driver.Sample), "MBOX", destination, dialog => Driver.Get<TextBox>(dialog, "txtFileSize").Text = "");

            Assert.True(File.Exists(Path.Combine(destination, "Mailbox", "Inbox", "Inbox.mbox")));
        }

        [Fact]
        public void Only_the_by_month_filter_enables_the_month_panel_and_the_split_box_its_fields()
        {
            var dialog = new SaveostpstOptions();
            var panel = Driver.Get<Panel>(dialog, "panelAdvanceOption");

            Driver.Get<RadioButton>(dialog, "rdn_bydate").Checked = true;
            Assert.False(panel.Enabled);
            Driver.Get<RadioButton>(dialog, "rdn_bymonth").Checked = true;
            Assert.True(panel.Enabled);

            Driver.Get<CheckBox>(dialog, "chkAdvanceOption").Checked = true;
            Assert.True(Driver.Get<ComboBox>(dialog, "cmbAdvance").Enabled);
        }

        [Fact]
        public void Store_paths_number_split_parts_and_dodge_an_existing_file()
        {
            string destination = Driver.NewFolder();
            var dialog = new SaveostpstOptions { DestinationStoreName = "my.store:ost" };
            Driver.Set(dialog, "destinationPSTPath", destination);

            Driver.Get<CheckBox>(dialog, "chkAdvanceOption").Checked = true;
            // The dots and the colon are expected to go from the store name, and with splitting on
            // each call numbers a new part, A0 and then A1, so getPSTPath must be called once per
            // part.
            Assert.Equal(destination + "\\mystoreost-A0.pst", dialog.getPSTPath(destination));
            Assert.Equal(destination + "\\mystoreost-A1.pst", dialog.getPSTPath(destination));

            Driver.Get<CheckBox>(dialog, "chkAdvanceOption").Checked = false;
            dialog.DestinationStoreName = "Mailbox";
            // Now that Mailbox.pst exists, the returned path must differ from it yet keep the
            // Mailbox prefix, and it is kept in currentFolderPath.
            File.WriteAllText(Path.Combine(destination, "Mailbox.pst"), "");
            string path = dialog.getPSTPath(destination);
            Assert.NotEqual(destination + "\\Mailbox.pst", path);
            Assert.StartsWith(destination + "\\Mailbox", path);
            Assert.Equal(path, Driver.Get<string>(dialog, "currentFolderPath"));
        }

        [Fact]
        public void Only_a_checked_node_of_that_exact_path_is_exported()
        {
            var tree = new TreeView();
            TreeNode root = tree.Nodes.Add("store");
            root.Nodes.Add("Inbox").Checked = true;
            root.Nodes.Add("Sent");
            var dialog = new SaveostpstOptions();
            // treeNodeList holds only the store's child nodes; FolderisCheck is expected to
            // compare against their full paths, which the tree joins with a backslash.
            Driver.Set(dialog, "treeNodeList", root.Nodes.Cast<TreeNode>().ToList());

            Assert.True((bool)Driver.Call(dialog, "FolderisCheck", "store\\Inbox"));
            Assert.False((bool)Driver.Call(dialog, "FolderisCheck", "store\\Sent"));
            // The match is case-sensitive: store\inbox does not find the checked Inbox.
            Assert.False((bool)Driver.Call(dialog, "FolderisCheck", "store\\inbox"));
        }

        [Fact]
        public void Folder_paths_lose_slashes_and_doubled_backslashes()
        {
            // Once the C# escapes are read, the argument is a/b\\c\d: removing / gives ab\\c\d,
            // and removing the doubled backslash gives abc\d.
            Assert.Equal("abc\\d", Driver.Call(new SaveostpstOptions(), "CleanFolderPath", "a/b\\\\c\\d"));
        }

        [Fact]
        public void New_store_folders_get_a_class_from_the_source_class_or_else_from_their_name()
        {
            string path = Path.Combine(Driver.NewFolder(), "out.pst");
            var dialog = new SaveostpstOptions();
            Driver.Call(dialog, "CreateStore", path, "");
            var folders = new Dictionary<string, string>
            {
                { "Meetings", "IPF.Appointment" },
                { "People", "IPF.Contact.Custom" },
                { "Todo", "IPF.Task" },
                { "Projects", "IPF.Note" },
                { "Inbox", "" },
                { "Deleted Items", "" },
                { "Journals", "" }
            };
            foreach (var folder in folders)
            {
                Driver.Call(dialog, "pstAddIntoPSTFolder", folder.Key, folder.Value);
            }
            Driver.Call(dialog, "CloseAllPSTPorts");

            using (PersonalStorage store = PersonalStorage.FromFile(path))
            {
                // The expected classes show the rule: a known class is kept, IPF.Contact.Custom is
                // cut to IPF.Contact, and an empty class comes from the name, so Journals gives
                // IPF.Journal while Inbox and Deleted Items give IPF.Note.
                Assert.Equal(new[] { "IPF.Appointment", "IPF.Contact", "IPF.Task", "IPF.Note", "IPF.Note", "IPF.Note", "IPF.Journal" },
                    store.RootFolder.EnumerateFolders().Select(f => f.ContainerClass));
            }
        }
    }
}
