/*
 * Lets the user build a custom wipe as a list of pass strings and stores it through
 * CustomWipeStore. Passes live in the list box only as display text. FormatPass turns bytes into
 * text when editing starts or a pass is added, and ParsePass turns each line back into bytes on
 * save, so the two must stay inverse to each other. Saving removes the entry under the old name
 * and under the new one before writing, so a rename or a name clash leaves a single stored entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace XLDelete2
{
    /// <summary>
    /// Adds or edits one custom wipe: a name and an ordered list of passes, each a hex byte
    /// pattern or Random.
    /// </summary>
    internal sealed class frmCustomWipe : Office2007Form
    {
        /// <summary>
        /// Serves both as the list text for a random pass and as the only text ParsePass maps to a
        /// random pass.
        /// </summary>
        private const string RandomPass = "Random";

        /// <summary>
        /// Null when adding. When editing, it is the name the wipe was loaded under, which save
        /// removes even if the user renamed it.
        /// </summary>
        private readonly string originalName;

        private LabelX lblName;

        private LabelX lblPattern;

        private TextBoxX txtName;

        private TextBoxX txtPattern;

        private ListBox lstPasses;

        private ButtonX btnAdd;

        private ButtonX btnAddRandom;

        private ButtonX btnRemove;

        private ButtonX btnMoveUp;

        private ButtonX btnMoveDown;

        private ButtonX btnSave;

        private ButtonX btnCancel;

        public frmCustomWipe() : this(null)
        {
        }

        /// <summary>
        /// Edits the stored wipe of that name; saving replaces it.
        /// </summary>
        public frmCustomWipe(string name)
        {
            // Must run first, because the lines below fill controls it creates. A null pass list
            // from the store leaves the list empty.
            InitializeComponent();
            originalName = name;
            if (name != null)
            {
                Text = "Edit Custom Wipe";
                txtName.Text = name;
                List<byte[]> passes = CustomWipeStore.LoadCustomWipe(name);
                if (passes != null)
                {
                    foreach (byte[] pass in passes)
                    {
                        lstPasses.Items.Add(FormatPass(pass));
                    }
                }
            }
        }

        /// <summary>
        /// A 3-byte all-zero pattern is a Random pass (CustomWipeStore's rule), so it shows as one.
        /// </summary>
        private static string FormatPass(byte[] pass)
        {
            if (pass.Length == 3 && pass[0] == 0 && pass[1] == 0 && pass[2] == 0)
            {
                return RandomPass;
            }
            // Hex bytes are joined by spaces: {0x55, 0xAA} becomes "55-AA" and then "55 AA", the
            // form ParsePass reads back.
            return BitConverter.ToString(pass).Replace('-', ' ');
        }

        /// <summary>
        /// Reads hex bytes separated by spaces or commas, so "55,AA" and "55 AA" both give {0x55,
        /// 0xAA}. Blank input gives no parts and throws FormatException, and a part that is not hex
        /// or is above FF throws from Convert.ToByte.
        /// </summary>
        private static byte[] ParsePass(string text)
        {
            if (text == RandomPass)
            {
                return new byte[3];
            }
            string[] parts = text.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                throw new FormatException();
            }
            byte[] pass = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                pass[i] = Convert.ToByte(parts[i], 16);
            }
            return pass;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Parsing and then re-formatting normalises the text, so "55,aa" is listed as "55
                // AA" and "00 00 00" as Random. On an error the typed text stays in the box for
                // correction.
                lstPasses.Items.Add(FormatPass(ParsePass(txtPattern.Text)));
                txtPattern.Clear();
            }
            catch (Exception)
            {
                TaskDialog.Show("Invalid Pattern", eTaskDialogIcon.Warning, "The pattern is not valid.", "Enter hex bytes separated by spaces, for example: 55 AA", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.White);
            }
        }

        private void btnAddRandom_Click(object sender, EventArgs e)
        {
            lstPasses.Items.Add(RandomPass);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstPasses.SelectedIndex >= 0)
            {
                lstPasses.Items.RemoveAt(lstPasses.SelectedIndex);
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            MovePass(-1);
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            MovePass(1);
        }

        private void MovePass(int step)
        {
            int index = lstPasses.SelectedIndex;
            // Ignores the click when nothing is selected or the move would pass either end. With
            // three items, moving index 2 down checks 3 >= 3 and returns.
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
            List<byte[]> passes = new List<byte[]>();
            // Every list item is a string from FormatPass or RandomPass, so parsing here gives
            // back the bytes that were added.
            foreach (string item in lstPasses.Items)
            {
                passes.Add(ParsePass(item));
            }
            // Makes sure the folder of the definitions file exists before the store writes to it.
            Directory.CreateDirectory(Path.GetDirectoryName(CustomWipeStore.DefinitionsPath));
            if (originalName != null)
            {
                // Drops the entry being edited, so a renamed wipe does not stay under its old
                // name. The next line drops any other wipe already stored under the new name.
                WipeHelpers.RemoveCustomWipe(originalName);
            }
            WipeHelpers.RemoveCustomWipe(name);
            if (CustomWipeStore.SaveCustomWipe(name, passes))
            {
                // Setting DialogResult tells the caller the wipe was stored. On failure the dialog
                // stays open with its list intact.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                TaskDialog.Show("Error", eTaskDialogIcon.Error, "Failed to save the custom wipe.", "Please check the application log for error details.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.White);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lblName = new LabelX();
            lblPattern = new LabelX();
            txtName = new TextBoxX();
            txtPattern = new TextBoxX();
            lstPasses = new ListBox();
            btnAdd = new ButtonX();
            btnAddRandom = new ButtonX();
            btnRemove = new ButtonX();
            btnMoveUp = new ButtonX();
            btnMoveDown = new ButtonX();
            btnSave = new ButtonX();
            btnCancel = new ButtonX();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new Point(12, 15);
            lblName.Name = "lblName";
            lblName.TabIndex = 0;
            lblName.Text = "Name:";
            // 
            // lblPattern
            // 
            lblPattern.AutoSize = true;
            lblPattern.Location = new Point(12, 45);
            lblPattern.Name = "lblPattern";
            lblPattern.TabIndex = 1;
            lblPattern.Text = "Pattern (hex):";
            // 
            // txtName
            // 
            txtName.Location = new Point(100, 12);
            txtName.Name = "txtName";
            txtName.Size = new Size(245, 20);
            txtName.TabIndex = 2;
            // 
            // txtPattern
            // 
            txtPattern.Location = new Point(100, 42);
            txtPattern.Name = "txtPattern";
            txtPattern.Size = new Size(150, 20);
            txtPattern.TabIndex = 3;
            // 
            // lstPasses
            // 
            lstPasses.Location = new Point(12, 75);
            lstPasses.Name = "lstPasses";
            lstPasses.Size = new Size(238, 180);
            lstPasses.TabIndex = 4;
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(260, 41);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(85, 23);
            btnAdd.TabIndex = 5;
            btnAdd.Text = "Add Pattern";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // btnAddRandom
            // 
            btnAddRandom.Location = new Point(260, 75);
            btnAddRandom.Name = "btnAddRandom";
            btnAddRandom.Size = new Size(85, 23);
            btnAddRandom.TabIndex = 6;
            btnAddRandom.Text = "Add Random";
            btnAddRandom.Click += new EventHandler(btnAddRandom_Click);
            // 
            // btnRemove
            // 
            btnRemove.Location = new Point(260, 105);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(85, 23);
            btnRemove.TabIndex = 7;
            btnRemove.Text = "Remove";
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // 
            // btnMoveUp
            // 
            btnMoveUp.Location = new Point(260, 135);
            btnMoveUp.Name = "btnMoveUp";
            btnMoveUp.Size = new Size(85, 23);
            btnMoveUp.TabIndex = 8;
            btnMoveUp.Text = "Move Up";
            btnMoveUp.Click += new EventHandler(btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            btnMoveDown.Location = new Point(260, 165);
            btnMoveDown.Name = "btnMoveDown";
            btnMoveDown.Size = new Size(85, 23);
            btnMoveDown.TabIndex = 9;
            btnMoveDown.Text = "Move Down";
            btnMoveDown.Click += new EventHandler(btnMoveDown_Click);
            // 
            // btnSave
            // 
            btnSave.Location = new Point(170, 265);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(85, 23);
            btnSave.TabIndex = 10;
            btnSave.Text = "Save";
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(260, 265);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(85, 23);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // frmCustomWipe
            // 
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(357, 300);
            Controls.Add(lblName);
            Controls.Add(lblPattern);
            Controls.Add(txtName);
            Controls.Add(txtPattern);
            Controls.Add(lstPasses);
            Controls.Add(btnAdd);
            Controls.Add(btnAddRandom);
            Controls.Add(btnRemove);
            Controls.Add(btnMoveUp);
            Controls.Add(btnMoveDown);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCustomWipe";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Custom Wipe";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
