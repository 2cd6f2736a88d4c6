using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CymeFen.Tests
{
    /// <summary>
    /// Drives the program's forms as a person would: private handlers through reflection, and
    /// modal dialogs answered from a timer that runs inside their message loop.
    /// </summary>
    internal static class Driver
    {
        public static string Sample
        {
            get
            {
                string folder = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(folder, "stubs", "samples", "Mailbox.ost")))
                {
                    folder = Path.GetDirectoryName(folder);
                }
                return Path.Combine(folder, "stubs", "samples", "Mailbox.ost");
            }
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cymefen-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>
        /// Runs act on the first modal form of that type name that opens while the timer runs,
        /// then closes that form if act left it open.
        /// </summary>
        public static void WhenShown(string typeName, Action<Form> act)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f.GetType().Name == typeName);
                if (form == null)
                {
                    return;
                }
                timer.Stop();
                timer.Dispose();
                act(form);
                if (!form.IsDisposed && form.Visible)
                {
                    form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Starts the main window and loads the files through File > Open and Convert.
        /// </summary>
        public static CymeFen OpenMainWindow(params string[] files)
        {
            var main = new CymeFen();
            main.Show();
            WhenShown("BrowseLoadDialog", dialog =>
            {
                var open = (BrowseLoadDialog)dialog;
                open.sourceFileListData.AddRange(files.Select(f => new sourceFileList { FilePath = f, FileName = Path.GetFileName(f) }));
                Click(open, "btnConvert_Click");
            });
            Click(main, "openToolStripMenuItem_Click");
            return main;
        }

        /// <summary>
        /// Opens Export Mailbox on the Others tab, and there runs the export worker for the format,
        /// as "Save to.." does after its message box. Returns how the worker ended.
        /// </summary>
        public static Exception Export(CymeFen main, string format, string destination, Action<SaveostpstOptions> beforeRun = null)
        {
            Exception end = null;
            Get<TabControl>(main, "tabCategories").SelectedIndex = 5;
            WhenShown("SaveostpstOptions", dialog =>
            {
                Set(dialog, "destinationPSTPath", destination);
                Get<ComboBox>(dialog, "cmbFileFormat").SelectedItem = format;
                Set(dialog, "SelectedFormat", Get<ComboBox>(dialog, "cmbFileFormat").Text);
                beforeRun?.Invoke((SaveostpstOptions)dialog);
                end = Record(() => Call(dialog, "bw_DoWork", null, null));
            });
            Click(main, "exportMailboxToolStripMenuItem_Click");
            return end;
        }

        public static Exception Record(Action act)
        {
            try
            {
                act();
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        public static List<string> Files(string folder, string pattern)
        {
            return Directory.GetFiles(folder, pattern, SearchOption.AllDirectories).OrderBy(f => f).ToList();
        }
    }
}
