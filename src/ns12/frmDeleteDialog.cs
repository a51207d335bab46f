using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using XLDelete2.Engine3;

namespace ns12
{
    /// <summary>
    /// Runs one WipeJob with progress and an output log. The cleaner's extra steps live in
    /// frmDeleteDialog.Cleaner.cs: PrepareCleanerRun before the wipe, FinishRun after it.
    /// </summary>
    internal sealed partial class frmDeleteDialog : Office2007Form
    {
        public frmDeleteDialog(List<string> files, List<string> folders, WipeTypes wipeType, string customWipe)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal bool method_10()
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }
    }
}
