/*
 * Converts a parsed MIME message into a MAPI message and saves it as MSG, EML or EMLX. It also
 * builds PST file paths and their directories, strips a set of characters from text, and looks up
 * whether a tree node is checked. getPSTPath reads the form's DestinationStoreName,
 * destinationPSTPath and mailCount fields, and writes currentFolderName and currentFolderPath.
 * FolderisCheck searches treeNodeList, a flat node list of the kind BuildTreeNodeList produces, so
 * that list has to be filled before lookups give true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using MailEncoding;
using System.IO;
using System.Linq;
using MRG.Controls.UI;
using System.Runtime.CompilerServices;


namespace CymeFen
{
    public partial class SaveostpstOptions : Form
    {
        /// <summary>
        /// Parses ONLINESignalFile, copies headers, attachments and body into a new MapiMessage,
        /// then saves it to CompletePathofMsgAndEmlFile. Each conversion step swallows its own
        /// errors, so a partly converted message can still be saved. When MimeEntities is null, all
        /// copying is skipped and an empty MapiMessage is saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveInMSGAndEmlONLINE(string ONLINESignalFile, string CompletePathofMsgAndEmlFile, string Type)
        {
            // An exception from parsing or saving reaches the caller, so a file that was not
            // written is not taken for done.
            try
            {
                Mime msg = Mime.Parse(ONLINESignalFile);
                MimeEntity[] mimeEntities = msg.MimeEntities;

                MapiMessage newMsg = new MapiMessage();

                if (mimeEntities != null)
                {
                    try
                    {
                        // If MimeToMapi throws, the read flag is not set either, but attachments
                        // and body are still copied below.
                        MimeToMapi(msg, newMsg);
                        newMsg.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                    catch
                    {

                    }

                    var attachsCount = msg.Attachments.Length;
                    for (int i = 0; i < attachsCount; i++)
                    {
                        // Parts with no file name in their Content-Disposition are not added as
                        // attachments.
                        if (msg.Attachments[i].ContentDisposition_FileName != null)
                        {
                            try
                            {
                                newMsg.Attachments.Add(msg.Attachments[i].ContentDisposition_FileName, msg.Attachments[i].Data);
                            }
                            catch
                            {
                                // When adding the raw Data fails, the encoded form is tried; if
                                // that also fails, the attachment is dropped and the loop goes on.
                                try
                                {
                                    newMsg.Attachments.Add(msg.Attachments[i].ContentDisposition_FileName, msg.Attachments[i].DataEncoded);
                                }
                                catch
                                {

                                }
                            }
                        }
                    }

                    try
                    {
                        // The body is chosen in this order: the HTML body, then the text body,
                        // then raw entity data.
                        if (msg.BodyHtml != null)
                        {
                            newMsg.SetBodyContent(msg.BodyHtml, BodyContentType.Html);
                        }

                        else if (msg.BodyText != null)
                        {
                            // Text that holds a lowercase "<html>" tag is stored as HTML; the
                            // check is case-sensitive, so text with only "<HTML>" stays plain
                            // text.
                            if (msg.BodyText.Contains("<html>"))
                            {
                                newMsg.SetBodyContent(msg.BodyText, BodyContentType.Html);
                            }

                            else
                            {
                                newMsg.SetBodyContent(msg.BodyText, BodyContentType.PlainText);
                            }
                        }

                        else
                        {
                            int cw = msg.MimeEntities.Length;
                            if (cw > 0)
                            {
                                // Each entity with data overwrites the body, so the last such
                                // entity wins; with three entities where only the first two have
                                // data, the second one's decoded text is kept.
                                for (int i = 0; i < cw; i++)
                                {
                                    MimeEntity it = msg.MimeEntities[i];
                                    if (it.Data != null)
                                    {
                                        byte[] data = it.Data;
                                        newMsg.SetBodyContent(GetDecodedText(data), BodyContentType.PlainText);
                                    }
                                }
                            }
                        }
                    }

                    catch
                    {

                    }
                }

                // The comparison is case-sensitive. "EML" and "EMLX" pass their save options;
                // every other value uses the one-argument Save, which writes MSG.
                if (Type == "EML")
                {
                    newMsg.Save(CompletePathofMsgAndEmlFile, Aspose.Email.SaveOptions.DefaultEml);
                }

                else if (Type == "EMLX")
                {
                    newMsg.Save(CompletePathofMsgAndEmlFile, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
                }

                else
                {
                    newMsg.Save(CompletePathofMsgAndEmlFile);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Applies a fixed series of Replace calls in order, removing slashes, backslashes, colons,
        /// quotes, hyphens, angle brackets, carets, ampersands, carriage returns and spaces. For
        /// example "a b:c/d" becomes "abcd". A null argument throws a NullReferenceException at the
        /// first Replace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CleanSQLResourceofinvalidCharacters(string sometext)
        {

            sometext = sometext.Replace("/", "");
            sometext = sometext.Replace(@"\", "");
            sometext = sometext.Replace("^", "");
            sometext = sometext.Replace("&", "");
            sometext = sometext.Replace("\"", "");
            sometext = sometext.Replace("'", "");
            sometext = sometext.Replace(@"\n", "");
            sometext = sometext.Replace(":", "");
            sometext = sometext.Replace(@"\r", "");
            sometext = sometext.Replace(@"\s", "");
            sometext = sometext.Replace(@"\t", "");
            sometext = sometext.Replace(@"\ ", "");
            sometext = sometext.Replace(@"\f", "");
            sometext = sometext.Replace(@"\v", "");
            sometext = sometext.Replace("-", "");
            sometext = sometext.Replace(" - ", "");
            sometext = sometext.Replace(" -- ", "");
            sometext = sometext.Replace(">", "");
            sometext = sometext.Replace("\r", "");
            sometext = sometext.Replace("<<", "");
            sometext = sometext.Replace("<", "");
            sometext = sometext.Replace("'", "");
            sometext = sometext.Replace(">", "");
            sometext = sometext.Replace(" >", "");
            sometext = sometext.Replace(" ", "");
            sometext = sometext.Replace("<", "");
            sometext = sometext.Replace(" < ", "");
            sometext = sometext.Replace("  ", "");
            sometext = sometext.Replace(" ", "");


            return sometext;
        }

        /// <summary>
        /// Splits folderpath on backslashes and creates each missing prefix in turn. For
        /// "C:\out\pst" it checks "C:\", then "C:\out\", then "C:\out\pst\". A trailing backslash
        /// gives an empty last segment, which only checks the full path again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pst_path(string folderpath)
        {
            string[] folders = folderpath.Split(new char[] { '\\' });
            string constructedPath = @"";

            for (int q = 0; q < folders.Length; q++)
            {
                constructedPath = constructedPath + folders[q] + @"\";
                if (!Directory.Exists(constructedPath))
                {
                    Directory.CreateDirectory(constructedPath);
                }
            }

        }

        /// <summary>
        /// Builds the .pst file path from destinationPSTPath and DestinationStoreName, adding a
        /// timestamp when a file of that name already exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPSTPath(string SelectedFolder)
        {



            // When checked, dots and colons are removed and the counter appended, e.g. "store.ost"
            // with mailCount at 3 gives "storeost-A3". The counter rises on each call, so later
            // calls get new names.
            if (chkAdvanceOption.Checked)
            {
                currentFolderName = DestinationStoreName;

                currentFolderName = currentFolderName.Replace(@".", "");
                currentFolderName = currentFolderName.Replace(@":", "");

                currentFolderName = currentFolderName + @"-A" + mailCount.ToString() + @"";
                mailCount++;
            }
            else
            {
                currentFolderName = DestinationStoreName;
            }

            string pstpath = destinationPSTPath + @"\" + currentFolderName + @".pst";

            // The current time as text, with slashes, backslashes, colons and spaces removed, is
            // placed before ".pst". Its format follows the current culture.
            if (File.Exists(pstpath))
            {
                string ts;
                ts = DateTime.Now.ToString();
                ts = ts.Replace(@"/", "");
                ts = ts.Replace(@"\", "");
                ts = ts.Replace(@":", "");
                ts = ts.Replace(@" ", "");
                pstpath = destinationPSTPath + @"\" + currentFolderName + ts + @".pst";
            }

            // currentFolderPath keeps the path most recently returned.
            currentFolderPath = pstpath;

            return pstpath;
        }

        /// <summary>
        /// Appends every descendant of Node to Nodes depth first, each parent before its own
        /// children; Node itself is not added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildTreeNodeList(List<TreeNode> Nodes, TreeNode Node)
        {
            foreach (TreeNode Child in Node.Nodes)
            {
                Nodes.Add(Child);
                BuildTreeNodeList(Nodes, Child);
            }
        }

        /// <summary>
        /// Returns the Checked state of the first node in treeNodeList whose FullPath equals val,
        /// using ordinal string equality, and false when no node matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FolderisCheck(string val)
        {
            bool retValue = false;
            foreach (TreeNode n in treeNodeList)
            {
                if (n.FullPath == val)
                {
                    if (n.Checked)
                    {
                        retValue = true;
                        break;
                    }

                    else
                    {
                        retValue = false;
                        break;
                    }
                }
            }
            return retValue;
        }
    }
}
