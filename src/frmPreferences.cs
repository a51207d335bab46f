/*
 * Shows and edits the program's stored preferences in a two-tab dialog. InitializeComponent builds
 * the controls, a fixed list of built-in wipe methods and the event handlers. The Load handler
 * then copies Settings.Default into the controls and appends the stored custom wipes, and the
 * Shown handler selects the saved method in the list. While the dialog is open, custom wipes are
 * added, edited or removed through frmCustomWipe and WipeHelpers, and the custom rows are rebuilt
 * from storage after the editor closes. Ok copies the controls back into Settings.Default and
 * saves; Cancel only closes.
 */
namespace XLDelete2
{
    using App.WipeUi;
    using DevComponents.DotNetBar;
    using DevComponents.Editors;
    using KellermanSoftware.NetLoggingLibrary;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using XLDelete2.Engine3;
    using XLDelete2.Properties;

    internal sealed class frmPreferences : Office2007Form
    {
        private IContainer components;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelMethod;
        private DevComponents.DotNetBar.TabItem tabMethod;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelGeneral;
        private DevComponents.DotNetBar.TabItem tabGeneral;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        /// <summary>
        /// Holds the 13 built-in rows at indices 0 to 12, added in InitializeComponent, followed by
        /// one row per custom wipe in Groups[1]. The handlers rely on this layout to map rows to
        /// WipeTypes values and to custom names.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ListViewEx lstWipe;
        private ColumnHeader colName;
        private ColumnHeader colPasses;
        private ColumnHeader colSecurity;
        private DevComponents.DotNetBar.ButtonX btnAddEdit;
        private DevComponents.DotNetBar.ButtonX btnRemoveCustom;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkFileSlack;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkVerify;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkAutoBuffer;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        /// <summary>
        /// optDelete, optWipeAndDelete and optIgnore are CheckBoxX controls styled as radio
        /// buttons; Ok reads them in a fixed priority to derive AltStreams.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX optDelete;
        private DevComponents.DotNetBar.Controls.CheckBoxX optWipeAndDelete;
        private DevComponents.DotNetBar.Controls.CheckBoxX optIgnore;
        private DevComponents.DotNetBar.LabelX labelX1;
        private IntegerInput intBuffer;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkAutoUpdate;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkFileLogging;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkDateStamp;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkTimeStamp;

        public frmPreferences()
        {
            // All controls, rows and handlers exist after this call, but the saved values are
            // filled in later by the Load and Shown handlers.
            this.InitializeComponent();
        }

