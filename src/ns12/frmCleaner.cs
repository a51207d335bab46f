using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ns8;

namespace ns12
{
    /// <summary>
    /// The cleaner's choices; on OK it gathers what exists of each chosen kind.
    /// </summary>
    internal sealed class frmCleaner : Office2007Form
    {
        internal CheckBoxX chkIETemp, chkIEHistory, chkIECookies, chkIEIndex, chkChromeTempFiles, chkChromeHistory, chkChromeCookies,
            chkSafariTempFiles, chkSafariHistory, chkSafariCookies, chkFFTemp, chkFFCookies, chkFFHistory, chkUserTemp, chkSystemTemp, chkClipboard;
        private readonly List<string> files = new List<string>();
        private readonly List<string> folders = new List<string>();
        private readonly List<string> historyFiles = new List<string>();
        private readonly List<string> historyCopies = new List<string>();

        public frmCleaner()
        {
            Text = "XL Delete Cleaner";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 260);
            Func<string, Action, CheckBoxX> box = (text, gather) =>
            {
                var check = new CheckBoxX { Text = text, Tag = gather, Location = new Point(12 + Controls.Count / 8 * 195, 12 + Controls.Count % 8 * 26), Size = new Size(190, 23) };
                Controls.Add(check);
                return check;
            };
            chkIETemp = box("IE Temporary Files", () => WipeHelpers.smethod_497(folders, files));
            chkIEHistory = box("IE History", () => WipeHelpers.smethod_199(files, folders));
            chkIECookies = box("IE Cookies", () => WipeHelpers.smethod_298(folders, files));
            chkIEIndex = box("IE Index Files", () => WipeHelpers.smethod_78(files));
            chkChromeTempFiles = box("Chrome Temporary Files", () => WipeHelpers.smethod_414(files, folders));
            chkChromeHistory = box("Chrome History", () => WipeHelpers.smethod_233(files, folders));
            chkChromeCookies = box("Chrome Cookies", () => WipeHelpers.smethod_503(files, folders));
            chkSafariTempFiles = box("Safari Temporary Files", () => WipeHelpers.smethod_399(files));
            chkSafariHistory = box("Safari History", () => WipeHelpers.smethod_544(files, folders));
            chkSafariCookies = box("Safari Cookies", () => WipeHelpers.smethod_581(files));
            chkFFTemp = box("Firefox Temporary Files", () => WipeHelpers.smethod_613(files, folders));
            chkFFCookies = box("Firefox Cookies", () => WipeHelpers.smethod_14(files));
            chkFFHistory = box("Firefox History", () =>
            {
                WipeHelpers.smethod_335(files);
                WipeHelpers.smethod_449(historyFiles);
            });
            chkUserTemp = box("User Temporary Files", () => WipeHelpers.smethod_612(folders, files));
            chkSystemTemp = box("System Temporary Files", () => WipeHelpers.smethod_13(folders, files));
            chkClipboard = box("Clipboard", null);
            var ok = new ButtonX { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(232, 225), Size = new Size(75, 23) };
            var cancel = new ButtonX { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(313, 225), Size = new Size(75, 23) };
            ok.Click += OnOkClick;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            foreach (Control control in Controls)
            {
                if (control is CheckBoxX check && check.Checked && check.Tag != null)
                {
                    ((Action) check.Tag)();
                }
            }
            // A failed copy adds "" so that copy n stays with history file n.
            foreach (var historyFile in historyFiles)
            {
                var copy = Path.GetTempFileName();
                if (!WipeHelpers.smethod_130(copy, historyFile))
                {
                    File.Delete(copy);
                    copy = string.Empty;
                }
                historyCopies.Add(copy);
            }
        }

        internal List<string> method_0()
        {
            return files;
        }

        internal List<string> method_2()
        {
            return folders;
        }

        internal List<string> method_4()
        {
            return historyFiles;
        }

        internal List<string> method_6()
        {
            return historyCopies;
        }
    }
}
