/*
 * Integration tests for the bin, cleaner and failed-file features build real files, Firefox places
 * databases or bin folders on disk. They drive the program either through
 * TestSupport.RunCommandLine or by calling form methods directly, then check what is left on disk,
 * in the database, on the clipboard and in Settings.Default. Several tests use fixed absolute
 * paths at the filesystem root (bin folders, /XLDelete.Temp, /X.W.Temp) and clean them up in
 * finally blocks, removing a top folder only when the test made it. WithProfiles points
 * XDG_CONFIG_HOME at a temp folder so that the program's ApplicationData lookup finds the test's
 * Firefox profiles there.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using XLDelete2;
using XLDelete2.Properties;
using Xunit;

namespace XLDelete.Tests
{
    public class CleanerTests
    {
        /// <summary>
        /// A per-user folder inside the $RECYCLE.BIN root; tests append entry names to it, so every
        /// bin entry below it lives at the filesystem root.
        /// </summary>
        private const string Bin = "/$RECYCLE.BIN/S-1-5-21-xltest/";
        /// <summary>
        /// Folder at the root that receives files the program could not wipe;
        /// FileThatCannotBeWipedEndsInXLDeleteTempAndFfRemovesIt expects it to appear, and /ff to
        /// remove it.
        /// </summary>
        private const string FailedFolder = "/XLDelete.Temp";

        /// <summary>
        /// Makes the given bin entries at / (a trailing "/" makes a folder), runs /recycler, checks
        /// that exactly the "wipe" entries went, and removes what it made.
        /// </summary>
        private static void RunRecycler(params string[] entries)
        {
            // Records which of the three bin roots were absent beforehand, so cleanup removes only
            // those and leaves an existing bin root in place.
            var made = new[] { "/$RECYCLE.BIN", "/RECYCLER", "/RECYCLED" }.Where(top => !Directory.Exists(top)).ToList();
            try
            {
                foreach (var entry in entries)
                {
                    // GetDirectoryName of a folder entry such as "…/$Rwipe-dir/" returns
                    // "…/$Rwipe-dir", so the folder itself is created; for a file entry it returns
                    // the parent folder.
                    Directory.CreateDirectory(Path.GetDirectoryName(entry));
                    if (!entry.EndsWith("/"))
                    {
                        File.WriteAllText(entry, "bin");
                    }
                }
                TestSupport.RunCommandLine("/recycler", "/nowarn", "/nodialog");
                foreach (var entry in entries)
                {
                    // An entry whose path contains "wipe" must be gone as both file and folder,
                    // and every other entry must still exist; "$Rwipe-dir/inner.txt" counts as a
                    // wipe entry because of its folder name.
                    Assert.Equal(entry.Contains("wipe"), !File.Exists(entry) && !Directory.Exists(entry));
                }
            }
            finally
            {
                // Each entry is cut to its first three '/' parts, e.g.
                // "/$RECYCLE.BIN/S-1-5-21-xltest/$Rwipe.txt" splits into "", "$RECYCLE.BIN",
                // "S-1-5-21-xltest", … and gives "/$RECYCLE.BIN/S-1-5-21-xltest"; the roots this
                // run created follow, and only folders that still exist are deleted.
                foreach (var folder in entries.Select(entry => string.Join("/", entry.Split('/').Take(3))).Concat(made).Where(Directory.Exists))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        private static object Sql(string db, string sql, params object[] values)
        {
            // Chooses the bundled e_sqlite3 native library as SQLitePCL's provider before any
            // connection is opened.
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3());
            using (var connection = new SqliteConnection("Data Source=" + db + ";Pooling=False"))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                for (var i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs body with Firefox's roaming profiles (ApplicationData) under folder.
        /// </summary>
        private static void WithProfiles(string folder, Action body)
        {
            var old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            try
            {
                body();
            }
            finally
            {
                // Restores the old value even when body throws; a null old value removes the
                // variable again.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            }
        }

        [Fact]
        public void RecyclerWipesWhatIsInTheBin()
        {
            // Every entry contains "wipe", so the file, the folder and the file inside it must all
            // be gone afterwards.
            RunRecycler(Bin + "$Rwipe.txt", Bin + "$Rwipe-dir/inner.txt", Bin + "$Rwipe-dir/");
        }

        [Fact]
        public void RecyclerLeavesTheBinsOwnFilesAlone()
        {
            // Only $Rwipe.txt may go; desktop.ini, INFO2 under /RECYCLER and the NPROTECT file
            // under /RECYCLED must survive the same run.
            RunRecycler(Bin + "$Rwipe.txt", Bin + "desktop.ini", "/RECYCLER/S-1-5-21-xltest/INFO2", "/RECYCLED/NPROTECT/keep.dat");
        }

        [Fact]
        public void CleanerDeletesFirefoxHistoryKeepsBookmarksAndClearsClipboard()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var places = Path.Combine(temp.Path, "Mozilla/Firefox/Profiles/x.default/places.sqlite");
                // A profile file that is not the history database; it must still exist after the
                // history clean.
                var other = temp.File("Mozilla/Firefox/Profiles/x.default/prefs.js", 10);
                Sql(places, "CREATE TABLE moz_places (id INTEGER PRIMARY KEY, url TEXT); CREATE TABLE moz_historyvisits (id INTEGER PRIMARY KEY, place_id INTEGER); CREATE TABLE moz_bookmarks (id INTEGER PRIMARY KEY, fk INTEGER, title TEXT)");
                // Two places each get one visit, and only the second place gets a bookmark titled
                // "Kept", so a history clean has a bookmarked and an unbookmarked place to tell
                // apart.
                Sql(places, "INSERT INTO moz_places (url) VALUES (@p0), (@p1); INSERT INTO moz_historyvisits (place_id) SELECT id FROM moz_places; INSERT INTO moz_bookmarks (fk, title) SELECT id, @p2 FROM moz_places WHERE url = @p1", "https://visited.example/", "https://kept.example/", "Kept");
                // Puts text on the clipboard so that /clipboard has something to clear.
                Clipboard.SetText("secret");
                WithProfiles(temp.Path, () => TestSupport.RunCommandLine("/cleaner", "/ffhistory", "/clipboard", "/nodialog"));
                // SQLite's COUNT comes back through ExecuteScalar as a 64-bit integer, hence 0L
                // rather than 0.
                Assert.Equal(0L, Sql(places, "SELECT COUNT(*) FROM moz_historyvisits"));
                // group_concat over all remaining urls equals only the bookmarked one, so the
                // unbookmarked place was removed.
                Assert.Equal("https://kept.example/", Sql(places, "SELECT group_concat(url) FROM moz_places"));
                Assert.Equal("Kept", Sql(places, "SELECT title FROM moz_bookmarks JOIN moz_places ON fk = moz_places.id"));
                Assert.True(File.Exists(other));
                Assert.False(Clipboard.ContainsText());
            }
        }

        [Fact]
        public void HistoryCopiesStayIndexAlignedWhenACopyFails()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var locked = temp.File("Mozilla/Firefox/Profiles/a/places.sqlite", 10);
                var free = temp.File("Mozilla/Firefox/Profiles/b/places.sqlite", 20);
                // Calls the form's OnOkClick directly instead of showing the form, with only the
                // Firefox history box ticked.
                using (var form = new frmCleaner())
                {
                    form.chkFFHistory.Checked = true;
                    // The handle shares nothing while the run copies the history files, so copying
                    // profile a is expected to fail while b succeeds.
                    using (new FileStream(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        WithProfiles(temp.Path, () => TestSupport.Call(form, "OnOkClick", null, EventArgs.Empty));
                    }
                    var copies = form.GetHistoryCopies();
                    try
                    {
                        Assert.Equal(2, copies.Count);
                        // History files and their copies share positions: the failed file's slot
                        // holds an empty string rather than being dropped, which would shift b's
                        // copy onto a's index.
                        Assert.Equal("", copies[form.GetHistoryFiles().IndexOf(locked)]);
                        Assert.Equal(File.ReadAllBytes(free), File.ReadAllBytes(copies[form.GetHistoryFiles().IndexOf(free)]));
                    }
                    finally
                    {
                        // The empty slot fails File.Exists, so only real copies are deleted.
                        copies.Where(File.Exists).ToList().ForEach(File.Delete);
                    }
                }
            }
        }

        [Fact]
        public void FileThatCannotBeWipedEndsInXLDeleteTempAndFfRemovesIt()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var file = temp.File("in-use.doc", 1000);
                try
                {
                    // The handle shares reading and deletion but not writing during the wipe; the
                    // test then expects the file moved into FailedFolder instead of wiped, with
                    // the failure and wipe type 10 stored in the settings.
                    using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Delete))
                    {
                        TestSupport.RunCommandLine("/files", file, "/wtype", "10", "/nodialog");
                    }
                    Assert.True(File.Exists(FailedFolder + "/in-use.doc"));
                    Assert.True(Settings.Default.FailedFiles);
                    Assert.Equal(10, Settings.Default.FailedFilesWipeType);
                    // /ff must use the stored setting to remove the folder and then clear the
                    // flag.
                    TestSupport.RunCommandLine("/ff", "/nodialog");
                    Assert.False(Directory.Exists(FailedFolder));
                    Assert.False(Settings.Default.FailedFiles);
                }
                finally
                {
                    if (Directory.Exists(FailedFolder))
                    {
                        Directory.Delete(FailedFolder, true);
                    }
                }
            }
        }

        [Fact]
        public void FfWithTheSettingOffLeavesXLDeleteTempAlone()
        {
            Directory.CreateDirectory(FailedFolder);
            File.WriteAllText(FailedFolder + "/keep.txt", "x");
            // With the flag off, /ff must not touch the folder even though it holds a file.
            Settings.Default.FailedFiles = false;
            try
            {
                TestSupport.RunCommandLine("/ff", "/nodialog");
                Assert.True(File.Exists(FailedFolder + "/keep.txt"));
            }
            finally
            {
                Directory.Delete(FailedFolder, true);
            }
        }

        [Fact]
        public void StartupScanFindsLeftoverWipeFolders()
        {
            // Records whether /X.W.Temp already existed, so only a folder this test made is
            // deleted.
            var made = !Directory.Exists("/X.W.Temp");
            Directory.CreateDirectory("/X.W.Temp");
            try
            {
                using (var form = new frmMain())
                {
                    var e = new DoWorkEventArgs(null);
                    // Runs the startup scan's worker method synchronously with hand-made event
                    // arguments; its outcome is read from e.Result.
                    form.ScanTempFilesWork(null, e);
                    var result = (TempFileScanResult) e.Result;
                    Assert.True(result.GetFreeSpaceFilesFound());
                    Assert.Contains("/X.W.Temp", WipeHelpers.GetFoundFolders(result));
                    // A scan that failed asks nothing and does not throw.
                    form.ScanTempFilesCompleted(null, new RunWorkerCompletedEventArgs(null, new UnauthorizedAccessException(), false));
                }
            }
            finally
            {
                if (made)
                {
                    Directory.Delete("/X.W.Temp", true);
                }
            }
        }
    }
}
