/*
 * Checks the long-path helpers on folders nested deeper than the classic 260-character limit, and
 * also covers the ownership refusal and the About box version. Each test builds its tree inside a
 * TestSupport.TempFolder that is removed on dispose. It then calls a WipeHelpers method or a form
 * method, reaching private ones by name through TestSupport. Finally it asserts both the return
 * value and what is left on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XLDelete2;
using Xunit;

namespace XLDelete.Tests
{
    public class LongPathTests
    {
        /// <summary>
        /// Three 100-character folder names; nesting all three pushes a file's full path past 260
        /// characters, which is what sends the code down its long-path route.
        /// </summary>
        private static readonly string A = new string('a', 100), B = new string('b', 100), C = new string('c', 100);

        [Fact]
        public void ScanListsDeepTreeFoldersFirst()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var deep = temp.File(Path.Combine(A, B, C, "deep.txt"), 1);
                var top = temp.File("top.txt", 1);
                // Guards the premise of the test: the file's full path really is longer than 260
                // characters.
                Assert.True(deep.Length > 260);
                var files = new List<string>();
                var folders = new List<string>();
                // As ScanPath calls it, with the Windows long-path prefix in front.
                WipeHelpers.ListLongPathContents(files, "\\\\?\\" + temp.Path, folders);
                using (var form = new frmLongPath())
                {
                    // ShowScanResults is private, so it is invoked by name. The expected rows list
                    // folders first with image index 1, outermost to innermost, then files with
                    // index 0. The form must be enabled again afterwards.
                    TestSupport.Call(form, "ShowScanResults", files, folders, false, null);
                    var rows = TestSupport.Field<ListView>(form, "lstResults").Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.ImageIndex);
                    var a = Path.Combine(temp.Path, A);
                    var ab = Path.Combine(a, B);
                    // The rows carry plain paths, without the prefix that was added for the scan.
                    Assert.Equal(new[] { a + "|1", ab + "|1", Path.Combine(ab, C) + "|1", deep + "|0", top + "|0" }, rows);
                    Assert.True(form.Enabled);
                }
            }
        }

        [Fact]
        public void MoveAndDeleteLongItems()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var deep = temp.File(Path.Combine(A, B, C, "deep.txt"), 1);
                var other = temp.File(Path.Combine(A, B, C, "other.txt"), 1);
                var moved = Path.Combine(temp.Path, "moved.txt");
                Assert.True(WipeHelpers.MoveLongPath(deep, moved));
                Assert.True(File.Exists(moved) && !File.Exists(deep));
                Assert.True(WipeHelpers.DeleteLongPathFile(other));
                Assert.False(File.Exists(other));
                var folder = Path.Combine(temp.Path, A, B);
                // Moving a folder carries its whole subtree, so C turns up under the new name f.
                Assert.True(WipeHelpers.MoveLongPath(folder, Path.Combine(temp.Path, "f")));
                Assert.True(Directory.Exists(Path.Combine(temp.Path, "f", C)));
                Assert.True(WipeHelpers.DeleteLongPathFolder(Path.Combine(temp.Path, "f")));
                Assert.False(Directory.Exists(Path.Combine(temp.Path, "f")));
            }
        }

        [Fact]
        public void MoveAndDeleteFailuresGiveFalse()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var file = temp.File("a.txt", 1);
                var taken = temp.File("b.txt", 2);
                var missing = Path.Combine(temp.Path, "missing");
                Assert.False(WipeHelpers.MoveLongPath(missing, Path.Combine(temp.Path, "c.txt")));
                Assert.False(WipeHelpers.MoveLongPath(file, taken));
                // Three refusals: a missing source, a target that already exists, and a folder
                // moved onto a file. The distinct 1- and 2-byte sizes show that neither file was
                // overwritten or swapped.
                Assert.False(WipeHelpers.MoveLongPath(temp.Path, file));
                Assert.Equal(1, new FileInfo(file).Length);
                Assert.Equal(2, new FileInfo(taken).Length);
                Assert.False(WipeHelpers.DeleteLongPathFolder(missing));
                Assert.False(WipeHelpers.DeleteLongPathFile(missing));
            }
        }

        // Mono has no file ACLs: the refusal comes back as the message, and the file is left as it was.
        [Fact]
        public void TakeOwnershipRefusalIsReturnedAndLeavesTheFile()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var file = temp.File("owned.txt", 100);
                var before = File.ReadAllBytes(file);
                Assert.False(string.IsNullOrEmpty(frmTakeOwnership.TakeOwnership(file)));
                Assert.Equal(before, File.ReadAllBytes(file));
            }
        }

        [Fact]
        public void AboutShowsVersion()
        {
            using (var form = new frmAbout())
            {
                // The expected text is built from the assembly's informational version attribute,
                // so the test keeps passing when the version changes.
                var version = typeof(frmAbout).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
                Assert.Equal("Version " + version, form.lblVersion.Text);
            }
        }
    }
}
