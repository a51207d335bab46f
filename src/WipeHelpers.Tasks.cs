/*
 * Supports the task dialog and the main window's task menu. Saved tasks live in one file under the
 * shared application data folder. AddTask appends a task through frmTasks and saves it, while
 * BuildTaskMenu reloads that file on every call and turns each task into a menu item. The
 * remaining helpers answer small lookups for the task dialog: whether a path is already listed, a
 * file-type label, images and the chosen drive.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using XLDelete2.Tasks;

namespace XLDelete2
{
    static partial class WipeHelpers
    {
        internal static bool IsOnDeleteList(string path, frmTasks form)
        {
            foreach (GridRow row in form.lstDelete.PrimaryGrid.Rows)
            {
                // Compares the first column as an exact, case-sensitive string, so paths differing
                // only in case count as different.
                if (row.Cells[0].Value.ToString() == path)
                {
                    return true;
                }
            }
            return false;
        }

        internal static string GetFileTypeName(string path)
        {
            // Examples: report.pdf gives "PDF File", archive.tar.gz gives "GZ File", and a name
            // with no extension gives "File".
            var extension = Path.GetExtension(path).TrimStart('.').ToUpperInvariant();
            return extension.Length == 0 ? "File" : extension + " File";
        }

        internal static Image GetFileIcon(bool small, bool open, string path)
        {
            // Only the size depends on the arguments: 16 by 16 when small, otherwise 32 by 32.
            return BlankImage(small ? 16 : 32, small ? 16 : 32);
        }

        internal static Image GetFolderIcon()
        {
            return BlankImage(16, 16);
        }

        internal static Image GetListBackground()
        {
            return BlankImage(16, 16);
        }

        internal static string GetDrivePath(DriveChangedArgs args)
        {
            return args.Drive;
        }

        internal static void AttachDriveSelected(DriveList list, DriveList.DriveSelectedHandler handler)
        {
            list.DriveSelected += handler;
        }

        /// <summary>
        /// The Tasks.xml that RunCommandLine and BuildTaskMenu read.
        /// </summary>
        internal static string GetTasksPath()
        {
            // The separator comes from Path.DirectorySeparatorChar, so the folder and file name
            // join correctly on any platform.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), String.Format("XL Delete{0}Tasks.xml", Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Asks for a new task with frmTasks; stores it when the dialog returns OK.
        /// </summary>
        internal static bool AddTask(IWin32Window owner, TaskManager manager)
        {
            // Existing task names go to the dialog as a plain array copied from the manager.
            string[] names = new string[manager.Tasks.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = manager.Tasks[i].Name;
            }
            using (var dialog = new frmTasks(names))
            {
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                SimpleTask task = new SimpleTask();
                task.Name = dialog.txtName.Text;
                task.Command = dialog.BuildArguments();
                // The task joins the manager's list before SaveTasks, so the save writes it along
                // with all loaded tasks.
                manager.Tasks.Add(task);
                manager.SaveTasks();
                return true;
            }
        }

        internal static void DefineNewTask(frmMain form)
        {
            // A fresh manager is loaded from disk; the menu is rebuilt only when a task was
            // actually saved.
            if (AddTask(form, TaskManager.LoadTasks(GetTasksPath())))
            {
                BuildTaskMenu(form);
            }
        }

        /// <summary>
        /// The task menu's items are built now; the button drops them down after this click.
        /// </summary>
        internal static void ShowTaskMenu(frmMain form)
        {
            // Rebuilding on each click reads the file again, so the menu matches what is on disk.
            BuildTaskMenu(form);
            if (form.taskMenuButton.SubItems.Count == 0)
            {
                TaskDialog.Show("Run Task", eTaskDialogIcon.Information, "There are no tasks defined.", "Use New Task to define a task first.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
            }
        }

        internal static void BuildTaskMenu(frmMain form)
        {
            // The task menu holds one item per saved task; the task rides along in Tag.
            form.taskMenuButton.SubItems.Clear();
            foreach (var task in TaskManager.LoadTasks(GetTasksPath()).Tasks)
            {
                // Names run task0, task1, ... because Count grows with each Add; the Clear above
                // keeps them from colliding with earlier items.
                var item = new ButtonItem("task" + form.taskMenuButton.SubItems.Count, task.Name);
                item.Tag = task;
                item.Click += form.OnTaskItemClick;
                form.taskMenuButton.SubItems.Add(item);
            }
        }
    }
}
