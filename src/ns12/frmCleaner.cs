using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using XLDelete2.Engine3;

namespace ns12
{
    internal sealed class frmCleaner : Office2007Form
    {
        public frmCleaner()
        {
            throw new NotImplementedException("Recycle bin, cleaner, failed files and leftover temp folders");
        }

        internal List<string> method_0()
        {
            throw new NotImplementedException("Recycle bin, cleaner, failed files and leftover temp folders");
        }

        internal List<string> method_2()
        {
            throw new NotImplementedException("Recycle bin, cleaner, failed files and leftover temp folders");
        }

        internal List<string> method_4()
        {
            throw new NotImplementedException("Recycle bin, cleaner, failed files and leftover temp folders");
        }

        internal List<string> method_6()
        {
            throw new NotImplementedException("Recycle bin, cleaner, failed files and leftover temp folders");
        }

    }
}
