using System;
using System.Collections.Generic;
using System.IO;
using KellermanSoftware.NetLoggingLibrary;

namespace XLDelete2
{
    /// <summary>
    /// Gathers the contents of every recycle-bin folder on the ready fixed drives.
    /// </summary>
    sealed class RecycleBinFinder
    {
        /// <summary>
        /// Get all the files/folders in recycle bin
        /// </summary>
        /// <param name="recyclerFiles">out variable for files</param>
        /// <param name="recyclerFolders">out variable for folders</param>
        public static bool GetRecycleBinFolders(out List<string> recyclerFiles, out List<string> recyclerFolders)
        {
            List<string> files = new List<string>();
            List<string> folders = new List<string>();
            DriveInfo drive;
            List<string> recycleLocations = new List<string>();
            // Covers the recycle-bin folder names used by different Windows versions and file
            // systems.
            string[] recycleFolders = { "RECYCLER", "RECYCLED", "$RECYCLE.BIN" };
            string[] drives;

            try
            {
                drives = Directory.GetLogicalDrives();
            }
            catch (Exception ex)
            {
                Log.LogException(ex);
                recyclerFiles = files;
                recyclerFolders = folders;
                // Only failing to list drives returns false; later errors are logged and skipped,
                // and the out lists are never null.
                return false;
            }

            //Locate all the "recycle Bin Folders"
            foreach (string d in drives)
            {
                try
                {
                    drive = new DriveInfo(d);

                    // Removable, network and not-ready drives are skipped.
                    if (DriveType.Fixed == drive.DriveType && drive.IsReady)
                    {
                        string driveName = drive.RootDirectory.FullName;

                        for (int i = 0; i < recycleFolders.Length; i++)
                        {
                            string binFolder = Path.Combine(driveName, recycleFolders[i]);

                            try
                            {
                                if (Directory.Exists(binFolder))
                                    recycleLocations.AddRange(Directory.GetDirectories(binFolder));
                            }
                            catch (Exception ex)
                            {
                                Log.LogException(ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.LogException(ex);
                }
            }

            //Now search these Recycle Bin folders for files and folders to return
            foreach (string recyclerLocationAndSID in recycleLocations)
            {
                // Subfolders ending in NPROTECT are left alone.
                if (!recyclerLocationAndSID.EndsWith("NPROTECT"))
                {
                    try
                    {
                        foreach (string item in Directory.GetDirectories(recyclerLocationAndSID))
                        {
                            folders.Add(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.LogException(ex);
                    }

                    try
                    {
                        foreach (string item in Directory.GetFiles(recyclerLocationAndSID))
                        {
                            // Bin index entries (INFO2) and desktop.ini are kept out of the
                            // results so the bin's own files are not wiped.
                            if (!item.EndsWith("INFO2") && !item.EndsWith("desktop.ini"))
                                files.Add(item);
                        } 
                    }
                    catch (Exception ex)
                    {
                        Log.LogException(ex);
                    }
                }
            }
            
            recyclerFiles = files;
            recyclerFolders = folders;
            return true;
        }
    }
}
