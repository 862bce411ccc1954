/*
 * A pick screen for reserved items: a reservation-detail grid with per-row quantity and pick-type
 * entry, a bin grid filtered to the focused row's item, and a summary panel, all bound to one
 * PickItemObject. PrebindControls must run first: it creates that object, which the focus,
 * refresh, retrieve and issue handlers all read. Toolbar toggles copy their Down state into the
 * object's filters and reload the grid. Retrieve locks a bin or tray and makes the quantity and
 * pick-type columns editable. Issue turns each positive cached quantity into a saved issue
 * transaction, clears that row's cache entries, prints the configured reports and then reloads
 * both grids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Media;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Layout;
using DevExpress.Data;

using ValviVik.Crystal.Interface;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Properties;
using Debug = ValviVik.CribMaster.UI.Diagnostics.Debug;
using BinManager = ValviVik.CribMaster.BOL.Managers.BinManager.BinManager;

namespace ValviVik.CribMaster.UI.Controls
{
	/// <summary>
	/// State shared by the handlers: _pickObject, the grid's ValueCache of entered quantities,
	/// PickTypeCache, the _bLockedTray flag and the last bin filter. The two caches are keyed by
	/// row objects and are cleared only by the Refresh button or, entry by entry, by a successful
	/// issue.
	/// </summary>
	public class PickItemCntrl : DelayedBindingControl
	{
		#region Data Members

		/// <summary>
		/// Null until PrebindControls runs, which is why the GetDataEvent handler checks it.
		/// RefreshCurrentDetail and UpdateBinList dereference it without a check.
		/// </summary>
		private ValviVik.CribMaster.BOL.Managers.PickItemObject _pickObject;
		/// <summary>
		/// The same view as gridWithQtyControl1.GridControl.MainGridView, cached so the Issue
		/// button can close its editor.
		/// </summary>
		private WxGridView _pickView;
        /// <summary>
        /// True while a bin or tray is retrieved. It decides what a double-click does, and the
        /// Retrieve handler keeps the quantity and pick-type columns editable only while it is set.
        /// </summary>
        private bool _bLockedTray;
        /// <summary>
        /// The filter last applied to the bin grid. UpdateBinList compares against it to skip a
        /// reload, and IssueItems sets it to an empty filter so the next update always reloads.
        /// </summary>
        private Csla.WORMapper.SQLFilterBuilder _binListFilter;
        /// <summary>
        /// Created lazily by PickTypeCache; maps a row object to its chosen pick type, and rows
        /// with no entry read as NotSet.
        /// </summary>
        private Dictionary<object, int> _pickTypeCache;
        /// <summary>
        /// An unbound integer column built in code. It is not in the grid until OnSetColumns
        /// inserts it.
        /// </summary>
        private GridColumn _pickColumn;

		#endregion

		#region Constructors
		public PickItemCntrl()
		{
			// Only the designer controls are built here; the data setup waits for PrebindControls,
			// outside design mode.
			InitializeComponent();
		}
		#endregion

		#region Overridable Methods
		protected override void PrebindControls()
		{
			// Note: This method is run before the datasource is bound to the control 
			// but after the VidebleChanged event has run, so wait until the control is
			// ready and running to do any actual work

			if (!DesignMode)
			{
				// Setup data structures
				this.gridWithQtyControl1.ValueCache = new Dictionary<object, int>(new GridWithQtyControl.ToStringEqualityComparer());

				// Create the pick object
				_pickObject = ValviVik.CribMaster.Data.Util.TransactionableObject<PickItemObject>.Create();
				// The binding source takes the live instance, replacing the type that the designer
				// assigned.
				this.pickItemObjectBindingSource.DataSource = _pickObject;

				// Update the bin list
				this.UpdateBinList();

				_pickView = gridWithQtyControl1.GridControl.MainGridView;
				_pickView.FocusedRowChanged += MainGridView_FocusedRowChanged;

				// Setup main grid
				this.gridWithQtyControl1.QuantityColumn.OptionsColumn.AllowEdit = false;

                // Item rows come from PickTypeList; the designer sets ValueMember to "Key" and
                // DisplayMember to "Value", so the cell stores the key.
                this.repositoryItemLookUpEdit1.DataSource = PickItemObject.PickTypeList.GetList();
                gridWithQtyControl1.GridControl.RepositoryItems.Add(this.repositoryItemLookUpEdit1);

                _pickColumn = new GridColumn();
                _pickColumn.Caption = "Pick Type";
                _pickColumn.Name = "gridColumnPickType";
                _pickColumn.FieldName = "UnboundPickType";
                _pickColumn.ColumnEdit = this.repositoryItemLookUpEdit1;
                // Integer unbound type: the grid asks MainGridView_CustomUnboundColumnData for
                // every get and set of this cell.
                _pickColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
                _pickColumn.ColumnEdit = this.repositoryItemLookUpEdit1;
                _pickColumn.OptionsColumn.AllowEdit = false;

                // The grid can rebuild its columns (for example from a column profile), so the
                // pick-type column is re-inserted on every OnSetColumns rather than once here.
                gridWithQtyControl1.OnSetColumns += gridWithQtyControl1_OnSetColumns;
                gridWithQtyControl1.DoubleClickIncrementEvent += gridWithQtyControl1_DoubleClickIncrementEvent;
                _pickView.CustomUnboundColumnData += MainGridView_CustomUnboundColumnData;
			}

		}

		/// <summary>
		/// Re-reads the focused detail each time the control gains focus, so edits made elsewhere
		/// show up in the bound fields.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			this.RefreshCurrentDetail();
		}

		/// <summary>
		/// Does nothing when no detail is focused. Otherwise it refreshes the detail and its parent
		/// reservation, then resets both binding sources so the bound editors re-read them.
		/// </summary>
		private void RefreshCurrentDetail()
		{
			if (_pickObject.CurrentDetail != null)
			{
				ReservationDetail.Refresh(_pickObject.CurrentDetail);
				Reservation.Refresh(_pickObject.CurrentDetail.ReservationObject);

				this.pickItemObjectBindingSource.ResetCurrentItem();
				this.reservationsBindingSource.ResetCurrentItem();
			}
		}

        /// <summary>
        /// Double-click fill. When no tray is locked the value is left as it was and a beep signals
        /// that picking is not active. When locked, a nonzero cell is cleared to 0. A zero cell is
        /// filled with the outstanding quantity, floored at 0. Example: ReservationQuantity 10 and
        /// ReservationActualQuantity 4 give 6, and a second double-click gives 0; an actual of 12
        /// gives Max(0, -2) = 0.
        /// </summary>
        void gridWithQtyControl1_DoubleClickIncrementEvent(object sender, GridWithQtyControl.DoubleClickIncrementArgs args)
        {
            if (!_bLockedTray)
            {
                args.CurrentValue = args.CurrentValue;
                SystemSounds.Beep.Play();
            }
            else
            {
                if (args.CurrentValue != 0)
                {
                    args.CurrentValue = 0;
                    return;
                }

                // The row handle resolves to a ReservationDetail only for data rows; for any other
                // row the value stays 0.
                var res = gridWithQtyControl1.GridControl.MainGridView.GetRow(args.RowHandle) as ReservationDetail;
                if (res != null)
                {
                    args.CurrentValue = Math.Max(0, res.ReservationQuantity - res.ReservationActualQuantity);
                }
            }
        }

        /// <summary>
        /// The getter creates an empty dictionary on first use. Assigning null through the setter
        /// just makes the next get create a fresh one.
        /// </summary>
        public Dictionary<object, int> PickTypeCache
        {
            get
            {
                return _pickTypeCache = _pickTypeCache ??
                    new Dictionary<object, int>(new GridWithQtyControl.ToStringEqualityComparer());
            }
            set
            {
                _pickTypeCache = value;
            }
        }

        /// <summary>
        /// Backs the unbound pick-type column with PickTypeCache. The row object itself is the key,
        /// so the value follows the row while the same object stays loaded.
        /// </summary>
        void MainGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == _pickColumn)
            {
                var pt = e.Row;
                if (pt != null)
                {
                    if (e.IsSetData)
                    {
                        // e.Value is unboxed as int, so a set must carry an int or null. Null and
                        // 0 remove the entry instead of storing it, so only real choices are kept.
                        if (e.Value == null || (int)e.Value == 0)
                            PickTypeCache.Remove(pt);
                        else
                            PickTypeCache[pt] = (int)e.Value;
                    }
                    else
                    {
                        int type;
                        // A row with no entry shows NotSet; IssueItems reads the same cache.
                        if (PickTypeCache.TryGetValue(pt, out type))
                            e.Value = type;
                        else
                            e.Value = (int)PickItemObject.PickType.NotSet;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the pick-type column just right of the quantity column: a quantity column at
        /// visible index 3 puts pick type at 4. The Contains check keeps it to one copy.
        /// </summary>
        void gridWithQtyControl1_OnSetColumns(object sender, EventArgs e)
        {
            if (!gridWithQtyControl1.GridControl.MainGridView.Columns.Contains(_pickColumn))
            {
                gridWithQtyControl1.GridControl.MainGridView.InsertColumn(_pickColumn, gridWithQtyControl1.QuantityColumn.VisibleIndex + 1);
                // Unsubscribing before subscribing leaves exactly one handler attached, whatever
                // happened to the earlier subscription when the columns were rebuilt.
                gridWithQtyControl1.GridControl.MainGridView.CustomUnboundColumnData -= MainGridView_CustomUnboundColumnData;
                gridWithQtyControl1.GridControl.MainGridView.CustomUnboundColumnData += MainGridView_CustomUnboundColumnData;
            }
        }


		void MainGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			this.SetFocusedReservationDetail();
		}


		/// <summary>
		/// When the focused row is not a ReservationDetail, or no row is focused, the previous
		/// CurrentDetail and bin list are kept. Otherwise the summary fields are reset and the bin
		/// list follows the new item.
		/// </summary>
		private void SetFocusedReservationDetail()
		{
			var strack = gridWithQtyControl1.GridControl.MainGridView.GetFocusedRow() as ReservationDetail;
			if (strack != null)
			{
				_pickObject.CurrentDetail = strack;

				this.pickItemObjectBindingSource.ResetCurrentItem();

				// Update the bin list
				this.UpdateBinList();
			}
		}


		/// <summary>
		/// Left empty: this control assigns its binding sources itself, in PrebindControls and in
		/// the GetDataEvent handler.
		/// </summary>
		protected override void UpdateBindingSource(BindingSource src)
		{
		}

		/// <summary>
		/// Shared ItemClick handler for the Walk-Ins, All Cribs and Unfillable check buttons.
		/// </summary>
		private void ChangePickObject(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.RefreshDataSource();
		}

		/// <summary>
		/// The toggles are read after the click, so Down already holds the new state. CurrentDetail
		/// is cleared before the reload, so the summary and bin list start blank until a row is
		/// focused again. ReloadDataSource raises GetDataEvent, which rebinds the reservation list.
		/// </summary>
		private void RefreshDataSource()
		{
			_pickObject.ShowAllCribs = barItemAllCribs.Down;

			_pickObject.ShowWalkIns = barItemWalkIns.Down;

			_pickObject.ShowZeroQty = barItemZeroQuantity.Down;

			_pickObject.CurrentDetail = null;
			this.pickItemObjectBindingSource.ResetCurrentItem();

			this.gridWithQtyControl1.ReloadDataSource();

			// Update the bin list
			this.UpdateBinList();
		}

		/// <summary>
		/// Builds the bin-grid filter from the focused detail's item number and queries STATION
		/// rows only when the filter differs from the one last applied.
		/// </summary>
		private void UpdateBinList()
		{
            Debug.Logger.Info("PickItemCntrl - UpdateBinList - Start");

            Csla.WORMapper.SQLFilterBuilder binFilter = null;

			if (_pickObject.CurrentDetail != null)
			{
				// When user selects a row in the reservation list, get all bins that contain
                // items as this reservation.
                binFilter = _pickObject.GetBinFilter(_pickObject.CurrentDetail.ReservationItemNumber);
			}
			else
			{
                // "1=0" matches no rows, so with nothing focused the bin grid is empty rather than
                // listing every bin.
                binFilter = (Csla.WORMapper.SQLFilterBuilder)"1=0";
			}

            // Only need to refresh if it's actually changed
            if (!binFilter.Equals(_binListFilter))
            {
                // _binListFilter is updated only after the new list is assigned.
                this.wxGrid1.DataSource = BOL.Util.ObjectListFactory
                    .GetLookupList(typeof(ValviVik.CribMaster.Data.STATION), binFilter);
                _binListFilter = binFilter;
            }
            Debug.Logger.Info("PickItemCntrl - UpdateBinList - End");
		}

		#endregion

		#region Top Tool Bar Methods

		/// <summary>
		/// Opens the crib-space property page for the selected bin through the "PropertyPageByKey"
		/// command. A missing selection, or a CribSpaceId that is null or 0, shows the message
		/// instead, naming the bin or the none text.
		/// </summary>
		private void barItemConsolidate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			STATION station = wxGridView1.GetSelectedObject() as STATION;

			if (station != null && station.CribSpaceId.GetValueOrDefault() != 0)
			{
				Dispatcher.ExecuteCommand("PropertyPageByKey", this, 
					new PropertyPageViewByKeyCommand.CommandArgs(typeof(CribSpace), station.CribSpaceId.Value));
			}
			else
			{
                WxMessageBox.Show("No crib space is associated with bin '{0}'", MessageBoxButtons.OK,
                    null == station ? BOL.Properties.Resources.IDS_NONE : station.CribBin);
			}
		}

		/// <summary>
		/// Toggles the retrieve lock on the focused bin. Locking retrieves the bin, picks tray or
		/// bin mode, reloads the grid and makes it editable, then returns. Unlocking, or clicking
		/// with no bin focused, falls through to the reset below, which also forces the button up.
		/// </summary>
		private void barItemRetrieve_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			STATION station = wxGridView1.GetFocusedRow() as STATION;

			if (station != null)
			{
                Debug.Logger.InfoFormat("PickItemCntrl - barItemRetrieve_ItemClick - bin: '{0}'", station);

				// Toggle the button state
				_bLockedTray = !_bLockedTray;
				this.barItemRetrieve.Down = _bLockedTray;
                
				if(_bLockedTray)
				{
                    Debug.Logger.InfoFormat("PickItemCntrl - barItemRetrieve_ItemClick - Retriving Bin: '{0}'", station.CribBin);
					BinManager.RetrieveBin(station.CribBin);

                    Debug.Logger.InfoFormat("PickItemCntrl - barItemRetrieve_ItemClick - CribSpaceId: '{0}'", station.CribSpaceId.GetValueOrDefault());
					// A null CribSpaceId becomes 0, which selects bin mode below.
					_pickObject.CribSpaceId = station.CribSpaceId.GetValueOrDefault();

					string caption;

					// Tray mode needs both a positive id and a loaded CribSpaceObject. Either one
					// missing gives bin mode with the station's CribBin.
					if (_pickObject.CribSpaceId > 0
                        && _pickObject.CribSpaceObject != null)
					{
						// In tray mode no single bin is scanned; IssueItems instead looks up the
						// bin per item from the tray, because CribSpaceId > 0.
						_pickObject.CribBin = string.Empty;
						caption = string.Format("Picking from Crib-Tray ({0})", _pickObject.CribSpaceObject.CribBinPrefix);
					}
					else
					{
						_pickObject.CribBin = station.CribBin;
						caption = string.Format("Picking from Crib-Bin ({0})", _pickObject.CribBin);
					}

                    Debug.Logger.InfoFormat("PickItemCntrl - barItemRetrieve_ItemClick - Reload Data Source - caption: {0}", caption);
					// Reload grid
                    gridWithQtyControl1.ReloadDataSource();
					// Make grid editable
					gridWithQtyControl1.QuantityColumn.OptionsColumn.AllowEdit = true;
                    _pickColumn.OptionsColumn.AllowEdit = true;
					// Change panel caption
					this.barStaticItem1.Caption = caption;
					return;
				}
			}

            Debug.Logger.InfoFormat("PickItemCntrl - barItemRetrieve_ItemClick - Resetting _pickObject - _bLocked: {0}", _bLockedTray);
			// Clears both scan targets, so IssueItems keeps each reservation's own bin until a new
			// retrieve.
			_pickObject.CribSpaceId = 0;
			_pickObject.CribBin = string.Empty;
			_bLockedTray = false;
			this.barItemRetrieve.Down = _bLockedTray;
			this.barStaticItem1.Caption = BOL.Properties.Resources.IDS_READY;
			// Make grid read only
			gridWithQtyControl1.QuantityColumn.OptionsColumn.AllowEdit = false;
			_pickColumn.OptionsColumn.AllowEdit = false;
            Debug.Logger.InfoFormat("PickItemCntrl - barItemRetrieve_ItemClick - Reload DataSource - _bLocked: {0}", _bLockedTray);
			gridWithQtyControl1.ReloadDataSource();
			// After the reload, CurrentDetail and the bin list are re-synced with whichever row is
			// now focused.
			this.SetFocusedReservationDetail();
		}

		/// <summary>
		/// The filter editor applies to the bin grid when it has focus, otherwise to the
		/// reservation grid.
		/// </summary>
		private void barItemFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (wxGrid1.Focused)
			{
				wxGridView1.ShowFilterEditor(wxGridView1.FocusedColumn);
			}
			else
			{
				gridWithQtyControl1.GridControl.MainGridView.ShowFilterEditor(gridWithQtyControl1.GridControl.MainGridView.FocusedColumn);
			}
		}

		/// <summary>
		/// Clears the search of whichever grid the filter button would target.
		/// </summary>
		private void barItemClearFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (wxGrid1.Focused)
			{
				wxGridView1.ClearSearch();
			}
			else
			{
				gridWithQtyControl1.GridControl.MainGridView.ClearSearch();
			}
		}

		private void gridWithQtyControl1_GetDataEvent(object sender, GetDataEventArgs args)
		{
			// Have to test for null because this event fires during the initialize phase
			if (_pickObject != null)
			{
                Debug.Logger.Info("PickItemCntrl - gridWithQtyControl1_GetDataEvent - Start");

				// Invalidate the data
				_pickObject.Invalidate();
				
				// Invalidate comes first, so this read reflects the current filter settings on the
				// pick object.
				var sales = _pickObject.Reservations;

				// A server-mode list can't be summarised locally, so summaries are disabled and
				// the server binding is hooked. A plain list unhooks it first and then leaves
				// server mode.
				if (sales is IListServer)
				{
					this.gridWithQtyControl1.DisableSummary();
					this.gridWithQtyControl1.GridControl.ServerMode = true;
					this.gridWithQtyControl1.GridControl.HookServerBindingSource();
				}
				else
				{
					this.gridWithQtyControl1.GridControl.UnHookServerBindingSource();
					this.gridWithQtyControl1.GridControl.ServerMode = false;
				}

				// The list is passed with reservationsBindingSource, the same source the
				// work-order check box binds to.
				this.gridWithQtyControl1.GridControl.AssignListSource((IList)sales, this.reservationsBindingSource);

                Debug.Logger.Info("PickItemCntrl - gridWithQtyControl1_GetDataEvent - End");
			}
		}

		#endregion

		#region Bottom Tool Bar Methods

		/// <summary>
		/// Reloads first, then discards every entered quantity and pick type, so nothing entered
		/// before the refresh can be issued.
		/// </summary>
		private void barItemRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			RefreshDataSource();
            PickTypeCache.Clear();
			this.gridWithQtyControl1.ValueCache.Clear();
		}

		private void barItemIssue_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            // Posts any value still being typed to the grid before IssueItems reads the caches.
            _pickView.CloseEditor();
            this.IssueItems();
        }

        /// <summary>
        /// With an empty ValueCache it only beeps. Otherwise each positive quantity is issued and
        /// saved one at a time. An exception stops the loop with the earlier items already saved.
        /// </summary>
        private void IssueItems()
        {
            if (gridWithQtyControl1.ValueCache.Count > 0)
            {
                // cache into a local for thread safety
                var issueItems = new List<KeyValuePair<object, int>>(gridWithQtyControl1.ValueCache.Count);
                foreach (var i in gridWithQtyControl1.ValueCache)
                    if (i.Value > 0)
                        issueItems.Add(i);

                // Every entered quantity was zero or negative: nothing is issued and nothing is
                // refreshed.
                if (issueItems.Count == 0)
                {
                    SystemSounds.Beep.Play();
                    return;
                }

                foreach (var item in issueItems)
                {
                    if (item.Value > 0)
                    {
                        ReservationDetail reservationDetail = (ReservationDetail)item.Key;
                        var issueManager = IssueManager.Create();
                        issueManager.ReservationNo = reservationDetail.ReservationNo;

                        // Get the master reservation
                        var reservation = issueManager.GetReservation();
                        // A missing parent reservation aborts the whole batch. Items already saved
                        // stay saved, and the refresh at the end is skipped.
                        if (reservation == null)
                            throw new InvalidOperationException(string.Format(
                                BOL.Properties.Resources.IDS_MSG_TABLESFIELDSHASINVALIDDATAN,
                                "RESERVATIONDETAIL", "RESERVATIONNO", reservationDetail.ReservationNo));

                        // Set values from Reservation
                        issueManager.EmployeeID = reservation.ReservedForEmployee;
                        issueManager.WONo = reservation.ReservationWONo;
                        Data.Util.UserTableInfo.CopyUserFields(reservation, issueManager);

                        // Add a new IssueBin row
                        var issueBin = issueManager.BinList.AddNew();
                        issueBin.Initialize(
                            Data.STATION.Get(reservationDetail.ReservationCribBin), item.Value);

                        issueBin.SerialID = reservationDetail.ReservationSerialID;
                        issueBin.ReservationDetailNo = reservationDetail.ReservationDetailNo;

                        // Nonzero ItemType always gets UsageType.Issue. Zero ItemType gets
                        // Standard or OtherCrib, decided after the bin is settled. Both branches
                        // choose the bin the same way: tray, then scanned bin, then the
                        // reservation's bin.
                        if (reservationDetail.ItemType.GetValueOrDefault() != 0)
                        {
                            issueBin.UsageType = UsageType.Issue;

                            //When scanning bins/trays, default to the scanned path for non-regular items.
                            if (_pickObject.CribSpaceId > 0)
                            {
                                // In tray mode the item must be found in the retrieved tray,
                                // otherwise the batch throws.
                                var bin = _pickObject.GetCribBinFromTray(reservationDetail.ReservationItemNumber);
                                if (!string.IsNullOrEmpty(bin))
                                {
                                    if (!string.Equals(issueBin.CribBin, bin))
                                        issueBin.ChangeCribBin(bin);
                                }
                                else
                                {
                                    throw new InvalidOperationException(string.Format(
                                        BOL.Properties.Resources.IDS_NOBINFOUNDFORITEMS, reservationDetail.ReservationItemNumber));
                                }
                            }
                            else if (!string.IsNullOrEmpty(_pickObject.CribBin)
                                  && !string.Equals(_pickObject.CribBin, issueBin.CribBin))
                            {
                                issueBin.ChangeCribBin(_pickObject.CribBin);
                            }
                        }
                        else
                        {
                            //When scanning bins/trays, change to the scanned path for regular items.
                            if (_pickObject.CribSpaceId > 0)
                            {
                                var bin = _pickObject.GetCribBinFromTray(reservationDetail.ReservationItemNumber);
                                if (!string.IsNullOrEmpty(bin))
                                {
                                    if (!string.Equals(issueBin.CribBin, bin))
                                        issueBin.ChangeCribBin(bin);
                                }
                                else
                                {
                                    throw new InvalidOperationException(string.Format(
                                        BOL.Properties.Resources.IDS_NOBINFOUNDFORITEMS, reservationDetail.ReservationItemNumber));
                                }
                            }
                            else if (!string.IsNullOrEmpty(_pickObject.CribBin)
                                  && !string.Equals(_pickObject.CribBin, issueBin.CribBin))
                            {
                                issueBin.ChangeCribBin(_pickObject.CribBin);
                            }

                            // Set usage from other crib (USAGECRIBBIN)
                            if (!string.IsNullOrEmpty(reservationDetail.UsageCribBin))
                            {
                                if (!reservationDetail.UsageCribBin.Equals(issueBin.CribBin))
                                    issueBin.UsageCribBin = reservationDetail.UsageCribBin;
                            }
                            else if (!string.Equals(issueBin.CribBin, reservationDetail.ReservationCribBin))
                            {
                                issueBin.UsageCribBin = reservationDetail.ReservationCribBin;
                            }

                            if (!string.IsNullOrEmpty(issueBin.UsageCribBin))
                            {
                                issueBin.UsageType = UsageType.OtherCrib;
                            }
                            else
                            {
                                issueBin.UsageType = UsageType.Standard;
                            }
                        }

                        WO wo = null;

                        // For the NewWO option a record is created from the reservation, and its
                        // WONo replaces the one copied from the reservation.
                        if (reservation.ReservationWOCreateOption.GetValueOrDefault()
                            == (byte)PickItemObject.WorkOrderCreateOption.NewWO)
                        {
                            wo = WO.CreateFromReservation(reservation, reservationDetail);
                            issueManager.WONo = wo.WONo;
                        }

                        // When the user declines the warnings or errors, this item and all later
                        // ones are left unsaved. The code after the loop still runs and reloads
                        // both grids.
                        if (!ExceptionHelper.ShowWarningsOrErrors(issueManager))
                            break;

                        // Save the issue transaction
                        issueManager = issueManager.Save();

                        int pickType;
                        // The pick type is read before its entry is removed. A row with no entry
                        // leaves pickType at 0.
                        PickTypeCache.TryGetValue(reservationDetail, out pickType);
                        PickTypeCache.Remove(reservationDetail);
                        // Removing the issued row's entries keeps it from being issued again while
                        // the caches survive the reload.
                        gridWithQtyControl1.ValueCache.Remove(reservationDetail);

                        // Follow-up steps run only when the saved transaction has at least one bin
                        // row flagged Added.
                        if (issueManager.BinList.Count(x => x.IsFlagSet(IssueBinFlags.Added)) > 0)
                        {
                            if (pickType == (int)PickItemObject.PickType.Return)
                            {
                                // For the Return pick type the detail is reloaded, and an Active
                                // detail is set back to NewReq and saved.
                                reservationDetail = reservationDetail.Refresh();
                                if (reservationDetail.IsDetailStatus(ReservationDetail.Statuses.Active))
                                {
                                    reservationDetail.ReservationDetailStatus = (byte)ReservationDetail.Statuses.NewReq;
                                    reservationDetail = reservationDetail.Save();
                                }
                            }

                            reservation.CheckReservationComplete();

                            //Print WO Batch
                            if (issueManager.BatchId.GetValueOrDefault() > 0)
                            {
                                if (reservation.ReservationWOCreateOption.GetValueOrDefault()
                                    == (int)PickItemObject.WorkOrderCreateOption.NewWO
                                    && issueManager.WONo != null)
                                {
                                    CmCrystal.PrintAReportIfExists("Reservation Pick with WO.Rpt", PrintCode.FinalCopy
                                        , string.Format("{{ReservationDetail.ReservationDetailNo}} = {0} AND {{WO.WONo}} = {1} AND {{Trans.BatchId}} = {2}"
                                        , reservationDetail.ReservationDetailNo, issueManager.WONo, issueManager.BatchId.GetValueOrDefault()));
                                }
                                else
                                {
                                    CmCrystal.PrintAReportIfExists("Reservation Pick.Rpt", PrintCode.FinalCopy
                                        , string.Format("{{ReservationDetail.ReservationDetailNo}} = {0} AND {{Trans.BatchId}} = {1}"
                                        , reservationDetail.ReservationDetailNo, issueManager.BatchId.Value));
                                }
                            }

                            // The AutoPrint option defaults to off when the setting is absent.
                            if (Data.Util.LocalSettingsCache
                                .Get("Options", "AutoPrint", false))
                            {
                                if (issueManager.BatchId.GetValueOrDefault(0) > 0)
                                {
                                    CmCrystal.PrintOneRecordReport("TranPick.rpt", "Trans.BatchID",
                                        issueManager.BatchId.GetValueOrDefault(0), PrintCode.OnePerBatch);
                                    CmCrystal.PrintAReportIfExists("TranPic2.Rpt", PrintCode.OnePerBatch
                                        , string.Format("{{Trans.BatchId}} = {0}", issueManager.BatchId.GetValueOrDefault(0)));
                                }
                            }

                            if (issueManager.BatchId != null)
                            {
                                // Labels go to each crib's configured label printer, which is
                                // resolved per crib through the callback.
                                IssueManager.PrintIssueLabels(issueManager.BinList,
                                    issueManager.BatchId.Value, (filter, crib) => CmCrystal.PrintOneRecordReport("TransLab.Rpt",
                                            filter, PrintCode.OnePerBatch, Crib.GetCachedCrib(crib).LabelPrinterName));
                            }

                            if (Data.Util.LocalSettingsCache
                                .Get("Options", "CheckOutReportIssue", false))
                            {
                                if (Data.Util.LocalSettingsCache.Get("Options",
                                        "CORptIssueFODOnly", false))
                                {
                                    // With the FOD-only option on, the checkout report is skipped
                                    // for employees without FOD control on a non-FOD transaction.
                                    if (issueManager.Employee.EmployeeFODControl.GetValueOrDefault() <= 0 &&
                                        !issueManager.IsFODTransaction())
                                    {
                                        continue;
                                    }
                                }

                                CmCrystal.PrintOneRecordReport("EmployeeCheckout.Rpt", "Employee.ID",
                                    issueManager.EmployeeID, PrintCode.OnePerBatch);
                            }
                        }
                    }
                }

                //Force the bin list to reload after issue as inventory might be different.
                _binListFilter = (Csla.WORMapper.SQLFilterBuilder)string.Empty;

                // RefreshDataSource clears CurrentDetail, so UpdateBinList builds "1=0". That
                // differs from the empty filter just stored, so the bin list is re-queried.
                this.RefreshDataSource();
            }
            else
            {
                // Nothing was entered, so the beep is the only effect.
                SystemSounds.Beep.Play();
            }
        }
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Container for designer components; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		/// <summary>
		/// Designer-typed as PickItemObject; PrebindControls replaces the type with the live
		/// instance.
		/// </summary>
		private System.Windows.Forms.BindingSource pickItemObjectBindingSource;
		/// <summary>
		/// Chained to pickItemObjectBindingSource through the "Reservations" member, so its current
		/// item follows the reservation grid.
		/// </summary>
		private System.Windows.Forms.BindingSource reservationsBindingSource;
		private WxGridView wxGridView1;
		private DevExpress.XtraEditors.MemoEdit reservationSpecialInstructionsMemoEdit;
		private DevExpress.XtraEditors.MemoEdit reservationCommentsMemoEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraEditors.TextEdit onHandAllTextEdit;
		private DevExpress.XtraEditors.TextEdit onHandSelectedTextEdit;
		private DevExpress.XtraEditors.TextEdit reservedQtyAllTextEdit;
		private DevExpress.XtraEditors.TextEdit reservedQtySelectedTextEdit;
		private DevExpress.XtraEditors.TextEdit totalResAllTextEdit;
		private DevExpress.XtraEditors.TextEdit totalResSelectedTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		/// <summary>
		/// The bin grid, filled by UpdateBinList with STATION rows; its view is read-only.
		/// </summary>
		private WxGrid wxGrid1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarLargeButtonItem barItemIssue;
		private DevExpress.XtraBars.BarLargeButtonItem barItemConsolidate;
		private DevExpress.XtraBars.BarLargeButtonItem barItemRetrieve;
		private DevExpress.XtraBars.BarLargeButtonItem barItemWalkIns;
		private DevExpress.XtraBars.BarLargeButtonItem barItemAllCribs;
		private DevExpress.XtraBars.BarLargeButtonItem barItemZeroQuantity;
		private DevExpress.XtraBars.BarLargeButtonItem barItemFilter;
		private DevExpress.XtraBars.BarLargeButtonItem barItemClearFilter;
		/// <summary>
		/// Reservation grid with a quantity column; its GetDataEvent is wired in
		/// InitializeComponent and answered by gridWithQtyControl1_GetDataEvent.
		/// </summary>
		private GridWithQtyControl gridWithQtyControl1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraBars.BarLargeButtonItem barItemRefresh;
		private DevExpress.XtraBars.Bar bar2;
		/// <summary>
		/// Status caption: shows the retrieved tray or bin while locked and the ready text
		/// otherwise.
		/// </summary>
		private DevExpress.XtraBars.BarStaticItem barStaticItem1;
		private DevExpress.XtraBars.BarEditItem barItemProgress;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		/// <summary>
		/// Writes byte 1 when checked and 0 when unchecked into ReservationWOCreateOption, which
		/// IssueItems compares with WorkOrderCreateOption.NewWO.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit reservationWOCreateOptionCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

		/// <summary>
		/// Releases the components container before the base cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer wiring. Walk-Ins, All Cribs and Unfillable share ChangePickObject, and those
		/// three plus Retrieve are check buttons whose Down state the handlers read. The summary
		/// text boxes are read-only bindings to pick-object properties.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.gridWithQtyControl1 = new GridWithQtyControl();
			this.wxGrid1 = new WxGrid();
			this.wxGridView1 = new WxGridView();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barItemIssue = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemConsolidate = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemRetrieve = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemWalkIns = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemAllCribs = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemZeroQuantity = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemFilter = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemClearFilter = new DevExpress.XtraBars.BarLargeButtonItem();
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
			this.barItemProgress = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.onHandAllTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.pickItemObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.onHandSelectedTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.reservedQtyAllTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.reservedQtySelectedTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.totalResAllTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.totalResSelectedTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.reservationSpecialInstructionsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.reservationCommentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.reservationsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.reservationWOCreateOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.onHandAllTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pickItemObjectBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.onHandSelectedTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reservedQtyAllTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reservedQtySelectedTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.totalResAllTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.totalResSelectedTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationSpecialInstructionsMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationCommentsMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationWOCreateOptionCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.reservationWOCreateOptionCheckEdit);
			this.mainLayoutControl.Controls.Add(this.gridWithQtyControl1);
			this.mainLayoutControl.Controls.Add(this.wxGrid1);
			this.mainLayoutControl.Controls.Add(this.labelControl2);
			this.mainLayoutControl.Controls.Add(this.labelControl1);
			this.mainLayoutControl.Controls.Add(this.onHandAllTextEdit);
			this.mainLayoutControl.Controls.Add(this.onHandSelectedTextEdit);
			this.mainLayoutControl.Controls.Add(this.reservedQtyAllTextEdit);
			this.mainLayoutControl.Controls.Add(this.reservedQtySelectedTextEdit);
			this.mainLayoutControl.Controls.Add(this.totalResAllTextEdit);
			this.mainLayoutControl.Controls.Add(this.totalResSelectedTextEdit);
			this.mainLayoutControl.Controls.Add(this.reservationSpecialInstructionsMemoEdit);
			this.mainLayoutControl.Controls.Add(this.reservationCommentsMemoEdit);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 60);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(595, 472);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// gridWithQtyControl1
			// 
			this.gridWithQtyControl1.ColumnProfileKey = "RESERVATIONDETAIL-PICKITEM";
			this.gridWithQtyControl1.EntityTypeName = "RESERVATIONDETAIL";
			this.gridWithQtyControl1.Location = new System.Drawing.Point(12, 205);
			this.gridWithQtyControl1.MainLayoutControl = null;
			this.gridWithQtyControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gridWithQtyControl1.Name = "gridWithQtyControl1";
			this.gridWithQtyControl1.Size = new System.Drawing.Size(571, 89);
			this.gridWithQtyControl1.TabIndex = 17;
			this.gridWithQtyControl1.VisibilityIndex = 0;
			this.gridWithQtyControl1.GetDataEvent += new GetDataEventHandler(this.gridWithQtyControl1_GetDataEvent);
			// 
			// wxGrid1
			// 
			this.wxGrid1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
			gridLevelNode1.RelationName = "Level1";
			this.wxGrid1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
			gridLevelNode1});
			this.wxGrid1.Location = new System.Drawing.Point(12, 298);
			this.wxGrid1.MainView = this.wxGridView1;
			this.wxGrid1.Margin = new System.Windows.Forms.Padding(2);
			this.wxGrid1.MasterDetailMode = false;
			this.wxGrid1.MenuManager = this.barManager1;
			this.wxGrid1.Name = "wxGrid1";
			this.wxGrid1.Size = new System.Drawing.Size(571, 162);
			this.wxGrid1.TabIndex = 16;
			this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.wxGridView1});
			this.wxGrid1.ViewName = null;
			// 
			// wxGridView1
			// 
			this.wxGridView1.BestFitMaxRowCount = 50;
			this.wxGridView1.ColumnProfileKey = "STATION-PICKITEM";
			this.wxGridView1.GridControl = this.wxGrid1;
			this.wxGridView1.Name = "wxGridView1";
			this.wxGridView1.OptionsBehavior.AutoPopulateColumns = false;
			this.wxGridView1.OptionsBehavior.ReadOnly = true;
			this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
			this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
			this.wxGridView1.OptionsHint.ShowCellHints = false;
			this.wxGridView1.OptionsView.ColumnAutoWidth = false;
			this.wxGridView1.TableName = "PickItemObject";
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1,
			this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barItemIssue,
			this.barItemConsolidate,
			this.barItemRetrieve,
			this.barItemWalkIns,
			this.barItemAllCribs,
			this.barItemZeroQuantity,
			this.barItemFilter,
			this.barItemClearFilter,
			this.barItemRefresh,
			this.barStaticItem1,
			this.barItemProgress});
			this.barManager1.MaxItemId = 17;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemProgressBar1});
			this.barManager1.StatusBar = this.bar2;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemIssue),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemConsolidate),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemRetrieve),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemWalkIns, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemAllCribs),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemZeroQuantity),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemRefresh, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemFilter, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItemClearFilter)});
			this.bar1.Text = "Tools";
			// 
			// barItemIssue
			// 
			this.barItemIssue.Caption = "Issue";
			this.barItemIssue.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.Issue_Items_32;
			this.barItemIssue.Hint = "Issue the currently selected item";
			this.barItemIssue.Id = 6;
			this.barItemIssue.Name = "barItemIssue";
			this.barItemIssue.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemIssue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemIssue_ItemClick);
			// 
			// barItemConsolidate
			// 
			this.barItemConsolidate.Caption = "Consolidate";
			this.barItemConsolidate.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_level_32;
			this.barItemConsolidate.Hint = "Consolidate the current tray";
			this.barItemConsolidate.Id = 7;
			this.barItemConsolidate.Name = "barItemConsolidate";
			this.barItemConsolidate.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemConsolidate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemConsolidate_ItemClick);
			// 
			// barItemRetrieve
			// 
			this.barItemRetrieve.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemRetrieve.Caption = "Retrieve";
			this.barItemRetrieve.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_zoom_32;
			this.barItemRetrieve.Hint = "Retrieve selected bin";
			this.barItemRetrieve.Id = 8;
			this.barItemRetrieve.Name = "barItemRetrieve";
			this.barItemRetrieve.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemRetrieve.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRetrieve_ItemClick);
			// 
			// barItemWalkIns
			// 
			this.barItemWalkIns.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemWalkIns.Caption = "Walk-Ins";
			this.barItemWalkIns.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.clients_zoom_32;
			this.barItemWalkIns.Hint = "Show walk-in reservations only";
			this.barItemWalkIns.Id = 9;
			this.barItemWalkIns.Name = "barItemWalkIns";
			this.barItemWalkIns.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemWalkIns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangePickObject);
			// 
			// barItemAllCribs
			// 
			this.barItemAllCribs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemAllCribs.Caption = "All Cribs";
			this.barItemAllCribs.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_down_32;
			this.barItemAllCribs.Hint = "Toggle display between reservations for this crib or all cribs";
			this.barItemAllCribs.Id = 10;
			this.barItemAllCribs.Name = "barItemAllCribs";
			this.barItemAllCribs.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemAllCribs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangePickObject);
			// 
			// barItemZeroQuantity
			// 
			this.barItemZeroQuantity.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemZeroQuantity.Caption = "Unfillable";
			this.barItemZeroQuantity.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.time_zoom_inactive_32;
			this.barItemZeroQuantity.Hint = "Show reservations that have zero quantity on hand";
			this.barItemZeroQuantity.Id = 11;
			this.barItemZeroQuantity.Name = "barItemZeroQuantity";
			this.barItemZeroQuantity.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemZeroQuantity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangePickObject);
			// 
			// barItemRefresh
			// 
			this.barItemRefresh.Caption = "Refresh";
			this.barItemRefresh.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.refresh_32;
			this.barItemRefresh.Hint = "Reload list from database";
			this.barItemRefresh.Id = 14;
			this.barItemRefresh.Name = "barItemRefresh";
			this.barItemRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRefresh_ItemClick);
			// 
			// barItemFilter
			// 
			this.barItemFilter.Caption = "Filter";
			this.barItemFilter.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
			this.barItemFilter.Hint = "Build a grid filter";
			this.barItemFilter.Id = 12;
			this.barItemFilter.Name = "barItemFilter";
			this.barItemFilter.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFilter_ItemClick);
			// 
			// barItemClearFilter
			// 
			this.barItemClearFilter.Caption = "Clear Filter";
			this.barItemClearFilter.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
			this.barItemClearFilter.Hint = "Clear filter criteria";
			this.barItemClearFilter.Id = 13;
			this.barItemClearFilter.Name = "barItemClearFilter";
			this.barItemClearFilter.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemClearFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemClearFilter_ItemClick);
			// 
			// bar2
			// 
			this.bar2.BarName = "Custom 3";
			this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barItemProgress, "", false, true, true, 157)});
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Custom 3";
			// 
			// barStaticItem1
			// 
			this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barStaticItem1.Caption = "Ready";
			this.barStaticItem1.Id = 15;
			this.barStaticItem1.Name = "barStaticItem1";
			this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barStaticItem1.Width = 32;
			// 
			// barItemProgress
			// 
			this.barItemProgress.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.barItemProgress.Caption = "barEditItem1";
			this.barItemProgress.Edit = this.repositoryItemProgressBar1;
			this.barItemProgress.Id = 16;
			this.barItemProgress.Name = "barItemProgress";
			// 
			// repositoryItemProgressBar1
			// 
			this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.Margin = new System.Windows.Forms.Padding(2);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(2);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(2);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.Margin = new System.Windows.Forms.Padding(2);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(512, 67);
			this.labelControl2.Margin = new System.Windows.Forms.Padding(2);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(59, 13);
			this.labelControl2.StyleController = this.mainLayoutControl;
			this.labelControl2.TabIndex = 15;
			this.labelControl2.Text = "All Locations";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(449, 67);
			this.labelControl1.Margin = new System.Windows.Forms.Padding(2);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(59, 26);
			this.labelControl1.StyleController = this.mainLayoutControl;
			this.labelControl1.TabIndex = 14;
			this.labelControl1.Text = "Selected \r\nCribBin/Tray";
			// 
			// onHandAllTextEdit
			// 
			this.onHandAllTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pickItemObjectBindingSource, "OnHandAll", true));
			this.onHandAllTextEdit.Location = new System.Drawing.Point(504, 157);
			this.onHandAllTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.onHandAllTextEdit.Name = "onHandAllTextEdit";
			this.onHandAllTextEdit.Properties.ReadOnly = true;
			this.onHandAllTextEdit.Size = new System.Drawing.Size(55, 20);
			this.onHandAllTextEdit.StyleController = this.mainLayoutControl;
			this.onHandAllTextEdit.TabIndex = 13;
			// 
			// pickItemObjectBindingSource
			// 
			this.pickItemObjectBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.PickItemObject);
			// 
			// onHandSelectedTextEdit
			// 
			this.onHandSelectedTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pickItemObjectBindingSource, "OnHandTray", true));
			this.onHandSelectedTextEdit.Location = new System.Drawing.Point(431, 157);
			this.onHandSelectedTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.onHandSelectedTextEdit.Name = "onHandSelectedTextEdit";
			this.onHandSelectedTextEdit.Properties.ReadOnly = true;
			this.onHandSelectedTextEdit.Size = new System.Drawing.Size(69, 20);
			this.onHandSelectedTextEdit.StyleController = this.mainLayoutControl;
			this.onHandSelectedTextEdit.TabIndex = 12;
			// 
			// reservedQtyAllTextEdit
			// 
			this.reservedQtyAllTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pickItemObjectBindingSource, "ReservedQtyAll", true));
			this.reservedQtyAllTextEdit.Location = new System.Drawing.Point(504, 133);
			this.reservedQtyAllTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.reservedQtyAllTextEdit.Name = "reservedQtyAllTextEdit";
			this.reservedQtyAllTextEdit.Properties.ReadOnly = true;
			this.reservedQtyAllTextEdit.Size = new System.Drawing.Size(55, 20);
			this.reservedQtyAllTextEdit.StyleController = this.mainLayoutControl;
			this.reservedQtyAllTextEdit.TabIndex = 11;
			// 
			// reservedQtySelectedTextEdit
			// 
			this.reservedQtySelectedTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pickItemObjectBindingSource, "ReservedQtySelected", true));
			this.reservedQtySelectedTextEdit.Location = new System.Drawing.Point(431, 133);
			this.reservedQtySelectedTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.reservedQtySelectedTextEdit.Name = "reservedQtySelectedTextEdit";
			this.reservedQtySelectedTextEdit.Properties.ReadOnly = true;
			this.reservedQtySelectedTextEdit.Size = new System.Drawing.Size(69, 20);
			this.reservedQtySelectedTextEdit.StyleController = this.mainLayoutControl;
			this.reservedQtySelectedTextEdit.TabIndex = 10;
			// 
			// totalResAllTextEdit
			// 
			this.totalResAllTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pickItemObjectBindingSource, "TotalResAll", true));
			this.totalResAllTextEdit.Location = new System.Drawing.Point(504, 109);
			this.totalResAllTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.totalResAllTextEdit.Name = "totalResAllTextEdit";
			this.totalResAllTextEdit.Properties.ReadOnly = true;
			this.totalResAllTextEdit.Size = new System.Drawing.Size(55, 20);
			this.totalResAllTextEdit.StyleController = this.mainLayoutControl;
			this.totalResAllTextEdit.TabIndex = 9;
			// 
			// totalResSelectedTextEdit
			// 
			this.totalResSelectedTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pickItemObjectBindingSource, "TotalResSelected", true));
			this.totalResSelectedTextEdit.Location = new System.Drawing.Point(431, 109);
			this.totalResSelectedTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.totalResSelectedTextEdit.Name = "totalResSelectedTextEdit";
			this.totalResSelectedTextEdit.Properties.ReadOnly = true;
			this.totalResSelectedTextEdit.Size = new System.Drawing.Size(69, 20);
			this.totalResSelectedTextEdit.StyleController = this.mainLayoutControl;
			this.totalResSelectedTextEdit.TabIndex = 8;
			// 
			// reservationSpecialInstructionsMemoEdit
			// 
			this.reservationSpecialInstructionsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pickItemObjectBindingSource, "ReservationSpecialInstructions", true));
			this.reservationSpecialInstructionsMemoEdit.Location = new System.Drawing.Point(12, 134);
			this.reservationSpecialInstructionsMemoEdit.Margin = new System.Windows.Forms.Padding(2);
			this.reservationSpecialInstructionsMemoEdit.Name = "reservationSpecialInstructionsMemoEdit";
			this.reservationSpecialInstructionsMemoEdit.Properties.ReadOnly = true;
			this.reservationSpecialInstructionsMemoEdit.Size = new System.Drawing.Size(230, 67);
			this.reservationSpecialInstructionsMemoEdit.StyleController = this.mainLayoutControl;
			this.reservationSpecialInstructionsMemoEdit.TabIndex = 7;
			// 
			// reservationCommentsMemoEdit
			// 
			this.reservationCommentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pickItemObjectBindingSource, "ReservationComments", true));
			this.reservationCommentsMemoEdit.Location = new System.Drawing.Point(12, 51);
			this.reservationCommentsMemoEdit.Margin = new System.Windows.Forms.Padding(2);
			this.reservationCommentsMemoEdit.Name = "reservationCommentsMemoEdit";
			this.reservationCommentsMemoEdit.Properties.ReadOnly = true;
			this.reservationCommentsMemoEdit.Size = new System.Drawing.Size(230, 63);
			this.reservationCommentsMemoEdit.StyleController = this.mainLayoutControl;
			this.reservationCommentsMemoEdit.TabIndex = 6;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem3,
			this.layoutControlItem4,
			this.layoutControlGroup1,
			this.layoutControlItem12,
			this.layoutControlItem13,
			this.layoutControlItem1});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(595, 472);
			this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.reservationCommentsMemoEdit;
			this.layoutControlItem3.CustomizationFormText = "Reservation Comments:";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 23);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(234, 83);
			this.layoutControlItem3.Text = "Reservation Comments:";
			this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem3.TextSize = new System.Drawing.Size(158, 13);
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.reservationSpecialInstructionsMemoEdit;
			this.layoutControlItem4.CustomizationFormText = "Reservation Special Instructions:";
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 106);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(234, 87);
			this.layoutControlItem4.Text = "Reservation Special Instructions:";
			this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem4.TextSize = new System.Drawing.Size(158, 13);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.AllowCustomizeChildren = false;
			this.layoutControlGroup1.CustomizationFormText = "Reservation Pick Summary";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlGroup2,
			this.layoutControlItem11,
			this.layoutControlItem2,
			this.emptySpaceItem1});
			this.layoutControlGroup1.Location = new System.Drawing.Point(234, 23);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(341, 170);
			this.layoutControlGroup1.Text = "Reservation Pick Summary";
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem5,
			this.layoutControlItem6,
			this.layoutControlItem8,
			this.layoutControlItem10,
			this.layoutControlItem7,
			this.layoutControlItem9});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 30);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(317, 96);
			this.layoutControlGroup2.Text = "layoutControlGroup2";
			this.layoutControlGroup2.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.totalResSelectedTextEdit;
			this.layoutControlItem5.CustomizationFormText = "Total Reservations";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(234, 24);
			this.layoutControlItem5.Text = "Total Reservations";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(158, 13);
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.totalResAllTextEdit;
			this.layoutControlItem6.CustomizationFormText = "Total Res All:";
			this.layoutControlItem6.Location = new System.Drawing.Point(234, 0);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(59, 24);
			this.layoutControlItem6.Text = "Total Res All:";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextToControlDistance = 0;
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.reservedQtyAllTextEdit;
			this.layoutControlItem8.CustomizationFormText = "Reserved Qty All:";
			this.layoutControlItem8.Location = new System.Drawing.Point(234, 24);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(59, 24);
			this.layoutControlItem8.Text = "Reserved Qty All:";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextToControlDistance = 0;
			this.layoutControlItem8.TextVisible = false;
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.onHandAllTextEdit;
			this.layoutControlItem10.CustomizationFormText = "On Hand All:";
			this.layoutControlItem10.Location = new System.Drawing.Point(234, 48);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(59, 24);
			this.layoutControlItem10.Text = "On Hand All:";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem10.TextToControlDistance = 0;
			this.layoutControlItem10.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.reservedQtySelectedTextEdit;
			this.layoutControlItem7.CustomizationFormText = "Reserved Qty";
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(234, 24);
			this.layoutControlItem7.Text = "Reserved Qty";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(158, 13);
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.onHandSelectedTextEdit;
			this.layoutControlItem9.CustomizationFormText = "On-Hand Qty";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 48);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(234, 24);
			this.layoutControlItem9.Text = "On-Hand Qty";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(158, 13);
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.labelControl2;
			this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
			this.layoutControlItem11.Location = new System.Drawing.Point(254, 0);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(63, 30);
			this.layoutControlItem11.Text = "layoutControlItem11";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem11.TextToControlDistance = 0;
			this.layoutControlItem11.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.labelControl1;
			this.layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
			this.layoutControlItem2.Location = new System.Drawing.Point(191, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(63, 30);
			this.layoutControlItem2.Text = "layoutControlItem2";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(191, 30);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.wxGrid1;
			this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 286);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(575, 166);
			this.layoutControlItem12.Text = "layoutControlItem12";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem12.TextToControlDistance = 0;
			this.layoutControlItem12.TextVisible = false;
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.gridWithQtyControl1;
			this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 193);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(575, 93);
			this.layoutControlItem13.Text = "layoutControlItem13";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextToControlDistance = 0;
			this.layoutControlItem13.TextVisible = false;
			// 
			// reservationsBindingSource
			// 
			this.reservationsBindingSource.DataMember = "Reservations";
			this.reservationsBindingSource.DataSource = this.pickItemObjectBindingSource;
			// 
			// repositoryItemLookUpEdit1
			// 
			this.repositoryItemLookUpEdit1.AutoHeight = false;
			this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Pick Type")});
			this.repositoryItemLookUpEdit1.DisplayMember = "Value";
			this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			this.repositoryItemLookUpEdit1.NullText = "";
			this.repositoryItemLookUpEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.repositoryItemLookUpEdit1.ValueMember = "Key";
			// 
			// reservationWOCreateOptionCheckEdit
			// 
			this.reservationWOCreateOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.reservationsBindingSource, "ReservationWOCreateOption", true));
			this.reservationWOCreateOptionCheckEdit.Location = new System.Drawing.Point(12, 12);
			this.reservationWOCreateOptionCheckEdit.MenuManager = this.barManager1;
			this.reservationWOCreateOptionCheckEdit.Name = "reservationWOCreateOptionCheckEdit";
			this.reservationWOCreateOptionCheckEdit.Properties.Caption = "Create Work Order for this Reservation";
			this.reservationWOCreateOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.reservationWOCreateOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
			this.reservationWOCreateOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
			this.reservationWOCreateOptionCheckEdit.Size = new System.Drawing.Size(571, 19);
			this.reservationWOCreateOptionCheckEdit.StyleController = this.mainLayoutControl;
			this.reservationWOCreateOptionCheckEdit.TabIndex = 18;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.reservationWOCreateOptionCheckEdit;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(575, 23);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// PickItemCntrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "PickItemCntrl";
			this.Size = new System.Drawing.Size(595, 560);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.onHandAllTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pickItemObjectBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.onHandSelectedTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reservedQtyAllTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reservedQtySelectedTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.totalResAllTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.totalResSelectedTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationSpecialInstructionsMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationCommentsMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationWOCreateOptionCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

	}
}
