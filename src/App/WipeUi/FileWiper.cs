using ns11;
using ns14;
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

        internal virtual Engine3.WipeResult vmethod_0(string path, WipeDefinition definition)
        {
            throw new System.NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal object method_4()
        {
            throw new System.NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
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

        internal bool method_1() { return AccessFailed; }
        internal bool method_3() { return Error != null; }
        internal string method_5() { return Path; }
        internal System.Exception method_7() { return Error; }
    }
}
