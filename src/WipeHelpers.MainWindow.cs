/*
 * Builds the main window in code. It creates every ribbon button with its click handler, groups
 * the buttons into containers and bars, and places the bars on two tab panels. It also adds an
 * application menu, a bottom status bar, a context menu over the file grid and two background
 * workers. The builders NewButton, NewContainer and NewBar set each control's name, text and
 * handler in one call. ShowDefaultWipeType later reads settings to label the delete button, and
 * CloseMainWindow ends in the FormClosing handler wired here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using XLDelete2.Properties;

namespace XLDelete2
{
    static partial class WipeHelpers
    {
        /// <summary>
        /// frmMain's InitializeComponent: the ribbon with its two tabs, the status bar, the context
        /// menu and the file list, with every handler wired.
        /// </summary>
        internal static void InitializeMainWindow(frmMain form)
        {
            // The style manager is created inside this container, so it belongs to the form's
            // component set.
            form.components = new Container();
            // Resources are looked up under frmMain's type, which is where the window icon is read
            // from below.
            var resources = new ComponentResourceManager(typeof(frmMain));
            form.styleManager = new StyleManager(form.components) { ManagerStyle = eStyle.Office2007Blue };
            form.tooltip = new SuperTooltip();
            form.openFileDialog = new OpenFileDialog();
            form.folderDialog = new FolderBrowserDialog();
            form.updateWorker = new BackgroundWorker();
            form.scanWorker = new BackgroundWorker();

            form.deleteFilesButton = NewButton("deleteFilesButton", "Add Files", form.OnAddFilesClick);
            form.deleteFolderButton = NewButton("deleteFolderButton", "Add Folder", form.OnAddFolderClick);
            form.cleanupButton = NewButton("cleanupButton", "Clear List", form.OnClearGridClick);
            form.runTaskButton = NewButton("runTaskButton", "Secure Delete", form.OnSecureDeleteClick);
            form.wizardButton = NewButton("wizardButton", "Delete Wizard", form.OnDeleteWizardClick);
            form.fileItems = NewContainer("fileItems", form.deleteFilesButton, form.deleteFolderButton, form.cleanupButton);
            form.fileActions = NewContainer("fileActions", form.runTaskButton, form.wizardButton);
            form.fileBar = NewBar("fileBar", "Secure Delete", form.fileItems, form.fileActions);

            // All three drive buttons share one handler, OnDriveWipeClick, and the two cleaner
            // buttons below share OnCleanerClick, so each group reaches the same code.
            form.driveWipeButton = NewButton("driveWipeButton", "Drive Tools", form.OnDriveWipeClick);
            form.freeSpaceButton = NewButton("freeSpaceButton", "Wipe Free Space", form.OnDriveWipeClick);
            form.purgeTableButton = NewButton("purgeTableButton", "Purge File Table", form.OnDriveWipeClick);
            form.driveItems = NewContainer("driveItems", form.driveWipeButton, form.freeSpaceButton, form.purgeTableButton);
            form.driveBar = NewBar("driveBar", "Drive Tools", form.driveItems);

            form.cleanerButton = NewButton("cleanerButton", "Cleaner", form.OnCleanerClick);
            form.privacyButton = NewButton("privacyButton", "Privacy Clean", form.OnCleanerClick);
            form.emptyRecycleBinButton = NewButton("emptyRecycleBinButton", "Wipe Recycle Bin", form.OnWipeRecycleBinClick);
            form.wipeOptions = NewContainer("wipeOptions", form.cleanerButton, form.privacyButton, form.emptyRecycleBinButton);
            form.longPathButton = NewButton("longPathButton", "Long Path Tool", form.OnLongPathClick);
            form.takeOwnershipButton = NewButton("takeOwnershipButton", "Take Ownership", form.OnTakeOwnershipClick);
            form.preferencesButton = NewButton("preferencesButton", "Preferences", form.OnPreferencesClick);
            form.toolItems = NewContainer("toolItems", form.longPathButton, form.takeOwnershipButton, form.preferencesButton);
            form.newTaskButton = NewButton("newTaskButton", "New Task", form.OnNewTaskClick);
            form.taskMenuButton = NewButton("taskMenuButton", "Run Task", form.OnTaskMenuClick);
            form.jobsButton = NewButton("jobsButton", "Jobs", form.OnJobsClick);
            form.toolsBar = NewBar("toolsBar", "Tools", form.wipeOptions, form.toolItems, form.newTaskButton, form.taskMenuButton, form.jobsButton);

            form.registerButton = NewButton("registerButton", "Register", form.OnRegisterClick);
            form.buyButton = NewButton("buyButton", "Buy Now", form.OnBuyClick);
            form.registrationBar = NewBar("registrationBar", "Registration", form.registerButton, form.buyButton);
            // The launcher shows the small dialog button on the bar, whose press raises
            // LaunchDialog and so OnRegistrationClick; supportBar does the same with
            // OnSupportClick.
            form.registrationBar.DialogLauncherVisible = true;
            form.registrationBar.LaunchDialog += form.OnRegistrationClick;
            form.homePageButton = NewButton("homePageButton", "Home Page", form.OnHomePageClick);
            form.supportSiteButton = NewButton("supportSiteButton", "Support Site", form.OnSupportSiteClick);
            form.helpButton = NewButton("helpButton", "Help Contents", form.OnHelpContentsClick);
            form.aboutButton = NewButton("aboutButton", "About", form.OnAboutClick);
            form.supportBar = NewBar("supportBar", "Support", form.homePageButton, form.supportSiteButton, form.helpButton, form.aboutButton);
            form.supportBar.DialogLauncherVisible = true;
            form.supportBar.LaunchDialog += form.OnSupportClick;
            form.logButton = NewButton("logButton", "View Log", form.OnViewLogClick);
            form.logBar = NewBar("logBar", "Log", form.logButton);

            // Bars dock Left and WinForms docks the last-added control first, so the bars appear
            // left to right as fileBar, driveBar, toolsBar, the reverse of the Add calls; the
            // secondary panel likewise shows registrationBar, supportBar, logBar.
            form.mainPanel = new RibbonPanel { Name = "mainPanel", Dock = DockStyle.Fill };
            form.mainPanel.Controls.Add(form.toolsBar);
            form.mainPanel.Controls.Add(form.driveBar);
            form.mainPanel.Controls.Add(form.fileBar);
            form.secondaryPanel = new RibbonPanel { Name = "secondaryPanel", Dock = DockStyle.Fill };
            form.secondaryPanel.Controls.Add(form.logBar);
            form.secondaryPanel.Controls.Add(form.supportBar);
            form.secondaryPanel.Controls.Add(form.registrationBar);
            form.mainTab = new RibbonTabItem { Name = "mainTab", Text = "Home", Panel = form.mainPanel };
            // The doubled ampersand shows one literal & in the tab text, since a single one would
            // mark an access key.
            form.secondaryTab = new RibbonTabItem { Name = "secondaryTab", Text = "Help && Support", Panel = form.secondaryPanel };

            // The application menu offers the window-wide actions.
            form.menuNewTaskButton = NewButton("menuNewTaskButton", "New Task...", form.OnMenuNewTaskClick);
            // These menu entries reuse the ribbon's Jobs, Preferences and View Log handlers, so
            // both paths run the same code.
            form.scheduleButton = NewButton("scheduleButton", "Jobs...", form.OnJobsClick);
            form.settingsButton = NewButton("settingsButton", "Preferences...", form.OnPreferencesClick);
            form.historyButton = NewButton("historyButton", "View Log...", form.OnViewLogClick);
            form.startButton = new Office2007StartButton { Name = "startButton", Text = "File" };
            form.startButton.SubItems.AddRange(new BaseItem[] { form.menuNewTaskButton, form.scheduleButton, form.settingsButton, form.historyButton });

            form.ribbonControl = new RibbonControl { Name = "ribbonControl", Dock = DockStyle.Top };
            form.ribbonControl.Controls.Add(form.mainPanel);
            form.ribbonControl.Controls.Add(form.secondaryPanel);
            form.ribbonControl.QuickToolbarItems.Add(form.startButton);
            form.ribbonControl.Items.Add(form.mainTab);
            form.ribbonControl.Items.Add(form.secondaryTab);
            // Checking the Home tab after both tabs are added makes it the selected tab at start.
            form.mainTab.Checked = true;

            form.checkUpdatesButton = NewButton("checkUpdatesButton", "Check for Updates", form.OnCheckUpdatesClick);
            // The status button starts with empty text; OpenHomePageIfUpdateFound acts only when
            // this text equals its exact update-found message, so the two strings must stay in
            // step.
            form.updateStatusButton = NewButton("updateStatusButton", "", form.OnStatusClick);
            form.toolBar = new Bar { Name = "toolBar", Dock = DockStyle.Bottom };
            form.toolBar.Items.Add(form.checkUpdatesButton);
            form.toolBar.Items.Add(form.updateStatusButton);

            form.contextDeleteButton = NewButton("contextDeleteButton", "Secure Delete", form.OnContextDeleteClick);
            form.contextCleanButton = NewButton("contextCleanButton", "Cleaner", form.OnCleanerClick);
            form.contextHelpButton = NewButton("contextHelpButton", "Help", form.OnHelpContentsClick);
            form.contextAboutButton = NewButton("contextAboutButton", "About", form.OnAboutClick);
            form.contextExitButton = NewButton("contextExitButton", "Exit", form.OnExitClick);
            // The root item is kept only through contextMenu; its subitems are what a right-click
            // on the grid shows.
            var contextRoot = new ButtonItem("contextRoot", "Context");
            contextRoot.SubItems.AddRange(new BaseItem[] { form.contextDeleteButton, form.contextCleanButton, form.contextHelpButton, form.contextAboutButton, form.contextExitButton });
            form.contextMenu = new ContextMenuBar { Name = "contextMenu" };
            form.contextMenu.Items.Add(contextRoot);

            // Widths are in pixels; 420 + 90 + 200 = 710 of the 980-pixel client width.
            form.pathColumn = new GridColumn { Name = "pathColumn", HeaderText = "Path", Width = 420 };
            form.sizeColumn = new GridColumn { Name = "sizeColumn", HeaderText = "Size (KB)", Width = 90 };
            form.statusColumn = new GridColumn { Name = "statusColumn", HeaderText = "Status", Width = 200 };
            form.fileGrid = new SuperGridControl { Name = "fileGrid", Dock = DockStyle.Fill };
            form.fileGrid.PrimaryGrid.Columns.Add(form.pathColumn);
            form.fileGrid.PrimaryGrid.Columns.Add(form.sizeColumn);
            form.fileGrid.PrimaryGrid.Columns.Add(form.statusColumn);
            // Binds contextRoot to the grid so the menu opens on a right-click over the list.
            form.contextMenu.SetContextMenuEx(form.fileGrid, contextRoot);

            // The workers' handlers must be wired before StartUpdateCheck or
            // StartWeeklyUpdateCheck call RunWorkerAsync, so those run only after this method.
            form.updateWorker.DoWork += form.CheckForUpdatesWork;
            form.updateWorker.RunWorkerCompleted += form.CheckForUpdatesCompleted;
            form.scanWorker.DoWork += form.ScanTempFilesWork;
            form.scanWorker.RunWorkerCompleted += form.ScanTempFilesCompleted;

            // Layout is held off while the top-level controls are added; ResumeLayout(false)
            // releases it without forcing an immediate pass.
            form.SuspendLayout();
            // The Fill grid is added first so it is docked last, taking only the space left after
            // the Top ribbon and Bottom toolbar.
            form.Controls.Add(form.fileGrid);
            form.Controls.Add(form.toolBar);
            form.Controls.Add(form.ribbonControl);
            form.Controls.Add(form.contextMenu);
            // Without AllowDrop the DragEnter and DragDrop handlers below would never be raised.
            form.AllowDrop = true;
            form.ClientSize = new Size(980, 600);
            form.Icon = (Icon) resources.GetObject("$this.Icon");
            form.Name = "frmMain";
            form.Text = "XL Delete";
            form.Load += form.OnFormLoad;
            form.Shown += form.OnFormShown;
            form.FormClosing += form.OnFormClosing;
            form.DragEnter += form.OnFormDragEnter;
            form.DragDrop += form.OnFormDragDrop;
            form.ResumeLayout(false);
        }

        private static ButtonItem NewButton(string name, string text, EventHandler click)
        {
            var button = new ButtonItem(name, text);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// params lets callers list any number of items; they keep their given order inside the
        /// container.
        /// </summary>
        private static ItemContainer NewContainer(string name, params BaseItem[] items)
        {
            var container = new ItemContainer { Name = name };
            container.SubItems.AddRange(items);
            return container;
        }

        /// <summary>
        /// Every bar docks Left, which is why the panels' Add order decides the bars' left-to-right
        /// order.
        /// </summary>
        private static RibbonBar NewBar(string name, string text, params BaseItem[] items)
        {
            var bar = new RibbonBar { Name = name, Text = text, Dock = DockStyle.Left };
            bar.Items.AddRange(items);
            return bar;
        }

        /// <summary>
        /// Interactive start: shows the default wipe scheme on the ribbon.
        /// </summary>
        internal static void ShowDefaultWipeType(frmMain form)
        {
            // WipeType indexes PassNames; any value outside 0 to Length-1 shows CustomWipe
            // instead. With three names, 0 to 2 pick a named scheme while -1 or 3 show CustomWipe.
            var wipeType = Settings.Default.WipeType;
            var scheme = (wipeType >= 0 && wipeType < WipeMethodTable.PassNames.Length) ? WipeMethodTable.PassNames[wipeType] : Settings.Default.CustomWipe;
            // Example: scheme text S gives the caption "Secure Delete (S)".
            form.runTaskButton.Text = "Secure Delete (" + scheme + ")";
        }

        /// <summary>
        /// Exit, from the list's context menu.
        /// </summary>
        internal static void CloseMainWindow(frmMain form)
        {
            // Close raises FormClosing, so OnFormClosing, wired in InitializeMainWindow, runs
            // before the window goes.
            form.Close();
        }
    }
}
