/*
 * Exports mail from data files on a background worker: for each entry in sourceFileListData it
 * opens the file with Aspose's PersonalStorage and writes the folders that pass FolderisCheck in
 * the format named by SelectedFormat. Every format branch looks each folder up again by EntryId,
 * puts a new savingLogProgress into the shared sp field, then extracts and saves its messages
 * while labels update through Control.Invoke. Fields such as personalStorage, currentFolder and
 * storage carry state between steps, and IsForceClose is polled to stop early. PDF and plain EML
 * output is staged in the temp directory, then passed to MergePDF.exe. Failures are swallowed per
 * message, folder and source file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

namespace CymeFen
{
    public partial class SaveostpstOptions : System.Windows.Forms.Form
    {

        /// <summary>
        /// DoWork handler. The DoWorkEventArgs is never read and no Result is set, so completion
        /// shows only through the UI reset and the message box at the end. When a BackgroundWorker
        /// runs it, this code is off the UI thread, so each control access below is split on
        /// InvokeRequired. Control.Invoke blocks until the UI thread has run the delegate, so each
        /// delegate sees the loop's current locals, such as i and message, and not later values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Declared outside the source-file loop, so each source file parses the text box again
            // and that parse is used for that file. It is read only by the PST split check.
            int fileSizeInGB = 1;


            // With an empty list everything in this block is skipped, including the UI reset and
            // the Process.Start on destinationPSTPath. Control goes straight to the IsForceClose
            // test, so the completion message box still appears.
            if (sourceFileListData.Count > 0)
            {
                // Source files are handled one at a time. Each pass rebinds SourceOSTPath,
                // FolderList and DestinationStoreName, and the rest of the pass reads these shared
                // fields. They hold the current file's values only until the next iteration
                // overwrites them.
                foreach (sourceFileList item in sourceFileListData)
                {

                    // savingLogs gets a fresh empty list for each source file. Nothing in this
                    // method adds to it, so whatever else reads it sees an empty list once a pass
                    // has started.
                    savingLogs = new List<savingLogProgress>();
                    SourceOSTPath = item.FilePath;
                    this.FolderList = item.FolderList;
                    // The destination name is the source file name without its extension. For
                    // example, archive.ost gives "archive". PST stores, the per-folder directory
                    // trees, the merged .pdf and the .eml.zip and .old.zip archives are all named
                    // from it, so two sources with the same file name in different directories
                    // write to the same output names.
                    DestinationStoreName = System.IO.Path.GetFileNameWithoutExtension(SourceOSTPath);

                    // Any exception that escapes a format branch lands in the empty catch at the
                    // end of this try. That catch abandons the rest of this source file, including
                    // CloseAllPSTPorts for PST, and moves on to the next entry without any message
                    // to the user.
                    try
                    {

                        // A null FolderList skips the whole file quietly. No store is opened, the
                        // controls are not disabled and no progress row appears, but the pass
                        // still counts as finished.
                        if (this.FolderList != null)
                        {

                            // The progress bar is reset at the start of each source file.
                            // progbar's InvokeRequired decides the thread for the whole block,
                            // because every control here belongs to the same form. The else branch
                            // only runs when the method is called directly on the UI thread.
                            if (progbar.InvokeRequired)
                            {
                                progbar.Invoke((MethodInvoker)delegate ()
                                {
                                    progbar.Value = 0;
                                });
                            }
                            else
                            {
                                progbar.Value = 0;
                            }

                            // Besides the status text, this block turns off Save and Browse. They
                            // stay off until the reset block after the source-file loop turns them
                            // back on, even across several source files.
                            if (progbar.InvokeRequired)
                            {
                                progbar.Invoke((MethodInvoker)delegate ()
                                {
                                    loadingCircle2.Visible = true;
                                    loadingCircle2.Active = true;
                                    lblHeader.Text = "Import in progress";
                                    lblStatus.Text = "Source File : " + SourceOSTPath;
                                    btnSave.Enabled = false;
                                    // Control.Invoke runs the delegate on the UI thread and waits
                                    // for it to finish. That is why fileSizeInGB already holds
                                    // the parsed value when the size check below reads it.
                                    // Switching to BeginInvoke would let the check read the
                                    // default of 1. Text that is not a number gives 0, which
                                    // turns the split off.
                                    int.TryParse(txtFileSize.Text, out fileSizeInGB);
                                    btnBrowse.Enabled = false;
                                });
                            }
                            else
                            {
                                loadingCircle2.Visible = true;
                                loadingCircle2.Active = true;
                                lblHeader.Text = "Import in progress";
                                lblStatus.Text = "Source File : " + SourceOSTPath;
                                btnSave.Enabled = false;
                                // This is the same parse on the direct path. Text such as "2.5" or
                                // "" fails int.TryParse and yields 0, so fractional or blank sizes
                                // turn off the PST split for this file.
                                int.TryParse(txtFileSize.Text, out fileSizeInGB);
                                btnBrowse.Enabled = false;
                            }


                            // personalStorage is a field. It is assigned here and disposed when
                            // this using block ends, whether the format branch finishes or an
                            // exception escapes toward the outer catch. Every ExtractMessage and
                            // GetFolderById below goes through this one open store.
                            using (personalStorage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(SourceOSTPath))
                            {

                                // The format branches are separate if statements, not else-ifs.
                                // SelectedFormat can equal at most one of the distinct string
                                // literals, so at most one branch runs. Any other value exports
                                // nothing for this file but still reaches the completion steps.
                                if (SelectedFormat == "PST")
                                {
                                    // The first output PST is created before any folder is copied.
                                    // Its path comes from getPSTPath applied to
                                    // destinationPSTPath, and the store is named after the source
                                    // file. The size check inside the loop may call CreateStore
                                    // again with the same arguments.
                                    CreateStore(getPSTPath(destinationPSTPath), DestinationStoreName);
                                    foreach (clsFolderList folderItem in this.FolderList)
                                    {
                                        // IsForceClose is polled before each folder and, inside
                                        // the message loop, before each message. A stop request
                                        // therefore lets the current message finish, then leaves
                                        // both loops. CloseAllPSTPorts still runs afterwards,
                                        // because the break does not skip the code after the using
                                        // block.
                                        if (IsForceClose == true)
                                        {
                                            break;
                                        }


                                        // FolderList entries are filtered by passing their
                                        // TreeNode.FullPath to FolderisCheck. An entry is exported
                                        // only when that returns true, and the list's order is the
                                        // order of export.
                                        if (FolderisCheck(folderItem.TreeNode.FullPath))
                                        {

                                            try
                                            {

                                                // The folder is fetched again by EntryId from the
                                                // store just opened rather than using the list
                                                // entry's folderInfo, so only the EntryId is taken
                                                // from FolderList. If the lookup throws, the
                                                // folder-level catch skips this folder before any
                                                // log row is made.
                                                clsFolderList folder = new clsFolderList();
                                                folder.folderInfo = personalStorage.GetFolderById(folderItem.folderInfo.EntryId);

                                                // The split is considered only when the advanced
                                                // option is ticked and the parsed size is non-zero.
                                                // The checkbox is read at this point for each
                                                // folder, not once per file.
                                                if (chkAdvanceOption.Checked == true)
                                                {
                                                    if (fileSizeInGB != 0)
                                                    {
                                                        // The cast to long comes before the multiplications,
                                                        // so the whole product is computed in long. Example:
                                                        // 2 gives 2 × 1024 × 1024 × 1024 = 2,147,483,648
                                                        // bytes. That is one more than int.MaxValue, so
                                                        // without the cast an entry of 2 would already
                                                        // overflow.
                                                        fileSizeLimit = (long)fileSizeInGB * 1024 * 1024 * 1024;

                                                        // A negative entry parses without error but gives a
                                                        // negative limit, and this test turns that into no
                                                        // split.
                                                        if (fileSizeLimit > 0)
                                                        {
                                                            // The length of the file at currentFolderPath is
                                                            // read before each folder is written. Because the
                                                            // test runs once per folder, a folder's messages all
                                                            // go into the current file even if they push it past
                                                            // the limit. The next folder's test then calls
                                                            // CreateStore. If the file is missing,
                                                            // FileInfo.Length throws and the folder catch skips
                                                            // this folder.
                                                            FileInfo info = new FileInfo(currentFolderPath);
                                                            long length = info.Length;
                                                            if (length >= fileSizeLimit)
                                                            {
                                                                CreateStore(getPSTPath(destinationPSTPath), DestinationStoreName);
                                                            }
                                                        }
                                                    }
                                                }


                                                // These two calls must run before GetContents and
                                                // the add loop. The loop below writes each message
                                                // into currentFolder.
                                                pstAddIntoPSTFolder(folder.folderInfo.RetrieveFullPath(), folder.folderInfo.ContainerClass);
                                                pstcreatesubfolder(folder.folderInfo.RetrieveFullPath());

                                                // sp receives a new savingLogProgress for each
                                                // folder. Its mailbox_name, folder_path and counts
                                                // are filled here before it is handed to
                                                // logListView, and the message loop later updates it
                                                // in place.
                                                sp = new savingLogProgress();
                                                sp.mailbox_name = DestinationStoreName;
                                                sp.folder_path = folder.folderInfo.RetrieveFullPath();
                                                // loaded_message_count is the folder's own
                                                // ContentCount, taken before GetContents runs. The
                                                // loop's counter and the count of saved items come
                                                // from GetContents instead, so they can differ from
                                                // this figure, for example when the 30-item cap
                                                // stops the loop.
                                                sp.loaded_message_count = folder.folderInfo.ContentCount;
                                                sp.saved_message_count = 0;

                                                try
                                                {
                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            // In this branch the row is added before
                                                            // GetContents, so a folder whose contents then fail
                                                            // to load still shows a row with 0 saved. Later
                                                            // steps only call RefreshObject on the same object,
                                                            // so field changes made by the loop appear in place.
                                                            // EnsureVisible scrolls to the last row by index.
                                                            if (sp != null)
                                                            {
                                                                logListView.AddObject(sp);
                                                                logListView.RefreshObject(sp);
                                                                logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                            }
                                                            lblFolder.Text = "";

                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        });
                                                    }
                                                    else
                                                    {
                                                        if (sp != null)
                                                        {
                                                            logListView.AddObject(sp);
                                                            logListView.RefreshObject(sp);
                                                            logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                        }
                                                        lblFolder.Text = "";

                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                    }




                                                    // GetContents returns the folder's message list. An
                                                    // exception here or in the label update above goes
                                                    // to the empty catch just inside the folder try,
                                                    // ending this folder's work with its row left at 0.
                                                    MessageInfoCollection folderMessagesCollections = folder.folderInfo.GetContents();


                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            // Maximum is the message count plus one, so an empty
                                                            // folder still gets a Maximum of 1. In this method
                                                            // Value is only ever set to 0, so the bar does not
                                                            // move per message.
                                                            progbar.Maximum = folderMessagesCollections.Count + 1;
                                                            lblFolder.Text = "";

                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        });
                                                    }
                                                    else
                                                    {
                                                        progbar.Maximum = folderMessagesCollections.Count + 1;
                                                        lblFolder.Text = "";

                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                    }

                                                    // Folders with no messages skip the loop entirely,
                                                    // leaving saved_message_count at its starting 0.
                                                    if (folderMessagesCollections.Count > 0)
                                                    {
                                                        int i = 0;
                                                        // counter is the full size of the collection and is
                                                        // what the label shows after "of". For example, it
                                                        // shows "3 of 120 messages - Subject" even when the
                                                        // cap later stops the loop at 30.
                                                        long counter = folderMessagesCollections.Count;
                                                        foreach (var messageInfo in folderMessagesCollections)
                                                        {
                                                            i++;

                                                            // saved_message_count is set before the stop check,
                                                            // so when the cap is hit on the 31st message it
                                                            // reads 31 though only 30 were extracted. It also
                                                            // counts messages whose extraction or add then fails
                                                            // in the catch below.
                                                            sp.saved_message_count = i;

                                                            // && binds tighter than ||, so this reads
                                                            // IsForceClose || (SoftwareAs != "Free" && i > 30).
                                                            // A stop request always breaks. For any SoftwareAs
                                                            // value other than "Free", at most 30 messages per
                                                            // folder are processed: i reaches 31 on the next
                                                            // item and the loop ends.
                                                            if (IsForceClose == true || (SoftwareAs != "Free") && i > 30)
                                                            {
                                                                break;
                                                            }

                                                            try
                                                            {
                                                                // ExtractMessage turns the MessageInfo entry into a
                                                                // full MapiMessage from the open source store. If it
                                                                // or AddMessage throws, the empty catch drops just
                                                                // this message, and the label update for it is
                                                                // skipped as well.
                                                                MapiMessage message = personalStorage.ExtractMessage(messageInfo);

                                                                currentFolder.AddMessage(message);

                                                                // lblMessage is tested for InvokeRequired but only
                                                                // lblFolder and logListView change. Because Invoke
                                                                // waits, the delegate reads this iteration's i and
                                                                // message.
                                                                if (lblMessage.InvokeRequired)
                                                                {
                                                                    lblMessage.Invoke((MethodInvoker)delegate ()
                                                                    {
                                                                        // In the PST branch both the label and the row
                                                                        // refresh depend on a non-null subject. A message
                                                                        // without a subject is still added to the store, but
                                                                        // the display stays on the previous message until
                                                                        // one with a subject arrives.
                                                                        if (message.Subject != null)
                                                                        {
                                                                            lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                            if (sp != null)
                                                                            {
                                                                                logListView.RefreshObject(sp);
                                                                            }
                                                                        }
                                                                    });
                                                                }
                                                                else
                                                                {
                                                                    if (message.Subject != null)
                                                                    {
                                                                        lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                        if (sp != null)
                                                                        {
                                                                            logListView.RefreshObject(sp);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }

                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }

                                }


                                // The three MSG choices share one loop and differ only in how
                                // contacts and appointments are saved further down. Output goes to
                                // destinationPSTPath, then the store name, then the cleaned folder
                                // path, one directory per exported folder.
                                if (SelectedFormat == "MSG" || SelectedFormat == "MSG\\UNICODE" || SelectedFormat == "MSG\\ANSI")
                                {

                                    foreach (clsFolderList folderItem in this.FolderList)
                                    {
                                        if (IsForceClose == true)
                                        {
                                            break;
                                        }


                                        if (FolderisCheck(folderItem.TreeNode.FullPath))
                                        {

                                            try
                                            {
                                                clsFolderList folder = new clsFolderList();
                                                // As in the PST branch, only the EntryId comes from
                                                // the list entry. A failed lookup or directory
                                                // creation jumps to the folder catch before sp is
                                                // replaced, so the previous folder's object stays in
                                                // sp.
                                                folder.folderInfo = personalStorage.GetFolderById(folderItem.folderInfo.EntryId);

                                                // The folder's RetrieveFullPath, after
                                                // CleanFolderPath, becomes the tail of the directory
                                                // path under the store-name directory.
                                                // Directory.CreateDirectory creates every missing
                                                // level and does nothing when the directory already
                                                // exists, so a second run writes into the same tree.
                                                string DESTI = destinationPSTPath + "\\" + DestinationStoreName + "\\" + CleanFolderPath(folder.folderInfo.RetrieveFullPath());
                                                System.IO.Directory.CreateDirectory(DESTI);

                                                sp = new savingLogProgress();
                                                sp.mailbox_name = DestinationStoreName;
                                                sp.folder_path = folder.folderInfo.RetrieveFullPath();
                                                sp.loaded_message_count = folder.folderInfo.ContentCount;
                                                sp.saved_message_count = 0;

                                                try
                                                {
                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            lblMessage.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        });
                                                    }
                                                    else
                                                    {
                                                        lblMessage.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                    }


                                                    MessageInfoCollection folderMessagesCollections = folder.folderInfo.GetContents();

                                                    // Unlike the PST branch, the row is added only after
                                                    // GetContents succeeds, so a folder whose contents
                                                    // cannot be read gets no row at all. The bar maximum
                                                    // and the row are set in the same Invoke call.
                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            progbar.Maximum = folderMessagesCollections.Count + 1;
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                            if (sp != null)
                                                            {
                                                                logListView.AddObject(sp);
                                                                logListView.RefreshObject(sp);
                                                                logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                            }
                                                        });
                                                    }
                                                    else
                                                    {
                                                        progbar.Maximum = folderMessagesCollections.Count + 1;
                                                        lblFolder.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        if (sp != null)
                                                        {
                                                            logListView.AddObject(sp);
                                                            logListView.RefreshObject(sp);
                                                            logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                        }
                                                    }


                                                    if (folderMessagesCollections.Count > 0)
                                                    {
                                                        int i = 0;
                                                        long counter = folderMessagesCollections.Count;
                                                        foreach (var messageInfo in folderMessagesCollections)
                                                        {
                                                            i++;

                                                            // Here the stop check comes before
                                                            // saved_message_count is assigned. When the cap is
                                                            // hit, the loop breaks on i = 31 without storing it,
                                                            // so the count stays at 30 and matches the messages
                                                            // attempted.
                                                            if (IsForceClose == true || (SoftwareAs != "Free") && i > 30)
                                                            {
                                                                break;
                                                            }

                                                            sp.saved_message_count = i;

                                                            try
                                                            {
                                                                // There is no item-class filter in this branch, so
                                                                // tasks, notes and other non-mail items are saved
                                                                // too, as .msg files unless a type test below
                                                                // matches.
                                                                MapiMessage message = personalStorage.ExtractMessage(messageInfo);

                                                                // The file name starts from the subject. Characters
                                                                // Windows does not allow in names (: * ? \ / | " <
                                                                // >) are removed, along with spaces and '&', and the
                                                                // loop position is appended. Example: subject "Re:
                                                                // Q? A/B" at i = 3 becomes "ReQAB3". A null or empty
                                                                // subject gives just "3".
                                                                string fileName = message.Subject;
                                                                if (string.IsNullOrEmpty(fileName))
                                                                {
                                                                    fileName = "";
                                                                }
                                                                fileName = fileName.Replace(" ", "");
                                                                fileName = fileName.Replace(":", "");
                                                                fileName = fileName.Replace("*", "");
                                                                fileName = fileName.Replace(" ", "");
                                                                fileName = fileName.Replace("?", "");
                                                                fileName = fileName.Replace("\\", "");
                                                                fileName = fileName.Replace("/", "");
                                                                fileName = fileName.Replace("|", "");
                                                                fileName = fileName.Replace("&", "");
                                                                fileName = fileName.Replace("\"", "");
                                                                fileName = fileName.Replace("<", "").Replace(">", "");
                                                                // Appending i keeps same-subject messages in one
                                                                // folder apart: two items titled "Hello" at
                                                                // positions 1 and 2 become "Hello1" and "Hello2".
                                                                fileName += i.ToString();

                                                                // A limit of 250 characters leaves room for the
                                                                // extension under the usual 260-character Windows path
                                                                // limit. Only names whose path would exceed 250 have
                                                                // the subject cut to its first 25 characters; the
                                                                // position stays at the end.
                                                                if (GetPathLength(DESTI + "\\" + fileName) > 250)
                                                                {
                                                                    // Example: a 300-character cleaned subject at i = 12
                                                                    // makes a 302-character name. Its length minus the
                                                                    // two digits of "12" is 300, Math.Min picks 25, and
                                                                    // the name becomes the first 25 characters followed
                                                                    // by "12". A subject shorter than 25 characters is
                                                                    // kept whole.
                                                                    fileName = fileName.Substring(0, Math.Min(25, fileName.Length - i.ToString().Length)) + i.ToString();
                                                                }

                                                                // "MSG\UNICODE" writes each contact as a vCard and
                                                                // "MSG\ANSI" writes each appointment as an iCalendar
                                                                // file. Every other item, and every item of "MSG", is
                                                                // written as a .msg file.
                                                                if (SelectedFormat == "MSG\\UNICODE" && message.ToMapiMessageItem() is MapiContact contact)
                                                                {
                                                                    // Each save has its own empty catch, so a failed
                                                                    // write still lets the label and row update below
                                                                    // run for this message. The failure leaves no file
                                                                    // and no mark in the row.
                                                                    try
                                                                    {
                                                                        contact.Save(DESTI + "\\" + fileName + ".vcf", ContactSaveFormat.VCard);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                else if (SelectedFormat == "MSG\\ANSI" && message.ToMapiMessageItem() is MapiCalendar calendar)
                                                                {
                                                                    // Because && short-circuits, ToMapiMessageItem runs
                                                                    // only when SelectedFormat is "MSG\UNICODE" or
                                                                    // "MSG\ANSI", and at most once per message. A failed
                                                                    // type test falls through to the .msg save.
                                                                    try
                                                                    {
                                                                        calendar.Save(DESTI + "\\" + fileName + ".ics", Aspose.Email.Calendar.AppointmentSaveFormat.Ics);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        // The .msg file is written into the folder's
                                                                        // directory under the cleaned name built above. This
                                                                        // branch is also the path for all items under plain
                                                                        // "MSG".
                                                                        message.Save(DESTI + "\\" + fileName + ".msg");
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }


                                                                // Unlike the PST branch, the row refresh here does
                                                                // not depend on the subject. Only the label text
                                                                // needs a non-null subject, so the counts in the row
                                                                // keep up even for subjectless items.
                                                                if (lblMessage.InvokeRequired)
                                                                {
                                                                    lblMessage.Invoke((MethodInvoker)delegate ()
                                                                    {
                                                                        if (message.Subject != null)
                                                                        {
                                                                            lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                        }
                                                                        if (sp != null)
                                                                        {
                                                                            logListView.RefreshObject(sp);
                                                                        }
                                                                    });
                                                                }
                                                                else
                                                                {
                                                                    if (message.Subject != null)
                                                                    {
                                                                        lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                    }
                                                                    if (sp != null)
                                                                    {
                                                                        logListView.RefreshObject(sp);
                                                                    }
                                                                }

                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }


                                                }
                                                catch
                                                {
                                                }

                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }

                                }


                                // PDF output is built in two stages. First each message becomes a
                                // numbered PDF in a per-folder directory under the temp path.
                                // Then, once all folders are done, MergePDF.exe is run a single
                                // time with <store name>.pdf in the destination as its output.
                                if (SelectedFormat == "PDF")
                                {
                                    // Path.GetTempPath returns a path ending in a separator, so
                                    // TEMP becomes the temp directory plus VMOSTPST, and PDFRoot
                                    // is its PDF subdirectory. PDFRoot is fixed, so every source
                                    // file and every run writes under the same root.
                                    string TEMP = System.IO.Path.GetTempPath() + "VMOSTPST";
                                    string PDFRoot = TEMP + "\\PDF";
                                    System.IO.Directory.CreateDirectory(PDFRoot);
                                    // TEMP is then repointed at its Merge subdirectory. That path
                                    // goes to ex_pdf_SavingProgress for each message, to
                                    // MergePDF.exe as its second argument, and finally to
                                    // RecursiveDelete.
                                    TEMP = TEMP + "\\Merge";

                                    foreach (clsFolderList folderItem in this.FolderList)
                                    {
                                        if (IsForceClose == true)
                                        {
                                            break;
                                        }


                                        if (FolderisCheck(folderItem.TreeNode.FullPath))
                                        {

                                            try
                                            {
                                                clsFolderList folder = new clsFolderList();
                                                folder.folderInfo = personalStorage.GetFolderById(folderItem.folderInfo.EntryId);

                                                // Per-folder PDFs go under PDFRoot, in the folder's
                                                // cleaned path. Output from different source files
                                                // with the same folder names ends up in the same
                                                // directories.
                                                string DESTIPDF = PDFRoot + "\\" + CleanFolderPath(folder.folderInfo.RetrieveFullPath());

                                                sp = new savingLogProgress();
                                                sp.mailbox_name = DestinationStoreName;
                                                sp.folder_path = folder.folderInfo.RetrieveFullPath();
                                                sp.loaded_message_count = folder.folderInfo.ContentCount;
                                                sp.saved_message_count = 0;

                                                // The directory is created before the inner try, so
                                                // a path error here goes to the outer folder catch.
                                                // Then no log row is added, and the previous
                                                // folder's object stays in sp.
                                                System.IO.Directory.CreateDirectory(DESTIPDF);

                                                try
                                                {
                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        });
                                                    }
                                                    else
                                                    {
                                                        lblFolder.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                    }

                                                    MessageInfoCollection folderMessagesCollections = folder.folderInfo.GetContents();


                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            progbar.Maximum = folderMessagesCollections.Count + 1;
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                            if (sp != null)
                                                            {
                                                                logListView.AddObject(sp);
                                                                logListView.RefreshObject(sp);
                                                                logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                            }
                                                        });
                                                    }
                                                    else
                                                    {
                                                        progbar.Maximum = folderMessagesCollections.Count + 1;
                                                        lblFolder.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        if (sp != null)
                                                        {
                                                            logListView.AddObject(sp);
                                                            logListView.RefreshObject(sp);
                                                            logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                        }
                                                    }

                                                    if (folderMessagesCollections.Count > 0)
                                                    {
                                                        // PDFToMerge is created only when the folder has at
                                                        // least one message. The same directory is passed to
                                                        // ex_pdf_SavingProgress with every message of this
                                                        // folder.
                                                        string PDFToMerge = DESTIPDF + "\\PDFToMerge";
                                                        System.IO.Directory.CreateDirectory(PDFToMerge);
                                                        int i = 0;
                                                        long counter = folderMessagesCollections.Count;

                                                        foreach (var messageInfo in folderMessagesCollections)
                                                        {
                                                            // Here the check comes before any increment, and i
                                                            // counts only converted items. With any SoftwareAs
                                                            // other than "Free", the loop breaks when i reaches
                                                            // 31, so up to 31 PDFs are made per folder, and
                                                            // skipped item classes do not use up that allowance.
                                                            if (IsForceClose == true || (SoftwareAs != "Free") && i > 30)
                                                            {
                                                                break;
                                                            }

                                                            // saved_message_count is set to i before this
                                                            // message is converted, so it lags the number
                                                            // converted. After the last item it stays one below
                                                            // the converted total, unless that item was skipped.
                                                            sp.saved_message_count = i;

                                                            try
                                                            {
                                                                MapiMessage message = personalStorage.ExtractMessage(messageInfo);

                                                                // Tasks, contacts, journal entries, sticky notes and
                                                                // sharing items are skipped by substring match on
                                                                // the lowercased MessageClass, so classes that
                                                                // extend them are skipped too. A null MessageClass
                                                                // throws here and the message catch drops the item.
                                                                if (!(message.MessageClass.ToLower().Contains("ipm.task") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.contact") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.activity") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.stickynote") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.sharing.folder")))
                                                                {

                                                                    // Names are "A" followed by i padded to seven
                                                                    // digits. For example, i = 5 gives A0000005, so
                                                                    // names sort in the order of conversion. Because i
                                                                    // only advances on conversion, the numbers have no
                                                                    // gaps within a folder.
                                                                    string SavingFileName = "A" + i.ToString("D7");
                                                                    string SaveFilePDF = DESTIPDF + "\\" + SavingFileName + ".pdf";


                                                                    // ex_pdf_SavingProgress receives the target PDF
                                                                    // path, the message, the folder's PDFToMerge
                                                                    // directory and the Merge directory. If it throws, i
                                                                    // is not incremented, so the next item is saved
                                                                    // under the same name.
                                                                    ex_pdf_SavingProgress(SaveFilePDF, message, PDFToMerge, TEMP);

                                                                    i++;
                                                                }


                                                                // The label shows i after the increment. After the
                                                                // fifth converted item it reads "5 of N"; a skipped
                                                                // item shows the count unchanged.
                                                                if (lblMessage.InvokeRequired)
                                                                {
                                                                    lblMessage.Invoke((MethodInvoker)delegate ()
                                                                    {
                                                                        if (message.Subject != null)
                                                                        {
                                                                            lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                        }
                                                                        if (sp != null)
                                                                        {
                                                                            logListView.RefreshObject(sp);
                                                                        }
                                                                    });
                                                                }
                                                                else
                                                                {
                                                                    if (message.Subject != null)
                                                                    {
                                                                        lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                    }
                                                                    if (sp != null)
                                                                    {
                                                                        logListView.RefreshObject(sp);
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }

                                            }
                                            catch
                                            {
                                            }

                                        }
                                    }

                                    // This runs once all folders are done, and also when a stop
                                    // request broke the folder loop, so a forced close still runs
                                    // the merge over whatever was converted.
                                    if (lblMessage.InvokeRequired)
                                    {
                                        lblMessage.Invoke((MethodInvoker)delegate ()
                                        {
                                            lblFolder.Text = "Merging final PDF file ...";
                                        });
                                    }
                                    else
                                    {
                                        lblFolder.Text = "Merging final PDF file ...";
                                    }


                                    // The tool gets two quoted arguments: first the output .pdf
                                    // path in the destination, then the Merge directory. The
                                    // quotes keep paths with spaces as single arguments.
                                    string MergedPDFPath = TEMP;
                                    string SavingPDF = destinationPSTPath + "\\" + DestinationStoreName + ".pdf";
                                    // MergePDF.exe is looked up in Application.StartupPath, the
                                    // directory of the running executable, not on the system path.
                                    string mergingExePath = Application.StartupPath + "\\MergePDF.exe";
                                    try
                                    {
                                        ProcessStartInfo startInfo = new ProcessStartInfo();
                                        startInfo.FileName = mergingExePath;
                                        startInfo.Arguments = "\"" + SavingPDF + "\"" + " " + "\"" + MergedPDFPath + "\"";
                                        startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                                        // WaitForExit blocks this worker until the tool ends, so
                                        // no later step runs while it is running. If the
                                        // executable is missing, Process.Start throws; the empty
                                        // catch absorbs it, leaving no .pdf and no message.
                                        using (Process process = Process.Start(startInfo))
                                        {
                                            process.WaitForExit();
                                        }

                                    }
                                    catch
                                    {

                                    }

                                    if (lblMessage.InvokeRequired)
                                    {
                                        lblMessage.Invoke((MethodInvoker)delegate ()
                                        {
                                            lblFolder.Text = "";
                                        });
                                    }
                                    else
                                    {
                                        lblFolder.Text = "";
                                    }

                                    if (lblMessage.InvokeRequired)
                                    {
                                        lblMessage.Invoke((MethodInvoker)delegate ()
                                        {
                                            lblFolder.Text = "";
                                        });
                                    }
                                    else
                                    {
                                        lblFolder.Text = "";
                                    }

                                    // Only the Merge directory is passed to RecursiveDelete. The
                                    // per-folder directories under PDFRoot are not removed in this
                                    // branch, and a failed delete is ignored.
                                    try
                                    {

                                        DirectoryInfo di = new DirectoryInfo(MergedPDFPath);
                                        RecursiveDelete(di);
                                    }
                                    catch
                                    {

                                    }

                                }


                                // Plain EML stages .eml files in a temp directory named after the
                                // store. It then runs MergePDF.exe with <store name>.eml.zip as
                                // output and that directory as input. If the .eml.zip appears, the
                                // tool runs again into <store name>.old.zip.
                                if (SelectedFormat == "EML")
                                {
                                    // The staging directory is the temp path plus the store name,
                                    // so each source file gets its own tree. A source with the
                                    // same file name reuses the same tree.
                                    string TEMP = System.IO.Path.GetTempPath() + "\\" + DestinationStoreName;
                                    try
                                    {
                                        DirectoryInfo di = new DirectoryInfo(TEMP);
                                        // Any staging tree left from before is cleared first. If
                                        // RecursiveDelete throws, CreateDirectory in the same try
                                        // is skipped, but each folder's CreateDirectory below
                                        // builds the full path anyway.
                                        RecursiveDelete(di);

                                        System.IO.Directory.CreateDirectory(TEMP);
                                    }
                                    catch
                                    {

                                    }

                                    foreach (clsFolderList folderItem in this.FolderList)
                                    {
                                        if (IsForceClose == true)
                                        {
                                            break;
                                        }


                                        if (FolderisCheck(folderItem.TreeNode.FullPath))
                                        {

                                            try
                                            {

                                                clsFolderList folder = new clsFolderList();
                                                folder.folderInfo = personalStorage.GetFolderById(folderItem.folderInfo.EntryId);

                                                // Per-folder directories are built under the staging
                                                // tree, not in the destination. Only the archive
                                                // step later puts anything into destinationPSTPath.
                                                string DESTI = TEMP + "\\" + CleanFolderPath(folder.folderInfo.RetrieveFullPath());

                                                sp = new savingLogProgress();
                                                sp.mailbox_name = DestinationStoreName;
                                                sp.folder_path = folder.folderInfo.RetrieveFullPath();
                                                sp.loaded_message_count = folder.folderInfo.ContentCount;
                                                sp.saved_message_count = 0;

                                                System.IO.Directory.CreateDirectory(DESTI);

                                                try
                                                {
                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        });
                                                    }
                                                    else
                                                    {
                                                        lblFolder.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";

                                                    }


                                                    MessageInfoCollection folderMessagesCollections = folder.folderInfo.GetContents();

                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            progbar.Maximum = folderMessagesCollections.Count + 1;
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                            if (sp != null)
                                                            {
                                                                logListView.AddObject(sp);
                                                                logListView.RefreshObject(sp);
                                                                logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                            }
                                                        });
                                                    }
                                                    else
                                                    {

                                                        progbar.Maximum = folderMessagesCollections.Count + 1;
                                                        lblFolder.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        if (sp != null)
                                                        {
                                                            logListView.AddObject(sp);
                                                            logListView.RefreshObject(sp);
                                                            logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                        }
                                                    }

                                                    if (folderMessagesCollections.Count > 0)
                                                    {
                                                        int i = 0;
                                                        long counter = folderMessagesCollections.Count;


                                                        foreach (var messageInfo in folderMessagesCollections)
                                                        {
                                                            i++;
                                                            // This combined check reads like the PST one: a stop
                                                            // request or, for any SoftwareAs other than "Free",
                                                            // the 31st item breaks. Here the count is stored
                                                            // after the check, so at the cap it stays 30.
                                                            if (IsForceClose == true || (SoftwareAs != "Free") && i > 30)
                                                            {
                                                                break;
                                                            }

                                                            sp.saved_message_count = i;
                                                            try
                                                            {
                                                                MapiMessage message = personalStorage.ExtractMessage(messageInfo);

                                                                // Skipped item classes still count in
                                                                // saved_message_count and still update the label, so
                                                                // the row can show more items than the .eml files
                                                                // written.
                                                                if (!(message.MessageClass.ToLower().Contains("ipm.task") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.contact") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.activity") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.stickynote") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.sharing.folder")))
                                                                {
                                                                    // The name is built as in the MSG branch. Because i
                                                                    // counts every item, skipped ones included, the
                                                                    // numbers at the end of the .eml names can skip
                                                                    // values.
                                                                    string fileName = message.Subject;
                                                                    if (string.IsNullOrEmpty(fileName))
                                                                    {
                                                                        fileName = "";
                                                                    }
                                                                    fileName = fileName.Replace(" ", "");
                                                                    fileName = fileName.Replace(":", "");
                                                                    fileName = fileName.Replace("*", "");
                                                                    fileName = fileName.Replace(" ", "");
                                                                    fileName = fileName.Replace("?", "");
                                                                    fileName = fileName.Replace("\\", "");
                                                                    fileName = fileName.Replace("/", "");
                                                                    fileName = fileName.Replace("|", "");
                                                                    fileName = fileName.Replace("&", "");
                                                                    fileName = fileName.Replace("\"", "");
                                                                    fileName = fileName.Replace("<", "").Replace(">", "");
                                                                    fileName += i.ToString();

                                                                    if (GetPathLength(DESTI + "\\" + fileName) > 250)
                                                                    {
                                                                        fileName = fileName.Substring(0, Math.Min(25, fileName.Length - i.ToString().Length)) + i.ToString();
                                                                    }

                                                                    // Save with DefaultEml writes the message as a MIME
                                                                    // .eml file. The save has no try of its own here, so
                                                                    // a failure goes to the message catch and the label
                                                                    // update for this item is skipped as well.
                                                                    message.Save(DESTI + "\\" + fileName + ".eml", Aspose.Email.SaveOptions.DefaultEml);
                                                                }


                                                                if (lblMessage.InvokeRequired)
                                                                {
                                                                    lblMessage.Invoke((MethodInvoker)delegate ()
                                                                    {
                                                                        if (message.Subject != null)
                                                                        {
                                                                            lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                        }
                                                                        if (sp != null)
                                                                        {
                                                                            logListView.RefreshObject(sp);
                                                                        }
                                                                    });
                                                                }
                                                                else
                                                                {
                                                                    if (message.Subject != null)
                                                                    {
                                                                        lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                    }
                                                                    if (sp != null)
                                                                    {
                                                                        logListView.RefreshObject(sp);
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }

                                    // Only the label text differs from the PDF merge step. The
                                    // same executable and the same two-argument order are used
                                    // below.
                                    if (lblMessage.InvokeRequired)
                                    {
                                        lblMessage.Invoke((MethodInvoker)delegate ()
                                        {
                                            lblFolder.Text = "Compressing attachments...";
                                        });
                                    }
                                    else
                                    {
                                        lblFolder.Text = "Compressing attachments...";
                                    }

                                    string MergedPDFPath = TEMP;
                                    // The variable names are reused from the PDF branch. Here
                                    // MergedPDFPath holds the staging directory and SavingPDF
                                    // holds the .eml.zip path in the destination.
                                    string SavingPDF = destinationPSTPath + "\\" + DestinationStoreName + ".eml.zip";


                                    string mergingExePath = Application.StartupPath + "\\MergePDF.exe";
                                    try
                                    {
                                        ProcessStartInfo startInfo = new ProcessStartInfo();
                                        startInfo.FileName = mergingExePath;
                                        startInfo.Arguments = "\"" + SavingPDF + "\"" + " " + "\"" + MergedPDFPath + "\"";
                                        startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                                        // As in the PDF branch, the worker waits for the tool to
                                        // exit, and a missing executable is ignored by the empty
                                        // catch. The staging tree is still deleted further down.
                                        using (Process process = Process.Start(startInfo))
                                        {
                                            process.WaitForExit();
                                        }

                                    }
                                    catch
                                    {

                                    }


                                    if (lblMessage.InvokeRequired)
                                    {
                                        lblMessage.Invoke((MethodInvoker)delegate ()
                                        {
                                            lblFolder.Text = "";
                                        });
                                    }
                                    else
                                    {
                                        lblFolder.Text = "";
                                    }

                                    try
                                    {
                                        // If the first run produced <store name>.eml.zip, the tool
                                        // runs again with that file as input and <store
                                        // name>.old.zip as output. The .eml.zip is then deleted,
                                        // so only the .old.zip is left in the destination. If the
                                        // second run throws, the delete is skipped and the
                                        // .eml.zip stays.
                                        MergedPDFPath = SavingPDF;
                                        if (File.Exists(MergedPDFPath))
                                        {
                                            SavingPDF = destinationPSTPath + "\\" + DestinationStoreName + ".old.zip";

                                            ProcessStartInfo startInfo = new ProcessStartInfo();
                                            startInfo.FileName = mergingExePath;
                                            startInfo.Arguments = "\"" + SavingPDF + "\"" + " " + "\"" + MergedPDFPath + "\"";
                                            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                                            using (Process process = Process.Start(startInfo))
                                            {
                                                process.WaitForExit();
                                            }

                                            // File.Delete runs only after WaitForExit has
                                            // returned, so the tool is not reading the file at the
                                            // moment it is removed.
                                            File.Delete(MergedPDFPath);
                                        }
                                    }
                                    catch
                                    {
                                    }


                                    if (lblMessage.InvokeRequired)
                                    {
                                        lblMessage.Invoke((MethodInvoker)delegate ()
                                        {
                                            lblFolder.Text = "";
                                        });
                                    }
                                    else
                                    {
                                        lblFolder.Text = "";
                                    }

                                    // The staging tree is removed after both archive steps. If
                                    // deletion throws, partial files stay in the temp directory
                                    // and the error is ignored.
                                    try
                                    {
                                        DirectoryInfo di = new DirectoryInfo(TEMP);
                                        RecursiveDelete(di);
                                    }
                                    catch
                                    {

                                    }


                                }


                                // This branch writes .eml files straight into destinationPSTPath,
                                // then the store name, then the folder path. There is no staging
                                // directory and no archive step, so the directory tree itself is
                                // the output.
                                if (SelectedFormat == "EML\\Multi Folder PST")
                                {
                                    foreach (clsFolderList folderItem in this.FolderList)
                                    {
                                        if (IsForceClose == true)
                                        {
                                            break;
                                        }


                                        if (FolderisCheck(folderItem.TreeNode.FullPath))
                                        {

                                            try
                                            {
                                                clsFolderList folder = new clsFolderList();
                                                folder.folderInfo = personalStorage.GetFolderById(folderItem.folderInfo.EntryId);

                                                // The destination mirrors the store's folder
                                                // hierarchy under a directory named after the source
                                                // file, as in the MSG, EMLX and HTML branches.
                                                string DESTI = destinationPSTPath + "\\" + DestinationStoreName + "\\" + CleanFolderPath(folder.folderInfo.RetrieveFullPath());

                                                sp = new savingLogProgress();
                                                sp.mailbox_name = DestinationStoreName;
                                                sp.folder_path = folder.folderInfo.RetrieveFullPath();
                                                sp.loaded_message_count = folder.folderInfo.ContentCount;
                                                sp.saved_message_count = 0;

                                                System.IO.Directory.CreateDirectory(DESTI);

                                                try
                                                {
                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        });
                                                    }
                                                    else
                                                    {
                                                        lblFolder.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                    }

                                                    MessageInfoCollection folderMessagesCollections = folder.folderInfo.GetContents();

                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            progbar.Maximum = folderMessagesCollections.Count + 1;
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                            if (sp != null)
                                                            {
                                                                logListView.AddObject(sp);
                                                                logListView.RefreshObject(sp);
                                                                logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                            }
                                                        });
                                                    }
                                                    else
                                                    {
                                                        progbar.Maximum = folderMessagesCollections.Count + 1;
                                                        lblFolder.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        if (sp != null)
                                                        {
                                                            logListView.AddObject(sp);
                                                            logListView.RefreshObject(sp);
                                                            logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                        }
                                                    }

                                                    if (folderMessagesCollections.Count > 0)
                                                    {
                                                        int i = 0;
                                                        long counter = folderMessagesCollections.Count;

                                                        foreach (var messageInfo in folderMessagesCollections)
                                                        {
                                                            i++;
                                                            // As in the EML branch: a stop request, or the 31st
                                                            // item when SoftwareAs is not "Free", ends this
                                                            // folder's loop before its count is stored.
                                                            if (IsForceClose == true || (SoftwareAs != "Free") && i > 30)
                                                            {
                                                                break;
                                                            }

                                                            sp.saved_message_count = i;
                                                            try
                                                            {
                                                                MapiMessage message = personalStorage.ExtractMessage(messageInfo);

                                                                // The same five item classes are filtered out by
                                                                // lowercase substring match, and they are still
                                                                // counted and shown on the label.
                                                                if (!(message.MessageClass.ToLower().Contains("ipm.task") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.contact") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.activity") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.stickynote") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.sharing.folder")))
                                                                {
                                                                    string fileName = message.Subject;
                                                                    if (string.IsNullOrEmpty(fileName))
                                                                    {
                                                                        fileName = "";
                                                                    }
                                                                    fileName = fileName.Replace(" ", "");
                                                                    fileName = fileName.Replace(":", "");
                                                                    fileName = fileName.Replace("*", "");
                                                                    fileName = fileName.Replace(" ", "");
                                                                    fileName = fileName.Replace("?", "");
                                                                    fileName = fileName.Replace("\\", "");
                                                                    fileName = fileName.Replace("/", "");
                                                                    fileName = fileName.Replace("|", "");
                                                                    fileName = fileName.Replace("&", "");
                                                                    fileName = fileName.Replace("\"", "");
                                                                    fileName = fileName.Replace("<", "").Replace(">", "");
                                                                    fileName += i.ToString();

                                                                    if (GetPathLength(DESTI + "\\" + fileName) > 250)
                                                                    {
                                                                        fileName = fileName.Substring(0, Math.Min(25, fileName.Length - i.ToString().Length)) + i.ToString();
                                                                    }

                                                                    // The name rules match the EML branch, so the same
                                                                    // message gets the same file name in both outputs.
                                                                    message.Save(DESTI + "\\" + fileName + ".eml", Aspose.Email.SaveOptions.DefaultEml);
                                                                }


                                                                if (lblMessage.InvokeRequired)
                                                                {
                                                                    lblMessage.Invoke((MethodInvoker)delegate ()
                                                                    {
                                                                        if (message.Subject != null)
                                                                        {
                                                                            lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                        }
                                                                        if (sp != null)
                                                                        {
                                                                            logListView.RefreshObject(sp);
                                                                        }
                                                                    });
                                                                }
                                                                else
                                                                {
                                                                    if (message.Subject != null)
                                                                    {
                                                                        lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                    }
                                                                    if (sp != null)
                                                                    {
                                                                        logListView.RefreshObject(sp);
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }


                                // MBOX writes one .mbox file per exported folder, each inside the
                                // directory that mirrors that folder's path under
                                // destinationPSTPath and the store name.
                                if (SelectedFormat == "MBOX")
                                {
                                    foreach (clsFolderList folderItem in this.FolderList)
                                    {
                                        if (IsForceClose == true)
                                        {
                                            break;
                                        }


                                        if (FolderisCheck(folderItem.TreeNode.FullPath))
                                        {

                                            try
                                            {

                                                clsFolderList folder = new clsFolderList();
                                                folder.folderInfo = personalStorage.GetFolderById(folderItem.folderInfo.EntryId);

                                                // This holds the directory first. Once the class
                                                // check passes, it is extended with the .mbox file
                                                // name.
                                                string DestinationMboxPath = destinationPSTPath + "\\" + DestinationStoreName + "\\" + CleanFolderPath(folder.folderInfo.RetrieveFullPath());

                                                sp = new savingLogProgress();
                                                sp.mailbox_name = DestinationStoreName;
                                                sp.folder_path = folder.folderInfo.RetrieveFullPath();
                                                sp.loaded_message_count = folder.folderInfo.ContentCount;
                                                sp.saved_message_count = 0;

                                                System.IO.Directory.CreateDirectory(DestinationMboxPath);

                                                // Whole folders are skipped by container class.
                                                // Task, contact, journal, sticky-note and sharing
                                                // folders get a directory but no .mbox file and no
                                                // log row. The match is Contains on the lowercased
                                                // class, so subclasses such as "ipf.contact.x" are
                                                // skipped too. A null ContainerClass throws here,
                                                // and the folder catch skips the folder.
                                                if (!(folder.folderInfo.ContainerClass.ToLower().Contains("ipf.task") ||
                                                    folder.folderInfo.ContainerClass.ToLower().Contains("ipf.contact") ||
                                                    folder.folderInfo.ContainerClass.ToLower().Contains("ipf.activity") ||
                                                    folder.folderInfo.ContainerClass.ToLower().Contains("ipf.stickynote") ||
                                                    folder.folderInfo.ContainerClass.ToLower().Contains("ipf.sharing.folder")))
                                                {
                                                    // The file name comes from DisplayName with spaces,
                                                    // backslashes, '&' and '/' turned into underscores.
                                                    // For example, a folder shown as "Sent Items" gives
                                                    // Sent_Items.mbox inside that folder's own
                                                    // directory. A null DisplayName throws, and the
                                                    // folder catch skips the folder.
                                                    string SavingMBOX = folder.folderInfo.DisplayName.Replace(" ", "_").Replace("\\", "_").Replace("&", "_").Replace("/", "_");
                                                    DestinationMboxPath = DestinationMboxPath + "\\" + SavingMBOX + ".mbox";

                                                    try
                                                    {
                                                        // storage is a form field shared across folders.
                                                        // Each folder puts a new writer into it, and that
                                                        // writer is disposed before the next folder assigns
                                                        // another, either after the loop or in the catch.
                                                        storage = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(DestinationMboxPath, true);

                                                        // In this branch the row is added before
                                                        // GetContents, and only for folders that pass the
                                                        // container-class check, so skipped folders leave no
                                                        // trace in the list.
                                                        if (progbar.InvokeRequired)
                                                        {
                                                            progbar.Invoke((MethodInvoker)delegate ()
                                                            {
                                                                lblFolder.Text = "";
                                                                lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                                if (sp != null)
                                                                {
                                                                    logListView.AddObject(sp);
                                                                    logListView.RefreshObject(sp);
                                                                    logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                                }
                                                            });
                                                        }
                                                        else
                                                        {
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                            if (sp != null)
                                                            {
                                                                logListView.AddObject(sp);
                                                                logListView.RefreshObject(sp);
                                                                logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                            }
                                                        }


                                                        // If GetContents or anything else up to the loop
                                                        // throws, the catch below disposes the writer,
                                                        // leaving an .mbox file that may hold no messages.
                                                        MessageInfoCollection folderMessagesCollections = folder.folderInfo.GetContents();

                                                        if (progbar.InvokeRequired)
                                                        {
                                                            progbar.Invoke((MethodInvoker)delegate ()
                                                            {
                                                                progbar.Maximum = folderMessagesCollections.Count + 1;
                                                                lblFolder.Text = "";
                                                                lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                            });
                                                        }
                                                        else
                                                        {
                                                            progbar.Maximum = folderMessagesCollections.Count + 1;
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        }

                                                        if (folderMessagesCollections.Count > 0)
                                                        {
                                                            int i = 0;
                                                            long counter = folderMessagesCollections.Count;
                                                            foreach (var messageInfo in folderMessagesCollections)
                                                            {
                                                                i++;
                                                                // Same stop rule as the other branches: a stop
                                                                // request, or the 31st item when SoftwareAs is not
                                                                // "Free". The writer stays open across these breaks
                                                                // and is disposed after the loop.
                                                                if (IsForceClose == true || (SoftwareAs != "Free") && i > 30)
                                                                {
                                                                    break;
                                                                }

                                                                sp.saved_message_count = i;
                                                                try
                                                                {
                                                                    MapiMessage message = personalStorage.ExtractMessage(messageInfo);

                                                                    // Item classes are also filtered here. A folder that
                                                                    // passes the container check can still hold tasks or
                                                                    // contacts, and those are skipped one by one.
                                                                    if (!(message.MessageClass.ToLower().Contains("ipm.task") ||
                                                                        message.MessageClass.ToLower().Contains("ipm.contact") ||
                                                                        message.MessageClass.ToLower().Contains("ipm.activity") ||
                                                                        message.MessageClass.ToLower().Contains("ipm.stickynote") ||
                                                                        message.MessageClass.ToLower().Contains("ipm.sharing.folder")))
                                                                    {
                                                                        try
                                                                        {
                                                                            // ToMailMessage converts the MAPI message with
                                                                            // default conversion options, and WriteMessage adds
                                                                            // it to the open file. A conversion or write failure
                                                                            // is swallowed here, so the label still updates for
                                                                            // that item.
                                                                            storage.WriteMessage(message.ToMailMessage(new Aspose.Email.Mapi.MailConversionOptions()));
                                                                        }
                                                                        catch
                                                                        {


                                                                        }
                                                                    }


                                                                    if (lblMessage.InvokeRequired)
                                                                    {
                                                                        lblMessage.Invoke((MethodInvoker)delegate ()
                                                                        {
                                                                            if (message.Subject != null)
                                                                            {
                                                                                lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                            }
                                                                            if (sp != null)
                                                                            {
                                                                                logListView.RefreshObject(sp);
                                                                            }
                                                                        });
                                                                    }
                                                                    else
                                                                    {
                                                                        if (message.Subject != null)
                                                                        {
                                                                            lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                        }
                                                                        if (sp != null)
                                                                        {
                                                                            logListView.RefreshObject(sp);
                                                                        }
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                        }

                                                        // This is reached after the message loop ends or
                                                        // breaks. It closes the file before the next folder
                                                        // opens its own writer. If an exception occurs
                                                        // first, the catch below closes it instead.
                                                        storage.Dispose();
                                                    }
                                                    catch
                                                    {
                                                        // The null-conditional covers the first folder,
                                                        // where the writer may not have been created when
                                                        // the exception occurred.
                                                        storage?.Dispose();
                                                    }
                                                }

                                            }
                                            catch
                                            {
                                            }

                                        }
                                    }

                                }


                                // Same shape as the EML Multi Folder branch, but each item is
                                // saved with the EMLX save type and a .emlx extension into the
                                // mirrored directory tree.
                                if (SelectedFormat == "EMLX")
                                {
                                    foreach (clsFolderList folderItem in this.FolderList)
                                    {
                                        if (IsForceClose == true)
                                        {
                                            break;
                                        }


                                        if (FolderisCheck(folderItem.TreeNode.FullPath))
                                        {

                                            try
                                            {
                                                clsFolderList folder = new clsFolderList();
                                                folder.folderInfo = personalStorage.GetFolderById(folderItem.folderInfo.EntryId);

                                                // The directory is created before sp is replaced, so
                                                // a path error skips the folder and leaves the
                                                // previous folder's object in sp.
                                                string DESTI = destinationPSTPath + "\\" + DestinationStoreName + "\\" + CleanFolderPath(folder.folderInfo.RetrieveFullPath());
                                                System.IO.Directory.CreateDirectory(DESTI);

                                                sp = new savingLogProgress();
                                                sp.mailbox_name = DestinationStoreName;
                                                sp.folder_path = folder.folderInfo.RetrieveFullPath();
                                                sp.loaded_message_count = folder.folderInfo.ContentCount;
                                                sp.saved_message_count = 0;

                                                try
                                                {
                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                            if (sp != null)
                                                            {
                                                                logListView.AddObject(sp);
                                                                logListView.RefreshObject(sp);
                                                                logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                            }
                                                        });
                                                    }
                                                    else
                                                    {
                                                        lblFolder.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        if (sp != null)
                                                        {
                                                            logListView.AddObject(sp);
                                                            logListView.RefreshObject(sp);
                                                            logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                        }
                                                    }

                                                    MessageInfoCollection folderMessagesCollections = folder.folderInfo.GetContents();

                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            progbar.Maximum = folderMessagesCollections.Count + 1;
                                                            lblFolder.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        });
                                                    }
                                                    else
                                                    {
                                                        progbar.Maximum = folderMessagesCollections.Count + 1;
                                                        lblFolder.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                    }

                                                    if (folderMessagesCollections.Count > 0)
                                                    {
                                                        int i = 0;
                                                        long counter = folderMessagesCollections.Count;

                                                        foreach (var messageInfo in folderMessagesCollections)
                                                        {
                                                            // Here the stop request and the cap are checked
                                                            // separately, before the count is stored. The result
                                                            // matches the combined check elsewhere, and at the
                                                            // cap saved_message_count stays at 30.
                                                            if (IsForceClose == true)
                                                            {
                                                                break;
                                                            }

                                                            i++;
                                                            if ((SoftwareAs != "Free") && i > 30)
                                                            {
                                                                break;
                                                            }

                                                            sp.saved_message_count = i;
                                                            try
                                                            {
                                                                MapiMessage message = personalStorage.ExtractMessage(messageInfo);

                                                                // The usual five item classes are skipped. The rest
                                                                // are named from the subject and position exactly as
                                                                // in the EML branches.
                                                                if (!(message.MessageClass.ToLower().Contains("ipm.task") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.contact") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.activity") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.stickynote") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.sharing.folder")))
                                                                {
                                                                    string fileName = message.Subject;
                                                                    if (string.IsNullOrEmpty(fileName))
                                                                    {
                                                                        fileName = "";
                                                                    }
                                                                    fileName = fileName.Replace(" ", "");
                                                                    fileName = fileName.Replace(":", "");
                                                                    fileName = fileName.Replace("*", "");
                                                                    fileName = fileName.Replace(" ", "");
                                                                    fileName = fileName.Replace("?", "");
                                                                    fileName = fileName.Replace("\\", "");
                                                                    fileName = fileName.Replace("/", "");
                                                                    fileName = fileName.Replace("|", "");
                                                                    fileName = fileName.Replace("&", "");
                                                                    fileName = fileName.Replace("\"", "");
                                                                    fileName = fileName.Replace("<", "").Replace(">", "");
                                                                    fileName += i.ToString();

                                                                    if (GetPathLength(DESTI + "\\" + fileName) > 250)
                                                                    {
                                                                        fileName = fileName.Substring(0, Math.Min(25, fileName.Length - i.ToString().Length)) + i.ToString();
                                                                    }

                                                                    // CreateSaveOptions with EmlxFormat selects the EMLX
                                                                    // writer, and the extension is added by hand. A
                                                                    // failure goes to the message catch and skips the
                                                                    // label update.
                                                                    message.Save(DESTI + "\\" + fileName + ".emlx", Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
                                                                }


                                                                if (lblMessage.InvokeRequired)
                                                                {
                                                                    lblMessage.Invoke((MethodInvoker)delegate ()
                                                                    {
                                                                        if (message.Subject != null)
                                                                        {
                                                                            lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                        }
                                                                        if (sp != null)
                                                                        {
                                                                            logListView.RefreshObject(sp);
                                                                        }
                                                                    });
                                                                }
                                                                else
                                                                {
                                                                    if (message.Subject != null)
                                                                    {
                                                                        lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                    }
                                                                    if (sp != null)
                                                                    {
                                                                        logListView.RefreshObject(sp);
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }


                                // Each item becomes one .html file via the DefaultHtml save
                                // options, inside the folder's mirrored directory under
                                // destinationPSTPath and the store name.
                                if (SelectedFormat == "HTML")
                                {
                                    foreach (clsFolderList folderItem in this.FolderList)
                                    {
                                        if (IsForceClose == true)
                                        {
                                            break;
                                        }


                                        if (FolderisCheck(folderItem.TreeNode.FullPath))
                                        {

                                            try
                                            {
                                                clsFolderList folder = new clsFolderList();
                                                folder.folderInfo = personalStorage.GetFolderById(folderItem.folderInfo.EntryId);

                                                string DESTI = destinationPSTPath + "\\" + DestinationStoreName + "\\" + CleanFolderPath(folder.folderInfo.RetrieveFullPath());
                                                System.IO.Directory.CreateDirectory(DESTI);

                                                sp = new savingLogProgress();
                                                sp.mailbox_name = DestinationStoreName;
                                                sp.folder_path = folder.folderInfo.RetrieveFullPath();
                                                sp.loaded_message_count = folder.folderInfo.ContentCount;
                                                sp.saved_message_count = 0;

                                                try
                                                {
                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            // This branch clears lblMessage rather than
                                                            // lblFolder before showing the folder, and adds the
                                                            // row before GetContents, as in the EMLX branch.
                                                            lblMessage.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                            if (sp != null)
                                                            {
                                                                logListView.AddObject(sp);
                                                                logListView.RefreshObject(sp);
                                                                logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                            }
                                                        });
                                                    }
                                                    else
                                                    {
                                                        lblMessage.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        if (sp != null)
                                                        {
                                                            logListView.AddObject(sp);
                                                            logListView.RefreshObject(sp);
                                                            logListView.EnsureVisible(logListView.GetItemCount() - 1);
                                                        }
                                                    }

                                                    MessageInfoCollection folderMessagesCollections = folder.folderInfo.GetContents();

                                                    if (progbar.InvokeRequired)
                                                    {
                                                        progbar.Invoke((MethodInvoker)delegate ()
                                                        {
                                                            progbar.Maximum = folderMessagesCollections.Count + 1;
                                                            lblMessage.Text = "";
                                                            lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                        });
                                                    }
                                                    else
                                                    {
                                                        progbar.Maximum = folderMessagesCollections.Count + 1;
                                                        lblMessage.Text = "";
                                                        lblFolder.Text = "Importing items from " + folder.folderInfo.RetrieveFullPath() + "...";
                                                    }

                                                    if (folderMessagesCollections.Count > 0)
                                                    {
                                                        int i = 0;
                                                        long counter = folderMessagesCollections.Count;

                                                        foreach (var messageInfo in folderMessagesCollections)
                                                        {
                                                            // The stop request is checked before the increment
                                                            // and the cap after it, so the 31st item breaks
                                                            // before its count is stored, leaving 30.
                                                            if (IsForceClose == true)
                                                            {
                                                                break;
                                                            }

                                                            i++;
                                                            if ((SoftwareAs != "Free") && i > 30)
                                                            {
                                                                break;
                                                            }

                                                            sp.saved_message_count = i;
                                                            try
                                                            {
                                                                MapiMessage message = personalStorage.ExtractMessage(messageInfo);

                                                                if (!(message.MessageClass.ToLower().Contains("ipm.task") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.contact") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.activity") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.stickynote") ||
                                                                    message.MessageClass.ToLower().Contains("ipm.sharing.folder")))
                                                                {
                                                                    string fileName = message.Subject;
                                                                    if (string.IsNullOrEmpty(fileName))
                                                                    {
                                                                        fileName = "";
                                                                    }
                                                                    fileName = fileName.Replace(" ", "");
                                                                    fileName = fileName.Replace(":", "");
                                                                    fileName = fileName.Replace("*", "");
                                                                    fileName = fileName.Replace(" ", "");
                                                                    fileName = fileName.Replace("?", "");
                                                                    fileName = fileName.Replace("\\", "");
                                                                    fileName = fileName.Replace("/", "");
                                                                    fileName = fileName.Replace("|", "");
                                                                    fileName = fileName.Replace("&", "");
                                                                    fileName = fileName.Replace("\"", "");
                                                                    fileName = fileName.Replace("<", "").Replace(">", "");
                                                                    fileName += i.ToString();

                                                                    if (GetPathLength(DESTI + "\\" + fileName) > 250)
                                                                    {
                                                                        fileName = fileName.Substring(0, Math.Min(25, fileName.Length - i.ToString().Length)) + i.ToString();
                                                                    }

                                                                    // The same subject-and-position name is used with an
                                                                    // .html extension. If Save throws, the message catch
                                                                    // skips this item and its label update.
                                                                    message.Save(DESTI + "\\" + fileName + ".html", Aspose.Email.SaveOptions.DefaultHtml);
                                                                }


                                                                if (lblMessage.InvokeRequired)
                                                                {
                                                                    lblMessage.Invoke((MethodInvoker)delegate ()
                                                                    {
                                                                        if (message.Subject != null)
                                                                        {
                                                                            lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                        }
                                                                        if (sp != null)
                                                                        {
                                                                            logListView.RefreshObject(sp);
                                                                        }
                                                                    });
                                                                }
                                                                else
                                                                {
                                                                    if (message.Subject != null)
                                                                    {
                                                                        lblFolder.Text = "" + i + " of " + counter + " messages - " + message.Subject + "";
                                                                    }
                                                                    if (sp != null)
                                                                    {
                                                                        logListView.RefreshObject(sp);
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }

                            // This runs after the using block has disposed the source store, and
                            // only for PST. It is skipped when an exception escaped to the outer
                            // catch or when FolderList was null.
                            if (SelectedFormat == "PST")
                            {

                                CloseAllPSTPorts();

                            }

                        }

                    }
                    catch
                    {
                    }

                }


                // This runs once after all source files. It restores the header text, clears the
                // source label, turns Save and Browse back on and stops the spinner. It also shows
                // "Export completed!", even when a stop request cut the run short.
                if (progbar.InvokeRequired)
                {
                    progbar.Invoke((MethodInvoker)delegate ()
                    {
                        progbar.Value = 0;
                        lblHeader.Text = "Please wait, we are currently processing your request!";
                        lblStatus.Text = "Source File : ";
                        btnSave.Enabled = true;
                        loadingCircle2.Visible = false;
                        loadingCircle2.Active = false;
                        btnBrowse.Enabled = true;
                        // Process.Start is given the destination path from inside the UI delegate.
                        // If it throws, the exception reaches this worker through Invoke, so the
                        // label line after it and the final step below do not run.
                        Process.Start(destinationPSTPath);
                        lblFolder.Text = "Export completed!";
                    });
                }
                else
                {
                    progbar.Value = 0;
                    lblHeader.Text = "Please wait, we are currently processing your request!";
                    lblStatus.Text = "Source File : ";
                    btnSave.Enabled = true;
                    loadingCircle2.Visible = false;
                    loadingCircle2.Active = false;
                    btnBrowse.Enabled = true;
                    Process.Start(destinationPSTPath);
                    lblFolder.Text = "Export completed!";
                }

            }


            // IsForceClose is read once more after all work. If it is set, the form is closed on
            // the UI thread and no completion message appears. Otherwise the message box is shown,
            // also when the source list was empty.
            if (IsForceClose == true)
            {

                if (progbar.InvokeRequired)
                {
                    progbar.Invoke((MethodInvoker)delegate ()
                    {
                        Close();
                    });
                }
                else
                {
                    Close();
                }

            }
            else
            {
                // MessageBox.Show is called on the worker thread with no owner window and blocks
                // until the user dismisses it, so the worker does not finish before then.
                MessageBox.Show("Exporting process is completed", pd.pd_title);
            }
        }



    }
}
