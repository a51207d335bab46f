using Engine3 = XLDelete2.Engine3;

namespace XLDelete2
{
    /// <summary>
    /// Describes a file or folder that could not be wiped or removed
    /// </summary>
    struct WipeFailure
    {
        /// <summary>
        /// For renamed items, Path is the current name, and Reason carries the original.
        /// </summary>
        public string Path;
        public Engine3.WipeResult Result;
        public Engine3.WipeTypes WipeMode;
        public string Reason;
        public bool IsFile;
        public bool RemoveOnReboot;
        /// <summary>
        /// Run fills this slot with the access-denied result, not a retry verdict, when it uses
        /// this constructor.
        /// </summary>
        public bool IsRetriable;

        public WipeFailure(string path, Engine3.WipeResult result, Engine3.WipeTypes wipeMode, string reason, bool isFile, bool removeOnReboot, bool isRetriable)
        {
            Path = path;
            Result = result;
            IsFile = isFile;
            Reason = reason;
            RemoveOnReboot = removeOnReboot;
            WipeMode = wipeMode;
            IsRetriable = isRetriable;
        }
    }
}
