/*
 * Shows the about box, filling its name, version and title from the running application's product
 * details.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace XLDelete2
{
    internal sealed class frmAbout : Office2007Form
    {
        private LabelX lblName;

        internal LabelX lblVersion;

        private LabelX lblText;

        private ButtonX btnOK;

        public frmAbout()
        {
            // InitializeComponent must run first, since it creates the labels set below.
            InitializeComponent();
            Text = "About " + Application.ProductName;
            lblName.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            lblName = new LabelX();
            lblVersion = new LabelX();
            lblText = new LabelX();
            btnOK = new ButtonX();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Font = new Font(Font, FontStyle.Bold);
            lblName.Location = new Point(12, 12);
            lblName.Name = "lblName";
            lblName.TabIndex = 0;
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.Location = new Point(12, 34);
            lblVersion.Name = "lblVersion";
            lblVersion.TabIndex = 1;
            // 
            // lblText
            // 
            lblText.AutoSize = true;
            lblText.Location = new Point(12, 56);
            lblText.Name = "lblText";
            lblText.TabIndex = 2;
            lblText.Text = "Securely wipes files, folders, traces and free drive space.";
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(253, 86);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            // 
            // frmAbout
            // 
            AcceptButton = btnOK;
            CancelButton = btnOK;
            ClientSize = new Size(340, 120);
            Controls.Add(lblName);
            Controls.Add(lblVersion);
            Controls.Add(lblText);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
