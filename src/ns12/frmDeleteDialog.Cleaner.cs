using System;
using System.Collections.Generic;
using ns13;

namespace ns12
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

        internal void method_1(bool value) { clearIEHistory = value; }
        internal void method_3(bool value) { cleanerRun = value; }
        internal void method_5(bool value) { clearClipboard = value; }
        internal void method_7(List<string> value) { historyFiles = value; }
        internal void method_9(List<string> value) { historyCopies = value; }

        /// <summary>
        /// Called once before the wipe starts.
        /// </summary>
        private void PrepareCleanerRun()
        {
            throw new NotImplementedException("Recycle bin, cleaner, failed files and leftover temp folders");
        }

        /// <summary>
        /// Called once after the wipe ends, on the dialog's thread, with the failures it left.
        /// </summary>
        private void FinishRun(List<WipeFailure> results)
        {
            throw new NotImplementedException("Recycle bin, cleaner, failed files and leftover temp folders");
        }
    }
}
