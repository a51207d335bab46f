using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ns8;
using ns14;
using XLDelete2.Engine3;

namespace ns12
{
    /// <summary>
    /// Shows what is about to be wiped and lets the wipe scheme change before it starts.
    /// </summary>
    internal sealed class frmVerify : Office2007Form
    {
        private readonly ComboBoxEx cboWipeType = new ComboBoxEx { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };

        public frmVerify(List<string> files, List<string> folders, WipeTypes wipeType, string customWipe)
        {
            var lstItems = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
            foreach (var folder in folders)
            {
                lstItems.Items.Add("[Folder] " + folder);
            }
            foreach (var file in files)
            {
                lstItems.Items.Add(file);
            }
            FillSchemes(cboWipeType, wipeType, customWipe);
            var label = new LabelX { Dock = DockStyle.Top, Height = 40, Text = "These items will be wiped and cannot be recovered (" + files.Count + " file(s), " + folders.Count + " folder(s)):" };
            var schemeLabel = new LabelX { Dock = DockStyle.Bottom, Height = 20, Text = "Wipe method:" };
            Controls.AddRange(new Control[] { lstItems, schemeLabel, cboWipeType, OkCancel(this, "Wipe"), label });
            Text = "Verify Secure Delete";
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterScreen;
        }

        internal WipeTypes method_0()
        {
            return SchemeType(cboWipeType);
        }

        internal string method_2()
        {
            return SchemeType(cboWipeType) == WipeTypes.Custom ? cboWipeType.Text : "";
        }

        /// <summary>
        /// Fills a combo box with the built-in schemes, then the custom ones, and selects the
        /// given scheme.
        /// </summary>
        internal static void FillSchemes(ComboBox combo, WipeTypes wipeType, string customWipe)
        {
            combo.Items.AddRange(WipeMethodTable.PassNames);
            combo.Items.AddRange(WipeHelpers.GetCustomWipeNames() ?? new string[0]);
            int index = wipeType == WipeTypes.Custom ? combo.Items.IndexOf(customWipe) : (int) wipeType;
            combo.SelectedIndex = (index >= 0 && index < combo.Items.Count) ? index : (int) WipeTypes.DoD3;
        }

        internal static WipeTypes SchemeType(ComboBox combo)
        {
            return combo.SelectedIndex < WipeMethodTable.PassNames.Length ? (WipeTypes) combo.SelectedIndex : WipeTypes.Custom;
        }

        /// <summary>
        /// Adds an OK (with the given text) and a Cancel button at the bottom of a dialog.
        /// </summary>
        internal static Control OkCancel(Form form, string okText)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new ButtonX { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var btnOk = new ButtonX { Text = okText, DialogResult = DialogResult.OK };
            panel.Controls.AddRange(new Control[] { btnCancel, btnOk });
            form.AcceptButton = btnOk;
            form.CancelButton = btnCancel;
            return panel;
        }
    }
}
