/*
 * Tests that need a real, throwaway filesystem. LoopDrive makes an 8 MB ext4 image, loop-mounts it
 * inside a temp folder and unmounts it on dispose. The tests then read the raw image bytes to see
 * whether the data of a deleted file is still there. A drive test returns early, and so passes,
 * when any step of making or mounting the image fails. A theory checks the errors printed for
 * drives the switches cannot use.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using XLDelete2;
using XLDelete2.Engine3;
using Xunit;

namespace XLDelete.Tests
{
    public class DriveTests
    {
        /// <summary>
        /// An 8 MB ext4 image loop-mounted in a temp folder; Path is null when the machine lets no
        /// test mount one (the tests then end early).
        /// </summary>
        private sealed class LoopDrive : IDisposable
        {
            internal readonly TestSupport.TempFolder Temp = new TestSupport.TempFolder();
            /// <summary>
            /// Recomputed on each access; always d.img inside the temp folder.
            /// </summary>
            internal string Image { get { return System.IO.Path.Combine(Temp.Path, "d.img"); } }
            internal string Path;

            internal LoopDrive()
            {
                var mount = System.IO.Path.Combine(Temp.Path, "m");
                Directory.CreateDirectory(mount);
                // Each step runs only if the one before exited with 0, so Path stays null on any
                // failure and Dispose then skips umount.
                if (Run("truncate", "-s 8M " + Image) == 0 && Run("mkfs.ext4", "-q " + Image) == 0 && Run("mount", "-o loop " + Image + " " + mount) == 0)
                {
                    Path = mount;
                }
            }

            /// <summary>
            /// Runs a program and gives its exit code, or -1 when it cannot be started at all (for
            /// example when it is not installed); standard output is read and discarded.
            /// </summary>
            internal static int Run(string file, string args)
            {
                try
                {
                    using (var process = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true }))
                    {
                        process.StandardOutput.ReadToEnd();
                        process.WaitForExit();
                        return process.ExitCode;
                    }
                }
                catch (Exception)
                {
                    return -1;
                }
            }

            internal bool ImageHolds(string text)
            {
                // sync pushes the filesystem's pending writes into the image file, so the byte
                // search sees what the mounted drive holds.
                Run("sync", "");
                return Encoding.ASCII.GetString(File.ReadAllBytes(Image)).Contains(text);
            }

            public void Dispose()
            {
                if (Path != null)
                {
                    // Unmounts before the temp folder is removed, since the image and mount folder
                    // are in use while mounted.
                    Run("umount", Path);
                }
                Temp.Dispose();
            }
        }

        [Fact]
        public void FreeSpaceSwitchOverwritesWhatDeletedFilesLeft()
        {
            using (var drive = new LoopDrive())
            {
                if (drive.Path == null)
                {
                    return;
                }
                // A fresh marker per run, 38 characters long, so a match can only come from this
                // test's own file; repeated 5000 times it makes a 190,000-byte file.
                var marker = "XLMARK" + Guid.NewGuid().ToString("N");
                var deleted = Path.Combine(drive.Path, "secret.txt");
                File.WriteAllText(deleted, String.Concat(Enumerable.Repeat(marker, 5000)));
                // Flushes the file into the image before deletion, so the check below proves the
                // deleted data is really on the disk image.
                LoopDrive.Run("sync", "");
                File.Delete(deleted);
                Assert.True(drive.ImageHolds(marker));
                var before = new DriveInfo(drive.Path).AvailableFreeSpace;
                var lowest = before;
                var watching = true;
                // Samples free space about every millisecond while the program runs, keeping the
                // lowest value it sees.
                var watcher = new Thread(() => { while (watching) { lowest = Math.Min(lowest, new DriveInfo(drive.Path).AvailableFreeSpace); Thread.Sleep(1); } });
                watcher.Start();
                TestSupport.RunCommandLine("/freespace", drive.Path, "/wtype", "8", "/nodialog", "/autoclose");
                watching = false;
                watcher.Join();
                // Free space must have dropped below a twentieth of its starting value, showing
                // the free space was actually filled.
                Assert.True(lowest < before / 20, "free space fell only to " + lowest);
                // Afterwards free space must be back to its starting value, give or take 16384
                // bytes.
                Assert.True(new DriveInfo(drive.Path).AvailableFreeSpace >= before - 16384);
                Assert.False(Directory.Exists(Path.Combine(drive.Path, "X.W.Temp")));
                Assert.False(drive.ImageHolds(marker));
            }
        }

        [Fact]
        public void PurgeButtonUsesEveryFreeFileRecord()
        {
            using (var drive = new LoopDrive())
            {
                if (drive.Path == null)
                {
                    return;
                }
                // GNU stat's file-system format %d prints the number of free file nodes.
                var statfs = Process.Start(new ProcessStartInfo("stat", "-f -c %d " + drive.Path) { UseShellExecute = false, RedirectStandardOutput = true });
                var freeRecords = int.Parse(statfs.StandardOutput.ReadToEnd().Trim());
                // These switches live on the shared registration object, so they are set back in
                // finally for later tests.
                WipeHelpers.GetRegistration().SetNoDialog(true);
                WipeHelpers.GetRegistration().SetAutoClose(true);
                try
                {
                    using (var form = new frmDrive(WipeTypes.DoD3, ""))
                    {
                        form.Show();
                        // The private drive list and purge button are reached by field name, and
                        // the mounted folder is selected as the drive.
                        TestSupport.Field<ComboBox>(form, "cboDrive").SelectedItem = drive.Path;
                        TestSupport.Field<Button>(form, "btnPurge").PerformClick();
                        // One record goes to X.P.Temp itself.
                        Assert.StartsWith((freeRecords - 1) + " files created", form.Status);
                    }
                }
                finally
                {
                    WipeHelpers.GetRegistration().SetNoDialog(false);
                    WipeHelpers.GetRegistration().SetAutoClose(false);
                }
                Assert.False(Directory.Exists(Path.Combine(drive.Path, "X.P.Temp")));
                // After the purge only lost+found, which mkfs.ext4 creates, may remain at the root
                // of the drive.
                Assert.Equal(new[] { "lost+found" }, Directory.GetFileSystemEntries(drive.Path).Select(Path.GetFileName));
            }
        }

        [Theory]
        [InlineData("/freespace", "Q:\\", "Invalid drive specified.")]
        [InlineData("/ftpurge", "Q:\\", "Invalid drive specified.")]
        [InlineData("/ftpurge", "/", "Specified drive is not formatted using NTFS.")]
        public void DriveSwitchesRefuseDrivesTheyCannotWork(string option, string drive, string message)
        {
            // "Q:\" names no drive here, while "/" exists but is not NTFS; the trimmed verbose
            // output must be exactly the message.
            Assert.Equal(message, TestSupport.RunCommandLineOutput(option, drive, "/nodialog", "/verbose").Trim());
        }
    }
}
