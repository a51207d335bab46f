/*
 * Builds the command-line usage text and drives wiping of the main list. Each grid row holds a
 * path, a size and a status, and the size "-" marks a folder. The file picker, the folder picker
 * and drag-and-drop all add rows through AddListRow, which skips paths already listed.
 * WipeListedItems splits the rows into files and folders and can let the verify dialog confirm or
 * change the scheme. It then runs the delete dialog and writes each row's outcome from the
 * dialog's failures, using HasFailed. ShowUsage pairs each registered switch with its text from
 * SwitchHelp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using XLDelete2.Engine3;
using XLDelete2.Properties;

namespace XLDelete2
{
    static partial class WipeHelpers
    {
        /// <summary>
        /// Keys are switch names as listed in ArgumentsRegistry.TaskArgumentSet. The "wtype" text
        /// ends in "Wipe method: " because ShowUsage appends the numbered scheme list after it.
        /// </summary>
        private static readonly Dictionary<string, string> SwitchHelp = new Dictionary<string, string>
        {
            { "files", "PATH... Wipes the files and folders given." },
            { "cleandir", "FOLDER... Wipes everything inside the folders, keeping the folders." },
            { "filelist", "FILE... Wipes the files and folders listed one per line in the files." },
            { "task", "NAME Runs the saved task." },
            { "wtype", "N Wipe method: " },
            { "custom", "NAME Uses the custom wipe method." },
            { "freespace", "DRIVE Wipes the free space of the drive." },
            { "ftpurge", "DRIVE Purges the file table of the NTFS drive." },
            { "prompt", "Asks before running the task." },
            { "help", "Shows this text." },
            { "nowarn", "Skips the confirmation." },
            { "nodialog", "Shows no message boxes." },
            { "verbose", "Writes the progress to the console." },
            { "ignorefailed", "Reports no failed items." },
            { "autoclose", "Closes the progress window when done." },
            { "recycler", "Wipes the Recycle Bin." },
            { "ff", "Wipes the files failed wipes left behind." },
            { "cleaner", "Runs the cleaner with the switches below." },
            { "ietemp", "Internet Explorer temporary files." },
            { "iehistory", "Internet Explorer history." },
            { "iecookies", "Internet Explorer cookies." },
            { "ieindex", "Internet Explorer index files." },
            { "gctemp", "Chrome temporary files." },
            { "gchistory", "Chrome history." },
            { "gccookies", "Chrome cookies." },
            { "astemp", "Safari temporary files." },
            { "ashistory", "Safari history." },
            { "ascookies", "Safari cookies." },
            { "fftemp", "Firefox temporary files." },
            { "ffcookies", "Firefox cookies." },
            { "ffhistory", "Firefox history." },
            { "usertemp", "The user's temporary folder." },
            { "systemp", "The system's temporary folder." },
            { "clipboard", "Clears the clipboard." }
        };

        /// <summary>
        /// Whether the run writes to a console: a Mono run on Unix has its terminal; on Windows the
        /// program attaches to the console of the command prompt that started it, and has none
        /// when started from Explorer or a shortcut.
        /// </summary>
        internal static bool HasConsole()
        {
            // On Unix the result is true without calling AttachConsole, which only exists in
            // kernel32.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return true;
            }
            // The argument -1 asks for the console of the parent process, and the call returns
            // false when the parent has none.
            return AttachConsole(-1);
        }

        /// <summary>
        /// Shows the message (if any) followed by the usage text, on the console or in a dialog.
        /// </summary>
        internal static void ShowUsage(frmMain form, string message, bool consoleMode)
        {
            var usage = new StringBuilder("Usage: XLDelete.exe /switch [values] ..." + Environment.NewLine);
            foreach (var name in ArgumentsRegistry.TaskArgumentSet.Keys)
            {
                string help;
                // A switch missing from SwitchHelp leaves help null, and concatenating null adds
                // nothing, so only "/name" is printed.
                SwitchHelp.TryGetValue(name, out help);
                if (name == "wtype")
                {
                    // With pass names "A" and "B", the wtype line ends "Wipe method: 0 A, 1 B",
                    // and each number is the value to give /wtype.
                    for (int i = 0; i < WipeMethodTable.PassNames.Length; i++)
                    {
                        help += (i > 0 ? ", " : "") + i + " " + WipeMethodTable.PassNames[i];
                    }
                }
                usage.AppendLine("  /" + name + " " + help);
            }
            if (consoleMode)
            {
                // The message is printed straight before the usage text with no separator, and a
                // null message prints as nothing.
                Console.WriteLine((message ?? "") + usage);
                return;
            }
            // A null message gets an information icon and a default heading, while any message is
            // shown as an error with a stop icon.
            TaskDialog.Show("XL Delete", message == null ? eTaskDialogIcon.Information : eTaskDialogIcon.Stop, message ?? "Command line switches:", usage.ToString(), eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
        }

        /// <summary>
        /// Wipes what is on the main list with the saved scheme and shows each row's outcome.
        /// </summary>
        internal static void WipeListedItems(frmMain form)
        {
            var files = new List<string>();
            var folders = new List<string>();
            foreach (GridRow row in form.fileGrid.PrimaryGrid.Rows)
            {
                // Folders carry "-" as their size.
                if ((string) row.Cells[1].Value == "-")
                {
                    folders.Add((string) row.Cells[0].Value);
                }
                else
                {
                    files.Add((string) row.Cells[0].Value);
                }
            }
            // An empty list returns before any dialog is shown.
            if (files.Count == 0 && folders.Count == 0)
            {
                return;
            }
            // The saved scheme is used as it stands unless the verify dialog below replaces it.
            var wipeType = (WipeTypes) Settings.Default.WipeType;
            var customWipe = Settings.Default.CustomWipe;
            if (Settings.Default.WarningSummary)
            {
                using (var verify = new frmVerify(files, folders, wipeType, customWipe))
                {
                    // Any result other than OK ends the run before anything is wiped.
                    if (verify.ShowDialog(form) != DialogResult.OK)
                    {
                        return;
                    }
                    wipeType = verify.GetWipeType();
                    customWipe = verify.GetCustomWipe();
                }
            }
            using (var dialog = new frmDeleteDialog(files, folders, wipeType, customWipe))
            {
                // ShowDialog blocks until the delete dialog closes, so Failures is complete before
                // the rows are updated.
                dialog.ShowDialog(form);
                foreach (GridRow row in form.fileGrid.PrimaryGrid.Rows)
                {
                    // A renamed item is reported under its new name, with the old one in Reason.
                    var path = (string) row.Cells[0].Value;
                    // A failure takes precedence over existence. An item still on disk with no
                    // recorded failure is "Not wiped", and one that is gone is "Wiped".
                    if (HasFailed(dialog.Failures, path))
                    {
                        row.Cells[2].Value = "Failed";
                    }
                    else if (File.Exists(path) || Directory.Exists(path))
                    {
                        row.Cells[2].Value = "Not wiped";
                    }
                    else
                    {
                        row.Cells[2].Value = "Wiped";
                    }
                }
            }
        }

        /// <summary>
        /// Whether a failure names the path, as it stands or as the original name of a renamed item.
        /// </summary>
        private static bool HasFailed(List<WipeFailure> failures, string path)
        {
            foreach (WipeFailure failure in failures)
            {
                // A failure with Path "d\Xq7" and a Reason ending "Original Name: d\abc" marks the
                // row "d\abc" as failed, because the row keeps the name it had before the rename.
                if (failure.Path == path || failure.Reason.EndsWith("Original Name: " + path))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds files picked by the user to the main list.
        /// </summary>
        internal static void AddFilesToList(frmMain form)
        {
            form.openFileDialog.Multiselect = true;
            form.openFileDialog.Title = "Select File(s) to delete";
            if (form.openFileDialog.ShowDialog(form) == DialogResult.OK)
            {
                foreach (var path in form.openFileDialog.FileNames)
                {
                    // Each file's size is read when it is picked and formatted by FormatKilobytes.
                    AddListRow(form, path, form.FormatKilobytes(new FileInfo(path).Length));
                }
            }
        }

        /// <summary>
        /// Adds a folder picked by the user to the main list.
        /// </summary>
        internal static void AddFolderToList(frmMain form)
        {
            form.folderDialog.Description = "Select folder to Secure Delete:";
            if (form.folderDialog.ShowDialog(form) == DialogResult.OK)
            {
                // Folders are listed with "-" instead of a size, which is how WipeListedItems
                // tells them from files.
                AddListRow(form, form.folderDialog.SelectedPath, "-");
            }
        }

        /// <summary>
        /// Adds dropped files (with their size) and folders to the main list.
        /// </summary>
        internal static void AddDroppedPaths(frmMain form, Array paths)
        {
            foreach (string path in paths)
            {
                // Any dropped path that is not an existing folder is taken as a file and gets its
                // length as its size.
                AddListRow(form, path, Directory.Exists(path) ? "-" : form.FormatKilobytes(new FileInfo(path).Length));
            }
        }

        /// <summary>
        /// Duplicates are found by exact, case-sensitive comparison of the path column, and a path
        /// already listed is not added again.
        /// </summary>
        private static void AddListRow(frmMain form, string path, string size)
        {
            foreach (GridRow row in form.fileGrid.PrimaryGrid.Rows)
            {
                if ((string) row.Cells[0].Value == path)
                {
                    return;
                }
            }
            // The status cell starts empty and is filled by WipeListedItems after a wipe.
            form.fileGrid.PrimaryGrid.Rows.Add(new GridRow(path, size, ""));
        }
    }
}
