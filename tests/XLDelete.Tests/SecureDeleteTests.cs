/*
 * Runs real wipes end to end through the main window list, the delete wizard and dialog, and the
 * command line, each on files in a temp folder. Each test then checks what is left on disk. The
 * warning setting and the registration's no-dialog state are shared, so they are set for a run and
 * reset in finally blocks. The theories check that bad command lines print usage or an error and
 * leave the named file in place.
 */
using System;
using System.IO;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using XLDelete2;
using XLDelete2.Engine3;
using XLDelete2.Properties;
using Xunit;

namespace XLDelete.Tests
{
    public class SecureDeleteTests
    {
        [Fact]
        public void MainListWipesItsRowsAndShowsTheirStatus()
        {
            // Kept so the warning setting can be restored after the run.
            var warn = Settings.Default.WarningSummary;
            using (var temp = new TestSupport.TempFolder())
            using (var form = new frmMain())
            {
                var small = temp.File("a.txt", 500);
                var big = temp.File("b.bin", 300000);
                temp.File("dir/sub/c.txt", 7000);
                var dir = Path.Combine(temp.Path, "dir");
                // small is dropped twice but yields only one row, so duplicates are skipped and
                // three rows result.
                WipeHelpers.AddDroppedPaths(form, new[] { small, big, dir, small });
                var rows = form.fileGrid.PrimaryGrid.Rows.Cast<GridRow>().ToList();
                // The size column is in KB. 300000 bytes shows 292 (300000 / 1024 is 292.97, cut
                // down), 500 bytes shows 1 rather than 0, and the folder shows a dash.
                Assert.Equal(new[] { "1", "292", "-" }, rows.Select(r => (string) r.Cells[1].Value));
                // A row for a path that doesn't exist is added straight to the grid. It must end
                // up marked Failed without stopping the other rows.
                var gone = new GridRow(Path.Combine(temp.Path, "gone.txt"), "1", "");
                form.fileGrid.PrimaryGrid.Rows.Add(gone);
                Settings.Default.WarningSummary = false;
                WipeHelpers.GetRegistration().SetNoDialog(true);
                try
                {
                    WipeHelpers.WipeListedItems(form);
                }
                finally
                {
                    Settings.Default.WarningSummary = warn;
                    WipeHelpers.GetRegistration().SetNoDialog(false);
                }
                Assert.All(rows, r => Assert.Equal("Wiped", r.Cells[2].Value));
                Assert.Equal("Failed", gone.Cells[2].Value);
                // The folder, its subfolder and their file are all gone, leaving the temp folder
                // empty.
                Assert.Empty(Directory.GetFileSystemEntries(temp.Path));
            }
        }

