using System;
using System.Windows.Forms;

namespace ns13
{
    /// <summary>
    /// Carries the drive picked in a DriveList.
    /// </summary>
    sealed class DriveChangedArgs : EventArgs
    {
        internal string Drive;

        public DriveChangedArgs(string drive)
        {
            Drive = drive;
        }
    }

    /// <summary>
    /// Lists the ready fixed and removable drives; a click picks one.
    /// </summary>
    sealed class DriveList : ListBox
    {
        public delegate void DriveSelectedHandler(object sender, DriveChangedArgs args);

        internal event DriveSelectedHandler DriveSelected;

        internal string GetSelectedDrive()
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }
    }
}
