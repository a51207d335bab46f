/*
 * Collects the paths and the scheme for one wipe: the Add buttons open system pickers, every
 * accepted path goes through AddItem into either the file list or the folder list and into the
 * list box, and Remove takes selected entries back out of all of them. The scheme box is filled
 * from the saved settings by frmVerify.FillSchemes and read back through frmVerify.SchemeType.
 * After the Next button closes the dialog with OK, the caller reads the result through GetFiles,
 * GetFolders, GetWipeType and GetCustomWipe.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using XLDelete2.Engine3;
using XLDelete2.Properties;

namespace XLDelete2
{
    /// <summary>
    /// Picks the files, the folders and the wipe scheme of one wipe.
    /// </summary>
    internal sealed class frmDeleteWizard : Office2007Form
    {
        /// <summary>
        /// Files and folders are kept apart, while the list box shows the entries of both; AddItem
        /// keeps every path in at most one of the two lists.
        /// </summary>
        private readonly List<string> files = new List<string>();

        private readonly List<string> folders = new List<string>();

        private ListBox lstItems;

        private LabelX lblWipeMethod;

        private ComboBoxEx cboWipeType;

        private FlowLayoutPanel panelButtons;

        private ButtonX btnCancel;

        private ButtonX btnNext;

        private FlowLayoutPanel panelTools;

        private ButtonX btnFiles;

        private ButtonX btnFolder;

        private ButtonX btnRemove;

        public frmDeleteWizard()
        {
            InitializeComponent();
            // The saved setting is cast straight to WipeTypes, and the saved custom scheme text
            // goes along with it.
            frmVerify.FillSchemes(cboWipeType, (WipeTypes) Settings.Default.WipeType, Settings.Default.CustomWipe);
        }

        /// <summary>
        /// Returns the live list rather than a copy, so whatever the caller does to it changes the
        /// wizard's own state.
        /// </summary>
        internal List<string> GetFiles()
        {
            return files;
        }

        internal List<string> GetFolders()
        {
            return folders;
        }

        internal WipeTypes GetWipeType()
        {
            return frmVerify.SchemeType(cboWipeType);
        }

        internal string GetCustomWipe()
        {
            if (GetWipeType() == WipeTypes.Custom)
            {
                return cboWipeType.Text;
            }
            return "";
        }

        private void AddItem(List<string> list, string path)
        {
            // A path already held in either list is ignored, so picking the same path twice adds
            // nothing; the check is case-sensitive, so "C:\A" and "c:\a" are both kept.
            if (!files.Contains(path) && !folders.Contains(path))
            {
                list.Add(path);
                lstItems.Items.Add(path);
            }
        }

        private void btnFiles_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Multiselect = true;
                openFileDialog.Title = "Select File(s) to delete";
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string fileName in openFileDialog.FileNames)
                    {
                        AddItem(files, fileName);
                    }
                }
            }
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.Description = "Select folder to Secure Delete:";
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    AddItem(folders, folderBrowserDialog.SelectedPath);
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Walks the selection from the last index down, because removing an item shifts every
            // index after it and a forward walk would misread entries. Each path is removed from
            // both lists, since only one of them holds it.
            for (int i = lstItems.SelectedIndices.Count - 1; i >= 0; i--)
            {
                string item = (string) lstItems.Items[lstItems.SelectedIndices[i]];
                files.Remove(item);
                folders.Remove(item);
                lstItems.Items.Remove(item);
            }
        }

        private void InitializeComponent()
        {
            lstItems = new ListBox();
            lblWipeMethod = new LabelX();
            cboWipeType = new ComboBoxEx();
            panelButtons = new FlowLayoutPanel();
            btnCancel = new ButtonX();
            btnNext = new ButtonX();
            panelTools = new FlowLayoutPanel();
            btnFiles = new ButtonX();
            btnFolder = new ButtonX();
            btnRemove = new ButtonX();
            panelButtons.SuspendLayout();
            panelTools.SuspendLayout();
            SuspendLayout();
            // 
            // lstItems
            // 
            lstItems.Dock = DockStyle.Fill;
            lstItems.HorizontalScrollbar = true;
            lstItems.Name = "lstItems";
            lstItems.SelectionMode = SelectionMode.MultiExtended;
            lstItems.TabIndex = 0;
            // 
            // lblWipeMethod
            // 
            lblWipeMethod.Dock = DockStyle.Bottom;
            lblWipeMethod.Name = "lblWipeMethod";
            lblWipeMethod.Size = new Size(520, 20);
            lblWipeMethod.TabIndex = 1;
            lblWipeMethod.Text = "Wipe method:";
            // 
            // cboWipeType
            // 
            cboWipeType.Dock = DockStyle.Bottom;
            cboWipeType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboWipeType.Name = "cboWipeType";
            cboWipeType.TabIndex = 2;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnNext);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(520, 36);
            panelButtons.TabIndex = 3;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "Cancel";
            // 
            // btnNext
            // 
            btnNext.DialogResult = DialogResult.OK;
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(75, 23);
            btnNext.TabIndex = 1;
            btnNext.Text = "Next";
            // 
            // panelTools
            // 
            panelTools.Controls.Add(btnFiles);
            panelTools.Controls.Add(btnFolder);
            panelTools.Controls.Add(btnRemove);
            panelTools.Dock = DockStyle.Top;
            panelTools.Name = "panelTools";
            panelTools.Size = new Size(520, 36);
            panelTools.TabIndex = 4;
            // 
            // btnFiles
            // 
            btnFiles.Name = "btnFiles";
            btnFiles.Size = new Size(100, 23);
            btnFiles.TabIndex = 0;
            btnFiles.Text = "Add Files...";
            btnFiles.Click += new EventHandler(btnFiles_Click);
            // 
            // btnFolder
            // 
            btnFolder.Name = "btnFolder";
            btnFolder.Size = new Size(100, 23);
            btnFolder.TabIndex = 1;
            btnFolder.Text = "Add Folder...";
            btnFolder.Click += new EventHandler(btnFolder_Click);
            // 
            // btnRemove
            // 
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(100, 23);
            btnRemove.TabIndex = 2;
            btnRemove.Text = "Remove";
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // 
            // frmDeleteWizard
            // 
            AcceptButton = btnNext;
            CancelButton = btnCancel;
            ClientSize = new Size(520, 360);
            Controls.Add(lstItems);
            Controls.Add(lblWipeMethod);
            Controls.Add(cboWipeType);
            Controls.Add(panelButtons);
            Controls.Add(panelTools);
            Name = "frmDeleteWizard";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Delete Wizard";
            panelButtons.ResumeLayout(false);
            panelTools.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
