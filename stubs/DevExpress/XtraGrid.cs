// Stand-in for DevExpress.XtraGrid: GridControl is a DataGridView that shows the rows of a list
// data source through its GridView. The view puts in the grid, as unbound rows, each list item
// that passes the column filters (CriteriaOperator) and its RowFiltering handlers; a row handle
// is the grid row index and the row object is kept in the row's Tag. Cell colours come from the
// view's RowObjectCustomDraw and RowCellStyle handlers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        private object dataSource;
        private GridView mainView;

        public GridControl()
        {
            // Cells are never editable here, while a DevExpress grid view allows editing unless
            // OptionsBehavior.Editable is turned off.
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Several rows can be selected here, while a DevExpress grid view selects one row
            // unless OptionsSelection.MultiSelect is set.
            MultiSelect = true;
        }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                // Rows are read again only when the source is set, a filter changes or an update
                // ends; changes inside the list, such as IBindingList events, are not followed
                // here as DevExpress follows them.
                dataSource = value;
                if (mainView != null)
                    mainView.RefreshRows();
            }
        }

        public GridView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                mainView.GridControl = this;
                foreach (GridColumn column in mainView.Columns)
                    if (column.Column.DataGridView == null)
                        Columns.Add(column.Column);
                mainView.RefreshRows();
            }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (mainView != null && e.RowIndex >= 0)
                mainView.FormatCell(e);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum ColumnFilterType
    {
        None
    }

    public class ColumnFilterInfo
    {
        public ColumnFilterInfo(ColumnFilterType type, object value, string filterString)
        {
        }

        public ColumnFilterInfo(CriteriaOperator filterCriteria)
        {
            FilterCriteria = filterCriteria;
        }

        internal CriteriaOperator FilterCriteria { get; private set; }
    }

    // A text column of the grid; a VisibleIndex below 0 hides it.
    public class GridColumn
    {
        internal readonly DataGridViewTextBoxColumn Column = new DataGridViewTextBoxColumn();
        private ColumnFilterInfo filterInfo;
        private int visibleIndex;

        public GridColumn()
        {
            // Header clicks never sort here, whereas DevExpress sorts a column on a header click
            // unless the view's options forbid it.
            Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        internal GridView View { get; set; }

        public string Caption
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }

        public string FieldName { get; set; }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            // Only shows or hides the column; unlike DevExpress, the value does not move it to
            // that place among the visible columns.
            set { visibleIndex = value; Column.Visible = value >= 0; }
        }

        public ColumnFilterInfo FilterInfo
        {
            get { return filterInfo; }
            set
            {
                filterInfo = value;
                if (View != null)
                    View.RefreshRows();
            }
        }

        public void BestFit()
        {
            if (Column.DataGridView != null)
                Column.DataGridView.AutoResizeColumn(Column.Index, DataGridViewAutoSizeColumnMode.AllCells);
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            if (view.GridControl != null)
                view.GridControl.Columns.Add(item.Column);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    // Asks whether the list row ListSourceRow is shown; a handler that sets Handled decides by Visible.
    public class RowFilterEventArgs : EventArgs
    {
        internal RowFilterEventArgs(int listSourceRow, bool visible)
        {
            ListSourceRow = listSourceRow;
            Visible = visible;
        }

        public int ListSourceRow { get; private set; }

        public bool Visible { get; set; }

        public bool Handled { get; set; }
    }

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        internal RowObjectCustomDrawEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum RowVisibleState
    {
        Hidden,
        Visible,
        Partially
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public class GridView
    {
        private int updateLevel;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public event EventHandler<RowFilterEventArgs> RowFiltering;

        public event EventHandler<RowObjectCustomDrawEventArgs> RowObjectCustomDraw;

        public event EventHandler<RowCellStyleEventArgs> RowCellStyle;

        internal GridControl GridControl { get; set; }

        public GridColumnCollection Columns { get; private set; }

        public object DataSource
        {
            get { return GridControl == null ? null : GridControl.DataSource; }
        }

        public int RowCount
        {
            get { return GridControl.Rows.Count; }
        }

        public int SelectedRowsCount
        {
            get { return GridControl.SelectedRows.Count; }
        }

        public int FocusedRowHandle
        {
            get { return GridControl.CurrentCell == null ? -1 : GridControl.CurrentCell.RowIndex; }
            set
            {
                if (value < 0 || value >= RowCount)
                    return;
                foreach (DataGridViewColumn column in GridControl.Columns)
                {
                    if (column.Visible)
                    {
                        GridControl.CurrentCell = GridControl.Rows[value].Cells[column.Index];
                        return;
                    }
                }
            }
        }

        // The first row shown; a value out of range is brought into it.
        public int TopRowIndex
        {
            get { return GridControl.FirstDisplayedScrollingRowIndex; }
            set
            {
                if (RowCount != 0)
                    GridControl.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(value, RowCount - 1));
            }
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount ? GridControl.Rows[rowHandle].Tag : null;
        }

        public bool IsRowSelected(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount && GridControl.Rows[rowHandle].Selected;
        }

        public int[] GetSelectedRows()
        {
            List<int> rows = new List<int>();
            foreach (DataGridViewRow row in GridControl.SelectedRows)
                rows.Add(row.Index);
            rows.Sort();
            return rows.ToArray();
        }

        public void SelectAll()
        {
            GridControl.SelectAll();
        }

        public void MoveLastVisible()
        {
            FocusedRowHandle = RowCount - 1;
        }

        public RowVisibleState IsRowVisible(int rowHandle)
        {
            int top = GridControl.FirstDisplayedScrollingRowIndex;
            if (top < 0 || rowHandle < top || rowHandle >= RowCount)
                return RowVisibleState.Hidden;
            if (rowHandle < top + GridControl.DisplayedRowCount(false))
                return RowVisibleState.Visible;
            if (rowHandle < top + GridControl.DisplayedRowCount(true))
                return RowVisibleState.Partially;
            return RowVisibleState.Hidden;
        }

        public void BeginDataUpdate()
        {
            updateLevel++;
        }

        public void EndDataUpdate()
        {
            updateLevel--;
            RefreshRows();
        }

        // Puts the rows that pass the filters in the grid again, keeping focus, selection and scroll.
        internal void RefreshRows()
        {
            GridControl grid = GridControl;
            if (grid == null || updateLevel > 0)
                return;

            object focused = GetRow(FocusedRowHandle);
            int top = TopRowIndex;
            HashSet<object> selected = new HashSet<object>();
            foreach (int handle in GetSelectedRows())
                selected.Add(GetRow(handle));

            grid.Rows.Clear();
            // Only an IList source shows rows; a DataTable or other IListSource leaves the grid
            // empty here, while DevExpress binds to it.
            IList list = grid.DataSource as IList;
            if (list == null || grid.ColumnCount == 0)
                return;

            for (int i = 0; i < list.Count; i++)
            {
                object item = list[i];
                if (!IsShown(i, item))
                    continue;
                object[] values = new object[grid.ColumnCount];
                foreach (GridColumn column in Columns)
                    values[column.Column.Index] = DataFields.GetValue(item, column.FieldName);
                grid.Rows[grid.Rows.Add(values)].Tag = item;
            }

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Tag == focused)
                {
                    FocusedRowHandle = row.Index;
                    break;
                }
            }
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                row.Selected = selected.Contains(row.Tag);
            TopRowIndex = top;
        }

        private bool IsShown(int listSourceRow, object item)
        {
            bool visible = true;
            foreach (GridColumn column in Columns)
            {
                CriteriaOperator criteria = column.FilterInfo == null ? null : column.FilterInfo.FilterCriteria;
                if (criteria != null && !criteria.Fit(item))
                    visible = false;
            }
            if (RowFiltering == null)
                return visible;
            RowFilterEventArgs e = new RowFilterEventArgs(listSourceRow, visible);
            RowFiltering(this, e);
            return e.Handled ? e.Visible : visible;
        }

        // The row's colour, then the cell's (which wins when set); selected rows take it as selection colour.
        internal void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            AppearanceObject row = new AppearanceObject();
            AppearanceObject cell = new AppearanceObject();
            RowObjectCustomDraw?.Invoke(this, new RowObjectCustomDrawEventArgs(e.RowIndex, row));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, cell));
            // Only ForeColor is used; back colour, font and other settings the handlers make are
            // dropped, whereas DevExpress applies them.
            Color color = cell.ForeColor.IsEmpty ? row.ForeColor : cell.ForeColor;
            if (color.IsEmpty)
                return;
            if (IsRowSelected(e.RowIndex))
                e.CellStyle.SelectionForeColor = color;
            else
                e.CellStyle.ForeColor = color;
        }
    }
}
