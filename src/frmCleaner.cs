/*
 * Shows a grid of checkboxes for kinds of browser, temporary and clipboard traces. When OK is
 * pressed, each checked kind calls a WipeHelpers gatherer that appends paths to the form's file
 * and folder lists, and browser history databases also get temporary copies. The caller reads the
 * four lists through the getters after the dialog closes; only the OK handler fills them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace XLDelete2
{
    /// <summary>
    /// The cleaner's choices; on OK it gathers what exists of each chosen kind.
    /// </summary>
    internal sealed class frmCleaner : Office2007Form
    {
        internal CheckBoxX chkIETemp;

        internal CheckBoxX chkIEHistory;

        internal CheckBoxX chkIECookies;

        internal CheckBoxX chkIEIndex;

        internal CheckBoxX chkChromeTempFiles;

        internal CheckBoxX chkChromeHistory;

        internal CheckBoxX chkChromeCookies;

        internal CheckBoxX chkSafariTempFiles;

        internal CheckBoxX chkSafariHistory;

        internal CheckBoxX chkSafariCookies;

        internal CheckBoxX chkFFTemp;

        internal CheckBoxX chkFFCookies;

        internal CheckBoxX chkFFHistory;

        internal CheckBoxX chkUserTemp;

        internal CheckBoxX chkSystemTemp;

        internal CheckBoxX chkClipboard;

        private ButtonX btnOk;

        private ButtonX btnCancel;

        /// <summary>
        /// The getters hand out these same list objects, not copies, so a caller's changes show
        /// here too.
        /// </summary>
        private readonly List<string> files = new List<string>();

        private readonly List<string> folders = new List<string>();

        private readonly List<string> historyFiles = new List<string>();

        /// <summary>
        /// Holds one entry per history file, at the same index: a temp path, or an empty string
        /// when copying failed.
        /// </summary>
        private readonly List<string> historyCopies = new List<string>();

        public frmCleaner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gathers each checked kind in the order the boxes are laid out; Clipboard gathers nothing
        /// here (the delete dialog clears it after the wipe).
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            // The list arguments come in different orders between helpers, folders first for some
            // and files first for others, so a new call must follow its own helper's signature.
            if (chkIETemp.Checked)
            {
                WipeHelpers.AddIETempFiles(folders, files);
            }
            if (chkIEHistory.Checked)
            {
                WipeHelpers.AddIEHistory(files, folders);
            }
            if (chkIECookies.Checked)
            {
                WipeHelpers.AddIECookies(folders, files);
            }
            if (chkIEIndex.Checked)
            {
                WipeHelpers.AddIEIndexFiles(files);
            }
            if (chkChromeTempFiles.Checked)
            {
                WipeHelpers.AddChromeTempFiles(files, folders);
            }
            if (chkChromeHistory.Checked)
            {
                WipeHelpers.AddChromeHistory(files, folders);
            }
            if (chkChromeCookies.Checked)
            {
                WipeHelpers.AddChromeCookies(files, folders);
            }
            if (chkSafariTempFiles.Checked)
            {
                WipeHelpers.AddSafariTempFiles(files);
            }
            if (chkSafariHistory.Checked)
            {
                WipeHelpers.AddSafariHistory(files, folders);
            }
            if (chkSafariCookies.Checked)
            {
                WipeHelpers.AddSafariCookies(files);
            }
            if (chkFFTemp.Checked)
            {
                WipeHelpers.AddFirefoxTempFiles(files, folders);
            }
            if (chkFFCookies.Checked)
            {
                WipeHelpers.AddFirefoxCookies(files);
            }
            if (chkFFHistory.Checked)
            {
                // The history box gathers twice: into files and into historyFiles, which the loop
                // below copies.
                WipeHelpers.AddFirefoxHistory(files);
                WipeHelpers.AddFirefoxHistoryDatabases(historyFiles);
            }
            if (chkUserTemp.Checked)
            {
                WipeHelpers.AddUserTempFiles(folders, files);
            }
            if (chkSystemTemp.Checked)
            {
                WipeHelpers.AddSystemTempFiles(folders, files);
            }
            // A failed copy adds "" so that copy n stays with history file n.
            foreach (string historyFile in historyFiles)
            {
                // GetTempFileName creates an empty file, so after a failed copy that file is
                // deleted before the empty marker is stored.
                string copy = Path.GetTempFileName();
                if (!WipeHelpers.CopyFile(copy, historyFile))
                {
                    File.Delete(copy);
                    copy = string.Empty;
                }
                // Example: with two history files where only the second copy fails, historyCopies
                // holds a temp path, then an empty string.
                historyCopies.Add(copy);
            }
        }

        internal List<string> GetFiles()
        {
            return files;
        }

        internal List<string> GetFolders()
        {
            return folders;
        }

        internal List<string> GetHistoryFiles()
        {
            return historyFiles;
        }

        internal List<string> GetHistoryCopies()
        {
            return historyCopies;
        }

        /// <summary>
        /// Lays out two columns of eight boxes at 26-pixel steps, at X 12 and 207. OK is wired to
        /// OnOkClick and also carries DialogResult.OK, so pressing it both gathers the paths and
        /// accepts the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            chkIETemp = new CheckBoxX();
            chkIEHistory = new CheckBoxX();
            chkIECookies = new CheckBoxX();
            chkIEIndex = new CheckBoxX();
            chkChromeTempFiles = new CheckBoxX();
            chkChromeHistory = new CheckBoxX();
            chkChromeCookies = new CheckBoxX();
            chkSafariTempFiles = new CheckBoxX();
            chkSafariHistory = new CheckBoxX();
            chkSafariCookies = new CheckBoxX();
            chkFFTemp = new CheckBoxX();
            chkFFCookies = new CheckBoxX();
            chkFFHistory = new CheckBoxX();
            chkUserTemp = new CheckBoxX();
            chkSystemTemp = new CheckBoxX();
            chkClipboard = new CheckBoxX();
            btnOk = new ButtonX();
            btnCancel = new ButtonX();
            SuspendLayout();
            // 
            // chkIETemp
            // 
            chkIETemp.Location = new Point(12, 12);
            chkIETemp.Name = "chkIETemp";
            chkIETemp.Size = new Size(190, 23);
            chkIETemp.TabIndex = 0;
            chkIETemp.Text = "IE Temporary Files";
            // 
            // chkIEHistory
            // 
            chkIEHistory.Location = new Point(12, 38);
            chkIEHistory.Name = "chkIEHistory";
            chkIEHistory.Size = new Size(190, 23);
            chkIEHistory.TabIndex = 1;
            chkIEHistory.Text = "IE History";
            // 
            // chkIECookies
            // 
            chkIECookies.Location = new Point(12, 64);
            chkIECookies.Name = "chkIECookies";
            chkIECookies.Size = new Size(190, 23);
            chkIECookies.TabIndex = 2;
            chkIECookies.Text = "IE Cookies";
            // 
            // chkIEIndex
            // 
            chkIEIndex.Location = new Point(12, 90);
            chkIEIndex.Name = "chkIEIndex";
            chkIEIndex.Size = new Size(190, 23);
            chkIEIndex.TabIndex = 3;
            chkIEIndex.Text = "IE Index Files";
            // 
            // chkChromeTempFiles
            // 
            chkChromeTempFiles.Location = new Point(12, 116);
            chkChromeTempFiles.Name = "chkChromeTempFiles";
            chkChromeTempFiles.Size = new Size(190, 23);
            chkChromeTempFiles.TabIndex = 4;
            chkChromeTempFiles.Text = "Chrome Temporary Files";
            // 
            // chkChromeHistory
            // 
            chkChromeHistory.Location = new Point(12, 142);
            chkChromeHistory.Name = "chkChromeHistory";
            chkChromeHistory.Size = new Size(190, 23);
            chkChromeHistory.TabIndex = 5;
            chkChromeHistory.Text = "Chrome History";
            // 
            // chkChromeCookies
            // 
            chkChromeCookies.Location = new Point(12, 168);
            chkChromeCookies.Name = "chkChromeCookies";
            chkChromeCookies.Size = new Size(190, 23);
            chkChromeCookies.TabIndex = 6;
            chkChromeCookies.Text = "Chrome Cookies";
            // 
            // chkSafariTempFiles
            // 
            chkSafariTempFiles.Location = new Point(12, 194);
            chkSafariTempFiles.Name = "chkSafariTempFiles";
            chkSafariTempFiles.Size = new Size(190, 23);
            chkSafariTempFiles.TabIndex = 7;
            chkSafariTempFiles.Text = "Safari Temporary Files";
            // 
            // chkSafariHistory
            // 
            chkSafariHistory.Location = new Point(207, 12);
            chkSafariHistory.Name = "chkSafariHistory";
            chkSafariHistory.Size = new Size(190, 23);
            chkSafariHistory.TabIndex = 8;
            chkSafariHistory.Text = "Safari History";
            // 
            // chkSafariCookies
            // 
            chkSafariCookies.Location = new Point(207, 38);
            chkSafariCookies.Name = "chkSafariCookies";
            chkSafariCookies.Size = new Size(190, 23);
            chkSafariCookies.TabIndex = 9;
            chkSafariCookies.Text = "Safari Cookies";
            // 
            // chkFFTemp
            // 
            chkFFTemp.Location = new Point(207, 64);
            chkFFTemp.Name = "chkFFTemp";
            chkFFTemp.Size = new Size(190, 23);
            chkFFTemp.TabIndex = 10;
            chkFFTemp.Text = "Firefox Temporary Files";
            // 
            // chkFFCookies
            // 
            chkFFCookies.Location = new Point(207, 90);
            chkFFCookies.Name = "chkFFCookies";
            chkFFCookies.Size = new Size(190, 23);
            chkFFCookies.TabIndex = 11;
            chkFFCookies.Text = "Firefox Cookies";
            // 
            // chkFFHistory
            // 
            chkFFHistory.Location = new Point(207, 116);
            chkFFHistory.Name = "chkFFHistory";
            chkFFHistory.Size = new Size(190, 23);
            chkFFHistory.TabIndex = 12;
            chkFFHistory.Text = "Firefox History";
            // 
            // chkUserTemp
            // 
            chkUserTemp.Location = new Point(207, 142);
            chkUserTemp.Name = "chkUserTemp";
            chkUserTemp.Size = new Size(190, 23);
            chkUserTemp.TabIndex = 13;
            chkUserTemp.Text = "User Temporary Files";
            // 
            // chkSystemTemp
            // 
            chkSystemTemp.Location = new Point(207, 168);
            chkSystemTemp.Name = "chkSystemTemp";
            chkSystemTemp.Size = new Size(190, 23);
            chkSystemTemp.TabIndex = 14;
            chkSystemTemp.Text = "System Temporary Files";
            // 
            // chkClipboard
            // 
            chkClipboard.Location = new Point(207, 194);
            chkClipboard.Name = "chkClipboard";
            chkClipboard.Size = new Size(190, 23);
            chkClipboard.TabIndex = 15;
            chkClipboard.Text = "Clipboard";
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(232, 225);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 16;
            btnOk.Text = "OK";
            btnOk.Click += new EventHandler(OnOkClick);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(313, 225);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 17;
            btnCancel.Text = "Cancel";
            // 
            // frmCleaner
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(400, 260);
            Controls.Add(chkIETemp);
            Controls.Add(chkIEHistory);
            Controls.Add(chkIECookies);
            Controls.Add(chkIEIndex);
            Controls.Add(chkChromeTempFiles);
            Controls.Add(chkChromeHistory);
            Controls.Add(chkChromeCookies);
            Controls.Add(chkSafariTempFiles);
            Controls.Add(chkSafariHistory);
            Controls.Add(chkSafariCookies);
            Controls.Add(chkFFTemp);
            Controls.Add(chkFFCookies);
            Controls.Add(chkFFHistory);
            Controls.Add(chkUserTemp);
            Controls.Add(chkSystemTemp);
            Controls.Add(chkClipboard);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCleaner";
            StartPosition = FormStartPosition.CenterParent;
            Text = "XL Delete Cleaner";
            ResumeLayout(false);
        }
    }
}
