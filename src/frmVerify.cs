/*
 * Shows a confirmation dialog that lists the folders, marked "[Folder] ", and then the files to be
 * wiped, above a drop-down of wipe schemes. The drop-down holds the built-in pass names followed
 * by any custom names. The constructor fills the list and the drop-down. After the dialog closes,
 * the caller reads the choice through GetWipeType and GetCustomWipe, which both turn the
 * drop-down's selected index back into a scheme through SchemeType. FillSchemes and SchemeType are
 * static and work on any ComboBox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using XLDelete2.Engine3;

namespace XLDelete2
{
    /// <summary>
    /// Shows what is about to be wiped and lets the wipe scheme change before it starts.
    /// </summary>
    internal sealed class frmVerify : Office2007Form
    {
        private ListBox lstItems;

        private LabelX lblScheme;

        private ComboBoxEx cboWipeType;

        private FlowLayoutPanel pnlButtons;

        private ButtonX btnCancel;

        private ButtonX btnOk;

        private LabelX lblItems;

        public frmVerify(List<string> files, List<string> folders, WipeTypes wipeType, string customWipe)
        {
            InitializeComponent();
            foreach (string folder in folders)
            {
                lstItems.Items.Add("[Folder] " + folder);
            }
            foreach (string file in files)
            {
                lstItems.Items.Add(file);
            }
            FillSchemes(cboWipeType, wipeType, customWipe);
            lblItems.Text = "These items will be wiped and cannot be recovered (" + files.Count + " file(s), " + folders.Count + " folder(s)):";
        }

        internal WipeTypes GetWipeType()
        {
            return SchemeType(cboWipeType);
        }

        internal string GetCustomWipe()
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
            string[] customNames = WipeHelpers.GetCustomWipeNames();
            if (customNames != null)
            {
                combo.Items.AddRange(customNames);
            }
            // A built-in scheme is found by using its enum value as the index, so WipeTypes must
            // list the built-in schemes in PassNames order. A custom scheme is looked up by its
            // name, which gives -1 when that name is no longer in the list.
            int index = wipeType == WipeTypes.Custom ? combo.Items.IndexOf(customWipe) : (int) wipeType;
            // An index out of range, such as that -1, falls back to DoD3.
            combo.SelectedIndex = (index >= 0 && index < combo.Items.Count) ? index : (int) WipeTypes.DoD3;
        }

        internal static WipeTypes SchemeType(ComboBox combo)
        {
            return combo.SelectedIndex < WipeMethodTable.PassNames.Length ? (WipeTypes) combo.SelectedIndex : WipeTypes.Custom;
        }

        private void InitializeComponent()
        {
            lstItems = new ListBox();
            lblScheme = new LabelX();
            cboWipeType = new ComboBoxEx();
            pnlButtons = new FlowLayoutPanel();
            btnCancel = new ButtonX();
            btnOk = new ButtonX();
            lblItems = new LabelX();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // lstItems
            // 
            lstItems.Dock = DockStyle.Fill;
            lstItems.HorizontalScrollbar = true;
            lstItems.Location = new Point(0, 40);
            lstItems.Name = "lstItems";
            lstItems.Size = new Size(520, 243);
            lstItems.TabIndex = 0;
            // 
            // lblScheme
            // 
            lblScheme.Dock = DockStyle.Bottom;
            lblScheme.Location = new Point(0, 283);
            lblScheme.Name = "lblScheme";
            lblScheme.Size = new Size(520, 20);
            lblScheme.TabIndex = 1;
            lblScheme.Text = "Wipe method:";
            // 
            // cboWipeType
            // 
            cboWipeType.Dock = DockStyle.Bottom;
            cboWipeType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboWipeType.Location = new Point(0, 303);
            cboWipeType.Name = "cboWipeType";
            cboWipeType.Size = new Size(520, 21);
            cboWipeType.TabIndex = 2;
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOk);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Location = new Point(0, 324);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(520, 36);
            pnlButtons.TabIndex = 3;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(442, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(361, 3);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "Wipe";
            // 
            // lblItems
            // 
            lblItems.Dock = DockStyle.Top;
            lblItems.Location = new Point(0, 0);
            lblItems.Name = "lblItems";
            lblItems.Size = new Size(520, 40);
            lblItems.TabIndex = 4;
            // 
            // frmVerify
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(520, 360);
            Controls.Add(lstItems);
            Controls.Add(lblScheme);
            Controls.Add(cboWipeType);
            Controls.Add(pnlButtons);
            Controls.Add(lblItems);
            Name = "frmVerify";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Verify Secure Delete";
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
