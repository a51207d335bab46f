using System;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace ns12
{
    /// <summary>Makes the current user owner of a file or folder, with full control.</summary>
    internal sealed class frmTakeOwnership : Office2007Form
    {
        private readonly TextBoxX txtPath;

        public frmTakeOwnership()
        {
            Text = "Take Ownership";
            ClientSize = new Size(420, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            var label = new LabelX { Text = "File or folder:", Location = new Point(12, 10), AutoSize = true };
            txtPath = new TextBoxX { Location = new Point(12, 30), Width = 396 };
            var btnFile = new ButtonX { Text = "File...", Location = new Point(12, 60), Size = new Size(75, 23) };
            btnFile.Click += delegate
            {
                using (var dialog = new OpenFileDialog())
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        txtPath.Text = dialog.FileName;
            };
            var btnFolder = new ButtonX { Text = "Folder...", Location = new Point(93, 60), Size = new Size(75, 23) };
            btnFolder.Click += delegate
            {
                using (var dialog = new FolderBrowserDialog())
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        txtPath.Text = dialog.SelectedPath;
            };
            var btnTake = new ButtonX { Text = "Take Ownership", Location = new Point(222, 60), Size = new Size(105, 23) };
            btnTake.Click += btnTake_Click;
            var btnClose = new ButtonX { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(333, 60), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { label, txtPath, btnFile, btnFolder, btnTake, btnClose });
            CancelButton = btnClose;
        }

        private void btnTake_Click(object sender, EventArgs e)
        {
            string error = TakeOwnership(txtPath.Text);
            if (error == null)
                TaskDialog.Show("Take Ownership", eTaskDialogIcon.Accept, "Ownership taken.",
                    "You now own " + txtPath.Text + " and have full control of it.", eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
            else
                TaskDialog.Show("Error", eTaskDialogIcon.Error, "Failed to take ownership of " + txtPath.Text + ".",
                    error, eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
        }

        /// <summary>Null when done, else the message of the refusal.</summary>
        internal static string TakeOwnership(string path)
        {
            try
            {
                bool folder = Directory.Exists(path);
                FileSystemSecurity security = folder ? (FileSystemSecurity)Directory.GetAccessControl(path) : File.GetAccessControl(path);
                SecurityIdentifier user = WindowsIdentity.GetCurrent().User;
                security.SetOwner(user);
                security.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.FullControl, AccessControlType.Allow));
                if (folder)
                    Directory.SetAccessControl(path, (DirectorySecurity)security);
                else
                    File.SetAccessControl(path, (FileSecurity)security);
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
