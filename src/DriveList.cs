/*
 * Shows the root names of fixed and removable drives that are ready, filled once at construction
 * with the first entry preselected. A click raises DriveSelected with the selected name wrapped in
 * DriveChangedArgs.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace XLDelete2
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

        public DriveList()
        {
            foreach (var drive in DriveInfo.GetDrives())
            {
                // IsReady skips drives without media, such as an empty card reader; drives that
                // appear later are not added, because the list is filled only here.
                if ((drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable) && drive.IsReady)
                {
                    Items.Add(drive.Name);
                }
            }
            if (Items.Count > 0)
            {
                SelectedIndex = 0;
            }
        }

        internal string GetSelectedDrive()
        {
            // When nothing is selected, the method returns an empty string rather than null.
            return SelectedItem == null ? "" : SelectedItem.ToString();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // With no subscriber, or no selected item, the click raises nothing.
            if (SelectedItem != null && DriveSelected != null)
            {
                DriveSelected(this, new DriveChangedArgs(GetSelectedDrive()));
            }
        }
    }
}
