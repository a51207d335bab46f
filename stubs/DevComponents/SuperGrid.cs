// Stand-in for the SuperGrid of the commercial DevComponents DotNetBar suite: a DataGridView whose
// PrimaryGrid keeps GridColumn/GridRow objects and mirrors them into the visible columns and rows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Tbool
    {
        True
    }

    public class CellVisualStyle
    {
        /// <summary>Kept only: the cell shows its text alone.</summary>
        public Image Image { get; set; }

        /// <summary>
        /// AllowWrap only keeps its value: cell text here never wraps, whereas SuperGrid wraps the
        /// cell text when the value is True.
        /// </summary>
        public Tbool AllowWrap { get; set; }
    }

    public class CellVisualStyles
    {
        public CellVisualStyle Default { get; } = new CellVisualStyle();
    }

    public class DefaultVisualStyles
    {
        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();
    }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnAutoSizeMode
    {
        AllCells
    }

    public enum ColumnHeaderClickBehavior
    {
        None
    }

    public enum RelativeSelection
    {
        NotSet
    }

    public enum SelectionGranularity
    {
        Row
    }

    public enum TabSelection
    {
        CellSameRow
    }

    /// <summary>Named as a column's editor type; cells are read-only text here.</summary>
    public class GridLabelXEditControl : LabelX
    {
    }

    public class FilterExprColors
    {
        public Color SysFunction { get; set; }
    }

    public abstract class GridElement
    {
    }

    public class GridCaption
    {
        /// <summary>
        /// Text only keeps its value in this stub, whereas SuperGrid shows the caption text above
        /// the grid panel.
        /// </summary>
        public string Text { get; set; }
    }

    public class GridColumnHeader
    {
        private readonly SuperGridControl grid;

        internal GridColumnHeader(SuperGridControl grid)
        {
            this.grid = grid;
        }

        public int RowHeight
        {
            get { return grid.ColumnHeadersHeight; }
            set
            {
                if (value > 0)
                {
                    grid.ColumnHeadersHeight = value;
                }
            }
        }
    }

    /// <summary>A column; the header shows HeaderText, or Name when HeaderText is not set.</summary>
    public class GridColumn : GridElement
    {
        internal readonly DataGridViewTextBoxColumn View = new DataGridViewTextBoxColumn();

        private string name;
        private string headerText;
        private ColumnAutoSizeMode autoSizeMode;

        public GridColumn()
        {
            View.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                View.Name = value;
                View.HeaderText = headerText ?? name;
            }
        }

        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; View.HeaderText = headerText ?? name; }
        }

        public int Width
        {
            get { return View.Width; }
            set { View.Width = value; }
        }

        public ColumnAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                View.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Enum.Parse(typeof(DataGridViewAutoSizeColumnMode), value.ToString());
            }
        }

        public Type EditorType { get; set; }
    }

    public class GridCell : GridElement
    {
        private object value;
        internal GridRow Row;

        internal GridCell(object value)
        {
            this.value = value;
        }

        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();

        /// <summary>Setting it updates the visible cell (from any thread).</summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; Row?.ShowCellValue(this); }
        }
    }

    public class GridRow : GridElement
    {
        internal DataGridViewRow View;
        internal SuperGridControl Grid;

        /// <summary>One cell per value, in column order.</summary>
        public GridRow(params object[] values)
        {
            foreach (object value in values ?? new object[0])
            {
                Cells.Add(new GridCell(value) { Row = this });
            }
        }

        public List<GridCell> Cells { get; } = new List<GridCell>();

        internal void ShowCellValue(GridCell cell)
        {
            Grid?.OnUiThread(delegate
            {
                int index = Cells.IndexOf(cell);
                if (View != null && index >= 0 && index < View.Cells.Count)
                {
                    View.Cells[index].Value = cell.Value;
                }
            });
        }
    }

    /// <summary>The rows of a grid panel; adding or removing one shows or drops its visible row.</summary>
    public class GridItemsCollection : Collection<GridElement>
    {
        private readonly SuperGridControl grid;

        internal GridItemsCollection(SuperGridControl grid)
        {
            this.grid = grid;
        }

        protected override void InsertItem(int index, GridElement item)
        {
            base.InsertItem(index, item);
            GridRow row = item as GridRow;
            if (row != null)
            {
                grid.OnUiThread(delegate { grid.ShowRow(row, index); });
            }
        }

        protected override void RemoveItem(int index)
        {
            GridRow row = this[index] as GridRow;
            base.RemoveItem(index);
            if (row != null)
            {
                grid.OnUiThread(delegate { grid.DropRow(row); });
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            grid.OnUiThread(delegate { grid.Rows.Clear(); });
        }
    }

    /// <summary>
    /// Only insertion is mirrored into the DataGridView in this stub. Removing or clearing columns
    /// leaves the visible columns in place, whereas SuperGrid takes them out of view.
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly SuperGridControl grid;

        internal GridColumnCollection(SuperGridControl grid)
        {
            this.grid = grid;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            grid.Columns.Insert(index, item.View);
        }
    }

    public class GridPanel : GridElement
    {
        private readonly SuperGridControl grid;

        internal GridPanel(SuperGridControl grid)
        {
            this.grid = grid;
            Columns = new GridColumnCollection(grid);
            Rows = new GridItemsCollection(grid);
            ColumnHeader = new GridColumnHeader(grid);
        }

        public GridColumnCollection Columns { get; }

        public GridItemsCollection Rows { get; }

        public GridCaption Caption { get; } = new GridCaption();

        public GridColumnHeader ColumnHeader { get; }

        public DefaultVisualStyles DefaultVisualStyles { get; } = new DefaultVisualStyles();

        public ColumnHeaderClickBehavior ColumnHeaderClickBehavior { get; set; }

        /// <summary>
        /// DefaultRowHeight only keeps its value: rows keep DataGridView's own height in this stub,
        /// whereas SuperGrid sizes its rows by this value.
        /// </summary>
        public int DefaultRowHeight { get; set; }

        public bool IndentGroups { get; set; }

        public RelativeSelection InitialSelection { get; set; }

        public bool AllowEdit
        {
            get { return !grid.ReadOnly; }
            set { grid.ReadOnly = !value; }
        }

        public bool ShowRowHeaders
        {
            get { return grid.RowHeadersVisible; }
            set { grid.RowHeadersVisible = value; }
        }

        /// <summary>Kept only: the grid always selects whole rows.</summary>
        public SelectionGranularity SelectionGranularity { get; set; }

        /// <summary>The rows the user has selected, in list order (a copy, safe to remove from).</summary>
        public List<GridElement> GetSelectedRows()
        {
            List<GridElement> selected = new List<GridElement>();
            foreach (GridElement element in Rows)
            {
                GridRow row = element as GridRow;
                if (row != null && row.View != null && row.View.DataGridView == grid && IsSelected(row.View))
                {
                    selected.Add(row);
                }
            }
            return selected;
        }

        private static bool IsSelected(DataGridViewRow view)
        {
            if (view.Selected)
            {
                return true;
            }
            foreach (DataGridViewCell cell in view.Cells)
            {
                if (cell.Selected)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>A read-only, row-selecting DataGridView mirroring PrimaryGrid's Columns and Rows.</summary>
    public class SuperGridControl : DataGridView
    {
        public SuperGridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ReadOnly = true;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            PrimaryGrid = new GridPanel(this);
        }

        public GridPanel PrimaryGrid { get; }

        public FilterExprColors FilterExprColors { get; } = new FilterExprColors();

        public string LicenseKey { get; set; }

        public TabSelection TabSelection { get; set; }

        public bool TouchEnabled { get; set; }

        internal void OnUiThread(MethodInvoker action)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        internal void ShowRow(GridRow row, int index)
        {
            if (ColumnCount == 0)
            {
                return;
            }
            // Inserted with its values, so that columns sized to their cells fit them.
            object[] values = new object[Math.Min(ColumnCount, row.Cells.Count)];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = row.Cells[i].Value;
            }
            index = Math.Min(index, Rows.Count);
            Rows.Insert(index, values);
            row.View = Rows[index];
            row.Grid = this;
        }

        internal void DropRow(GridRow row)
        {
            if (row.View != null && row.View.DataGridView == this)
            {
                Rows.Remove(row.View);
            }
            row.View = null;
            row.Grid = null;
        }
    }
}
