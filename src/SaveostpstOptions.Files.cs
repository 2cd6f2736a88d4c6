/*
 * Gives the SaveostpstOptions form its file and option helpers: deleting a directory tree,
 * exporting one MAPI message to an XML file, looking up MIME types and recording the save choice
 * made with radio buttons. WriteXMLForMsg drives the export: it writes each attachment to disk
 * through ByteArrayToFile, looks up its MIME type with Get_MIME in the form's extensionMap table,
 * and records a path relative to the save root in the XML. The radio-button handlers share state
 * through the saveAsOption field and the panelAdvanceOption panel.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO;
using Microsoft.Win32;
using MRG.Controls.UI;
using System.Resources;
using System.Collections;
using Aspose.Email;
using Aspose.Email.Mapi;
using System.Xml;

namespace CymeFen
{
    public partial class SaveostpstOptions : Form
    {
        //This function deletes a folder with all its files and subfolders.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RecursiveDelete(DirectoryInfo baseDir)
        {
            // Resets the attributes of this directory and of its files so no Delete is refused by a
            // read-only flag. Each subdirectory gets the same reset when the recursion reaches it.
            baseDir.Attributes = FileAttributes.Normal;
            // GetFiles and GetDirectories list only direct children, so deeper levels are reached
            // through the recursive call below.
            foreach (var file in baseDir.GetFiles())
            {
                file.Attributes = FileAttributes.Normal;
                file.Delete();
            }

            foreach (var dir in baseDir.GetDirectories())
                RecursiveDelete(dir);

            // By this point files and subdirectories have already been removed one by one; passing
            // true still lets Delete remove anything that remains instead of failing on a
            // non-empty directory.
            baseDir.Delete(true);
        }
        //This functions it to write xml file for a message.
        [MethodImpl(MethodImplOptions.NoInlining)]
        void WriteXMLForMsg(String FileName, MapiMessage msg, String AttFilePath, String saveFilePath)
        {
            // A null message produces no output and creates no file.
            if (msg != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.OmitXmlDeclaration = true;
                settings.NewLineOnAttributes = true;
                // A null encoding makes XmlTextWriter write UTF-8, and the file at FileName is
                // created or overwritten.
                XmlTextWriter xmlWrt = new XmlTextWriter(FileName, null);

                //Write start of xml document
                xmlWrt.WriteStartElement("Mail_Export");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                // xml:space="preserve" tells XML readers to keep the whitespace inside this
                // element's content, such as line breaks in the message body.
                xmlWrt.WriteAttributeString("xml:space", "preserve");

                xmlWrt.WriteStartElement("Message");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                //Write Creation Date Tag

                xmlWrt.WriteStartElement("CreationDateTag");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                // The "G" format is the current culture's short date with long time, for example
                // 6/15/2009 1:45:30 PM under en-US.
                xmlWrt.WriteString(msg.DeliveryTime.ToString("G"));
                xmlWrt.WriteEndElement();

                //Write Attachments
                if (msg.Attachments.Count > 0)
                {
                    xmlWrt.WriteStartElement("Attachments");
                    xmlWrt.WriteAttributeString("type", "System.String", null, "");
                    foreach (MapiAttachment att in msg.Attachments)
                    {
                        //Rename Attachments
                        DateTime dt;
                        // Now is read again for each attachment, and the index appended below
                        // keeps apart names created in the same second.
                        dt = DateTime.Now;
                        // Here mm is minutes and hh is the 12-hour hour, so day 9 at 16:05:07
                        // gives "09050407", and the attachment's position follows it, as in
                        // "09050407_0" for the first. The name carries no extension, which is
                        // recorded separately in the Extension attribute.
                        String time = dt.ToString("ddmmhhss") + "_" + msg.Attachments.IndexOf(att);

                        // AttFilePath is joined with a single backslash, so it is expected to end
                        // without one.
                        String filepath = AttFilePath + @"\" + time;
                        // An attachment whose file could not be written gets no element.
                        if (!ByteArrayToFile(filepath, att.BinaryData))
                        {
                            continue;
                        }
                        // Size is read back from the file on disk.
                        Int64 size = new FileInfo(filepath).Length;
                        // Removes every occurrence of saveFilePath, case-sensitively, to leave a
                        // path relative to the save root. For example, saveFilePath C:\Out and
                        // AttFilePath C:\Out\att give \att\09050407_0.
                        String attPath = filepath.Replace(saveFilePath, "");
                        attPath = attPath.Replace(@"\", @"\");

                        // Only attachments whose file was saved reach this point, so every
                        // Attachment element points at a file that was written.
                        xmlWrt.WriteStartElement("Attachment");
                        xmlWrt.WriteAttributeString("type", "System.String", null, "");
                        xmlWrt.WriteAttributeString("Extension", att.Extension);
                        xmlWrt.WriteAttributeString("Size", size.ToString());
                        // Get_MIME returns an empty string when the extension has no entry in
                        // extensionMap.
                        xmlWrt.WriteAttributeString("MimeType", Get_MIME(att.Extension));
                        xmlWrt.WriteAttributeString("Name", att.FileName);
                        xmlWrt.WriteAttributeString("SavePath", attPath);
                        xmlWrt.WriteEndElement();
                    }
                    xmlWrt.WriteEndElement();
                }

                xmlWrt.WriteStartElement("Body");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString(msg.Body);
                xmlWrt.WriteEndElement();

                // The sender is written as a To child element inside From, carrying the sender's
                // address and display name.
                xmlWrt.WriteStartElement("From");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteStartElement("To");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteAttributeString("Address", msg.SenderEmailAddress);
                xmlWrt.WriteAttributeString("DisplayName", msg.SenderName);
                xmlWrt.WriteAttributeString("Kind", "Unknown");
                xmlWrt.WriteEndElement();
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("Bcc");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                if (msg.Flags == Aspose.Email.Mapi.MapiMessageFlags.MSGFLAG_READ)
                {
                    xmlWrt.WriteString("True");
                }
                else
                {
                    xmlWrt.WriteString("");
                }
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("Cc");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString(msg.BodyHtml);
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("MessageId");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString(msg.InternetMessageId);
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("ReceivedTime");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString(msg.ClientSubmitTime.ToString("G"));
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("ReceivedTime");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString(msg.DeliveryTime.ToString("G"));
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("ReceivedTime");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString(msg.ClientSubmitTime.ToString("G"));
                xmlWrt.WriteEndElement();

                String subject;
                subject = msg.Subject;
                // A null subject becomes an empty string, so the text written below is never null.
                if (subject == null)
                {
                    subject = "";
                }

                xmlWrt.WriteStartElement("SentOn");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString(subject);
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("SentOn");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString(subject);
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("SentOn");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");

                // One To element per recipient. With no recipients, a single To element with empty
                // attributes is written, so the element is always present.
                if (msg.Recipients.Count > 0)
                {
                    foreach (MapiRecipient rec in msg.Recipients)
                    {
                        xmlWrt.WriteStartElement("To");
                        xmlWrt.WriteAttributeString("type", "System.String", null, "");
                        xmlWrt.WriteAttributeString("Address", rec.EmailAddress);
                        xmlWrt.WriteAttributeString("DisplayName", rec.DisplayName);
                        xmlWrt.WriteAttributeString("Kind", "Unknown");
                        xmlWrt.WriteEndElement();
                    }
                }
                else
                {
                    xmlWrt.WriteStartElement("To");
                    xmlWrt.WriteAttributeString("type", "System.String", null, "");
                    xmlWrt.WriteAttributeString("Address", "");
                    xmlWrt.WriteAttributeString("DisplayName", "");
                    xmlWrt.WriteAttributeString("Kind", "");
                    xmlWrt.WriteEndElement();
                }
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("UnRead");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString("False");
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("BodyType");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                // True only for an RTF body. HTML and plain text both give False.
                if (msg.BodyType == BodyContentType.Rtf)
                {
                    xmlWrt.WriteString("True");
                }
                else
                {
                    xmlWrt.WriteString("False");
                }
                xmlWrt.WriteEndElement();


                xmlWrt.WriteStartElement("IsAttachment");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                // True for HTML or plain-text bodies and False for any other body type, such as
                // RTF.
                if (msg.BodyType == BodyContentType.Html)
                {
                    xmlWrt.WriteString("True");
                }
                else if (msg.BodyType == BodyContentType.PlainText)
                {
                    xmlWrt.WriteString("True");
                }
                else
                {
                    xmlWrt.WriteString("False");
                }
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("IsAssociatedWithFollowUp");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                // Flags is compared with == to MSGFLAG_READ, so this gives True only when that
                // flag is the sole one set. A read message with any other flag also set gives
                // False.
                if (msg.Flags == Aspose.Email.Mapi.MapiMessageFlags.MSGFLAG_READ)
                {
                    xmlWrt.WriteString("True");
                }
                else
                {
                    xmlWrt.WriteString("False");
                }
                xmlWrt.WriteEndElement();

                // This element and those that follow carry the fixed value "False" for every
                // message, whatever its properties.
                xmlWrt.WriteStartElement("HasBeenForwarded");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString("False");
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("HasBeenReplied");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString("False");
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("NotificationRequested");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString("False");
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("IsReceiptRequested");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString("False");
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("IsSecured");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString("False");
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("IsSent");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString("False");
                xmlWrt.WriteEndElement();

                xmlWrt.WriteStartElement("IsDraft");
                xmlWrt.WriteAttributeString("type", "System.String", null, "");
                xmlWrt.WriteString("False");
                xmlWrt.WriteEndElement();

                // These two calls close Message and then Mail_Export. Close flushes the writer and
                // releases the file.
                xmlWrt.WriteEndElement();
                xmlWrt.WriteEndElement();
                xmlWrt.Close();
            }
        }
        //Get the MIME Type of attachments.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private String Get_MIME(String MIMES)
        {
            // Stays empty when no key matches or when the lookup throws, so callers receive an
            // empty string rather than an exception.
            String Mimevalue = "";
            try
            {
                // Every entry is checked with no early exit, so if several keys render to the same
                // string, the last one found wins. Keys are compared as strings, case-sensitively.
                foreach (DictionaryEntry de in extensionMap)
                {
                    if (de.Key.ToString() == MIMES)
                    {
                        Mimevalue = de.Value.ToString();
                    }
                }
            }
            catch
            {

            }
            return Mimevalue;
        }
        //Get count of characters in a string.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Int32 GetPathLength(String temp_str)
        {
            // A null input makes Length throw. The catch swallows that, so the method returns 0.
            Int32 Chatacter_count = 0;
            try
            {
                Chatacter_count = temp_str.Length;
            }
            catch
            {

            }
            return (Chatacter_count);
        }
        //Write binary data to file.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean ByteArrayToFile(String _FileName, byte[] _ByteArray)
        {
            try
            {
                // FileMode.Create truncates an existing file of the same name. A null array or an
                // unwritable path throws here and ends up in the catch below.
                using (FileStream _FileStream = new FileStream(_FileName, FileMode.Create, FileAccess.Write))
                {
                    _FileStream.Write(_ByteArray, 0, _ByteArray.Length);
                    _FileStream.Close();
                    return true;
                }
            }
            catch (Exception _Exception)
            {
                // The failure is reported only on the console. The caller sees nothing but the
                // false result.
                Console.WriteLine("Exception caught in process: {0}", _Exception.ToString());
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private String CleanFolderPath(String path)
        {
            // Removes every forward slash, so "Inbox/Sub" becomes "InboxSub".
            path = path.Replace(@"/", "");
            // The verbatim string is two backslash characters, so each adjacent pair is removed
            // while a lone backslash is kept. For example, a\\b becomes ab, but a\b is unchanged.
            return path.Replace(@"\\", string.Empty);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lblOptions_Click(Object sender, EventArgs e)
        {

        }
        /// <summary>
        /// CheckedChanged fires when a button becomes unchecked as well as when it becomes checked.
        /// None of these handlers tests Checked, so each one also runs when its button is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdn_bymonth_CheckedChanged(Object sender, EventArgs e)
        {
            // Only the "convert" choice enables panelAdvanceOption; every other choice below disables it.
            saveAsOption = "convert";
            panelAdvanceOption.Enabled = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdn_bydate_CheckedChanged(Object sender, EventArgs e)
        {
            // Paired with the panel being disabled, so the advanced options apply only while
            // saveAsOption is "convert".
            saveAsOption = "no_convert";
            panelAdvanceOption.Enabled = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdn_dateRange_CheckedChanged(Object sender, EventArgs e)
        {
            saveAsOption = "overwrite";
            panelAdvanceOption.Enabled = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdn_DBX_CheckedChanged(Object sender, EventArgs e)
        {
            saveAsOption = "no_group";
            panelAdvanceOption.Enabled = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdn_IMAP_CheckedChanged(Object sender, EventArgs e)
        {
            saveAsOption = "group";
            panelAdvanceOption.Enabled = false;
        }
    }
}
