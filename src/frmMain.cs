/*
 * Runs the main window and the command-line front end. On load it settles the licence state. It
 * then either runs the command-line arguments through RunCommandLine and closes, or restores the
 * window and resets the shared WipeOptions. RunCommandLine stores flags in those options, picks a
 * wipe type, and sends each requested action through a delete or drive dialog; saved tasks
 * re-enter it with their own arguments. Two background workers check for updates and look for
 * leftover wipe folders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.WipeUi;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using KellermanSoftware.NetLoggingLibrary;
using XLDelete2.Engine3;
using XLDelete2.Tasks;

namespace XLDelete2
{
    /// <summary>
    /// The constructor hands this instance to WipeHelpers.InitializeMainWindow. The fields below
    /// are the controls and components that the handlers read and change.
    /// </summary>
    internal sealed class frmMain : Office2007RibbonForm
    {
        /// <summary>
        /// Set only in OnFormLoad, when a licence loads and its key hash is not in the listed
        /// hashes. It hides the registration bar and makes OnRegisterClick do nothing.
        /// </summary>
        private bool isRegistered;
        /// <summary>
        /// Holds the loaded licence key, or null with no licence. It is copied into the shared
        /// options only on the interactive path of OnFormLoad.
        /// </summary>
        private string licenseKey;
        /// <summary>
        /// Holds the names of tasks that RunCommandLine is expanding right now, so a task reached
        /// again through its own chain is refused. For example, A runs B and B names A: the inner A
        /// is stopped.
        /// </summary>
        private readonly List<string> runningTasks = new List<string>();
        /// <summary>
        /// Holds the Base64 SHA-1 of licenseKey, which is null when there is no key because
        /// HashString returns null for null.
        /// </summary>
        internal string licenseKeyHash;
        /// <summary>
        /// Disposed in Dispose, when disposing is true and it is not null.
        /// </summary>
        internal IContainer components;
        internal RibbonControl ribbonControl;
        internal RibbonPanel mainPanel;
        internal RibbonTabItem mainTab;
        internal ItemContainer fileItems;
        internal ItemContainer fileActions;
        internal ItemContainer wipeOptions;
        internal ButtonItem newTaskButton;
        internal ButtonItem runTaskButton;
        internal ButtonItem menuNewTaskButton;
        internal ButtonItem cleanupButton;
        internal ItemContainer toolItems;
        internal ButtonItem emptyRecycleBinButton;
        internal ButtonItem freeSpaceButton;
        internal Bar toolBar;
        internal ButtonItem checkUpdatesButton;
        internal ButtonItem updateStatusButton;
        internal RibbonBar fileBar;
        internal ButtonItem deleteFilesButton;
        internal ButtonItem deleteFolderButton;
        internal ItemContainer driveItems;
        internal ButtonItem driveWipeButton;
        internal ButtonItem purgeTableButton;
        internal RibbonBar driveBar;
        internal ButtonItem helpButton;
        internal ButtonItem aboutButton;
        internal OpenFileDialog openFileDialog;
        internal FolderBrowserDialog folderDialog;
        internal BackgroundWorker updateWorker;
        internal Office2007StartButton startButton;
        internal RibbonBar toolsBar;
        internal ButtonItem preferencesButton;
        internal ButtonItem jobsButton;
        internal ButtonItem wizardButton;
        internal RibbonPanel secondaryPanel;
        internal RibbonTabItem secondaryTab;
        internal RibbonBar registrationBar;
        internal RibbonBar supportBar;
        internal ButtonItem supportSiteButton;
        internal RibbonBar logBar;
        internal ButtonItem logButton;
        internal ButtonItem homePageButton;
        internal ButtonItem buyButton;
        internal ButtonItem registerButton;
        internal ButtonItem longPathButton;
        internal ButtonItem takeOwnershipButton;
        internal BackgroundWorker scanWorker;
        internal ButtonItem cleanerButton;
        internal StyleManager styleManager;
        internal ButtonItem privacyButton;
        internal ContextMenuBar contextMenu;
        internal ButtonItem contextDeleteButton;
        internal ButtonItem contextCleanButton;
        internal ButtonItem contextHelpButton;
        internal ButtonItem contextAboutButton;
        internal ButtonItem contextExitButton;
        internal SuperTooltip tooltip;
        internal ButtonItem taskMenuButton;
        internal ButtonItem historyButton;
        internal ButtonItem scheduleButton;
        internal ButtonItem settingsButton;
        /// <summary>
        /// Its rows are cleared by OnClearGridClick.
        /// </summary>
        internal SuperGridControl fileGrid;
        internal GridColumn pathColumn;
        internal GridColumn sizeColumn;
        internal GridColumn statusColumn;

        public frmMain()
        {
            WipeHelpers.InitializeMainWindow(this);
        }

        /// <summary>
        /// Integer division by 1024 truncates, and a result of zero is raised to 1. So 500 bytes
        /// and 1,500 bytes both give "1", and 1,536,000 bytes gives 1500, shown as "1,500" with the
        /// current culture's group separator.
        /// </summary>
        internal string FormatKilobytes(long bytes)
        {
            var kilobytes = bytes/1024L;
            if (kilobytes <= 0L) {
                kilobytes = 1L;
            }
            // Values below 10 skip the format because "0,0" has two digit placeholders and would
            // show 4 as "04".
            if (kilobytes < 10L) {
                return kilobytes.ToString();
            }
            return String.Format("{0:0,0}", kilobytes);
        }

        /// <summary>
        /// The ribbon button and the context menu entry both wipe the listed items through the same
        /// helper.
        /// </summary>
        internal void OnSecureDeleteClick(Object sender, EventArgs e)
        {
            WipeHelpers.WipeListedItems(this);
        }

        /// <summary>
        /// The ribbon and the application menu both open the new-task definition through the same
        /// helper.
        /// </summary>
        internal void OnNewTaskClick(Object sender, EventArgs e)
        {
            WipeHelpers.DefineNewTask(this);
        }

        internal void OnFormDragDrop(Object sender, DragEventArgs e)
        {
            // "FileDrop" is the DataFormats.FileDrop name; its data is the array of dropped paths,
            // which is passed on as an Array.
            const String format = "FileDrop";
            if (!e.Data.GetDataPresent(format)) {
                return;
            }
            WipeHelpers.AddDroppedPaths(this, (Array) e.Data.GetData(format));
        }

        internal void OnFormDragEnter(Object sender, DragEventArgs e)
        {
            // Copy is the effect that lets the drop happen; any other data gets None, so
            // OnFormDragDrop is not reached for it.
            if (e.Data.GetDataPresent("FileDrop")) {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        internal void OnTaskMenuClick(Object sender, EventArgs e)
        {
            WipeHelpers.ShowTaskMenu(this);
        }

        internal void OnContextDeleteClick(Object sender, EventArgs e)
        {
            WipeHelpers.WipeListedItems(this);
        }

        internal void OnMenuNewTaskClick(Object sender, EventArgs e)
        {
            WipeHelpers.DefineNewTask(this);
        }

        internal void OnClearGridClick(Object sender, EventArgs e)
        {
            // Only the grid rows are removed.
            fileGrid.PrimaryGrid.Rows.Clear();
        }

        internal void OnCheckUpdatesClick(Object sender, EventArgs e)
        {
            WipeHelpers.StartUpdateCheck(this);
        }

        /// <summary>
        /// args holds the arguments without the program path. A task switch takes over: the task's
        /// stored arguments run in a nested call and other switches here are ignored. Otherwise
        /// each recognised action switch present runs in the order below, and usage is shown when
        /// none did.
        /// </summary>
        private void RunCommandLine(String[] args)
        {
            var options = WipeHelpers.GetRegistration();
            var consoleMode = WipeHelpers.HasConsole();
            var arguments = new TaskArguments(args);
            // The argument definitions are registered before parsing, so Parse knows which
            // switches exist.
            WipeHelpers.RegisterArguments(ArgumentsRegistry.TaskArgumentSet, arguments);
            try {
                // A parse error shows usage with the parser's message and returns before any
                // option is set.
                arguments.Parse();
            } catch (Exception ex) {
                WipeHelpers.ShowUsage(this, "Error parsing task arguments:\n" + ex.Message + "\n\n", consoleMode);
                return;
            }
            if (arguments.ContainsKey("task")) {
                var taskName = arguments["task"].ToString();
                // A task that names itself, directly or through another task, is not run again.
                if (runningTasks.Contains(taskName)) {
                    WipeHelpers.ShowUsage(this, "The specified task runs itself.", consoleMode);
                    return;
                }
                // With prompt, the task runs only after a Yes; any other answer ends the call
                // without a message.
                if (arguments.ContainsKey("prompt")) {
                    var runResult = TaskDialog.Show("Confirm", eTaskDialogIcon.Exclamation, "Run Task", String.Format("Run the task named: {0}?", taskName), eTaskDialogButton.Yes | eTaskDialogButton.No, eTaskDialogBackgroundColor.Default);
                    if (runResult != eTaskDialogResult.Yes) {
                        return;
                    }
                }
                // Tasks.xml sits in the same folder under the common application data folder as
                // License.lic. With no file there, there is nothing to look up.
                var tasksPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), String.Format("XL Delete{0}Tasks.xml", Path.DirectorySeparatorChar));
                if (!File.Exists(tasksPath)) {
                    WipeHelpers.ShowUsage(this, "There are no tasks defined.", consoleMode);
                    return;
                }
                var taskManager = TaskManager.LoadTasks(tasksPath);
                if (taskManager.ContainsTask(taskName)) {
                    var task = taskManager.GetTask(taskName);
                    // A stored command keeps one argument per line, so splitting on newlines
                    // rebuilds the args array: a command of three lines gives three arguments.
                    var taskArgs = task.Command.Split('\n');
                    // This is a recursive call. The running task's name is kept in runningTasks
                    // until it returns, so a task that names itself stops at the check above.
                    runningTasks.Add(taskName);
                    try {
                        RunCommandLine(taskArgs);
                    } finally {
                        runningTasks.Remove(taskName);
                    }
                    return;
                }
                // A name not found in the task file is reported through usage.
                WipeHelpers.ShowUsage(this, "The specified task does not exist.", consoleMode);
                return;
            }

            // Options are set from switches before any dialogs appear, because the checks below
            // read them back. GetNoDialog gates TaskDialogs, GetVerbose gates console output, and
            // GetNoWarn gates the verification step.
            options.SetConsoleMode(consoleMode);
            options.SetNoWarn(arguments.ContainsKey("nowarn"));
            options.SetNoDialog(arguments.ContainsKey("nodialog"));
            options.SetVerbose(arguments.ContainsKey("verbose") && consoleMode);
            options.SetIgnoreFailed(arguments.ContainsKey("ignorefailed"));
            options.SetAutoClose(arguments.ContainsKey("autoclose"));
            var handled = false;
            // help shows usage but does not return. Other switches on the same line still run, and
            // because handled is set, usage is not shown again at the end.
            if (arguments.ContainsKey("help")) {
                WipeHelpers.ShowUsage(this, null, consoleMode);
                handled = true;
            }
            // A negative saved WipeType falls back to DoD3. The saved custom wipe name is carried
            // along either way.
            var savedWipeType = XLDelete2.Properties.Settings.Default.WipeType;
            var wipeType = (savedWipeType >= 0) ? (WipeTypes) savedWipeType : WipeTypes.DoD3;
            var customWipe = XLDelete2.Properties.Settings.Default.CustomWipe;
            if (arguments.ContainsKey("wtype")) {
                // Only the upper bound is checked against PassNames: with its 13 names, 12 is the
                // highest index accepted and 13 is refused.
                var wipeIndex = Convert.ToInt32(arguments["wtype"]);
                if (wipeIndex > WipeMethodTable.PassNames.Length - 1) {
                    if (options.GetVerbose()) {
                        Console.WriteLine("Invalid wipe type specified.");
                    }
                    if (!options.GetNoDialog()) {
                        TaskDialog.Show("Invalid Wipe Type", eTaskDialogIcon.Information2, "Invalid wipe type specified.", "Please check the wipe type command line option and try again.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    }
                    return;
                }
                // A built-in type from the switch clears the saved custom wipe, so the custom wipe
                // cannot override this choice.
                customWipe = String.Empty;
                wipeType = (WipeTypes) wipeIndex;
            }
            // custom is read after wtype, so when both are given the custom wipe wins.
            if (arguments.ContainsKey("custom")) {
                var customName = arguments["custom"].ToString();
                if (!WipeHelpers.CustomWipeExists(customName)) {
                    if (options.GetVerbose()) {
                        Console.WriteLine("Invalid custom wipe type specified.");
                    }
                    if (!options.GetNoDialog()) {
                        TaskDialog.Show("Invalid Wipe Type", eTaskDialogIcon.Information2, "Invalid custom wipe type specified.", "Please verify that the custom wipe type exists and try again.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    }
                    return;
                }
                customWipe = customName;
                wipeType = WipeTypes.Custom;
            }

            // Any of the three list switches feeds one combined list of files and folders for a
            // single delete dialog.
            if (arguments.ContainsKey("files") || arguments.ContainsKey("cleandir") || arguments.ContainsKey("filelist")) {
                var files = new List<string>();
                var folders = new List<string>();
                // cleandir adds the files and subfolders directly inside each directory, not the
                // directory itself, so the directory remains afterwards. One missing directory
                // aborts the whole command.
                if (arguments.ContainsKey("cleandir")) {
                    foreach (var current in (List<string>) arguments["cleandir"]) {
                        if (!Directory.Exists(current)) {
                            if (options.GetVerbose()) {
                                Console.WriteLine("Invalid path specified.");
                            }
                            if (!options.GetNoDialog()) {
                                TaskDialog.Show("Invalid Path", eTaskDialogIcon.Stop, "Invalid path specified.", "Please check the command line option and try again.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                            }
                            return;
                        }
                        files.AddRange(Directory.GetFiles(current));
                        folders.AddRange(Directory.GetDirectories(current));
                    }
                }
                // Each entry is classed by Directory.Exists: directories go to folders, and
                // anything else, including paths that do not exist, goes to files. Entries already
                // present are skipped.
                if (arguments.ContainsKey("files")) {
                    var fileArgs = (List<string>) arguments["files"];
                    foreach (var path in fileArgs) {
                        if (Directory.Exists(path)) {
                            if (!folders.Contains(path)) {
                                folders.Add(path);
                            }
                        }
                        else if (!files.Contains(path)) {
                            files.Add(path);
                        }
                    }
                }
                // Each list file holds one path per line, classed the same way. A read error ends
                // the command and discards whatever was gathered.
                if (arguments.ContainsKey("filelist")) {
                    var fileLists = (List<string>) arguments["filelist"];
                    try {
                        foreach (var listPath in fileLists) {
                            foreach (var line in File.ReadAllLines(listPath)) {
                                if (Directory.Exists(line)) {
                                    if (!folders.Contains(line)) {
                                        folders.Add(line);
                                    }
                                }
                                else if (!files.Contains(line)) {
                                    files.Add(line);
                                }
                            }
                        }
                    } catch (Exception ex) {
                        if (options.GetVerbose()) {
                            Console.WriteLine("An error occurred while accessing the file list.");
                        }
                        if (!options.GetNoDialog()) {
                            TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to access the file list.", String.Format("An error occurred while accessing the file list. Details: {0}", ex.Message), eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                        }
                        return;
                    }
                }

                // The verify dialog appears only when neither nowarn nor nodialog is set.
                var cancelled = false;
                if (!options.GetNoWarn() && !options.GetNoDialog()) {
                    var frmVerify = new frmVerify(files, folders, wipeType, customWipe);
                    // Any result other than OK cancels the wipe. The wipe type is still read back
                    // below, but it is not used once cancelled.
                    if (frmVerify.ShowDialog() != DialogResult.OK) {
                        cancelled = true;
                    }
                    // The user may change the method in the verify dialog, so its choice replaces
                    // the one from the switches.
                    wipeType = frmVerify.GetWipeType();
                    customWipe = frmVerify.GetCustomWipe();
                }

                if (!cancelled) {
                    // The dialog is modal, so the method goes on only after it closes.
                    var frmDeleteDialog = new frmDeleteDialog(files, folders, wipeType, customWipe);
                    frmDeleteDialog.ShowDialog(this);
                }
                // Marked as handled even when the user cancelled, so usage is not shown.
                handled = true;
            }
            if (arguments.ContainsKey("recycler")) {
                var recycleFiles = new List<string>();
                var recycleFolders = new List<string>();
                // Failure to find the bin's folders ends the command. The dialog and console
                // messages follow nodialog and verbose.
                if (!RecycleBinFinder.GetRecycleBinFolders(out recycleFiles, out recycleFolders)) {
                    if (!options.GetNoDialog()) {
                        TaskDialog.Show("Recycle Bin Error", eTaskDialogIcon.Stop, "An error occurred while accessing the Recycle Bin.", "Failed to retrieve the paths to the Recycle Bin folders.  Your account may not have all the necessary permissions.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    }
                    if (options.GetVerbose()) {
                        Console.WriteLine("An error occurred while accessing the Recycle Bin.");
                    }
                    return;
                }
                // An empty bin ends the command with a note rather than opening a delete dialog.
                if (recycleFiles.Count == 0 && recycleFolders.Count == 0) {
                    if (!options.GetNoDialog()) {
                        TaskDialog.Show("Recycle Bin", eTaskDialogIcon.Information2, "The Recycle Bin is empty.", "There is nothing to delete.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    }
                    if (options.GetVerbose()) {
                        Console.WriteLine("The Recycle Bin is empty.");
                    }
                    return;
                }
                var recycleCancelled = false;
                // Without nowarn or nodialog the user must answer Yes before anything is wiped.
                if (!options.GetNoWarn() && !options.GetNoDialog()) {
                    var confirmResult = TaskDialog.Show("Confirm Deletion", eTaskDialogIcon.Exclamation, "Secure delete the Recycle Bin", "Are you sure you want to permanently delete the items in the Recycle Bin?", eTaskDialogButton.Yes | eTaskDialogButton.No, eTaskDialogBackgroundColor.Default);
                    if (confirmResult != eTaskDialogResult.Yes) {
                        recycleCancelled = true;
                    }
                }
                if (!recycleCancelled) {
                    var recycleDialog = new frmDeleteDialog(recycleFiles, recycleFolders, wipeType, customWipe);
                    recycleDialog.ShowDialog(this);
                    // WipeCompleted is a flag on the recycle bin delete dialog. Only when it is set
                    // does the post-delete step run with an empty string argument.
                    if (recycleDialog.WipeCompleted()) {
                        WipeHelpers.EmptyRecycleBin(String.Empty);
                    }
                }
                handled = true;
            }

            // DriveInfo throws on a name it cannot parse, which lands in the catch below. Only
            // fixed and removable drives pass the check.
            if (arguments.ContainsKey("freespace")) {
                var freeSpaceDrive = arguments["freespace"].ToString();
                try {
                    var driveInfo = new DriveInfo(freeSpaceDrive);
                    if (driveInfo.DriveType != DriveType.Fixed && driveInfo.DriveType != DriveType.Removable) {
                        if (options.GetVerbose()) {
                            Console.WriteLine("Specified drive must be a fixed or removable drive.");
                        }
                        if (!options.GetNoDialog()) {
                            TaskDialog.Show("Invalid Drive", eTaskDialogIcon.Information2, "Invalid drive specified.", "The specified drive must be a fixed or removable drive.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                        }
                        return;
                    }
                } catch (Exception ex) {
                    if (options.GetVerbose()) {
                        Console.WriteLine("Invalid drive specified.");
                    }
                    if (!options.GetNoDialog()) {
                        TaskDialog.Show("Error", eTaskDialogIcon.Stop, "An error occurred while attempting to wipe the free space.", ex.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    }
                    return;
                }
                // The drive form is shown without blocking, then the free-space wipe is started on
                // it.
                var frmDrive = new frmDrive(wipeType, customWipe);
                frmDrive.Show();
                WipeHelpers.StartFreeSpaceWipe(frmDrive, freeSpaceDrive);
                handled = true;
            }
            // Makes the same drive checks as freespace and also requires NTFS. Reading DriveFormat
            // can throw for a drive that is not ready, which the catch reports.
            if (arguments.ContainsKey("ftpurge")) {
                var purgeDrive = arguments["ftpurge"].ToString();
                try {
                    var driveInfo = new DriveInfo(purgeDrive);
                    if (driveInfo.DriveType != DriveType.Fixed && driveInfo.DriveType != DriveType.Removable) {
                        if (options.GetVerbose()) {
                            Console.WriteLine("Specified drive must be a fixed or removable drive.");
                        }
                        if (!options.GetNoDialog()) {
                            TaskDialog.Show("Invalid Drive", eTaskDialogIcon.Information2, "Invalid drive specified.", "The specified drive must be a fixed or removable drive.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                        }
                        return;
                    }
                    if (!String.Equals(driveInfo.DriveFormat, "NTFS")) {
                        if (options.GetVerbose()) {
                            Console.WriteLine("Specified drive is not formatted using NTFS.");
                        }
                        if (!options.GetNoDialog()) {
                            TaskDialog.Show("Invalid Drive", eTaskDialogIcon.Information2, "Invalid drive specified.", "The specified drive is not formatted using NTFS.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                        }
                        return;
                    }
                } catch (Exception ex) {
                    if (options.GetVerbose()) {
                        Console.WriteLine("Invalid drive specified.");
                    }
                    if (!options.GetNoDialog()) {
                        TaskDialog.Show("Error", eTaskDialogIcon.Stop, "An error occurred while attempting to purge the file table.", ex.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    }
                    return;
                }
                var purgeForm = new frmDrive(wipeType, customWipe);
                purgeForm.Show();
                WipeHelpers.StartFileTablePurge(purgeForm, purgeDrive);
                handled = true;
            }
            // The cleaner gathers items per switch. The helpers take their two lists in differing
            // orders, so match each signature when adding one.
            if (arguments.ContainsKey("cleaner")) {
                var cleanFiles = new List<string>();
                var cleanFolders = new List<string>();
                var historyFiles = new List<string>();
                if (arguments.ContainsKey("ietemp")) {
                    WipeHelpers.AddIETempFiles(cleanFolders, cleanFiles);
                }
                if (arguments.ContainsKey("iehistory")) {
                    WipeHelpers.AddIEHistory(cleanFiles, cleanFolders);
                }
                if (arguments.ContainsKey("iecookies")) {
                    WipeHelpers.AddIECookies(cleanFolders, cleanFiles);
                }
                if (arguments.ContainsKey("ieindex")) {
                    WipeHelpers.AddIEIndexFiles(cleanFiles);
                }
                if (arguments.ContainsKey("gchistory")) {
                    WipeHelpers.AddChromeHistory(cleanFiles, cleanFolders);
                }
                if (arguments.ContainsKey("gctemp")) {
                    WipeHelpers.AddChromeTempFiles(cleanFiles, cleanFolders);
                }
                if (arguments.ContainsKey("gccookies")) {
                    WipeHelpers.AddChromeCookies(cleanFiles, cleanFolders);
                }
                if (arguments.ContainsKey("ashistory")) {
                    WipeHelpers.AddSafariHistory(cleanFiles, cleanFolders);
                }
                if (arguments.ContainsKey("astemp")) {
                    WipeHelpers.AddSafariTempFiles(cleanFiles);
                }
                if (arguments.ContainsKey("ascookies")) {
                    WipeHelpers.AddSafariCookies(cleanFiles);
                }
                if (arguments.ContainsKey("fftemp")) {
                    WipeHelpers.AddFirefoxTempFiles(cleanFiles, cleanFolders);
                }
                if (arguments.ContainsKey("ffcookies")) {
                    WipeHelpers.AddFirefoxCookies(cleanFiles);
                }
                // ffhistory also collects history databases into their own list, which the dialog
                // receives apart from cleanFiles.
                if (arguments.ContainsKey("ffhistory")) {
                    WipeHelpers.AddFirefoxHistory(cleanFiles);
                    WipeHelpers.AddFirefoxHistoryDatabases(historyFiles);
                }
                if (arguments.ContainsKey("usertemp")) {
                    WipeHelpers.AddUserTempFiles(cleanFolders, cleanFiles);
                }
                if (arguments.ContainsKey("systemp")) {
                    WipeHelpers.AddSystemTempFiles(cleanFolders, cleanFiles);
                }
                // Only cleanFiles and cleanFolders count here, so history databases alone end the
                // command as nothing found.
                if (cleanFiles.Count == 0 && cleanFolders.Count == 0) {
                    if (options.GetVerbose()) {
                        Console.WriteLine("No files found.");
                    }
                    if (!options.GetNoDialog()) {
                        TaskDialog.Show("Nothing Found", eTaskDialogIcon.Information2, "No files found.", "There are no files that need to be cleaned.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    }
                    return;
                }
                var cleanerDialog = new frmDeleteDialog(cleanFiles, cleanFolders, wipeType, customWipe);
                cleanerDialog.SetHistoryFiles(historyFiles);
                // historyCopies runs parallel to historyFiles. Each database gets a temp file path
                // when its copy worked, or an empty string otherwise, so the indexes still match.
                var historyCopies = new List<string>();
                if (historyFiles.Count > 0) {
                    foreach (var historyFile in historyFiles) {
                        var tempFileName = Path.GetTempFileName();
                        if (WipeHelpers.CopyFile(tempFileName, historyFile)) {
                            historyCopies.Add(tempFileName);
                        }
                        else {
                            historyCopies.Add(string.Empty);
                        }
                    }
                }
                cleanerDialog.SetHistoryCopies(historyCopies);
                // IE history and clipboard clearing reach the dialog as flags, not as entries in
                // the lists.
                cleanerDialog.SetClearIEHistory(arguments.ContainsKey("iehistory"));
                cleanerDialog.SetClearClipboard(arguments.ContainsKey("clipboard"));
                cleanerDialog.SetCleanerRun(true);
                cleanerDialog.ShowDialog(this);
                handled = true;
            }

            // ff acts only when the FailedFiles setting is true. It gathers the XLDelete.Temp
            // folder at the root of each fixed drive and leaves the file list empty.
            if (arguments.ContainsKey("ff")) {
                if (XLDelete2.Properties.Settings.Default.FailedFiles) {
                    var failedFiles = new List<string>();
                    var failedFolders = new List<string>();
                    foreach (var drive in DriveInfo.GetDrives()) {
                        if (drive.DriveType == DriveType.Fixed) {
                            var tempFolder = Path.Combine(drive.RootDirectory.FullName, "XLDelete.Temp");
                            if (Directory.Exists(tempFolder)) {
                                failedFolders.Add(tempFolder);
                            }
                        }
                    }
                    // IgnoreFailed is forced on for this run. The wipe type and custom wipe come
                    // from the FailedFiles settings, not from the switches.
                    options.SetIgnoreFailed(true);
                    var failedDialog = new frmDeleteDialog(failedFiles, failedFolders, ((WipeTypes) XLDelete2.Properties.Settings.Default.FailedFilesWipeType), XLDelete2.Properties.Settings.Default.FailedFilesCustom);
                    failedDialog.ShowDialog(this);
                    // The flag is cleared and saved after the dialog closes, whatever the outcome.
                    // A save error is logged and shown without stopping the method.
                    XLDelete2.Properties.Settings.Default.FailedFiles = false;
                    try {
                        XLDelete2.Properties.Settings.Default.Save();
                    } catch (Exception ex) {
                        Log.LogException(ex);
                        TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to save settings file.", ex.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    }
                    handled = true;
                }else {
                    if (options.GetVerbose()) {
                        Console.WriteLine("No failed files detected.");
                    }
                    if (!options.GetNoDialog()) {
                        TaskDialog.Show("Failed Files", eTaskDialogIcon.Information2, "No failed files detected.", "There are no files that need to be removed.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    }
                    return;
                }
            }
            // Usage appears only when no action ran; the early returns above never reach it.
            if(!handled){
                WipeHelpers.ShowUsage(this, "Invalid task arguments specified.", consoleMode);
            }
        }
        
        /// <summary>
        /// Runs in a fixed order: licence state first, then either the command-line path, which
        /// closes the form, or restoring the interactive window.
        /// </summary>
        internal void OnFormLoad(Object sender, EventArgs e)
        {
            // The encoded text, its password and its key are passed as given. The result goes only
            // to LoadLicense, together with the licence file path under the common application
            // data folder.
            var licenseData = WipeHelpers.DecryptResource("arplSvOK2SEfRVfgmuCqoH+4ksLgZwOeKBYiG9SrgDDkvWgNKI29qAb/8tUS2gzvbdA3Akxm+unm+LNCwsQ2EuCoFVSF8PdaEBzGFzR9bPmIO/Vx6ZiqvT6Ba8m1xcNkSG0yHSdCmT7k5i8gTFB+ZboLJLH0lz6LhyqbWA958DnSepStor+idCn90ovhLxqW4Iuxv5xkE/u5K+jyfnPaRLIhLCwxHQD0M9vj8Z3rfw9VmsjWAdsxfyaBqtsMRApJuCR7WZLSfiqL6Y0Vi0rkP8Ao0Gr3Jyx09r0+921uu4f6gr+D109wiqVNgg+Mxk17YtOivGuCLNdbWhWIpD1v4w6Au3u9BgG/JwA8PsTHKyJrrzV6apSqDmnLJ6+rHpjaxILNMxp3sxYxjf/mgGl0FAiLDKeeUTpGPNVA8SkRf21Om2G97LeEUnNk2mk7b33aK01usOrauLPXCW52W1p54JE7ijMSMsAJ61Lhv0fa9Gr5c7NciL02kfCVmTUIDzcneuEzPeQQjWsJx+deGbiAY7O6beO4oJNDZTjuaQc1VHs4BSFNdKdui3Kk+vb1GtNHNirtFrwe/K4M411+CynCU5F95YITcylhs8RYvlop8g2XAc6TxmQW1ozIYfJNR0RrG3PdA010Bo8B37iIx/JUS4VWT6WOj7QQCA5pNhVLwf1SkqBK0fN5mTySKvDwq1IAmtRk5ZUw3D0vzGuWPUSQPcN72ZCyLXgCWLzvCcq016hh0sAlfAhmHJx6OOxI+BBoDMmcfdABkQwoBkCI2iLvH/fjthEZoR8QMrs3xf9SwMwzZrNtUtOkKr+3tUdDsqj8+jpvJrqrTE6qOL/D15pj82xuBCeOB5OYQko8Tuiy6EmjYrChrGRt3gnrSiK6c1jfIRVKPahCOTpcqGcpMpndfIRG//bn1urJweaHIaH+3VSLwqvWasLBam7+c3kqklwOeofTsd/upx1kZGS6nam5wvXv9y2RqqLwI/3qRGk+fZvuo4xsSkBiZ9hsViotgxcUxMv3fsuW2Ptch2Oj8Ua80h3atsjjvQFqu6knqGo22xlM0Ec4X5wQAQ78eTFhv5SEatQsaSG5IMmhrVAAJ3Mn/yj5z2nsmDMT0Q4KaAyPbg370RZYNtuM/MpC5ds8AcDj4XBUOKRGu/PF+NRgciL7j+xDOZ5kNSWJ3sIticmm3MmD9wTx/Vr3nkzSMpEe0molToN9s9aBWIZdPjnPbhZCpjEtQaYUGoXUyT1v5E7v3K7CGqq5wbcCYGqw+I/ctrTUJn1Qcjk4v3C9mB3GmLuRTgNxcoxufrRDjiDyVfUT/a+nYcerSo/htrQfXou1W6ws7vhz/AoE2CMNok3nKFyOf/u0hL8XHngCcMYJja/Vxdgqb8nOz+2Uq8mt2KjUB4/uP1G9lyoy4w5tXGtHllr2v5XwPBKJfTkFr8Dq2sqsIsAEi6aqP6UTO7sOx/A/GyNUN3I6av1TLbM8Mn227L+S+d3CleDhW67w7MlVhEOjGYbtz4+jWn9i4foBWOaoegb+Fq3APmi2qgCo6hGfURYOe4+I9WOINrMCTSKFdpsV3bSH4dIhHzbimfbG++F0RS4vVQwjq7jC8i58ncpvnYCFLj3ajpnyblkUsJiGCw0+0q8Oct3raGxz/tfo7ntanmugZSBzLLGd/FZQ0NS2vPuclEdtGnb4fowxeS/3VQEcv5BenhnN6GsbmVTysSMUsNPgd1YSzaKXikoBVmF7Dtndp36P7CJSOPop7TAhuFOR1rQV/n7eOTPW/oBisraMpoGlIFAfXh0qnHp+3uO8msXglj+p5SDSffhcCvxG8jOboWjggQTh30YtfKA1uk+yf51hegDGPFc6u9P5f5Z54PJEOb==", "Delete Resources:", ResourceIds.ResourceKey.LicenseData);
            var licensePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), String.Format("XL Delete{0}License.lic", Path.DirectorySeparatorChar));
            var licenseContext = new LicenseContext();
            var license = WipeHelpers.LoadLicense(licenseData, licensePath, licenseContext);
            // When no licence object is returned, isRegistered stays false.
            if (license != null)
            {
                // The second resource is split on commas into Base64 SHA-1 hashes, and the form
                // counts as registered only when the key's hash is not among them.
                var keyList = WipeHelpers.DecryptResource("aJOak5ePdcK9XJr5bv/eM8tSd1a/+2cPGaqvjqZ9SJap6x8nnH3m3a9H4C6tDKa1JFRid4qJUFeTWirA+qxd3ugpjbJnso+9PxtMZkMz8Wvo1rbRKIU0+rLYKlOHuZW2RH25xPcqyV/6TvUog1mxcsVkukN+d5z8qgTyukbdsAzmLkjpRMxOQbCZukKgrC0CY2hP9Z8bTYAuL0gYGs7B9ipgZ05gO4xnCAgDa18t8r9IVNDTa5+xfZMz4Ng//6SHJ6lS7Qf/abDKpoimSGBRK8MjXrc1gC/JCoezEXEUrHGAjmN406sfkI5SIKRB0r5EoyHxhSJu0dp3m7ngJqlzHKKW3ka/rnSq9tD28UMeoswI3EQrJkmIbv7LbnFMvGZNo7pcdNSMLHTfhCfHXUkWAkjo4ua5hPXC42OUW3zldzbnOiJiGdyvvgZ/jFz4dEr57XPjTGGWDLsHwWxrUGip5nf/RbbLFJk7yz0u07lSb5AVC/ktQfMar5gzx9bHI72xBdqkPiVqE2bbOuyaplrqq6+Q9lO/DIyz3dGaIyJ53KhZc2KWdutjDPRPfUTttOBi40UC5XLDmc5x9mEDeg5vzXY/+ZI6fkzfkjZoOqNY3zqy3Lydj3fHdvZ7ws/RimCBCIphpnJ66s4LNyfWJwgaeg57MRU5g9SwN1QSn1f4fDkkuQk/gAps1LW1Kke9/MJS+X9gzROa2modGGlF62vVvaiixo8scwA2e+KstkZ1XRj/4nTWaaWjWfhbo9yI6tLhW4aMk93x5OTgS3yYyuXhl4KKBybjP8TRP72x2AQ16m/40H4PIeGH0vgKEQn8BIwq6toiSVrKOwaBq00BoMHw4g==", "dxlpl", ResourceIds.ResourceKey.BlockedKeys);
                var strArrays = keyList.Split(',');
                licenseKey = license.LicenseKey;
                licenseKeyHash = WipeHelpers.HashString(licenseKey);
                if (strArrays.Length > 0 && Array.IndexOf<string>(strArrays, WipeHelpers.HashString(license.LicenseKey)) < 0) {
                    isRegistered = true;
                }
                else {
                    // A listed key gets an error dialog kept on top, then Application.Exit is
                    // called, with isRegistered left false.
                    TaskDialog.Show(new TaskDialogInfo("Error", eTaskDialogIcon.Stop, "Error: 211", "Please contact support for help.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default)
                    {
                        TopMost=true
                    });
                    Application.Exit();
                }
            }
            // A registered form hides the registration bar; otherwise the title gets an
            // Unregistered suffix.
            if (isRegistered) {
                registrationBar.Visible=false;
            }
            else {
                Text=(Text+" - Unregistered");
            }

            var commandLine = Environment.GetCommandLineArgs();
            // GetCommandLineArgs puts the program path at index 0, so the copy starts at 1 and
            // takes Length - 1 entries: four entries give three arguments.
            if (commandLine.Length > 1) {
                Hide();
                var taskArgs = new String[commandLine.Length - 2 + 1];
                Array.Copy(commandLine, 1, taskArgs, 0, taskArgs.Length);
                // The window is hidden during the run and closed after it. Returning here also
                // skips storing the licence key in the shared options below.
                RunCommandLine(taskArgs);
                Close();
                return;
            }
            // The interactive start resets every flag to false, so dialogs, warnings and failure
            // checks take their normal course.
            var options = WipeHelpers.GetRegistration();
            options.SetConsoleMode(false);
            options.SetNoDialog(false);
            options.SetNoWarn(false);
            options.SetVerbose(false);
            options.SetIgnoreFailed(false);
            options.SetAutoClose(false);
            WipeHelpers.ShowDefaultWipeType(this);
            if (XLDelete2.Properties.Settings.Default.Maximized) {
                WindowState = FormWindowState.Maximized;
            }
            else {
                Size = XLDelete2.Properties.Settings.Default.LastSize;
                // A saved point of (0, 0) means none was kept, so the window is centred on the
                // primary monitor. For example, 1920x1080 with an 800x600 window gives (560, 240).
                if (XLDelete2.Properties.Settings.Default.LastPoint == new Point(0, 0)) {
                    Location = new Point((SystemInformation.PrimaryMonitorSize.Width / 2) - (Width / 2), (SystemInformation.PrimaryMonitorSize.Height / 2) - (Height / 2));
                }
                else {
                    var lastPoint = XLDelete2.Properties.Settings.Default.LastPoint;
                    // A point off the primary monitor resets the location only when there is one
                    // monitor; with more, it may lie on another one.
                    if ((lastPoint.X > SystemInformation.PrimaryMonitorSize.Width || lastPoint.Y > SystemInformation.PrimaryMonitorSize.Height || lastPoint.X < 0 || lastPoint.Y < 0) && SystemInformation.MonitorCount == 1) {
                        lastPoint=new Point(0, 0);
                    }
                    Location = lastPoint;
                }
            }
            // The key and its hash are stored last, in the shared options where GetKey and
            // method_14 read them back.
            WipeHelpers.GetRegistration().method_13(licenseKey);
            WipeHelpers.GetRegistration().method_15(licenseKeyHash);
        }

        internal void OnFormShown(Object sender, EventArgs e)
        {
            // The task menu is built and the temp-folder scan started after the form appears, so
            // its dialogs have a visible owner.
            WipeHelpers.BuildTaskMenu(this);
            WipeHelpers.StartTempFileScan(this);
            // The update check needs both the AutoUpdate setting and an available network.
            if(XLDelete2.Properties.Settings.Default.AutoUpdate && SystemInformation.Network) {
                // On the first run the user is asked once. No turns AutoUpdate off in memory, and
                // OnFormClosing saves that along with FirstRun set to false.
                if (XLDelete2.Properties.Settings.Default.FirstRun) {
                    var enableResult = TaskDialog.Show(new TaskDialogInfo("Update Check", eTaskDialogIcon.CheckMark2, "Enable update checks:", "XL Delete can automatically check for new updates.\nDo you want to enable this feature now?\n\nNOTE: You can change automatically checking for updates in the settings dialog.", eTaskDialogButton.Yes | eTaskDialogButton.No, eTaskDialogBackgroundColor.Default)
                    {
                        TopMost=true
                    });
                    if (enableResult != eTaskDialogResult.Yes) {
                        XLDelete2.Properties.Settings.Default.AutoUpdate=false;
                        return;
                    }
                }
                WipeHelpers.StartWeeklyUpdateCheck(this);
            }
        }

        internal void OnTaskItemClick(Object sender, EventArgs e)
        {
            // The menu item's Tag holds its SimpleTask. This entry is not recorded in
            // runningTasks, so a task that names itself runs once more, nested, before the check
            // stops it.
            var task = (SimpleTask) ((ButtonItem) sender).Tag;
            var taskArgs = task.Command.Split('\n');
            RunCommandLine(taskArgs);
        }

        internal void OnFormClosing(Object sender, FormClosingEventArgs e)
        {
            // Size and location are kept only for a normal window, so after a maximised session
            // the last normal bounds stay saved.
            if (WindowState == FormWindowState.Maximized){
                XLDelete2.Properties.Settings.Default.Maximized = true;
            }
            else {
                XLDelete2.Properties.Settings.Default.Maximized = false;
                XLDelete2.Properties.Settings.Default.LastSize = Size;
                XLDelete2.Properties.Settings.Default.LastPoint = Location;
            }
            // FirstRun is cleared on every close, so the first-run update question comes only
            // before the first close.
            XLDelete2.Properties.Settings.Default.FirstRun = false;
            try {
                // A save failure is logged and shown, but closing goes on.
                XLDelete2.Properties.Settings.Default.Save();
            } catch (Exception ex) {
                Log.LogException(ex);
                TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to save settings file.", ex.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
            }
        }

        internal void OnAddFolderClick(Object sender, EventArgs e)
        {
            WipeHelpers.AddFolderToList(this);
        }

        internal void OnStatusClick(Object sender, EventArgs e)
        {
            WipeHelpers.OpenHomePageIfUpdateFound(this);
        }

        internal void CheckForUpdatesWork(Object sender, DoWorkEventArgs e)
        {
            try {
                // Runs on the update worker's thread. Any exception becomes a plain string result,
                // which the completed handler treats as a failed check. The product name, "123",
                // the update URL and the version are passed as given.
                var status = WipeHelpers.CheckForUpdate(Application.ProductName, "123", XLDelete2.Properties.Settings.Default.UpdateURL, Application.ProductVersion);
                e.Result = status;
            } catch (Exception ex) {
                Log.LogException(ex);
                e.Result = "Unable to check for updates at this time.";
            }
        }

        internal void CheckForUpdatesCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked first because reading Result when Error is set throws.
            if (e.Error != null) {
                Log.Error(e.Error.Message);
                updateStatusButton.Text = "Unable to check for updates at this time.";
                return;
            }
            // Catches the string from the worker's catch block, or a result of any other type.
            if (!(e.Result is UpdateCheck.UpdateStatus)) {
                updateStatusButton.Text = "Unable to check for updates at this time.";
                return;
            }
            var status = (UpdateCheck.UpdateStatus) e.Result;
            switch (status) {
                case UpdateCheck.UpdateStatus.UpToDate:
                    updateStatusButton.Text = "Your version is up to date.";
                    break;
                case UpdateCheck.UpdateStatus.UpdateFound:
                    updateStatusButton.Text = "An update has been found.";
                    // Besides the status text, the helper is given the form to announce the
                    // update.
                    WipeHelpers.ShowUpdateFound(this);
                    break;
                default:
                    updateStatusButton.Text = "Unable to check for updates at this time.";
                    break;
            }
            // The last-update date is saved for any status other than Failed.
            if (status != UpdateCheck.UpdateStatus.Failed) {
                // LastUpdate changes only in memory here; it is written when the settings are
                // saved on close.
                XLDelete2.Properties.Settings.Default.LastUpdate = DateTime.Today;
            }
        }

        internal void OnRegistrationClick(Object sender, EventArgs e)
        {
            WipeHelpers.ShowRegistration(this);
        }

        internal void OnSupportClick(Object sender, EventArgs e)
        {
            WipeHelpers.OpenSupportSite(this);
        }

        internal void OnDriveWipeClick(Object sender, EventArgs e)
        {
            // The saved WipeType is cast directly, without the DoD3 fallback that RunCommandLine
            // applies to a negative value.
            var frmDrive = new frmDrive((WipeTypes) XLDelete2.Properties.Settings.Default.WipeType, XLDelete2.Properties.Settings.Default.CustomWipe);
            frmDrive.ShowDialog(this);
        }

        internal void OnExitClick(Object sender, EventArgs e)
        {
            WipeHelpers.CloseMainWindow(this);
        }

        internal void OnCleanerClick(Object sender, EventArgs e)
        {
            var frmCleaner = new frmCleaner();
            frmCleaner.ShowDialog(this);
            // Only OK continues.
            if (frmCleaner.DialogResult != DialogResult.OK) {
                return;
            }
            // Unlike the command-line cleaner, this check also counts history databases.
            if (frmCleaner.GetFiles().Count == 0 && frmCleaner.GetFolders().Count == 0 && frmCleaner.GetHistoryFiles().Count == 0) {
                TaskDialog.Show("XL Delete Cleaner", eTaskDialogIcon.Information, "No files found.", "There are no files that need to be cleaned.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                return;
            }
            // The dialog gets the same lists and flags as the command-line cleaner, with the wipe
            // method taken from the saved settings.
            var frmDeleteDialog = new frmDeleteDialog(frmCleaner.GetFiles(), frmCleaner.GetFolders(), (WipeTypes) XLDelete2.Properties.Settings.Default.WipeType, XLDelete2.Properties.Settings.Default.CustomWipe);
            frmDeleteDialog.SetHistoryFiles(frmCleaner.GetHistoryFiles());
            frmDeleteDialog.SetHistoryCopies(frmCleaner.GetHistoryCopies());
            frmDeleteDialog.SetClearIEHistory(WipeHelpers.IsIEHistoryChecked(frmCleaner));
            frmDeleteDialog.SetClearClipboard(WipeHelpers.IsClipboardChecked(frmCleaner));
            frmDeleteDialog.SetCleanerRun(true);
            frmDeleteDialog.ShowDialog(this);
        }

        internal void ScanTempFilesWork(Object sender, DoWorkEventArgs e)
        {
            var scanResult = new TempFileScanResult();
            // Runs on the scan worker's thread. Each fixed drive root is checked for three
            // leftover folder names, each setting its own flag and adding the folder for later
            // removal.
            foreach (var drive in DriveInfo.GetDrives()) {
                if (drive.DriveType != DriveType.Fixed) {
                    continue;
                }
                var tempFolder = Path.Combine(drive.RootDirectory.FullName, "XLDelete.Temp");
                if (Directory.Exists(tempFolder)) {
                    scanResult.SetFailedFilesFound(true);
                    WipeHelpers.AddFoundFolder(tempFolder, scanResult);
                }
                tempFolder = Path.Combine(drive.RootDirectory.FullName, "X.W.Temp");
                if (Directory.Exists(tempFolder)) {
                    scanResult.SetFreeSpaceFilesFound(true);
                    WipeHelpers.AddFoundFolder(tempFolder, scanResult);
                }
                tempFolder = Path.Combine(drive.RootDirectory.FullName, "X.P.Temp");
                if (Directory.Exists(tempFolder)) {
                    scanResult.SetPurgeFilesFound(true);
                    WipeHelpers.AddFoundFolder(tempFolder, scanResult);
                }
            }
            e.Result = scanResult;
        }

        internal void ScanTempFilesCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled or failed scan leaves Result unset, so it must return before the cast.
            if (e.Cancelled || e.Error != null) {
                return;
            }
            // ScanTempFilesWork sets a TempFileScanResult as its only result, so the cast matches.
            var scanResult = (TempFileScanResult) e.Result;
            // When none of the three kinds was found, no prompt appears.
            if (!scanResult.GetFailedFilesFound() && !scanResult.GetPurgeFilesFound() && !scanResult.GetFreeSpaceFilesFound()) {
                return;
            }
            var promptInfo = new TaskDialogInfo("File Cleanup", eTaskDialogIcon.Exclamation, "Temporary wipe files have been detected.", "These files may be using space on your computer.\n\nDo you want to remove the temporary files now?", eTaskDialogButton.Yes | eTaskDialogButton.No, eTaskDialogBackgroundColor.Default)
            {
                TopMost=true 
            };
            // Nothing is deleted unless the user answers Yes.
            if (TaskDialog.Show(promptInfo) != eTaskDialogResult.Yes) {
                return;
            }
            try {
                // Each found folder is deleted with its contents. The first failure ends the loop,
                // so later folders stay, and the error is logged and shown.
                foreach (var folder in WipeHelpers.GetFoundFolders(scanResult)) {
                    Directory.Delete(folder, true);
                }
                var doneInfo = new TaskDialogInfo("File Cleanup", eTaskDialogIcon.Information, "All done.", "Temporary wipe files have been removed.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default)
                {
                TopMost = true};
                TaskDialog.Show(doneInfo);
            } catch (Exception ex) {
                Log.LogException(ex);
                var errorInfo = new TaskDialogInfo("Error", eTaskDialogIcon.Stop, "Failed to remove temporary wipe files.", ex.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default)
                {
                TopMost = true};
                TaskDialog.Show(errorInfo);
            }
        }

        internal void OnSupportSiteClick(Object sender, EventArgs e)
        {
            WipeHelpers.OpenUrl(this, XLDelete2.Properties.Settings.Default.SupportSite);
        }

        internal void OnHomePageClick(Object sender, EventArgs e)
        {
            WipeHelpers.OpenUrl(this, XLDelete2.Properties.Settings.Default.HomePage);
        }

        internal void OnHelpContentsClick(Object sender, EventArgs e)
        {
            // The help file is looked up in the executable's own folder.
            Help.ShowHelp(this, String.Format("{0}{1}", Path.GetDirectoryName(Application.ExecutablePath), "\\XLDelete.chm"));
        }

        internal void OnRegisterClick(Object sender, EventArgs e)
        {
            // The registration dialog is not shown when isRegistered is set.
            if (isRegistered) {
                // Once registered, the click does nothing. Otherwise the licence resource is
                // decoded and a LicenseContext created, neither result being kept.
                return;
            }
            WipeHelpers.DecryptResource("arplSvOK2SEfRVfgmuCqoH+4ksLgZwOeKBYiG9SrgDDkvWgNKI29qAb/8tUS2gzvbdA3Akxm+unm+LNCwsQ2EuCoFVSF8PdaEBzGFzR9bPmIO/Vx6ZiqvT6Ba8m1xcNkSG0yHSdCmT7k5i8gTFB+ZboLJLH0lz6LhyqbWA958DnSepStor+idCn90ovhLxqW4Iuxv5xkE/u5K+jyfnPaRLIhLCwxHQD0M9vj8Z3rfw9VmsjWAdsxfyaBqtsMRApJuCR7WZLSfiqL6Y0Vi0rkP8Ao0Gr3Jyx09r0+921uu4f6gr+D109wiqVNgg+Mxk17YtOivGuCLNdbWhWIpD1v4w6Au3u9BgG/JwA8PsTHKyJrrzV6apSqDmnLJ6+rHpjaxILNMxp3sxYxjf/mgGl0FAiLDKeeUTpGPNVA8SkRf21Om2G97LeEUnNk2mk7b33aK01usOrauLPXCW52W1p54JE7ijMSMsAJ61Lhv0fa9Gr5c7NciL02kfCVmTUIDzcneuEzPeQQjWsJx+deGbiAY7O6beO4oJNDZTjuaQc1VHs4BSFNdKdui3Kk+vb1GtNHNirtFrwe/K4M411+CynCU5F95YITcylhs8RYvlop8g2XAc6TxmQW1ozIYfJNR0RrG3PdA010Bo8B37iIx/JUS4VWT6WOj7QQCA5pNhVLwf1SkqBK0fN5mTySKvDwq1IAmtRk5ZUw3D0vzGuWPUSQPcN72ZCyLXgCWLzvCcq016hh0sAlfAhmHJx6OOxI+BBoDMmcfdABkQwoBkCI2iLvH/fjthEZoR8QMrs3xf9SwMwzZrNtUtOkKr+3tUdDsqj8+jpvJrqrTE6qOL/D15pj82xuBCeOB5OYQko8Tuiy6EmjYrChrGRt3gnrSiK6c1jfIRVKPahCOTpcqGcpMpndfIRG//bn1urJweaHIaH+3VSLwqvWasLBam7+c3kqklwOeofTsd/upx1kZGS6nam5wvXv9y2RqqLwI/3qRGk+fZvuo4xsSkBiZ9hsViotgxcUxMv3fsuW2Ptch2Oj8Ua80h3atsjjvQFqu6knqGo22xlM0Ec4X5wQAQ78eTFhv5SEatQsaSG5IMmhrVAAJ3Mn/yj5z2nsmDMT0Q4KaAyPbg370RZYNtuM/MpC5ds8AcDj4XBUOKRGu/PF+NRgciL7j+xDOZ5kNSWJ3sIticmm3MmD9wTx/Vr3nkzSMpEe0molToN9s9aBWIZdPjnPbhZCpjEtQaYUGoXUyT1v5E7v3K7CGqq5wbcCYGqw+I/ctrTUJn1Qcjk4v3C9mB3GmLuRTgNxcoxufrRDjiDyVfUT/a+nYcerSo/htrQfXou1W6ws7vhz/AoE2CMNok3nKFyOf/u0hL8XHngCcMYJja/Vxdgqb8nOz+2Uq8mt2KjUB4/uP1G9lyoy4w5tXGtHllr2v5XwPBKJfTkFr8Dq2sqsIsAEi6aqP6UTO7sOx/A/GyNUN3I6av1TLbM8Mn227L+S+d3CleDhW67w7MlVhEOjGYbtz4+jWn9i4foBWOaoegb+Fq3APmi2qgCo6hGfURYOe4+I9WOINrMCTSKFdpsV3bSH4dIhHzbimfbG++F0RS4vVQwjq7jC8i58ncpvnYCFLj3ajpnyblkUsJiGCw0+0q8Oct3raGxz/tfo7ntanmugZSBzLLGd/FZQ0NS2vPuclEdtGnb4fowxeS/3VQEcv5BenhnN6GsbmVTysSMUsNPgd1YSzaKXikoBVmF7Dtndp36P7CJSOPop7TAhuFOR1rQV/n7eOTPW/oBisraMpoGlIFAfXh0qnHp+3uO8msXglj+p5SDSffhcCvxG8jOboWjggQTh30YtfKA1uk+yf51hegDGPFc6u9P5f5Z54PJEOb==", "Delete Resources:", ResourceIds.ResourceKey.LicenseData);
            var licensePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), String.Format("XL Delete{0}License.lic", Path.DirectorySeparatorChar));
            new LicenseContext();
            // The fixed identifier builds the RegistrationKey, whose day count goes with the
            // licence path to the trial dialog.
            var registrationKey = new RegistrationKey("{A052F84F-09EC-4E09-8969-C4913217AD88}");
            // smethod_197 counts UTC calendar days from the key's first use, with that day as 1: a
            // first use yesterday gives 2.
            var frmRegister = new frmRegister(licensePath, WipeHelpers.smethod_197(registrationKey), false);
            frmRegister.ShowTrialDialog();
        }

        internal void OnBuyClick(Object sender, EventArgs e)
        {
            WipeHelpers.OpenUrl(this, XLDelete2.Properties.Settings.Default.BuyPage);
        }

        internal void OnAboutClick(Object sender, EventArgs e)
        {
            var frmAbout = new frmAbout();
            frmAbout.ShowDialog(this);
        }

        internal void OnDeleteWizardClick(Object sender, EventArgs e)
        {
            var frmDeleteWizard = new frmDeleteWizard();
            // Only an OK from the wizard starts anything.
            if (frmDeleteWizard.ShowDialog() == DialogResult.OK) {
                var customWipe = frmDeleteWizard.GetCustomWipe();
                var wipeType = frmDeleteWizard.GetWipeType();
                var files = frmDeleteWizard.GetFiles();
                var folders = frmDeleteWizard.GetFolders();
                // The verify step runs only when WarningSummary is set, and only Cancel from it
                // stops the wipe.
                if (XLDelete2.Properties.Settings.Default.WarningSummary) {
                    var frmVerify = new frmVerify(files, folders, wipeType, customWipe);
                    if (frmVerify.ShowDialog() == DialogResult.Cancel) {
                        return;
                    }
                    customWipe = frmVerify.GetCustomWipe();
                    wipeType = frmVerify.GetWipeType();
                }
                var frmDeleteDialog = new frmDeleteDialog(files, folders, wipeType, customWipe);
                frmDeleteDialog.ShowDialog(this);
            }
        }

        internal void OnJobsClick(Object sender, EventArgs e)
        {
            // The hash of the loaded key is compared with a fixed Base64 value, and a match calls
            // Application.Exit. With no key HashString returns null, which never matches.
            if (WipeHelpers.HashString(licenseKey) == "c1E+4UatPCPNReXMd77G414eJLL=") {
                Application.Exit();
            }
            var frmJobs = new frmJobs();
            frmJobs.ShowDialog(this);
            // The task menu is rebuilt after the jobs dialog, so added or changed tasks show at
            // once.
            WipeHelpers.BuildTaskMenu(this);
        }

        internal void OnPreferencesClick(Object sender, EventArgs e)
        {
            var frmPreferences = new frmPreferences();
            frmPreferences.ShowDialog(this);
        }

        internal void OnViewLogClick(Object sender, EventArgs e)
        {
            var logFileName = Log.Config.LogFileName;
            if (File.Exists(logFileName)) {
                try {
                    // The log opens through the shell's file association. If that throws, the
                    // error is shown instead.
                    Process.Start(logFileName);
                    return;
                } catch (Exception ex) {
                    TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to open the log file.", ex.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    // The error dialog is the whole report; the click handler ends here.
                    return;
                }
            }
            // Reached only when the log file does not exist.
            TaskDialog.Show("No Log File", eTaskDialogIcon.Information, "The log file has not been created yet.", "The log file will be created when an unknown or severe error occurs.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
        }

        internal void OnAddFilesClick(Object sender, EventArgs e)
        {
            WipeHelpers.AddFilesToList(this);
        }

        internal void OnWipeRecycleBinClick(Object sender, EventArgs e)
        {
            WipeHelpers.WipeRecycleBin(this);
        }

        internal void OnLongPathClick(Object sender, EventArgs e)
        {
            var frmLongPath = new frmLongPath();
            frmLongPath.ShowDialog(this);
        }

        internal void OnTakeOwnershipClick(Object sender, EventArgs e)
        {
            var frmTakeOwnership = new frmTakeOwnership();
            frmTakeOwnership.ShowDialog(this);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it was created.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
