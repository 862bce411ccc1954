/*
 * Lists bin (STATION) records in a grid with an unbound check column, lets the user tick bins, and
 * on print saves a batch of bin labels for the ticked bins and records the batch id on the shared
 * RangerBO. Ticks live in _checked, keyed by CribBin, rather than in the rows, and the grid reads
 * and writes them through CustomUnboundColumnData. GetStationList caches the list and requeries
 * only when its filter changes. PrebindControls must run first: it ensures a RangerBO exists,
 * wires grid and toolbar events and builds the columns. Toolbar state is driven by raising
 * RangerButtonsControl's enable event, whose handler here cancels while nothing is ticked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using Csla.WORMapper;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.Utils;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    public partial class RptBinLabelControl : DelayedBindingControl, IRptControl
    {
        /// <summary>
        /// When false and no single item key is set, the list is filtered to the current crib; the
        /// All Cribs button flips it.
        /// </summary>
        bool _allCribs;
        RangerButtonsControl _rbc;
        /// <summary>
        /// Cap on how many rows Choose All walks when the grid runs in server mode.
        /// </summary>
        const int MAX_SELECT_SERVERMODE_ROWS = 1000;
        /// <summary>
        /// Filter that produced _STATIONList; GetStationList compares the new filter with it to
        /// decide whether to query again.
        /// </summary>
        SQLFilterBuilder _prevFilter;
        IList<STATION> _STATIONList;

        /// <summary>
        /// Ticked stations keyed by CribBin, so ticking the same bin twice leaves one entry and one
        /// set of labels.
        /// </summary>
        Dictionary<string, STATION> _checked = new Dictionary<string, STATION>();

        public RptBinLabelControl()
        {
            this.InitializeComponent();
            this.wxGridView1.ColumnProfileKey = "RANGER-BINLABEL";
        }

        protected override void PrebindControls()
        {
            if(rangerBaseControl1.GetRangerBO() == null)
            {
                // Without a RangerBO, GetStationList would fail when it reads OneItemKey.
                SetRangerBO(RangerBO.Create());
            }

            // Every grid reload goes through GetStationList, so it reuses the cached list unless
            // the filter changed.
            wxGrid1.DataGenerator = delegate { return (System.Collections.IList) GetStationList(); };
            wxGridView1.EntityType = typeof(STATION);
            // SetListColumns calls GetStationList, which fills _STATIONList before its count is
            // read below.
            SetListColumns();

            this.wxGridView1.ResetColumns += new WxGridView.GridViewEventHandler(wxGridView1_ResetColumns);
            this.wxGridView1.DataReloaded += new EventHandler(wxGridView1_DataReloaded);
            this.LookAndFeel.StyleChanged += new EventHandler(LookAndFeel_StyleChanged);
            this.repositoryItemCheckEdit1.EditValueChanged += new EventHandler(repositoryItemCheckEdit1_EditValueChanged);

            var t = RangerButtonsControl.FindRangerButtonsControl(this);
            if(t != null)
            {
                _rbc = t;
                t.OnPrintAction += new RangerButtonsControl.PrintActionEventHandler(rbc_OnPrintAction);
                t.OnEnableToolbarButtons += new System.ComponentModel.CancelEventHandler(rbc_OnEnableToolbarButtons);

                // The All Cribs, Choose All and Clear All buttons are offered only when the report
                // is not limited to one item.
                if (string.IsNullOrEmpty(rangerBaseControl1.GetRangerBO().OneItemKey))
                {
                    t.ShowAllCribsButton();
                    t.ShowChooseAll();
                    t.BarLargeButtonAllCribs.ItemClick += new ItemClickEventHandler(rbc_OnAllCribs);
                    t.BarLargeButtonChooseAll.ItemClick += new ItemClickEventHandler(rbc_OnChooseAll);
                    t.BarLargeButtonClearAll.ItemClick += new ItemClickEventHandler(rbc_OnClearAll);
                }
                else
                {
                    // Single-item mode: if the key matched exactly one station it is pre-ticked so
                    // printing is possible at once; with zero or several matches nothing is
                    // ticked.
                    if( _STATIONList.Count == 1)
                    {
                        _checked[_STATIONList[0].CribBin] = _STATIONList[0];
                        EnableListToolbarButtons();
                    }
                }
            }
        }

        /// <summary>
        /// Returns in nMax how many visible rows Choose All should walk; false means the user
        /// declined. Example: 2500 rows in server mode gives a prompt and nMax 1000; 2500 rows
        /// otherwise gives nMax 2500 with no prompt.
        /// </summary>
        bool CheckServerModeRowCount(out int nMax)
        {
            if (wxGrid1.ServerMode && wxGridView1.RowCount > MAX_SELECT_SERVERMODE_ROWS)
            {
                nMax = MAX_SELECT_SERVERMODE_ROWS;
                DialogResult dr = WxMessageBox.Show("There are {0} records in the list. Only the first {1} will be included. Press Yes to continue. Press No to cancel."
                    , MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, wxGridView1.RowCount, MAX_SELECT_SERVERMODE_ROWS);

                if (DialogResult.No == dr)
                {
                    return false;
                }
            }
            else
            {
                nMax = wxGridView1.RowCount;
            }

            return true;
        }

        void ClearAll()
        {
            _checked.Clear();
            // Refresh so the check column repaints from the now empty dictionary.
            wxGridView1.RefreshData();
            EnableListToolbarButtons();
        }

        void wxGridView1_DataReloaded(object sender, EventArgs e)
        {
            // A reload follows a filter or All Cribs change, so earlier ticks are dropped.
            ClearAll();
        }

        void wxGridView1_ResetColumns(object sender, EventArgs e)
        {
            SetListColumns();
        }

        void SetListColumns()
        {
            // Detach the data before the columns are rebuilt.
            STATIONBindingSource.DataSource = null;
            GridViewManager.SetColumns(wxGridView1);
            this.gridColumn1.VisibleIndex = 0;
            // The check column is put back at the front after GridViewManager resets the column
            // set.
            this.wxGridView1.Columns.Insert(0, gridColumn1);
            SetReadOnlyColumns();

            var x = GetStationList();

            // A server-mode list is bound through the binding source hook; sorting and filtering
            // on the check column are turned off because its values come from _checked, not from
            // the server query.
            if ( x is DevExpress.Data.IListServer)
            {
                wxGrid1.ServerMode = true;
                wxGrid1.BindingSource = this.STATIONBindingSource;
                wxGrid1.DataSource = x;
                wxGrid1.HookServerBindingSource();

                gridColumn1.OptionsFilter.AllowAutoFilter = false;
                gridColumn1.OptionsFilter.AllowFilter = false;
                gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            }
            else
            {
                STATIONBindingSource.DataSource = x;
                wxGrid1.DataSource = STATIONBindingSource;
            }
        }

        /// <summary>
        /// Only the check column is editable; the others get the read-only look, which is reapplied
        /// when the style changes.
        /// </summary>
        void SetReadOnlyColumns()
        {
            foreach (GridColumn c in this.wxGridView1.Columns)
            {
                if (c == this.gridColumn1)
                {
                    c.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    c.OptionsColumn.AllowEdit = false;
                    c.AppearanceCell.Assign(wxGridView1.ReadOnlyCellAppearance);
                }
            }
        }

        bool IsCheckedItem(STATION i)
        {
            return _checked.ContainsKey(i.CribBin);
        }

        IList<STATION> GetStationList()
        {
            SQLFilterBuilder sfb = new SQLFilterBuilder();

            // A single item key takes precedence over the crib filter; with _allCribs set and no
            // key the filter stays empty.
            if (!string.IsNullOrEmpty(rangerBaseControl1.GetRangerBO().OneItemKey))
            {
                sfb.AppendFormat("CRIBBIN={0}", rangerBaseControl1.GetRangerBO().OneItemKey);
            }
            else if (!_allCribs)
            {
                sfb.AppendFormat("CRIB={0}", Crib.CurrentCribNo);
            }

            if (_STATIONList == null || !sfb.Equals(_prevFilter))
            {
                // Chooses a paged list or a fully loaded list, both ordered by CRIBBIN.
                if (ObjectListFactory.ServerModeRecommended(typeof(STATION), string.Empty))
                {
                    _STATIONList = (IList<STATION>)ObjectListFactory.GetPagedEditableRootList(typeof(STATION), sfb.GetFilterString(), "CRIBBIN", (object[])sfb.Parameters);
                }
                else
                {
                    _STATIONList = (IList<STATION>)ObjectListFactory.GetEditableRootList(typeof(STATION), sfb.GetFilterString(), "CRIBBIN", (object[])sfb.Parameters);
                }

                _prevFilter = sfb;
            }

            return _STATIONList;
        }

        /// <summary>
        /// Returns the ticked stations sorted by CribBin, so labels come out in bin order whatever
        /// order they were ticked in.
        /// </summary>
        IEnumerable<STATION> GetCheckedRows(int nMaxRows)
        {
            return from x in _checked.Values
                   orderby x.CribBin
                   select x;
        }

        private void wxGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Row != null)
            {
                STATION i = e.Row as STATION;

                if (i != null)
                {
                    if (e.IsGetData)
                    {
                        e.Value = IsCheckedItem(i);
                    }
                    else if (e.IsSetData)
                    {
                        // The count is taken before the change so the toolbar is re-evaluated only
                        // when it crosses between zero and non-zero; going 0 to 1 raises the
                        // event, 3 to 2 does not.
                        int nOldChecked = _checked.Count;

                        // The value arrives boxed; anything other than true, including null,
                        // unticks the bin.
                        if (true.Equals(e.Value))
                        {
                            _checked[i.CribBin] = i;
                        }
                        else
                        {
                            _checked.Remove(i.CribBin);
                        }

                        if (nOldChecked == 0 && _checked.Count > 0 || nOldChecked > 0 && _checked.Count == 0)
                        {
                            EnableListToolbarButtons();
                        }
                    }
                }
            }
        }

        private void rbc_OnChooseAll(object sender, ItemClickEventArgs e)
        {
            int nMax;

            if (this.CheckServerModeRowCount(out nMax))
            {
                // Rows are taken by visible index, so Choose All follows the grid's current sort
                // and filter; rows that are not STATION objects are skipped.
                for (int i = 0; i < nMax; i++)
                {
                    var j = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as STATION;
                    if (j != null)
                    {
                        _checked[j.CribBin] = j;
                    }
                }

                // Repaint so the check column shows the new ticks.
                wxGridView1.RefreshData();
                EnableListToolbarButtons();
            }
        }

        private void rbc_OnClearAll(object sender, ItemClickEventArgs e)
        {
            ClearAll();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Detach from LookAndFeel so a destroyed handle no longer receives style callbacks.
            this.LookAndFeel.StyleChanged -= new EventHandler(LookAndFeel_StyleChanged);
            base.OnHandleDestroyed(e);
        }

        void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            this.SetReadOnlyColumns();
        }

        void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Posting right away commits the tick on click, so the setter above runs without the
            // user leaving the cell.
            this.wxGridView1.PostEditor();
        }

        void rbc_OnEnableToolbarButtons(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(_checked.Count == 0)
            {
                // Cancelling keeps the print-related buttons disabled while no bin is ticked.
                e.Cancel = true;
            }
        }

        void EnableListToolbarButtons()
        {
            if(_rbc != null)
            {
                _rbc.RaiseEnableToolbarButtons();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            // Only a RangerBO is adopted from the incoming binding source.
            if (src != null && src.Current is RangerBO)
            {
                this.rangerBOBindingSource.DataSource = src.Current;
            }
        }

        void rbc_OnPrintAction(object sender, RangerButtonsControl.PrintActionEventArgs args)
        {
            // The starting label is entered 1-based and passed as a zero-based offset: label 3
            // becomes 2.
            BinLabelList ls = BinLabelList.Create(Convert.ToInt32(this.startingLabelSpinEdit.EditValue) - 1);

            foreach (var i in this.GetCheckedRows(MAX_SELECT_SERVERMODE_ROWS))
            {
                // Each ticked bin gets the requested number of labels; 4 bins with 2 labels each
                // add 8.
                for (int j = 1; j <= Convert.ToInt32(this.numberOfLabelsSpinEdit.EditValue); j++)
                {
                    ls.Add(BinLabel.Create(i));
                }
            }

            // Save returns the saved list, so the variable is reassigned to read its BatchId.
            ls = (BinLabelList)ls.Save();

            if (ls.BatchId == null)
            {
                // With no batch id returned, the RangerBO is given 1.
                rangerBaseControl1.GetRangerBO().BinLabelBatchID = 1;
            }
            else
            {
                rangerBaseControl1.GetRangerBO().BinLabelBatchID = ls.BatchId;
            }
        }

        void rbc_OnAllCribs(object sender, ItemClickEventArgs e)
        {
            // Reloading calls GetStationList with the new filter; DataReloaded then clears the
            // ticks.
            this._allCribs = !this._allCribs;
            wxGridView1.ReloadDataSource();
        }

 #region IRptControl Members

        /// <summary>
        /// Used by the client to set the RangerBO property
        /// </summary>
        ///
        /// <param name="therangerbo">
        /// RangerBO Class
        /// </param>
        public void SetRangerBO(RangerBO therangerbo)
        {
           // Stores the business object, sets the report dialog to bin labels and binds the form
           // fields to it.
           rangerBaseControl1.SetBaseRangerBO(therangerbo);
           rangerBaseControl1.SetReportDialog(RptDlg.RptBinLabel);
           rangerBOBindingSource.DataSource = therangerbo;
        }

        /// <summary>
        /// Used by the client to force the control to end any edits in progress
        /// </summary>
        public void EndEdit()
        {
            // Commits field edits still pending on the bound RangerBO.
            rangerBOBindingSource.EndEdit();
        }

        /// <summary>
        ///	indicates whether or not to use a report window to preview the reports.
        ///</summary>
        public bool UsesMoreDialog()
        {
            return false;
        }

        /// <summary>
        /// Indicates whether this control supports scheduling
        /// </summary>
        public bool CanSchedule() { return false; }

        /// <summary>
        /// Indicates whether this control supports warehouses
        /// </summary>
        public bool AllowsWarehouse() { return false; }

        #endregion


    }  // end class RptBinLabelControl
}  // end namespace ValviVik.CribMaster.UI.Controls.Ranger
