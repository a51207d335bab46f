using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using KellermanSoftware.NetLoggingLibrary;
using ns6;
using ns8;
using ns13;
using XLDelete2.Engine3;
using XLDelete2.Properties;

namespace ns12
{
    /// <summary>
    /// Runs one WipeJob with progress and an output log. The cleaner's extra steps live in
    /// frmDeleteDialog.Cleaner.cs: PrepareCleanerRun before the wipe, FinishRun after it.
    /// </summary>
    internal sealed partial class frmDeleteDialog : Office2007Form
    {
        private readonly List<string> files;
        private readonly List<string> folders;
        private WipeTypes wipeType;
        private string customWipe;
        private WipeJob job;
        internal List<WipeFailure> Failures = new List<WipeFailure>();
        private bool running;
        private bool completed;
        private bool closeWhenDone;
        private readonly ProgressBarX progressBar = new ProgressBarX { Dock = DockStyle.Top, Height = 22 };
        private readonly LabelX lblCurrent = new LabelX { Dock = DockStyle.Top, Height = 22, AutoEllipsis = true };
        private readonly TextBoxX txtLog = new TextBoxX { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        private readonly ButtonX btnStop = new ButtonX { Text = "Stop", Width = 90 };
        private readonly ButtonX btnClose = new ButtonX { Text = "Close", Width = 90, Enabled = false };

        public frmDeleteDialog(List<string> files, List<string> folders, WipeTypes wipeType, string customWipe)
        {
            this.files = files;
            this.folders = folders;
            this.wipeType = wipeType;
            this.customWipe = customWipe;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnClose, btnStop });
            Controls.AddRange(new Control[] { txtLog, buttons, lblCurrent, progressBar });
            Text = "Secure Delete";
            ClientSize = new Size(600, 380);
            StartPosition = FormStartPosition.CenterScreen;
            btnStop.Click += delegate
            {
                job.StopOnError = true;
                btnStop.Enabled = false;
            };
            btnClose.Click += delegate { Close(); };
            Shown += delegate { StartRun(); };
            // While the wipe runs, closing only asks it to stop; the dialog closes once it has.
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (running)
                {
                    e.Cancel = true;
                    closeWhenDone = true;
                    btnStop.PerformClick();
                }
            };
        }

        internal bool method_10()
        {
            return completed;
        }

        private void StartRun()
        {
            running = true;
            PrepareCleanerRun();
            try
            {
                job = string.IsNullOrEmpty(customWipe) ? new WipeJob(wipeType, files, folders) : new WipeJob(customWipe, files, folders);
            }
            catch (Exception ex)
            {
                Log.LogException(ex);
                AddLine("ERROR: " + ex.Message);
                Report("The wipe could not be started.", ex.Message, eTaskDialogIcon.Stop);
                EndRun();
                return;
            }
            job.OutputUpdate = AddLine;
            job.UpdateLastFileWiped = delegate(string item)
            {
                if (WipeHelpers.GetRegistration().method_4())
                {
                    Console.WriteLine("Wiping: " + item);
                }
                OnUi(delegate { lblCurrent.Text = item; });
            };
            job.ProgressUpdate = percent => OnUi(delegate { progressBar.Value = percent; });
            job.WipeCompleted = delegate
            {
                completed = true;
                AddLine("Wipe completed in " + job.FormatElapsed());
            };
            job.WipeCancelled = delegate { AddLine("Wipe stopped."); };
            if (Settings.Default.EnableFileLogging)
            {
                job.ReportEntryAdded = (item, details) => AddLine(details == null ? "Removed: " + item : "Wiped: " + item + " " + details);
            }
            new Thread(delegate()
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
                OnUi(EndRun);
            }) { IsBackground = true }.Start();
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
            FinishRun(Failures);
            var options = WipeHelpers.GetRegistration();
            if (Failures.Count > 0 && !options.method_8())
            {
                var text = new StringBuilder();
                foreach (var failure in Failures)
                {
                    text.AppendLine(failure.Path + ": " + failure.Reason + " " + WipeHelpers.smethod_0(failure.Result));
                }
                AddLine(Failures.Count + " item(s) could not be wiped:" + Environment.NewLine + text);
                Report(Failures.Count + " item(s) could not be wiped.", text.ToString(), eTaskDialogIcon.Exclamation);
            }
            btnStop.Enabled = false;
            btnClose.Enabled = true;
            lblCurrent.Text = completed ? "Done." : "Stopped.";
            if (closeWhenDone || options.method_10() || options.method_2())
            {
                Close();
            }
        }

        private void Report(string header, string text, eTaskDialogIcon icon)
        {
            if (!WipeHelpers.GetRegistration().method_2())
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
            var stamp = (Settings.Default.DateStamp ? DateTime.Now.ToShortDateString() + " " : "") + (Settings.Default.TimeStamp ? DateTime.Now.ToLongTimeString() + " " : "");
            if (WipeHelpers.GetRegistration().method_4())
            {
                Console.WriteLine(line);
            }
            OnUi(delegate { txtLog.AppendText(stamp + line + Environment.NewLine); });
        }

        private void OnUi(MethodInvoker action)
        {
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
