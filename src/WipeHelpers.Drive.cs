using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace XLDelete2
{
    static partial class WipeHelpers
    {
        private const long FillerSize = 1L << 30;

        /// <summary>
        /// What RunDriveJob runs on its thread, in folder on the drive of info.
        /// </summary>
        private delegate void DriveWork(frmDrive form, string folder, DriveInfo info);

        /// <summary>
        /// Free-space wipe: fills the drive with files in X.W.Temp, each written with every pass of
        /// the scheme (the first pass until the drive is full), then removes them.
        /// </summary>
        internal static void StartFreeSpaceWipe(frmDrive form, string drive)
        {
            RunDriveJob(form, drive, "X.W.Temp", "Free space wipe", new DriveWork(WipeFreeSpace));
        }

        private static void WipeFreeSpace(frmDrive form, string folder, DriveInfo info)
        {
            var definition = new WipeDefinition();
            if (String.IsNullOrEmpty(form.CustomWipe))
            {
                LoadWipeType(definition, form.WipeType);
            }
            else if (!LoadCustomWipe(form.CustomWipe, definition))
            {
                throw new Exception("The specified custom wipe name is not valid");
            }
            var random = new MersenneRandom();
            var buffer = new byte[3 << 18];
            var start = Math.Max(1, info.AvailableFreeSpace);
            var full = false;
            var fileCount = 0;
            for (; !full && !form.Cancelled && definition.PassData.Count > 0; fileCount++)
            {
                var path = Path.Combine(folder, fileCount.ToString());
                using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    var length = FillerSize;
                    for (var pass = 0; pass < definition.PassData.Count && !form.Cancelled; pass++)
                    {
                        var data = definition.PassData[pass];
                        var isRandom = data.Length == 3 && data[0] == 0 && data[1] == 0 && data[2] == 0;
                        for (var j = 0; !isRandom && j < buffer.Length; j++)
                        {
                            buffer[j] = data[j % data.Length];
                        }
                        form.Status = String.Format("Writing {0}: pass {1} of {2}", path, pass + 1, definition.PassData.Count);
                        stream.Position = 0;
                        var chunk = buffer.Length;
                        for (long done = 0; done < length && !form.Cancelled && chunk >= 4096; )
                        {
                            var count = (int) Math.Min(chunk, length - done);
                            if (isRandom)
                            {
                                random.NextBytes(buffer, count);
                            }
                            try
                            {
                                stream.Write(buffer, 0, count);
                                done += count;
                            }
                            catch (IOException)
                            {
                                // The drive is full: the rest is written in smaller pieces.
                                stream.Position = done;
                                chunk /= 2;
                                full = true;
                            }
                            form.Percent = (int) (100 - 100 * info.AvailableFreeSpace / start);
                        }
                        stream.Flush(true);
                        length = stream.Length;
                    }
                }
            }
            form.Status = String.Format("{0} files written with {1} ({2} passes).", fileCount, definition.Name, definition.PassData.Count);
        }

        /// <summary>
        /// File-table purge: creates small files in X.P.Temp until no more can be made (the free
        /// records are used or the drive is full), then removes them.
        /// </summary>
        internal static void StartFileTablePurge(frmDrive form, string drive)
        {
            RunDriveJob(form, drive, "X.P.Temp", "File table purge", new DriveWork(PurgeFileTable));
        }

        private static void PurgeFileTable(frmDrive form, string folder, DriveInfo info)
        {
            var data = new byte[512];
            form.Percent = -1;
            for (var i = 0; !form.Cancelled; i++)
            {
                try
                {
                    File.WriteAllBytes(Path.Combine(folder, i.ToString()), data);
                }
                catch (IOException)
                {
                    break;
                }
                form.Status = String.Format("{0} files created in {1}", i + 1, folder);
            }
        }

        /// <summary>
        /// Runs work(form, folder, info) on a thread, then removes the folder and reports the end on the
        /// form. A form not shown modally (the command line) is waited for, pumping messages, until
        /// it closes, so the run ends only when the work has.
        /// </summary>
        private static void RunDriveJob(frmDrive form, string drive, string folderName, string title, DriveWork work)
        {
            form.Begin(title, drive);
            Thread thread = new Thread(new ParameterizedThreadStart(RunDriveWork));
            thread.IsBackground = true;
            thread.Start(new object[] { form, drive, folderName, work });
            while (!form.Modal && !form.IsDisposed && form.Visible)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The thread of RunDriveJob; state holds its form, drive, folder name and work.
        /// </summary>
        private static void RunDriveWork(object state)
        {
            object[] args = (object[]) state;
            frmDrive form = (frmDrive) args[0];
            string drive = (string) args[1];
            string folderName = (string) args[2];
            DriveWork work = (DriveWork) args[3];
            string error = null;
            string folder = null;
            try
            {
                var info = new DriveInfo(drive);
                folder = Path.Combine(info.RootDirectory.FullName, folderName);
                Directory.CreateDirectory(folder);
                work(form, folder, info);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            var status = form.Status;
            try
            {
                form.Status = "Removing " + folder;
                if (folder != null && Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
                form.Status = status;
            }
            catch (Exception ex)
            {
                error = error ?? ex.Message;
            }
            form.End(error);
        }
    }
}
