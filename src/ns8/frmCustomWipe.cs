using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ns7;

namespace ns8
{
    /// <summary>
    /// Adds or edits one custom wipe: a name and an ordered list of passes, each a hex byte
    /// pattern or Random.
    /// </summary>
    internal sealed class frmCustomWipe : Office2007Form
    {
        private const string RandomPass = "Random";
        private readonly string originalName;
        private readonly TextBox txtName = new TextBox { Location = new Point(100, 12), Width = 245 };
        private readonly TextBox txtPattern = new TextBox { Location = new Point(100, 42), Width = 150 };
        private readonly ListBox lstPasses = new ListBox { Location = new Point(12, 75), Size = new Size(238, 180) };

        public frmCustomWipe() : this(null)
        {
        }

        /// <summary>
        /// Edits the stored wipe of that name; saving replaces it.
        /// </summary>
        public frmCustomWipe(string name)
        {
            Text = name == null ? "Add Custom Wipe" : "Edit Custom Wipe";
            ClientSize = new Size(357, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Name:", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "Pattern (hex):", Location = new Point(12, 45), AutoSize = true });
            Controls.AddRange(new Control[] { txtName, txtPattern, lstPasses });
            AddButton("Add Pattern", 260, 41, btnAdd_Click);
            AddButton("Add Random", 260, 75, (s, e) => lstPasses.Items.Add(RandomPass));
            AddButton("Remove", 260, 105, btnRemove_Click);
            AddButton("Move Up", 260, 135, (s, e) => MovePass(-1));
            AddButton("Move Down", 260, 165, (s, e) => MovePass(1));
            AcceptButton = AddButton("Save", 170, 265, btnSave_Click);
            CancelButton = AddButton("Cancel", 260, 265, (s, e) => Close());
            originalName = name;
            if (name != null)
            {
                txtName.Text = name;
                foreach (byte[] pass in CustomWipeStore.LoadCustomWipe(name) ?? new List<byte[]>())
                {
                    lstPasses.Items.Add(FormatPass(pass));
                }
            }
        }

        private Button AddButton(string text, int x, int y, EventHandler click)
        {
            var button = new Button { Text = text, Location = new Point(x, y), Size = new Size(85, 23) };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// A 3-byte all-zero pattern is a Random pass (CustomWipeStore's rule), so it shows as one.
        /// </summary>
        private static string FormatPass(byte[] pass)
        {
            return (pass.Length == 3 && pass[0] == 0 && pass[1] == 0 && pass[2] == 0) ? RandomPass : BitConverter.ToString(pass).Replace('-', ' ');
        }

        private static byte[] ParsePass(string text)
        {
            if (text == RandomPass)
            {
                return new byte[3];
            }
            string[] parts = text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                throw new FormatException();
            }
            return Array.ConvertAll(parts, part => Convert.ToByte(part, 16));
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                lstPasses.Items.Add(FormatPass(ParsePass(txtPattern.Text)));
                txtPattern.Clear();
            }
            catch (Exception)
            {
                TaskDialog.Show("Invalid Pattern", eTaskDialogIcon.Warning, "The pattern is not valid.", "Enter hex bytes separated by spaces, for example: 55 AA", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.White);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstPasses.SelectedIndex >= 0)
            {
                lstPasses.Items.RemoveAt(lstPasses.SelectedIndex);
            }
        }

        private void MovePass(int step)
        {
            int index = lstPasses.SelectedIndex;
            if (index < 0 || index + step < 0 || index + step >= lstPasses.Items.Count)
            {
                return;
            }
            object item = lstPasses.Items[index];
            lstPasses.Items.RemoveAt(index);
            lstPasses.Items.Insert(index + step, item);
            lstPasses.SelectedIndex = index + step;
        }

        /// <summary>
        /// Stores the wipe; the entry being edited and any older one of the same name are replaced.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0 || lstPasses.Items.Count == 0)
            {
                TaskDialog.Show("Invalid Custom Wipe", eTaskDialogIcon.Warning, "The custom wipe is incomplete.", "Enter a name and add at least one pass.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.White);
                return;
            }
            var passes = new List<byte[]>();
            foreach (string item in lstPasses.Items)
            {
                passes.Add(ParsePass(item));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(CustomWipeStore.DefinitionsPath));
            if (originalName != null)
            {
                WipeHelpers.RemoveCustomWipe(originalName);
            }
            WipeHelpers.RemoveCustomWipe(name);
            if (CustomWipeStore.SaveCustomWipe(name, passes))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                TaskDialog.Show("Error", eTaskDialogIcon.Error, "Failed to save the custom wipe.", "Please check the application log for error details.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.White);
            }
        }
    }
}
