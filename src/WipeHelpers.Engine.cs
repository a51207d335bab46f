/*
 * Declares the native Windows calls the wipe code relies on, together with helpers that build and
 * carry out a wipe. InitializeWipeJob gives a WipeJob its wiper settings. LoadWipeType parses a
 * built-in scheme from SchemePasses into a WipeDefinition, and LoadCustomWipe fills one from the
 * stored custom wipes. RemoveItem renames an item to a random name and deletes it, mapping
 * exceptions through ErrorResult to results that GetResultText turns into messages.
 * CleanAlternateStreams overwrites and removes a file's alternate data streams, and ScanFolder
 * fills a ScannedFolder tree that the getters below read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using App.WipeUi;
using Microsoft.Win32.SafeHandles;
using XLDelete2.Properties;
using Engine3 = XLDelete2.Engine3;

namespace XLDelete2
{
    static partial class WipeHelpers
    {
        /// <summary>
        /// Opens a stream by its full name for CleanAlternateStreams and returns -1 on failure.
        /// SetLastError keeps the error code readable through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateFile(string fileName, NativeTypes.AccessFlags access, FileShare share, int securityAttributes, FileMode creationDisposition, NativeTypes.FileFlags flags, int template);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool BackupRead(IntPtr file, ref NativeTypes.BackupStreamHeader buffer, int bytesToRead, ref int bytesRead, bool abort, bool processSecurity, ref int context);

        /// <summary>
        /// This is the same BackupRead function, declared with a raw buffer pointer, while the
        /// declaration above fills a header struct; the argument types pick the declaration.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "BackupRead", SetLastError = true)]
        internal static extern bool BackupRead(IntPtr file, IntPtr buffer, int bytesToRead, ref int bytesRead, bool abort, bool processSecurity, ref int context);

        /// <summary>
        /// The seek distance is passed as low and high 32-bit halves of one 64-bit count.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool BackupSeek(IntPtr file, int lowBytesToSeek, int highBytesToSeek, ref int lowBytesSeeked, ref int highBytesSeeked, ref int context);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Used by HasConsole.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool AttachConsole(int processId);

        /// <summary>
        /// Used by DeleteStream with the stream's full name.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool DeleteFile(string fileName);

        /// <summary>
        /// Used by GetClusterSize.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool GetDiskFreeSpace(string root, out uint sectorsPerCluster, out uint bytesPerSector, out uint freeClusters, out uint totalClusters);

        /// <summary>
        /// Pass patterns of the built-in schemes in WipeTypes order, as hex; R is a random pass.
        /// </summary>
        private static readonly string[] SchemePasses =
        {
            "R R R R 55 AA 924924 492492 249249 00 11 22 33 44 55 66 77 88 99 AA BB CC DD EE FF 924924 492492 249249 6DB6DB B6DB6D DB6DB6 R R R R",
            "00 FF R R 00 FF R",
            "01 27FFFFFF R",
            "FFFFFFFF BFFFFFFF R",
            "00 FF 00 FF 00 FF AA",
            "FF 00 R R R R R",
            "00 FF 00 FF 00 FF R",
            "55 AA 924924 492492 249249",
            "00 FF R",
            "00 FF R",
            "R",
            "00",
            ""
        };

        /// <summary>
        /// A single generator shared by every rename in RemoveItem.
        /// </summary>
        private static readonly Random NameRandom = new Random();

        internal static void InitializeWipeJob(WipeJob job)
        {
            // Each job gets its own definition and wiper, and the settings are read once here.
            Settings settings = Settings.Default;
            job.Definition = new WipeDefinition();
            job.Wiper = new FileWiper();
            job.Wiper.BufferSize = settings.BufferSize;
            job.Wiper.DynamicBuffer = settings.DynamicBuffer;
            job.Wiper.WipeSlack = settings.WipeSlack;
            // AltStreams is stored as a number and cast, so its stored values must follow
            // StreamCleanupMode's order.
            job.cleanupMode = (StreamCleanupMode)settings.AltStreams;
        }

        internal static void LoadWipeType(WipeDefinition definition, Engine3.WipeTypes wipeType)
        {
            // The scheme value indexes PassNames, PassCounts and SchemePasses, so all three must
            // stay in WipeTypes order. A value past the end of any of them throws
            // IndexOutOfRangeException.
            definition.Name = WipeMethodTable.PassNames[(int)wipeType];
            definition.Passes = WipeMethodTable.PassCounts[(int)wipeType];
            definition.PassData = new List<byte[]>();

            // RemoveEmptyEntries makes the last, empty scheme yield no passes at all.
            foreach (string pass in SchemePasses[(int)wipeType].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Every two hex digits become one byte, so a six-digit token gives three bytes.
                // "R" gives three zero bytes, which WipeFreeSpace reads as a random pass.
                byte[] data = new byte[pass == "R" ? 3 : pass.Length / 2];

                for (int i = 0; pass != "R" && i < data.Length; i++)
                {
                    // The token "1A2B" is parsed pair by pair into the bytes 0x1A and 0x2B.
                    data[i] = Convert.ToByte(pass.Substring(i * 2, 2), 16);
                }

                definition.PassData.Add(data);
            }
        }

        internal static bool LoadCustomWipe(string name, WipeDefinition definition)
        {
            List<byte[]> passes = CustomWipeStore.LoadCustomWipe(name);

            // On failure the definition is left untouched.
            if (passes == null)
            {
                return false;
            }

            definition.Name = name;
            definition.Passes = passes.Count;
            // The definition holds the list that was returned, not a copy, and Passes is set from
            // its length.
            definition.PassData = passes;
            return true;
        }

        internal static string GetWipeName(WipeDefinition definition)
        {
            return definition.Name;
        }

        internal static void SeedRandom(MersenneRandom random, uint seed)
        {
            // The seed fills the first word of the state, and each later word is computed from the
            // previous one and its index.
            random.State[0] = seed;

            for (int i = 1; i < 624; i++)
            {
                // The arithmetic is on uint, so the product wraps modulo 2^32 instead of
                // overflowing.
                random.State[i] = 1812433253 * (random.State[i - 1] ^ (random.State[i - 1] >> 30)) + (uint)i;
            }

            // Index is set to 624, the number of state words just filled.
            random.Index = 624;
        }

        internal static void SetClusterSize(FileWiper wiper, long clusterSize)
        {
            wiper.ClusterSize = clusterSize;
        }

        /// <summary>
        /// The drive's cluster size; 4096 where Windows cannot be asked.
        /// </summary>
        internal static long GetClusterSize(string drive)
        {
            try
            {
                uint sectors, bytes, free, total;

                if (GetDiskFreeSpace(drive, out sectors, out bytes, out free, out total))
                {
                    // The cluster size is sectors per cluster times bytes per sector, for example
                    // 8 × 512 = 4096. The cast to long happens before multiplying, so the product
                    // cannot wrap as uint.
                    return (long)sectors * bytes;
                }
            }
            catch (Exception)
            {
            }

            // Reached when the call returns false or throws, for example when the native library
            // cannot be loaded.
            return 4096;
        }

        internal static string GetDriveFormat(string drive)
        {
            try
            {
                return new DriveInfo(drive).DriveFormat;
            }
            catch (Exception)
            {
                // Returned when DriveInfo throws, such as for an invalid or unready drive.
                return "N/A";
            }
        }

        internal static Engine3.WipeResult RemoveFile(string path, out string displayName, int tries)
        {
            return RemoveItem(path, out displayName, tries, true, true, false);
        }

        internal static Engine3.WipeResult RemoveFolder(string folder, out string displayName, bool rename, bool delete)
        {
            // Folders always get three tries, and the caller chooses whether to rename and whether
            // to delete.
            return RemoveItem(folder, out displayName, 3, rename, delete, true);
        }

        /// <summary>
        /// Renames the item to a random name of the same length in its folder, then deletes it.
        /// </summary>
        private static Engine3.WipeResult RemoveItem(string path, out string displayName, int tries, bool rename, bool delete, bool isFolder)
        {
            string pool = CharacterSets.lower + CharacterSets.upper + CharacterSets.numbers;
            Engine3.WipeResult result = Engine3.WipeResult.Failed;
            displayName = path;

            // Each try renames at most once, because the rename is skipped once displayName has
            // changed. It then deletes under the current name. A failed rename still lets the
            // delete run under the old name.
            for (int i = 0; i < tries; i++)
            {
                try
                {
                    // A folder that cannot be emptied keeps its name, so its failures point to a real path.
                    if (rename && displayName == path && !(isFolder && Directory.EnumerateFileSystemEntries(path).Any()))
                    {
                        // The new name has the full length of the old one, extension included;
                        // "abc.txt" becomes seven random letters or digits with no extension.
                        char[] name = new char[Path.GetFileName(path).Length];

                        for (int j = 0; j < name.Length; j++)
                        {
                            name[j] = pool[NameRandom.Next(pool.Length)];
                        }

                        // If the random name already exists, Move throws, and the next try draws a
                        // new name because displayName is still the original path.
                        string target = Path.Combine(Path.GetDirectoryName(path), new string(name));

                        if (isFolder)
                        {
                            Directory.Move(path, target);
                        }
                        else
                        {
                            File.Move(path, target);
                        }

                        // displayName follows the item so later tries, and the caller through the
                        // out parameter, use the new name.
                        displayName = target;
                    }
                }
                catch (Exception ex)
                {
                    result = ErrorResult(ex, Engine3.WipeResult.Failed_FileNotRemoved);
                }

                try
                {
                    if (delete && isFolder)
                    {
                        // The delete is not recursive, so a folder that still has entries throws
                        // IOException and the try counts as a failure.
                        Directory.Delete(displayName);
                    }
                    else if (delete)
                    {
                        File.Delete(displayName);
                    }

                    // Success also comes back after only a rename when delete is false.
                    return Engine3.WipeResult.Success;
                }
                catch (Exception ex)
                {
                    result = ErrorResult(ex, Engine3.WipeResult.Failed_FileNotRemoved);
                }
            }

            // The result comes from the last error of the final try, and zero tries return Failed
            // with the name unchanged.
            return result;
        }

        internal static Engine3.WipeResult ErrorResult(Exception ex, Engine3.WipeResult other)
        {
            // FileNotFoundException, DirectoryNotFoundException and PathTooLongException derive
            // from IOException, so they are tested before the general IOException test below.
            if (ex is FileNotFoundException)
            {
                return Engine3.WipeResult.Failed_FileNotFound;
            }
            if (ex is DirectoryNotFoundException)
            {
                return Engine3.WipeResult.Failed_DirectoryNotFound;
            }
            if (ex is PathTooLongException)
            {
                return Engine3.WipeResult.Failed_PathTooLong;
            }
            if (ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
            {
                return Engine3.WipeResult.Failed_NoAccess;
            }
            // ERROR_SHARING_VIOLATION and ERROR_LOCK_VIOLATION
            if (ex is IOException && ((ex.HResult & 0xFFFF) == 32 || (ex.HResult & 0xFFFF) == 33))
            {
                // HResult 0x80070020 masked with 0xFFFF gives 0x20, which is 32.
                return Engine3.WipeResult.Failed_FileInUse;
            }

            // Every other exception, including any other IOException, gets the caller's fallback
            // result.
            return other;
        }

        internal static bool IsAccessDenied(Engine3.WipeResult result)
        {
            return result == Engine3.WipeResult.Failed_NoAccess;
        }

        internal static string GetResultText(Engine3.WipeResult result)
        {
            switch (result)
            {
                case Engine3.WipeResult.Success: return "Success.";
                case Engine3.WipeResult.Failed_PathTooLong: return "The path is too long.";
                case Engine3.WipeResult.Failed_DirectoryNotFound: return "The directory was not found.";
                case Engine3.WipeResult.Failed_FileNotFound: return "The file was not found.";
                case Engine3.WipeResult.Failed_NoAccess: return "Access is denied.";
                case Engine3.WipeResult.Failed_FileNotRemoved: return "The item could not be removed.";
                case Engine3.WipeResult.Failed_FileInUse: return "The item is in use.";
                // Failed and any value not listed fall through to the general text.
                default: return "The operation failed.";
            }
        }

        internal static void CleanAlternateStreams(string path, WipeJob job)
        {
            AlternateStreamCollection streams = new AlternateStreamCollection(path);

            // The loop ends only because each RemoveAt(0) removes the first stream and lowers
            // Count.
            while (streams.Count > 0)
            {
                if (job.cleanupMode == StreamCleanupMode.WipeAndDelete)
                {
                    // Only WipeAndDelete overwrites the stream, and it opens it with no sharing.
                    // In other modes the stream is removed without being overwritten.
                    IntPtr handle = CreateFile(streams[0].ToString(), NativeTypes.AccessFlags.GenericWrite, FileShare.None, 0, FileMode.Open, 0, 0);

                    // -1 is the invalid handle value, so a stream that cannot be opened is removed
                    // without being overwritten.
                    if (handle.ToInt64() != -1)
                    {
                        // The SafeFileHandle owns the handle, so disposing the stream closes it
                        // and no CloseHandle call is needed.
                        using (FileStream stream = new FileStream(new SafeFileHandle(handle, true), FileAccess.Write))
                        {
                            job.Wiper.WritePasses(stream, job.Definition);
                        }
                    }
                }

                // Removing the entry deletes the stream (OnRemoveComplete).
                streams.RemoveAt(0);
            }
        }

        internal static void DeleteStream(AlternateStream stream)
        {
            DeleteFile(stream.ToString());
        }

        internal static string GetSourcePath(AlternateStreamCollection collection)
        {
            return collection.SourceFile.FullName;
        }

        internal static void ScanFolder(ScannedFolder folder)
        {
            try
            {
                // Links are not followed, so nothing outside the folder is wiped.
                List<FileInfo> files = new List<FileInfo>();
                // Reparse-point files are left out of Files altogether.
                foreach (FileInfo file in folder.Info.GetFiles())
                {
                    if ((file.Attributes & FileAttributes.ReparsePoint) == 0)
                    {
                        files.Add(file);
                    }
                }
                List<ScannedFolder> subFolders = new List<ScannedFolder>();

                foreach (DirectoryInfo info in folder.Info.GetDirectories())
                {
                    if ((info.Attributes & FileAttributes.ReparsePoint) == 0)
                    {
                        ScannedFolder subFolder = new ScannedFolder(info.FullName);
                        // Each subfolder is scanned before it is added, and a failure there is
                        // recorded in that subfolder's Error, so the parent scan goes on.
                        ScanFolder(subFolder);
                        subFolders.Add(subFolder);
                    }
                }

                // Files and SubFolders are assigned only after both listings succeed, so an
                // exception leaves them as they were.
                folder.Files = files;
                folder.SubFolders = subFolders;
            }
            catch (Exception ex)
            {
                folder.Error = ex;
                // A missing folder or denied access sets Error but leaves AccessFailed false,
                // while any other exception also sets AccessFailed.
                folder.AccessFailed = !(ex is DirectoryNotFoundException || ex is UnauthorizedAccessException);
            }
        }

        internal static DirectoryInfo GetFolderInfo(ScannedFolder folder)
        {
            return folder.Info;
        }

        internal static List<FileInfo> GetFolderFiles(ScannedFolder folder)
        {
            return folder.Files;
        }

        internal static List<ScannedFolder> GetSubFolders(ScannedFolder folder)
        {
            return folder.SubFolders;
        }
    }
}
