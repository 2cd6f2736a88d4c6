using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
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
        /// Writes the message's headers and body as a PDF of A4 pages at SaveFilePDF, and copies it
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
                // Long lines are wrapped at 95 characters; a full page is followed by a new one.
                for (int start = 0; start == 0 || start < line.Length; start += 95)
                {
                    if (y < 40)
                    {
                        page = builder.AddPage(PageSize.A4);
                        y = page.PageSize.Height - 50;
                    }
                    string part = line.Substring(start, Math.Min(95, line.Length - start));
                    char[] chars = part.Normalize(NormalizationForm.FormD).Where(ch => CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark).ToArray();
                    for (int c = 0; c < chars.Length; c++)
                    {
                        // The standard font draws printable ASCII only: accents are dropped, anything else is '?'.
                        if (chars[c] < ' ' || chars[c] > '~')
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
