// Stand-in for the outside MergePDF.exe that the export starts from the program's folder.
// MergePDF "<output>" "<input>": for an output ending in .pdf, the PDFs of the input folder are joined
// in name order (with no such folder, nothing is written and the exit code is 1); for any other
// output, the input folder, or file, is zipped to the output.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using UglyToad.PdfPig.Writer;

namespace MergePDF
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Started as "<folder>\MergePDF.exe", mono looks for PdfPig beside the wrong folder.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
                string file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            return Run(args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int Run(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: MergePDF <output> <input>");
                return 2;
            }
            string output = args[0], input = args[1];
            if (output.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                if (!Directory.Exists(input))
                {
                    return 1;
                }
                string[] files = Directory.GetFiles(input, "*.pdf").OrderBy(f => f, StringComparer.Ordinal).ToArray();
                File.WriteAllBytes(output, PdfMerger.Merge(files));
            }
            else if (Directory.Exists(input))
            {
                File.Delete(output);
                ZipFile.CreateFromDirectory(input, output);
            }
            else
            {
                File.Delete(output);
                using (ZipArchive archive = ZipFile.Open(output, ZipArchiveMode.Create))
                {
                    archive.CreateEntryFromFile(input, Path.GetFileName(input));
                }
            }
            return 0;
        }
    }
}
