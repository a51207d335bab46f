using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XLDelete2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XLDelete.Tests
{
    /// <summary>
    /// Reaches the program's private members the way the program itself joins them.
    /// </summary>
    static class TestSupport
    {
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        internal static T Field<T>(object target, string name)
        {
            return (T) target.GetType().GetField(name, AnyInstance).GetValue(target);
        }

        internal static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, AnyInstance).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Runs switches through frmMain.RunCommandLine, as a start with arguments does.
        /// </summary>
        internal static void RunCommandLine(params string[] args)
        {
            using (var form = new frmMain())
            {
                Call(form, "RunCommandLine", new object[] { args });
            }
        }

        /// <summary>
        /// RunCommandLine, returning what the run wrote to the console.
        /// </summary>
        internal static string RunCommandLineOutput(params string[] args)
        {
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                RunCommandLine(args);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>Runs act on the first window of type T once a modal loop shows it.</summary>
        internal static void WhenShown<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// A hard link beside the file: it keeps the file's bytes after the file's name is gone.
        /// </summary>
        internal static string HardLink(string file)
        {
            var link = file + ".link";
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ln", "\"" + file + "\" \"" + link + "\"") { UseShellExecute = false }).WaitForExit();
            Assert.True(System.IO.File.Exists(link));
            return link;
        }

        /// <summary>
        /// A fresh folder under the temp folder, removed by Dispose.
        /// </summary>
        internal sealed class TempFolder : IDisposable
        {
            internal readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "xltest-" + Guid.NewGuid().ToString("N"));

            internal TempFolder()
            {
                Directory.CreateDirectory(Path);
            }

            internal string File(string name, int size)
            {
                var path = System.IO.Path.Combine(Path, name);
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                var data = new byte[size];
                new Random(size).NextBytes(data);
                System.IO.File.WriteAllBytes(path, data);
                return path;
            }

            public void Dispose()
            {
                if (Directory.Exists(Path))
                {
                    Directory.Delete(Path, true);
                }
            }
        }
    }
}
