using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using XLDelete2.Engine3;

namespace ns12
{
    internal sealed class frmAbout : Office2007Form
    {
        public frmAbout()
        {
            throw new NotImplementedException("Long path tool, take ownership, about, log and help");
        }

    }
}
