/*
 * Handles the work around a wipe run that is not the wipe itself. Before the run, it clears
 * browsing history out of copied history databases. After the run, it sets failed files aside,
 * moves the cleaned copies into place and clears other traces. historyFiles and historyCopies are
 * set by the caller and paired by index, and an empty string in historyCopies marks a slot that
 * both steps skip. PrepareCleanerRun blanks any copy it could not clean, so FinishRun never moves
 * an uncleaned copy into place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using KellermanSoftware.NetLoggingLibrary;
using Microsoft.Data.Sqlite;
using Microsoft.Win32;

namespace XLDelete2
{
    /// <summary>
    /// The cleaner's and the failed files' part of the delete dialog.
    /// </summary>
    internal sealed partial class frmDeleteDialog
    {
        private bool clearIEHistory;
        private bool cleanerRun;
        private bool clearClipboard;
        private List<string> historyFiles = new List<string>();
        private List<string> historyCopies = new List<string>();

        internal void SetClearIEHistory(bool value) { clearIEHistory = value; }
        internal void SetCleanerRun(bool value) { cleanerRun = value; }
        internal void SetClearClipboard(bool value) { clearClipboard = value; }
        internal void SetHistoryFiles(List<string> value) { historyFiles = value; }
        internal void SetHistoryCopies(List<string> value) { historyCopies = value; }

        /// <summary>
        /// Called once before the wipe starts: deletes the browsing history from each history
        /// copy, keeping the bookmarks. A copy that cannot be cleaned is dropped.
        /// </summary>
        private void PrepareCleanerRun()
        {
            for (var i = 0; i < historyCopies.Count; i++)
            {
                if (historyCopies[i].Length == 0)
                {
                    continue;
                }
                try
                {
                    // Selects the e_sqlite3 native provider before any connection is opened.
                    SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3());
                    // ReadWrite mode fails on a missing file instead of creating one. With pooling
                    // off, disposing the connection closes the file, so the file can be moved
                    // later.
                    using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = historyCopies[i], Mode = SqliteOpenMode.ReadWrite, Pooling = false }.ToString()))
                    {
                        connection.Open();
                        var command = connection.CreateCommand();
                        // Drops every visit, then every place that no bookmark points to, so
                        // bookmarked places survive. VACUUM then rebuilds the file so the deleted
                        // rows are not left behind in free pages.
                        command.CommandText = "DELETE FROM moz_historyvisits; DELETE FROM moz_places WHERE id NOT IN (SELECT fk FROM moz_bookmarks WHERE fk IS NOT NULL); VACUUM;";
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    Log.LogException(ex);
                    historyCopies[i] = string.Empty;
                }
            }
        }

        /// <summary>
        /// Called once after the wipe ends, on the dialog's thread, with the failures it left.
        /// </summary>
        private void FinishRun(List<WipeFailure> results)
        {
            var moved = false;
            foreach (var failure in results)
            {
                try
                {
                    // A failed file is moved to a fixed folder at the root of its own drive; for
                    // example, a file under D:\ goes to that folder on D:\. Folders, files that no
                    // longer exist and files already in that folder are skipped.
                    var folder = Path.Combine(Path.GetPathRoot(failure.Path), "XLDelete.Temp");
                    if (!failure.IsFile || !File.Exists(failure.Path) || Path.GetDirectoryName(failure.Path) == folder)
                    {
                        continue;
                    }
                    Directory.CreateDirectory(folder);
                    var target = Path.Combine(folder, Path.GetFileName(failure.Path));
                    // If the name is already taken in the folder, a random file name is used
                    // instead, so earlier leftovers are not overwritten.
                    File.Move(failure.Path, File.Exists(target) ? Path.Combine(folder, Path.GetRandomFileName()) : target);
                    moved = true;
                }
                catch (Exception ex)
                {
                    Log.LogException(ex);
                }
            }
            if (moved)
            {
                // The settings record that failed files exist only when something was actually
                // moved, together with the wipe type and custom wipe that were used.
                XLDelete2.Properties.Settings.Default.FailedFiles = true;
                XLDelete2.Properties.Settings.Default.FailedFilesWipeType = (int) wipeType;
                XLDelete2.Properties.Settings.Default.FailedFilesCustom = customWipe;
                try
                {
                    XLDelete2.Properties.Settings.Default.Save();
                }
                catch (Exception ex)
                {
                    Log.LogException(ex);
                    TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to save settings file.", ex.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                }
            }
            if (!cleanerRun)
            {
                return;
            }
            for (var i = 0; i < historyCopies.Count; i++)
            {
                if (historyCopies[i].Length == 0)
                {
                    continue;
                }
                try
                {
                    // Moves each cleaned copy to the history file with the same index. A failed
                    // move is logged and the remaining copies are still moved.
                    File.Move(historyCopies[i], historyFiles[i]);
                }
                catch (Exception ex)
                {
                    Log.LogException(ex);
                }
            }
            if (clearIEHistory)
            {
                // With false, a missing key is not treated as an error.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Internet Explorer\TypedURLs", false);
            }
            if (clearClipboard)
            {
                Clipboard.Clear();
            }
        }
    }
}
