/*
 * Edits the saved task list. The manager is loaded once, when the form is built, from the path
 * WipeHelpers.GetTasksPath gives, and each edit or removal is written back with SaveTasks before
 * the list box is rebuilt. The list box holds task names in the same order as manager.Tasks, so a
 * selected index doubles as an index into Tasks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using XLDelete2.Tasks;

namespace XLDelete2
{
    /// <summary>
    /// Lists the saved tasks of Tasks.xml; adds, edits and removes them.
    /// </summary>
    internal sealed class frmJobs : Office2007Form
    {
        private readonly TaskManager manager = TaskManager.LoadTasks(WipeHelpers.GetTasksPath());

        internal ListBox lstTasks;

        private ButtonX btnAdd;

        private ButtonX btnEdit;

        private ButtonX btnRemove;

        private ButtonX btnClose;

        public frmJobs()
        {
            InitializeComponent();
            FillList();
        }

        /// <summary>
        /// Rebuilds the list from scratch so that list positions keep matching manager.Tasks; the
        /// current selection is lost.
        /// </summary>
        private void FillList()
        {
            lstTasks.Items.Clear();
            foreach (SimpleTask task in manager.Tasks)
            {
                lstTasks.Items.Add(task.Name);
            }
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            if (WipeHelpers.AddTask(this, manager))
            {
                FillList();
            }
        }

        private void OnEditClick(object sender, EventArgs e)
        {
            // This handler also runs on a double-click, which can come with nothing selected.
            if (lstTasks.SelectedIndex < 0)
            {
                return;
            }
            SimpleTask task = manager.Tasks[lstTasks.SelectedIndex];
            // The names of all current tasks, the edited one included, are handed to frmTasks.
            string[] taskNames = new string[manager.Tasks.Count];
            for (int i = 0; i < taskNames.Length; i++)
            {
                taskNames[i] = manager.Tasks[i].Name;
            }
            using (frmTasks dialog = new frmTasks(taskNames))
            {
                // The stored command is split on newline into separate lines, and the dialog is
                // shown only if LoadTask accepts them; the task changes only when the dialog ends
                // with OK.
                if (dialog.LoadTask(task.Name, task.Command.Split('\n')) && dialog.ShowDialog(this) == DialogResult.OK)
                {
                    task.Name = dialog.txtName.Text;
                    task.Command = dialog.BuildArguments();
                    manager.SaveTasks();
                    FillList();
                }
            }
        }

        private void OnRemoveClick(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndex >= 0)
            {
                manager.Tasks.RemoveAt(lstTasks.SelectedIndex);
                manager.SaveTasks();
                FillList();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lstTasks = new ListBox();
            btnAdd = new ButtonX();
            btnEdit = new ButtonX();
            btnRemove = new ButtonX();
            btnClose = new ButtonX();
            SuspendLayout();
            // 
            // lstTasks
            // 
            lstTasks.Location = new Point(8, 8);
            lstTasks.Name = "lstTasks";
            lstTasks.Size = new Size(270, 234);
            lstTasks.TabIndex = 0;
            lstTasks.DoubleClick += new EventHandler(OnEditClick);
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(286, 8);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(86, 23);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "Add...";
            btnAdd.Click += new EventHandler(OnAddClick);
            // 
            // btnEdit
            // 
            btnEdit.Location = new Point(286, 38);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(86, 23);
            btnEdit.TabIndex = 2;
            btnEdit.Text = "Edit...";
            btnEdit.Click += new EventHandler(OnEditClick);
            // 
            // btnRemove
            // 
            btnRemove.Location = new Point(286, 68);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(86, 23);
            btnRemove.TabIndex = 3;
            btnRemove.Text = "Remove";
            btnRemove.Click += new EventHandler(OnRemoveClick);
            // 
            // btnClose
            // 
            btnClose.Location = new Point(286, 219);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(86, 23);
            btnClose.TabIndex = 4;
            btnClose.Text = "Close";
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // frmJobs
            // 
            CancelButton = btnClose;
            ClientSize = new Size(380, 250);
            Controls.Add(lstTasks);
            Controls.Add(btnAdd);
            Controls.Add(btnEdit);
            Controls.Add(btnRemove);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmJobs";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Jobs";
            ResumeLayout(false);
        }
    }
}
