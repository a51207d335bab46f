using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using XLDelete2.Engine3;

namespace ns12
{
    internal sealed class frmVerify : Office2007Form
    {
        public frmVerify(List<string> files, List<string> folders, WipeTypes wipeType, string customWipe)
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal WipeTypes method_0()
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

        internal string method_2()
        {
            throw new NotImplementedException("Secure delete: the wipe engine, the delete dialog, the main window's list, the wizard and the command-line switches");
        }

    }
}
