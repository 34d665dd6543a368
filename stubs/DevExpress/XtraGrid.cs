// Stand-in for DevExpress (DevExpress.XtraGrid and its .Views.Base, .Views.Grid, .Views.Grid.ViewInfo,
// .Columns namespaces), written from the callers in this program. The GridControl is a read-only
// DataGridView; its GridView fills the rows from the DataSource list through the designer's columns
// (FieldName, Caption, VisibleIndex, Width) and raises the DevExpress drawing and mouse events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Column and view settings are copied into the DataGridView only when BuildColumns runs, which
    /// happens at EndInit or on a LoadRows that has not built the columns yet. Changing a column's
    /// Caption, Width or Visible afterwards does not reach the grid, whereas DevExpress applies
    /// such changes at once.
    /// </summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        object dataSource;

        public GridControl()
        {
            // The grid is always read-only here. OptionsBehavior.Editable and
            // OptionsColumn.AllowEdit are never read, although in DevExpress both default to
            // allowing edits.
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ShowCellToolTips = false;
            BackgroundColor = SystemColors.Window;
        }

        BaseView mainView;

        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null && value.GridControl == null) value.GridControl = this; }
        }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public ToolTipController ToolTipController { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>The list (IList or IListSource) whose items are the rows.</summary>
        public new object DataSource
        {
            get => dataSource;
            set { dataSource = value; RefreshDataSource(); }
        }

        /// <summary>Reads the rows again from the same DataSource list.</summary>
        public void RefreshDataSource() => (MainView as GridView)?.LoadRows();

        public BaseView GetViewAt(Point point) => ClientRectangle.Contains(point) ? MainView : null;

        public void BeginInit() { }
        public void EndInit() => (MainView as GridView)?.BuildColumns();

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); MainView?.RaiseMouse(0, e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); MainView?.RaiseMouse(1, e); }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MainView?.RaiseMouse(2, e);
            ToolTipController?.ProcessMouseMove(this, e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ToolTipController?.ProcessMouseLeave(this);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (!e.Handled && e.RowIndex >= 0 && e.ColumnIndex >= 0) (MainView as GridView)?.PaintCell(e);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        /// <summary>Mouse events of the grid, raised with the view as sender, in grid client coordinates.</summary>
        public event MouseEventHandler MouseDown, MouseUp, MouseMove;

        internal void RaiseMouse(int kind, MouseEventArgs e) =>
            (kind == 0 ? MouseDown : kind == 1 ? MouseUp : MouseMove)?.Invoke(this, e);

        public void BeginInit() { }
        public void EndInit() { }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column;
        }
        public GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        /// <summary>True when the handler has drawn the cell itself.</summary>
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public bool AutoPopulateColumns { get; set; } = true;
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        /// <summary>
        /// ShowGroupPanel, EnableAppearanceFocusedCell and EnableAppearanceHideSelection are never
        /// read, so no group panel appears, though DevExpress shows one by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }

    /// <summary>Row handles are the grid's row indexes (int.MinValue = none); each row remembers its list index.</summary>
    public class GridView : BaseView
    {
        bool built;

        public GridView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowStyleEventHandler RowStyle;

        public int FocusedRowHandle
        {
            get
            {
                DataGridView g = GridControl;
                if (g == null || g.Rows.Count == 0) return int.MinValue;
                return g.CurrentCell != null ? g.CurrentCell.RowIndex : 0;
            }
            set
            {
                DataGridView g = GridControl;
                DataGridViewColumn c = g?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Visible);
                if (c != null && value >= 0 && value < g.Rows.Count) g.CurrentCell = g[c.Index, value];
            }
        }

        bool IsRow(int rowHandle) => GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count;

        public int GetDataSourceRowIndex(int rowHandle) => IsRow(rowHandle) ? (int)GridControl.Rows[rowHandle].Tag : -1;

        public void RefreshData() => LoadRows();

        public void InvalidateRowCell(int rowHandle, GridColumn column)
        {
            if (IsRow(rowHandle) && column?.GridColumnOf != null) GridControl.InvalidateCell(column.GridColumnOf.Index, rowHandle);
        }

        public GridHitInfo CalcHitInfo(Point point) => CalcHitInfo(point.X, point.Y);

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            var info = new GridHitInfo();
            if (GridControl == null) return info;
            DataGridView.HitTestInfo h = GridControl.HitTest(x, y);
            if (h.ColumnIndex >= 0) info.Column = (GridColumn)GridControl.Columns[h.ColumnIndex].Tag;
            // Row headers and the top-left corner leave HitTest at None, where DevExpress reports
            // kinds such as RowIndicator. Space outside any cell or header becomes EmptyRow.
            if (h.Type == DataGridViewHitTestType.Cell)
            {
                info.HitTest = GridHitTest.RowCell;
                info.RowHandle = h.RowIndex;
            }
            else if (h.Type == DataGridViewHitTestType.ColumnHeader) info.HitTest = GridHitTest.Column;
            else if (h.Type == DataGridViewHitTestType.None) info.HitTest = GridHitTest.EmptyRow;
            return info;
        }

        public GridViewInfo GetViewInfo() => new GridViewInfo(this);

        internal Rectangle GetCellBounds(int rowHandle, GridColumn column) =>
            IsRow(rowHandle) && column?.GridColumnOf != null
                ? GridControl.GetCellDisplayRectangle(column.GridColumnOf.Index, rowHandle, false) : Rectangle.Empty;

        /// <summary>Makes the grid's columns from the designer's: visible ones in VisibleIndex order.</summary>
        internal void BuildColumns()
        {
            DataGridView g = GridControl;
            if (g == null) return;
            built = true;
            g.Columns.Clear();
            g.RowHeadersVisible = OptionsView.ShowIndicator;
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            g.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            if (!OptionsSelection.EnableAppearanceFocusedRow)
            {
                g.DefaultCellStyle.SelectionBackColor = g.DefaultCellStyle.BackColor;
                g.DefaultCellStyle.SelectionForeColor = g.DefaultCellStyle.ForeColor;
            }
            foreach (GridColumn c in Columns.OrderBy(c => c.Visible ? c.VisibleIndex : int.MaxValue))
            {
                var dc = new DataGridViewTextBoxColumn
                {
                    HeaderText = c.Caption,
                    Width = c.Width,
                    Visible = c.Visible,
                    Tag = c,
                    SortMode = string.IsNullOrEmpty(c.FieldName) ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic,
                };
                if (c.OptionsColumn.FixedWidth) dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                if (c.DisplayFormat.FormatType != FormatType.None) dc.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                // Of the column editors, only a memo editor has an effect here, and only with
                // RowAutoHeight, where it wraps the text. A picture editor's cells are still text
                // cells rather than drawn images as in DevExpress.
                if (OptionsView.RowAutoHeight && c.ColumnEdit is RepositoryItemMemoEdit) dc.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                HorzAlignment ha = c.AppearanceCell.TextOptions.HAlignment;
                if (ha == HorzAlignment.Center) dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                else if (ha == HorzAlignment.Far) dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                c.GridColumnOf = dc;
                g.Columns.Add(dc);
            }
        }

        /// <summary>Fills the rows from the DataSource list, keeping the focused row, sort order and scroll position.</summary>
        internal void LoadRows()
        {
            DataGridView g = GridControl;
            if (g == null) return;
            IList list = GridControl.DataSource as IList ?? (GridControl.DataSource as IListSource)?.GetList();
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && list != null && list.Count > 0)
            {
                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(list[0]))
                    Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = Columns.Count });
                built = false;
            }
            if (!built) BuildColumns();
            int focused = g.CurrentCell?.RowIndex ?? -1, top = g.FirstDisplayedScrollingRowIndex;
            DataGridViewColumn sorted = g.SortedColumn;
            SortOrder order = g.SortOrder;
            g.Rows.Clear();
            for (int i = 0; list != null && i < list.Count; i++)
            {
                object item = list[i];
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(item);
                var values = new object[g.Columns.Count];
                foreach (DataGridViewColumn dc in g.Columns)
                {
                    string field = ((GridColumn)dc.Tag).FieldName;
                    if (!string.IsNullOrEmpty(field)) values[dc.Index] = props[field]?.GetValue(item);
                }
                g.Rows[g.Rows.Add(values)].Tag = i;
            }
            if (sorted != null && order != SortOrder.None)
                g.Sort(sorted, order == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
            if (g.Rows.Count == 0) return;
            if (OptionsView.RowAutoHeight) g.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
            if (focused >= 0) FocusedRowHandle = Math.Min(focused, g.Rows.Count - 1);
            if (top >= 0) g.FirstDisplayedScrollingRowIndex = Math.Min(top, g.Rows.Count - 1);
        }

        /// <summary>Raises RowStyle and CustomDrawCell for a data cell and paints it unless the handler did.</summary>
        internal void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            var column = (GridColumn)GridControl.Columns[e.ColumnIndex].Tag;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            AppearanceObject a = column.AppearanceCell.Clone();
            a.Font = e.CellStyle.Font;
            a.ForeColor = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            a.BackColor = selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
            // RowStyle is raised once for every painted cell rather than once per row. Each call
            // starts from a fresh copy of the column's AppearanceCell, so a handler's changes last
            // only for that cell.
            RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, a));
            var args = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.CellBounds, a, e.RowIndex, column);
            CustomDrawCell?.Invoke(this, args);
            if (!args.Handled)
            {
                e.CellStyle.Font = a.Font;
                if (selected) { e.CellStyle.SelectionForeColor = a.ForeColor; e.CellStyle.SelectionBackColor = a.BackColor; }
                else { e.CellStyle.ForeColor = a.ForeColor; e.CellStyle.BackColor = a.BackColor; }
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            }
            e.Handled = true;
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }

        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, RowCell, Column, EmptyRow }

    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public int RowHandle { get; internal set; } = int.MinValue;
        public GridColumn Column { get; internal set; }
    }

    public class GridCellInfo
    {
        internal GridCellInfo(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; }
    }

    public class GridViewInfo
    {
        readonly GridView view;
        internal GridViewInfo(GridView view) { this.view = view; }

        /// <summary>The cell's bounds in grid client coordinates (empty for a row that does not exist).</summary>
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column) => new GridCellInfo(view.GetCellBounds(rowHandle, column));
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public class GridColumn : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public int Width { get; set; } = 75;
        /// <summary>Place among the visible columns; -1 = hidden.</summary>
        public int VisibleIndex { get; set; } = -1;
        public bool Visible
        {
            get => VisibleIndex >= 0;
            set { if (value != Visible) VisibleIndex = value ? (View?.Columns.Count ?? 0) : -1; }
        }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public RepositoryItem ColumnEdit { get; set; }

        public GridView View { get; internal set; }
        /// <summary>Position in the view's Columns (the designer's AddRange order).</summary>
        public int AbsoluteIndex => View == null ? -1 : View.Columns.IndexOf(this);

        internal DataGridViewColumn GridColumnOf { get; set; }
    }
}
