/*
 * Wipes one set of files and folders and gathers what failed. A constructor fixes the wipe
 * definition, from a built-in type or a named custom wipe, before Run is called. Run scans each
 * listed folder and flattens it into the files and folders lists. It then wipes and deletes each
 * file through Wiper and WipeHelpers, and removes each folder after the folders beneath it,
 * skipping any that still hold a failed file. Every failure becomes a WipeFailure in Results, and
 * the delegate fields, when set, report scanning, progress, each removed item and the end or stop
 * of the run.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using KellermanSoftware.NetLoggingLibrary;
using App.WipeUi;
using Engine3 = XLDelete2.Engine3;

namespace XLDelete2
{
    sealed class WipeJob
    {
        //Events
        public delegate void ItemWipedHandler(string item, string details);

        /// <summary>
        /// Receives one line of text: OutputUpdate gets status, warning and error lines, and
        /// UpdateLastFileWiped gets the path about to be processed.
        /// </summary>
        public delegate void MessageHandler(string outputData);

        /// <summary>
        /// Does the overwriting: Run calls its WipeFile for each file and, when CheckDrives is set,
        /// passes it the cluster size of each new drive root.
        /// </summary>
        internal FileWiper Wiper;
        /// <summary>
        /// Holds the passes to write. It is filled by LoadWipeType or LoadCustomWipe in the
        /// constructors and handed to every WipeFile call.
        /// </summary>
        internal WipeDefinition Definition;
        private Engine3.WipeTypes wipeType;
        private string customWipeName;
        /// <summary>
        /// Holds the paths to wipe. Run appends the files found under each scanned folder, then
        /// sorts the whole list before wiping.
        /// </summary>
        private List<string> files;
        /// <summary>
        /// Holds the folders to remove. Run empties it after scanning, refills it with every
        /// scanned folder and subfolder in parent-first order, then reverses it.
        /// </summary>
        private List<string> folders;
        /// <summary>
        /// Created fresh at the start of Run, so it holds only the failures of the latest run.
        /// </summary>
        internal List<WipeFailure> Results;
        /// <summary>
        /// Lists folders already reported as holding a failed file. Each gets a single folder entry
        /// in Results and is skipped when folders are removed.
        /// </summary>
        private List<string> completedParents;
        /// <summary>
        /// Read after each file and each folder. Once it is true, Run fires WipeCancelled and
        /// returns, leaving folder removal, totalTime and WipeCompleted undone.
        /// </summary>
        internal bool StopOnError;
        /// <summary>
        /// True from the start of Run until it returns, whether it finishes or stops.
        /// </summary>
        internal bool IsRunning;
        /// <summary>
        /// After a successful wipe, alternate data streams are cleaned only when this is not None
        /// and the file's drive format is NTFS.
        /// </summary>
        internal StreamCleanupMode cleanupMode;

        internal WipeBuffer.PassProgressHandler ProgressUpdate;
        internal WipeBuffer.StageCallback ScanCompleted;
        internal WipeBuffer.StageCallback WipeCompleted;
        internal WipeBuffer.StageCallback WipeCancelled;
        internal WipeBuffer.StageCallback WipeStarted;
        internal WipeBuffer.StageCallback FilesCompleted;
        internal ItemWipedHandler ReportEntryAdded;
        internal MessageHandler OutputUpdate;
        internal MessageHandler UpdateLastFileWiped;

        /// <summary>
        /// When false, a failed delete is neither logged nor added to Results, and ReportEntryAdded
        /// is still called for that file.
        /// </summary>
        private bool reportDeleteErrors = true;
        /// <summary>
        /// When false, Run skips the folder phase, so scanned folders stay on disk.
        /// </summary>
        private bool cleanFolders = true;
        /// <summary>
        /// When false, no cluster size is looked up or passed to the wiper; the drive format is
        /// still read.
        /// </summary>
        internal bool CheckDrives = true;
        internal bool LogEnabled = true;

        /// <summary>
        /// Set only when Run reaches its normal end. A stopped run leaves the previous value, which
        /// is zero before the first run.
        /// </summary>
        TimeSpan totalTime = new TimeSpan();
        
        /// <summary>
        /// Hours come from TotalHours truncated to int, so days fold into hours. For example, 1
        /// day, 2 hours, 3 minutes and 4.005 seconds gives "26 Hours, 3 Minutes, 4 Seconds, 5
        /// Milliseconds".
        /// </summary>
        public string FormatElapsed()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(((int) totalTime.TotalHours).ToString());
            sb.Append(" Hours, ");
            sb.Append(totalTime.Minutes.ToString());
            sb.Append(" Minutes, ");
            sb.Append(totalTime.Seconds.ToString());
            sb.Append(" Seconds, ");
            sb.Append(totalTime.Milliseconds.ToString());
            sb.Append(" Milliseconds");

            return sb.ToString();
        }

        /// <summary>
        /// Main constructor for WipeJob
        /// </summary>
        /// <param name="wipeType">Type of wipe (DoD-3, etc..)</param>
        /// <param name="files">List of files to wipe</param>
        /// <param name="folders">List of folders to wipe</param>
        public WipeJob(Engine3.WipeTypes wipeType, List<string> files, List<string> folders)
        {
            // The helper receives the job before the lists and type are stored. LoadWipeType then
            // fills Definition for the built-in type.
            WipeHelpers.InitializeWipeJob(this);
            this.files = files;
            this.folders = folders;
            this.wipeType = wipeType;
            WipeHelpers.LoadWipeType(Definition, wipeType);
        }

        /// <summary>
        /// Main constructor for handling a custom wipe.
        /// </summary>
        /// <param name="customWipeName">The custom wipe name</param>
        /// <param name="files">List of files to wipe</param>
        /// <param name="folders">List of folders to wipe</param>
        public WipeJob(string customWipeName, List<string> files, List<string> folders)
        {
            WipeHelpers.InitializeWipeJob(this);
            this.files = files;
            this.folders = folders;
            this.wipeType = Engine3.WipeTypes.Custom;
            this.customWipeName = customWipeName;

            //Load the wipe passes
            if (!WipeHelpers.LoadCustomWipe(customWipeName, Definition))
            {
                // An unknown custom name is logged and the constructor throws, so no job object
                // exists for that name.
                Log.Error("The specified custom wipe name: " + customWipeName + " is not valid.");
                throw new Exception("The specified custom wipe name is not valid");
            }
        }

        /// <summary>
        /// Used for the Recursion process
        /// </summary>
        /// <param name="folderInfo"></param>
        private void GetFilesForRecursion(ScannedFolder folderInfo)
        {
            // Each folder is added before its files and subfolders, giving parent-first order that
            // Run later reverses. For example, A, A\B, A\B\C becomes A\B\C, A\B, A.
            folders.Add(WipeHelpers.GetFolderInfo(folderInfo).FullName);

            //Get the files
            if (WipeHelpers.GetFolderFiles(folderInfo) != null && WipeHelpers.GetFolderFiles(folderInfo).Count > 0)
            {
                foreach (System.IO.FileInfo file in WipeHelpers.GetFolderFiles(folderInfo))
                {
                    files.Add(file.FullName);
                } 
            }

            //Do some recursion
            if (WipeHelpers.GetSubFolders(folderInfo) != null && WipeHelpers.GetSubFolders(folderInfo).Count > 0)
            {
                foreach (ScannedFolder item in WipeHelpers.GetSubFolders(folderInfo))
                {
                    // Depth is bounded only by the stack. An exception anywhere below is caught by
                    // Run for the whole top-level folder, and what was added before it stays in
                    // the lists.
                    GetFilesForRecursion(item);
                }
            }
        }

        /// <summary>
        /// The actual wipe process is started here.
        /// </summary>
        public void Run()
        {
            // Run has three phases in order: scan the listed folders, wipe and delete every file,
            // then remove the folders. totalFiles and wipedFiles are doubles so the percentage
            // below is not cut to zero by integer division.
            Engine3.WipeResult result = Engine3.WipeResult.Success;
            double totalFiles;
            double wipedFiles = 0;
            string displayName = null;
            string lastDrive = null;
            string driveType = null;
            IsRunning = true;
            DateTime start = DateTime.Now;
            // Capacity matches the listed folders, since each yields at most one ScannedFolder.
            List<ScannedFolder> scannedFolders = new List<ScannedFolder>(folders.Count);
            Results = new List<WipeFailure>();
            completedParents = new List<string>();

            foreach (string item in folders)
            {
                ScannedFolder folder;

                try
                {
                    if (OutputUpdate != null)
                        OutputUpdate("Scanning: " + item);

                    // If the constructor throws, a Failed entry is recorded and the loop moves on
                    // to the next listed folder.
                    folder = new ScannedFolder(item);
                }
                catch (Exception ex)
                {
                    if (OutputUpdate != null)
                        OutputUpdate("ERROR: Failed to scan directory: " + item + " Reason: " + ex.Message);

                    Results.Add(new WipeFailure(item, Engine3.WipeResult.Failed, wipeType, "Failed to scan folder.", false, false, false));
                    continue;
                }

                // Scan errors are not thrown here; they are read back through HasError,
                // HasAccessFailed and GetError below.
                WipeHelpers.ScanFolder(folder);

                //Check for an error during the parsing process
                if (!folder.HasError())
                    scannedFolders.Add(folder);
                else
                {
                    if (OutputUpdate != null)
                        OutputUpdate("ERROR: Failed to scan directory: " + item + " Reason: " + folder.GetError().Message);

                    //Add post result
                    WipeFailure failure = new WipeFailure();
                    failure.WipeMode = wipeType;
                    failure.RemoveOnReboot = false;
                    failure.IsFile = false;
                    failure.Path = item;

                    // An access failure counts as retriable unless the path was too long. A
                    // missing directory or any other error is recorded as not retriable.
                    if (folder.HasAccessFailed())
                    {
                        failure.Reason = "Failed to access folder.";

                        if (folder.GetError() is PathTooLongException)
                        {
                            failure.IsRetriable = false;
                            failure.Result = Engine3.WipeResult.Failed_PathTooLong;
                        }
                        else
                        {
                            failure.IsRetriable = true;
                            failure.Result = Engine3.WipeResult.Failed;
                        }
                    }
                    else
                    {
                        failure.IsRetriable = false;
                        
                        if (folder.GetError() is DirectoryNotFoundException)
                        {
                            failure.Reason = "Directory not found.";
                            failure.Result = Engine3.WipeResult.Failed_DirectoryNotFound;
                        }
                        else
                        {
                            failure.Reason = "Unauthorized access to folder.";
                            failure.Result = Engine3.WipeResult.Failed_NoAccess;
                        }
                    }

                    Results.Add(failure);
                }
            }

            //Now have the scanned folders with the info we need
            folders.Clear();

            // A folder whose recursion throws only produces a warning, and files and folders found
            // before the exception stay in the lists.
            foreach (ScannedFolder info in scannedFolders)
            {
                try
                {
                    GetFilesForRecursion(info);
                }
                catch (Exception ex)
                {
                    if (OutputUpdate != null)
                        OutputUpdate("WARNING: Failed to scan all directories in: " + info.GetPath() + " Reason: " + ex.Message);
                }
            }

            // ScanCompleted fires after the lists are final and before any file is touched.
            if (ScanCompleted != null)
                ScanCompleted();

            if (OutputUpdate != null)
            {
                OutputUpdate("Total Folders: " + folders.Count);
                OutputUpdate("Total files: " + files.Count);
                OutputUpdate("Wipe type: " + WipeHelpers.GetWipeName(Definition));
            }

            // The count is taken once, after scanning. With no files the loop below never runs, so
            // there is no division by zero.
            totalFiles = files.Count;
            // Reversing puts each folder after everything beneath it, so the folder phase removes
            // children before their parents.
            folders.Reverse();
            // Sorting groups files by drive root, so the drive format and cluster size are looked
            // up again only when the root changes.
            files.Sort(); //Sort them first

            foreach (string item in files)
            {
                // Counted before the file is processed, and counted even when the file later
                // fails.
                wipedFiles++;
                string drive = null;

                try
                {
                    // An invalid path makes GetPathRoot throw. The file is then recorded as not
                    // removed and skipped without any wipe.
                    drive = Path.GetPathRoot(item);
                }
                catch (Exception ex)
                {
                    if (OutputUpdate != null)
                        OutputUpdate(string.Format("ERROR: Failed to wipe file: {0} Reason: {1}", item, ex.Message));

                    Results.Add(new WipeFailure(item, Engine3.WipeResult.Failed_FileNotRemoved, wipeType, "Failed to wipe file.", true, false, false));
                    continue;
                }

                //Give info about current file being wiped
                if (UpdateLastFileWiped != null)
                    UpdateLastFileWiped(item);

                //Find out the drive type
                if (lastDrive == null && drive != null)
                {
                    // The first file that has a root sets the current drive. Its format decides
                    // whether stream cleanup runs for the files that follow.
                    lastDrive = drive;
                    driveType = WipeHelpers.GetDriveFormat(lastDrive);

                    if (CheckDrives)
                        WipeHelpers.SetClusterSize(Wiper, WipeHelpers.GetClusterSize(lastDrive));
                }
                else if (lastDrive != drive && drive != null)
                {
                    // A different root repeats both lookups for the new drive.
                    lastDrive = drive;
                    driveType = WipeHelpers.GetDriveFormat(lastDrive);

                    if (CheckDrives)
                        WipeHelpers.SetClusterSize(Wiper, WipeHelpers.GetClusterSize(lastDrive));
                }
                else if (drive == null)
                    driveType = "N/A";

                //This function will wipe the file
                result = Wiper.WipeFile(item, Definition);

                // Progress is the share of files handled so far. For example, 3 of 4 files gives
                // (3 / 4) * 100 = 75, cast to int.
                if (ProgressUpdate != null)
                    ProgressUpdate((int)((wipedFiles / totalFiles) * 100));

                //Check to see if it failed
                if (result != Engine3.WipeResult.Success)
                {
                    // A failed wipe leaves the file in place. The file is recorded and, below, its
                    // parent folder may get one extra entry.
                    bool isAccessDenied = WipeHelpers.IsAccessDenied(result);

                    if (OutputUpdate != null)
                        OutputUpdate(string.Format("ERROR: Failed to wipe file: {0} Reason: {1}", item, WipeHelpers.GetResultText(result)));

                    Results.Add(new WipeFailure(item, result, wipeType, "Failed to wipe file.", true, false, isAccessDenied));

                    string folderName = Path.GetDirectoryName(item);

                    // The parent is marked only when it is one of the scanned folders. Marking it
                    // both records it and keeps the folder phase from trying to remove it.
                    if (!completedParents.Contains(folderName) && folders.Contains(folderName))
                    {
                        completedParents.Add(folderName);
                        Results.Add(new WipeFailure(folderName, Engine3.WipeResult.Failed_FileInUse, wipeType, "Folder contains files that failed to delete", false, false, isAccessDenied));
                    }
                }
                else
                {
                    // Streams are cleaned between the wipe and the delete. When the root was null,
                    // driveType is "N/A", which skips this step.
                    if (cleanupMode != StreamCleanupMode.None && driveType == "NTFS")
                        WipeHelpers.CleanAlternateStreams(item, this);

                    //Now need to see if the file was actually deleted
                    result = WipeHelpers.RemoveFile(item, out displayName, 3);

                    // RemoveFile reports through displayName the path the file ended up under.
                    // When that differs from item, the entry names the new path and keeps the old
                    // one in its reason.
                    if (reportDeleteErrors && result != Engine3.WipeResult.Success)
                    {
                        if (OutputUpdate != null)
                            OutputUpdate(string.Format("ERROR: Failed to delete file: {0} Reason: {1}", item, WipeHelpers.GetResultText(result)));

                        bool isAccessDenied = WipeHelpers.IsAccessDenied(result);

                        //Wiped but didnt delete
                        if (displayName == item)
                        {
                            // Unlike the wipe-failure branch, the parent is marked even if it was
                            // not scanned, so no listed folder holding it is removed.
                            Results.Add(new WipeFailure(item, result, wipeType, "Failed to remove file.", true, false, isAccessDenied));

                            string folderName = Path.GetDirectoryName(item);

                            if (!completedParents.Contains(folderName))
                            {
                                completedParents.Add(folderName);
                                Results.Add(new WipeFailure(folderName, result, wipeType, "Folder contains files that failed to delete", false, false, isAccessDenied));
                            }
                        }
                        else
                        {
                            // Here the parent comes from the new name, which may differ from the
                            // original file's folder.
                            Results.Add(new WipeFailure(displayName, result, wipeType, "Failed to remove file. Original Name: " + item, true, false, isAccessDenied));

                            string folderName = Path.GetDirectoryName(displayName);

                            if (!completedParents.Contains(folderName))
                            {
                                completedParents.Add(folderName);
                                Results.Add(new WipeFailure(folderName, result, wipeType, "Folder contains files that failed to delete", false, false, isAccessDenied));
                            }
                        }
                    }
                    else if (ReportEntryAdded != null)
                        ReportEntryAdded(item, Wiper.GetDetails().ToString());
                }

                // Checked after every file, whatever its result.
                if (StopOnError)
                {
                    IsRunning = false;

                    if (WipeCancelled != null)
                        WipeCancelled();

                    return;
                }
            }

            // FilesCompleted fires only when every file was handled without a stop.
            if (FilesCompleted != null)
                FilesCompleted();

            //When the files are finished delete the folders
            if (cleanFolders)
            {
                foreach (string item in folders)
                {
                    // Folders holding a failed file are skipped, because they were already
                    // recorded during the file phase.
                    if (!completedParents.Contains(item))
                    {
                        if (UpdateLastFileWiped != null)
                            UpdateLastFileWiped(item);

                        result = WipeHelpers.RemoveFolder(item, out displayName, true, true);

                        if (result != Engine3.WipeResult.Success)
                        {
                            bool isAccessDenied = WipeHelpers.IsAccessDenied(result);

                            // As with files, a folder left under another name is recorded under
                            // that name with the original in its reason. For a successful removal,
                            // ReportEntryAdded gets null details.
                            if (displayName == item)
                                Results.Add(new WipeFailure(item, result, wipeType, "Failed to remove folder.", false, false, isAccessDenied));
                            else
                                Results.Add(new WipeFailure(displayName, result, wipeType, "Failed to remove folder. Original Name: " + item, true, false, isAccessDenied));
                        }
                        else if (ReportEntryAdded != null)
                            ReportEntryAdded(item, null);

                        if (StopOnError)
                        {
                            IsRunning = false;

                            if (WipeCancelled != null)
                                WipeCancelled();

                            return;
                        }
                    }
                }
            }
            
            // The elapsed time covers scanning, wiping and folder removal, and is stored only on
            // this normal exit.
            this.totalTime = System.DateTime.Now.Subtract(start);       
            IsRunning = false;

            if (this.WipeCompleted != null)
                this.WipeCompleted();
        }
    }
}
