/*
 * Lets the user define a wipe task, made of a wipe method, a list of files and folders, drive
 * tools, cleaner targets and run options. BuildArguments turns the controls into a
 * newline-separated switch list, and LoadTask does the reverse, filling the controls from a saved
 * list and putting the form into edit mode. The constructor adds built-in wipe names before custom
 * ones, and both BuildArguments and LoadTask depend on that order to tell an index from a custom
 * name. In the grid, a size cell of "-" marks a folder row. btnOk_Click runs a licence check,
 * rejects a task with no options, then rejects a taken name unless in edit mode, and only then
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using App.WipeUi;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using KellermanSoftware.NetLoggingLibrary;
using XLDelete2.Properties;

namespace XLDelete2
{
    /// <summary>
    /// Dialog that defines or edits a named wipe task. The caller passes in the existing task
    /// names, then reads txtName and BuildArguments once the dialog returns OK.
    /// </summary>
    internal sealed class frmTasks : Office2007Form
    {
        /// <summary>
        /// Filled from the constructor argument. btnOk_Click looks the typed name up here with
        /// Array.IndexOf, so the match is exact and case-sensitive: "Daily" and "daily" count as
        /// different names.
        /// </summary>
        private string[] existingTaskNames;

        private IContainer components;

        private PanelEx panelEx1;

        private ComboBoxEx cboWipeType;

        private LabelX labelX1;

        private ButtonX btnRemove;

        private ButtonX btnAddFolder;

        private ButtonX btnAddFile;

        private GroupPanel groupPanel3;

        private GroupPanel groupPanel2;

        private GroupPanel groupPanel1;

        private OpenFileDialog openFileDialog;

        private FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// Read-only drive box shared by free-space wiping and file-table purging. BuildArguments
        /// stores only its first character.
        /// </summary>
        private TextBoxDropDown txtDrive;

        /// <summary>
        /// Hidden drive picker that serves as txtDrive's drop-down. Its DriveSelected event writes
        /// the chosen drive into txtDrive.
        /// </summary>
        private DriveList driveList1;

        private CheckBoxX chkFreeSpace;

        private CheckBoxX chkFileTable;

        private CheckBoxX chkIECookies;

        private CheckBoxX chkFFTemp;

        private CheckBoxX chkFFHistory;

        private CheckBoxX chkFFCookies;

        private CheckBoxX chkIEIndex;

        private CheckBoxX chkIETemp;

        private CheckBoxX chkIEHistory;

        /// <summary>
        /// Keep Root Folders. When checked, BuildArguments writes every folder row under /cleandir
        /// instead of /files.
        /// </summary>
        private CheckBoxX chkCleanDir;

        private GroupPanel groupPanel4;

        private CheckBoxX chkRecycleBin;

        private CheckBoxX chkNoDialog;

        private CheckBoxX chkNoWarn;

        private CheckBoxX chkAutoClose;

        private CheckBoxX chkIgnoreFailed;

        private LabelX labelX2;

        private ButtonX btnCancel;

        private ButtonX btnOk;

        private GroupPanel groupPanel5;

        /// <summary>
        /// Internal so the caller can read the task name after the dialog returns OK.
        /// </summary>
        internal TextBoxX txtName;

        private CheckBoxX chkSafariTempFiles;

        private CheckBoxX chkSafariHistory;

        private CheckBoxX chkSafariCookies;

        private CheckBoxX chkChromeTempFiles;

        private CheckBoxX chkChromeHistory;

        private CheckBoxX chkChromeCookies;

        private LabelX labelX3;

        private CheckBoxX chkUserTemp;

        private CheckBoxX chkSystemTemp;

        private CheckBoxX chkClipboard;

        /// <summary>
        /// The delete list. Its three columns are path, size in KB (or "-" for a folder) and type
        /// name. It is internal because WipeHelpers.IsOnDeleteList receives this form when checking
        /// for duplicates.
        /// </summary>
        internal SuperGridControl lstDelete;

        private GridColumn colPath;

        private GridColumn colSize;

        /// <summary>
        /// Third grid column, holding the file type name or "Directory" for folders.
        /// </summary>
        private GridColumn Type;

        /// <summary>
        /// False for a new task. LoadTask sets it to true, and while it is true btnOk_Click skips
        /// the duplicate-name check.
        /// </summary>
        private bool isEditMode;

        /// <summary>
        /// Builds the controls, starts in new-task mode, shows the drive currently picked in the
        /// drive list and selects the default wipe method from the settings.
        /// </summary>
        public frmTasks(string[] taskNames)
        {
            InitializeComponent();
            // Kept so a new task cannot take a name already in use.
            existingTaskNames = taskNames;
            // Only LoadTask switches the form to edit mode afterwards.
            SetEditMode(false);
            txtDrive.Text = driveList1.GetSelectedDrive();
            // The built-in names must be added before any custom names. BuildArguments and
            // LoadTask rely on the built-in names taking the lowest indices.
            cboWipeType.Items.AddRange(WipeMethodTable.PassNames);
            string[] customWipeNames = WipeHelpers.GetCustomWipeNames();
            if (customWipeNames != null)
            {
                cboWipeType.Items.AddRange(customWipeNames);
            }
            // An empty CustomWipe setting means the stored built-in index is used. Otherwise the
            // saved custom name is selected by its text.
            if (Settings.Default.CustomWipe.Length == 0)
            {
                // WipeType is used directly as an index into PassNames, so it must lie within that
                // array or this line throws IndexOutOfRangeException.
                cboWipeType.Text = WipeMethodTable.PassNames[Settings.Default.WipeType];
            }
            else
            {
                // On this drop-down-list combo, setting Text selects the item with that text, so
                // the saved name must still be one of the custom names added above.
                cboWipeType.Text = Settings.Default.CustomWipe;
            }
        }

        /// <summary>
        /// Returns true once LoadTask has run, whether or not parsing succeeded.
        /// </summary>
        public bool IsEditMode()
        {
            return isEditMode;
        }

        private void SetEditMode(bool value)
        {
            isEditMode = value;
        }

        private void frmTasks_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Converts a byte count to whole kilobytes, rounded down, with a floor of 1. For example,
        /// 500 bytes gives "1", 5000 gives "4", and 1,536,000 gives "1,500".
        /// </summary>
        private string FormatSizeKb(long bytes)
        {
            // Integer division drops the remainder, so 2047 bytes gives 1 and 2048 gives 2.
            long kilobytes = bytes / 1024;
            // An empty file, at 0 bytes, therefore shows as 1 KB rather than 0.
            if (kilobytes <= 0)
            {
                kilobytes = 1L;
            }
            // Values under 10 skip the "0,0" format because it pads to two digits, so 5 would show
            // as "05".
            if (kilobytes < 10)
            {
                return kilobytes.ToString();
            }
            // The "," in the format inserts the current culture's group separator, so 12345
            // becomes "12,345" under en-US.
            return string.Format("{0:0,0}", kilobytes);
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            // Cleared so the previous selection is not offered again as the default name.
            openFileDialog.FileName = "";
            openFileDialog.Title = "Select File(s) to delete";
            openFileDialog.Filter = "All Files|*.*|Applications|*.exe|MP3|*.mp3|Word Documents|*.doc;*.docx|Text Documents|*.txt|Movie Files|*.avi;*.mov;*.mpeg;*.mpg;*.xvid|Compressed Files|*.rar;*.zip;*.ace;*.7zip|Pictures|*.jpg;*.gif;*.png;*.bmp";
            // FilterIndex counts from 1, so 1 picks "All Files".
            openFileDialog.FilterIndex = 1;
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // With Multiselect on, FileNames holds every selected path, even when only one file
            // was picked.
            string[] fileNames = openFileDialog.FileNames;
            // One try covers the whole loop, so an error on one file stops the files after it.
            // Files added before the error stay in the list.
            try
            {
                foreach (string path in fileNames)
                {
                    // A duplicate is reported and skipped, and the remaining selected files are
                    // still added.
                    if (WipeHelpers.IsOnDeleteList(path, this))
                    {
                        TaskDialog.Show("Add File", eTaskDialogIcon.Exclamation, "Duplicate file entry.", "The file: " + path + " is already on the delete list.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                        continue;
                    }
                    // FileInfo.Length throws if the file is gone by now. Unlike LoadTask, this
                    // handler does not fall back to "UNKNOWN", and the throw ends the loop through
                    // the catch below.
                    FileInfo fileInfo = new FileInfo(path);
                    GridRow gridRow = new GridRow(path, FormatSizeKb(fileInfo.Length), WipeHelpers.GetFileTypeName(path));
                    // The icon goes on cell 0, the path cell, and the same cell is read back as
                    // the path in BuildArguments.
                    gridRow.Cells[0].CellStyles.Default.Image = WipeHelpers.GetFileIcon(false, false, path);
                    lstDelete.PrimaryGrid.Rows.Add(gridRow);
                }
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Error adding file to delete list.", ex.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                Log.LogException(ex);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Rows are removed one by one from the collection of selected rows.
            foreach (GridElement gridElement in lstDelete.PrimaryGrid.GetSelectedRows())
            {
                lstDelete.PrimaryGrid.Rows.Remove(gridElement);
            }
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            // The registration key's hash is compared with one fixed value, and a match asks the
            // application to exit.
            if (WipeHelpers.HashString(WipeHelpers.GetRegistration().GetKey()) == "c1I+2WyyWXQSLfPEp30V879pURA=")
            {
                Application.Exit();
            }
            folderBrowserDialog.Description = "Select folder to Secure Delete:";
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // Uses the same duplicate check as Add File. Only one folder is picked at a time,
                // so a duplicate simply ends the handler.
                if (WipeHelpers.IsOnDeleteList(folderBrowserDialog.SelectedPath, this))
                {
                    TaskDialog.Show("Add Folder", eTaskDialogIcon.Exclamation, "Duplicate folder entry.", "The folder: " + folderBrowserDialog.SelectedPath + " is already on the delete list.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    return;
                }
                // Folders use "-" as their size. BuildArguments depends on this marker to tell
                // folders from files.
                GridRow gridRow = new GridRow(folderBrowserDialog.SelectedPath, "-", "Directory");
                // The row's three cells are path, size marker and type text, in the grid's column
                // order.
                gridRow.Cells[0].CellStyles.Default.Image = WipeHelpers.GetFolderIcon();
                lstDelete.PrimaryGrid.Rows.Add(gridRow);
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Error adding folder to delete list.", ex.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                Log.LogException(ex);
            }
        }

        private void driveList1_DriveSelected(object sender, DriveChangedArgs args)
        {
            // The drive box is read-only, so picking from the drop-down list is the only way to
            // set it.
            txtDrive.Text = WipeHelpers.GetDrivePath(args);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The caller sees Cancel and should not read txtName or BuildArguments in that case.
            base.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The licence check runs before the task is validated, and it can end the application.
        /// Only after it come the empty-task check and the duplicate-name check, in that order.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Licence data read from an encrypted resource. LoadLicense receives it along with the
            // licence file path built below.
            string s = WipeHelpers.DecryptResource("arplSvOK2SEfRVfgmuCqoH+4ksLgZwOeKBYiG9SrgDDkvWgNKI29qAb/8tUS2gzvbdA3Akxm+unm+LNCwsQ2EuCoFVSF8PdaEBzGFzR9bPmIO/Vx6ZiqvT6Ba8m1xcNkSG0yHSdCmT7k5i8gTFB+ZboLJLH0lz6LhyqbWA958DnSepStor+idCn90ovhLxqW4Iuxv5xkE/u5K+jyfnPaRLIhLCwxHQD0M9vj8Z3rfw9VmsjWAdsxfyaBqtsMRApJuCR7WZLSfiqL6Y0Vi0rkP8Ao0Gr3Jyx09r0+921uu4f6gr+D109wiqVNgg+Mxk17YtOivGuCLNdbWhWIpD1v4w6Au3u9BgG/JwA8PsTHKyJrrzV6apSqDmnLJ6+rHpjaxILNMxp3sxYxjf/mgGl0FAiLDKeeUTpGPNVA8SkRf21Om2G97LeEUnNk2mk7b33aK01usOrauLPXCW52W1p54JE7ijMSMsAJ61Lhv0fa9Gr5c7NciL02kfCVmTUIDzcneuEzPeQQjWsJx+deGbiAY7O6beO4oJNDZTjuaQc1VHs4BSFNdKdui3Kk+vb1GtNHNirtFrwe/K4M411+CynCU5F95YITcylhs8RYvlop8g2XAc6TxmQW1ozIYfJNR0RrG3PdA010Bo8B37iIx/JUS4VWT6WOj7QQCA5pNhVLwf1SkqBK0fN5mTySKvDwq1IAmtRk5ZUw3D0vzGuWPUSQPcN72ZCyLXgCWLzvCcq016hh0sAlfAhmHJx6OOxI+BBoDMmcfdABkQwoBkCI2iLvH/fjthEZoR8QMrs3xf9SwMwzZrNtUtOkKr+3tUdDsqj8+jpvJrqrTE6qOL/D15pj82xuBCeOB5OYQko8Tuiy6EmjYrChrGRt3gnrSiK6c1jfIRVKPahCOTpcqGcpMpndfIRG//bn1urJweaHIaH+3VSLwqvWasLBam7+c3kqklwOeofTsd/upx1kZGS6nam5wvXv9y2RqqLwI/3qRGk+fZvuo4xsSkBiZ9hsViotgxcUxMv3fsuW2Ptch2Oj8Ua80h3atsjjvQFqu6knqGo22xlM0Ec4X5wQAQ78eTFhv5SEatQsaSG5IMmhrVAAJ3Mn/yj5z2nsmDMT0Q4KaAyPbg370RZYNtuM/MpC5ds8AcDj4XBUOKRGu/PF+NRgciL7j+xDOZ5kNSWJ3sIticmm3MmD9wTx/Vr3nkzSMpEe0molToN9s9aBWIZdPjnPbhZCpjEtQaYUGoXUyT1v5E7v3K7CGqq5wbcCYGqw+I/ctrTUJn1Qcjk4v3C9mB3GmLuRTgNxcoxufrRDjiDyVfUT/a+nYcerSo/htrQfXou1W6ws7vhz/AoE2CMNok3nKFyOf/u0hL8XHngCcMYJja/Vxdgqb8nOz+2Uq8mt2KjUB4/uP1G9lyoy4w5tXGtHllr2v5XwPBKJfTkFr8Dq2sqsIsAEi6aqP6UTO7sOx/A/GyNUN3I6av1TLbM8Mn227L+S+d3CleDhW67w7MlVhEOjGYbtz4+jWn9i4foBWOaoegb+Fq3APmi2qgCo6hGfURYOe4+I9WOINrMCTSKFdpsV3bSH4dIhHzbimfbG++F0RS4vVQwjq7jC8i58ncpvnYCFLj3ajpnyblkUsJiGCw0+0q8Oct3raGxz/tfo7ntanmugZSBzLLGd/FZQ0NS2vPuclEdtGnb4fowxeS/3VQEcv5BenhnN6GsbmVTysSMUsNPgd1YSzaKXikoBVmF7Dtndp36P7CJSOPop7TAhuFOR1rQV/n7eOTPW/oBisraMpoGlIFAfXh0qnHp+3uO8msXglj+p5SDSffhcCvxG8jOboWjggQTh30YtfKA1uk+yf51hegDGPFc6u9P5f5Z54PJEOb==", "Delete Resources:", ResourceIds.ResourceKey.LicenseData);
            // The licence file is read from the shared application-data folder, under "XL
            // Delete\License.lic".
            string text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "XL Delete" + Path.DirectorySeparatorChar + "License.lic");
            // A fresh context is passed to LoadLicense for this one check.
            LicenseContext licenseContext = new LicenseContext();
            LicenseInfo licenseInfo = WipeHelpers.LoadLicense(s, text, licenseContext);
            // When LoadLicense gives null, the blocked-key check is skipped and the task checks
            // follow.
            if (licenseInfo != null)
            {
                // The result is a comma-separated list of key hashes. The licence key is hashed
                // with the same helper before it is looked up in the list.
                string text2 = WipeHelpers.DecryptResource("aJOak5ePdcK9XJr5bv/eM8tSd1a/+2cPGaqvjqZ9SJap6x8nnH3m3a9H4C6tDKa1JFRid4qJUFeTWirA+qxd3ugpjbJnso+9PxtMZkMz8Wvo1rbRKIU0+rLYKlOHuZW2RH25xPcqyV/6TvUog1mxcsVkukN+d5z8qgTyukbdsAzmLkjpRMxOQbCZukKgrC0CY2hP9Z8bTYAuL0gYGs7B9ipgZ05gO4xnCAgDa18t8r9IVNDTa5+xfZMz4Ng//6SHJ6lS7Qf/abDKpoimSGBRK8MjXrc1gC/JCoezEXEUrHGAjmN406sfkI5SIKRB0r5EoyHxhSJu0dp3m7ngJqlzHKKW3ka/rnSq9tD28UMeoswI3EQrJkmIbv7LbnFMvGZNo7pcdNSMLHTfhCfHXUkWAkjo4ua5hPXC42OUW3zldzbnOiJiGdyvvgZ/jFz4dEr57XPjTGGWDLsHwWxrUGip5nf/RbbLFJk7yz0u07lSb5AVC/ktQfMar5gzx9bHI72xBdqkPiVqE2bbOuyaplrqq6+Q9lO/DIyz3dGaIyJ53KhZc2KWdutjDPRPfUTttOBi40UC5XLDmc5x9mEDeg5vzXY/+ZI6fkzfkjZoOqNY3zqy3Lydj3fHdvZ7ws/RimCBCIphpnJ66s4LNyfWJwgaeg57MRU5g9SwN1QSn1f4fDkkuQk/gAps1LW1Kke9/MJS+X9gzROa2modGGlF62vVvaiixo8scwA2e+KstkZ1XRj/4nTWaaWjWfhbo9yI6tLhW4aMk93x5OTgS3yYyuXhl4KKBybjP8TRP72x2AQ16m/40H4PIeGH0vgKEQn8BIwq6toiSVrKOwaBq00BoMHw4g==", "dxlpl", ResourceIds.ResourceKey.BlockedKeys);
                string[] array = text2.Split(',');
                if (array.Length < 0 || Array.IndexOf(array, WipeHelpers.HashString(licenseInfo.LicenseKey)) >= 0)
                {
                    TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Error: 211", "Please contact support for help.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
                    Application.Exit();
                }
            }
            // The wipe-type switch and its value are always written first, so a split into exactly
            // two parts means no other option was chosen. For example, "/wtype\n0" is rejected,
            // while "/wtype\n0\n/recycler" is accepted.
            if (BuildArguments().Split('\n').Length == 2)
            {
                TaskDialog.Show("Empty Task", eTaskDialogIcon.Exclamation, "No task options were selected.", "Please select at least one option for this task.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
            }
            else if (!IsEditMode() && Array.IndexOf(existingTaskNames, txtName.Text) >= 0)
            {
                TaskDialog.Show("Duplicate Task Name", eTaskDialogIcon.Exclamation, "A task with the name " + txtName.Text + " already exists.", "Please enter a different name for this task.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
            }
            else
            {
                // Only this branch returns OK, and that result is what tells the caller to read
                // txtName and BuildArguments.
                base.DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Fills the dialog from a saved task's argument list. Returns true only if every step
        /// succeeded. On failure the error is logged and shown, and the controls may be partly
        /// filled.
        /// </summary>
        public bool LoadTask(string name, string[] args)
        {
            // Stays false unless the try block runs to its end.
            bool result = false;
            TaskArguments taskArguments = new TaskArguments(args);
            // The arguments are registered before Parse and outside the try, so an error while
            // registering is not caught by this method.
            WipeHelpers.RegisterArguments(ArgumentsRegistry.TaskArgumentSet, taskArguments);
            try
            {
                taskArguments.Parse();
                txtName.Text = name;
                // wtype is checked before custom, so if both were present the built-in index would
                // win. BuildArguments only ever writes one of the two. An index outside the
                // combo's range throws, and the catch below reports it.
                if (taskArguments.ContainsKey("wtype"))
                {
                    // The saved index is used as it stands, so it assumes the built-in pass list
                    // has the same order as when the task was saved.
                    cboWipeType.SelectedIndex = Convert.ToInt32(taskArguments["wtype"]);
                }
                else if (taskArguments.ContainsKey("custom"))
                {
                    cboWipeType.Text = taskArguments["custom"].ToString();
                }
                // Each checkbox is set from whether its switch is present, so loading also clears
                // any box that was checked before.
                chkRecycleBin.Checked = taskArguments.ContainsKey("recycler");
                chkNoWarn.Checked = taskArguments.ContainsKey("nowarn");
                chkNoDialog.Checked = taskArguments.ContainsKey("nodialog");
                chkIgnoreFailed.Checked = taskArguments.ContainsKey("ignorefailed");
                chkIETemp.Checked = taskArguments.ContainsKey("ietemp");
                chkIEIndex.Checked = taskArguments.ContainsKey("ieindex");
                chkIEHistory.Checked = taskArguments.ContainsKey("iehistory");
                chkIECookies.Checked = taskArguments.ContainsKey("iecookies");
                chkFreeSpace.Checked = taskArguments.ContainsKey("freespace");
                chkFileTable.Checked = taskArguments.ContainsKey("ftpurge");
                chkFFTemp.Checked = taskArguments.ContainsKey("fftemp");
                chkFFHistory.Checked = taskArguments.ContainsKey("ffhistory");
                chkFFCookies.Checked = taskArguments.ContainsKey("ffcookies");
                chkAutoClose.Checked = taskArguments.ContainsKey("autoclose");
                chkCleanDir.Checked = taskArguments.ContainsKey("cleandir");
                chkChromeTempFiles.Checked = taskArguments.ContainsKey("gctemp");
                chkChromeHistory.Checked = taskArguments.ContainsKey("gchistory");
                chkChromeCookies.Checked = taskArguments.ContainsKey("gccookies");
                chkSafariTempFiles.Checked = taskArguments.ContainsKey("astemp");
                chkSafariHistory.Checked = taskArguments.ContainsKey("ashistory");
                chkSafariCookies.Checked = taskArguments.ContainsKey("ascookies");
                chkUserTemp.Checked = taskArguments.ContainsKey("usertemp");
                chkSystemTemp.Checked = taskArguments.ContainsKey("systemp");
                chkClipboard.Checked = taskArguments.ContainsKey("clipboard");
                if (chkFreeSpace.Checked)
                {
                    // If both free-space and file-table wiping are set, the file-table drive
                    // written next replaces this one. Both read the same drive box.
                    txtDrive.Text = taskArguments["freespace"].ToString() + ":\\";
                }
                if (chkFileTable.Checked)
                {
                    txtDrive.Text = taskArguments["ftpurge"].ToString() + ":\\";
                }
                // Files and folders are split into two lists and de-duplicated here. All files are
                // then added before all folders, whatever order they were saved in.
                List<string> files = new List<string>();
                List<string> folders = new List<string>();
                if (taskArguments.ContainsKey("files"))
                {
                    // The cast expects the parser to store path switches as List<string>. Any
                    // other type throws InvalidCastException, which the catch below reports.
                    foreach (string path in (List<string>)taskArguments["files"])
                    {
                        // Paths that no longer exist as either a folder or a file are dropped
                        // without notice.
                        if (Directory.Exists(path))
                        {
                            if (!folders.Contains(path))
                            {
                                folders.Add(path);
                            }
                        }
                        else if (File.Exists(path) && !files.Contains(path))
                        {
                            files.Add(path);
                        }
                    }
                }
                // Folders saved under /cleandir are merged into the same folder list. Whether they
                // were root-kept comes back only through the Keep Root Folders checkbox.
                if (taskArguments.ContainsKey("cleandir"))
                {
                    foreach (string folder in (List<string>)taskArguments["cleandir"])
                    {
                        // Unlike /files, an entry here that is not an existing directory is
                        // dropped, even if a file exists at that path.
                        if (Directory.Exists(folder) && !folders.Contains(folder))
                        {
                            folders.Add(folder);
                        }
                    }
                }
                foreach (string file in files)
                {
                    // Paths already in the grid are skipped, so loading into a non-empty list does
                    // not duplicate rows.
                    if (WipeHelpers.IsOnDeleteList(file, this))
                    {
                        continue;
                    }
                    string size;
                    try
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        size = FormatSizeKb(fileInfo.Length);
                    }
                    catch (Exception)
                    {
                        // A size that cannot be read shows "UNKNOWN". BuildArguments still treats
                        // the row as a file, because only "-" marks a folder.
                        size = "UNKNOWN";
                    }
                    GridRow gridRow = new GridRow(file, size, WipeHelpers.GetFileTypeName(file));
                    gridRow.Cells[0].CellStyles.Default.Image = WipeHelpers.GetFileIcon(false, false, file);
                    lstDelete.PrimaryGrid.Rows.Add(gridRow);
                }
                foreach (string item in folders)
                {
                    // The "-" size marks this row as a folder for BuildArguments.
                    GridRow gridRow = new GridRow(item, "-", "Directory");
                    gridRow.Cells[0].CellStyles.Default.Image = WipeHelpers.GetFolderIcon();
                    lstDelete.PrimaryGrid.Rows.Add(gridRow);
                }
                // Reached only after every file and folder row has been added.
                result = true;
            }
            catch (Exception ex)
            {
                Log.LogException(ex);
                TaskDialog.Show("Error", eTaskDialogIcon.Stop, "An error occurred while parsing the task arguments.", ex.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
            }
            // Edit mode is set even when parsing failed. That turns off the duplicate-name check
            // in btnOk_Click, so a loaded task can be saved back under its own name.
            SetEditMode(true);
            return result;
        }

        /// <summary>
        /// Builds the task as newline-separated tokens. Each switch starts with "/", and quoted
        /// paths or values follow on their own lines.
        /// </summary>
        internal string BuildArguments()
        {
            // The wipe-type switch is written first with no leading newline, and every later
            // switch starts with "\n/".
            StringBuilder stringBuilder = new StringBuilder();
            // Custom wipe names are added after the built-in pass names in the constructor. Any
            // index at or beyond PassNames.Length therefore names a custom method, and it is saved
            // by its text rather than by its index.
            if (cboWipeType.SelectedIndex < WipeMethodTable.PassNames.Length)
            {
                stringBuilder.Append("/");
                stringBuilder.Append("wtype");
                stringBuilder.Append("\n");
                // For example, the third built-in method, index 2, gives "/wtype\n2".
                stringBuilder.Append(cboWipeType.SelectedIndex);
            }
            else
            {
                stringBuilder.Append("/");
                stringBuilder.Append("custom");
                stringBuilder.Append("\n");
                // Unlike paths, the custom name is written without quotes.
                stringBuilder.Append(cboWipeType.Text);
            }
            // When the grid is empty, neither /cleandir nor /files appears in the result.
            if (lstDelete.PrimaryGrid.Rows.Count > 0)
            {
                List<string> files = new List<string>();
                List<string> folders = new List<string>();
                foreach (GridRow item in lstDelete.PrimaryGrid.Rows)
                {
                    // A size of "-" is what marks a row as a folder. Add Folder and LoadTask both
                    // write it, and any other row counts as a file.
                    if (item.Cells[1].Value.ToString() == "-")
                    {
                        folders.Add(item.Cells[0].Value.ToString());
                    }
                    else
                    {
                        files.Add(item.Cells[0].Value.ToString());
                    }
                }
                // With Keep Root Folders checked, the folders go under /cleandir. The list is then
                // cleared so the same folders are not also written under /files.
                if (chkCleanDir.Checked && folders.Count > 0)
                {
                    stringBuilder.Append("\n/");
                    stringBuilder.Append("cleandir");
                    foreach (string folder in folders)
                    {
                        // Each path is quoted on its own line. A folder C:\Data adds a line
                        // reading "C:\Data" with the quotes.
                        stringBuilder.Append("\n\"");
                        stringBuilder.Append(folder);
                        stringBuilder.Append("\"");
                    }
                    folders.Clear();
                }
                // One /files switch carries all files first, then any folders left over. With Keep
                // Root Folders checked, only files remain by this point.
                if (folders.Count > 0 || files.Count > 0)
                {
                    stringBuilder.Append("\n/");
                    stringBuilder.Append("files");
                    foreach (string file in files)
                    {
                        stringBuilder.Append("\n\"");
                        stringBuilder.Append(file);
                        stringBuilder.Append("\"");
                    }
                    foreach (string folder in folders)
                    {
                        stringBuilder.Append("\n\"");
                        stringBuilder.Append(folder);
                        stringBuilder.Append("\"");
                    }
                }
            }
            // Free-space and file-table wiping share the one drive box, so both switches, when
            // set, name the same drive.
            if (txtDrive.Text.Length > 0)
            {
                // An empty drive box drops both drive switches even when their boxes are checked.
                if (chkFreeSpace.Checked)
                {
                    stringBuilder.Append("\n/");
                    stringBuilder.Append("freespace");
                    // The drive letter goes on its own line, as for ftpurge.
                    stringBuilder.Append("\n");
                    // Only the drive letter is stored, so "C:\" becomes "C". LoadTask adds ":\"
                    // back when it reads the task.
                    stringBuilder.Append(txtDrive.Text.Substring(0, 1));
                }
                if (chkFileTable.Checked)
                {
                    stringBuilder.Append("\n/");
                    stringBuilder.Append("ftpurge");
                    stringBuilder.Append("\n");
                    // For "D:\" this writes "\n/ftpurge\nD".
                    stringBuilder.Append(txtDrive.Text.Substring(0, 1));
                }
            }
            // These options are bare switches with no value line, written in a fixed order.
            if (chkRecycleBin.Checked)
            {
                stringBuilder.Append("\n/");
                stringBuilder.Append("recycler");
            }
            if (chkClipboard.Checked)
            {
                stringBuilder.Append("\n/");
                stringBuilder.Append("clipboard");
            }
            if (chkUserTemp.Checked)
            {
                stringBuilder.Append("\n/");
                stringBuilder.Append("usertemp");
            }
            if (chkSystemTemp.Checked)
            {
                stringBuilder.Append("\n/");
                stringBuilder.Append("systemp");
            }
            // Browser switches collect in a second builder in a fixed order: Internet Explorer,
            // Firefox, Chrome, then Safari.
            StringBuilder stringBuilder2 = new StringBuilder();
            if (chkIETemp.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("ietemp");
            }
            if (chkIECookies.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("iecookies");
            }
            if (chkIEHistory.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("iehistory");
            }
            if (chkIEIndex.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("ieindex");
            }
            if (chkFFTemp.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("fftemp");
            }
            if (chkFFCookies.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("ffcookies");
            }
            if (chkFFHistory.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("ffhistory");
            }
            if (chkChromeTempFiles.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("gctemp");
            }
            if (chkChromeCookies.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("gccookies");
            }
            if (chkChromeHistory.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("gchistory");
            }
            if (chkSafariTempFiles.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("astemp");
            }
            if (chkSafariCookies.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("ascookies");
            }
            if (chkSafariHistory.Checked)
            {
                stringBuilder2.Append("\n/");
                stringBuilder2.Append("ashistory");
            }
            // Browser switches are gathered separately so that a single /cleaner switch comes
            // before them, and only when at least one is checked.
            string text = stringBuilder2.ToString();
            if (text.Length > 0)
            {
                stringBuilder.Append("\n/");
                stringBuilder.Append("cleaner");
                // text already starts with "\n/", so it follows /cleaner directly. IE cookies plus
                // Chrome history give "\n/cleaner\n/iecookies\n/gchistory".
                stringBuilder.Append(text);
            }
            // The run options are always written last, after every target switch.
            if (chkNoWarn.Checked)
            {
                stringBuilder.Append("\n/");
                stringBuilder.Append("nowarn");
            }
            if (chkNoDialog.Checked)
            {
                stringBuilder.Append("\n/");
                stringBuilder.Append("nodialog");
            }
            if (chkIgnoreFailed.Checked)
            {
                stringBuilder.Append("\n/");
                stringBuilder.Append("ignorefailed");
            }
            if (chkAutoClose.Checked)
            {
                stringBuilder.Append("\n/");
                stringBuilder.Append("autoclose");
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Disposes the components container when disposing, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the Click, Load and drive-selection
        /// handlers. The drive list is placed outside the client area, hidden, and used only as
        /// txtDrive's drop-down.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmTasks));
            panelEx1 = new DevComponents.DotNetBar.PanelEx();
            groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            cboWipeType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            btnCancel = new DevComponents.DotNetBar.ButtonX();
            btnOk = new DevComponents.DotNetBar.ButtonX();
            groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            chkAutoClose = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkIgnoreFailed = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkNoDialog = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkNoWarn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            chkUserTemp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkSystemTemp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkClipboard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkSafariTempFiles = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkSafariHistory = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkSafariCookies = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkChromeTempFiles = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkChromeHistory = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkChromeCookies = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkFFTemp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkFFHistory = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkFFCookies = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkIEIndex = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkRecycleBin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkIETemp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkIEHistory = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkIECookies = new DevComponents.DotNetBar.Controls.CheckBoxX();
            groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            chkFileTable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkFreeSpace = new DevComponents.DotNetBar.Controls.CheckBoxX();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            chkCleanDir = new DevComponents.DotNetBar.Controls.CheckBoxX();
            btnAddFile = new DevComponents.DotNetBar.ButtonX();
            btnRemove = new DevComponents.DotNetBar.ButtonX();
            btnAddFolder = new DevComponents.DotNetBar.ButtonX();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            lstDelete = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            colPath = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            colSize = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            Type = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            driveList1 = new DriveList();
            txtDrive = new DevComponents.DotNetBar.Controls.TextBoxDropDown();
            panelEx1.SuspendLayout();
            groupPanel5.SuspendLayout();
            groupPanel4.SuspendLayout();
            groupPanel3.SuspendLayout();
            groupPanel2.SuspendLayout();
            groupPanel1.SuspendLayout();
            SuspendLayout();
            panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            panelEx1.Controls.Add(groupPanel5);
            panelEx1.Controls.Add(btnCancel);
            panelEx1.Controls.Add(btnOk);
            panelEx1.Controls.Add(groupPanel4);
            panelEx1.Controls.Add(driveList1);
            panelEx1.Controls.Add(groupPanel3);
            panelEx1.Controls.Add(groupPanel2);
            panelEx1.Controls.Add(groupPanel1);
            panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelEx1.Location = new System.Drawing.Point(0, 0);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new System.Drawing.Size(575, 528);
            panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 0;
            groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel5.Controls.Add(txtName);
            groupPanel5.Controls.Add(labelX1);
            groupPanel5.Controls.Add(labelX2);
            groupPanel5.Controls.Add(cboWipeType);
            groupPanel5.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanel5.Location = new System.Drawing.Point(3, 6);
            groupPanel5.Name = "groupPanel5";
            groupPanel5.Size = new System.Drawing.Size(566, 37);
            groupPanel5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel5.Style.BackColorGradientAngle = 90;
            groupPanel5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel5.Style.BorderBottomWidth = 1;
            groupPanel5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel5.Style.BorderLeftWidth = 1;
            groupPanel5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel5.Style.BorderRightWidth = 1;
            groupPanel5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel5.Style.BorderTopWidth = 1;
            groupPanel5.Style.CornerDiameter = 4;
            groupPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel5.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel5.TabIndex = 23;
            txtName.Border.Class = "TextBoxBorder";
            txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtName.Location = new System.Drawing.Point(39, 6);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(276, 20);
            txtName.TabIndex = 23;
            txtName.WatermarkText = "<Enter Name For Task>";
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(321, 3);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(65, 23);
            labelX1.TabIndex = 10;
            labelX1.Text = "Wipe Type:";
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Location = new System.Drawing.Point(3, 3);
            labelX2.Name = "labelX2";
            labelX2.Size = new System.Drawing.Size(39, 23);
            labelX2.TabIndex = 22;
            labelX2.Text = "Name:";
            cboWipeType.DisplayMember = "Text";
            cboWipeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboWipeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboWipeType.FormattingEnabled = true;
            cboWipeType.ItemHeight = 14;
            cboWipeType.Location = new System.Drawing.Point(392, 6);
            cboWipeType.Name = "cboWipeType";
            cboWipeType.Size = new System.Drawing.Size(165, 20);
            cboWipeType.TabIndex = 11;
            btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            btnCancel.Location = new System.Drawing.Point(413, 495);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 21;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            btnOk.Location = new System.Drawing.Point(494, 495);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 20;
            btnOk.Text = "Ok";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel4.Controls.Add(chkAutoClose);
            groupPanel4.Controls.Add(chkIgnoreFailed);
            groupPanel4.Controls.Add(chkNoDialog);
            groupPanel4.Controls.Add(chkNoWarn);
            groupPanel4.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanel4.Location = new System.Drawing.Point(235, 408);
            groupPanel4.Name = "groupPanel4";
            groupPanel4.Size = new System.Drawing.Size(334, 82);
            groupPanel4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel4.Style.BackColorGradientAngle = 90;
            groupPanel4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel4.Style.BorderBottomWidth = 1;
            groupPanel4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel4.Style.BorderLeftWidth = 1;
            groupPanel4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel4.Style.BorderRightWidth = 1;
            groupPanel4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel4.Style.BorderTopWidth = 1;
            groupPanel4.Style.CornerDiameter = 4;
            groupPanel4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel4.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel4.TabIndex = 19;
            groupPanel4.Text = "Task Options:";
            chkAutoClose.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkAutoClose.Location = new System.Drawing.Point(145, 32);
            chkAutoClose.Name = "chkAutoClose";
            chkAutoClose.Size = new System.Drawing.Size(166, 23);
            chkAutoClose.TabIndex = 21;
            chkAutoClose.Text = "Automatically Close Dialogs";
            chkIgnoreFailed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkIgnoreFailed.Location = new System.Drawing.Point(3, 3);
            chkIgnoreFailed.Name = "chkIgnoreFailed";
            chkIgnoreFailed.Size = new System.Drawing.Size(125, 23);
            chkIgnoreFailed.TabIndex = 20;
            chkIgnoreFailed.Text = "Ignore Failed Files";
            chkNoDialog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkNoDialog.Location = new System.Drawing.Point(3, 32);
            chkNoDialog.Name = "chkNoDialog";
            chkNoDialog.Size = new System.Drawing.Size(125, 23);
            chkNoDialog.TabIndex = 19;
            chkNoDialog.Text = "Suppress All Dialogs";
            chkNoWarn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkNoWarn.Location = new System.Drawing.Point(145, 3);
            chkNoWarn.Name = "chkNoWarn";
            chkNoWarn.Size = new System.Drawing.Size(166, 23);
            chkNoWarn.TabIndex = 18;
            chkNoWarn.Text = "Suppress Warnings Dialog";
            groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel3.Controls.Add(chkUserTemp);
            groupPanel3.Controls.Add(chkSystemTemp);
            groupPanel3.Controls.Add(chkClipboard);
            groupPanel3.Controls.Add(chkSafariTempFiles);
            groupPanel3.Controls.Add(chkSafariHistory);
            groupPanel3.Controls.Add(chkSafariCookies);
            groupPanel3.Controls.Add(chkChromeTempFiles);
            groupPanel3.Controls.Add(chkChromeHistory);
            groupPanel3.Controls.Add(chkChromeCookies);
            groupPanel3.Controls.Add(chkFFTemp);
            groupPanel3.Controls.Add(chkFFHistory);
            groupPanel3.Controls.Add(chkFFCookies);
            groupPanel3.Controls.Add(chkIEIndex);
            groupPanel3.Controls.Add(chkRecycleBin);
            groupPanel3.Controls.Add(chkIETemp);
            groupPanel3.Controls.Add(chkIEHistory);
            groupPanel3.Controls.Add(chkIECookies);
            groupPanel3.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanel3.Location = new System.Drawing.Point(3, 232);
            groupPanel3.Name = "groupPanel3";
            groupPanel3.Size = new System.Drawing.Size(566, 170);
            groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel3.Style.BackColorGradientAngle = 90;
            groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel3.Style.BorderBottomWidth = 1;
            groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel3.Style.BorderLeftWidth = 1;
            groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel3.Style.BorderRightWidth = 1;
            groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel3.Style.BorderTopWidth = 1;
            groupPanel3.Style.CornerDiameter = 4;
            groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel3.TabIndex = 18;
            groupPanel3.Text = "Cleaner Options:";
            chkUserTemp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkUserTemp.Location = new System.Drawing.Point(305, 119);
            chkUserTemp.Name = "chkUserTemp";
            chkUserTemp.Size = new System.Drawing.Size(119, 23);
            chkUserTemp.TabIndex = 26;
            chkUserTemp.Text = "User Temp Files";
            chkSystemTemp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkSystemTemp.Location = new System.Drawing.Point(176, 119);
            chkSystemTemp.Name = "chkSystemTemp";
            chkSystemTemp.Size = new System.Drawing.Size(119, 23);
            chkSystemTemp.TabIndex = 25;
            chkSystemTemp.Text = "System Temp Files";
            chkClipboard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkClipboard.Location = new System.Drawing.Point(3, 119);
            chkClipboard.Name = "chkClipboard";
            chkClipboard.Size = new System.Drawing.Size(119, 23);
            chkClipboard.TabIndex = 24;
            chkClipboard.Text = "Windows Clipboard";
            chkSafariTempFiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkSafariTempFiles.Location = new System.Drawing.Point(434, 61);
            chkSafariTempFiles.Name = "chkSafariTempFiles";
            chkSafariTempFiles.Size = new System.Drawing.Size(123, 23);
            chkSafariTempFiles.TabIndex = 23;
            chkSafariTempFiles.Text = "Safari Temp Files";
            chkSafariHistory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkSafariHistory.Location = new System.Drawing.Point(434, 32);
            chkSafariHistory.Name = "chkSafariHistory";
            chkSafariHistory.Size = new System.Drawing.Size(123, 23);
            chkSafariHistory.TabIndex = 22;
            chkSafariHistory.Text = "Safari History";
            chkSafariCookies.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkSafariCookies.Location = new System.Drawing.Point(434, 3);
            chkSafariCookies.Name = "chkSafariCookies";
            chkSafariCookies.Size = new System.Drawing.Size(123, 23);
            chkSafariCookies.TabIndex = 21;
            chkSafariCookies.Text = "Safari Cookies";
            chkChromeTempFiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkChromeTempFiles.Location = new System.Drawing.Point(305, 61);
            chkChromeTempFiles.Name = "chkChromeTempFiles";
            chkChromeTempFiles.Size = new System.Drawing.Size(123, 23);
            chkChromeTempFiles.TabIndex = 20;
            chkChromeTempFiles.Text = "Chrome Temp Files";
            chkChromeHistory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkChromeHistory.Location = new System.Drawing.Point(305, 32);
            chkChromeHistory.Name = "chkChromeHistory";
            chkChromeHistory.Size = new System.Drawing.Size(123, 23);
            chkChromeHistory.TabIndex = 19;
            chkChromeHistory.Text = "Chrome History";
            chkChromeCookies.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkChromeCookies.Location = new System.Drawing.Point(305, 3);
            chkChromeCookies.Name = "chkChromeCookies";
            chkChromeCookies.Size = new System.Drawing.Size(123, 23);
            chkChromeCookies.TabIndex = 18;
            chkChromeCookies.Text = "Chrome Cookies";
            chkFFTemp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkFFTemp.Location = new System.Drawing.Point(176, 61);
            chkFFTemp.Name = "chkFFTemp";
            chkFFTemp.Size = new System.Drawing.Size(123, 23);
            chkFFTemp.TabIndex = 6;
            chkFFTemp.Text = "Firefox Temp Files";
            chkFFHistory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkFFHistory.Location = new System.Drawing.Point(176, 32);
            chkFFHistory.Name = "chkFFHistory";
            chkFFHistory.Size = new System.Drawing.Size(123, 23);
            chkFFHistory.TabIndex = 5;
            chkFFHistory.Text = "Firefox History";
            chkFFCookies.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkFFCookies.Location = new System.Drawing.Point(176, 3);
            chkFFCookies.Name = "chkFFCookies";
            chkFFCookies.Size = new System.Drawing.Size(123, 23);
            chkFFCookies.TabIndex = 4;
            chkFFCookies.Text = "Firefox Cookies";
            chkIEIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkIEIndex.Location = new System.Drawing.Point(3, 90);
            chkIEIndex.Name = "chkIEIndex";
            chkIEIndex.Size = new System.Drawing.Size(173, 23);
            chkIEIndex.TabIndex = 3;
            chkIEIndex.Text = "Internet Explorer Index Files";
            chkRecycleBin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkRecycleBin.Location = new System.Drawing.Point(434, 119);
            chkRecycleBin.Name = "chkRecycleBin";
            chkRecycleBin.Size = new System.Drawing.Size(119, 23);
            chkRecycleBin.TabIndex = 17;
            chkRecycleBin.Text = "Recycle Bin";
            chkIETemp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkIETemp.Location = new System.Drawing.Point(3, 61);
            chkIETemp.Name = "chkIETemp";
            chkIETemp.Size = new System.Drawing.Size(173, 23);
            chkIETemp.TabIndex = 2;
            chkIETemp.Text = "Internet Explorer Temp Files";
            chkIEHistory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkIEHistory.Location = new System.Drawing.Point(3, 32);
            chkIEHistory.Name = "chkIEHistory";
            chkIEHistory.Size = new System.Drawing.Size(150, 23);
            chkIEHistory.TabIndex = 1;
            chkIEHistory.Text = "Internet Explorer History";
            chkIECookies.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkIECookies.Location = new System.Drawing.Point(3, 3);
            chkIECookies.Name = "chkIECookies";
            chkIECookies.Size = new System.Drawing.Size(150, 23);
            chkIECookies.TabIndex = 0;
            chkIECookies.Text = "Internet Explorer Cookies";
            groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel2.Controls.Add(labelX3);
            groupPanel2.Controls.Add(chkFileTable);
            groupPanel2.Controls.Add(txtDrive);
            groupPanel2.Controls.Add(chkFreeSpace);
            groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanel2.Location = new System.Drawing.Point(3, 408);
            groupPanel2.Name = "groupPanel2";
            groupPanel2.Size = new System.Drawing.Size(226, 82);
            groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel2.Style.BackColorGradientAngle = 90;
            groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderBottomWidth = 1;
            groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderLeftWidth = 1;
            groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderRightWidth = 1;
            groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderTopWidth = 1;
            groupPanel2.Style.CornerDiameter = 4;
            groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel2.TabIndex = 17;
            groupPanel2.Text = "Drive Tools:";
            labelX3.AutoSize = true;
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX3.Location = new System.Drawing.Point(3, 3);
            labelX3.Name = "labelX3";
            labelX3.Size = new System.Drawing.Size(31, 15);
            labelX3.TabIndex = 4;
            labelX3.Text = "Drive:";
            chkFileTable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkFileTable.Location = new System.Drawing.Point(105, 0);
            chkFileTable.Name = "chkFileTable";
            chkFileTable.Size = new System.Drawing.Size(103, 23);
            chkFileTable.TabIndex = 3;
            chkFileTable.Text = "Purge File Table";
            chkFreeSpace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkFreeSpace.Location = new System.Drawing.Point(105, 29);
            chkFreeSpace.Name = "chkFreeSpace";
            chkFreeSpace.Size = new System.Drawing.Size(112, 23);
            chkFreeSpace.TabIndex = 0;
            chkFreeSpace.Text = "Free Space Wipe";
            groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel1.Controls.Add(lstDelete);
            groupPanel1.Controls.Add(chkCleanDir);
            groupPanel1.Controls.Add(btnAddFile);
            groupPanel1.Controls.Add(btnRemove);
            groupPanel1.Controls.Add(btnAddFolder);
            groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanel1.Location = new System.Drawing.Point(3, 50);
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Size = new System.Drawing.Size(566, 176);
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.TabIndex = 16;
            groupPanel1.Text = "Files/Folders:";
            chkCleanDir.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkCleanDir.Location = new System.Drawing.Point(3, 125);
            chkCleanDir.Name = "chkCleanDir";
            chkCleanDir.Size = new System.Drawing.Size(151, 23);
            chkCleanDir.TabIndex = 16;
            chkCleanDir.Text = "Keep Root Folders";
            btnAddFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnAddFile.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            btnAddFile.Location = new System.Drawing.Point(265, 125);
            btnAddFile.Name = "btnAddFile";
            btnAddFile.Size = new System.Drawing.Size(75, 23);
            btnAddFile.TabIndex = 13;
            btnAddFile.Text = "Add File";
            btnAddFile.Click += new System.EventHandler(btnAddFile_Click);
            btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            btnRemove.Location = new System.Drawing.Point(427, 125);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(130, 23);
            btnRemove.TabIndex = 15;
            btnRemove.Text = "Remove Selected";
            btnRemove.Click += new System.EventHandler(btnRemove_Click);
            btnAddFolder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnAddFolder.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            btnAddFolder.Location = new System.Drawing.Point(346, 125);
            btnAddFolder.Name = "btnAddFolder";
            btnAddFolder.Size = new System.Drawing.Size(75, 23);
            btnAddFolder.TabIndex = 14;
            btnAddFolder.Text = "Add Folder";
            btnAddFolder.Click += new System.EventHandler(btnAddFolder_Click);
            openFileDialog.FileName = "openFileDialog1";
            lstDelete.BackgroundImage = WipeHelpers.GetListBackground();
            lstDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            lstDelete.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            lstDelete.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
            lstDelete.Location = new System.Drawing.Point(3, 3);
            lstDelete.Name = "lstDelete";
            lstDelete.PrimaryGrid.AllowEdit = false;
            lstDelete.PrimaryGrid.Caption.Text = "";
            lstDelete.PrimaryGrid.ColumnHeader.RowHeight = 20;
            lstDelete.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            lstDelete.PrimaryGrid.Columns.Add(colPath);
            lstDelete.PrimaryGrid.Columns.Add(colSize);
            lstDelete.PrimaryGrid.Columns.Add(Type);
            lstDelete.PrimaryGrid.DefaultRowHeight = 0;
            lstDelete.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            lstDelete.PrimaryGrid.IndentGroups = false;
            lstDelete.PrimaryGrid.InitialSelection = DevComponents.DotNetBar.SuperGrid.RelativeSelection.NotSet;
            lstDelete.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row;
            lstDelete.PrimaryGrid.ShowRowHeaders = false;
            lstDelete.Size = new System.Drawing.Size(554, 116);
            lstDelete.TabIndex = 17;
            lstDelete.TabSelection = DevComponents.DotNetBar.SuperGrid.TabSelection.CellSameRow;
            lstDelete.Text = "Delete List";
            lstDelete.TouchEnabled = false;
            colPath.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            colPath.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            colPath.Name = "File/Folder";
            colSize.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            colSize.Name = "Size (KB)";
            colSize.Width = 75;
            Type.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            Type.Name = "Type";
            driveList1.Location = new System.Drawing.Point(578, 12);
            driveList1.Name = "driveList1";
            driveList1.Size = new System.Drawing.Size(150, 196);
            driveList1.TabIndex = 1;
            driveList1.Visible = false;
            WipeHelpers.AttachDriveSelected(driveList1, new DriveList.DriveSelectedHandler(driveList1_DriveSelected));
            txtDrive.BackgroundStyle.Class = "TextBoxBorder";
            txtDrive.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtDrive.ButtonDropDown.Visible = true;
            txtDrive.DropDownControl = driveList1;
            txtDrive.Location = new System.Drawing.Point(3, 18);
            txtDrive.Name = "txtDrive";
            txtDrive.ReadOnly = true;
            txtDrive.Size = new System.Drawing.Size(96, 20);
            txtDrive.TabIndex = 2;
            txtDrive.Text = "";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(575, 528);
            base.Controls.Add(panelEx1);
            DoubleBuffered = true;
            base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "frmTasks";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Define Task";
            base.Load += new System.EventHandler(frmTasks_Load);
            panelEx1.ResumeLayout(false);
            groupPanel5.ResumeLayout(false);
            groupPanel4.ResumeLayout(false);
            groupPanel3.ResumeLayout(false);
            groupPanel2.ResumeLayout(false);
            groupPanel2.PerformLayout();
            groupPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
