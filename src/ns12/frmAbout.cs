using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ns12
{
    internal sealed class frmAbout : Office2007Form
    {
        internal LabelX lblVersion;

        public frmAbout()
        {
            Text = "About " + Application.ProductName;
            ClientSize = new Size(340, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            var lblName = new LabelX { Text = Application.ProductName, Font = new Font(Font, FontStyle.Bold), Location = new Point(12, 12), AutoSize = true };
            lblVersion = new LabelX { Text = "Version " + Application.ProductVersion, Location = new Point(12, 34), AutoSize = true };
            var lblText = new LabelX { Text = "Securely wipes files, folders, traces and free drive space.", Location = new Point(12, 56), AutoSize = true };
            var btnOK = new ButtonX { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(253, 86), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { lblName, lblVersion, lblText, btnOK });
            AcceptButton = CancelButton = btnOK;
        }
    }
}
