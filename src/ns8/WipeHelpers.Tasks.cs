using System;
using XLDelete2.Tasks;
using DevComponents.DotNetBar;
using System.IO;
using System.Drawing;
using ns0;
using ns13;

namespace ns8
{
    static partial class WipeHelpers
    {
        internal static bool IsOnDeleteList(string path, frmTasks form)
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }

        internal static string GetFileTypeName(string path)
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }

        internal static Image GetFileIcon(bool small, bool open, string path)
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }

        internal static Image GetFolderIcon()
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }

        internal static Image GetListBackground()
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }

        internal static string GetDrivePath(DriveChangedArgs args)
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }

        internal static void AttachDriveSelected(DriveList list, DriveList.DriveSelectedHandler handler)
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }

        internal static void smethod_517(ns15.Form0 form)
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }

        internal static void smethod_510(ns15.Form0 form)
        {
            throw new NotImplementedException("Saved tasks: define, store, list, edit, remove and run them (New Task, task menu, Jobs dialog, /task)");
        }

        internal static void smethod_616(ns15.Form0 form)
        {
            // The task menu holds one item per saved task; the task rides along in Tag.
            form.taskMenuButton.SubItems.Clear();
            var tasksPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), String.Format("XL Delete{0}Tasks.xml", Path.DirectorySeparatorChar));
            foreach (var task in TaskManager.LoadTasks(tasksPath).Tasks)
            {
                var item = new ButtonItem("task" + form.taskMenuButton.SubItems.Count, task.Name) { Tag = task };
                item.Click += form.OnTaskItemClick;
                form.taskMenuButton.SubItems.Add(item);
            }
        }
    }
}
