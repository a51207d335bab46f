using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ns0;
using ns8;
using XLDelete2.Tasks;

namespace ns12
{
    /// <summary>
    /// Lists the saved tasks of Tasks.xml; adds, edits and removes them.
    /// </summary>
    internal sealed class frmJobs : Office2007Form
    {
        private readonly TaskManager manager = TaskManager.LoadTasks(WipeHelpers.GetTasksPath());

        internal readonly ListBox lstTasks = new ListBox();

        public frmJobs()
        {
            Text = "Jobs";
            ClientSize = new Size(380, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            lstTasks.SetBounds(8, 8, 270, 234);
            lstTasks.DoubleClick += OnEditClick;
            Controls.Add(lstTasks);
            AddButton("Add...", 8, OnAddClick);
            AddButton("Edit...", 38, OnEditClick);
            AddButton("Remove", 68, OnRemoveClick);
            CancelButton = AddButton("Close", 219, delegate { Close(); });
            FillList();
        }

        private ButtonX AddButton(string text, int top, EventHandler handler)
        {
            var button = new ButtonX { Text = text };
            button.SetBounds(286, top, 86, 23);
            button.Click += handler;
            Controls.Add(button);
            return button;
        }

        private void FillList()
        {
            lstTasks.Items.Clear();
            foreach (var task in manager.Tasks)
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
            if (lstTasks.SelectedIndex < 0)
            {
                return;
            }
            var task = manager.Tasks[lstTasks.SelectedIndex];
            using (var dialog = new frmTasks(manager.Tasks.ConvertAll(item => item.Name).ToArray()))
            {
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
    }
}
