/*
 * Lists purchase orders in a grid with an unbound check column and sends the numbers of the ticked
 * POs to the print request. PrebindControls builds a SQL filter from the RangerBO, loads the list
 * once, lays out the columns, ticks every row when the filter asks for it, and wires the toolbar
 * buttons. Ticks live in a dictionary keyed by PO number, which the check column reads and writes,
 * and which is emptied whenever the grid reloads. Toolbar buttons stay disabled while nothing is
 * ticked. The All POs button rebuilds the filter, drops the cached list and reloads.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.BOL.Ranger;
using DevExpress.XtraEditors.Controls;
using System.Collections;
using DevExpress.LookAndFeel;
using ValviVik.CribMaster.BOL.Util;
using Csla.WORMapper;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data.Filtering;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
#endregion

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    public partial class RptPOControl : DelayedBindingControl, IRptControl
    {
        /// <summary>
        /// When true, InitPOFilter adds no condition, so every PO is listed. Each All POs click
        /// flips it.
        /// </summary>
        bool _allCribs = false;
        /// <summary>
        /// Set only when PrebindControls finds a toolbar. While it is null,
        /// EnableListToolbarButtons does nothing.
        /// </summary>
        RangerButtonsControl _rbc = null;
        /// <summary>
        /// In server mode ChooseAll walks at most this many rows. For example, with 2500 rows and
        /// the user answering Yes, only the first 1000 visible rows are ticked.
        /// </summary>
        const int MAX_SELECT_SERVERMODE_ROWS = 1000;
        /// <summary>
        /// InitPOFilter sets this when a selection formula, or a positive starting PO number alone,
        /// defines the list. PrebindControls then ticks every row.
        /// </summary>
        bool _autoSelectAll = false;
        SQLFilterBuilder _filter;
        /// <summary>
        /// Cached list. Null makes the next GetPOList call query again.
        /// </summary>
        IList<PO> _POList;
        /// <summary>
        /// Ticked POs keyed by PONumber. Ticking the same number again replaces the entry, so each
        /// PO number counts once.
        /// </summary>
        Dictionary<int, PO> _checked = new Dictionary<int, PO>();

        public RptPOControl()
        {
            InitializeComponent();
            wxGridView1.ColumnProfileKey = "RANGER-PO";
        }

        protected override void PrebindControls()
        {
            // InitPOFilter reads this object's fields, so a default one is created when none was
            // set.
            if (rangerBaseControl1.GetRangerBO() == null)
            {
                SetRangerBO(RangerBO.Create());
            }
            // The filter must exist before GetPOList runs, because the list query uses its string
            // and parameters.
            _filter = InitPOFilter();
            // The grid gets its data through GetPOList, which queries again only after
            // InitPOFilter has cleared the cache.
            wxGrid1.DataGenerator = (BOL.Util.DataGeneratorHandler)delegate { return (IList)GetPOList(); };
            POBindingSource.DataSource = GetPOList();
            wxGridView1.EntityType = typeof(PO);
            SetListColumns();
            if (_autoSelectAll)
            {
                // Forces the grid to build its rows first, so ChooseAll finds row handles to walk.
                wxGrid1.ForceInitialize();
                ChooseAll();
            }
            wxGridView1.ResetColumns += new WxGridView.GridViewEventHandler(wxGridView1_ResetColumns);
            wxGridView1.DataReloaded += new EventHandler(wxGridView1_DataReloaded);
			LookAndFeel.StyleChanged += new EventHandler(LookAndFeel_StyleChanged);
            this.repositoryItemCheckEdit1.EditValueChanged += new EventHandler(repositoryItemCheckEdit1_EditValueChanged);

            RangerButtonsControl rbc = RangerButtonsControl.FindRangerButtonsControl(this);
            if (rbc != null)
            {
                _rbc = rbc;
                rbc.OnPrintAction += new RangerButtonsControl.PrintActionEventHandler(rbc_OnPrintAction);
                rbc.BarLargeButtonAllCribs.ItemClick += new ItemClickEventHandler(rbc_OnAllCribs);
                rbc.BarLargeButtonProperties.ItemClick += new ItemClickEventHandler(rbc_OnProperties);
                // The All POs toggle is offered only when a starting PO number narrows the list.
                if (rangerBaseControl1.GetRangerBO().StartingPONumber > 0)
                {
                    rbc.ShowAllCribsButton("All POs");
                }

                // The Properties button appears only for users allowed to edit purchase orders.
                if (BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Edit Purchase Orders"))
                    rbc.ShowPropertiesButton();
                // The handler is attached before raising the event, so the initial state already
                // honours it, and with nothing ticked the buttons start disabled.
                rbc.OnEnableToolbarButtons += new CancelEventHandler(rbc_OnEnableToolbarButtons);
                rbc.RaiseEnableToolbarButtons();
                rbc.ShowChooseAll();
                rbc.BarLargeButtonChooseAll.ItemClick += new ItemClickEventHandler(rbc_OnChooseAll);
                rbc.BarLargeButtonClearAll.ItemClick += new ItemClickEventHandler(rbc_OnClearAll);
            }
        }

        /// <summary>
        /// Puts the number of visible rows ChooseAll may walk into nMax and returns false if the
        /// user cancels. Only server mode with more than the cap prompts. For example, 2500 rows
        /// and Yes give nMax 1000 and true, while No returns false. Otherwise nMax is the full
        /// RowCount.
        /// </summary>
        bool CheckServerModeRowCount(out int nMax)
        {
            if (wxGrid1.ServerMode && wxGridView1.RowCount > MAX_SELECT_SERVERMODE_ROWS)
            {
                nMax = MAX_SELECT_SERVERMODE_ROWS;
                if (DialogResult.No == WxMessageBox.Show("There are {0} records in the list. Only the first {1} will be included. Press Yes to continue. Press No to cancel.", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, wxGridView1.RowCount, MAX_SELECT_SERVERMODE_ROWS))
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
            // The check column is unbound, so the grid must re-read it to show the emptied
            // dictionary.
            wxGridView1.RefreshData();
            EnableListToolbarButtons();
        }

        void SetListColumns()
        {
            POBindingSource.DataSource = null;
            GridViewManager.SetColumns(wxGridView1);
            gridColumn1.VisibleIndex = 0;
            // The check column goes back in front after the column layout is applied.
            wxGridView1.Columns.Insert(0, gridColumn1);    
            SetReadOnlyColumns();
            IList<PO> list = GetPOList();
            // A server-mode list is bound through the grid itself. Filtering and sorting on the
            // check column are turned off because its values exist only in the local dictionary.
            if (list is DevExpress.Data.IListServer)
            {
                this.wxGrid1.ServerMode = true;
                this.wxGrid1.BindingSource = this.POBindingSource;
                wxGrid1.DataSource = list;
                wxGrid1.HookServerBindingSource();
                gridColumn1.OptionsFilter.AllowAutoFilter = false;
                gridColumn1.OptionsFilter.AllowFilter = false;
				gridColumn1.OptionsColumn.AllowSort = DefaultBoolean.False;
            }
            else
            {
                POBindingSource.DataSource = list;
            }
        }

		/// <summary>
		/// Leaves only the check column editable and gives every other column the read-only
		/// appearance. It runs again on look-and-feel changes so that appearance is reapplied.
		/// </summary>
		void SetReadOnlyColumns()
		{
            foreach (GridColumn column in wxGridView1.Columns)
            {
                if (column == gridColumn1)
                {
                    column.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.AppearanceCell.Assign(wxGridView1.ReadOnlyCellAppearance);
                }
			}
		}

        bool IsCheckedItem(PO i)
        {
            return _checked.ContainsKey(i.PONumber);
        }

        SQLFilterBuilder InitPOFilter()
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();
            if (!_allCribs)
            {
                // A selection formula is the filter, with no range. The listed rows are all ticked
                // on load.
                if (!String.IsNullOrEmpty(rangerBaseControl1.GetRangerBO().SomeSelectionFormula))
                {
                    filter.Append(rangerBaseControl1.GetRangerBO().SomeSelectionFormula);
                    _autoSelectAll = true;
                }
                else if (rangerBaseControl1.GetRangerBO().EndingPONumber > 0 && rangerBaseControl1.GetRangerBO().EndingPONumber >= rangerBaseControl1.GetRangerBO().StartingPONumber)
                {
                    filter.AppendFormat("PONumber >= {0} AND PONumber <= {1}", rangerBaseControl1.GetRangerBO().StartingPONumber, rangerBaseControl1.GetRangerBO().EndingPONumber);
                }
                else
                {
                    // The list is open-ended from the start number. A start of 0 lists from 0
                    // without ticking, while a start of 500 lists from 500 with every row ticked.
                    filter.AppendFormat("PONumber >= {0}", rangerBaseControl1.GetRangerBO().StartingPONumber);
                    if (rangerBaseControl1.GetRangerBO().StartingPONumber > 0)
                    {
                        _autoSelectAll = true;
                    }
                }
            }
            // Dropping the cache makes GetPOList query again with the new filter.
            _POList = null;
            return filter;
        }
        
        IList<PO> GetPOList()
        {
            if (_POList == null)
            {
                // Both branches use the same filter and sort by PONumber. Only the kind of list
                // returned differs, paged or fully loaded.
                if (ObjectListFactory.ServerModeRecommended(typeof(PO), String.Empty))
                {
                    _POList = (IList<PO>)ObjectListFactory.GetPagedEditableRootList(typeof(PO), _filter.GetFilterString(), "PONumber", _filter.Parameters);
                }
                else
                {
                    _POList = (IList<PO>)ObjectListFactory.GetEditableRootList(typeof(PO), _filter.GetFilterString(), "PONumber", _filter.Parameters);
                }
            }
            return _POList;
        }

        IEnumerable<PO> GetCheckedRows(int nMaxRows)
        {
            // Returns the ticked POs in ascending PO number order, whatever order they were ticked
            // in.
            return _checked.Values.OrderBy(x => x.PONumber);
        }

        private void wxGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Row != null)
            {
                PO po = e.Row as PO;
                if (po != null)
                {
                    // A get reports dictionary membership. A set adds or removes the PO.
                    if (e.IsGetData)
                    {
                        e.Value = IsCheckedItem(po);
                    }
                    else if (e.IsSetData)
                    {
                        int nOldCount = _checked.Count;
                        if (true.Equals(e.Value))
                        {
                            _checked[po.PONumber] = po;
                        }
                        else
                        {
                            _checked.Remove(po.PONumber);
                        }
                        // The toolbar is refreshed only when the set turns empty or non-empty,
                        // such as 0 to 1 or 1 to 0, not 1 to 2.
                        if ((nOldCount == 0 && _checked.Count > 0) || (nOldCount > 0 && _checked.Count == 0))
                        {
                            EnableListToolbarButtons();
                        }
                    }
                }
            }
        }

        private void rbc_OnChooseAll(object sender, ItemClickEventArgs e)
        {
            ChooseAll();
        }

        private void ChooseAll()
        {
            int nCount;
            if (CheckServerModeRowCount(out nCount))
            {
                // Walks visible row indexes, so it follows the grid's current filter and sort.
                // Rows that are not POs are skipped. It only adds ticks and never removes earlier
                // ones.
                for (int n = 0; n < nCount; n++)
                {
                    int nHandle = wxGridView1.GetVisibleRowHandle(n);
                    PO po = wxGridView1.GetRow(nHandle) as PO;
                    if (po != null)
                    {
                        _checked[po.PONumber] = po;
                    }
                }
                wxGridView1.RefreshData();
                EnableListToolbarButtons();
            }
        }

        private void rbc_OnClearAll(object sender, ItemClickEventArgs e)
        {
            ClearAll();
        }

        private void wxGridView1_DataReloaded(object sender, EventArgs e)
        {
            // A reload brings new PO objects, so ticks held for the old list are dropped.
            ClearAll();
        }

        private void wxGridView1_ResetColumns(object sender, EventArgs e)
        {
            SetListColumns();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
			LookAndFeel.StyleChanged -= new EventHandler(LookAndFeel_StyleChanged);
            base.OnHandleDestroyed(e);
        }

		private void LookAndFeel_StyleChanged(object sender, EventArgs e)
		{
			SetReadOnlyColumns();
		}

        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Posting the editor at once runs the unbound set for each click, without waiting for
            // the cell to lose focus.
            wxGridView1.PostEditor();
        }

        private void rbc_OnEnableToolbarButtons(object sender, CancelEventArgs e)
        {
            if (_checked.Count == 0)
            {
                // Cancelling keeps the toolbar buttons disabled while nothing is ticked.
                e.Cancel = true;
            }
        }

        private void EnableListToolbarButtons()
        {
            if (_rbc != null)
            {
                _rbc.RaiseEnableToolbarButtons();
            }
        }

        // look at the BindingSource and bind it to whatever thing
        // in this object requires it
        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src != null)
            {
                if (src.Current is RangerBO)
                {
                    rangerBOBindingSource.DataSource = src.Current;
                }
            }
        }

        /// <summary>
        /// The data must be passed to one or more print engines.
        /// </summary>
        public void rbc_OnPrintAction(object sender, RangerButtonsControl.PrintActionEventArgs args)
        {
            // With nothing ticked the action is marked handled. Otherwise the PO numbers are added
            // in ascending order.
            if (_checked.Count == 0)
            {
                args.MarkHandled();
            }
            else
            {
                foreach (PO row in GetCheckedRows(MAX_SELECT_SERVERMODE_ROWS))
                {
                    args.ReportRequest.PONumbers.Add(row.PONumber);
                }
            }
        }

        public int GetSelectedPOCount()
        {
            return _checked.Count;
        }

        public PO FirstSelectedPO()
        {
            if (_checked.Count > 0)
            {
                // Returns the ticked PO with the lowest number, or null when none is ticked.
                return GetCheckedRows(MAX_SELECT_SERVERMODE_ROWS).ElementAt(0);
            }
            return null;
        }

        private void rbc_OnAllCribs(object sender, ItemClickEventArgs e)
        {
            this._allCribs = !this._allCribs;
            // The filter is rebuilt and the cache cleared before the reload, so the reload queries
            // afresh. The DataReloaded handler then clears the ticks.
            _filter = InitPOFilter();
            wxGridView1.ReloadDataSource();
        }

        private void rbc_OnProperties(object sender, ItemClickEventArgs e)
        {
            // Acts on the focused row, not on the ticked ones, and does nothing when focus is not
            // on a PO.
            PO row = wxGridView1.GetRow(wxGridView1.FocusedRowHandle) as PO;
            if (row != null)
            {
                Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(PO), row.PONumber));
            }
        }

        public void SetRangerBO(RangerBO therangerbo)
        {
            // Hands the object to the base control and sets that control's picker to the PO
            // dialog, then binds it here.
            rangerBaseControl1.SetBaseRangerBO(therangerbo);
            rangerBaseControl1.SetReportDialog(RptDlg.PoPicker);
            this.rangerBOBindingSource.DataSource = therangerbo;
        }

        public void EndEdit()
        {
            // Commits pending edits on the bound RangerBO.
            rangerBOBindingSource.EndEdit();
        }

        #region Implement IRptControl Interface

        /// <summary>
        /// This report offers no extra dialog, no scheduling and no warehouse choice.
        /// </summary>
        public bool UsesMoreDialog()
        {
            return false;
        }

        public bool CanSchedule()
        {
            return false;
        }

        public bool AllowsWarehouse()
        {
            return false;
        }

        #endregion
    }
}