        [Fact]
        public void WizardChoiceRunsInTheDeleteDialog()
        {
            using (var temp = new TestSupport.TempFolder())
            using (var wizard = new frmDeleteWizard())
            {
                // AddItem is private. The first call adds a file to the wizard's file list, and
                // the second adds the folder dir/sub to its folder list.
                TestSupport.Call(wizard, "AddItem", wizard.GetFiles(), temp.File("a.txt", 3000));
                TestSupport.Call(wizard, "AddItem", wizard.GetFolders(), Path.GetDirectoryName(temp.File("dir/sub/b.txt", 10)));
                // Without a choice made in the wizard, the wipe type comes from the saved setting.
                Assert.Equal((WipeTypes) Settings.Default.WipeType, wizard.GetWipeType());
                WipeHelpers.GetRegistration().SetNoDialog(true);
                try
                {
                    using (var dialog = new frmDeleteDialog(wizard.GetFiles(), wizard.GetFolders(), wizard.GetWipeType(), wizard.GetCustomWipe()))
                    {
                        dialog.ShowDialog();
                        Assert.True(dialog.WipeCompleted());
                    }
                }
                finally
                {
                    WipeHelpers.GetRegistration().SetNoDialog(false);
                }
                // dir/sub was wiped and removed, but its parent dir, which was never listed,
                // remains and is now empty.
                Assert.Equal(new[] { Path.Combine(temp.Path, "dir") }, Directory.GetFileSystemEntries(temp.Path));
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(temp.Path, "dir")));
            }
        }

        [Fact]
        public void CommandLineWipesFilesAndFolders()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var a = temp.File("a.txt", 100);
                var b = temp.File("b.bin", 200000);
                temp.File("dir/sub/c.txt", 5000);
                var keep = temp.File("keep.txt", 10);
                // keep.txt is not named on the command line and must be the only entry left.
                TestSupport.RunCommandLine("/files", a, b, Path.Combine(temp.Path, "dir"), "/wtype", "8", "/nowarn", "/nodialog", "/autoclose");
                Assert.Equal(new[] { keep }, Directory.GetFileSystemEntries(temp.Path));
            }
        }

        [Fact]
        public void CleandirKeepsTheFolderItself()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                temp.File("a.txt", 100);
                temp.File("sub/deeper/b.txt", 100);
                TestSupport.RunCommandLine("/cleandir", temp.Path, "/nowarn", "/nodialog", "/autoclose");
                Assert.True(Directory.Exists(temp.Path));
                Assert.Empty(Directory.GetFileSystemEntries(temp.Path));
            }
        }

        [Fact]
        public void FilelistTakesFoldersFilesAndSkipsNothingForBlankLines()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var file = temp.File("work/a.txt", 100);
                var dir = Path.GetDirectoryName(temp.File("work/dir/b.txt", 100));
                var list = Path.Combine(temp.Path, "list.txt");
                // The blank lines must be passed over rather than read as paths, and the list file
                // itself stays in place.
                File.WriteAllLines(list, new[] { dir, "", file, "" });
                TestSupport.RunCommandLine("/filelist", list, "/nowarn", "/nodialog", "/autoclose");
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(temp.Path, "work")));
                Assert.True(File.Exists(list));
            }
        }

        /// <summary>
        /// Cases: a stray word before any switch, two values for /wtype, /wtype given twice, a
        /// value after /nowarn, and /custom with nothing after it.
        /// </summary>
        [Theory]
        [InlineData("Usage:", "/help")]
        [InlineData("Error parsing", "stray", "/files", "{0}")]
        [InlineData("Error parsing", "/wtype", "1", "2", "/files", "{0}")]
        [InlineData("Error parsing", "/wtype", "1", "/wtype", "2", "/files", "{0}")]
        [InlineData("Error parsing", "/nowarn", "x", "/files", "{0}")]
        [InlineData("Error parsing", "/files", "{0}", "/custom")]
        public void UsageListsEverySwitchAndParseErrorsDeleteNothing(string expected, params string[] args)
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var file = temp.File("a.txt", 10);
                // string.Format turns each {0} of the inline data into the test file's path, so
                // every case names a real file that must survive.
                var output = TestSupport.RunCommandLineOutput(args.Select(a => string.Format(a, file)).ToArray());
                Assert.Contains(expected, output);
                // Every case, help or error, prints the full usage, in which each registered
                // switch name appears after a slash and before a space.
                Assert.All(ArgumentsRegistry.TaskArgumentSet.Keys, name => Assert.Contains("/" + name + " ", output));
                Assert.True(File.Exists(file));
            }
        }

        [Theory]
        [InlineData("Invalid wipe type", "/wtype", "99")]
        [InlineData("Invalid custom wipe type", "/custom", "nosuch")]
        public void UnknownSchemeDeletesNothing(string expected, string name, string value)
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var file = temp.File("a.txt", 10);
                Assert.Contains(expected, TestSupport.RunCommandLineOutput("/files", file, name, value, "/nowarn", "/nodialog", "/verbose"));
                // The file named before the bad scheme must still exist after the message.
                Assert.True(File.Exists(file));
            }
        }

    }
}
