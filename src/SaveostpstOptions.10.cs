using System;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace CymeFen
{
    public partial class SaveostpstOptions : Form
    {
        /// <summary>
        /// Writes the message's headers and body as a one-page PDF at SaveFilePDF, and copies it
        /// into the merge folder under the next running number, so MergePDF.exe joins the copies
        /// in export order.
        /// </summary>
        private void ex_pdf_SavingProgress(string SaveFilePDF, MapiMessage message, string PDFToMerge, string MergeFolder)
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            PdfPageBuilder page = builder.AddPage(PageSize.A4);
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            string text = "From: " + message.SenderName + " <" + message.SenderEmailAddress + ">\n"
                + "Date: " + message.DeliveryTime.ToString("G") + "\n"
                + "Subject: " + message.Subject + "\n\n" + message.Body;
            double y = page.PageSize.Height - 50;
            foreach (string line in text.Replace("\r", "").Split('\n'))
            {
                // Long lines are wrapped at 95 characters; text past the page's foot is left out.
                for (int start = 0; start == 0 || start < line.Length; start += 95)
                {
                    if (y < 40)
                    {
                        break;
                    }
                    string part = line.Substring(start, Math.Min(95, line.Length - start));
                    char[] chars = part.ToCharArray();
                    for (int c = 0; c < chars.Length; c++)
                    {
                        // The standard font carries Latin-1 only.
                        if (chars[c] > 255 || char.IsControl(chars[c]))
                        {
                            chars[c] = '?';
                        }
                    }
                    page.AddText(new string(chars), 10, new PdfPoint(40, y), font);
                    y -= 14;
                }
            }
            File.WriteAllBytes(SaveFilePDF, builder.Build());
            Directory.CreateDirectory(MergeFolder);
            int number = Directory.GetFiles(MergeFolder, "*.pdf").Length + 1;
            File.Copy(SaveFilePDF, Path.Combine(MergeFolder, number.ToString("D7") + ".pdf"), true);
        }
    }
}
