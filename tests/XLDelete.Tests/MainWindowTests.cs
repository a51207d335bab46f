/*
 * Opens the main window without showing it and checks its grid columns, ribbon tabs and the wiring
 * of every button. It then checks that View Log reports a log it cannot open through an error box.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using KellermanSoftware.NetLoggingLibrary;
using XLDelete2;
using Xunit;

namespace XLDelete.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensWithEveryRibbonButtonWired()
        {
            using (var form = new frmMain())
            {
                // Not shown: under the test runner, OnFormLoad would take the runner's own
                // arguments for a command line.
                Assert.Equal(new[] { "Path", "Size (KB)", "Status" }, form.fileGrid.PrimaryGrid.Columns.Cast<GridColumn>().Select(c => c.HeaderText));
                Assert.Contains(form.mainTab, form.ribbonControl.Items.Cast<BaseItem>());
                Assert.Contains(form.secondaryTab, form.ribbonControl.Items.Cast<BaseItem>());
                // Every button field of the window carries a click handler of the window.
                var clickField = typeof(BaseItem).GetField("Click", BindingFlags.Instance | BindingFlags.NonPublic);
                foreach (var field in typeof(frmMain).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(ButtonItem)))
                {
                    var handler = (System.Delegate) clickField.GetValue(field.GetValue(form));
                    // Target being the form means the handler is an instance method of frmMain,
                    // not a method of some other object.
                    Assert.True(handler != null && handler.Target == form, field.Name + " is not wired");
                    Assert.StartsWith("On", handler.Method.Name);
                }
                // One row is added first, so the cleanup button's effect shows as the count
                // dropping to zero.
                form.fileGrid.PrimaryGrid.Rows.Add(new GridRow("a", "1", ""));
                form.cleanupButton.RaiseClick();
                Assert.Equal(0, form.fileGrid.PrimaryGrid.Rows.Count);
            }
        }

        [Fact]
        public void ViewLogReportsALogThatCannotBeOpened()
        {
            // Log.Config is process-wide, so the real log file name is kept here and put back in
            // the finally block even if the click throws.
            var saved = Log.Config.LogFileName;
            using (var temp = new TestSupport.TempFolder())
            using (var form = new frmMain())
            {
                Log.Config.LogFileName = temp.File("XLDelete.log", 10);
                string shown = null;
                // Records the caption of the next form that appears and closes it; the caption
                // must be Error.
                TestSupport.WhenShown<Form>(box => { shown = box.Text; box.Close(); });
                try
                {
                    form.OnViewLogClick(form, EventArgs.Empty);
                }
                finally
                {
                    Log.Config.LogFileName = saved;
                }
                Assert.Equal("Error", shown);
            }
        }
    }
}
