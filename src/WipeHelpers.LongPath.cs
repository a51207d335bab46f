/*
 * Wraps recursive listing, moving and deleting of files and folders so that each action reports
 * success as a bool instead of throwing; a failure is written to the log and turns into false. Two
 * small helpers switch the long-path form between idle and busy and read the move target from its
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using KellermanSoftware.NetLoggingLibrary;

namespace XLDelete2
{
    static partial class WipeHelpers
    {
        internal static void ListLongPathContents(List<string> files, string path, List<string> folders)
        {
            // Only Windows knows the "\\?\" long-path prefix; elsewhere the path behind it is read.
            if (Path.DirectorySeparatorChar != '\\' && path.StartsWith(@"\\?\"))
            {
                // Drops the four prefix characters, so \\?\/data/x becomes /data/x.
                path = path.Substring(4);
            }
            // Both searches are recursive and append to the caller's lists; path itself is in
            // neither list.
            files.AddRange(Directory.GetFiles(path, "*", SearchOption.AllDirectories));
            folders.AddRange(Directory.GetDirectories(path, "*", SearchOption.AllDirectories));
        }

        internal static bool MoveLongPath(string from, string to)
        {
            return LongPathCall(delegate
            {
                // A path that is neither a folder nor a file goes to File.Move, whose exception
                // LongPathCall turns into false.
                if (Directory.Exists(from))
                {
                    Directory.Move(from, to);
                }
                else
                {
                    File.Move(from, to);
                }
            });
        }

        internal static bool DeleteLongPathFolder(string folder)
        {
            // true deletes the folder with everything beneath it.
            return LongPathCall(delegate { Directory.Delete(folder, true); });
        }

        internal static bool DeleteLongPathFile(string file)
        {
            return LongPathCall(delegate
            {
                // File.Delete passes over a missing file silently; here that is a failure.
                if (!File.Exists(file))
                {
                    throw new FileNotFoundException("Could not find file.", file);
                }
                File.Delete(file);
            });
        }

        /// <summary>Runs a file action; a failure is logged and gives false.</summary>
        private static bool LongPathCall(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                Log.LogException(ex);
                return false;
            }
        }

        internal static void EnableLongPathForm(frmLongPath form, bool enabled)
        {
            form.Enabled = enabled;
            // Disabling the form starts the progress indicator; enabling it stops it.
            form.progress.IsRunning = !enabled;
        }

        internal static string GetDestination(frmMoveTo form)
        {
            return form.txtPath.Text;
        }
    }
}
