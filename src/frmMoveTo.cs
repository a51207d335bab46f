/*
 * Asks for a destination path, either typed or picked with a save dialog, and the caller reads
 * txtPath after OK; the form itself neither moves nor checks anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace XLDelete2
{
    /// <summary>Asks for the path the item will have after the move.</summary>
    internal sealed class frmMoveTo : Office2007Form
    {
        private LabelX lblPath;

        internal TextBoxX txtPath;

        private ButtonX btnBrowse;

        private ButtonX btnOK;

        private ButtonX btnCancel;

        public frmMoveTo()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = "Move To";
                // The picker only names a path here, so it gives no overwrite prompt, and the
                // current text seeds its starting name.
                saveFileDialog.OverwritePrompt = false;
                saveFileDialog.FileName = txtPath.Text;
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtPath.Text = saveFileDialog.FileName;
                }
            }
        }

        private void InitializeComponent()
        {
            lblPath = new LabelX();
            txtPath = new TextBoxX();
            btnBrowse = new ButtonX();
            btnOK = new ButtonX();
            btnCancel = new ButtonX();
            SuspendLayout();
            // 
            // lblPath
            // 
            lblPath.AutoSize = true;
            lblPath.Location = new Point(12, 10);
            lblPath.Name = "lblPath";
            lblPath.TabIndex = 0;
            lblPath.Text = "New path of the item:";
            // 
            // txtPath
            // 
            txtPath.Location = new Point(12, 30);
            txtPath.Name = "txtPath";
            txtPath.Size = new Size(350, 20);
            txtPath.TabIndex = 1;
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new Point(368, 29);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(40, 23);
            btnBrowse.TabIndex = 2;
            btnBrowse.Text = "...";
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(252, 60);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(333, 60);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            // 
            // frmMoveTo
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(420, 90);
            Controls.Add(lblPath);
            Controls.Add(txtPath);
            Controls.Add(btnBrowse);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmMoveTo";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Move To";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
