/*
 * Provides a window for finding files and folders under long paths, then moving or deleting one of
 * them. The user picks an item from the folder browser tree or from the Scan Results list. A scan
 * runs on a worker thread: btnScan_Click disables the form and hands the tree's path to ScanPath,
 * which adds the "\\?\" prefix and collects files and folders through WipeHelpers. ShowScanResults
 * then moves to the UI thread, re-enables the form and fills the list. Move and delete read the
 * path from whichever tab is showing, and a result row's icon index records whether it is a
 * folder.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using LogicNP.FolderViewControl;

#endregion

namespace XLDelete2
{
    /// <summary>
    /// The constructor builds every control in InitializeComponent; the fields below hold those
    /// controls, and the handlers read them at click time.
    /// </summary>
    internal sealed class frmLongPath : Office2007Form
    {
        #region Private Variables + Properties

        #region Delegate

        /// <summary>
        /// The signature matches ShowScanResults, so Invoke can call that method again on the UI
        /// thread with the worker's arguments.
        /// </summary>
        private delegate void ResultsUpdateDelegate(List<string> files, List<string> folders, bool failed, Exception error);

        #endregion

        /// <summary>
        /// Holds the tab items and the image list created with it, and is disposed in Dispose.
        /// </summary>
        private IContainer components;

        private PanelEx panelEx1;

        private FolderView folderView;

        private ButtonX btnDelete;

        internal ButtonX btnClose;

        internal ButtonX btnMove;

        internal ButtonX btnScan;

        internal DevComponents.DotNetBar.Controls.CircularProgress progress;

        private DevComponents.DotNetBar.TabControl tabs;

        private TabControlPanel tabControlPanelTree;

        private TabItem tabItemTree;

        private TabControlPanel tabControlPanelScan;

        private TabItem tabItemScan;

        private ListViewEx lstResults;

        /// <summary>
        /// Index 0 is the file icon and index 1 the folder icon; ShowScanResults and
        /// btnDelete_Click both depend on this order.
        /// </summary>
        private ImageList imageListResults;

        /// <summary>
        /// The only column in the list; InitializeComponent sets its width to 3000 and hides the
        /// header, so each long path stays on one row.
        /// </summary>
        private ColumnHeader columnHeaderPath;

        #endregion

        public frmLongPath()
        {
            InitializeComponent();
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            string path;
            // The path comes from whichever tab is showing: the browser tree, or the first
            // selected scan result. MultiSelect is off, so at most one result is selected.
            if(tabs.SelectedTab == tabItemTree)
                path = folderView.SelectedNode.Path;
            else
            {
                if(lstResults.SelectedItems.Count == 0)
                {
                    TaskDialog.Show("Selection Error", eTaskDialogIcon.Error,
                        "Nothing Selected.", "Please select an item to move."
                        , eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
                    return;
                }
                // This is the displayed text, which is the scanned path with the prefix removed.
                path = lstResults.SelectedItems[0].Text;
            }

            // An empty path is rejected for either source; the user is pointed to scanning the
            // parent directory, because the scan lists items by full path.
            if(string.IsNullOrEmpty(path))
            {
                TaskDialog.Show("Path Error", eTaskDialogIcon.Error,
                        "Unable to process the selected path.", "Please scan the parent directory to find items to move."
                        , eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
                return;
            }

            frmMoveTo dialog = new frmMoveTo();
            // The move dialog is modal and owned by this form, so the handler waits here until it
            // closes.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Read only after the move dialog returns OK; a cancelled dialog leaves the item
                // untouched.
                string destination = WipeHelpers.GetDestination(dialog);
                // MoveLongPath reports success as a bool, and that value picks which dialog
                // follows.
                if(WipeHelpers.MoveLongPath(path, destination))
                {
                    TaskDialog.Show("Move Completed", eTaskDialogIcon.Accept,
                        "Item has been moved.", "Old Path: " + path + "\n\n" + "New Path: " + destination
                        , eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
                    // The tree is refreshed only after success. Scan results are not refreshed, so
                    // a moved or deleted item keeps its row until the next scan.
                    folderView.RefreshTree();
                }
                else
                {
                    TaskDialog.Show("Error", eTaskDialogIcon.Error,
                        "Move failed.", "Failed to move " + path + "\n\n" + "Please check the destination path and try again."
                        , eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
                }
			}
            // Reached after both OK and Cancel, so the move dialog is released once it has been
            // used.
            dialog.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string path;
            bool isFolder;
            if (tabs.SelectedTab == tabItemTree)
            {
                // On the Browser tab, the path and the folder flag both come from the selected
                // tree node.
                path = folderView.SelectedNode.Path;
                isFolder = folderView.SelectedNode.IsFolder();
            }
            else
            {
                if (lstResults.SelectedItems.Count == 0)
                {
                    TaskDialog.Show("Selection Error", eTaskDialogIcon.Error,
                        "Nothing Selected.", "Please select a file or folder to delete."
                        , eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
                    return;
                }
                path = lstResults.SelectedItems[0].Text;
                // ImageIndex 1 is given only to folder rows in ShowScanResults, so the icon
                // doubles as the file/folder flag that picks the delete call.
                isFolder = lstResults.SelectedItems[0].ImageIndex == 1;
            }

            if (string.IsNullOrEmpty(path))
            {
                TaskDialog.Show("Path Error", eTaskDialogIcon.Error,
                    "Unable to process the selected path.", "Please scan the parent directory to find files and folders to delete."
                    , eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
                return;
            }

            // Nothing is deleted unless the user answers Yes. The deletion is plain, without
            // secure wiping.
            eTaskDialogResult answer = TaskDialog.Show("Delete File/Folder", eTaskDialogIcon.Question,
                "Are you sure you want to delete " + path + "?", "Note this will not secure delete the file/folder. If you wish to secure delete the file/folder then please use the move option and save it to a valid location first then add it for deletion on the main screen."
                , eTaskDialogButton.YesNo, eTaskDialogBackgroundColor.Default);
            if (answer == eTaskDialogResult.Yes)
            {
                // Folders go to DeleteLongPathFolder and files to DeleteLongPathFile; the returned
                // bool picks the success or error dialog.
                if (isFolder ? WipeHelpers.DeleteLongPathFolder(path) : WipeHelpers.DeleteLongPathFile(path))
                {
                    TaskDialog.Show("Delete Completed", eTaskDialogIcon.Accept,
                        "Item has been deleted.", "Deleted item: " + path
                        , eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
                    // As with move, only the tree is refreshed, so the deleted item's scan row
                    // stays until the next scan.
                    folderView.RefreshTree();
                }
                else
                {
                    TaskDialog.Show("Error", eTaskDialogIcon.Error,
                        "Delete failed.", "Failed to delete " + path
                        , eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
                }
            }
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            // A scan always starts from the tree selection, even when the Scan Results tab is
            // showing.
            string path = folderView.SelectedNode.Path;
            if(string.IsNullOrEmpty(path))
            {
                TaskDialog.Show("Path Error", eTaskDialogIcon.Error,
                        "Unable to process the selected path.", "Please scan the parent directory and try again."
                        , eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
                return;
            }

            // Earlier results are cleared before the new scan, since ShowScanResults only appends.
            lstResults.Items.Clear();
            // The thread is not set as a background thread, so a running scan keeps the process
            // alive until ScanPath returns.
            Thread thread = new Thread(ScanPath);
            // The form is disabled before the thread starts, so the buttons cannot start a second
            // scan or act on the list while it is being filled.
            WipeHelpers.EnableLongPathForm(this, false);
            thread.Start(path);
            // The view switches at once; the list stays empty until the worker hands its results
            // to ShowScanResults.
            tabs.SelectedTab = tabItemScan;
        }

        private void ShowScanResults(List<string> files, List<string> folders, bool failed, Exception error)
        {
            // ScanPath calls this from the worker thread; list items and dialogs must be touched
            // on the UI thread, so the call is marshalled with a blocking Invoke.
            if (InvokeRequired)
            {
                ResultsUpdateDelegate resultsUpdate = ShowScanResults;
                // Invoke blocks the worker until the UI thread has added every row, so the lists
                // are never touched by both threads at once.
                Invoke(resultsUpdate, new object[] { files, folders, failed, error });
                return;
            }
            // The failed flag, not a null check on the lists, decides the branch; ScanPath passes
            // null lists only together with failed set to true.
            if(!failed)
            {
                // The form is re-enabled on both the success and failure branches, so a scan never
                // leaves the window locked.
                WipeHelpers.EnableLongPathForm(this, true);
                // Folders are sorted and listed before files, so every folder row comes first in
                // the results list.
                files.Sort();
                // Both sorts use the default string comparison, so rows appear in alphabetical
                // path order within each group.
                folders.Sort();
                foreach (string folder in folders)
                {
                    ListViewItem listViewItem = new ListViewItem();
                    // The "\\?\" prefix added before scanning is stripped for display; the move
                    // and delete handlers then act on the text shown here, without the prefix.
                    listViewItem.Text = folder.Replace("\\\\?\\", "");
                    // Setting ImageIndex 1 marks the row as a folder for btnDelete_Click as well
                    // as showing the folder icon.
                    listViewItem.ImageIndex = 1;
                    lstResults.Items.Add(listViewItem);
                }
                foreach (string file in files)
                {
                    ListViewItem listViewItem = new ListViewItem();
                    // Replace removes every occurrence, not only the leading one; for example
                    // "\\?\C:\Data\x.txt" is shown as "C:\Data\x.txt".
                    listViewItem.Text = file.Replace("\\\\?\\", "");
                    listViewItem.ImageIndex = 0;
                    lstResults.Items.Add(listViewItem);
                }                
            }
            else
            {
                WipeHelpers.EnableLongPathForm(this, true);
                // The error is set whenever ScanPath reports a failure, so its Message can be
                // shown directly.
                TaskDialog.Show("Error", eTaskDialogIcon.Error,
                    "An error occurred while scanning directory.", error.Message
                    , eTaskDialogButton.OK, eTaskDialogBackgroundColor.Default);
            }
        }

        /// <summary>
        /// Runs on the background thread started by btnScan_Click. Any exception is caught and
        /// reported through ShowScanResults, so an error never escapes the thread.
        /// </summary>
        private void ScanPath(object path)
        {
            try
            {
                // These lists are filled only by ListLongPathContents; ownership passes to the UI
                // thread through ShowScanResults.
                List<string> files = new List<string>();
                List<string> folders = new List<string>();
                // The "\\?\" prefix makes Windows file APIs accept paths beyond the normal length
                // limit, so the scan can reach the long paths this tool exists for.
                string innerPath = "\\\\?\\" + path;
                // For example, a tree path "C:\Data" is scanned as "\\?\C:\Data"; the files list
                // comes first and the folders list last in the call.
                WipeHelpers.ListLongPathContents(files, innerPath, folders);
                // The call still comes from the worker thread; ShowScanResults handles the switch
                // to the UI thread itself.
                ShowScanResults(files, folders, false, null);
            }
            catch (Exception exception)
            {
                // On failure both lists are null; ShowScanResults reads only the error in that
                // case and never sorts or enumerates them.
                ShowScanResults(null, null, true, exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container exists once InitializeComponent has run; the null check
            // covers disposal before that point.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates all controls, suspends layout while setting them up, wires the four button
        /// handlers and resumes layout at the end. The tab order runs Scan, Move, Delete, Close,
        /// which matches their order on screen from left to right.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmLongPath));
            panelEx1 = new PanelEx();
            tabs = new DevComponents.DotNetBar.TabControl();
            tabControlPanelTree = new TabControlPanel();
            folderView = new FolderView();
            tabItemTree = new TabItem(components);
            tabControlPanelScan = new TabControlPanel();
            lstResults = new ListViewEx();
            columnHeaderPath = new ColumnHeader();
            imageListResults = new ImageList(components);
            tabItemScan = new TabItem(components);
            progress = new DevComponents.DotNetBar.Controls.CircularProgress();
            btnScan = new ButtonX();
            btnDelete = new ButtonX();
            btnClose = new ButtonX();
            btnMove = new ButtonX();
            panelEx1.SuspendLayout();
            tabs.BeginInit();
            tabs.SuspendLayout();
            tabControlPanelTree.SuspendLayout();
            tabControlPanelScan.SuspendLayout();
            SuspendLayout();
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = SystemColors.Control;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(tabs);
            panelEx1.Controls.Add(progress);
            panelEx1.Controls.Add(btnScan);
            panelEx1.Controls.Add(btnDelete);
            panelEx1.Controls.Add(btnClose);
            panelEx1.Controls.Add(btnMove);
            panelEx1.Dock = DockStyle.Fill;
            panelEx1.Location = new Point(0, 0);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new Size(425, 307);
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 0;
            // 
            // tabs
            // 
            tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabs.BackColor = Color.Transparent;
            tabs.CanReorderTabs = true;
            tabs.Controls.Add(tabControlPanelTree);
            tabs.Controls.Add(tabControlPanelScan);
            tabs.Location = new Point(12, 12);
            tabs.Name = "tabs";
            tabs.SelectedTabFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            tabs.SelectedTabIndex = 0;
            tabs.Size = new Size(401, 254);
            tabs.Style = eTabStripStyle.Office2010Backstage;
            tabs.TabIndex = 4;
            tabs.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
            tabs.Tabs.Add(tabItemTree);
            tabs.Tabs.Add(tabItemScan);
            tabs.Text = "tabControl1";
            // 
            // tabControlPanelTree
            // 
            tabControlPanelTree.Controls.Add(folderView);
            tabControlPanelTree.Dock = DockStyle.Fill;
            tabControlPanelTree.Location = new Point(0, 22);
            tabControlPanelTree.Name = "tabControlPanelTree";
            tabControlPanelTree.Padding = new Padding(1);
            tabControlPanelTree.Size = new Size(401, 232);
            tabControlPanelTree.Style.BackColor1.Color = Color.FromArgb(253, 253, 254);
            tabControlPanelTree.Style.BackColor2.Color = Color.FromArgb(157, 188, 227);
            tabControlPanelTree.Style.Border = eBorderType.SingleLine;
            tabControlPanelTree.Style.BorderColor.Color = Color.FromArgb(146, 165, 199);
            tabControlPanelTree.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            tabControlPanelTree.Style.GradientAngle = 90;
            tabControlPanelTree.TabIndex = 1;
            tabControlPanelTree.TabItem = tabItemTree;
            // 
            // folderView
            // 
            folderView.AllowDragDrop = false;
            folderView.AllowNodeRenaming = false;
            folderView.Dock = DockStyle.Fill;
            folderView.Location = new Point(1, 1);
            folderView.Name = "folderView";
            folderView.ShowContextMenus = false;
            folderView.ShowFiles = true;
            folderView.ShowSpecialFolders = false;
            folderView.Size = new Size(399, 230);
            folderView.TabIndex = 0;
            folderView.Text = "folderView1";
            // 
            // tabItemTree
            // 
            tabItemTree.AttachedControl = tabControlPanelTree;
            tabItemTree.Name = "tabItemTree";
            tabItemTree.Text = "Browser";
            // 
            // tabControlPanelScan
            // 
            tabControlPanelScan.Controls.Add(lstResults);
            tabControlPanelScan.Dock = DockStyle.Fill;
            tabControlPanelScan.Location = new Point(0, 22);
            tabControlPanelScan.Name = "tabControlPanelScan";
            tabControlPanelScan.Padding = new Padding(1);
            tabControlPanelScan.Size = new Size(401, 232);
            tabControlPanelScan.Style.BackColor1.Color = Color.FromArgb(253, 253, 254);
            tabControlPanelScan.Style.BackColor2.Color = Color.FromArgb(157, 188, 227);
            tabControlPanelScan.Style.Border = eBorderType.SingleLine;
            tabControlPanelScan.Style.BorderColor.Color = Color.FromArgb(146, 165, 199);
            tabControlPanelScan.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            tabControlPanelScan.Style.GradientAngle = 90;
            tabControlPanelScan.TabIndex = 2;
            tabControlPanelScan.TabItem = tabItemScan;
            // 
            // lstResults
            // 
            lstResults.Border.Class = "ListViewBorder";
            lstResults.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lstResults.Columns.AddRange(new ColumnHeader[] { columnHeaderPath });
            lstResults.Dock = DockStyle.Fill;
            lstResults.FullRowSelect = true;
            lstResults.GridLines = true;
            lstResults.HeaderStyle = ColumnHeaderStyle.None;
            lstResults.Location = new Point(1, 1);
            lstResults.MultiSelect = false;
            lstResults.Name = "lstResults";
            lstResults.Size = new Size(399, 230);
            lstResults.SmallImageList = imageListResults;
            lstResults.TabIndex = 0;
            lstResults.UseCompatibleStateImageBehavior = false;
            lstResults.View = View.Details;
            // 
            // columnHeaderPath
            // 
            columnHeaderPath.Width = 3000;
            // 
            // imageListResults
            // 
            imageListResults.ImageStream = ((ImageListStreamer)(componentResourceManager.GetObject("imageList1.ImageStream")));
            imageListResults.TransparentColor = Color.Transparent;
            imageListResults.Images.SetKeyName(0, "document3-16.jpg");
            imageListResults.Images.SetKeyName(1, "folder closed-16.jpg");
            // 
            // tabItemScan
            // 
            tabItemScan.AttachedControl = tabControlPanelScan;
            tabItemScan.Name = "tabItemScan";
            tabItemScan.Text = "Scan Results";
            // 
            // progress
            // 
            progress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            progress.BackgroundStyle.Class = "";
            progress.BackgroundStyle.CornerType = eCornerType.Square;
            progress.Location = new Point(135, 272);
            progress.Name = "progress";
            progress.ProgressBarType = eCircularProgressType.Spoke;
            progress.Size = new Size(35, 23);
            progress.Style = eDotNetBarStyle.Windows7;
            progress.TabIndex = 3;
            // 
            // btnScan
            // 
            btnScan.AccessibleRole = AccessibleRole.PushButton;
            btnScan.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnScan.ColorTable = eButtonColor.BlueWithBackground;
            btnScan.Location = new Point(12, 272);
            btnScan.Name = "btnScan";
            btnScan.Size = new Size(117, 23);
            btnScan.Style = eDotNetBarStyle.StyleManagerControlled;
            btnScan.TabIndex = 0;
            btnScan.Text = "Scan Selected Path";
            btnScan.Click += btnScan_Click;
            // 
            // btnDelete
            // 
            btnDelete.AccessibleRole = AccessibleRole.PushButton;
            btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDelete.ColorTable = eButtonColor.BlueWithBackground;
            btnDelete.Location = new Point(257, 272);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.Style = eDotNetBarStyle.StyleManagerControlled;
            btnDelete.TabIndex = 2;
            btnDelete.Text = "Delete";
            btnDelete.Click += btnDelete_Click;
            // 
            // btnClose
            // 
            btnClose.AccessibleRole = AccessibleRole.PushButton;
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.ColorTable = eButtonColor.BlueWithBackground;
            btnClose.Location = new Point(338, 272);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.Style = eDotNetBarStyle.StyleManagerControlled;
            btnClose.TabIndex = 3;
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            // 
            // btnMove
            // 
            btnMove.AccessibleRole = AccessibleRole.PushButton;
            btnMove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnMove.ColorTable = eButtonColor.BlueWithBackground;
            btnMove.Location = new Point(176, 272);
            btnMove.Name = "btnMove";
            btnMove.Size = new Size(75, 23);
            btnMove.Style = eDotNetBarStyle.StyleManagerControlled;
            btnMove.TabIndex = 1;
            btnMove.Text = "Move";
            btnMove.Click += btnMove_Click;

            // 
            // frmLongPath
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(425, 307);
            Controls.Add(panelEx1);
            DoubleBuffered = true;
            Icon = ((Icon)(componentResourceManager.GetObject("$this.Icon")));
            MinimumSize = new Size(441, 345);
            Name = "frmLongPath";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Long Path Tool";
            panelEx1.ResumeLayout(false);
            tabs.EndInit();
            tabs.ResumeLayout(false);
            tabControlPanelTree.ResumeLayout(false);
            tabControlPanelScan.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
