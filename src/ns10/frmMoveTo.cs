using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using XLDelete2.Engine3;

namespace ns10
{
    internal sealed class frmMoveTo : Office2007Form
    {
        public frmMoveTo()
        {
            throw new NotImplementedException("Long path tool, take ownership, about, log and help");
        }

    }
}
