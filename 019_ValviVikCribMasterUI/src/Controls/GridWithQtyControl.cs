/*
 * A grid control that lists entity rows next to an editable unbound quantity column, keeping each
 * quantity in a dictionary keyed by row object instead of in the data source. Outside design mode,
 * PrebindControls resolves the entity type, builds columns and asks GetDataEvent subscribers for
 * data. An IListServer result switches the grid to server mode and turns off the quantity footer
 * sum. SetColumns rebuilds the columns whenever the view raises ResetColumns. A double-click
 * computes a new quantity and writes it through SetRowCellValue, which reaches the unbound-column
 * handler, updates the cache and raises OnQuantityChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class GridWithQtyControl : DelayedBindingControl
    {
        public GridWithQtyControl()
        {
            InitializeComponent();
            // Quantities can't go negative in the editor; zero counts as no quantity, because the
            // unbound handler drops the cache entry for it.
            repositoryItemSpinEdit1.MinValue = 0;
            repositoryItemSpinEdit1.MaxValue = int.MaxValue;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WxGrid GridControl
        {
            get { return wxGrid1; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridColumn QuantityColumn
        {
            get { return gridColumn1; }
        }

        public string ColumnProfileKey
        {
            get { return wxGridView1.ColumnProfileKey; }
            set { wxGridView1.ColumnProfileKey = value; }
        }

        public event EventHandler OnQuantityChanged;

        /// <summary>
        /// Columns need the entity type, so the type is resolved and the columns are set before the
        /// data source is loaded. Without an entity type name, only the data load runs.
        /// </summary>
        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                if (!string.IsNullOrEmpty(_entityTypeName))
                {
                    EntityType = Csla.WORMapper.DataHelper.Global.GetEntityType(_entityTypeName);
                    wxGridView1.EntityType = EntityType;
                    SetColumns();
                }
                ReloadDataSource();
                wxGridView1.ResetColumns += new WxGridView.GridViewEventHandler(wxGridView1_ResetColumns);
            }
        }

        /// <summary>
        /// The data source is replaced only when a subscriber sets Handled; otherwise the grid
        /// keeps whatever it showed before. Once this method sets ServerMode, it never clears it.
        /// </summary>
        public void ReloadDataSource()
        {
            if (GetDataEvent != null)
            {
                GetDataEventArgs args  = new GetDataEventArgs();
                GetDataEvent(this, args);
                if (args.Handled)
                {
                    if (args.DataSource is IListServer)
                    {
                        wxGrid1.ServerMode = true;

                        DisableSummary();
                    }
                    wxGrid1.DataSource = args.DataSource;
                }
            }
        }

        /// <summary>
        /// Turns off both the quantity sum and the footer that would display it.
        /// </summary>
        public void DisableSummary()
        {
            QuantityColumn.SummaryItem.SummaryType = SummaryItemType.None;
            wxGridView1.OptionsView.ShowFooter = false;
        }

        public event EventHandler OnSetColumns;

        private void wxGridView1_ResetColumns(object sender, EventArgs e)
        {
            SetColumns();
        }

        /// <summary>
        /// Left empty, so binding-source updates change nothing here; data arrives only through
        /// GetDataEvent.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
        }

        /// <summary>
        /// GridViewManager rebuilds the column set, which can drop the quantity column, so it is
        /// inserted again if missing. Every other column is made read-only, leaving quantity as the
        /// only editable cell. EndUpdate sits in finally so the view resumes painting even if the
        /// rebuild throws. OnSetColumns is raised inside the update, so subscribers' column changes
        /// land in the same batch.
        /// </summary>
        public void SetColumns()
        {
            try
            {
                wxGridView1.BeginUpdate();
                GridViewManager.SetColumns(wxGridView1);
                if (!wxGridView1.Columns.Contains(gridColumn1))
                {
                    wxGridView1.InsertColumn(gridColumn1, 1);
                }

                foreach (DevExpress.XtraGrid.Columns.GridColumn col in wxGridView1.Columns)
                {
                    if (col != gridColumn1)
                        col.OptionsColumn.ReadOnly = true;
                }
                if (OnSetColumns != null)
                    OnSetColumns(this, EventArgs.Empty);
            }
            finally
            {
                wxGridView1.EndUpdate();
            }
        }

        private string _entityTypeName;
        public string EntityTypeName
        {
            get { return _entityTypeName; }
            set { _entityTypeName = value; }
        }
        private Type _entityType;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type EntityType
        {
            get { return _entityType; }
            set { _entityType = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit QuantitySpinEdit
        {
            get
            {
                return repositoryItemSpinEdit1;
            }
        }

        public event GetDataEventHandler GetDataEvent;

        /// <summary>
        /// Created on first read of ValueCache. Each entry maps a row object to its entered
        /// quantity; rows with zero or null quantity have no entry.
        /// </summary>
        private Dictionary<object, int> _valueCache = null;

        /// <summary>
        /// Hashes by ToString but compares with Equals, so two objects that Equals treats as equal
        /// must also give the same ToString. GetHashCode needs a non-null object.
        /// </summary>
        public class ToStringEqualityComparer : IEqualityComparer<object>
        {
            #region IEqualityComparer<object> Members

            bool IEqualityComparer<object>.Equals(object x, object y)
            {
                if (x == null) return y == null;
                return x.Equals(y);
            }

            int IEqualityComparer<object>.GetHashCode(object obj)
            {
                return obj.ToString().GetHashCode();
            }

            #endregion
        }

        /// <summary>
        /// Never returns null: setting null makes the next read create an empty dictionary.
        /// Assigning a dictionary replaces every stored quantity at once.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<object, int> ValueCache
        {
            get
            {
                if (_valueCache == null)
                    _valueCache = new Dictionary<object, int>();
                return _valueCache;
            }
            set { _valueCache = value; }
        }

        /// <summary>
        /// Only the quantity column is served here. A write updates the cache and raises
        /// OnQuantityChanged, even when the quantity is cleared. A read fills the cell only for
        /// rows that have a cache entry.
        /// </summary>
        private void wxGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == gridColumn1)
            {
                if (e.IsSetData)
                {
                    object rowObject = e.Row;

                    // Setting null or 0 removes the row's entry, so the cache holds only nonzero
                    // quantities.
                    if (e.Value == null || (int)e.Value == 0)
                    {
                        ValueCache.Remove(rowObject);
                    }
                    else
                    {
                        ValueCache[rowObject] = (int)e.Value;
                    }

                    if (OnQuantityChanged != null)
                        OnQuantityChanged(this, EventArgs.Empty);
                }
                else if (e.IsGetData)
                {
                    object rowObject = e.Row;

                    int value;

                    // When the row has no entry, e.Value is left as the grid supplied it, so the
                    // cell can show no text; RowStyle relies on that to pick which rows to tint.
                    if (ValueCache.TryGetValue(rowObject, out value))
                    {
                        e.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Tints every data row whose quantity cell shows any text, which marks the rows that have
        /// a quantity. Negative handles, such as group rows, are skipped. The column is looked up
        /// by field name, which matches gridColumn1's FieldName.
        /// </summary>
        private void wxGridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.RowHandle >= 0)
            {
                GridColumn errorColumn = view.Columns["UnboundQuantity"];
                if (errorColumn != null)
                {
                    if (!string.IsNullOrEmpty(view.GetRowCellDisplayText(e.RowHandle, errorColumn)))
                    {
                        e.Appearance.BackColor = Color.Salmon;
                        e.Appearance.BackColor2 = Color.SeaShell;
                    }
                }
            }
        }

        private void wxGridView1_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
        }

        /// <summary>
        /// In server mode, reports the quantity column's total summary as present.
        /// </summary>
        private void wxGridView1_CustomSummaryExists(object sender, CustomSummaryExistEventArgs e)
        {
            if (wxGrid1.ServerMode && e.IsTotalSummary && e.Item == QuantityColumn.SummaryItem)
                e.Exists = true;
        }

        /// <summary>
        /// Any assignment to CurrentValue sets Handled, even when the value is unchanged, and that
        /// replaces the default +1. For example, with a current value of 3, a handler that assigns
        /// 10 yields 10, and a handler that assigns nothing yields 4.
        /// </summary>
        public class DoubleClickIncrementArgs : EventArgs
        {
            private int _CurrentValue;

            public DoubleClickIncrementArgs(int nRowHandle, int nCurrentValue)
            {
                RowHandle = nRowHandle;
                CurrentValue = nCurrentValue;
                Handled = false;
            }
            public bool Handled { get; protected set; }
            public int RowHandle { get; protected set; }
            public int CurrentValue 
            { 
                get
                {
                    return _CurrentValue;
                }
                set
                {
                    _CurrentValue = value;
                    Handled = true;
                }
            }
        }

        public delegate void DoubleClickIncrementEventHandler(object sender, DoubleClickIncrementArgs args);
        
        public event DoubleClickIncrementEventHandler DoubleClickIncrementEvent;

        /// <summary>
        /// The mouse position is converted from screen to grid coordinates before hit-testing, so
        /// only double-clicks on a valid row take effect. A cell with no int value counts as 0, so
        /// the first double-click on an empty row gives 1.
        /// </summary>
        private void wxGridView1_DoubleClick(object sender, EventArgs e)
        {
            Point pt = wxGridView1.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = wxGridView1.CalcHitInfo(pt);

            if (info.InRow && !info.InGroupPanel && info.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                int nCurrentValue = 0;
                // check the current value
                object currentValue = wxGridView1.GetRowCellValue(info.RowHandle, QuantityColumn);
                if (currentValue is int)
                {
                    nCurrentValue = (int)currentValue;
                }

                if (DoubleClickIncrementEvent != null)
                {
                    DoubleClickIncrementArgs args = new DoubleClickIncrementArgs(info.RowHandle, nCurrentValue);
                    DoubleClickIncrementEvent(this, args );
                    if (args.Handled)
                    {
                        nCurrentValue = args.CurrentValue;
                    }
                    else
                    {
                        nCurrentValue++;
                    }
                }
                else
                {
                    // this is the default action taken when this event is not handled
                    nCurrentValue++;
                }

                // now store the new value in the row
                wxGridView1.SetRowCellValue(info.RowHandle, QuantityColumn, nCurrentValue);
            }
        }
    }
}
