/*
 * Shows batch transaction log records in a grid with a checkbox column, a toolbar for filtering,
 * purging, importing, deleting and processing, and a properties panel for the focused record.
 * RefreshBatchLogList loads a filtered list from GetBatchLogList and binds it either in server
 * mode or through batchLogBindingSource. Checkbox state comes from IsCheckedItem, which reads the
 * user's overrides in _checked and otherwise falls back to the record's status. Processing gathers
 * checked rows and completes them one by one on backgroundWorker1, reporting progress. When the
 * worker finishes, the list is reloaded and the success count is shown in the status bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using DevExpress.XtraLayout.Utils;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.PropertyPage.BatchLogControls;
using ValviVik.CribMaster.UI.PropertyPage.CommonControls;

namespace ValviVik.CribMaster.UI.Controls
{
	public partial class BatchTransactionsControl : DelayedBindingControl
	{
		/// <summary>
		/// Cap on how many rows Choose All, Clear All and Process will touch when the grid is in
		/// server mode and holds more rows than this.
		/// </summary>
		private const int MAX_SELECT_SERVERMODE_ROWS = 1000;
		private BatchLogInfoControl _batchInfoControl;
		bool _bShowCompleted;
		/// <summary>
		/// Checkbox overrides keyed by BatchLogNo: a non-null value means checked, a null value
		/// means unchecked, and no entry means pending records count as checked and all others as
		/// unchecked.
		/// </summary>
		private Dictionary<int, BatchLog> _checked;
		/// <summary>
		/// Set by ProcessTransactionList on the worker thread and read in
		/// backgroundWorker1_RunWorkerCompleted to build the status message.
		/// </summary>
		private int _nSuccess;
		private int _nTotal;
		/// <summary>
		/// Created at the end of PrebindControls; only ShowProperties(true) uses it.
		/// </summary>
		private SplitterPositionSaver _splitterSaver;

		public BatchTransactionsControl()
		{
			InitializeComponent();
		}

		protected override void PrebindControls()
		{
			// Buttons stay disabled until wxGridView1_RowCountChanged finds visible rows.
			this.EnableListToolbarButtons(false);
			// Must exist before the grid binds, because the unbound checkbox column reads it
			// through IsCheckedItem.
			_checked = new Dictionary<int, BatchLog>();
			_bShowCompleted = LocalSettingsCache.Get("BatchLog", "ShowCompleted", false);
			barItemShowAll.Down = _bShowCompleted;
			batchLogWxGrid.DataGenerator = this.GetBatchLogList;
			RefreshBatchLogList();
			// Runs after RefreshBatchLogList because SetListColumns checks ServerMode, which the
			// refresh sets.
			SetListColumns();

			EditManager.Register(batchLogWxGrid);

			wxGridView1.EnableInactiveRecordDisplay(true);

			this._splitterSaver = new SplitterPositionSaver(this.splitContainerControl1, "SPLITTER_BATCHTRANSACTIONS");
		}

		private void wxGridView1_RowCountChanged(object sender, EventArgs e)
		{
			// Every row count change also hides the properties panel, so it never shows a record
			// that has left the list.
			bool enableToolbarButtons = wxGridView1.GetVisibleRowDataRowCount() > 0;
			this.EnableListToolbarButtons(enableToolbarButtons);
			this.ShowProperties(false);
		}

		#region Method: private void EnableListToolbarButtons(bool bEnable)

		private void EnableListToolbarButtons(bool bEnable)
		{
			barItemProperties.Enabled = bEnable;
			barItemChooseAll.Enabled = bEnable;
			barItemClearAll.Enabled = bEnable;
			barItemProcess.Enabled = bEnable;
			barItemDelete.Enabled = bEnable;
		}

		#endregion

		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Stops a running batch when the control goes away; the completion handler then skips
			// re-enabling the UI because the handle is gone.
			if (backgroundWorker1.IsBusy)
			{
				backgroundWorker1.CancelAsync();
			}
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// Unless All Cribs is pressed, limits rows to the current crib or to rows with no home
		/// crib; unless Show Completed is on, it excludes status code 1. Rows come newest first, as
		/// a paged list when server mode is recommended.
		/// </summary>
		private IList GetBatchLogList()
		{
			var filter = new Csla.WORMapper.SQLFilterBuilder();
			if (!barItemAllCribs.Down)
			{
				filter.AppendFormat("(BATCHHOMECRIB IS NULL OR BATCHHOMECRIB = {0})", Crib.CurrentCribNo);
			}
			if (!_bShowCompleted)
			{
				filter.AppendWhereSQL("AND", "(BATCHSTATUSCODE IS NULL OR BATCHSTATUSCODE <> 1)");
			}

			if (ObjectListFactory.ServerModeRecommended(typeof(BatchLog), string.Empty))
			{
				return ObjectListFactory.GetPagedEditableRootList(typeof(BatchLog), filter.GetFilterString(), "BATCHTRANSDATE DESC", filter.Parameters);
			}
			else
			{
				return ObjectListFactory.GetEditableRootList(typeof(BatchLog), filter.GetFilterString(), "BATCHTRANSDATE DESC", filter.Parameters);
			}
		}

		#region Method: private void RefreshBatchLogList()

		/// <summary>
		/// Refesh the contents of the BatchLogs list.
		/// </summary>
		private void RefreshBatchLogList()
		{
			var list = GetBatchLogList();
			// A paged list is bound straight to the grid, with the binding source hooked to it;
			// any other list goes through batchLogBindingSource.
			if (list is DevExpress.Data.IListServer)
			{
				batchLogWxGrid.ServerMode = true;
				batchLogWxGrid.BindingSource = this.batchLogBindingSource;
				batchLogWxGrid.DataSource = list;
				batchLogWxGrid.HookServerBindingSource();
			}
			else
			{
				batchLogBindingSource.DataSource = list;
				batchLogWxGrid.DataSource = this.batchLogBindingSource;
				batchLogWxGrid.ServerMode = false;
				batchLogWxGrid.UnHookServerBindingSource();
			}

			this.barItemText.Caption = Resources.IDS_READY;
		}

		#endregion

		#region Method: private void CreatePropertyPage()

		private void CreatePropertyPage()
		{
			// Builds the tab pages once; later calls do nothing.
			if (_batchInfoControl == null)
			{
				_batchInfoControl = new BatchLogInfoControl();
				_batchInfoControl.SetBindingSource(this.batchLogBindingSource, true);
				this.propertyPageControl1.AddControlTabPage(_batchInfoControl, "Batch Transaction Properties");
				this.propertyPageControl1.AddControlTabPage(new AuditCntrl(), "Audit");
				ControlFactory.SetBindingSource(this.propertyPageControl1, this.batchLogBindingSource);
			}
		}

		#endregion

		#region Method: private void ShowProperties(bool bShow)

		/// <summary>
		/// Show or hide the properties panel
		/// </summary>
		/// <param name="bShow">True to show the panel, false to hide it.</param>
		private void ShowProperties(bool bShow)
		{
			// With no visible data rows, the panel is forced hidden even when showing it was asked
			// for.
			if (bShow && (this.wxGridView1.GetVisibleRowDataRowCount() == 0))
			{
				bShow = false;
			}
			if (bShow)
			{
				this._splitterSaver.RestoreSplitterPosition();
				CreatePropertyPage();
				this.splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
			}
			else
			{
				this.splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
			}
			// Keeps the Properties toggle button in step with the real panel state.
			this.barItemProperties.Down = bShow;
		}

		#endregion

		protected override void UpdateBindingSource(BindingSource src)
		{}

		private void barItemAllCribs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.RefreshBatchLogList();
		}

		private void barItemShowAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			_bShowCompleted = barItemShowAll.Down;
			this.RefreshBatchLogList();
		}

		private void barItemPurge_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Counts completed records for the confirmation text only; the purge itself is done by
			// BatchManager.
			int nCompleted = BatchLog.Count("BATCHSTATUSCODE={0}", (int)BatchStatusCode.Completed);
			if (DialogResult.Yes == WxMessageBox.Show(Resources.IDS_CONFIRMRECORDLISTDELETION, MessageBoxButtons.YesNo, nCompleted))
			{
				Cursor curs = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					BatchManager.PurgeReconciledTransactions();
					// Reloads only when completed records are listed, since the purged rows appear
					// only in that view.
					if (barItemShowAll.Down)
					{
						this.RefreshBatchLogList();
					}
				}
				finally
				{
					Cursor.Current = curs;
				}
			}
		}

		private void barItemChooseAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			int nMax;
			// Marks each active row among the first nMax visible rows as checked, storing the item
			// itself as the override.
			if (this.CheckServerModeRowCount(out nMax))
			{
				for (int index = 0; index < nMax; index++)
				{
					BatchLog item = this.wxGridView1.GetRow(this.wxGridView1.GetVisibleRowHandle(index)) as BatchLog;
					if (item != null && item.IsActiveRecord)
					{
						_checked[item.BatchLogNo] = item;
					}
				}
			}
			this.wxGridView1.RefreshData();
		}

		/// <summary>
		/// Returns false only in server mode with more than the cap of rows when the user answers
		/// No. For example, 2500 rows in server mode give nMax = 1000 after a Yes; otherwise nMax
		/// is the full row count.
		/// </summary>
		private bool CheckServerModeRowCount(out int nMax)
		{
			var list = (IList<BatchLog>)this.batchLogBindingSource.DataSource;
			if (this.batchLogWxGrid.ServerMode && (this.wxGridView1.RowCount > MAX_SELECT_SERVERMODE_ROWS))
			{
				nMax = MAX_SELECT_SERVERMODE_ROWS;
				string msg = "There are {0} records in the list. Only the first {1} will be included. Press Yes to continue. Press No to cancel.";
				if (DialogResult.No == WxMessageBox.Show(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, this.wxGridView1.RowCount, MAX_SELECT_SERVERMODE_ROWS))
				{
					return false;
				}
			}
			else
			{
				nMax = this.wxGridView1.RowCount;
			}
			return true;
		}

		private void barItemClearAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			int nMax;
			if (CheckServerModeRowCount(out nMax))
			{
				// Drops every override, then stores null for pending rows so they show unchecked.
				// Non-pending rows fall back to their default, which is already unchecked.
				this._checked.Clear();
				for (int index = 0; index < nMax; index++)
				{
					BatchLog item = this.wxGridView1.GetRow(this.wxGridView1.GetVisibleRowHandle(index)) as BatchLog;
					if (item != null)
					{
						// If the transaction was completed, then don't add it to the _checked list
						if (item.IsStatus(BatchStatusCode.Pending))
						{
							_checked[item.BatchLogNo] = null;
						}
					}
				}
			}
			this.wxGridView1.RefreshData();
		}

		private void barItemProcess_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			int nMaxRows;
			if (CheckServerModeRowCount(out nMaxRows))
			{
				// nMaxRows is captured by the lambda, so the worker uses the limit the user just
				// confirmed.
				this.DoInBackground(x => this.ProcessTransactionList(x, nMaxRows));
			}
		}

		/// <summary>
		/// Runs on the worker thread. It takes checked rows in visible order until nMaxRows are
		/// found, sorts them with BatchLog.CompareForTransactionOrder, then completes them one at a
		/// time, feeding each result into the next CompleteOneTrans call.
		/// </summary>
		private void ProcessTransactionList(DoWorkEventArgs e, int nMaxRows)
		{
			_nTotal = 0;
			_nSuccess = 0;
			List<BatchLog> reconcileTransactions = new List<BatchLog>();
			for (int index = 0; index < this.wxGridView1.RowCount; index++)
			{
				BatchLog item = this.wxGridView1.GetRow(this.wxGridView1.GetVisibleRowHandle(index)) as BatchLog;
				if (item != null)
				{
					if (IsCheckedItem(item))
					{
						reconcileTransactions.Add(item);
						if (reconcileTransactions.Count >= nMaxRows)
						{
							break;
						}
					}
				}
			}
			if (reconcileTransactions.Count > 0)
			{
				_nTotal = reconcileTransactions.Count;
				reconcileTransactions.Sort(BatchLog.CompareForTransactionOrder);
				var result = BatchTransactionSet.Create();
				e.Result = result;
				for (int index = 0; index < reconcileTransactions.Count; index++)
				{
					// Cancellation is checked before each item, so an item already started runs to
					// the end.
					if (this.backgroundWorker1.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					else
					{
						string s = string.Format("Processing item {0} of {1}", index + 1, reconcileTransactions.Count);
						// Percent is taken before the item is done, so for 3 items it reports 0,
						// 33 and 66.
						this.backgroundWorker1.ReportProgress(index * 100 / reconcileTransactions.Count, s);
						result = result.CompleteOneTrans(reconcileTransactions[index]);
						// Only items whose resulting transaction reaches Completed count as
						// successes; _nTotal counts every attempted item.
						if (result.SingleTransaction.IsStatus(BatchStatusCode.Completed))
						{
							_nSuccess += 1;
						}
					}
				}
			}
		}

		private void barItemProperties_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.ShowProperties(barItemProperties.Down);
		}

		private void barItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Deletes only the focused row, whatever rows are checked.
			BatchLog log = this.wxGridView1.GetFocusedRow() as BatchLog;
			if (log != null)
			{
				Dispatcher.ExecuteCommand("DeleteObjectRecord", this, log);
			}
		}

		private void wxGridView1_ResetColumns(object sender, EventArgs e)
		{
			this.SetListColumns();
		}

		/// <summary>
		/// Applies the saved column layout, then puts the checkbox column first. Its values come
		/// from _checked rather than from the data source, so in server mode filtering and sorting
		/// on it are turned off.
		/// </summary>
		private void SetListColumns()
		{
			GridViewManager.SetColumns(this.wxGridView1);
			this.gridColumn1.VisibleIndex = 0;
			this.wxGridView1.Columns.Insert(0, this.gridColumn1);
			if (this.batchLogWxGrid.ServerMode)
			{
				this.gridColumn1.OptionsFilter.AllowAutoFilter = false;
				this.gridColumn1.OptionsFilter.AllowFilter = false;
				this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			}
		}

		/// <summary>
		/// An override in _checked wins. Otherwise only pending records count as checked: a pending
		/// record with no entry shows ticked, and after the user unticks it, its null entry shows
		/// unticked.
		/// </summary>
		private bool IsCheckedItem(BatchLog i)
		{
			BatchLog cached;
			if (_checked.TryGetValue(i.BatchLogNo, out cached))
			{
				return (cached != null);
			}
			else
			{
				return (i.IsStatus(BatchStatusCode.Pending));
			}
		}

		/// <summary>
		/// Reading returns IsCheckedItem. Writing on an active record stores the item when ticked,
		/// stores null when a pending record is unticked, and removes the entry for others so they
		/// fall back to unchecked. Writing on an inactive record beeps and forces the value back to
		/// false.
		/// </summary>
		private void wxGridView1_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			if (e.Row != null)
			{
				BatchLog item = e.Row as BatchLog;
				if (item != null)
				{
					if (e.IsGetData)
					{
						e.Value = IsCheckedItem(item);
						return;
					}
					else if (e.IsSetData)
					{
						if (item.IsActiveRecord)
						{
							if (true.Equals(e.Value))
							{
								_checked[item.BatchLogNo] = item;
							}
							else if (item.IsStatus(BatchStatusCode.Pending))
							{
								_checked[item.BatchLogNo] = null;
							}
							else
							{
								_checked.Remove(item.BatchLogNo);
							}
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

		/// <summary>
		/// Active rows get the editable checkbox; rows that can't be resolved or are inactive get
		/// the disabled one.
		/// </summary>
		private void wxGridView1_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			if (e.Column == this.gridColumn1)
			{
				BatchLog item = this.wxGridView1.GetRow(e.RowHandle) as BatchLog;
				if (item != null && item.IsActiveRecord)
				{
					e.RepositoryItem = repositoryItemCheckEdit1;
				}
				else
				{
					e.RepositoryItem = repositoryItemCheckEditDisabled;
				}
			}
		}

		private delegate void BackgroundTask(DoWorkEventArgs e);

		/// <summary>
		/// A request made while the worker is busy is silently dropped. Otherwise the UI is locked
		/// and the delegate is passed as the worker argument, which backgroundWorker1_DoWork
		/// invokes.
		/// </summary>
		private void DoInBackground(BackgroundTask task)
		{
			if (!this.backgroundWorker1.IsBusy)
			{
				this.EnableUIForBackGroundTask(false);
				this.backgroundWorker1.RunWorkerAsync(task);
			}
		}

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			(e.Argument as BackgroundTask)(e);
		}

		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Runs on the UI thread and updates the progress bar and status text that
			// ProcessTransactionList reports.
			this.barProgress.EditValue = e.ProgressPercentage;
			if (e.UserState is string)
			{
				this.barItemText.Caption = (string)e.UserState;
			}
		}

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Skipped when the handle was destroyed mid-run, since OnHandleDestroyed only asked
			// for cancellation.
			if (this.IsHandleCreated)
			{
				this.EnableUIForBackGroundTask(true);
			}
			if (e.Error != null)
			{
				ExceptionHelper.ShowFriendlyException(e.Error, "Error processing transactions");
			}
			// Reloads after every finish, including errors and cancellations, so the grid shows
			// the records' new statuses. The message then reads, for example, "5 of 8 transactions
			// processed successfully".
			this.RefreshBatchLogList();
			string msg = string.Empty;
			if (_nTotal > 0)
			{
				msg = string.Format("{0} of {1} transactions processed successfully", _nSuccess, _nTotal);
			}
			else
			{
				msg = "No transactions processed";
			}
			if (e.Cancelled)
			{
				this.barItemText.Caption = "Cancelled: " + msg;
			}
			else
			{
				this.barItemText.Caption = msg;
			}
		}

		/// <summary>
		/// Pass false to lock the control while a task runs and true to restore it. The wait
		/// cursor, progress bar and Cancel button show only during the task, and the progress bar
		/// resets to 0 afterwards.
		/// </summary>
		private void EnableUIForBackGroundTask(bool bEnable)
		{
			if (bEnable)
			{
				this.Cursor = Cursors.Default;
				this.barProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				this.barItemCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				this.barProgress.EditValue = 0;
			}
			else
			{
				this.Cursor = Cursors.AppStarting;
				this.barProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				this.barItemCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			}
			// While false, the binding source raises no list change events, so the grid is not
			// notified as records change during the task; RefreshData runs once on re-enable.
			this.batchLogBindingSource.RaiseListChangedEvents = bEnable;
			this.batchLogWxGrid.Enabled = bEnable;
			if (bEnable)
			{
				this.wxGridView1.RefreshData();
			}
			foreach (DevExpress.XtraBars.BarItemLink i in this.bar1.VisibleLinks)
			{
				i.Item.Enabled = bEnable;
			}
		}

		private void barItemCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The worker notices the request only before starting its next item.
			this.backgroundWorker1.CancelAsync();
		}

		private void barItemImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Reloads after the import command so any newly imported records appear.
			Dispatcher.ExecuteCommand("ImportBatchFile", this);
			this.RefreshBatchLogList();
		}

		private void wxGridView1_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicks outside a data row, such as on headers, are ignored.
			if (wxGridView1.MousePositionIsInRow())
			{
				ShowProperties(true);
			}
		}
	}
}
