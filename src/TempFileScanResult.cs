using System.Collections.Generic;

namespace XLDelete2
{
    /// <summary>
    /// What the start-up scan found: which kinds of leftover wipe folder exist, and the folders.
    /// </summary>
    sealed class TempFileScanResult
    {
        private bool failedFilesFound;
        private bool freeSpaceFilesFound;
        private bool purgeFilesFound;
        internal List<string> Folders = new List<string>();

        internal bool GetFailedFilesFound() { return failedFilesFound; }
        internal void SetFailedFilesFound(bool value) { failedFilesFound = value; }
        internal bool GetFreeSpaceFilesFound() { return freeSpaceFilesFound; }
        internal void SetFreeSpaceFilesFound(bool value) { freeSpaceFilesFound = value; }
        internal bool GetPurgeFilesFound() { return purgeFilesFound; }
        internal void SetPurgeFilesFound(bool value) { purgeFilesFound = value; }
    }
}
