using System;
using System.IO;
using XLDelete2;
using Engine3 = XLDelete2.Engine3;

namespace App.WipeUi
{
    /// <summary>
    /// Overwrites one file at a time with the passes of a wipe definition.
    /// </summary>
    class FileWiper
    {
        internal MersenneRandom Random = new MersenneRandom();
        internal int BufferSize;
        internal bool DynamicBuffer;
        internal bool WipeSlack;
        internal long ClusterSize;

        private int passesWritten;
        private long bytesWritten;

        internal virtual Engine3.WipeResult WipeFile(string path, WipeDefinition definition)
        {
            passesWritten = 0;
            bytesWritten = 0;

            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.None))
                    WritePasses(stream, definition);

                return Engine3.WipeResult.Success;
            }
            catch (Exception ex)
            {
                return WipeHelpers.ErrorResult(ex, Engine3.WipeResult.Failed);
            }
        }

        /// <summary>
        /// Writes every pass over the stream's whole length in place, each flushed to disk before the next.
        /// </summary>
        internal void WritePasses(FileStream stream, WipeDefinition definition)
        {
            long original = stream.Length;
            long length = original;

            if (WipeSlack && ClusterSize > 0)
                length = (length + ClusterSize - 1) / ClusterSize * ClusterSize;

            int size = DynamicBuffer ? (int)Math.Min(length, 1 << 20) : BufferSize;

            foreach (byte[] pattern in definition.PassData)
            {
                bool randomPass = pattern.Length == 3 && pattern[0] == 0 && pattern[1] == 0 && pattern[2] == 0;
                // A whole number of patterns per buffer keeps the pattern running on across writes.
                byte[] buffer = new byte[Math.Max(size - size % pattern.Length, pattern.Length)];

                for (int i = 0; !randomPass && i < buffer.Length; i++)
                    buffer[i] = pattern[i % pattern.Length];

                stream.Position = 0;

                for (long done = 0; done < length; done += buffer.Length)
                {
                    int count = (int)Math.Min(buffer.Length, length - done);

                    if (randomPass)
                        Random.NextBytes(buffer, count);

                    stream.Write(buffer, 0, count);
                }

                stream.Flush(true);
                passesWritten++;
                bytesWritten += length;
            }

            if (length != original)
                stream.SetLength(original);
        }

        internal object GetDetails()
        {
            return string.Format("{0} passes, {1} bytes written", passesWritten, bytesWritten);
        }
    }

    /// <summary>
    /// The callbacks a wipe reports its progress through.
    /// </summary>
    sealed class WipeBuffer
    {
        public delegate void PassProgressHandler(int percent);

        public delegate void StageCallback();
    }

    /// <summary>
    /// What a wipe does with a file's alternate data streams.
    /// </summary>
    enum StreamCleanupMode
    {
        None,
        Delete,
        WipeAndDelete
    }

    /// <summary>
    /// One folder read from disk with its files and sub-folders; a failure is kept, not thrown.
    /// </summary>
    sealed class ScannedFolder
    {
        internal string Path;
        internal System.IO.DirectoryInfo Info;
        internal System.Collections.Generic.List<System.IO.FileInfo> Files;
        internal System.Collections.Generic.List<ScannedFolder> SubFolders;
        internal System.Exception Error;
        internal bool AccessFailed;

        public ScannedFolder(string path)
        {
            Path = path;
            Info = new System.IO.DirectoryInfo(path);
        }

        internal bool HasAccessFailed() { return AccessFailed; }
        internal bool HasError() { return Error != null; }
        internal string GetPath() { return Path; }
        internal System.Exception GetError() { return Error; }
    }
}
