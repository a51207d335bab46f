using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ns8;
using XLDelete2.Engine3;

namespace ns12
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
        internal volatile bool Cancelled;
        internal volatile int Percent;
        internal volatile string Status = "";
        private volatile bool finished;
        private string title;
        private string error;
        private bool running;
        private bool closeWhenDone;
        private readonly ComboBox cboDrive = new ComboBox { Bounds = new Rectangle(60, 12, 308, 21), DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button btnWipe = new Button { Bounds = new Rectangle(12, 44, 115, 25), Text = "Wipe Free Space" };
        private readonly Button btnPurge = new Button { Bounds = new Rectangle(133, 44, 115, 25), Text = "Purge File Table" };
        private readonly Button btnCancel = new Button { Bounds = new Rectangle(268, 44, 100, 25), Text = "Close" };
        private readonly ProgressBar progressBar = new ProgressBar { Bounds = new Rectangle(12, 80, 356, 20) };
        private readonly Label lblStatus = new Label { Bounds = new Rectangle(12, 106, 356, 34), Text = "Choose a drive." };
        private readonly Timer timer = new Timer { Interval = 200 };

        public frmDrive(WipeTypes wipeType, string customWipe)
        {
            WipeType = wipeType;
            CustomWipe = customWipe;
            Text = "Drive Tools";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 146);
            cboDrive.Items.AddRange(DriveInfo.GetDrives().Where(d => d.IsReady && (d.DriveType == DriveType.Fixed || d.DriveType == DriveType.Removable)).Select(d => (object) d.Name).ToArray());
            if (cboDrive.Items.Count > 0)
            {
                cboDrive.SelectedIndex = 0;
            }
            Controls.AddRange(new Control[] { new Label { Bounds = new Rectangle(12, 15, 45, 18), Text = "Drive:" }, cboDrive, btnWipe, btnPurge, btnCancel, progressBar, lblStatus });
            btnWipe.Click += (s, e) => { if (cboDrive.SelectedItem != null) WipeHelpers.smethod_597(this, cboDrive.Text); };
            btnPurge.Click += (s, e) => { if (cboDrive.SelectedItem != null) WipeHelpers.smethod_554(this, cboDrive.Text); };
            btnCancel.Click += (s, e) => { if (running) Cancelled = true; else Close(); };
            FormClosing += (s, e) => { if (running) { Cancelled = closeWhenDone = e.Cancel = true; } };
            timer.Tick += OnTimerTick;
        }

        internal void Begin(string jobTitle, string drive)
        {
            title = jobTitle;
            Text = "Drive Tools - " + drive;
            cboDrive.SelectedIndex = cboDrive.FindString(drive);
            error = null;
            Cancelled = finished = false;
            running = true;
            btnWipe.Enabled = btnPurge.Enabled = cboDrive.Enabled = false;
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

        private void OnTimerTick(object sender, EventArgs e)
        {
            progressBar.Style = Percent < 0 ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            progressBar.Value = Math.Max(0, Math.Min(100, Percent));
            lblStatus.Text = Status;
            if (!finished)
            {
                return;
            }
            timer.Stop();
            running = false;
            var text = error != null ? title + " failed: " + error : title + (Cancelled ? " was cancelled." : " completed.");
            lblStatus.Text = text;
            progressBar.Style = ProgressBarStyle.Continuous;
            var options = WipeHelpers.GetRegistration();
            if (options.method_4())
            {
                Console.WriteLine(text);
            }
            if (!options.method_2())
            {
                TaskDialog.Show(title, error != null ? eTaskDialogIcon.Stop : eTaskDialogIcon.Information2, text, Status, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
            }
            if (closeWhenDone || options.method_10())
            {
                Close();
                return;
            }
            btnWipe.Enabled = btnPurge.Enabled = cboDrive.Enabled = true;
            btnCancel.Text = "Close";
        }
    }
}
