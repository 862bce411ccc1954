/*
 * Shows recovery bills in a grid with a check-box column, where the user ticks bills and then
 * closes them in bulk on a background worker or prints them. PrebindControls sets up the grid's
 * data source and loads the list. It also subscribes to the data portal, so any saved RecoveryBill
 * flags the list for a reload the next time the control gains focus. The ticked set lives in
 * _checked and is shared by the unbound check column, the toolbar rules, processing and printing.
 * Processing reads the ticked rows on the UI thread, then reports progress and counts Paid
 * results. When it finishes, it reloads the list, shows a count and restores the toolbar through
 * EnableListToolbarButtons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;

using Csla.Data;
using Csla.WORMapper;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Util;
using ValviVik.Crystal.Interface;
using System.Collections;
using ExceptionHelper = ValviVik.CribMaster.UI.Util.ExceptionHelper;

namespace ValviVik.CribMaster.UI.Controls
{
	public partial class RecoveryBillingControl : ValviVik.CribMaster.UI.Controls.DelayedBindingControl
    {
        /// <summary>
        /// Limit on how many rows choose-all, clear-all and processing walk when the grid is in
        /// server mode; beyond it the user must confirm going on with only this many.
        /// </summary>
        const int MAX_SELECT_SERVERMODE_ROWS = 1000;
		/// <summary>
		/// Ticked bills keyed by RecoveryBillNo, so ticking the same bill twice keeps one entry;
		/// list reloads leave it untouched, and GetCheckedRows matches current grid rows against it
		/// by number.
		/// </summary>
		Dictionary<int, RecoveryBill> _checked = new Dictionary<int, RecoveryBill>();
		/// <summary>
		/// Written by ProcessTransactionList on the worker thread and read in RunWorkerCompleted to
		/// build the status caption.
		/// </summary>
		int _nSuccess, _nTotal;
        /// <summary>
        /// Set by the data portal callback after a RecoveryBill update and consumed by OnEnter.
        /// </summary>
        bool _resetOnEnter;
		RecoveryBillControl _recoveryBillInfoControl;

		public RecoveryBillingControl()
		{
			InitializeComponent();
		}

        protected override void PrebindControls()
        {
            // List buttons start off; wxGridView1_RowCountChanged turns them on once rows exist.
            EnableListToolbarButtons(false);
            recoveryBillWxGrid.DataGenerator = new DataGeneratorHandler(GetRecoveryBillList);
            recoveryBillWxGrid.MainGridView.OnSetReadOnlyColumns += new WxGridView.WxGridViewEventHandler(MainGridView_OnSetReadOnlyColumns);
            // Must run before SetListColumns, which reads the ServerMode flag this call sets.
            RefreshRecoveryBillList();
			SetListColumns();
			EditManager.Register(recoveryBillWxGrid);
			wxGridView1.EnableInactiveRecordDisplay(true);
            this.Disposed += new EventHandler(RecoveryBillingControl_Disposed);
            // DataPortalInvokeComplete is static, so the Disposed handler removes this
            // subscription; otherwise the static event keeps a reference to this control and keeps
            // calling it.
            Csla.DataPortal.DataPortalInvokeComplete += new Action<Csla.DataPortalEventArgs>(DataPortal_DataPortalInvokeComplete);
        }

        void RecoveryBillingControl_Disposed(object sender, EventArgs e)
		{
			// A new delegate for the same method on the same instance compares equal, so this
			// removes the one added in PrebindControls.
			Csla.DataPortal.DataPortalInvokeComplete -= new Action<Csla.DataPortalEventArgs>(DataPortal_DataPortalInvokeComplete);
		}

		void DataPortal_DataPortalInvokeComplete(Csla.DataPortalEventArgs obj)
		{
			// Only raises a flag; the reload itself waits until the user returns to the control.
			if(obj.Operation == Csla.DataPortalOperations.Update &&
				obj.ObjectType == typeof(RecoveryBill))
			{
				_resetOnEnter = true;
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter (e);
			if(_resetOnEnter)
			{
				RefreshRecoveryBillList();
				_resetOnEnter = false;
			}
		}

        void MainGridView_OnSetReadOnlyColumns(object sender, ValviVik.CribMaster.UI.WxGridView.WxGridViewEventArgs e)
        {
            foreach (GridColumn col in recoveryBillWxGrid.MainGridView.Columns)
            {
                // gridColumn1 is the unbound tick column that SetListColumns inserts; every other
                // column is read-only, so the only edit the grid allows is ticking.
                if (col.FieldName != "gridColumn1") //ignore the first column which is for selecting check boxes
                {
                    col.OptionsColumn.ReadOnly = true;
                    col.AppearanceCell.Assign(recoveryBillWxGrid.MainGridView.ReadOnlyCellAppearance);
                }
            }
        }

        void wxGridView1_RowCountChanged(object sender, EventArgs e)
		{
			// Counts only data rows, so a grid showing just group rows still counts as empty and
			// closes the property panel.
			bool bVisibleRowData = wxGridView1.GetVisibleRowDataRowCount() > 0;
			EnableListToolbarButtons(bVisibleRowData);
			if (!bVisibleRowData)
			{
				ShowProperties(false);
			}
		}

		void EnableListToolbarButtons(bool bEnable)
		{
			// New depends only on permission, Clear All only on ticks, Process also needs the
			// "Recovery Bill:Close" right, and Print needs a tick or a selected row. With 5 rows
			// all ticked, Choose All is off because 5 < 5 fails.
			barItemNew.Enabled = RetrieveBase<RecoveryBill>.CanAddObject();
			barItemProperties.Enabled = bEnable && RecoveryBill.CanViewObject();
			barItemDelete.Enabled = bEnable && RecoveryBill.CanDeleteObject();
			barItemChooseAll.Enabled = bEnable && _checked.Count < wxGridView1.RowCount;
			barItemClearAll.Enabled = _checked.Count > 0;
			barItemProcess.Enabled = bEnable && _checked.Count > 0 && BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Recovery Bill:Close");
            barItemPrint.Enabled = bEnable && (_checked.Count > 0 || wxGridView1.GetSelectedObject() != null);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
				// Only requests cancellation; the worker checks CancellationPending between bills,
				// so the bill being processed still finishes.
				if (backgroundWorker1.IsBusy)
			{
				backgroundWorker1.CancelAsync();
			}
			base.OnHandleDestroyed(e);
		}

		IList GetRecoveryBillList()
		{
			SQLFilterBuilder fb = new SQLFilterBuilder();
			// Unless Show All is pressed, Paid and Closed bills are filtered out, so a bill
			// processed to Paid leaves the list on the next reload.
			if (!barItemShowAll.Down)
			{
				fb.AppendFormat("RECBILLSTATUSNO NOT IN ({0}, {1})", ((int)RecoveryBillStatus.Paid), ((int)RecoveryBillStatus.Closed));
			}
			// Large tables get a paged list, which RefreshRecoveryBillList recognises as an
			// IListServer and shows in server mode.
			if (ObjectListFactory.ServerModeRecommended(typeof(RecoveryBill), string.Empty))
			{
				return ObjectListFactory.GetPagedEditableRootList(typeof(RecoveryBill), fb.GetFilterString(), string.Empty, (object[])fb.Parameters);
			}
			return ObjectListFactory.GetEditableRootList(typeof(RecoveryBill), fb.GetFilterString(), string.Empty, (object[])fb.Parameters);
		}

		private void RefreshRecoveryBillList()
		{
			IList list = GetRecoveryBillList();

			// In server mode the grid binds to the paged list directly and the binding source is
			// hooked to it; otherwise the binding source wraps the full list and the grid binds to
			// that.
			if (list is DevExpress.Data.IListServer)
			{
				recoveryBillWxGrid.ServerMode = true;
				recoveryBillWxGrid.BindingSource = recoveryBillBindingSource;
				recoveryBillWxGrid.DataSource = list;
				recoveryBillWxGrid.HookServerBindingSource();
			}
			else
			{
				recoveryBillBindingSource.DataSource = list;
				recoveryBillWxGrid.DataSource = recoveryBillBindingSource;
				recoveryBillWxGrid.ServerMode = false;
				recoveryBillWxGrid.UnHookServerBindingSource();
			}
			barItemText.Caption = Resources.IDS_READY;
		}

		private void CreatePropertyPage()
		{
			// Built once on first show and reused; it shares recoveryBillBindingSource, so it
			// follows the focused grid row.
			if (_recoveryBillInfoControl == null)
			{
				_recoveryBillInfoControl = new RecoveryBillControl();
				_recoveryBillInfoControl.SetBindingSource(recoveryBillBindingSource, true);

				propertyPageControl1.ApplyingPermissionEvent += new PropertyPageControl.ApplyPermissionEventHandler(propertyPageControl1_ApplyingPermissionEvent);
				propertyPageControl1.AddControlTabPage(_recoveryBillInfoControl, "Recovery Bill Properties");
				ControlFactory.SetBindingSource(propertyPageControl1, recoveryBillBindingSource);
			}
		}

        void propertyPageControl1_ApplyingPermissionEvent(object sender, PropertyPageControl.ApplyPermissionArgs args)
        {
            RecoveryBill recoveryBill = args.CurrentObject as RecoveryBill;
            if (recoveryBill != null)
            {
                // Permission can only be narrowed here: a Paid bill makes the property page
                // read-only even when the user has the right.
                args.Enabled = args.Enabled && recoveryBill.RecBillStatusNo != (int)RecoveryBillStatus.Paid;
            }
        }

		private void ShowProperties(bool bShow)
		{
			// An empty list keeps the panel closed even when asked to open it.
			if(bShow && wxGridView1.GetVisibleRowDataRowCount() == 0)
				bShow = false;

			if (bShow)
			{
				CreatePropertyPage();
				splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
			}
			else
			{
				splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
			}
			// Keeps the toggle button in step with the panel, including when the panel was forced
			// closed.
			barItemProperties.Down = bShow;
		}

		/// <summary>
		/// Left empty because binding is done in RefreshRecoveryBillList and CreatePropertyPage.
		/// </summary>
		protected override void UpdateBindingSource(BindingSource src)
		{
		}

		private void barItemChooseAll_ItemClick(object sender, ItemClickEventArgs e)
		{
			int nMax;
			// If the user declines the server-mode warning, nothing is ticked, but the grid still
			// refreshes.
			if (CheckServerModeRowCount(out nMax))
			{
				for (int i = 0; i < nMax; i++)
				{
					// The visible index is turned into a row handle, so ticks follow the current
					// sort and filter; inactive records are skipped.
					RecoveryBill v = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as RecoveryBill;
					if (v != null && ((IActiveRecord)v).IsActiveRecord)
						_checked[v.RecoveryBillNo] = v;
				}
			}
			wxGridView1.RefreshData();

			EnableListToolbarButtons(true);
		}

		private bool CheckServerModeRowCount(out int nMax)
		{
			IList<RecoveryBill> bl = (IList<RecoveryBill>)recoveryBillBindingSource.DataSource;

			// Example: in server mode with 2500 rows, nMax becomes 1000 after the user confirms;
			// outside server mode nMax is the full row count and there is no prompt.
			if (recoveryBillWxGrid.ServerMode && wxGridView1.RowCount > MAX_SELECT_SERVERMODE_ROWS)
			{
				nMax = MAX_SELECT_SERVERMODE_ROWS;
				if (DialogResult.No == WxMessageBox.Show(
					"There are {0} records in the list. Only the first {1} will be included. Press Yes to continue. Press No to cancel.",
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning, wxGridView1.RowCount, MAX_SELECT_SERVERMODE_ROWS))
					return false;
			}
			else
				nMax = wxGridView1.RowCount;

			return true;
		}

		private void barItemClearAll_ItemClick(object sender, ItemClickEventArgs e)
		{
			_checked.Clear();
			int nMax;
			if (CheckServerModeRowCount(out nMax))
			{
				for (int i = 0; i < nMax; i++)
				{
					RecoveryBill v = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as RecoveryBill;
					if (v != null && ((IActiveRecord)v).IsActiveRecord)
						_checked.Remove(v.RecoveryBillNo);
				}
			}
			wxGridView1.RefreshData();
			EnableListToolbarButtons(true);
		}

		private void barItemProcess_ItemClick(object sender, ItemClickEventArgs e)
		{
			int nMax;

			// Closing the editor commits a pending tick, and the save writes pending edits before
			// processing reads the bills.
			wxGridView1.CloseEditor();
			EditManager.SaveDataForControl(recoveryBillWxGrid);

			if (CheckServerModeRowCount(out nMax))
			{
				// nMax is captured by the anonymous method; DoInBackground does nothing if the
				// worker is already busy.
				DoInBackground(
					delegate(DoWorkEventArgs x) { ProcessTransactionList(x, nMax); }
					);
			}
		}

		void ProcessTransactionList(System.ComponentModel.DoWorkEventArgs e, int nMaxRows)
		{
			_nTotal = 0;
			_nSuccess = 0;
			List<RecoveryBill> list = null;
			// Runs on the worker thread, so grid rows are read on the UI thread through Invoke,
			// which blocks until the list is built.
			Invoke((MethodInvoker)delegate { list = GetCheckedRows(nMaxRows); });
			if (list.Count > 0)
			{
				for (int i = 0; i < list.Count; i++)
				{
					if (backgroundWorker1.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					String msg = string.Format("Processing item {0} of {1}", i + 1, list.Count);
					// Percent is computed before each item, so 4 bills report 0, 25, 50 and 75;
					// 100 is never reported, and completion hides and resets the bar.
					backgroundWorker1.ReportProgress(i * 100 / list.Count, msg);

					_nTotal++;
					// Only a result in Paid status counts as success; an exception ends the loop
					// and reaches RunWorkerCompleted as e.Error.
					if (SellTransaction.ProcessRecoveryBill(list[i]).IsStatus(RecoveryBillStatus.Paid))
						_nSuccess++;
				}
			}
		}

		List<RecoveryBill> GetCheckedRows(int nMaxRows)
		{
			List<RecoveryBill> rows = new List<RecoveryBill>();
			// Walks visible rows in view order and stops after nMaxRows ticked bills; ticked bills
			// hidden by the current filter are not returned.
			for (int i = 0; i < wxGridView1.RowCount; i++)
			{
				RecoveryBill v = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as RecoveryBill;
				if (IsCheckedItem(v))
				{
					rows.Add(v);
					if (rows.Count >= nMaxRows)
						break;
				}
			}
			return rows;
		}

		private void barItemNew_ItemClick(object sender, ItemClickEventArgs e)
		{
			Dispatcher.ExecuteCommand("NewRecoveryBill", this);
		}

		private void barItemProperties_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowProperties(barItemProperties.Down);
		}

		private void barItemDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			RecoveryBill obj = wxGridView1.GetFocusedRow() as RecoveryBill;
			if (obj != null)
			{
				Dispatcher.ExecuteCommand("DeleteObjectRecord", this, obj);
			}
		}

		private void wxGridView1_ResetColumns(object sender, EventArgs e)
		{
			SetListColumns();
		}

		private void SetListColumns()
		{
			GridViewManager.SetColumns(wxGridView1);

			// Reinserted at position 0 after GridViewManager sets the columns, so the tick column
			// stays first after a column reset.
			gridColumn1.VisibleIndex = 0;
			wxGridView1.Columns.Insert(0, gridColumn1);

			// The tick values exist only in _checked and not in the server query, so filtering and
			// sorting on that column are turned off in server mode.
			if (recoveryBillWxGrid.ServerMode)
			{
				gridColumn1.OptionsFilter.AllowAutoFilter = false;
				gridColumn1.OptionsFilter.AllowFilter = false;
				gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			}
		}

		bool IsCheckedItem(RecoveryBill i)
		{
			return i != null && _checked.ContainsKey(i.RecoveryBillNo);
		}

		private void wxGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.Row != null)
			{
				RecoveryBill obj = e.Row as RecoveryBill;
				if (obj != null)
				{
					// Reads return the tick from _checked; writes add or remove the bill, but an
					// inactive record beeps and its value is forced back to false.
					if (e.IsGetData)
					{
						e.Value = IsCheckedItem(obj);
					}
					else if (e.IsSetData)
					{
						if (((IActiveRecord)obj).IsActiveRecord)
						{
							if (true.Equals(e.Value))
								_checked[obj.RecoveryBillNo] = obj;
							else
								_checked.Remove(obj.RecoveryBillNo);

							EnableListToolbarButtons(true);
						}
						else
						{
							System.Media.SystemSounds.Beep.Play();
							e.Value = false;
						}
					}
				}
			}
		}

		private void wxGridView1_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			if (e.Column == gridColumn1)
			{
				RecoveryBill v = wxGridView1.GetRow(e.RowHandle) as RecoveryBill;
				// Inactive records get the disabled check editor, matching the refusal in
				// CustomUnboundColumnData.
				if (v != null && ((IActiveRecord)v).IsActiveRecord)
					e.RepositoryItem = repositoryItemCheckEdit1;
				else
					e.RepositoryItem = repositoryItemCheckEditDisabled;
			}
		}

		/// <summary>
		/// Passed to the worker as its argument and called back in DoWork with that event's args.
		/// </summary>
		delegate void BackgroundTask(DoWorkEventArgs e);

		void DoInBackground(BackgroundTask task)
		{
			if (!backgroundWorker1.IsBusy)
			{
				EnableUIForBackGroundTask(false);
				backgroundWorker1.RunWorkerAsync(task);
			}
		}

		/// <summary>
		/// Runs on the worker thread; an exception thrown by the task surfaces as e.Error in
		/// RunWorkerCompleted.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			((BackgroundTask)e.Argument)(e);
		}

		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			barProgress.EditValue = e.ProgressPercentage;
			if (e.UserState is string)
				barItemText.Caption = (string)e.UserState;
		}

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (IsHandleCreated) //May have been closed
			{
				EnableUIForBackGroundTask(true);
			}

			if (e.Error != null)
			{
				ExceptionHelper.ShowFriendlyException(e.Error, "Error processing transactions");
			}

			// Reloads after success, cancel or error alike, so the list reflects whatever part of
			// the work was done.
			RefreshRecoveryBillList();

			string caption = string.Empty;

			// Example: 4 bills with 3 returned as Paid gives "3 of 4 transactions processed
			// successfully".
			if (_nTotal > 0)
			{
				caption = string.Format("{0} of {1} transactions processed successfully", _nSuccess, _nTotal);
			}
			else
				caption = "No transactions processed";

			if (e.Cancelled)
				barItemText.Caption = "Cancelled: " + caption;
			else
				barItemText.Caption = caption;
		}

		void EnableUIForBackGroundTask(bool bEnable)
		{
			if (bEnable)
			{
				this.Cursor = Cursors.Default;
				barProgress.Visibility = BarItemVisibility.Never;
				barItemCancel.Visibility = BarItemVisibility.Never;
				barProgress.EditValue = 0;
			}
			else
			{
				this.Cursor = Cursors.AppStarting;
				barProgress.Visibility = BarItemVisibility.Always;
				barItemCancel.Visibility = BarItemVisibility.Always;
			}

			// List-change events are off while processing, so changes to bills during the run
			// don't redraw the grid; RefreshData on re-enable catches up.
			recoveryBillBindingSource.RaiseListChangedEvents = bEnable;
			((BindingList<RecoveryBill>)recoveryBillBindingSource.DataSource).RaiseListChangedEvents = bEnable;
			recoveryBillWxGrid.Enabled = bEnable;

			if (bEnable)
				wxGridView1.RefreshData();

			// This turns every toolbar button on or off. On re-enable, the list buttons then get
			// the permission rules in EnableListToolbarButtons.
			foreach (BarItemLink link in bar1.VisibleLinks)
			{
				link.Item.Enabled = bEnable;
			}
			if (bEnable)
				EnableListToolbarButtons(wxGridView1.GetVisibleRowDataRowCount() > 0);
		}

		private void barItemCancel_ItemClick(object sender, ItemClickEventArgs e)
		{
			backgroundWorker1.CancelAsync();
		}

		private void barItemImport_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

        private void searchTableBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
			// Opens the filter editor starting on the first column, which is the tick column.
			wxGridView1.ShowFilterEditor(wxGridView1.Columns[0]);
        }

        private void clearSearchBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Clears only the grid filter; the Paid/Closed filter from Show All stays as it is.
            wxGridView1.ActiveFilterString = string.Empty;
        }

        private void barItemShowAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reloading re-reads barItemShowAll.Down, which adds or drops the Paid/Closed filter.
            RefreshRecoveryBillList();
        }

        private void barItemRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshRecoveryBillList();
        }

        private void wxGridView1_DoubleClick(object sender, System.EventArgs e)
        {
			// A double-click toggles the property panel; ShowProperties still keeps it closed when
			// the list is empty.
			ShowProperties(!barItemProperties.Down);
        }


        /// <summary>
        /// A Paid bill with an invoice date prints the bill report; any other bill prints the
        /// detail report.
        /// </summary>
        void _print_Automatic(RecoveryBill rb)
        {
            if( rb.IsStatus(RecoveryBillStatus.Paid))
            {
                if( rb.RecBillInvoiceDate != null )
                {
                    _print_Bill(rb);
                    return;
                }
            }
            _print_Detail(rb);
        }
        void _print_Bill(RecoveryBill rb)
        {
            CmCrystal.PrintOneRecordReport("Recovery Bill.rpt", "RecoveryBill.RecoveryBillNo", rb.RecoveryBillNo, PrintCode.ReportTitle);
        }
        void _print_Detail(RecoveryBill rb)
        {
            CmCrystal.PrintOneRecordReport("Recovery Bill Detail.rpt", "RecoveryBill.RecoveryBillNo", rb.RecoveryBillNo, PrintCode.ReportTitle);
        }

        void _print_Selection( Action<RecoveryBill> printAction)
        {
            // Prints ticked rows, up to 1000; with none ticked, it prints only the selected row,
            // if there is one.
            List<RecoveryBill> list = GetCheckedRows(1000);
			if (list.Count > 0)
			{
                foreach (RecoveryBill rb in list)
                {
                    printAction(rb);
                }
            }
            else
            {
                RecoveryBill rb = wxGridView1.GetSelectedObject() as RecoveryBill;
                if (rb != null)
                {
                    printAction(rb);
                }
            }               
        }
        private void barItemPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            this._print_Selection(this._print_Automatic);
        }
        private void barItemPrintBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            this._print_Selection(this._print_Bill);
        }
        private void barItemPrintDetail_ItemClick(object sender, ItemClickEventArgs e)
        {
            this._print_Selection(this._print_Detail);
        }

        private void wxGridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Fires as the editor toggles and uses the binding source's Current bill, so _checked and
        /// the toolbar update at once rather than when the cell value is committed.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            CheckEdit edit = sender as CheckEdit;
            if( edit != null )
            {
                RecoveryBill rb = recoveryBillBindingSource.Current as RecoveryBill;
                if( rb != null )
                {
                    if (true.Equals(edit.EditValue))
                        _checked[rb.RecoveryBillNo] = rb;
                    else
                        _checked.Remove(rb.RecoveryBillNo);

                    EnableListToolbarButtons(true);
                }
            }
        }
	}
}
