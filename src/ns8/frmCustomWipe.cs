using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using XLDelete2.Engine3;

namespace ns8
{
    internal sealed class frmCustomWipe : Office2007Form
    {
        public frmCustomWipe()
        {
            throw new NotImplementedException("Preferences and custom wipe schemes");
        }

        public frmCustomWipe(string name)
        {
            throw new NotImplementedException("Preferences and custom wipe schemes");
        }
    }
}
