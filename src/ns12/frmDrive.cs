using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using XLDelete2.Engine3;

namespace ns12
{
    internal sealed class frmDrive : Office2007Form
    {
        public frmDrive(WipeTypes wipeType, string customWipe)
        {
            throw new NotImplementedException("Drive tools: free-space wipe and file-table purge (frmDrive, /freespace, /ftpurge)");
        }

    }
}
