using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace ns10
{
    /// <summary>Asks for the path the item will have after the move.</summary>
    internal sealed class frmMoveTo : Office2007Form
    {
        internal TextBoxX txtPath;

        public frmMoveTo()
        {
            Text = "Move To";
            ClientSize = new Size(420, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            var label = new LabelX { Text = "New path of the item:", Location = new Point(12, 10), AutoSize = true };
            txtPath = new TextBoxX { Location = new Point(12, 30), Width = 350 };
            var btnBrowse = new ButtonX { Text = "...", Location = new Point(368, 29), Size = new Size(40, 23) };
            btnBrowse.Click += btnBrowse_Click;
            var btnOK = new ButtonX { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 60), Size = new Size(75, 23) };
            var btnCancel = new ButtonX { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 60), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { label, txtPath, btnBrowse, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Title = "Move To", OverwritePrompt = false, FileName = txtPath.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtPath.Text = dialog.FileName;
            }
        }
    }
}
