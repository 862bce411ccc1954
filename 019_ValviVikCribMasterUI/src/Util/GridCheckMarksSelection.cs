using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// Adds an unbound check-mark column to a grid view and keeps the list of ticked row objects.
    /// Each tick is announced first through SelectionChanging (which may cancel it) and then
    /// through SelectionChanged. Clicking the column header ticks or unticks every row.
    /// </summary>
    public class GridCheckMarksSelection
    {
        public const string CheckMarkFieldName = "CheckMarkSelection";

        public enum SelectionType
        {
            Select,
            Deselect,
            SelectAll,
            DeselectAll
        }

        public class CheckEventArgs : EventArgs
        {
            public CheckEventArgs(SelectionType type, object target)
            {
                Type = type;
                Target = target;
            }

            public SelectionType Type { get; private set; }

            /// <summary>
            /// The row object for Select and Deselect, the rows concerned for SelectAll and DeselectAll.
            /// </summary>
            public object Target { get; private set; }
        }

        public class SelectionChangingEventArgs : CheckEventArgs
        {
            public SelectionChangingEventArgs(SelectionType type, object target) : base(type, target) { }

            public bool Cancel { get; set; }
        }

        public delegate void CheckEventHandler(object sender, CheckEventArgs e);

        public delegate void SelectChangingEventHandler(object sender, SelectionChangingEventArgs e);

        public event CheckEventHandler SelectionChanged;

        public event SelectChangingEventHandler SelectionChanging;

        private GridView _view;
        private ArrayList _selection = new ArrayList();
        private GridColumn _column;
        private RepositoryItemCheckEdit _edit;
        private bool _enableCheckBoxes = true;

        public GridCheckMarksSelection()
        {
            EnableHeaderSelectAll = true;
        }

        public GridCheckMarksSelection(GridView view) : this()
        {
            View = view;
        }

        public GridView View
        {
            get { return _view; }
            set
            {
                if (_view == value)
                {
                    // The same view again (its columns were rebuilt): the check column goes back in.
                    InitCheckMarkColumn(_view);
                    return;
                }
                Detach();
                _view = value;
                Attach();
            }
        }

        public GridColumn CheckMarkColumn
        {
            get { return _column; }
        }

        /// <summary>
        /// The ticked row objects, in the order they were ticked.
        /// </summary>
        public ArrayList Selection
        {
            get { return _selection; }
            set { _selection = value ?? new ArrayList(); }
        }

        public int SelectedCount
        {
            get { return _selection.Count; }
        }

        public bool EnableCheckBoxes
        {
            get { return _enableCheckBoxes; }
            set
            {
                _enableCheckBoxes = value;
                if (_column != null)
                {
                    _column.Visible = value;
                }
            }
        }

        public bool EnableHeaderSelectAll { get; set; }

        /// <summary>
        /// When set, SelectAll ticks only the rows that pass the view's filter.
        /// </summary>
        public bool EnableFilteredSelectAll { get; set; }

        public static GridColumn FindCheckColumn(GridView view)
        {
            return view == null ? null : view.Columns.ColumnByFieldName(CheckMarkFieldName);
        }

        /// <summary>
        /// Puts the check column back into the view (as the first column) when it was cleared.
        /// </summary>
        public void InitCheckMarkColumn(GridView view)
        {
            if (view == null)
            {
                return;
            }
            if (_edit == null)
            {
                _edit = new RepositoryItemCheckEdit();
            }
            GridColumn column = FindCheckColumn(view);
            if (column == null)
            {
                column = view.Columns.Insert(0);
                column.FieldName = CheckMarkFieldName;
                column.Caption = "Mark";
                column.UnboundType = UnboundColumnType.Boolean;
                column.Width = 30;
                column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                column.ColumnEdit = _edit;
            }
            column.VisibleIndex = 0;
            column.Visible = _enableCheckBoxes;
            _column = column;
        }

        private void Attach()
        {
            if (_view == null)
            {
                return;
            }
            InitCheckMarkColumn(_view);
            _view.CustomUnboundColumnData += View_CustomUnboundColumnData;
            _view.MouseDown += View_MouseDown;
            _view.RowCellClick += View_RowCellClick;
        }

        private void Detach()
        {
            if (_view == null)
            {
                return;
            }
            _view.CustomUnboundColumnData -= View_CustomUnboundColumnData;
            _view.MouseDown -= View_MouseDown;
            _view.RowCellClick -= View_RowCellClick;
            if (_column != null && _column.View == _view)
            {
                _view.Columns.Remove(_column);
            }
            _column = null;
        }

        private void View_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column != _column || _view == null)
            {
                return;
            }
            object row = e.Row;
            if (e.IsGetData)
            {
                e.Value = IsRowSelected(row);
            }
            else
            {
                SelectRow(row, Convert.ToBoolean(e.Value), true);
            }
        }

        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            if (_view == null || e.Button != MouseButtons.Left || !EnableCheckBoxes || !EnableHeaderSelectAll)
            {
                return;
            }
            GridHitInfo info = _view.CalcHitInfo(e.Location);
            if (info.InColumn && info.Column == _column)
            {
                if (SelectedCount == _view.DataRowCount)
                {
                    ClearSelection(true);
                }
                else
                {
                    SelectAll();
                }
            }
        }

        /// <summary>
        /// A click on a row's check cell ticks or unticks that row (unless the column is read-only).
        /// </summary>
        private void View_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column == _column && _column.OptionsColumn.AllowEdit)
            {
                SelectRow(e.RowHandle, !IsRowSelected(e.RowHandle));
            }
        }

        private bool RaiseChanging(SelectionType type, object target)
        {
            if (SelectionChanging == null)
            {
                return true;
            }
            SelectionChangingEventArgs e = new SelectionChangingEventArgs(type, target);
            SelectionChanging(this, e);
            return !e.Cancel;
        }

        private void RaiseChanged(SelectionType type, object target)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new CheckEventArgs(type, target));
            }
        }

        public bool IsRowSelected(int rowHandle)
        {
            return _view != null && IsRowSelected(_view.GetRow(rowHandle));
        }

        public bool IsRowSelected(object row)
        {
            return row != null && _selection.Contains(row);
        }

        public void SelectRow(int rowHandle, bool select)
        {
            if (_view != null)
            {
                SelectRow(_view.GetRow(rowHandle), select, true);
            }
        }

        public void SelectRow(object row, bool select)
        {
            SelectRow(row, select, true);
        }

        public void SelectRow(object row, bool select, bool invalidate)
        {
            if (row == null || IsRowSelected(row) == select)
            {
                return;
            }
            SelectionType type = select ? SelectionType.Select : SelectionType.Deselect;
            if (!RaiseChanging(type, row))
            {
                return;
            }
            if (select)
            {
                _selection.Add(row);
            }
            else
            {
                _selection.Remove(row);
            }
            if (invalidate)
            {
                Invalidate();
            }
            RaiseChanged(type, row);
        }

        public void SelectRows(ICollection rows, bool select)
        {
            if (rows == null)
            {
                return;
            }
            foreach (object row in rows)
            {
                SelectRow(row, select, false);
            }
            Invalidate();
        }

        /// <summary>
        /// Ticks every row of the view (only the filtered rows when EnableFilteredSelectAll is set).
        /// </summary>
        public void SelectAll()
        {
            if (_view == null)
            {
                return;
            }
            ArrayList rows = new ArrayList();
            if (EnableFilteredSelectAll)
            {
                for (int i = 0; i < _view.RowCount; i++)
                {
                    object row = _view.GetRow(i);
                    if (row != null)
                    {
                        rows.Add(row);
                    }
                }
            }
            else
            {
                IList list = ListBindingHelper.GetList(_view.DataSource) as IList;
                if (list != null)
                {
                    rows.AddRange(list);
                }
            }
            if (!RaiseChanging(SelectionType.SelectAll, rows))
            {
                return;
            }
            foreach (object row in rows)
            {
                if (!_selection.Contains(row))
                {
                    _selection.Add(row);
                }
            }
            Invalidate();
            RaiseChanged(SelectionType.SelectAll, rows);
        }

        /// <summary>
        /// Unticks every row without any event, as when a page loads another record.
        /// </summary>
        public void ClearSelection()
        {
            ClearSelection(false);
        }

        /// <summary>
        /// Unticks every row. With bNotify false the ticks are dropped without any event.
        /// </summary>
        public void ClearSelection(bool bNotify)
        {
            ArrayList rows = new ArrayList(_selection);
            if (bNotify && !RaiseChanging(SelectionType.DeselectAll, rows))
            {
                return;
            }
            _selection.Clear();
            Invalidate();
            if (bNotify)
            {
                RaiseChanged(SelectionType.DeselectAll, rows);
            }
        }

        public void Invalidate()
        {
            if (_view != null)
            {
                _view.InvalidateRows();
            }
        }
    }
}
