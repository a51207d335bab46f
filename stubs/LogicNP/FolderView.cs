// Stand-in for the commercial LogicNP FolderView control: a TreeView of the file system that loads
// each folder's children when it is first expanded, with only the members this program uses.
using System;
using System.IO;
using System.Windows.Forms;

namespace LogicNP.FolderViewControl
{
    /// <summary>A file or folder in the tree.</summary>
    public class FolderViewNode : TreeNode
    {
        private readonly bool isFolder;

        internal bool Loaded;

        internal FolderViewNode(string path, string text, bool isFolder) : base(text)
        {
            Path = path;
            this.isFolder = isFolder;
            if (isFolder)
            {
                // A placeholder child gives the folder its expand button until it is loaded.
                Nodes.Add(new TreeNode());
            }
        }

        public string Path { get; }

        public bool IsFolder()
        {
            return isFolder;
        }
    }

    /// <summary>Starts at the file system roots ("/" or the drives) with the first one selected.</summary>
    public class FolderView : TreeView
    {
        private bool showFiles;

        public FolderView()
        {
            HideSelection = false;
            AddRoots();
        }

        public bool AllowDragDrop { get; set; }

        public bool AllowNodeRenaming { get; set; }

        public bool ShowContextMenus { get; set; }

        public bool ShowSpecialFolders { get; set; }

        public bool ShowFiles
        {
            get { return showFiles; }
            set { showFiles = value; RefreshTree(); }
        }

        public new FolderViewNode SelectedNode
        {
            get { return base.SelectedNode as FolderViewNode; }
            set { base.SelectedNode = value; }
        }

        /// <summary>Reloads the tree from disk and selects the same path again, or its nearest existing parent.</summary>
        public void RefreshTree()
        {
            FolderViewNode selected = SelectedNode;
            BeginUpdate();
            Nodes.Clear();
            AddRoots();
            if (selected != null)
            {
                SelectPath(Nodes, selected.Path);
            }
            EndUpdate();
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            Load(e.Node as FolderViewNode);
            base.OnBeforeExpand(e);
        }

        private void AddRoots()
        {
            string[] roots = System.IO.Path.DirectorySeparatorChar == '/' ? new[] { "/" } : Directory.GetLogicalDrives();
            foreach (string root in roots)
            {
                Nodes.Add(new FolderViewNode(root, root, true));
            }
            if (Nodes.Count > 0)
            {
                base.SelectedNode = Nodes[0];
            }
        }

        /// <summary>Fills a folder's children once: its folders, then (with ShowFiles) its files.</summary>
        private void Load(FolderViewNode node)
        {
            if (node == null || node.Loaded || !node.IsFolder())
            {
                return;
            }
            node.Loaded = true;
            node.Nodes.Clear();
            try
            {
                AddChildren(node, Directory.GetDirectories(node.Path), true);
                if (showFiles)
                {
                    AddChildren(node, Directory.GetFiles(node.Path), false);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // A folder that cannot be read is shown without children.
            }
            catch (IOException)
            {
            }
        }

        private static void AddChildren(FolderViewNode node, string[] paths, bool folders)
        {
            Array.Sort(paths, StringComparer.OrdinalIgnoreCase);
            foreach (string path in paths)
            {
                node.Nodes.Add(new FolderViewNode(path, System.IO.Path.GetFileName(path), folders));
            }
        }

        private void SelectPath(TreeNodeCollection nodes, string path)
        {
            char separator = System.IO.Path.DirectorySeparatorChar;
            StringComparison comparison = separator == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (FolderViewNode node in nodes)
            {
                bool same = string.Equals(node.Path, path, comparison);
                if (same || path.StartsWith(node.Path.TrimEnd(separator) + separator, comparison))
                {
                    base.SelectedNode = node;
                    if (!same)
                    {
                        Load(node);
                        node.Expand();
                        SelectPath(node.Nodes, path);
                    }
                    return;
                }
            }
        }
    }
}
