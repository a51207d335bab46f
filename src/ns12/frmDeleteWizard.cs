using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using XLDelete2.Engine3;
using XLDelete2.Properties;

namespace ns12
{
    /// <summary>
    /// Picks the files, the folders and the wipe scheme of one wipe.
    /// </summary>
    internal sealed class frmDeleteWizard : Office2007Form
    {
        private readonly List<string> files = new List<string>();
        private readonly List<string> folders = new List<string>();
        private readonly ListBox lstItems = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true, SelectionMode = SelectionMode.MultiExtended };
        private readonly ComboBoxEx cboWipeType = new ComboBoxEx { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };

        public frmDeleteWizard()
        {
            var btnFiles = new ButtonX { Text = "Add Files...", Width = 100 };
            var btnFolder = new ButtonX { Text = "Add Folder...", Width = 100 };
            var btnRemove = new ButtonX { Text = "Remove", Width = 100 };
            btnFiles.Click += delegate
            {
                using (var dialog = new OpenFileDialog { Multiselect = true, Title = "Select File(s) to delete" })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        Array.ForEach(dialog.FileNames, path => AddItem(files, path));
                    }
                }
            };
            btnFolder.Click += delegate
            {
                using (var dialog = new FolderBrowserDialog { Description = "Select folder to Secure Delete:" })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        AddItem(folders, dialog.SelectedPath);
                    }
                }
            };
            btnRemove.Click += delegate
            {
                for (int i = lstItems.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    var item = (string) lstItems.Items[lstItems.SelectedIndices[i]];
                    files.Remove(item);
                    folders.Remove(item);
                    lstItems.Items.Remove(item);
                }
            };
            var tools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            tools.Controls.AddRange(new Control[] { btnFiles, btnFolder, btnRemove });
            frmVerify.FillSchemes(cboWipeType, (WipeTypes) Settings.Default.WipeType, Settings.Default.CustomWipe);
            var schemeLabel = new LabelX { Dock = DockStyle.Bottom, Height = 20, Text = "Wipe method:" };
            Controls.AddRange(new Control[] { lstItems, schemeLabel, cboWipeType, frmVerify.OkCancel(this, "Next"), tools });
            Text = "Delete Wizard";
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterScreen;
        }

        internal List<string> method_0()
        {
            return files;
        }

        internal List<string> method_2()
        {
            return folders;
        }

        internal WipeTypes method_4()
        {
            return frmVerify.SchemeType(cboWipeType);
        }

        internal string method_6()
        {
            return method_4() == WipeTypes.Custom ? cboWipeType.Text : "";
        }

        private void AddItem(List<string> list, string path)
        {
            if (!files.Contains(path) && !folders.Contains(path))
            {
                list.Add(path);
                lstItems.Items.Add(path);
            }
        }
    }
}
