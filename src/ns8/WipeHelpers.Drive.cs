using System;
using ns12;

namespace ns8
{
    static partial class WipeHelpers
    {
        internal static void smethod_597(frmDrive form, string drive)
        {
            throw new NotImplementedException("Drive tools: free-space wipe and file-table purge (frmDrive, /freespace, /ftpurge)");
        }

        internal static void smethod_554(frmDrive form, string drive)
        {
            throw new NotImplementedException("Drive tools: free-space wipe and file-table purge (frmDrive, /freespace, /ftpurge)");
        }
    }
}
