/*
 * Exercises the preferences dialog, the custom wipe scheme store, and how both affect wiping. The
 * constructor points CustomWipeStore at a file inside a temp folder and snapshots every user
 * setting. Dispose restores both and saves, because Settings.Default and the store path are shared
 * by the whole process. Schemes are always created through frmCustomWipe via SaveScheme, so the
 * dialog's own parsing and saving are tested as well. Private handlers and fields are reached with
 * TestSupport's Call and Field.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.WipeUi;
using DevComponents.DotNetBar.Controls;
using XLDelete2;
using Xunit;
using XLDelete2.Properties;
using static XLDelete.Tests.TestSupport;

namespace XLDelete.Tests
{
    public class PreferencesTests : IDisposable
    {
        private readonly TempFolder temp = new TempFolder();
        private readonly string savedPath = CustomWipeStore.DefinitionsPath;
        private readonly Dictionary<string, object> savedSettings = new Dictionary<string, object>();

        public PreferencesTests()
        {
            // The store file lies in a store subfolder that does not exist yet, so the first save
            // has to create it.
            CustomWipeStore.DefinitionsPath = Path.Combine(temp.Path, "store", "CustomWipes.xml");
            foreach (SettingsProperty property in Settings.Default.Properties)
            {
                savedSettings[property.Name] = Settings.Default[property.Name];
            }
        }

        public void Dispose()
        {
            foreach (var setting in savedSettings)
            {
                Settings.Default[setting.Key] = setting.Value;
            }
            Settings.Default.Save();
            CustomWipeStore.DefinitionsPath = savedPath;
            temp.Dispose();
        }

        /// <summary>
        /// Saves through frmCustomWipe as a user does: each pass typed and added, then Save.
        /// </summary>
        private static void SaveScheme(string name, string editing, params string[] passes)
        {
            // A null editing value opens the dialog for a new scheme; otherwise it opens the named
            // scheme, whose pass list is cleared before the new passes are typed.
            using (var form = editing == null ? new frmCustomWipe() : new frmCustomWipe(editing))
            {
                Field<TextBox>(form, "txtName").Text = name;
                Field<ListBox>(form, "lstPasses").Items.Clear();
                foreach (var pass in passes)
                {
                    Field<TextBox>(form, "txtPattern").Text = pass;
                    // Each pattern goes through btnAdd_Click, so it is parsed exactly as the
                    // dialog parses typed input.
                    Call(form, "btnAdd_Click", form, EventArgs.Empty);
                }
                Call(form, "btnSave_Click", form, EventArgs.Empty);
            }
        }

        [Fact]
        public void PreferencesOkStoresChoicesCancelKeepsThem()
        {
            SaveScheme("Mine", null, "5A");
            Settings.Default.AltStreams = 0;
            Settings.Default.WarningSummary = true;
            Settings.Default.WipeType = 8;
            Settings.Default.CustomWipe = "";
            Settings.Default.Save();
            // Cancel runs first, against the seeded values, and then OK. After each one, Reload
            // rereads the stored settings, so only what the dialog saved counts.
            foreach (var ok in new[] { false, true })
            {
                using (var form = new frmPreferences())
                {
                    Call(form, "frmPreferences_Load", form, EventArgs.Empty);
                    Field<CheckBoxX>(form, "optDelete").Checked = true;
                    Field<CheckBoxX>(form, "chkVerify").Checked = false;
                    var list = Field<ListViewEx>(form, "lstWipe");
                    // Reading Handle makes the list view create its window before an item is
                    // selected; KeepAlive only gives the read a use.
                    GC.KeepAlive(list.Handle);
                    // The last entry is the saved scheme Mine. Choosing it with OK must store
                    // WipeType 13 and Mine in CustomWipe.
                    list.Items[list.Items.Count - 1].Selected = true;
                    Call(form, ok ? "btnOk_Click" : "btnCancel_Click", form, EventArgs.Empty);
                }
                Settings.Default.Reload();
                Assert.Equal(ok ? (int) StreamCleanupMode.Delete : 0, Settings.Default.AltStreams);
                Assert.Equal(!ok, Settings.Default.WarningSummary);
                Assert.Equal(ok ? 13 : 8, Settings.Default.WipeType);
                Assert.Equal(ok ? "Mine" : "", Settings.Default.CustomWipe);
            }
            // Reopened, it shows the stored choices; once the chosen scheme is removed, DoD-3.
            foreach (var shown in new[] { "Mine", "DoD-3" })
            {
                using (var form = new frmPreferences())
                {
                    Call(form, "frmPreferences_Load", form, EventArgs.Empty);
                    GC.KeepAlive(Field<ListViewEx>(form, "lstWipe").Handle);
                    Call(form, "frmPreferences_Shown", form, EventArgs.Empty);
                    Assert.True(Field<CheckBoxX>(form, "optDelete").Checked);
                    Assert.Equal(shown, Field<ListViewEx>(form, "lstWipe").SelectedItems[0].Text);
                }
                // After the first opening, another scheme is saved and Mine is removed, so the
                // second opening must fall back to showing DoD-3.
                SaveScheme("Other", null, "01");
                WipeHelpers.RemoveCustomWipe("Mine");
            }
        }

        [Fact]
        public void DefaultsAreTheDialogsAndTheBufferReachesTheEngineInBytes()
        {
            foreach (var name in new[] { "BufferSize", "WipeSlack", "AltStreams" })
            {
                var property = Settings.Default.Properties[name];
                // DefaultValue holds the declared default as a string; ChangeType turns it into
                // the setting's own type, such as the int buffer size checked as 4096 below.
                Settings.Default[name] = Convert.ChangeType(property.DefaultValue, property.PropertyType);
            }
            using (var form = new frmPreferences())
            {
                Call(form, "frmPreferences_Load", form, EventArgs.Empty);
                GC.KeepAlive(Field<ListViewEx>(form, "lstWipe").Handle);
                Call(form, "frmPreferences_Shown", form, EventArgs.Empty);
                var buffer = Field<DevComponents.Editors.IntegerInput>(form, "intBuffer");
                Assert.Equal(4096, buffer.Value);
                Assert.True(Field<CheckBoxX>(form, "chkFileSlack").Checked);
                Assert.True(Field<CheckBoxX>(form, "optWipeAndDelete").Checked);
                // Automatic buffering is turned off and 512 is typed, and OK must save both.
                Field<CheckBoxX>(form, "chkAutoBuffer").Checked = false;
                buffer.Value = 512;
                Call(form, "btnOk_Click", form, EventArgs.Empty);
            }
            // A fresh WipeJob picks up the saved settings, so its wiper must have dynamic
            // buffering off and a fixed 512 buffer.
            var job = new WipeJob(XLDelete2.Engine3.WipeTypes.DoD3, new List<string>(), new List<string>());
            Assert.False(job.Wiper.DynamicBuffer);
            Assert.Equal(512, job.Wiper.BufferSize);
        }

        [Fact]
        public void SavedSchemeWipesWithCustomSwitch()
        {
            SaveScheme("Three", null, "Random", "55 AA", "3c");
            var file = temp.File("a.bin", 5000);
            // The hard link shares the file's data. After the wiped name is gone, the link still
            // shows what the last pass, 3c, wrote over all 5000 bytes.
            var link = HardLink(file);
            RunCommandLine("/custom", "Three", "/files", file, "/nodialog");
            Assert.False(File.Exists(file));
            var left = File.ReadAllBytes(link);
            Assert.Equal(5000, left.Length);
            Assert.All(left, b => Assert.Equal(0x3C, b));
        }

        [Fact]
        public void RandomMarkerIsThreeZeroBytesOnly()
        {
            SaveScheme("Marks", null, "Random", "00 00 00", "00 00", "55 AA");
            var passes = CustomWipeStore.LoadCustomWipe("Marks");
            // Random is stored as three zero bytes, the same as a typed 00 00 00. Only the Random
            // flag in the XML, read on the next line, tells the two apart.
            Assert.Equal(new[] { "000000", "000000", "0000", "55AA" }, passes.Select(p => BitConverter.ToString(p).Replace("-", "")));
            // Splits the stored XML on each Random=" attribute and keeps the text up to the
            // closing quote, giving one flag per pass in order.
            Assert.Equal(new[] { "True", "True", "False", "False" }, File.ReadAllText(CustomWipeStore.DefinitionsPath).Split(new[] { "Random=\"" }, 0).Skip(1).Select(s => s.Substring(0, s.IndexOf('"'))));
        }

        [Fact]
        public void EditedOrResavedNameReplacesTheEntry()
        {
            SaveScheme("A", null, "11");
            SaveScheme("Other", null, "22");
            // Editing A under the new name B drops A. B then comes after Other rather than taking
            // A's place.
            SaveScheme("B", "A", "33", "44");
            Assert.Equal(new[] { "Other", "B" }, WipeHelpers.GetCustomWipeNames());
            // Saving a new B over an existing B, and then editing B, must each leave a single
            // entry, which ends up holding the last three passes.
            SaveScheme("B", null, "55");
            SaveScheme("B", "B", "66", "77", "88");
            Assert.Equal(new[] { "Other", "B" }, WipeHelpers.GetCustomWipeNames());
            Assert.Equal(3, WipeHelpers.GetCustomWipePassCount("B"));
            // Counting the >B< element text proves the name occurs exactly once in the stored XML.
            Assert.Equal(1, File.ReadAllText(CustomWipeStore.DefinitionsPath).Split(new[] { ">B<" }, 0).Length - 1);
        }

        [Fact]
        public void MissingFileAndUnknownNameFindNothing()
        {
            Assert.False(WipeHelpers.HasCustomWipeFile());
            // With no store file the name list is null, not empty. It is null again once the last
            // scheme is removed.
            Assert.Null(WipeHelpers.GetCustomWipeNames());
            Assert.False(WipeHelpers.RemoveCustomWipe("Gone"));
            SaveScheme("Known", null, "AA");
            Assert.True(WipeHelpers.CustomWipeExists("Known"));
            Assert.False(WipeHelpers.CustomWipeExists("Unknown"));
            Assert.Equal(0, WipeHelpers.GetCustomWipePassCount("Unknown"));
            Assert.False(WipeHelpers.RemoveCustomWipe("Unknown"));
            Assert.True(WipeHelpers.RemoveCustomWipe("Known"));
            Assert.Null(WipeHelpers.GetCustomWipeNames());
        }
    }
}
