/*
 * Makes the current Windows user the owner of a chosen file or folder and adds an allow rule for
 * full control. The path comes from the text box, either typed or filled by the file or folder
 * picker. btnTake_Click hands that path to the static TakeOwnership, which needs no form instance,
 * and then shows either success or the returned message.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace XLDelete2
{
    /// <summary>Makes the current user owner of a file or folder, with full control.</summary>
    internal sealed class frmTakeOwnership : Office2007Form
    {
        private LabelX lblPath;

        private TextBoxX txtPath;

        private ButtonX btnFile;

        private ButtonX btnFolder;

        private ButtonX btnTake;

        private ButtonX btnClose;

        public frmTakeOwnership()
        {
            InitializeComponent();
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtPath.Text = openFileDialog.FileName;
                }
            }
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtPath.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }

        private void btnTake_Click(object sender, EventArgs e)
        {
            string error = TakeOwnership(txtPath.Text);
            if (error == null)
            {
                TaskDialog.Show("Take Ownership", eTaskDialogIcon.Accept, "Ownership taken.",
                    "You now own " + txtPath.Text + " and have full control of it.", eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
            }
            else
            {
                TaskDialog.Show("Error", eTaskDialogIcon.Error, "Failed to take ownership of " + txtPath.Text + ".",
                    error, eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
            }
        }

        /// <summary>Null when done, else the message of the refusal.</summary>
        internal static string TakeOwnership(string path)
        {
            try
            {
                // Directory.Exists decides which kind the path is, and any path that is not an
                // existing folder takes the file route; a missing path therefore fails in
                // File.GetAccessControl, and its message is returned.
                bool isFolder = Directory.Exists(path);
                FileSystemSecurity security;
                if (isFolder)
                {
                    security = Directory.GetAccessControl(path);
                }
                else
                {
                    security = File.GetAccessControl(path);
                }
                SecurityIdentifier user = WindowsIdentity.GetCurrent().User;
                // The owner and the new rule change only the in-memory descriptor; nothing on disk
                // changes until SetAccessControl writes it back.
                security.SetOwner(user);
                // The new allow rule is added to the rules already present, which all stay in
                // place.
                security.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.FullControl, AccessControlType.Allow));
                if (isFolder)
                {
                    // Each cast matches the type that the earlier Get call of the same branch
                    // returned.
                    Directory.SetAccessControl(path, (DirectorySecurity) security);
                }
                else
                {
                    File.SetAccessControl(path, (FileSecurity) security);
                }
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private void InitializeComponent()
        {
            lblPath = new LabelX();
            txtPath = new TextBoxX();
            btnFile = new ButtonX();
            btnFolder = new ButtonX();
            btnTake = new ButtonX();
            btnClose = new ButtonX();
            SuspendLayout();
            // 
            // lblPath
            // 
            lblPath.AutoSize = true;
            lblPath.Location = new Point(12, 10);
            lblPath.Name = "lblPath";
            lblPath.TabIndex = 0;
            lblPath.Text = "File or folder:";
            // 
            // txtPath
            // 
            txtPath.Location = new Point(12, 30);
            txtPath.Name = "txtPath";
            txtPath.Size = new Size(396, 20);
            txtPath.TabIndex = 1;
            // 
            // btnFile
            // 
            btnFile.Location = new Point(12, 60);
            btnFile.Name = "btnFile";
            btnFile.Size = new Size(75, 23);
            btnFile.TabIndex = 2;
            btnFile.Text = "File...";
            btnFile.Click += new EventHandler(btnFile_Click);
            // 
            // btnFolder
            // 
            btnFolder.Location = new Point(93, 60);
            btnFolder.Name = "btnFolder";
            btnFolder.Size = new Size(75, 23);
            btnFolder.TabIndex = 3;
            btnFolder.Text = "Folder...";
            btnFolder.Click += new EventHandler(btnFolder_Click);
            // 
            // btnTake
            // 
            btnTake.Location = new Point(222, 60);
            btnTake.Name = "btnTake";
            btnTake.Size = new Size(105, 23);
            btnTake.TabIndex = 4;
            btnTake.Text = "Take Ownership";
            btnTake.Click += new EventHandler(btnTake_Click);
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(333, 60);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 5;
            btnClose.Text = "Close";
            // 
            // frmTakeOwnership
            // 
            CancelButton = btnClose;
            ClientSize = new Size(420, 90);
            Controls.Add(lblPath);
            Controls.Add(txtPath);
            Controls.Add(btnFile);
            Controls.Add(btnFolder);
            Controls.Add(btnTake);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTakeOwnership";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Take Ownership";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
