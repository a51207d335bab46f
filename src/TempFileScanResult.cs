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

        internal bool method_0() { return failedFilesFound; }
        internal void method_1(bool value) { failedFilesFound = value; }
        internal bool method_2() { return freeSpaceFilesFound; }
        internal void method_3(bool value) { freeSpaceFilesFound = value; }
        internal bool method_4() { return purgeFilesFound; }
        internal void method_5(bool value) { purgeFilesFound = value; }
    }
}
