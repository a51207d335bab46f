using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using XLDelete2.Engine3;

namespace ns12
{
    internal sealed class frmJobs : Office2007Form
    {
        public frmJobs()
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }

    }
}