        /// <summary>
        /// Opens the custom-wipe editor. With a custom row selected, it edits that name; otherwise
        /// it creates a new wipe.
        /// </summary>
        private void btnAddEdit_Click(object sender, EventArgs e)
        {
            frmCustomWipe wipe;
            // The short-circuit order matters: SelectedItems[0] is read only after Count is known
            // to be positive. Only a row in the custom group is opened for editing, so a built-in
            // selection opens the editor for a new wipe.
            if (((this.lstWipe.SelectedItems != null) && (this.lstWipe.SelectedItems.Count > 0)) && (this.lstWipe.SelectedItems[0].Group == this.lstWipe.Groups[1]))
            {
                // The row text is the custom wipe's name, which is how the editor is told which
                // wipe to load.
                wipe = new frmCustomWipe(this.lstWipe.SelectedItems[0].Text);
            }
            else
            {
                wipe = new frmCustomWipe();
            }
            // ShowDialog blocks until the editor closes, so the reload below sees whatever the
            // editor stored.
            wipe.ShowDialog(this);
            // All custom rows are cleared and reloaded from storage after the editor closes, so
            // renames, additions and deletions made there show up. Built-in rows are left
            // untouched.
            ListView.ListViewItemCollection items = this.lstWipe.Groups[1].Items;
            // Removing a row from Items also removes it from the group's collection, so the loop
            // always takes index 0 until the group is empty.
            while (items.Count > 0)
            {
                this.lstWipe.Items.Remove(items[0]);
            }
            // The rebuilt rows are appended after the built-in rows again, which keeps the index
            // layout the Shown handler depends on.
            this.LoadCustomWipes();
            if ((this.lstWipe.SelectedItems != null) && (this.lstWipe.SelectedItems.Count > 0))
            {
                // Re-applies the highlight colour to whichever row is still selected after the
                // custom rows were replaced, then scrolls to it and focuses the list.
                // lstWipe_SelectedIndexChanged only paints that colour when the selection changes.
                int index = this.lstWipe.SelectedIndices[0];
                this.lstWipe.Items[index].Selected = true;
                this.lstWipe.Items[index].BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                this.lstWipe.Refresh();
                this.lstWipe.EnsureVisible(index);
                this.lstWipe.Select();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching Settings.Default. A custom wipe already removed through
            // btnRemoveCustom stays removed.
            base.Close();
        }

        /// <summary>
        /// Copies the controls into Settings.Default and saves. Nothing is written if no method is
        /// selected, and the dialog then stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Settings settings = Settings.Default;
            // These five values are assigned before the selection check below, so they are already
            // in the in-memory settings when the warning is shown. Only Save writes them out.
            settings.WarningSummary = this.chkVerify.Checked;
            settings.DynamicBuffer = this.chkAutoBuffer.Checked;
            settings.WipeSlack = this.chkFileSlack.Checked;
            // Wipe-and-delete wins over delete if both read as checked, and with neither checked
            // the value is None. For example, with only optDelete checked,
            // (int)StreamCleanupMode.Delete is stored.
            settings.AltStreams = (int) (this.optWipeAndDelete.Checked ? StreamCleanupMode.WipeAndDelete : (this.optDelete.Checked ? StreamCleanupMode.Delete : StreamCleanupMode.None));
            settings.AutoUpdate = this.chkAutoUpdate.Checked;
            if ((this.lstWipe.SelectedItems != null) && (this.lstWipe.SelectedItems.Count != 0))
            {
                ListViewItem item = this.lstWipe.SelectedItems[0];
                // Groups[1] is the custom group because InitializeComponent adds the default group
                // first and the custom group second.
                if (item.Group == this.lstWipe.Groups[1])
                {
                    // Any custom row saves type 13, and the method is identified only by its name
                    // in CustomWipe.
                    settings.WipeType = (int) WipeTypes.Custom;
                    settings.CustomWipe = item.Text;
                }
                else
                {
                    settings.CustomWipe = "";
                    // Built-in rows are added first, in a fixed order, so the selected row index
                    // is saved as the wipe type. The Shown handler casts it back to WipeTypes and
                    // selects that same row, so reordering the rows in InitializeComponent changes
                    // what saved values mean.
                    settings.WipeType = this.lstWipe.SelectedIndices[0];
                }
                // The buffer and logging values are assigned only on this branch, after a method
                // has been chosen.
                settings.BufferSize = this.intBuffer.Value;
                settings.EnableFileLogging = this.chkFileLogging.Checked;
                settings.TimeStamp = this.chkTimeStamp.Checked;
                settings.DateStamp = this.chkDateStamp.Checked;
                // A failed save is logged and reported, but the dialog still closes, and the
                // in-memory settings keep the new values.
                try
                {
                    settings.Save();
                }
                catch (Exception exception)
                {
                    Log.LogException(exception);
                    TaskDialog.Show("Error", eTaskDialogIcon.Error, "Failed to save the settings file.", exception.Message, eTaskDialogButton.Ok, eTaskDialogBackgroundColor.White);
                }
                base.Close();
            }
            else
            {
                // The dialog stays open so the user can pick a row and press Ok again.
                TaskDialog.Show("Invalid Selection", eTaskDialogIcon.Warning, "No wipe method selected.", "You did not select a default wipe method.  Please select a wipe method from the list.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.White);
            }
        }

        /// <summary>
        /// Only rows in the custom group can be removed, and only after the user confirms.
        /// </summary>
        private void btnRemoveCustom_Click(object sender, EventArgs e)
        {
            if ((this.lstWipe.SelectedItems != null) && (this.lstWipe.SelectedItems.Count > 0) && (this.lstWipe.SelectedItems[0].Group == this.lstWipe.Groups[1]))
            {
                string text = this.lstWipe.SelectedItems[0].Text;
                // Only a Yes answer deletes; any other result leaves both storage and the list
                // unchanged.
                if (TaskDialog.Show("Confirm Delete", eTaskDialogIcon.ConfirmShield, "Please confirm the deletion of this custom wipe:", "Are you sure you want to delete the custom wipe named: " + text + "?", eTaskDialogButton.Yes | eTaskDialogButton.No, eTaskDialogBackgroundColor.White) == eTaskDialogResult.Yes)
                {
                    // The row is removed from the list only if the stored wipe was deleted, which
                    // keeps the list in step with storage.
                    if (WipeHelpers.RemoveCustomWipe(text))
                    {
                        // After this removal no row is selected, so Ok shows the no-selection
                        // warning until another row is picked.
                        this.lstWipe.SelectedItems[0].Remove();
                    }
                    else
                    {
                        TaskDialog.Show("Error", eTaskDialogIcon.Error, "Failed to remove custom wipe.", "Please check the application log for error details.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.White);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the TabItem instances created with it in InitializeComponent, so
            // disposing it releases them along with the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Radio state is derived from AltStreams. Any value other than WipeAndDelete or Delete
        /// shows as Ignore.
        /// </summary>
        private void frmPreferences_Load(object sender, EventArgs e)
        {
            Settings settings = Settings.Default;
            this.chkVerify.Checked = settings.WarningSummary;
            this.chkFileSlack.Checked = settings.WipeSlack;
            this.chkAutoBuffer.Checked = settings.DynamicBuffer;
            StreamCleanupMode altStreams = (StreamCleanupMode) settings.AltStreams;
            if (altStreams == StreamCleanupMode.WipeAndDelete)
            {
                this.optWipeAndDelete.Checked = true;
            }
            else if (altStreams == StreamCleanupMode.Delete)
            {
                this.optDelete.Checked = true;
            }
            else
            {
                this.optIgnore.Checked = true;
            }
            this.chkAutoUpdate.Checked = settings.AutoUpdate;
            this.intBuffer.Value = settings.BufferSize;
            this.chkFileLogging.Checked = settings.EnableFileLogging;
            this.chkDateStamp.Checked = settings.DateStamp;
            this.chkTimeStamp.Checked = settings.TimeStamp;
            this.LoadCustomWipes();
        }

        /// <summary>
        /// Selection happens on Shown rather than Load because Load fills the custom rows through
        /// LoadCustomWipes. Only after that can a custom index resolve to a row.
        /// </summary>
        private void frmPreferences_Shown(object sender, EventArgs e)
        {
            Settings settings = Settings.Default;
            // The names are read again here. The index arithmetic below holds only if this call
            // returns them in the same order as the call made in LoadCustomWipes.
            string[] customNames = WipeHelpers.GetCustomWipeNames();
            WipeTypes wipeType = (WipeTypes) settings.WipeType;
            // A custom type with no stored name, or whose name is no longer on disk, falls back
            // to DoD3, so the selection never looks up a missing name.
            if ((wipeType == WipeTypes.Custom) && ((settings.CustomWipe.Length == 0) || (customNames == null) || (Array.IndexOf<string>(customNames, settings.CustomWipe) < 0)))
            {
                wipeType = WipeTypes.DoD3;
            }
            if (wipeType == WipeTypes.Custom)
            {
                // Custom rows are appended after every built-in row, so a custom wipe's list
                // position is the built-in count plus its position in the name list. For example,
                // if PassNames has 13 entries, the second custom name sits at row 14.
                int index = WipeMethodTable.PassNames.Length + Array.IndexOf<string>(customNames, settings.CustomWipe);
                this.lstWipe.Items[index].Selected = true;
                this.lstWipe.Refresh();
                this.lstWipe.EnsureVisible(index);
                this.lstWipe.Select();
            }
            else
            {
                // A built-in type is used directly as the row index, and Items[index] accepts only
                // 0 to Items.Count - 1.
                int index = (int) wipeType;
                this.lstWipe.Items[index].Selected = true;
                this.lstWipe.Refresh();
                this.lstWipe.EnsureVisible(index);
                this.lstWipe.Select();
            }
        }

        /// <summary>
        /// Builds the 13 built-in rows in the fixed order that the saved WipeType index relies on.
        /// It adds the default group before the custom group, so Groups[1] is the custom one, and
        /// wires the Load, Shown, SelectedIndexChanged and button handlers. The checked defaults
        /// set here are replaced by the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ListViewGroup defaultGroup = new ListViewGroup("Default Methods", HorizontalAlignment.Left);
            ListViewGroup customGroup = new ListViewGroup("Custom Methods", HorizontalAlignment.Left);
            ListViewItem item = new ListViewItem(new string[] { "Gutmann", "35", "Very High" }, -1);
            ListViewItem item2 = new ListViewItem(new string[] { "DoD-7", "7", "High" }, -1);
            ListViewItem item3 = new ListViewItem(new string[] { "NAVSO RLL", "7", "High" }, -1);
            ListViewItem item4 = new ListViewItem(new string[] { "NAVSO MFM", "7", "High" }, -1);
            ListViewItem item5 = new ListViewItem(new string[] { "VSITR", "7", "High" }, -1);
            ListViewItem item6 = new ListViewItem(new string[] { "Schneier", "7", "High" }, -1);
            ListViewItem item7 = new ListViewItem(new string[] { "NATO", "5", "Medium" }, -1);
            ListViewItem item8 = new ListViewItem(new string[] { "Gutmann Subset", "5", "Medium" }, -1);
            ListViewItem item9 = new ListViewItem(new string[] { "DoD-3", "3", "Normal" }, -1);
            ListViewItem item10 = new ListViewItem(new string[] { "AFSSI5020", "3", "Normal" }, -1);
            ListViewItem item11 = new ListViewItem(new string[] { "Random", "1", "Basic" }, -1);
            ListViewItem item12 = new ListViewItem(new string[] { "Quick", "1", "Basic" }, -1);
            ListViewItem item13 = new ListViewItem(new string[] { "Delete Only", "0", "None" }, -1);
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmPreferences));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelMethod = new DevComponents.DotNetBar.TabControlPanel();
            this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.intBuffer = new IntegerInput();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.optDelete = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.optWipeAndDelete = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.optIgnore = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkFileSlack = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkVerify = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkAutoBuffer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnRemoveCustom = new DevComponents.DotNetBar.ButtonX();
            this.btnAddEdit = new DevComponents.DotNetBar.ButtonX();
            this.lstWipe = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colName = new ColumnHeader();
            this.colPasses = new ColumnHeader();
            this.colSecurity = new ColumnHeader();
            this.tabMethod = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelGeneral = new DevComponents.DotNetBar.TabControlPanel();
            this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkDateStamp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkTimeStamp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkFileLogging = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkAutoUpdate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            ((ISupportInitialize) this.tabControl1).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanelMethod.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            ((ISupportInitialize) this.intBuffer).BeginInit();
            this.groupPanel3.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.tabControlPanelGeneral.SuspendLayout();
            this.groupPanel6.SuspendLayout();
            this.groupPanel5.SuspendLayout();
            base.SuspendLayout();
            this.tabControl1.BackColor = Color.FromArgb(0xc2, 0xd9, 0xf7);
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.Controls.Add(this.tabControlPanelMethod);
            this.tabControl1.Controls.Add(this.tabControlPanelGeneral);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new Size(0x223, 0x162);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Classic;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabMethod);
            this.tabControl1.Tabs.Add(this.tabGeneral);
            this.tabControl1.Text = "tabControl1";
            this.tabControlPanelMethod.Controls.Add(this.groupPanel4);
            this.tabControlPanelMethod.Controls.Add(this.groupPanel3);
            this.tabControlPanelMethod.Controls.Add(this.groupPanel2);
            this.tabControlPanelMethod.Controls.Add(this.groupPanel1);
            this.tabControlPanelMethod.Dock = DockStyle.Fill;
            this.tabControlPanelMethod.Location = new Point(0, 0x19);
            this.tabControlPanelMethod.Name = "tabControlPanelMethod";
            this.tabControlPanelMethod.Padding = new Padding(1);
            this.tabControlPanelMethod.Size = new Size(0x223, 0x149);
            this.tabControlPanelMethod.Style.BackColor1.Color = Color.FromArgb(0xfd, 0xfd, 0xfe);
            this.tabControlPanelMethod.Style.BackColor2.Color = Color.FromArgb(0x9d, 0xbc, 0xe3);
            this.tabControlPanelMethod.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelMethod.Style.BorderColor.Color = Color.FromArgb(0x92, 0xa5, 0xc7);
            this.tabControlPanelMethod.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelMethod.Style.GradientAngle = 90;
            this.tabControlPanelMethod.TabIndex = 1;
            this.tabControlPanelMethod.TabItem = this.tabMethod;
            this.groupPanel4.BackColor = Color.Transparent;
            this.groupPanel4.CanvasColor = SystemColors.Control;
            this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel4.Controls.Add(this.labelX1);
            this.groupPanel4.Controls.Add(this.intBuffer);
            this.groupPanel4.Location = new Point(0x137, 0xdf);
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Size = new Size(0xe5, 0x44);
            this.groupPanel4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel4.Style.BackColorGradientAngle = 90;
            this.groupPanel4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderBottomWidth = 1;
            this.groupPanel4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderLeftWidth = 1;
            this.groupPanel4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderRightWidth = 1;
            this.groupPanel4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderTopWidth = 1;
            this.groupPanel4.Style.CornerDiameter = 4;
            this.groupPanel4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel4.TabIndex = 3;
            this.groupPanel4.Text = "Buffer Settings:";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new Point(0x6a, 6);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(0x4b, 0x17);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "bytes";
            this.intBuffer.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intBuffer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.intBuffer.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.intBuffer.Location = new Point(3, 8);
            this.intBuffer.MinValue = 1;
            this.intBuffer.Name = "intBuffer";
            this.intBuffer.ShowUpDown = true;
            this.intBuffer.Size = new Size(0x61, 20);
            this.intBuffer.TabIndex = 0;
            this.intBuffer.Value = 0x1000;
            this.groupPanel3.BackColor = Color.Transparent;
            this.groupPanel3.CanvasColor = SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel3.Controls.Add(this.optDelete);
            this.groupPanel3.Controls.Add(this.optWipeAndDelete);
            this.groupPanel3.Controls.Add(this.optIgnore);
            this.groupPanel3.Location = new Point(0x137, 0x70);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new Size(0xe5, 0x69);
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.TabIndex = 2;
            this.groupPanel3.Text = "NTFS Alternative Streams:";
            this.optDelete.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.optDelete.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.optDelete.Location = new Point(3, 0x37);
            this.optDelete.Name = "optDelete";
            this.optDelete.Size = new Size(0xd9, 0x17);
            this.optDelete.TabIndex = 2;
            this.optDelete.Text = "Delete  (No Wipe)";
            this.optWipeAndDelete.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.optWipeAndDelete.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.optWipeAndDelete.Checked = true;
            this.optWipeAndDelete.CheckState = CheckState.Checked;
            this.optWipeAndDelete.CheckValue = "Y";
            this.optWipeAndDelete.Location = new Point(3, 0x1d);
            this.optWipeAndDelete.Name = "optWipeAndDelete";
            this.optWipeAndDelete.Size = new Size(0xd9, 0x17);
            this.optWipeAndDelete.TabIndex = 1;
            this.optWipeAndDelete.Text = "Wipe and Delete";
            this.optIgnore.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.optIgnore.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.optIgnore.Location = new Point(3, 3);
            this.optIgnore.Name = "optIgnore";
            this.optIgnore.Size = new Size(0xd9, 0x17);
            this.optIgnore.TabIndex = 0;
            this.optIgnore.Text = "Ignore";
            this.groupPanel2.BackColor = Color.Transparent;
            this.groupPanel2.CanvasColor = SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.chkFileSlack);
            this.groupPanel2.Controls.Add(this.chkVerify);
            this.groupPanel2.Controls.Add(this.chkAutoBuffer);
            this.groupPanel2.Location = new Point(0x137, 4);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new Size(0xe5, 0x66);
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 1;
            this.groupPanel2.Text = "Wipe Options:";
            this.chkFileSlack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkFileSlack.Checked = true;
            this.chkFileSlack.CheckState = CheckState.Checked;
            this.chkFileSlack.CheckValue = "Y";
            this.chkFileSlack.Location = new Point(3, 0x37);
            this.chkFileSlack.Name = "chkFileSlack";
            this.chkFileSlack.Size = new Size(0xd9, 0x17);
            this.chkFileSlack.TabIndex = 2;
            this.chkFileSlack.Text = "Wipe file slack space.";
            this.chkVerify.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkVerify.Checked = true;
            this.chkVerify.CheckState = CheckState.Checked;
            this.chkVerify.CheckValue = "Y";
            this.chkVerify.Location = new Point(3, 0x1d);
            this.chkVerify.Name = "chkVerify";
            this.chkVerify.Size = new Size(0xd9, 0x17);
            this.chkVerify.TabIndex = 1;
            this.chkVerify.Text = "Use verify dialog.";
            this.chkAutoBuffer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAutoBuffer.Checked = true;
            this.chkAutoBuffer.CheckState = CheckState.Checked;
            this.chkAutoBuffer.CheckValue = "Y";
            this.chkAutoBuffer.Location = new Point(3, 3);
            this.chkAutoBuffer.Name = "chkAutoBuffer";
            this.chkAutoBuffer.Size = new Size(0xd9, 0x17);
            this.chkAutoBuffer.TabIndex = 0;
            this.chkAutoBuffer.Text = "Use \"Auto Buffer\" when possible.";
            this.groupPanel1.BackColor = Color.Transparent;
            this.groupPanel1.CanvasColor = SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.btnRemoveCustom);
            this.groupPanel1.Controls.Add(this.btnAddEdit);
            this.groupPanel1.Controls.Add(this.lstWipe);
            this.groupPanel1.Location = new Point(12, 4);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new Size(0x125, 0x11f);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 0;
            this.groupPanel1.Text = "Default Wipe Method:";
            this.btnRemoveCustom.AccessibleRole = AccessibleRole.PushButton;
            this.btnRemoveCustom.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnRemoveCustom.Location = new Point(0x1f, 240);
            this.btnRemoveCustom.Name = "btnRemoveCustom";
            this.btnRemoveCustom.Size = new Size(0x7b, 0x17);
            this.btnRemoveCustom.TabIndex = 1;
            this.btnRemoveCustom.Text = "Remove Custom Wipe";
            this.btnRemoveCustom.Click += new EventHandler(this.btnRemoveCustom_Click);
            this.btnAddEdit.AccessibleRole = AccessibleRole.PushButton;
            this.btnAddEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnAddEdit.Location = new Point(160, 240);
            this.btnAddEdit.Name = "btnAddEdit";
            this.btnAddEdit.Size = new Size(0x7c, 0x17);
            this.btnAddEdit.TabIndex = 2;
            this.btnAddEdit.Text = "Add/Edit Custom Wipe";
            this.btnAddEdit.Click += new EventHandler(this.btnAddEdit_Click);
            this.lstWipe.BackColor = SystemColors.Window;
            this.lstWipe.Border.Class = "ListViewBorder";
            this.lstWipe.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstWipe.Columns.AddRange(new ColumnHeader[] { this.colName, this.colPasses, this.colSecurity });
            this.lstWipe.FullRowSelect = true;
            defaultGroup.Header = "Default Methods";
            defaultGroup.Name = "grpDefault";
            customGroup.Header = "Custom Methods";
            customGroup.Name = "grpCustom";
            this.lstWipe.Groups.AddRange(new ListViewGroup[] { defaultGroup, customGroup });
            this.lstWipe.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            item.StateImageIndex = 0;
            item2.StateImageIndex = 0;
            item3.StateImageIndex = 0;
            item4.StateImageIndex = 0;
            item5.StateImageIndex = 0;
            item6.StateImageIndex = 0;
            item7.StateImageIndex = 0;
            item8.StateImageIndex = 0;
            item9.StateImageIndex = 0;
            item10.StateImageIndex = 0;
            item11.StateImageIndex = 0;
            item12.StateImageIndex = 0;
            this.lstWipe.Items.AddRange(new ListViewItem[] { item, item2, item3, item4, item5, item6, item7, item8, item9, item10, item11, item12, item13 });
            this.lstWipe.LabelWrap = false;
            this.lstWipe.Location = new Point(3, 3);
            this.lstWipe.MultiSelect = false;
            this.lstWipe.Name = "lstWipe";
            this.lstWipe.Size = new Size(0x119, 0xea);
            this.lstWipe.TabIndex = 0;
            this.lstWipe.UseCompatibleStateImageBehavior = false;
            this.lstWipe.View = View.Details;
            this.lstWipe.SelectedIndexChanged += new EventHandler(this.lstWipe_SelectedIndexChanged);
            this.colName.Text = "Name";
            this.colName.Width = 100;
            this.colPasses.Text = "Passes";
            this.colPasses.TextAlign = HorizontalAlignment.Center;
            this.colSecurity.Text = "Security";
            this.colSecurity.TextAlign = HorizontalAlignment.Center;
            this.tabMethod.AttachedControl = this.tabControlPanelMethod;
            this.tabMethod.Image = WipeHelpers.GetWipeSettingsImage();
            this.tabMethod.Name = "tabMethod";
            this.tabMethod.Text = "Wipe Settings";
            this.tabControlPanelGeneral.Controls.Add(this.groupPanel6);
            this.tabControlPanelGeneral.Controls.Add(this.groupPanel5);
            this.tabControlPanelGeneral.Dock = DockStyle.Fill;
            this.tabControlPanelGeneral.Location = new Point(0, 0x19);
            this.tabControlPanelGeneral.Name = "tabControlPanelGeneral";
            this.tabControlPanelGeneral.Padding = new Padding(1);
            this.tabControlPanelGeneral.Size = new Size(0x223, 0x149);
            this.tabControlPanelGeneral.Style.BackColor1.Color = Color.FromArgb(0xfd, 0xfd, 0xfe);
            this.tabControlPanelGeneral.Style.BackColor2.Color = Color.FromArgb(0x9d, 0xbc, 0xe3);
            this.tabControlPanelGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelGeneral.Style.BorderColor.Color = Color.FromArgb(0x92, 0xa5, 0xc7);
            this.tabControlPanelGeneral.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelGeneral.Style.GradientAngle = 90;
            this.tabControlPanelGeneral.TabIndex = 2;
            this.tabControlPanelGeneral.TabItem = this.tabGeneral;
            this.groupPanel6.BackColor = Color.Transparent;
            this.groupPanel6.CanvasColor = SystemColors.Control;
            this.groupPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel6.Controls.Add(this.chkDateStamp);
            this.groupPanel6.Controls.Add(this.chkTimeStamp);
            this.groupPanel6.Controls.Add(this.chkFileLogging);
            this.groupPanel6.Location = new Point(12, 0x43);
            this.groupPanel6.Name = "groupPanel6";
            this.groupPanel6.Size = new Size(0x210, 0x74);
            this.groupPanel6.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel6.Style.BackColorGradientAngle = 90;
            this.groupPanel6.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel6.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderBottomWidth = 1;
            this.groupPanel6.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel6.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderLeftWidth = 1;
            this.groupPanel6.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderRightWidth = 1;
            this.groupPanel6.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderTopWidth = 1;
            this.groupPanel6.Style.CornerDiameter = 4;
            this.groupPanel6.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel6.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel6.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel6.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel6.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel6.TabIndex = 1;
            this.groupPanel6.Text = "Logging:";
            this.chkDateStamp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkDateStamp.Location = new Point(3, 0x3d);
            this.chkDateStamp.Name = "chkDateStamp";
            this.chkDateStamp.Size = new Size(0x204, 0x17);
            this.chkDateStamp.TabIndex = 2;
            this.chkDateStamp.Text = "Show date stamp in status log.";
            this.chkTimeStamp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkTimeStamp.Location = new Point(3, 0x20);
            this.chkTimeStamp.Name = "chkTimeStamp";
            this.chkTimeStamp.Size = new Size(0x204, 0x17);
            this.chkTimeStamp.TabIndex = 1;
            this.chkTimeStamp.Text = "Show time stamp in status log.";
            this.chkFileLogging.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkFileLogging.Location = new Point(3, 3);
            this.chkFileLogging.Name = "chkFileLogging";
            this.chkFileLogging.Size = new Size(0x204, 0x17);
            this.chkFileLogging.TabIndex = 0;
            this.chkFileLogging.Text = "Show file names in status log.";
            this.groupPanel5.BackColor = Color.Transparent;
            this.groupPanel5.CanvasColor = SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel5.Controls.Add(this.chkAutoUpdate);
            this.groupPanel5.Location = new Point(12, 4);
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.Size = new Size(0x210, 0x39);
            this.groupPanel5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel5.Style.BackColorGradientAngle = 90;
            this.groupPanel5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderBottomWidth = 1;
            this.groupPanel5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderLeftWidth = 1;
            this.groupPanel5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderRightWidth = 1;
            this.groupPanel5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderTopWidth = 1;
            this.groupPanel5.Style.CornerDiameter = 4;
            this.groupPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel5.TabIndex = 0;
            this.groupPanel5.Text = "Update Check:";
            this.chkAutoUpdate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAutoUpdate.Location = new Point(3, 3);
            this.chkAutoUpdate.Name = "chkAutoUpdate";
            this.chkAutoUpdate.Size = new Size(0x204, 0x17);
            this.chkAutoUpdate.TabIndex = 0;
            this.chkAutoUpdate.Text = "Enable weekly check for updates.";
            this.tabGeneral.AttachedControl = this.tabControlPanelGeneral;
            this.tabGeneral.Image = WipeHelpers.GetGeneralSettingsImage();
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Text = "General Settings";
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnOk.Location = new Point(0x1d1, 0x146);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x4b, 0x17);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnCancel.Location = new Point(0x180, 0x146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x223, 0x162);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmPreferences";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preferences";
            base.Load += new EventHandler(this.frmPreferences_Load);
            base.Shown += new EventHandler(this.frmPreferences_Shown);
            ((ISupportInitialize) this.tabControl1).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanelMethod.ResumeLayout(false);
            this.groupPanel4.ResumeLayout(false);
            ((ISupportInitialize) this.intBuffer).EndInit();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.tabControlPanelGeneral.ResumeLayout(false);
            this.groupPanel6.ResumeLayout(false);
            this.groupPanel5.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The selected row is painted ActiveCaption and all others white, so the current choice
        /// stays visible after the list loses focus.
        /// </summary>
        private void lstWipe_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every row is reset first because the list allows only one selection and the
            // previously highlighted row is not tracked.
            foreach (ListViewItem item in this.lstWipe.Items)
            {
                item.BackColor = Color.White;
            }
            if ((this.lstWipe.SelectedItems != null) && (this.lstWipe.SelectedItems.Count > 0))
            {
                this.lstWipe.SelectedItems[0].BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
            }
        }

        /// <summary>
        /// Appends one row per stored custom wipe, showing its pass count and a "Custom" security
        /// label. A null name list adds nothing.
        /// </summary>
        private void LoadCustomWipes()
        {
            string[] customNames = WipeHelpers.GetCustomWipeNames();
            if (customNames != null)
            {
                foreach (string name in customNames)
                {
                    // Each row is created directly in Groups[1], which is the test the other
                    // handlers use to tell custom rows from built-in ones. Its pass count comes
                    // from a separate WipeHelpers call for each name.
                    ListViewItem item = new ListViewItem(name, this.lstWipe.Groups[1]) {
                        SubItems = { WipeHelpers.GetCustomWipePassCount(name).ToString(), "Custom" }
                    };
                    this.lstWipe.Items.Add(item);
                }
            }
        }
    }
}
