/*
 * Shows one wipe run: the dialog starts the run when first shown, runs the job on a background
 * thread, and mirrors the job's callbacks into a progress bar, a current-item label and a
 * read-only log. Callbacks arrive on the wipe thread, so each UI update re-posts itself to the
 * dialog's thread with BeginInvoke. When the job returns, or cannot be built, EndRun runs on the
 * dialog's thread. It collects the failures, passes them to FinishRun, reports them and enables
 * Close. The running, completed and closeWhenDone flags link closing, stopping and the end of the
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.WipeUi;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using KellermanSoftware.NetLoggingLibrary;
using XLDelete2.Engine3;
using XLDelete2.Properties;

namespace XLDelete2
{
    /// <summary>
    /// Runs one WipeJob with progress and an output log. The cleaner's extra steps live in
    /// frmDeleteDialog.Cleaner.cs: PrepareCleanerRun before the wipe, FinishRun after it.
    /// </summary>
    internal sealed partial class frmDeleteDialog : Office2007Form
    {
        #region Delegate

        private delegate void TextUpdateDelegate(string text);

        private delegate void ProgressUpdateDelegate(int percent);

        #endregion

        private readonly List<string> files;

        private readonly List<string> folders;

        private WipeTypes wipeType;

        private string customWipe;

        private WipeJob job;

        /// <summary>
        /// Starts empty so EndRun works even when the job was never built. It is replaced by the
        /// job's results once the run ends.
        /// </summary>
        internal List<WipeFailure> Failures = new List<WipeFailure>();

        /// <summary>
        /// True from StartRun until EndRun. While it is set, closing the window becomes a stop
        /// request.
        /// </summary>
        private bool running;

        /// <summary>
        /// Set only by the job's completion callback, so a stopped or failed run leaves it false.
        /// WipeCompleted reports it to the caller.
        /// </summary>
        private bool completed;

        private bool closeWhenDone;

        private ProgressBarX progressBar;

        private LabelX lblCurrent;

        private TextBoxX txtLog;

        private FlowLayoutPanel pnlButtons;

        private ButtonX btnStop;

        private ButtonX btnClose;

        public frmDeleteDialog(List<string> files, List<string> folders, WipeTypes wipeType, string customWipe)
        {
            this.files = files;
            this.folders = folders;
            this.wipeType = wipeType;
            this.customWipe = customWipe;
            InitializeComponent();
        }

        internal bool WipeCompleted()
        {
            return completed;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // A stop is requested only through the job's StopOnError flag, and the run ends when
            // the job returns. The button is disabled so the request is made only once.
            job.StopOnError = true;
            btnStop.Enabled = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmDeleteDialog_Shown(object sender, EventArgs e)
        {
            // Starting from Shown rather than from the constructor means the window exists before
            // callbacks try to post to it.
            StartRun();
        }

        /// <summary>
        /// While the wipe runs, closing only asks it to stop; the dialog closes once it has.
        /// </summary>
        private void frmDeleteDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (running)
            {
                e.Cancel = true;
                closeWhenDone = true;
                btnStop.PerformClick();
            }
        }

        private void StartRun()
        {
            running = true;
            // The history copies are cleaned synchronously here, before the job is built.
            PrepareCleanerRun();
            try
            {
                if (string.IsNullOrEmpty(customWipe))
                {
                    job = new WipeJob(wipeType, files, folders);
                }
                else
                {
                    job = new WipeJob(customWipe, files, folders);
                }
            }
            catch (Exception ex)
            {
                Log.LogException(ex);
                AddLine("ERROR: " + ex.Message);
                Report("The wipe could not be started.", ex.Message, eTaskDialogIcon.Stop);
                // EndRun is called directly because this is already the dialog's thread. job stays
                // null, so the failures list stays empty.
                EndRun();
                return;
            }
            job.OutputUpdate = new WipeJob.MessageHandler(AddLine);
            job.UpdateLastFileWiped = new WipeJob.MessageHandler(job_UpdateLastFileWiped);
            job.ProgressUpdate = new WipeBuffer.PassProgressHandler(ShowProgress);
            job.WipeCompleted = new WipeBuffer.StageCallback(job_WipeCompleted);
            job.WipeCancelled = new WipeBuffer.StageCallback(job_WipeCancelled);
            if (Settings.Default.EnableFileLogging)
            {
                // Per-item report lines go to the log only when file logging is enabled.
                job.ReportEntryAdded = new WipeJob.ItemWipedHandler(job_ReportEntryAdded);
            }
            Thread thread = new Thread(RunJob);
            // As a background thread, it does not keep the process alive if the application exits
            // mid-wipe.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs on the wipe thread; the end of the run goes back to the dialog's thread.
        /// </summary>
        private void RunJob()
        {
            try
            {
                job.Run();
            }
            catch (Exception ex)
            {
                Log.LogException(ex);
                AddLine("ERROR: " + ex.Message);
            }
            // Posted whether Run returned or threw, so the dialog always leaves the running state.
            OnUi(new MethodInvoker(EndRun));
        }

        private void job_UpdateLastFileWiped(string item)
        {
            if (WipeHelpers.GetRegistration().GetVerbose())
            {
                Console.WriteLine("Wiping: " + item);
            }
            ShowCurrent(item);
        }

        private void job_WipeCompleted()
        {
            completed = true;
            AddLine("Wipe completed in " + job.FormatElapsed());
        }

        private void job_WipeCancelled()
        {
            AddLine("Wipe stopped.");
        }

        private void job_ReportEntryAdded(string item, string details)
        {
            // Null details means the item was only removed; otherwise the details follow the
            // item's name.
            if (details == null)
            {
                AddLine("Removed: " + item);
            }
            else
            {
                AddLine("Wiped: " + item + " " + details);
            }
        }

        /// <summary>
        /// On the dialog's thread once the wipe has ended: the cleaner's part, the failure report,
        /// then closing when the run asks for it.
        /// </summary>
        private void EndRun()
        {
            running = false;
            if (job != null)
            {
                Failures = job.Results;
            }
            // FinishRun sees the failures before they are reported, so failed files have already
            // been set aside when the message appears.
            FinishRun(Failures);
            var options = WipeHelpers.GetRegistration();
            if (Failures.Count > 0 && !options.GetIgnoreFailed())
            {
                var text = new StringBuilder();
                foreach (var failure in Failures)
                {
                    text.AppendLine(failure.Path + ": " + failure.Reason + " " + WipeHelpers.GetResultText(failure.Result));
                }
                AddLine(Failures.Count + " item(s) could not be wiped:" + Environment.NewLine + text);
                Report(Failures.Count + " item(s) could not be wiped.", text.ToString(), eTaskDialogIcon.Exclamation);
            }
            btnStop.Enabled = false;
            btnClose.Enabled = true;
            if (completed)
            {
                lblCurrent.Text = "Done.";
            }
            else
            {
                lblCurrent.Text = "Stopped.";
            }
            // Because running is now false, this Close passes through FormClosing without being
            // cancelled.
            if (closeWhenDone || options.GetAutoClose() || options.GetNoDialog())
            {
                Close();
            }
        }

        private void Report(string header, string text, eTaskDialogIcon icon)
        {
            // In no-dialog mode nothing is shown; where this is called, the same text has already
            // been added to the log.
            if (!WipeHelpers.GetRegistration().GetNoDialog())
            {
                TaskDialog.Show("Secure Delete", icon, header, text, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
            }
        }

        /// <summary>
        /// Adds a line to the output log (date and time stamped as the settings say) and, when
        /// verbose, to the console. Safe from the wipe thread.
        /// </summary>
        private void AddLine(string line)
        {
            // With both stamps on, a line reads as the short date, then the long time, then the
            // text. The stamp is taken on the calling thread, before the log update is posted.
            string stamp = "";
            if (Settings.Default.DateStamp)
            {
                stamp += DateTime.Now.ToShortDateString() + " ";
            }
            if (Settings.Default.TimeStamp)
            {
                stamp += DateTime.Now.ToLongTimeString() + " ";
            }
            if (WipeHelpers.GetRegistration().GetVerbose())
            {
                Console.WriteLine(line);
            }
            AppendLog(stamp + line + Environment.NewLine);
        }

        private void AppendLog(string text)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the wipe thread never waits
                // on the dialog. The queued call re-enters this method on the dialog's thread,
                // where InvokeRequired is false.
                BeginInvoke(new TextUpdateDelegate(AppendLog), text);
                return;
            }
            txtLog.AppendText(text);
        }

        private void ShowCurrent(string item)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TextUpdateDelegate(ShowCurrent), item);
                return;
            }
            lblCurrent.Text = item;
        }

        private void ShowProgress(int percent)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ProgressUpdateDelegate(ShowProgress), percent);
                return;
            }
            progressBar.Value = percent;
        }

        private void OnUi(MethodInvoker action)
        {
            if (InvokeRequired)
            {
                // Queued when called from another thread; run at once when already on the dialog's
                // thread.
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Docked controls are laid out from the last added to the first. So the progress bar takes
        /// the top, the label sits under it, the button panel takes the bottom and the log fills
        /// the rest. Close starts disabled until EndRun.
        /// </summary>
        private void InitializeComponent()
        {
            progressBar = new ProgressBarX();
            lblCurrent = new LabelX();
            txtLog = new TextBoxX();
            pnlButtons = new FlowLayoutPanel();
            btnClose = new ButtonX();
            btnStop = new ButtonX();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // progressBar
            // 
            progressBar.Dock = DockStyle.Top;
            progressBar.Location = new Point(0, 0);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(600, 22);
            progressBar.TabIndex = 3;
            // 
            // lblCurrent
            // 
            lblCurrent.AutoEllipsis = true;
            lblCurrent.Dock = DockStyle.Top;
            lblCurrent.Location = new Point(0, 22);
            lblCurrent.Name = "lblCurrent";
            lblCurrent.Size = new Size(600, 22);
            lblCurrent.TabIndex = 2;
            // 
            // txtLog
            // 
            txtLog.Dock = DockStyle.Fill;
            txtLog.Location = new Point(0, 44);
            txtLog.Multiline = true;
            txtLog.Name = "txtLog";
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Both;
            txtLog.Size = new Size(600, 300);
            txtLog.TabIndex = 0;
            txtLog.WordWrap = false;
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btnClose);
            pnlButtons.Controls.Add(btnStop);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Location = new Point(0, 344);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(600, 36);
            pnlButtons.TabIndex = 1;
            // 
            // btnClose
            // 
            btnClose.Enabled = false;
            btnClose.Location = new Point(507, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(90, 23);
            btnClose.TabIndex = 0;
            btnClose.Text = "Close";
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // btnStop
            // 
            btnStop.Location = new Point(411, 3);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(90, 23);
            btnStop.TabIndex = 1;
            btnStop.Text = "Stop";
            btnStop.Click += new EventHandler(btnStop_Click);
            // 
            // frmDeleteDialog
            // 
            ClientSize = new Size(600, 380);
            Controls.Add(txtLog);
            Controls.Add(pnlButtons);
            Controls.Add(lblCurrent);
            Controls.Add(progressBar);
            Name = "frmDeleteDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Secure Delete";
            FormClosing += new FormClosingEventHandler(frmDeleteDialog_FormClosing);
            Shown += new EventHandler(frmDeleteDialog_Shown);
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
