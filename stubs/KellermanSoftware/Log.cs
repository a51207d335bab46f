// Stand-in for the commercial KellermanSoftware .NET Logging Library: a static Log that appends
// timestamped lines to one file, with only the members this program uses.
using System;
using System.IO;

namespace KellermanSoftware.NetLoggingLibrary
{
    public class LogConfig
    {
        /// <summary>Defaults to "XL Delete/XLDelete.log" in the user's application-data folder.</summary>
        public string LogFileName { get; set; } = Path.Combine(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "XL Delete"), "XLDelete.log");
    }

    public static class Log
    {
        private static readonly object sync = new object();

        public static LogConfig Config { get; } = new LogConfig();

        public static void Error(string message)
        {
            Write("ERROR", message);
        }

        /// <summary>Writes the exception's type, message and stack trace.</summary>
        public static void LogException(Exception ex)
        {
            Write("ERROR", ex == null ? "(null exception)" : ex.ToString());
        }

        /// <summary>Creates file and folder on first use; a failed write is skipped, as callers log from error handlers.</summary>
        private static void Write(string level, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now, level, message, Environment.NewLine);
            lock (sync)
            {
                try
                {
                    string path = Config.LogFileName;
                    string folder = Path.GetDirectoryName(Path.GetFullPath(path));
                    if (!string.IsNullOrEmpty(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    File.AppendAllText(path, line);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
