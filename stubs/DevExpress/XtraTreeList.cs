// Stand-in for DevExpress.XtraTreeList: TreeList is a DataGridView that shows a flat list data
// source as unbound rows, one per list item (a node's Id is its list index), with a column per
// TreeListColumn; a column whose ColumnEdit is a RepositoryItemCheckEdit is a check column.
// Cell edits are written back to the list item and raise CellValueChanged; a check cell changes
// through the CheckEdit that ShowEditor makes for it (ActiveEditor).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType
    {
        None,
        Cell,
        CheckObject
    }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListColumn column, HitInfoType hitInfoType)
        {
            Column = column;
            HitInfoType = hitInfoType;
        }

        public TreeListColumn Column { get; private set; }

        public HitInfoType HitInfoType { get; private set; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        internal CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value)
        {
            Column = column;
            Node = node;
            Value = value;
        }

        public TreeListColumn Column { get; private set; }

        public TreeListNode Node { get; private set; }

        public object Value { get; private set; }
    }

    public class TreeList : DataGridView
    {
        private object dataSource;
        private TreeListColumn focusedColumn;
        private CheckEdit checkEditor;
        private bool filling;

        public TreeList()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Columns = new TreeListColumnCollection();
        }

        public event EventHandler<CellValueChangedEventArgs> CellValueChanged;

        public new object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshDataSource(); }
        }

        public new TreeListColumnCollection Columns { get; private set; }

        public IEnumerable<TreeListNode> Nodes
        {
            get
            {
                for (int i = 0; i < Rows.Count; i++)
                    yield return new TreeListNode(this, i);
            }
        }

        public TreeListNode FocusedNode
        {
            // Each call builds a new TreeListNode, so two reads are never the same object;
            // DevExpress hands back the node object it keeps for the row, so compare nodes by Id
            // here.
            get { return CurrentCell == null ? null : new TreeListNode(this, CurrentCell.RowIndex); }
        }

        public TreeListColumn FocusedColumn
        {
            get { return CurrentCell == null ? focusedColumn : Columns[CurrentCell.ColumnIndex]; }
            set
            {
                focusedColumn = value;
                if (CurrentCell != null)
                    FocusCell(CurrentCell.RowIndex);
            }
        }

        // The CheckEdit of a check cell after ShowEditor, else the grid's editing control.
        public Control ActiveEditor
        {
            get { return checkEditor != null ? checkEditor : EditingControl; }
        }

        internal IList List
        {
            get { return dataSource as IList; }
        }

        // Shows the list again, one row per item; rows are updated in place, so focus stays.
        public void RefreshDataSource()
        {
            EnsureColumns();
            int count = List == null || ColumnCount == 0 ? 0 : List.Count;
            filling = true;
            while (Rows.Count > count)
                Rows.RemoveAt(Rows.Count - 1);
            if (Rows.Count < count)
                Rows.Add(count - Rows.Count);
            for (int row = 0; row < count; row++)
                for (int i = 0; i < Columns.Count; i++)
                    Rows[row].Cells[i].Value = DataFields.GetValue(List[row], Columns[i].FieldName);
            filling = false;
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            HitTestInfo hit = HitTest(point.X, point.Y);
            if (hit.Type != DataGridViewHitTestType.Cell)
                return new TreeListHitInfo(null, HitInfoType.None);
            TreeListColumn column = Columns[hit.ColumnIndex];
            // Any cell of a column with a ColumnEdit is reported as CheckObject here, whereas
            // DevExpress reports such in-place editor cells as Cell and keeps CheckObject for node
            // check boxes.
            return new TreeListHitInfo(column, column.ColumnEdit != null ? HitInfoType.CheckObject : HitInfoType.Cell);
        }

        public void SetFocusedNode(TreeListNode node)
        {
            if (node != null)
                FocusCell(node.Id);
        }

        public TreeListNode MoveLast()
        {
            if (Rows.Count == 0)
                return null;
            FocusCell(Rows.Count - 1);
            return FocusedNode;
        }

        // Opens the focused cell's editor: a CheckEdit for a check cell, else the grid's text editor.
        public void ShowEditor()
        {
            DataGridViewCell cell = CurrentCell;
            if (cell == null)
                return;
            if (Columns[cell.ColumnIndex].ColumnEdit == null)
            {
                BeginEdit(true);
                return;
            }
            // This CheckEdit is never placed on screen; setting its Checked writes the cell at
            // once, whereas DevExpress shows the editor inside the cell and posts the value when
            // editing ends.
            CheckEdit editor = new CheckEdit();
            editor.Checked = cell.Value is bool && (bool)cell.Value;
            editor.CheckedChanged += delegate { cell.Value = editor.Checked; };
            DropCheckEditor();
            checkEditor = editor;
        }

        private void FocusCell(int row)
        {
            int column = focusedColumn != null ? focusedColumn.AbsoluteIndex
                : CurrentCell != null ? CurrentCell.ColumnIndex : 0;
            if (row >= 0 && row < Rows.Count && column < ColumnCount)
                CurrentCell = Rows[row].Cells[column];
        }

        private void DropCheckEditor()
        {
            if (checkEditor != null)
                checkEditor.Dispose();
            checkEditor = null;
        }

        // Grid columns are made when the data is first shown, once ColumnEdit is known.
        private void EnsureColumns()
        {
            // Only columns past the grid's current count are built, so later changes to a column's
            // ColumnEdit, Caption or VisibleIndex never show, while DevExpress applies them at
            // once.
            for (int i = base.Columns.Count; i < Columns.Count; i++)
            {
                TreeListColumn column = Columns[i];
                DataGridViewColumn gridColumn = column.ColumnEdit != null
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gridColumn.HeaderText = column.Caption;
                gridColumn.Visible = column.VisibleIndex >= 0;
                // A check column is read-only, so clicking its box does not toggle it; only the
                // ActiveEditor from ShowEditor does, unlike DevExpress, where the user can click
                // the check editor.
                gridColumn.ReadOnly = column.ColumnEdit != null;
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (column.ColumnEdit == null)
                    gridColumn.DefaultCellStyle.DataSourceNullValue = string.Empty;
                base.Columns.Add(gridColumn);
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            DropCheckEditor();
            base.OnCurrentCellChanged(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (filling || e.RowIndex < 0 || List == null)
                return;
            TreeListColumn column = Columns[e.ColumnIndex];
            object value = Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            DataFields.SetValue(List[e.RowIndex], column.FieldName, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(column, new TreeListNode(this, e.RowIndex), value));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DropCheckEditor();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    // A column shows the list items' FieldName; a VisibleIndex below 0 hides it.
    public class TreeListColumn
    {
        internal TreeListColumnCollection Collection { get; set; }

        public string Caption { get; set; }

        public string FieldName { get; set; }

        public int VisibleIndex { get; set; }

        public RepositoryItemCheckEdit ColumnEdit { get; set; }

        public int AbsoluteIndex
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        internal TreeListColumnCollection()
        {
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            base.InsertItem(index, item);
            item.Collection = this;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    // A row of the TreeList; Id is the index of its item in the list data source.
    public class TreeListNode
    {
        private readonly TreeList treeList;

        internal TreeListNode(TreeList treeList, int id)
        {
            this.treeList = treeList;
            Id = id;
        }

        public int Id { get; private set; }

        // column: a TreeListColumn or a field name.
        public object GetValue(object column)
        {
            TreeListColumn treeListColumn = column as TreeListColumn;
            string field = treeListColumn != null ? treeListColumn.FieldName : column as string;
            return DataFields.GetValue(treeList.List[Id], field);
        }
    }
}
