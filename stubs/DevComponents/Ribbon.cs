// Stand-in for the ribbon, bars and items of the commercial DevComponents DotNetBar suite: items are
// plain components shown through real WinForms buttons, tool strips and menus, with only the members
// this program uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A list of items that tells its owner when it changes, so the owner can redraw.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Action changed;

        internal SubItemsCollection(Action changed)
        {
            this.changed = changed;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Add(item);
            }
        }

        internal void NotifyChanged()
        {
            changed?.Invoke();
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.ParentCollection = this;
            NotifyChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentCollection = null;
            base.RemoveItem(index);
            NotifyChanged();
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this)
            {
                item.ParentCollection = null;
            }
            base.ClearItems();
            NotifyChanged();
        }
    }

    /// <summary>An item (not a control) of a bar, ribbon or menu; changes to it show at once.</summary>
    public class BaseItem : Component
    {
        internal readonly List<object> Views = new List<object>();
        internal SubItemsCollection ParentCollection;
        private string text = "";
        private bool isChecked;
        private ContextMenuStrip dropDown;

        public BaseItem()
        {
            // Only a container's items are laid out in its owner; other sub-items are a menu built when shown.
            SubItems = new SubItemsCollection(delegate { if (this is ItemContainer) ParentCollection?.NotifyChanged(); });
        }

        public event EventHandler Click;

        public string Name { get; set; }

        public object Tag { get; set; }

        /// <summary>Items dropped down as a menu when this item is clicked.</summary>
        public SubItemsCollection SubItems { get; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; UpdateViews(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; UpdateViews(); OnCheckedChanged(); }
        }

        /// <summary>Raises Click as if the user had clicked the item.</summary>
        public void RaiseClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
        }

        protected virtual void OnCheckedChanged()
        {
        }

        /// <summary>A click by the user: raises Click, then drops down the sub-items as they are now.</summary>
        internal void UserClick(Control owner, Point menuLocation)
        {
            RaiseClick();
            if (SubItems.Count > 0 && !owner.IsDisposed)
            {
                dropDown?.Dispose();
                dropDown = new ContextMenuStrip();
                ItemViews.FillMenu(dropDown.Items, SubItems);
                dropDown.Show(owner, menuLocation);
            }
        }

        internal void UpdateViews()
        {
            foreach (object view in Views.ToArray())
            {
                ItemViews.Apply(this, view);
            }
        }
    }

    public class ButtonItem : BaseItem
    {
        public ButtonItem()
        {
        }

        public ButtonItem(string name, string text)
        {
            Name = name;
            Text = text;
        }
    }

    /// <summary>Groups items; in a ribbon bar they are stacked in columns of small buttons.</summary>
    public class ItemContainer : BaseItem
    {
    }

    /// <summary>The application button of the ribbon; its sub-items are its menu.</summary>
    public class Office2007StartButton : ButtonItem
    {
    }

    /// <summary>A ribbon tab: clicking or checking it shows its Panel.</summary>
    public class RibbonTabItem : ButtonItem
    {
        private RibbonPanel panel;
        internal RibbonControl Ribbon;

        public RibbonPanel Panel
        {
            get { return panel; }
            set { panel = value; Ribbon?.ShowSelected(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Ribbon != null)
            {
                Ribbon.SelectedRibbonTabItem = this;
            }
        }

        protected override void OnCheckedChanged()
        {
            if (Checked && Ribbon != null && Ribbon.SelectedRibbonTabItem != this)
            {
                Ribbon.SelectedRibbonTabItem = this;
            }
        }
    }

    /// <summary>Makes and updates the WinForms views of items.</summary>
    internal static class ItemViews
    {
        internal static void Apply(BaseItem item, object view)
        {
            ToolStripItem stripItem = view as ToolStripItem;
            if (stripItem == null)
            {
                ((ItemButton)view).Sync();
                return;
            }
            stripItem.Text = item.Text;
            if (stripItem is ToolStripButton)
            {
                ((ToolStripButton)stripItem).Checked = item.Checked;
            }
        }

        /// <summary>Menu items for the items, their sub-items as sub-menus; containers are flattened.</summary>
        internal static void FillMenu(ToolStripItemCollection target, IEnumerable<BaseItem> items)
        {
            Flatten(items, null, delegate(BaseItem item, BaseItem container)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text);
                menuItem.Click += delegate { item.RaiseClick(); };
                FillMenu(menuItem.DropDownItems, item.SubItems);
                target.Add(menuItem);
            });
        }

        /// <summary>Calls add for each item in order, with containers replaced by their contents.</summary>
        internal static void Flatten(IEnumerable<BaseItem> items, BaseItem container, Action<BaseItem, BaseItem> add)
        {
            foreach (BaseItem item in items)
            {
                if (item is ItemContainer)
                {
                    Flatten(item.SubItems, item, add);
                }
                else
                {
                    add(item, container);
                }
            }
        }

        /// <summary>Replaces the strip's buttons by one button per item (containers flattened).</summary>
        internal static void FillStrip(ToolStrip strip, IEnumerable<BaseItem> items)
        {
            foreach (ToolStripItem old in strip.Items)
            {
                ((BaseItem)old.Tag).Views.Remove(old);
            }
            strip.Items.Clear();
            Flatten(items, null, delegate(BaseItem item, BaseItem container)
            {
                ToolStripButton button = new ToolStripButton();
                button.Tag = item;
                button.Click += delegate { item.UserClick(strip, new Point(button.Bounds.Left, button.Bounds.Bottom)); };
                item.Views.Add(button);
                Apply(item, button);
                strip.Items.Add(button);
            });
        }

    }

    /// <summary>A flat button showing one item: large (text at the bottom) or small (text at the left).</summary>
    internal sealed class ItemButton : Button
    {
        internal readonly BaseItem Item;
        internal readonly BaseItem Group;
        internal readonly bool Small;

        internal ItemButton(BaseItem item, BaseItem group, bool small)
        {
            Item = item;
            Group = group;
            Small = small;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            TextAlign = small ? ContentAlignment.MiddleLeft : ContentAlignment.BottomCenter;
            item.Views.Add(this);
            Sync();
        }

        internal int PreferredWidth
        {
            get { return Math.Max(24, TextRenderer.MeasureText(Item.Text, Font).Width + (Small ? 16 : 12)); }
        }

        internal void Sync()
        {
            Text = Item.Text;
            Parent?.PerformLayout();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Item.UserClick(this, new Point(0, Height));
        }
    }

    /// <summary>
    /// A row of QuickToolbarItems and Items (RibbonTabItems act as tabs) over the selected tab's
    /// RibbonPanel; Controls holds the panels.
    /// </summary>
    public class RibbonControl : Control
    {
        private readonly ToolStrip header = new ToolStrip();
        private RibbonTabItem selected;

        public RibbonControl()
        {
            Items = new SubItemsCollection(Rebuild);
            QuickToolbarItems = new SubItemsCollection(Rebuild);
            header.GripStyle = ToolStripGripStyle.Hidden;
            Controls.Add(header);
        }

        public SubItemsCollection Items { get; }

        public SubItemsCollection QuickToolbarItems { get; }

        public RibbonTabItem SelectedRibbonTabItem
        {
            get { return selected; }
            set { selected = value; ShowSelected(); }
        }

        protected override Size DefaultSize
        {
            get { return new Size(400, 130); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != header)
            {
                // Docking starts from the back, so the header goes last to take the top.
                header.SendToBack();
                ShowSelected();
            }
        }

        internal void ShowSelected()
        {
            foreach (BaseItem item in Items)
            {
                if (item is RibbonTabItem)
                {
                    item.Checked = item == selected;
                }
            }
            foreach (Control control in Controls)
            {
                if (control != header)
                {
                    control.Visible = selected != null && control == selected.Panel;
                }
            }
        }

        /// <summary>Keeps the selected tab; else selects the first checked tab, else the first tab.</summary>
        private void Rebuild()
        {
            RibbonTabItem first = null;
            List<BaseItem> all = new List<BaseItem>(QuickToolbarItems);
            all.AddRange(Items);
            foreach (BaseItem item in all)
            {
                RibbonTabItem tab = item as RibbonTabItem;
                if (tab != null)
                {
                    tab.Ribbon = this;
                    first = first == null || (tab.Checked && !first.Checked) ? tab : first;
                }
            }
            ItemViews.FillStrip(header, all);
            if (!Items.Contains(selected))
            {
                selected = first;
            }
            ShowSelected();
        }
    }

    /// <summary>A ribbon tab's page, filling the ribbon below its tabs.</summary>
    public class RibbonPanel : Panel
    {
    }

    /// <summary>
    /// Ribbon buttons over a Text caption, as wide as they need: large ones for top-level items,
    /// small ones, three to a column, for the items of an ItemContainer.
    /// </summary>
    public class RibbonBar : Control
    {
        private readonly Label caption = new Label();
        private readonly Button launcher = new Button();
        private readonly List<ItemButton> buttons = new List<ItemButton>();
        private bool launcherVisible;

        public RibbonBar()
        {
            Items = new SubItemsCollection(Rebuild);
            caption.Dock = DockStyle.Bottom;
            caption.Height = 16;
            caption.TextAlign = ContentAlignment.MiddleCenter;
            caption.ForeColor = SystemColors.GrayText;
            launcher.Dock = DockStyle.Right;
            launcher.Width = 16;
            launcher.FlatStyle = FlatStyle.Flat;
            launcher.FlatAppearance.BorderSize = 0;
            launcher.Visible = false;
            launcher.Paint += delegate(object sender, PaintEventArgs e)
            {
                e.Graphics.DrawLines(SystemPens.ControlText, new[] { new Point(4, 5), new Point(11, 12), new Point(11, 7), new Point(11, 12), new Point(6, 12) });
            };
            launcher.Click += delegate { LaunchDialog?.Invoke(this, EventArgs.Empty); };
            caption.Controls.Add(launcher);
            Controls.Add(caption);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>Raised by the small button at the right of the caption.</summary>
        public event EventHandler LaunchDialog;

        public SubItemsCollection Items { get; }

        public bool DialogLauncherVisible
        {
            get { return launcherVisible; }
            set { launcherVisible = value; launcher.Visible = value; }
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 100); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            caption.Text = Text;
            PerformLayout();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 4, Width - 1, Height - 4);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int top = 2;
            int bottom = Math.Max(top + 30, ClientSize.Height - caption.Height - 2);
            int rowHeight = (bottom - top) / 3;
            int x = 3;
            int y = top;
            int columnWidth = 0;
            BaseItem column = null;
            foreach (ItemButton button in buttons)
            {
                // A new column starts for a large button, another container, or a full column.
                if (columnWidth > 0 && (!button.Small || button.Group != column || y + rowHeight > bottom))
                {
                    x += columnWidth + 2;
                    columnWidth = 0;
                    y = top;
                }
                if (button.Small)
                {
                    column = button.Group;
                    columnWidth = Math.Max(columnWidth, button.PreferredWidth);
                    button.SetBounds(x, y, button.PreferredWidth, rowHeight);
                    y += rowHeight;
                }
                else
                {
                    button.SetBounds(x, top, button.PreferredWidth, bottom - top);
                    x += button.PreferredWidth + 2;
                }
            }
            int wanted = Math.Max(x + columnWidth + 3, TextRenderer.MeasureText(Text, caption.Font).Width + (launcherVisible ? 24 : 8));
            if (Width != wanted)
            {
                Width = wanted;
            }
        }

        private void Rebuild()
        {
            foreach (ItemButton old in buttons)
            {
                old.Item.Views.Remove(old);
                old.Dispose();
            }
            buttons.Clear();
            ItemViews.Flatten(Items, null, delegate(BaseItem item, BaseItem container)
            {
                ItemButton button = new ItemButton(item, container, container != null);
                buttons.Add(button);
                Controls.Add(button);
            });
            PerformLayout();
        }
    }

    /// <summary>A tool or status bar; its Items show as tool strip buttons.</summary>
    public class Bar : ToolStrip
    {
        public Bar()
        {
            Items = new SubItemsCollection(Rebuild);
            GripStyle = ToolStripGripStyle.Hidden;
        }

        public new SubItemsCollection Items { get; }

        private void Rebuild()
        {
            ItemViews.FillStrip(this, Items);
        }
    }

    /// <summary>Hidden; SetContextMenuEx makes an item's sub-items a control's right-click menu.</summary>
    public class ContextMenuBar : Bar
    {
        public ContextMenuBar()
        {
            Visible = false;
        }

        public void SetContextMenuEx(Control control, BaseItem item)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Opening += delegate(object sender, CancelEventArgs e)
            {
                menu.Items.Clear();
                ItemViews.FillMenu(menu.Items, item.SubItems);
                e.Cancel = menu.Items.Count == 0;
            };
            control.ContextMenuStrip = menu;
        }
    }
}
