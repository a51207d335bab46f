/*
 * Covers stored tasks: named command lines kept in the tasks file. Tasks are defined in frmTasks,
 * listed in the main window's task menu, edited in frmJobs and run with /task. The constructor
 * backs up and deletes the real tasks file so every test starts with none, and Dispose deletes
 * what the test wrote and restores the backup. A task's command is its arguments joined by
 * newlines, with paths quoted, and Stored compares tasks as Name=Command strings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using XLDelete2;
using XLDelete2.Tasks;
using Xunit;
using static XLDelete.Tests.TestSupport;

namespace XLDelete.Tests
{
    public class TaskTests : IDisposable
    {
        private readonly string path = WipeHelpers.GetTasksPath();
        private readonly byte[] saved;
        private readonly TempFolder temp = new TempFolder();

        public TaskTests()
        {
            // null records that there was no file to restore.
            saved = File.Exists(path) ? File.ReadAllBytes(path) : null;
            File.Delete(path);
        }

        public void Dispose()
        {
            temp.Dispose();
            File.Delete(path);
            if (saved != null)
            {
                File.WriteAllBytes(path, saved);
            }
        }

        private void Store(params string[] nameThenCommand)
        {
            var manager = TaskManager.LoadTasks(path);
            // Arguments come in name, command pairs; an odd count would read past the end of the
            // array.
            for (int i = 0; i < nameThenCommand.Length; i += 2)
            {
                manager.Tasks.Add(new SimpleTask { Name = nameThenCommand[i], Command = nameThenCommand[i + 1] });
            }
            manager.SaveTasks();
        }

        private static string[] Stored()
        {
            // Reloads from disk, so it shows what was actually saved rather than an in-memory
            // list.
            return TaskManager.LoadTasks(WipeHelpers.GetTasksPath()).Tasks.Select(t => t.Name + "=" + t.Command).ToArray();
        }

        private static void Check(frmTasks dialog, string name)
        {
            Field<CheckBoxX>(dialog, name).Checked = true;
        }

        private static void Ok(frmTasks dialog)
        {
            // btnOk_Click is private and is called with a null sender.
            Call(dialog, "btnOk_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void NewTaskIsStoredAndListedInTheTaskMenu()
        {
            using (var form = new frmMain())
            {
                // Runs when the task dialog appears: it names the task, ticks only the recycle bin
                // option and presses OK.
                WhenShown<frmTasks>(d => { d.txtName.Text = "Recycle"; Check(d, "chkRecycleBin"); Ok(d); });
                WipeHelpers.DefineNewTask(form);
                // The dialog writes the wipe type first even when only one option is ticked, so
                // the command starts with /wtype and 8.
                Assert.Equal(new[] { "Recycle=/wtype\n8\n/recycler" }, Stored());
                WipeHelpers.ShowTaskMenu(form);
                // The menu holds one ButtonItem per stored task, with the task itself in the
                // item's Tag.
                var item = (ButtonItem) form.taskMenuButton.SubItems.Single();
                Assert.Equal("Recycle", item.Text);
                Assert.Equal("/wtype\n8\n/recycler", ((SimpleTask) item.Tag).Command);
            }
        }

        [Fact]
        public void TaskMenuItemAndTaskSwitchRunTheStoredCommand()
        {
            var first = temp.File("a.txt", 3000);
            var second = temp.File("b.txt", 3000);
            Store("A", "/wtype\n12\n/files\n\"" + first + "\"\n/nodialog", "B", "/wtype\n12\n/files\n\"" + second + "\"\n/nodialog");
            using (var form = new frmMain())
            {
                WipeHelpers.ShowTaskMenu(form);
                // Clicking the first item runs only task A. B's file is untouched until /task B
                // runs it from the command line.
                form.taskMenuButton.SubItems[0].RaiseClick();
                Assert.False(File.Exists(first));
                Assert.True(File.Exists(second));
            }
            RunCommandLine("/task", "B");
            Assert.False(File.Exists(second));
        }

        [Fact]
        public void JobsDialogEditsInPlaceAndRemoves()
        {
            Store("One", "/wtype\n8\n/recycler", "Two", "/wtype\n8\n/clipboard");
            using (var jobs = new frmJobs())
            {
                jobs.lstTasks.SelectedIndex = 0;
                // Editing keeps the task in its place and appends /nodialog to the end of its
                // command.
                WhenShown<frmTasks>(d => { d.txtName.Text = "First"; Check(d, "chkNoDialog"); Ok(d); });
                Call(jobs, "OnEditClick", null, EventArgs.Empty);
                Assert.Equal(new[] { "First=/wtype\n8\n/recycler\n/nodialog", "Two=/wtype\n8\n/clipboard" }, Stored());
                jobs.lstTasks.SelectedIndex = 1;
                // Removing the second task must update both the dialog's list and the stored file.
                Call(jobs, "OnRemoveClick", null, EventArgs.Empty);
                Assert.Equal(new[] { "First" }, jobs.lstTasks.Items.Cast<string>());
                Assert.Equal(new[] { "First=/wtype\n8\n/recycler\n/nodialog" }, Stored());
            }
        }

        [Fact]
        public void BuildArgumentsAndLoadTaskRoundTrip()
        {
            var file = temp.File("c.txt", 10);
            var folder = Directory.CreateDirectory(Path.Combine(temp.Path, "d")).FullName;
            using (var dialog = new frmTasks(new string[0]))
            using (var loaded = new frmTasks(new string[0]))
            {
                dialog.lstDelete.PrimaryGrid.Rows.Add(new GridRow(file, "1", "TXT File"));
                dialog.lstDelete.PrimaryGrid.Rows.Add(new GridRow(folder, "-", "Directory"));
                Field<Control>(dialog, "txtDrive").Text = "C:\\";
                Check(dialog, "chkFreeSpace");
                Check(dialog, "chkFFCookies");
                Check(dialog, "chkNoDialog");
                var command = dialog.BuildArguments();
                // The built command runs in this order: the wipe type, the quoted file and folder,
                // /freespace with only the drive letter of C:\, /cleaner followed by the cleaner
                // option, then /nodialog.
                Assert.Equal("/wtype\n8\n/files\n\"" + file + "\"\n\"" + folder + "\"\n/freespace\nC\n/cleaner\n/ffcookies\n/nodialog", command);
                // Loading the split command into a second dialog and building again must give the
                // same string, and the drive box must get C:\ back.
                Assert.True(loaded.LoadTask("T", command.Split('\n')));
                Assert.Equal(command, loaded.BuildArguments());
                Assert.Equal("C:\\", Field<Control>(loaded, "txtDrive").Text);
            }
        }

        [Theory]
        [InlineData(false, "Empty Task")]
        [InlineData(true, "Duplicate Task Name")]
        public void OkRefusesAnEmptyTaskAndATakenName(bool withOption, string refusal)
        {
            // Taken is passed in as an existing task name, so reusing it must be refused.
            using (var dialog = new frmTasks(new[] { "Taken" }))
            {
                dialog.txtName.Text = "Taken";
                if (withOption)
                {
                    Check(dialog, "chkRecycleBin");
                }
                string shown = null;
                WhenShown<Form>(box => { shown = box.Text; box.Close(); });
                // With no option ticked, the task is refused as empty even though the name is also
                // taken. With one option ticked, the taken name is refused. Either way
                // DialogResult stays None, so the dialog stays open.
                Ok(dialog);
                Assert.Equal(refusal, shown);
                Assert.Equal(DialogResult.None, dialog.DialogResult);
            }
        }

        [Theory]
        [InlineData(false, "There are no tasks defined.")]
        [InlineData(true, "The specified task does not exist.")]
        public void TaskSwitchReportsNoTasksAndUnknownName(bool withFile, string message)
        {
            if (withFile)
            {
                Store("Known", "/help");
            }
            // Without a tasks file, the message says no tasks exist. With a file holding only
            // Known, the name Unknown is reported as missing.
            Assert.Contains(message, RunCommandLineOutput("/task", "Unknown", "/nodialog"));
        }
    }
}
