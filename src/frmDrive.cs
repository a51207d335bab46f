/*
 * Runs a free-space wipe or a file-table purge on one fixed or removable drive and shows its
 * progress. The buttons pass the form and the chosen drive to WipeHelpers, Begin puts the form
 * into its running state and starts the timer, and End records the outcome. The UI thread reads
 * and writes the other side's results only through the volatile fields: the work side writes
 * Percent and Status and calls End, and the 200 ms timer polls these values. When the timer sees
 * finished, it reports the result and then either closes the form or re-enables the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using XLDelete2.Engine3;

namespace XLDelete2
{
    /// <summary>
    /// Drive tools: picks a drive and runs the free-space wipe or the file-table purge on it. The
    /// work thread reports through Percent and Status (a negative percent has no known end) and
    /// End; a timer shows them.
    /// </summary>
    internal sealed class frmDrive : Office2007Form
    {
        internal readonly WipeTypes WipeType;

        internal readonly string CustomWipe;

        /// <summary>
        /// Set by Cancel or by closing the window while a job runs; Begin clears it again.
        /// </summary>
        internal volatile bool Cancelled;

        internal volatile int Percent;

        internal volatile string Status = "";

        /// <summary>
        /// End writes error before finished, and the tick reads finished before it reads error, so
        /// a true finished means error is already in place.
        /// </summary>
        private volatile bool finished;

        private string title;

        private string error;

        /// <summary>
        /// This is the UI thread's view of the job: it stays true from Begin until the tick that
        /// sees finished, even if the work has already ended.
        /// </summary>
        private bool running;

        /// <summary>
        /// Set when the window is closed during a job; the final tick then closes the form whatever
        /// the auto-close option says.
        /// </summary>
        private bool closeWhenDone;

        private IContainer components;

        private LabelX lblDrive;

        private ComboBoxEx cboDrive;

        private ButtonX btnWipe;

        private ButtonX btnPurge;

        private ButtonX btnCancel;

        private ProgressBar progressBar;

        private LabelX lblStatus;

        private Timer timer;

        public frmDrive(WipeTypes wipeType, string customWipe)
        {
            WipeType = wipeType;
            CustomWipe = customWipe;
            InitializeComponent();
            // Only ready drives that are fixed or removable are listed. If none qualify, the list
            // stays empty and both job buttons do nothing, because SelectedItem is null.
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady && (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable))
                {
                    cboDrive.Items.Add(drive.Name);
                }
            }
            if (cboDrive.Items.Count > 0)
            {
                cboDrive.SelectedIndex = 0;
            }
        }

        internal void Begin(string jobTitle, string drive)
        {
            title = jobTitle;
            Text = "Drive Tools - " + drive;
            // FindString matches by prefix and gives -1 when nothing matches, which clears the
            // selection.
            cboDrive.SelectedIndex = cboDrive.FindString(drive);
            // All per-job state is reset here, so the same form can run several jobs one after
            // another.
            error = null;
            finished = false;
            Cancelled = false;
            running = true;
            cboDrive.Enabled = false;
            btnPurge.Enabled = false;
            btnWipe.Enabled = false;
            btnCancel.Text = "Cancel";
            timer.Start();
        }

        /// <summary>
        /// Called by the work thread when it has ended; message is the error, or null.
        /// </summary>
        internal void End(string message)
        {
            error = message;
            finished = true;
        }

        private void btnWipe_Click(object sender, EventArgs e)
        {
            if (cboDrive.SelectedItem != null)
            {
                WipeHelpers.StartFreeSpaceWipe(this, cboDrive.Text);
            }
        }

        private void btnPurge_Click(object sender, EventArgs e)
        {
            if (cboDrive.SelectedItem != null)
            {
                WipeHelpers.StartFileTablePurge(this, cboDrive.Text);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a job runs, this button only asks it to stop and the button reads Cancel; at
            // other times it reads Close and shuts the form.
            if (running)
            {
                Cancelled = true;
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// A running job is cancelled rather than left behind: the form stays open until the work
        /// thread has ended, then closes itself.
        /// </summary>
        private void frmDrive_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (running)
            {
                Cancelled = true;
                closeWhenDone = true;
                e.Cancel = true;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // A negative Percent means the end is unknown, so the bar shows a marquee. Other
            // values are clamped, for example -1 shows 0 and 130 shows 100, because a Value
            // outside 0..100 would throw.
            progressBar.Style = Percent < 0 ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            progressBar.Value = Math.Max(0, Math.Min(100, Percent));
            lblStatus.Text = Status;
            // Progress is refreshed on every tick; everything below runs once, on the first tick
            // after End.
            if (!finished)
            {
                return;
            }
            timer.Stop();
            running = false;
            // An error takes precedence over cancellation; for example, a title of "Wipe Free
            // Space" with no error and no cancel gives "Wipe Free Space completed."
            string text = error != null ? title + " failed: " + error : title + (Cancelled ? " was cancelled." : " completed.");
            lblStatus.Text = text;
            progressBar.Style = ProgressBarStyle.Continuous;
            WipeOptions options = WipeHelpers.GetRegistration();
            if (options.GetVerbose())
            {
                Console.WriteLine(text);
            }
            if (!options.GetNoDialog())
            {
                // The last Status value becomes the detail text of the dialog.
                TaskDialog.Show(title, error != null ? eTaskDialogIcon.Stop : eTaskDialogIcon.Information2, text, Status, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
            }
            // By this point running is already false, so FormClosing lets this Close through
            // instead of cancelling it.
            if (closeWhenDone || options.GetAutoClose())
            {
                Close();
                return;
            }
            cboDrive.Enabled = true;
            btnPurge.Enabled = true;
            btnWipe.Enabled = true;
            btnCancel.Text = "Close";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblDrive = new LabelX();
            cboDrive = new ComboBoxEx();
            btnWipe = new ButtonX();
            btnPurge = new ButtonX();
            btnCancel = new ButtonX();
            progressBar = new ProgressBar();
            lblStatus = new LabelX();
            timer = new Timer(components);
            SuspendLayout();
            // 
            // lblDrive
            // 
            lblDrive.Location = new Point(12, 15);
            lblDrive.Name = "lblDrive";
            lblDrive.Size = new Size(45, 18);
            lblDrive.TabIndex = 0;
            lblDrive.Text = "Drive:";
            // 
            // cboDrive
            // 
            cboDrive.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDrive.Location = new Point(60, 12);
            cboDrive.Name = "cboDrive";
            cboDrive.Size = new Size(308, 21);
            cboDrive.TabIndex = 1;
            // 
            // btnWipe
            // 
            btnWipe.Location = new Point(12, 44);
            btnWipe.Name = "btnWipe";
            btnWipe.Size = new Size(115, 25);
            btnWipe.TabIndex = 2;
            btnWipe.Text = "Wipe Free Space";
            btnWipe.Click += new EventHandler(btnWipe_Click);
            // 
            // btnPurge
            // 
            btnPurge.Location = new Point(133, 44);
            btnPurge.Name = "btnPurge";
            btnPurge.Size = new Size(115, 25);
            btnPurge.TabIndex = 3;
            btnPurge.Text = "Purge File Table";
            btnPurge.Click += new EventHandler(btnPurge_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(268, 44);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 25);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Close";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // progressBar
            // 
            progressBar.Location = new Point(12, 80);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(356, 20);
            progressBar.TabIndex = 5;
            // 
            // lblStatus
            // 
            lblStatus.Location = new Point(12, 106);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(356, 34);
            lblStatus.TabIndex = 6;
            lblStatus.Text = "Choose a drive.";
            // 
            // timer
            // 
            timer.Interval = 200;
            timer.Tick += new EventHandler(timer_Tick);
            // 
            // frmDrive
            // 
            ClientSize = new Size(380, 146);
            Controls.Add(lblDrive);
            Controls.Add(cboDrive);
            Controls.Add(btnWipe);
            Controls.Add(btnPurge);
            Controls.Add(btnCancel);
            Controls.Add(progressBar);
            Controls.Add(lblStatus);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDrive";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Drive Tools";
            FormClosing += new FormClosingEventHandler(frmDrive_FormClosing);
            ResumeLayout(false);
        }
    }
}
