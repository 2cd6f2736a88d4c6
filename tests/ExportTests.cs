/*
 * Each test exports the sample, or a changed copy of it, from the main window into a fresh folder
 * in one format, then reads the output back with a separate library: Aspose for PST, MsgReader for
 * MSG, PdfPig for PDF and MimeKit for EML, MBOX and EMLX. The per-mail formats are expected to
 * write under Mailbox/<folder>, with files named from the subject without spaces, so Weekly report
 * 1 gives Weeklyreport11. They are also expected to stop at 30 of the Inbox's mails.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using MimeKit;
using UglyToad.PdfPig;
using Xunit;

namespace CymeFen.Tests
{
    /// <summary>
    /// Each export runs from the main window on the sample, whose Inbox holds 35 mails. Here the
    /// worker's last step, opening the destination folder, throws under Mono after every file is
    /// written, so each export is expected to end in that exception.
    /// </summary>
    public class ExportTests
    {
        static ExportTests()
        {
            // The export starts MergePDF.exe from Application.StartupPath, which under dotnet test is
            // the test host's folder: a copy goes there, and finds PdfPig here through MONO_PATH.
            foreach (string name in new[] { "MergePDF.exe", "MergePDF.exe.config" })
            {
                // The last argument overwrites any copy left by an earlier run.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(Application.StartupPath, name), true);
            }
            // The variable is set in this process's environment, which processes it starts later
            // inherit.
            Environment.SetEnvironmentVariable("MONO_PATH", AppDomain.CurrentDomain.BaseDirectory);
        }

        private static string Exported(string format, string source = null)
        {
            string destination = Driver.NewFolder();
            Exception end = Driver.Export(Driver.OpenMainWindow(source ?? Driver.Sample), format, destination);
            // Any other end, including no exception at all, fails the test before its file checks
            // run.
            Assert.IsType<Win32Exception>(end);
            return destination;
        }

        [Fact]
        public void Pst_export_writes_a_store_the_program_opens_again()
        {
            // The store is expected to be named after the source file, so Mailbox.ost gives
            // Mailbox.pst.
            string pst = Path.Combine(Exported("PST"), "Mailbox.pst");

            CymeFen main = Driver.OpenMainWindow(pst);
            TreeView others = Driver.Get<TreeView>(main, "treeOthers");
            // Tab 5 is chosen before the selection, as in the main window tests, so selecting
            // Inbox fills lvMessages.
            Driver.Get<TabControl>(main, "tabCategories").SelectedIndex = 5;
            others.SelectedNode = others.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Inbox");
            // The count is 30 and not 35, because the reopened store holds only what the limit let
            // through.
            Assert.Equal(30, Driver.Get<Paravit.FastObjectListView>(main, "lvMessages").GetItemCount());
            Assert.Contains(others.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == "Calendar");
        }

        [Fact]
        public void Msg_export_writes_a_message_file_per_mail_up_to_the_trial_limit()
        {
            string inbox = Path.Combine(Exported("MSG"), "Mailbox", "Inbox");

            Assert.Equal(30, Directory.GetFiles(inbox, "*.msg").Length);
            using (var msg = new MsgReader.Outlook.Storage.Message(Path.Combine(inbox, "Weeklyreport11.msg")))
            {
                Assert.Equal("Weekly report 1", msg.Subject);
                Assert.Contains("weekly report number 1.", msg.BodyText);
                Assert.Single(msg.Attachments);
            }
        }

        [Fact]
        public void Msg_export_into_a_deep_folder_keeps_every_mail_under_its_numbered_name()
        {
            // A 240-character folder name under the temp folder pushes every mail path past 260
            // characters; the test expects no lost mails and no shortened names.
            string destination = Path.Combine(Driver.NewFolder(), new string('d', 240));
            Directory.CreateDirectory(destination);

            // The result is not checked here, only the files written.
            Driver.Export(Driver.OpenMainWindow(Driver.Sample), "MSG", destination);

            string inbox = Path.Combine(destination, "Mailbox", "Inbox");
            Assert.Equal(30, Directory.GetFiles(inbox, "*.msg").Length);
            Assert.True(File.Exists(Path.Combine(inbox, "Weeklyreport11.msg")));
        }

        [Fact]
        public void Msg_unicode_export_writes_the_contacts_as_vcards_and_the_mails_as_msg_files()
        {
            string destination = Exported("MSG\\UNICODE");
            // Single() holds because the sample's one contact gives exactly one vCard, which must
            // sit in a folder named Contacts.
            string vcard = Driver.Files(destination, "*.vcf").Single();

            Assert.Equal(30, Directory.GetFiles(Path.Combine(destination, "Mailbox", "Inbox"), "*.msg").Length);

            Assert.Equal("Contacts", Path.GetFileName(Path.GetDirectoryName(vcard)));
            string text = File.ReadAllText(vcard);
            Assert.Contains("FN:Carol Example", text);
            Assert.Contains("EMAIL;TYPE=INTERNET:carol@example.com", text);
        }

        [Fact]
        public void Msg_ansi_export_writes_the_appointments_as_icalendar_files_and_the_mails_as_msg_files()
        {
            string destination = Exported("MSG\\ANSI");
            string ics = Driver.Files(destination, "*.ics").Single();

            Assert.Equal(30, Directory.GetFiles(Path.Combine(destination, "Mailbox", "Inbox"), "*.msg").Length);

            Assert.Equal("Calendar", Path.GetFileName(Path.GetDirectoryName(ics)));
            string text = File.ReadAllText(ics);
            Assert.Contains("BEGIN:VEVENT", text);
            Assert.Contains("SUMMARY:Project meeting", text);
        }

        [Fact]
        public void Pdf_export_joins_the_pages_of_every_exported_message_into_one_file()
        {
            // A copy of the sample whose Sent Items also holds a mail with accents and a 150-line body.
            string source = Path.Combine(Driver.NewFolder(), "Mailbox.ost");
            // The sample is copied so that it stays unchanged for the other tests.
            File.Copy(Driver.Sample, source);
            // The second argument opens the copy for writing, and the using block closes it before
            // the export reads the file.
            using (var storage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(source, true))
            {
                storage.RootFolder.EnumerateFolders().Single(f => f.DisplayName == "Sent Items").AddMessage(new Aspose.Email.Mapi.MapiMessage
                {
                    Subject = "Grüße aus Köln, café",
                    Body = string.Join("\n", Enumerable.Range(1, 150).Select(n => "Line " + n))
                });
            }

            using (PdfDocument pdf = PdfDocument.Open(Path.Combine(Exported("PDF", source), "Mailbox.pdf")))
            {
                // Inbox (this branch stops after 31), Sent Items with three pages for the long mail,
                // and Calendar; the contact is left out.
                Assert.Equal(36, pdf.NumberOfPages);
                Assert.Contains("Weekly report 1", pdf.GetPage(1).Text);
                string text = string.Concat(pdf.GetPages().Select(page => page.Text));
                // The expected text loses its accents and turns ß into ?, so the subject reads
                // Gru?e aus Koln, cafe.
                Assert.Contains("Subject: Gru?e aus Koln, cafe", text);
                // The last line proves that the 150-line body runs on across pages rather than
                // being cut.
                Assert.Contains("Line 150", text);
            }
        }

        [Fact]
        public void Eml_export_zips_the_mails_of_every_folder()
        {
            string destination = Exported("EML");

            // The zip is expected under the name Mailbox.old.zip, not Mailbox.eml.zip.
            Assert.False(File.Exists(Path.Combine(destination, "Mailbox.eml.zip")));
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "Mailbox")), "the staging folder is left behind");
            // The outer zip holds a single entry, which is itself a zip of the .eml files.
            using (ZipArchive outer = ZipFile.OpenRead(Path.Combine(destination, "Mailbox.old.zip")))
            using (var inner = new ZipArchive(outer.Entries.Single().Open()))
            {
                // Only .eml entries are counted, across every folder in the inner zip and not just
                // the Inbox.
                ZipArchiveEntry[] mails = inner.Entries.Where(e => e.Name.EndsWith(".eml")).ToArray();
                Assert.Equal(32, mails.Length);
                using (Stream mail = mails.First(e => e.Name == "Weeklyreport11.eml").Open())
                {
                    Assert.Equal("Weekly report 1", MimeMessage.Load(mail).Subject);
                }
            }
        }

        [Fact]
        public void Eml_multi_folder_export_writes_mail_files_into_folders()
        {
            string mailbox = Path.Combine(Exported("EML\\Multi Folder PST"), "Mailbox");

            Assert.Equal(32, Driver.Files(mailbox, "*.eml").Count);
            // Sent Items is expected to hold only the reply, Re: Weekly report 1.
            Assert.Equal("Re: Weekly report 1", MimeMessage.Load(Driver.Files(Path.Combine(mailbox, "Sent Items"), "*.eml").Single()).Subject);
        }

        [Fact]
        public void Mbox_export_writes_one_mbox_per_mail_folder()
        {
            string mailbox = Path.Combine(Exported("MBOX"), "Mailbox");

            using (FileStream inbox = File.OpenRead(Path.Combine(mailbox, "Inbox", "Inbox.mbox")))
            {
                // In Mbox format MimeParser splits the file at its From separator lines, and each
                // loop parses one message.
                var parser = new MimeParser(inbox, MimeFormat.Mbox);
                int count = 0;
                while (!parser.IsEndOfStream)
                {
                    Assert.StartsWith("Weekly report", parser.ParseMessage().Subject);
                    count++;
                }
                Assert.Equal(30, count);
            }
            // The space in Sent Items becomes an underscore in the file name, though not in the
            // folder name.
            Assert.True(File.Exists(Path.Combine(mailbox, "Sent Items", "Sent_Items.mbox")));
        }

        [Fact]
        public void Emlx_export_writes_a_counted_message_per_mail()
        {
            string inbox = Path.Combine(Exported("EMLX"), "Mailbox", "Inbox");

            Assert.Equal(30, Directory.GetFiles(inbox, "*.emlx").Length);
            byte[] file = File.ReadAllBytes(Path.Combine(inbox, "Weeklyreport11.emlx"));
            // An EMLX file starts with the message's byte count on a line of its own, and exactly
            // that many bytes after the newline are parsed as the message.
            int newline = Array.IndexOf(file, (byte)'\n');
            int length = int.Parse(System.Text.Encoding.ASCII.GetString(file, 0, newline));
            Assert.Equal("Weekly report 1", MimeMessage.Load(new MemoryStream(file, newline + 1, length)).Subject);
        }

        [Fact]
        public void Html_export_writes_a_page_per_mail()
        {
            string inbox = Path.Combine(Exported("HTML"), "Mailbox", "Inbox");

            Assert.Equal(30, Directory.GetFiles(inbox, "*.html").Length);
            string page = File.ReadAllText(Path.Combine(inbox, "Weeklyreport11.html"));
            Assert.Contains("Weekly report 1", page);
            Assert.Contains("This is weekly report number 1.", page);
        }
    }
}
