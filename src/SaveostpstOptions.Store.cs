/*
 * Builds a PST file with Aspose.Email and fills it with messages converted from MIME, and holds
 * this form's cancel, browse and save button handlers. CreateStore opens or creates the PST at the
 * destination, stores it in targetPst, names its store and adds the standard folders.
 * pstcreatesubfolder then points currentFolder at a folder path, and AttachEMLUsingFileStream adds
 * each converted message to that folder. So CreateStore must run before either folder method, and
 * a folder must be selected before messages can land anywhere. CreateMailMsgEWS goes the other
 * way: it writes a MIME file from delimited header strings. The save button starts bw_DoWork on a
 * BackgroundWorker, and CloseAllPSTPorts disposes targetPst at the end.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Email.Storage.Pst;
using CymeFen.Properties;
using System.Management;
using MRG.Controls.UI;
using System.Xml.Linq;
using MailEncoding;
using Aspose.Email.Mapi;
using Aspose.Email;

namespace CymeFen
{
    public partial class SaveostpstOptions : Form
    {
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // While the header shows the logs text, Cancel only sets IsForceClose and leaves the
            // form open. In every other state it closes the form.
            if (lblHeader.Text == Resources.show_logs)
            {
                IsForceClose = true;
                return;
            }
            Close();
        }

        /// <summary>
        /// Either branch takes the store name from currentFolderName, so the ostgName value passed
        /// in never reaches the store. The chosen name decides whether the store is renamed and the
        /// standard folders are created.
        /// </summary>
        void CreateStore(string Destination, string ostgName)
        {
            if (chkAdvanceOption.Checked)
            {
                ostgName = currentFolderName;
            }
            else
            {
                ostgName = currentFolderName;
            }
            // A missing file becomes a new Unicode-format PST. An existing file is opened writable
            // so that later folders and messages go into it.
            if (!File.Exists(Destination))
            {
                targetPst = PersonalStorage.Create(Destination, FileFormatVersion.Unicode);
            }
            else
            {
                try
                {
                    // If the existing file cannot be opened as a PST, it is deleted and replaced
                    // by an empty one, and everything it held is lost.
                    targetPst = PersonalStorage.FromFile(Destination, true);
                }
                catch
                {
                    File.Delete(Destination);
                    targetPst = PersonalStorage.Create(Destination, FileFormatVersion.Unicode);
                }
            }
            // With an empty name the store is neither renamed nor given the standard folders, so
            // only the root folder is there to hold new subfolders.
            if (ostgName != "")
            {
                targetPst.Store.ChangeDisplayName(ostgName);
                // The seven folders share one try. If one call throws, for example on a reopened
                // file that already has that folder, the folders after it in this list are not
                // created, and the store keeps whatever display name was already set.
                try
                {

                    targetPst.CreatePredefinedFolder("Sent Items", StandardIpmFolder.SentItems);
                    targetPst.CreatePredefinedFolder("Deleted Items", StandardIpmFolder.DeletedItems);
                    targetPst.CreatePredefinedFolder("Tasks", StandardIpmFolder.Tasks);
                    targetPst.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
                    targetPst.CreatePredefinedFolder("Notes", StandardIpmFolder.Notes);
                    targetPst.CreatePredefinedFolder("Contacts", StandardIpmFolder.Contacts);
                    targetPst.CreatePredefinedFolder("Journal", StandardIpmFolder.Journal);
                }
                catch { }
            }
        }

        void CloseAllPSTPorts()
        {
            try
            {
                // Any exception is swallowed, including the one raised when targetPst was never
                // assigned, so this call can be made at any point during cleanup.
                targetPst.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Counts the checked leaf nodes under the collection, recursing into every node that has
        /// children. A parent's own check box is ignored. Example: a checked leaf, an unchecked
        /// leaf, and a parent with three leaves of which two are checked give 1 + 0 + 2 = 3. A null
        /// collection gives 0.
        /// </summary>
        int count(TreeNodeCollection nodes)
        {
            int j = 0;
            if (nodes != null)
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Nodes.Count == 0 && node.Checked)
                    {
                        j++;
                    }
                    else if (node.Nodes.Count > 0)
                    {
                        j += count(node.Nodes);
                    }
                }
            }
            return j;
        }
        /// <summary>
        /// Walks the path one segment at a time from the root. It reuses a child whose display name
        /// matches exactly (case-sensitive) and adds one otherwise. For example, "Inbox\Work" gives
        /// root/Inbox/Work. The final folder is stored in currentFolder, which is where
        /// AttachEMLUsingFileStream adds messages.
        /// </summary>
        string pstcreatesubfolder(string FolderPST)
        {
            try
            {
                // Splits on the platform directory separator, so the path must use that character.
                // Each piece is one folder level below the root.
                string[] ArrPST = FolderPST.Split(Path.DirectorySeparatorChar);
                FolderInfo t = targetPst.RootFolder;
                foreach (string st in ArrPST)
                {
                    // targetPst has already been read above, so a null store fails there and is
                    // caught by the outer catch rather than this check.
                    if (targetPst != null)
                    {
                        // A segment that throws leaves t at its parent, so the following segments
                        // land one level higher. Example: if adding B in "A\B\C" fails, C is
                        // created or found directly under A.
                        try
                        {
                            bool exists = false;
                            // The loop does not stop at the first match. If two siblings share a
                            // name, the walk continues into the last one enumerated.
                            foreach (FolderInfo item in t.EnumerateFolders())
                            {
                                if (item.DisplayName == st)
                                {
                                    exists = true;
                                    t = item;
                                }
                            }
                            if (!exists)
                            {
                                t = t.AddSubFolder(st);
                            }
                        }
                        catch { }
                    }
                }
                // If the walk throws before this line, currentFolder keeps its previous target and
                // the returned path is that folder's path.
                currentFolder = t;
            }
            catch { }
            // This call sits outside the try. If the walk failed and currentFolder was never set,
            // it throws instead of returning.
            return currentFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Normalises the folder class, then walks the path from the root and creates only the
        /// missing segments with that class. Segments that already exist keep their own class.
        /// Unlike pstcreatesubfolder it leaves currentFolder unchanged and returns the root's path,
        /// not the new folder's.
        /// </summary>
        string pstAddIntoPSTFolder(string FolderPST, string folderclass)
        {
            // FolderPST and folderclass must not be null, because Split and ToLower are called on
            // them before any check.
            string[] ArrPST = FolderPST.Split(Path.DirectorySeparatorChar);
            // The checks run in this order and the first match wins. Matching uses substrings of
            // the lower-cased class, so "IPF.Calendar.Custom" becomes "IPF.Appointment", and any
            // class containing "contact" becomes "IPF.Contact". A class that matches no branch,
            // such as "IPF.Note", is passed on unchanged.
            if (folderclass == "IPF.Appointment" || folderclass.ToLower().Contains("ipf.calendar") || folderclass.ToLower().Contains("calendarfolder"))
            {
                folderclass = "IPF.Appointment";
            }
            else if (folderclass == "IPF.StickyNote" || folderclass.ToLower().Contains("ipf.stickynote") || folderclass.ToLower().Contains("notes"))
            {
                folderclass = "IPF.StickyNote";
            }
            else if (folderclass == "IPF.Task" || folderclass == "IPF.Task" || folderclass.ToLower().Contains("ipf.task"))
            {
                folderclass = "IPF.Task";
            }
            else if (folderclass == "IPF.Contact" || folderclass == "IPF.Recipient" || folderclass.ToLower().Contains("contact"))
            {
                folderclass = "IPF.Contact";
            }
            else if (folderclass == "IPF.Journal" || folderclass == "IPF.Activity" || folderclass.ToLower().Contains("ipf.activity"))
            {
                folderclass = "IPF.Journal";
            }
            FolderInfo t = targetPst.RootFolder;
            foreach (string st in ArrPST)
            {
                if (targetPst != null)
                {
                    try
                    {
                        bool exists = false;
                        foreach (FolderInfo item in t.EnumerateFolders())
                        {
                            if (item.DisplayName == st)
                            {
                                exists = true;
                                t = item;
                            }
                        }
                        // The class is decided only when a segment has to be created, and the
                        // variable is overwritten rather than reset. The class picked for the
                        // first missing segment therefore carries on to every later missing
                        // segment in the same path.
                        if (!exists)
                        {
                            // A missing "Personal Folders" segment forces "IPF.Note" even when a
                            // calendar or task class was requested. Example: "Personal
                            // Folders\Calendar" with "IPF.Appointment" creates both folders as
                            // "IPF.Note" if neither exists.
                            if (st == "Personal Folders")
                            {
                                folderclass = "IPF.Note";
                            }
                            else if (folderclass == "")
                            {
                                if (st == "Inbox")
                                {
                                    folderclass = "IPF.Note";
                                }
                                else if (st == "Deleted Items")
                                {
                                    folderclass = "IPF.Note";
                                }
                                else if (st == "Sent Items")
                                {
                                    folderclass = "IPF.Note";
                                }
                                else if (st == "Tasks")
                                {
                                    folderclass = "IPF.Task";
                                }
                                else if (st == "IPF.Contact")
                                {
                                    folderclass = "IPF.Contact";
                                }
                                else if (st == "Journals")
                                {
                                    folderclass = "IPF.Journal";
                                }
                                else
                                {
                                    folderclass = "IPF.Note";
                                }
                            }

                            t = t.AddSubFolder(st, folderclass);

                        }
                    }
                    catch { }
                }
            }
            return targetPst.RootFolder.RetrieveFullPath();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            DialogResult folder;
            FolderBrowserDialog FolderBrowse = new FolderBrowserDialog();
            folder = FolderBrowse.ShowDialog();
            // Cancelling the dialog leaves destinationPSTPath and the text box unchanged. The text
            // box is updated only when a non-empty path was picked.
            if (folder == DialogResult.OK)
            {
                destinationPSTPath = FolderBrowse.SelectedPath;
                if (destinationPSTPath != "")
                {
                    txtSaveTo.Text = destinationPSTPath;
                }
            }
        }

        /// <summary>
        /// Convert byte array to a string of hex digits
        /// </summary>
        /// <param name="data">byte array</param>
        /// <returns>String of hex digits</returns>
        internal static string ConvertBinToHex(byte[] data)
        {
            // Null input returns null rather than an empty string. An empty array returns "".
            if (data == null)
                return null;

            StringBuilder strbuilder = new StringBuilder(data.Length * 2);
            // Each byte becomes exactly two upper-case hex digits with a leading zero where
            // needed, so {0x0A, 0xFF} gives "0AFF" and the output length is twice the byte count.
            for (int i = 0; i < data.Length; i++)
            {
                byte b = data[i];
                strbuilder.AppendFormat("{0:X02}", b);
            }
            return strbuilder.ToString();
        }

        /// <summary>
        /// Convert the first eight bytes of a byte array to Int64 and
        /// return the number as a string.
        /// </summary>
        /// <param name="data">byte array</param>
        /// <returns>Number string</returns>
        internal static string ConvertBinToDateTime(byte[] data)
        {
            if (data == null)
                return null;

            string result;
            try
            {
                // BitConverter reads the first eight bytes in the machine's byte order and ignores
                // any extra bytes. The result gets a leading space, so on a little-endian machine
                // {1,0,0,0,0,0,0,0} gives " 1".
                result = " " + BitConverter.ToInt64(data, 0).ToString();
            }
            catch
            {
                return "";
            }
            return result;
        }

        /// <summary>
        /// Convert a byte array to a string, reading the bytes as UTF16
        /// </summary>
        /// <param name="data">byte array</param>
        /// <returns>String</returns>
        internal static string ConvertBinToUniText(byte[] data)
        {
            if (data == null)
                return null;

            // Encoding.Unicode is UTF-16 little-endian, two bytes per code unit, so the array must
            // hold that layout to read as the intended text.
            return System.Text.Encoding.Unicode.GetString(data);
        }

        /// <summary>
        /// Convert a byte array to a string, reading the bytes as UTF8 text
        /// </summary>
        /// <param name="data">byte array</param>
        /// <returns>String</returns>
        internal static string ConvertBinToText(byte[] data)
        {
            try
            {
                // Null input returns null. Decoding failures return "" instead.
                if (data == null)
                    return null;

                string strData = Encoding.UTF8.GetString(data);
                return strData;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Checks the candidates in array order with case-sensitive Contains and stops at the first
        /// hit. Example: "abc" with {"x", "b", "a"} sets strFound to "b". When nothing matches,
        /// strFound keeps the value it had. An empty candidate matches any string.
        /// </summary>
        private static bool StringContainsOneOf(string strMain, string[] strContains, ref string strFound)
        {
            for (int i = 0; i < strContains.Length; i++)
            {
                string sample = strContains[i];
                if (strMain.Contains(sample))
                {
                    strFound = sample;
                    return true;
                }
            }
            return false;
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            // Saving needs a destination. With an empty path only a prompt is shown and no work
            // starts.
            if (destinationPSTPath == "")
            {
                MessageBox.Show(Resources.select_destination, pd.pd_title);
            }
            else if (btnSave.Text == Resources.ok)
            {
                // The message box is modal, so in every mode except "Eml to Office365" the
                // background work starts only after the user dismisses it.
                if (SoftwareAs != "Eml to Office365")
                {
                    MessageBox.Show(Resources.converting_process, pd.pd_title);
                }
                // The format is read here on the UI thread and stored in SelectedFormat before
                // bw_DoWork starts on the worker thread.
                SelectedFormat = cmbFileFormat.Text;
                BackgroundWorker backgroundWorker1 = new BackgroundWorker();
                backgroundWorker1.DoWork += bw_DoWork;
                backgroundWorker1.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Builds a MIME message from delimited strings and writes it to odstring. Recipient fields
        /// are "; "-separated entries, each either a bare address or "name &lt;address&gt;". ATCH
        /// holds file paths separated by "~~~". BodyF chooses between "txt" and "html" bodies.
        /// </summary>
        private string CreateMailMsgEWS(string odstring, string OriginalFile, string body, string BodyF, string ATCH, string FROM, string TO, string CC, string BCC, string LT, string sub)
        {
            try
            {
                Mime oMailItem = new Mime();
                MimeEntity mime = oMailItem.MainEntity;
                // To
                mime.To = new AddressList();
                // TO is trimmed before the empty check and must not be null. The To list is always
                // assigned, even when it stays empty.
                TO = TO.Trim();
                if (TO != "")
                {
                    try
                    {
                        // Splitting on " <" keeps only the first two pieces, and every ">" is
                        // removed from the second. Example: "A <b>; c" adds MailboxAddress("A",
                        // "b") and then MailboxAddress("c"). An entry like "b <b>", whose name
                        // equals its address, uses the single-argument form.
                        string[] arRecip = Regex.Split(TO, "; ");
                        foreach (string arrRecip in arRecip)
                        {
                            if (arrRecip != "")
                            {
                                // Add Recipients
                                string[] newarrRecip = Regex.Split(arrRecip, " <");
                                int newintarrRecip = 0;
                                string strnewarrRecip = "";
                                string strnewarrRecip1 = "";

                                newintarrRecip = newarrRecip.Length;
                                if (newintarrRecip == 1)
                                {
                                    mime.To.Add(new MailboxAddress(arrRecip));
                                }
                                else
                                {
                                    if (newintarrRecip > 1)
                                    {
                                        strnewarrRecip = newarrRecip[0];
                                        strnewarrRecip1 = newarrRecip[1];
                                        strnewarrRecip1 = strnewarrRecip1.Replace(">", "");
                                    }
                                    if (strnewarrRecip == strnewarrRecip1)
                                    {
                                        mime.To.Add(new MailboxAddress(strnewarrRecip));
                                    }
                                    else
                                    {
                                        mime.To.Add(new MailboxAddress(strnewarrRecip, strnewarrRecip1));
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                // from
                if (FROM != "")
                {
                    try
                    {
                        mime.From = new AddressList();
                        FROM = FROM.Trim();
                        string[] arRecip1 = Regex.Split(FROM, "; ");
                        foreach (string arrRecip1 in arRecip1)
                        {
                            if (arrRecip1 != "")
                            {
                                // Add Recipients
                                string[] newarrRecip = Regex.Split(arrRecip1, " <");
                                int newintarrRecip = 0;
                                newintarrRecip = newarrRecip.Length;
                                if (newintarrRecip == 1)
                                {
                                    mime.From.Add(new MailboxAddress(arrRecip1));
                                }
                                else
                                {
                                    string strnewarrRecip = "";
                                    string strnewarrRecip1 = "";
                                    if (newintarrRecip > 1)
                                    {
                                        strnewarrRecip = newarrRecip[0];
                                        strnewarrRecip1 = newarrRecip[1];
                                        strnewarrRecip1 = strnewarrRecip1.Replace(">", "");
                                    }
                                    if (strnewarrRecip == strnewarrRecip1)
                                    {
                                        mime.From.Add(new MailboxAddress(strnewarrRecip));
                                    }
                                    else
                                    {
                                        mime.From.Add(new MailboxAddress(strnewarrRecip, strnewarrRecip1));
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                // CC
                if (CC != "")
                {
                    try
                    {
                        mime.Cc = new AddressList();
                        CC = CC.Trim();
                        string[] arRecip1 = Regex.Split(CC, "; ");
                        foreach (string arrRecip1 in arRecip1)
                        {
                            if (arrRecip1 != "")
                            {
                                // Add Recipients
                                string[] newarrRecip = Regex.Split(arrRecip1, " <");
                                int newintarrRecip = 0;
                                newintarrRecip = newarrRecip.Length;
                                if (newintarrRecip == 1)
                                {
                                    mime.Cc.Add(new MailboxAddress(arrRecip1));
                                }
                                else
                                {
                                    string strnewarrRecip = "";
                                    string strnewarrRecip1 = "";
                                    if (newintarrRecip > 1)
                                    {
                                        strnewarrRecip = newarrRecip[0];
                                        strnewarrRecip1 = newarrRecip[1];
                                        strnewarrRecip1 = strnewarrRecip1.Replace(">", "");
                                    }
                                    if (strnewarrRecip == strnewarrRecip1)
                                    {
                                        mime.Cc.Add(new MailboxAddress(strnewarrRecip));
                                    }
                                    else
                                    {
                                        mime.Cc.Add(new MailboxAddress(strnewarrRecip, strnewarrRecip1));
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                // BCC
                if (BCC != "")
                {
                    try
                    {
                        mime.Bcc = new AddressList();
                        BCC = BCC.Trim();
                        string[] arRecip1 = Regex.Split(BCC, "; ");
                        foreach (string arrRecip1 in arRecip1)
                        {
                            if (arrRecip1 != "")
                            {
                                // Add Recipients
                                string[] newarrRecip = Regex.Split(arrRecip1, " <");
                                int newintarrRecip = 0;
                                newintarrRecip = newarrRecip.Length;
                                if (newintarrRecip == 1)
                                {
                                    mime.Bcc.Add(new MailboxAddress(arrRecip1));
                                }
                                else
                                {
                                    string strnewarrRecip = "";
                                    string strnewarrRecip1 = "";
                                    if (newintarrRecip > 1)
                                    {
                                        strnewarrRecip = newarrRecip[0];
                                        strnewarrRecip1 = newarrRecip[1];
                                        strnewarrRecip1 = strnewarrRecip1.Replace(">", "");
                                    }
                                    if (strnewarrRecip == strnewarrRecip1)
                                    {
                                        mime.Bcc.Add(new MailboxAddress(strnewarrRecip));
                                    }
                                    else
                                    {
                                        mime.Bcc.Add(new MailboxAddress(strnewarrRecip, strnewarrRecip1));
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                if (LT != null && LT != "")
                {
                    try
                    {
                        // The date string is parsed with the current culture. A string that cannot
                        // be parsed leaves the message date unset, and the message is still
                        // written.
                        mime.Date = DateTime.Parse(LT);
                    }
                    catch { }
                }
                if (sub != null)
                {
                    mime.Subject = sub;
                }
                //ATTACHMENT STUFF
                string fn = "";
                try
                {
                    // Attachments
                    mime.ContentType = MediaType_enum.Multipart_mixed;
                    if (ATCH != "")
                    {
                        // Each piece is a file path. The part's file name is taken from the path,
                        // and the contents are read from disk and Base64-encoded. A file that
                        // fails to load stops the remaining attachments, but the earlier ones are
                        // kept.
                        string[] newarAtch = Regex.Split(ATCH, "~~~");
                        foreach (string arrAttach in newarAtch)
                        {
                            if (arrAttach != "")
                            {
                                fn = Path.GetFileName(arrAttach);
                                MimeEntity objAttach = mime.ChildEntities.Add();
                                objAttach.ContentType = MediaType_enum.Application_octet_stream;
                                objAttach.ContentDisposition = ContentDisposition_enum.Attachment;
                                objAttach.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                objAttach.ContentDisposition_FileName = fn;
                                objAttach.DataFromFile(arrAttach);
                            }
                        }
                    }
                }
                catch { }
                //ATTACHMENT STUFF ENDED
                // Body

                MimeEntity objHTML;
                try
                {
                    // The body part is added after the attachments, so it comes last among the
                    // child parts. With any BodyF other than "txt" or "html", a child part with no
                    // type or text is still added.
                    objHTML = mime.ChildEntities.Add();
                    if (BodyF == "txt")
                    {

                        objHTML.ContentType = MediaType_enum.Text_plain;
                        objHTML.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        objHTML.ContentDisposition = ContentDisposition_enum.Inline;
                        objHTML.DataText = body;
                    }
                    else if (BodyF == "html")
                    {
                        objHTML.ContentType = MediaType_enum.Text_html;
                        objHTML.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        objHTML.ContentDisposition = ContentDisposition_enum.Inline;
                        objHTML.DataText = body;
                    }

                }
                catch { }
                // Any failure writing the file propagates to the caller, because the outer catch
                // rethrows.
                oMailItem.ToFile(odstring);
            }
            catch { throw; }
            // The path is returned only when the write succeeded.
            return odstring;
        }


        string RemoveSpaceD(string body)
        {
            // Only these two exact literal strings are removed. Nothing else changes, and a null
            // body throws.
            body = body.Replace("<?xml version=\"1.0\"?>", "");
            body = body.Replace("<x:xmpmeta xmlns:x=\"adobe:ns:meta/\">", "");
            return body;
        }

        /// <summary>
        /// Converts one parsed message into a MAPI item marked as read and adds it to currentFolder.
        /// Nothing is added when no target folder has been set.
        /// </summary>
        void AttachEMLUsingFileStream(string UnattachedOst)
        {
            if (currentFolder != null)
            {
                // Parsing is not wrapped in a try, so a parse error propagates to the caller and
                // nothing is added.
                Mime mm = Mime.Parse(UnattachedOst);
                MimeEntity[] objMimeEntity = mm.MimeEntities;
                Aspose.Email.Mapi.MapiMessage item = new Aspose.Email.Mapi.MapiMessage();
                // When the parse yields no entities, the new MapiMessage is still added to the
                // folder, without headers, attachments or body.
                if (objMimeEntity != null)
                {
                    try
                    {
                        // MimeToMapi copies the header fields first. If it throws, the read flag
                        // is not set, but attachments and body are still copied.
                        MimeToMapi(mm, item);
                        item.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                    catch { }
                    int intAttachLength = mm.Attachments.Length;
                    for (int i = 0; i < intAttachLength; i++)
                    {
                        // Only parts with a file name become attachments. The decoded Data is
                        // tried first, and the encoded form is used if that add throws.
                        if (mm.Attachments[i].ContentDisposition_FileName != null)
                        {
                            try
                            {
                                item.Attachments.Add(mm.Attachments[i].ContentDisposition_FileName, mm.Attachments[i].Data);
                            }
                            catch
                            {
                                try
                                {
                                    item.Attachments.Add(mm.Attachments[i].ContentDisposition_FileName, mm.Attachments[i].DataEncoded);
                                }
                                catch { }
                            }
                        }
                    }
                    try
                    {
                        // HTML is preferred over plain text. Text that carries an HTML
                        // content-type header is stored as HTML.
                        if (mm.BodyHtml != null)
                        {
                            item.SetBodyContent(mm.BodyHtml, BodyContentType.Html);
                        }
                        else if (mm.BodyText != null)
                        {

                            if (mm.BodyText.Contains("Content-Type: text/html;"))
                            {
                                item.SetBodyContent(mm.BodyText, BodyContentType.Html);
                            }
                            else
                            {
                                item.SetBodyContent(mm.BodyText, BodyContentType.Text);
                            }

                        }
                        else
                        {
                            // With neither an HTML nor a text body, each entity with data
                            // overwrites the body in turn, so the last entity that has data
                            // supplies the stored text.
                            int iLen = mm.MimeEntities.Length;
                            if (iLen > 0)
                            {
                                for (int j = 0; j < iLen; j++)
                                {
                                    MimeEntity mime = mm.MimeEntities[j];
                                    if (mime.Data != null)
                                    {
                                        byte[] streamData = mime.Data;
                                        item.SetBodyContent(GetDecodedText(streamData), BodyContentType.Text);
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                currentFolder.AddMessage(item);
            }
        }

        static string GetDecodedText(byte[] bytedata)
        {

            // StreamReader detects a byte-order mark and otherwise decodes as UTF-8. The caller
            // passes only non-null data.
            using (MemoryStream ms = new MemoryStream(bytedata))
            {
                using (StreamReader sr = new StreamReader(ms))
                {
                    return sr.ReadToEnd();
                }
            }
        }


        /// <summary>
        /// Copies sender, recipients, subject and dates from every MIME entity onto the MAPI
        /// message. Nothing is copied when the entity array is null.
        /// </summary>
        private void MimeToMapi(Mime objMime, MapiMessage objMapi)
        {
            MimeEntity[] obj = objMime.MimeEntities;
            if (obj != null)
            {
                int intAll = obj.Length;

                for (int j = 0; j < intAll; j++)
                {
                    // Each From address overwrites the sender fields, so the last From address
                    // across all entities becomes the sender.
                    if (obj[j].From != null)
                    {
                        try
                        {
                            AddressList objFrom = obj[j].From;

                            for (int i = 0; i < objFrom.Count; i++)
                            {
                                if (objFrom[i] != null)
                                {
                                    try
                                    {
                                        // The cast and RemoveSpaceD throw on an address that is
                                        // not a mailbox or has a null name. The catch skips that
                                        // address's remaining sender fields, and the loop goes on.
                                        MailboxAddress sender = (MailboxAddress)objFrom[i];
                                        if (sender != null)
                                        {
                                            objMapi.SenderName = RemoveSpaceD(sender.DisplayName);
                                            objMapi.SenderEmailAddress = RemoveSpaceD(sender.EmailAddress);
                                            objMapi.SenderSmtpAddress = RemoveSpaceD(sender.EmailAddress);
                                            objMapi.SentRepresentingName = RemoveSpaceD(sender.DisplayName);
                                            objMapi.SentRepresentingEmailAddress = RemoveSpaceD(sender.EmailAddress);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Recipients are appended from every entity that carries them, so an address
                    // repeated in a nested entity is added again.
                    if (obj[j].Cc != null)
                    {
                        try
                        {
                            AddressList objCc = obj[j].Cc;
                            for (int i = 0; i < objCc.Count; i++)
                            {
                                if (objCc[i] != null)
                                {
                                    try
                                    {
                                        objMapi.Recipients.Add(RemoveSpaceD(((MailboxAddress)objCc[i]).EmailAddress), RemoveSpaceD(((MailboxAddress)objCc[i]).DisplayName), MapiRecipientType.MAPI_CC);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (obj[j].Bcc != null)
                    {
                        try
                        {
                            AddressList objBcc = obj[j].Bcc;

                            for (int i = 0; i < objBcc.Count; i++)
                            {
                                if (objBcc[i] != null)
                                {
                                    try
                                    {
                                        objMapi.Recipients.Add(RemoveSpaceD(((MailboxAddress)objBcc[i]).EmailAddress), RemoveSpaceD(((MailboxAddress)objBcc[i]).DisplayName), MapiRecipientType.MAPI_BCC);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (obj[j].To != null)
                    {
                        try
                        {
                            AddressList objTo = obj[j].To;
                            for (int i = 0; i < objTo.Count; i++)
                            {
                                if (objTo[i] != null)
                                {
                                    try
                                    {
                                        // Unlike the Cc and Bcc lines, only the display name goes
                                        // through RemoveSpaceD here, and the To address is added
                                        // as parsed.
                                        objMapi.Recipients.Add(((MailboxAddress)objTo[i]).EmailAddress, RemoveSpaceD(((MailboxAddress)objTo[i]).DisplayName), MapiRecipientType.MAPI_TO);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Each non-null subject overwrites the one before, so the last entity that has
                    // a subject wins.
                    if (obj[j].Subject != null)
                    {
                        objMapi.Subject = obj[j].Subject;
                    }
                }
                // Both times come only from the main entity's Date, whatever dates the nested
                // entities carry.
                objMapi.DeliveryTime = objMime.MainEntity.Date;
                objMapi.ClientSubmitTime = objMime.MainEntity.Date;
            }
        }
    }
}
