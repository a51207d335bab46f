using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace XLDelete2.Tasks
{
    /// <summary>
    /// One saved task: its name and its newline-separated arguments.
    /// </summary>
    sealed class SimpleTask
    {
        internal string Name;
        internal string Command;
    }

    /// <summary>
    /// The saved tasks of one Tasks.xml file: a Tasks root holding Task elements whose Name
    /// attribute is the task's name and whose text is its command.
    /// </summary>
    sealed class TaskManager
    {
        internal readonly List<SimpleTask> Tasks = new List<SimpleTask>();
        internal string FilePath;

        internal static TaskManager LoadTasks(string path)
        {
            var manager = new TaskManager();
            manager.FilePath = path;
            if (File.Exists(path))
            {
                var document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(path);
                foreach (XmlElement element in document.SelectNodes("/Tasks/Task"))
                {
                    SimpleTask task = new SimpleTask();
                    task.Name = element.GetAttribute("Name");
                    task.Command = element.InnerText;
                    manager.Tasks.Add(task);
                }
            }
            return manager;
        }

        internal bool ContainsTask(string name)
        {
            return GetTask(name) != null;
        }

        internal SimpleTask GetTask(string name)
        {
            foreach (SimpleTask task in Tasks)
            {
                if (task.Name == name)
                {
                    return task;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the tasks back to FilePath, creating its folder when needed.
        /// </summary>
        internal void SaveTasks()
        {
            var document = new XmlDocument();
            var root = document.AppendChild(document.CreateElement("Tasks"));
            foreach (var task in Tasks)
            {
                var element = document.CreateElement("Task");
                element.SetAttribute("Name", task.Name);
                element.InnerText = task.Command;
                root.AppendChild(element);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            document.Save(FilePath);
        }
    }
}
