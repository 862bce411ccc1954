/*
 * Edits the STATION record that the host's binding source points at, through a DevExpress layout
 * of editors all bound to sTATIONBindingSource. PrebindControls runs once outside the designer: it
 * fills the lookup lists, wires the popup grid events and subscribes to barcode events, which
 * OnHandleDestroyed removes again. UpdateBindingSource runs for each new current record. It caches
 * it in CurrentStation, rebinds, refreshes the crib-space, stock-from-bin and lot lists, and
 * applies security and dispatcher checks to the editors. Cached filters, item and crib values let
 * each lookup reload only when its inputs change. Button handlers pass CurrentStation or an editor
 * value to Dispatcher commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using Csla.WORMapper;
using DevExpress.XtraEditors;


namespace ValviVik.CribMaster.UI.PropertyPage.BinControls
{
	/// <summary>
	/// Summary description for BinInfoControl.
	/// </summary>
	public class BinInfoControl : PropertyPageWithProtectedKeyControl
	{
		/// <summary>
		/// Read once in PrebindControls and stays false until then; ShowRecoveryBillingFields hides
		/// both recovery layout items while it is false.
		/// </summary>
		bool _enableRecoveryBilling;

		/// <summary>
		/// Item number the lot list was last checked for; ShowLotNumberList reloads the list when
		/// CurrentStation.Item differs from it.
		/// </summary>
		private string prevItem;
        /// <summary>
        /// Filter used by the last item popup load; itemPopupGridEdit_OnGetForceReload builds a
        /// fresh filter and forces a reload when the two are not equal.
        /// </summary>
        private SQLFilterBuilder _itemFilter;
		/// <summary>
		/// Crib the space-tracking layout was last set up for; CheckSpaceTracking does nothing
		/// while CurrentStation.Crib equals this value, and the field starts at 0.
		/// </summary>
		private int _prevCrib;
		/// <summary>
		/// Filter behind the current stock-from-bin list; UpdateStockFromCribList queries again
		/// only when the station's filter no longer equals it.
		/// </summary>
		private SQLFilterBuilder _stockFromCribListFilter;
		private IList<STATION> _stockFromCribList;
		/// <summary>
		/// Snapshot of the station's CribBin and filter at the last primary-bin popup load,
		/// compared in primaryCribBinPopupGridEdit_OnGetForceReload.
		/// </summary>
		private string _lastCribBin;
		private SQLFilterBuilder _primaryCribBinFilter;

		public BinInfoControl() 
		{
			InitializeComponent();
		}

		/// <summary>
		/// When the base check returns false for "Bin", the same control is checked again against
		/// "CribBin" and that second result is returned; other properties get the base result
		/// unchanged.
		/// </summary>
		protected override bool CheckAndSetError(Control control, Csla.Core.BusinessBase obj, string property) 
		{
			bool bControlReturn = base.CheckAndSetError(control, obj, property);
			if (!bControlReturn && property == "Bin")
			{
				// Heaven help us, we may need to bind to two properties!
				bControlReturn = base.CheckAndSetError(control, obj, "CribBin");
			}
			return bControlReturn;
		}

		/// <summary>
		/// Set only in UpdateBindingSource, as src.Current cast with "as", so it is null when the
		/// current record is not a STATION; most handlers read it.
		/// </summary>
		public STATION CurrentStation
		{
			get;
			private set;
		}

		#region Binding Helper Methods
		/// <summary>
		/// Skipped in the designer. Each lookup's NullText is taken from index 0 of its list, so
		/// both lists must hold at least one entry or indexing throws.
		/// </summary>
		protected override void PrebindControls() 
		{
			if ( !DesignMode ) 
			{
				_enableRecoveryBilling = GlobalSettingsCache.Get("Options", "EnableRecoveryBilling", false);

				BinTypeList binTypeList = BinTypeList.GetList();
				binTypeLookUpEdit.Properties.DataSource = binTypeList;
				binTypeLookUpEdit.Properties.NullText = binTypeList[0].Value;

				IList<Csla.NameValueListBase<short, string>.NameValuePair> priceTypeList = PriceTypeList.GetAvailablePriceTypes();
				priceTypeLookUpEdit.Properties.DataSource = priceTypeList;
				priceTypeLookUpEdit.Properties.NullText = priceTypeList[0].Value;

				// The popup minimum size scales with the editor: at the designer size of 124 by 20
				// it becomes 372 by 300, replacing the designer's 640 by 520.
				itemPopupGridEdit.Properties.PopupFormMinSize = new System.Drawing.Size(itemPopupGridEdit.Width * 3, itemPopupGridEdit.Height * 15);
                itemPopupGridEdit.PopupGrid.Grid.MainGridView.OptionsView.ColumnAutoWidth = false;
                itemPopupGridEdit.PopupGrid.Grid.MainGridView.ColumnProfileKey = "BINPROPERTIES-ITEMS";
                // GetDataEvent loads the item list and stores the filter, and OnGetForceReload
                // compares against that stored filter, so both handlers share _itemFilter.
                itemPopupGridEdit.GetDataEvent += new GetDataEventHandler(itemPopupGridEdit_GetDataEvent);
                itemPopupGridEdit.OnGetForceReload += new GetResultEventHandler(itemPopupGridEdit_OnGetForceReload);

				cribBindingSource.DataSource = Crib.GetAllCachedCribs ( true );

                ColumnEditHelper.InitTableLookupEditor(cribSpaceIdGridLookUpEdit.Properties, typeof(CribSpace), "Crib Space");
                cribSpaceIdGridLookUpEdit.Properties.DisplayMember = "CribBinPrefix";

                // The cycle count class cache is loaded before GetList reads from it.
                CycleCountClass.Cache.LoadCache();
                effectiveCycleCountClassLookUpEdit.Properties.DataSource = CycleCountClass.Cache.GetList();
                // With scheduled price changes turned off, the Plus button on the override issue
                // price editor is hidden.
                if (!GlobalSettingsCache.EnableScheduledPriceChange)
                {
                    UI.Util.ButtonEditHelper.ShowEditorButton(overrideIssuePricePopupContainerEdit.Properties.Buttons, DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, false);
                }

                //assigned lot number 
                ColumnEditHelper.InitTableLookupEditor(lookupLotNumber.Properties, typeof(STATION), "Lot No");

                // The lot editor first gets the generic table lookup setup, then is overwritten by
                // the custom editor registered for STATION.StationLotNo.
                ColumnEditHelper.Editor editor = ColumnEditHelper.StaticHelper.GetEditor(typeof(STATION), "StationLotNo");
				lookupLotNumber.Properties.Assign(editor.GetCustomEditor());
                //assigned lot number end

                ShowRecoveryBillingFields();

				// Removed again in OnHandleDestroyed so the manager stops calling into this
				// control once its handle is gone.
				BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
				BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;

				// Tells the base class which editor holds the key field it protects.
				KeyField = binTextEdit.Properties;
			}
		}

        /// <summary>
        /// Used from editor change events, where the typed item has to be pushed into the station
        /// before the lot list is checked.
        /// </summary>
        private void ShowLotNumberList()
        {
            ShowLotNumberList(true);
        }
     


        /// <summary>
        /// Acts only when the EnforceOneLotperBin option is on and the station has an item.
        /// Otherwise lot visibility and prevItem are left unchanged. bForceUpdate first writes the
        /// item editor's text into the bound station.
        /// </summary>
        private void ShowLotNumberList(bool bForceUpdate) 
		{
			if ( bForceUpdate ) 
			{
				ControlHelper.ForceBindingUpdate ( itemPopupGridEdit );
			}

			if ( GlobalSettingsCache.Get<bool> ( "Options", "EnforceOneLotperBin", false ) && 
				CurrentStation != null && CurrentStation.Item != null ) 
			{
				// The lot editor and its spacer are shown together, only for items that track lot
				// numbers.
				bool bShowLotList = CurrentStation != null && CurrentStation.IsTrackLotNumber;

				emptyLotNumber.Visibility =
					layoutLotNumber.Visibility = (bShowLotList ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never);

                if (bShowLotList)
                {
                    // The list is reloaded when the item changed. It is also reloaded when the
                    // item is the same but the station's nonzero lot number is missing from the
                    // loaded list. For example, with StationLotNo 42 and no entry with LotNo 42,
                    // the list is fetched again so the value can be displayed.
                    bool setLotList = !CurrentStation.Item.Equals(prevItem);                    
                    if (!setLotList && lookupLotNumber.Properties.DataSource != null && CurrentStation.StationLotNo.GetValueOrDefault() != 0)
                        setLotList = !((IList<CribMaster.Data.LotNumber>)lookupLotNumber.Properties.DataSource).Any(q =>
                        q.LotNo == CurrentStation.StationLotNo);                  
                    
                    if (setLotList)
                        lookupLotNumber.Properties.DataSource = ObjectListFactory.GetLookupList(typeof(CribMaster.Data.LotNumber), "LotItemNumber={0}",
                          "LotNo", CurrentStation.Item);
                }

                // Recorded even when the lot list is hidden, so turning lot tracking on later for
                // the same item does not by itself trigger a reload.
                prevItem = CurrentStation.Item;                                
            }                
		}

		/// <summary>
		/// The crib can be chosen only while the record is new; once saved, the crib editor is
		/// read-only.
		/// </summary>
		protected override void ProtectKeyFieldCore(BindingSource src) 
		{
			base.ProtectKeyFieldCore(src);
			cribLookUpEdit.Properties.ReadOnly = !((Csla.Core.ITrackStatus)src.Current).IsNew;
		}

		/// <summary>
		/// Detaches the handlers added in PrebindControls; without this the barcode manager would
		/// keep a reference to a disposed control.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
			BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Returns 1 to claim the barcode when its type is "$X", and 0 otherwise.
		/// </summary>
		private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
		{
			return BarCodeParsingManager.IsBarCodeTypeEx("$X") ? 1 : 0;
		}

		/// <summary>
		/// For a "$X" barcode, looks up the crib space by the parsed prefix. If that space belongs
		/// to another crib, it moves the station to that crib and reruns CheckSpaceTracking before
		/// setting CribSpaceId, so the space lookup already lists the new crib's spaces. It returns
		/// 1 for every barcode, including ones it ignores.
		/// </summary>
		private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
		{
			string strPrefix;
			if (BOL.Util.BarCodeResolver.GetBarCodeID(e.Data, out strPrefix) == "$X")
			{
				if (CurrentStation != null)
				{
					var space = CribSpace.GetFirst("CRIBBINPREFIX={0}", "CRIBBINPREFIX", strPrefix);
					if (space != null && space.Crib != CurrentStation.Crib)
					{
						// CribSpace.Crib is narrowed to short to match STATION.Crib.
						CurrentStation.Crib = (short)space.Crib;
						CheckSpaceTracking();
					}
					if (space != null)
					{
						CurrentStation.CribSpaceId = space.CribSpaceId;
					}
				}
			}
			return 1;
		}

        /// <summary>
        /// Asks the popup to reload only when the consignment filter for the current crib differs
        /// from the one used for the last load; this relies on SQLFilterBuilder equality.
        /// </summary>
        private void itemPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args) 
        {
            args.Result = !GetItemFilter().Equals(_itemFilter);
        }

        /// <summary>
        /// Stores the filter before loading so the next force-reload check compares against exactly
        /// what was queried.
        /// </summary>
        private void itemPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args) 
        {
            _itemFilter = GetItemFilter();
            args.DataSource = ObjectListFactory.GetLookupList(typeof(INVENTRY), _itemFilter);
        }

		/// <summary>
		/// Returns an empty filter unless the station's crib is a consignment crib. In that case
		/// only items with an ALTVENDOR row for the crib's vendor are allowed. CurrentStation must
		/// not be null here.
		/// </summary>
		private SQLFilterBuilder GetItemFilter()
		{
			SQLFilterBuilder filterBuilder = new SQLFilterBuilder();
			Crib crib = Crib.GetCachedCrib(CurrentStation.Crib);
			if (crib != null && crib.IsVendorOptionType(CribVendorOptions.Consignment))
			{
				filterBuilder.AppendFormat("EXISTS (SELECT * FROM ALTVENDOR WHERE ALTVENDOR.ITEMNUMBER=INVENTRY.ITEMNUMBER AND ALTVENDOR.VENDORNUMBER={0})", crib.CribVendorNumber);
			}
			return filterBuilder;
		}

		/// <summary>
		/// Runs on each change of current record. Field caches must be refreshed before the
		/// permission checks, and ShowLotNumberList gets false because the editors already show the
		/// newly bound record.
		/// </summary>
		protected override void UpdateBindingSource(BindingSource src) 
		{
			if (!DesignMode) 
			{
				CurrentStation = src.Current as STATION;

				sTATIONBindingSource.DataSource = src.Current;

				if (CurrentStation != null)
				{
					// The later steps read CurrentStation without a null check, so the rest of
					// this method expects the current record to be a STATION.
					CheckSpaceTracking();
				}
				UpdateStockFromCribList();
				ShowLotNumberList(false);

				// Buttons[0] is the single Plus button added in the designer; it and direct
				// editing are enabled only when the dispatcher allows BinQuantityChangeCommand for
				// this station.
				bool bBinQuantityChange = Dispatcher.IsEnabled("BinQuantityChangeCommand", this, CurrentStation);
				binQuantityButtonEdit.Properties.ReadOnly = !bBinQuantityChange;
				binQuantityButtonEdit.Properties.Buttons[0].Enabled = bBinQuantityChange;

				printBinLabelButton.Enabled = Dispatcher.IsEnabled("PrintOneBinLabel", this, CurrentStation);

				layoutControlGroupCycleCounting.Enabled = CribMaster.BOL.WxUser.SecurityManager.Global.
					CurrentUserHasAccessTo("Cycle Counting:Crib/Bin Configuration", CurrentStation);

				// Mirrors includeInCycleCountingCheckEdit_CheckedChanged for the freshly loaded
				// record, since that event need not fire when binding sets the value.
				if (!CurrentStation.IncludeInCycleCounting)
				{
					overrideCycleCountCheckEdit.Enabled = false;
					effectiveCycleCountClassLookUpEdit.Enabled = false;
				}
				else
				{
					overrideCycleCountCheckEdit.Enabled = true;
					effectiveCycleCountClassLookUpEdit.Enabled = true;
				}

				itemPopupGridEdit.EditControl.Properties.ReadOnly = !CurrentStation.CanChangeItemNumber(false);

				// Users with cost access get editable price fields and consignment. The FIFO
				// option is turned off only when FIFO is disabled globally, and is otherwise left
				// as it was. Users without access get protected price fields and both check boxes
				// disabled.
				if (SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:Cost Information", CurrentStation))
				{
					ControlHelper.ProtectEditField(overrideIssuePricePopupContainerEdit, false);
					ControlHelper.ProtectEditField(totalPriceTextEdit, false, true);
					ControlHelper.ProtectEditField(totalValueSpinEdit, false, true);
					ControlHelper.ProtectEditField(priceTypeLookUpEdit, false);
					consignmentCheckEdit.Enabled = true;
					if (!GlobalSettingsCache.IsFIFOEnabled)
						fIFOTrackingOptionCheckEdit.Enabled = false;
				}
				else
				{
					ControlHelper.ProtectEditField(overrideIssuePricePopupContainerEdit, true);
					ControlHelper.ProtectEditField(totalPriceTextEdit, true);
					ControlHelper.ProtectEditField(totalValueSpinEdit, true);
					ControlHelper.ProtectEditField(priceTypeLookUpEdit, true);
					fIFOTrackingOptionCheckEdit.Enabled = false;
					consignmentCheckEdit.Enabled = false;
				}
			}
		}

        /// <summary>
        /// Runs only when the crib differs from _prevCrib. It shows the storage space and prefix
        /// items and their two spacers only for space-tracking cribs. For those cribs it loads that
        /// crib's spaces, switching the lookup to server mode when the list is an IListServer.
        /// </summary>
        private void CheckSpaceTracking()
		{
			if (CurrentStation.Crib != _prevCrib)
			{
                bool isSpaceCrib = CurrentStation.IsSpaceTrackingCrib;
                DevExpress.XtraLayout.Utils.LayoutVisibility visibility = isSpaceCrib ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutItemCribBinPrefix.Visibility = visibility;
                layoutItemStorageSpace.Visibility = visibility;
                emptySpaceItem3.Visibility = visibility;
                emptySpaceItem5.Visibility = visibility;

                if (isSpaceCrib)
                {
                    var cribSpaces = ObjectListFactory.GetLookupList(typeof(CribSpace), "CRIB={0}", "CRIBBINPREFIX", CurrentStation.Crib);
                    cribSpaceIdGridLookUpEdit.Properties.ServerMode = cribSpaces is DevExpress.Data.IListServer;
                    cribSpaceIdGridLookUpEdit.Properties.DataSource = cribSpaces;
                }

                // Recorded for non-space cribs too, so moving between bins of the same crib skips
                // the lookup.
                _prevCrib = CurrentStation.Crib;
			}
		}

		/// <summary>
		/// Queries the bin list only when the station's filter changed. The editor is disabled when
		/// the station has an item but no candidate bins. The designer also binds Enabled to
		/// IsStockFromCribBinAllowed.
		/// </summary>
		protected void UpdateStockFromCribList()
		{
			SQLFilterBuilder filter = CurrentStation.GetStockFromCribBinListFilter();
			if (!filter.Equals(_stockFromCribListFilter))
			{
				stockFromCribBinLookUpEdit.Properties.DataSource = _stockFromCribList = STATION.GetStockFromCribBinList(filter);
				_stockFromCribListFilter = filter;
				if (!String.IsNullOrEmpty(CurrentStation.Item) && (_stockFromCribList == null || _stockFromCribList.Count == 0))
				{
					stockFromCribBinLookUpEdit.Enabled = false;
				}
				else
				{
					stockFromCribBinLookUpEdit.Enabled = true;
				}
			}
		}

        /// <summary>
        /// The Ellipsis button opens the item's property page, keyed by the text shown in the
        /// editor.
        /// </summary>
        private void itemPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) 
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), itemPopupGridEdit.DisplayText));
            }
        }

		/// <summary>
		/// The Redo button on the read-only quantity editor is the only way this page resets the
		/// plant quantity.
		/// </summary>
		private void quantityButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo && CurrentStation != null)
			{
				CurrentStation.ResetPlantQuantity();
			}
		}

		private void stockFromCribBinLookUpEdit_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
			{
				Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(STATION), stockFromCribBinLookUpEdit.EditValue));
			}
		}

		/// <summary>
		/// Refreshes on entry so changes to crib or item since load are reflected; the filter
		/// comparison keeps this cheap when nothing changed.
		/// </summary>
		private void stockFromCribBinLookUpEdit_Enter(object sender, EventArgs e)
		{
			UpdateStockFromCribList();
		}

		/// <summary>
		/// Pushes the typed quantity into the station before the command runs, so the command sees
		/// the edited value.
		/// </summary>
		private void binQuantityButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
			{
				ControlHelper.ForceBindingUpdate(binQuantityButtonEdit);
				Dispatcher.ExecuteCommand("BinQuantityChangeCommand", this, CurrentStation);
			}
		}

		private void cribLookUpEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
			{
				Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(Crib), cribLookUpEdit.EditValue));
			}
		}

		/// <summary>
		/// Shared EditValueChanged handler for the item and stock-from-bin editors. The Ellipsis
		/// button is enabled only when the value is not null, DBNull or an empty string. The lot
		/// list is then refreshed with a forced binding update, also after stock-from-bin changes.
		/// </summary>
		private void LookupEdit_CheckPropertiesButton(object sender, EventArgs e)
		{
			ButtonEdit edit = sender as ButtonEdit;
			if (edit != null)
			{
				bool bEnable;
				if (edit.EditValue == null || edit.EditValue == System.DBNull.Value 
                    || (edit.EditValue is String && String.IsNullOrEmpty((string) edit.EditValue))) 
				{
					bEnable = false;
				}
				else
				{
					bEnable = true;
				}
					
				UI.Util.ButtonEditHelper.EnableEditorButton(edit, DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, bEnable);
			}
            ShowLotNumberList();
		}

		private void binQuantityButtonEdit_EditValueChanged(object sender, EventArgs e)
		{

		}

		private void binQuantityButtonEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
		{

		}
		#endregion

		/// <summary>
		/// Only the two dependent editors are toggled; the check box value itself reaches the
		/// station through its binding.
		/// </summary>
		private void includeInCycleCountingCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			if (includeInCycleCountingCheckEdit.Checked)
			{
				overrideCycleCountCheckEdit.Enabled = true;
				effectiveCycleCountClassLookUpEdit.Enabled = true;
			}
			else
			{
				overrideCycleCountCheckEdit.Enabled = false;
				effectiveCycleCountClassLookUpEdit.Enabled = false;
			}
		}

		/// <summary>
		/// Rebinds the scheduled price control to the current record each time the popup opens,
		/// when there is one.
		/// </summary>
		private void overrideIssuePricePopupContainerEdit_QueryPopUp(object sender, CancelEventArgs e)
		{
			if (CurrentStation != null)
			{
                scheduledPriceChangeControl1.SetBindingSource(this.sTATIONBindingSource);
			}
		}

		private void overrideIssuePricePopupContainerEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
			{
				// Set the value to null, they can always cancel from the popup editor
				overrideIssuePricePopupContainerEdit.EditValue = null;
			}
		}

		private void printBinLabelButton_Click(object sender, System.EventArgs e)
		{
			Dispatcher.ExecuteCommand("PrintOneBinLabel", this, CurrentStation);
		}

        /// <summary>
        /// Saves the bin first and stops when the save fails. When no parent PropertyPageControl is
        /// found, the command runs without saving.
        /// </summary>
        private void createReworkBinButton_Click(object sender, EventArgs e)
        {
            PropertyPageControl control = ControlFactory.FindParentControl<PropertyPageControl>(this);

            // Save the current bin without closing the edit screen.
            if (control != null)
            {
                if (!control.SaveCurrentObject(true))
                {
                    return;
                }
            }

            Dispatcher.ExecuteCommand("CreateReworkBin", this, CurrentStation);
        }

		/// <summary>
		/// A crib picked in the editor reaches the station on validation, so space tracking is
		/// checked again here.
		/// </summary>
		private void cribLookUpEdit_Validated(object sender, EventArgs e)
		{
			CheckSpaceTracking();
		}

		/// <summary>
		/// Loads bins allowed as primary for the station and snapshots its CribBin and filter; with
		/// no station, DataSource is left unset.
		/// </summary>
		private void primaryCribBinPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
		{
            STATION station = CurrentStation;
            if (station != null)
			{
                SQLFilterBuilder filter = station.GetPrimaryCribBinFilter();
                args.DataSource = ObjectListFactory.GetLookupList(typeof(STATION), filter);
                _lastCribBin = station.CribBin;
                _primaryCribBinFilter = filter;
			}
		}

		/// <summary>
		/// Forces a reload when the station's CribBin changed or the primary-bin filter for its
		/// crib and item differs from the last load. With no station, Result is left untouched.
		/// </summary>
		private void primaryCribBinPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
		{
			STATION station = CurrentStation;
			if (station != null)
			{
				args.Result = (!String.Equals(station.CribBin, _lastCribBin)
					|| !object.Equals(_primaryCribBinFilter, STATION.GetPrimaryCribBinFilter(station.Crib, station.Item)));
			}
		}

		private void primaryCribBinPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
			{
				Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(STATION), primaryCribBinPopupGridEdit.DisplayText));
			}
		}

		/// <summary>
		/// Compares against a boxed byte, so only a byte 3 enables the primary bin editor; an int 3
		/// would not be equal under object.Equals.
		/// </summary>
		private void binTypeLookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
            SetSecondaryBin(object.Equals((byte)3, binTypeLookUpEdit.EditValue));
		}

        private void SetSecondaryBin(bool bSecondary)
        {
            primaryCribBinPopupGridEdit.Enabled = bSecondary;
        }

		/// <summary>
		/// Blank or whitespace-only typed text clears the stock-from bin instead of being treated
		/// as a new value.
		/// </summary>
		private void stockFromCribBinLookUpEdit_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
		{
			if (e.DisplayValue == null || string.IsNullOrEmpty(e.DisplayValue.ToString().TrimEnd()))
			{
                stockFromCribBinLookUpEdit.EditValue = null;
			}
		}

		private void consignmentOptionCheckEdit_EditValueChanged(object sender, EventArgs e)
		{
			ShowRecoveryBillingFields();
		}

		/// <summary>
		/// With recovery billing off, both the option and the recovery group are hidden. With it
		/// on, the option is shown and the group follows the option's checked state.
		/// </summary>
		private void ShowRecoveryBillingFields()
		{
			if (_enableRecoveryBilling)
			{
				layoutControlItemConsignmentOption.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				layoutControlGroupRecovery.Visibility = (consignmentOptionCheckEdit.Checked) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}
			else
			{
				layoutControlItemConsignmentOption.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				layoutControlGroupRecovery.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}
		}

		/// <summary>
		/// Commits pending edits in the scheduled price control when its popup closes.
		/// </summary>
		private void overrideIssuePricePopupContainerEdit_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
		{
            scheduledPriceChangeControl1.EndEdit();
        }

		/// <summary>
		/// In read-only mode the rework button's Enabled binding to IsReworkable is removed, so it
		/// no longer follows the record; switching back does nothing here.
		/// </summary>
		protected override void OnSetReadOnly ( bool bReadOnly ) 
		{
			if ( bReadOnly ) 
			{
				createReworkBinButton.DataBindings.Clear();
			}
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose ( bool disposing ) 
		{
			// Disposing the container releases the designer-created components, including both
			// binding sources.
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.burnQuantityTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.sTATIONBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.ownedPriceTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.ownedQuantityTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.consignedPriceTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.consignedQuantityTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.consignmentOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.primaryCribBinPopupGridEdit = new PopupGridEdit();
			this.cribSpaceIdGridLookUpEdit = new DevExpress.XtraEditors.GridLookUpEdit();
			this.cribSpaceIdGridLookUpEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.fIFOTrackingOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.printBinLabelButton = new DevExpress.XtraEditors.SimpleButton();
			this.createReworkBinButton = new DevExpress.XtraEditors.SimpleButton();
			this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
			this.scheduledPriceChangeControl1 = new ValviVik.CribMaster.UI.PropertyPage.BinControls.ScheduledPriceChangeControl();
			this.overrideIssuePricePopupContainerEdit = new DevExpress.XtraEditors.PopupContainerEdit();
			this.effectiveCycleCountClassLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.includeInCycleCountingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.cribLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.cribBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.binQuantityButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.description1TextEdit = new DevExpress.XtraEditors.TextEdit();
			this.overrideCycleCountCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.quantityButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.commentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.binTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.itemPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
			this.binTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.storageSpaceSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.stationCheckOutTimeLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.totalPriceTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.totalValueSpinEdit = new DevExpress.XtraEditors.TextEdit();
			this.priceTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.dateLastCountDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.overrideDefaultQtySpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.binCapacitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.stockFromCribBinLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.stopIssueCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.consignmentCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.autoDeleteCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.lookupLotNumber = new DevExpress.XtraEditors.GridLookUpEdit();
			this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.delayedIssueIntervalSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroupCycleCounting = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemFIFOTracking = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItemConsignmentOption = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroupRecovery = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutLotNumber = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptyLotNumber = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutItemStorageSpace = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemCribBinPrefix = new DevExpress.XtraLayout.LayoutControlItem();
			this.delayedIssueIntervalLayout = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.burnQuantityTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sTATIONBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ownedPriceTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ownedQuantityTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consignedPriceTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consignedQuantityTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consignmentOptionCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primaryCribBinPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primaryCribBinPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribSpaceIdGridLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribSpaceIdGridLookUpEditView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fIFOTrackingOptionCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
			this.popupContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.overrideIssuePricePopupContainerEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.effectiveCycleCountClassLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeInCycleCountingCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.binQuantityButtonEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.description1TextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.overrideCycleCountCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.quantityButtonEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.binTypeLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.binTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.storageSpaceSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stationCheckOutTimeLimitSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.totalPriceTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.totalValueSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.priceTypeLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastCountDateEdit.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastCountDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.overrideDefaultQtySpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.binCapacitySpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stockFromCribBinLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stopIssueCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consignmentCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.autoDeleteCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupLotNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.delayedIssueIntervalSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCycleCounting)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemFIFOTracking)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConsignmentOption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRecovery)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutLotNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptyLotNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemStorageSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemCribBinPrefix)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.delayedIssueIntervalLayout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.burnQuantityTextEdit);
			this.layoutControl1.Controls.Add(this.ownedPriceTextEdit);
			this.layoutControl1.Controls.Add(this.ownedQuantityTextEdit);
			this.layoutControl1.Controls.Add(this.consignedPriceTextEdit);
			this.layoutControl1.Controls.Add(this.consignedQuantityTextEdit);
			this.layoutControl1.Controls.Add(this.consignmentOptionCheckEdit);
			this.layoutControl1.Controls.Add(this.primaryCribBinPopupGridEdit);
			this.layoutControl1.Controls.Add(this.cribSpaceIdGridLookUpEdit);
			this.layoutControl1.Controls.Add(this.fIFOTrackingOptionCheckEdit);
			this.layoutControl1.Controls.Add(this.printBinLabelButton);
			this.layoutControl1.Controls.Add(this.createReworkBinButton);
			this.layoutControl1.Controls.Add(this.popupContainerControl1);
			this.layoutControl1.Controls.Add(this.overrideIssuePricePopupContainerEdit);
			this.layoutControl1.Controls.Add(this.effectiveCycleCountClassLookUpEdit);
			this.layoutControl1.Controls.Add(this.includeInCycleCountingCheckEdit);
			this.layoutControl1.Controls.Add(this.cribLookUpEdit);
			this.layoutControl1.Controls.Add(this.binQuantityButtonEdit);
			this.layoutControl1.Controls.Add(this.description1TextEdit);
			this.layoutControl1.Controls.Add(this.overrideCycleCountCheckEdit);
			this.layoutControl1.Controls.Add(this.quantityButtonEdit);
			this.layoutControl1.Controls.Add(this.commentsMemoEdit);
			this.layoutControl1.Controls.Add(this.binTypeLookUpEdit);
			this.layoutControl1.Controls.Add(this.itemPopupGridEdit);
			this.layoutControl1.Controls.Add(this.binTextEdit);
			this.layoutControl1.Controls.Add(this.storageSpaceSpinEdit);
			this.layoutControl1.Controls.Add(this.stationCheckOutTimeLimitSpinEdit);
			this.layoutControl1.Controls.Add(this.totalPriceTextEdit);
			this.layoutControl1.Controls.Add(this.totalValueSpinEdit);
			this.layoutControl1.Controls.Add(this.priceTypeLookUpEdit);
			this.layoutControl1.Controls.Add(this.dateLastCountDateEdit);
			this.layoutControl1.Controls.Add(this.overrideDefaultQtySpinEdit);
			this.layoutControl1.Controls.Add(this.binCapacitySpinEdit);
			this.layoutControl1.Controls.Add(this.stockFromCribBinLookUpEdit);
			this.layoutControl1.Controls.Add(this.stopIssueCheckEdit);
			this.layoutControl1.Controls.Add(this.consignmentCheckEdit);
			this.layoutControl1.Controls.Add(this.autoDeleteCheckEdit);
			this.layoutControl1.Controls.Add(this.lookupLotNumber);
			this.layoutControl1.Controls.Add(this.delayedIssueIntervalSpinEdit);
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(929, 774);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// burnQuantityTextEdit
			// 
			this.burnQuantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "BurnQuantity", true));
			this.burnQuantityTextEdit.Location = new System.Drawing.Point(797, 333);
			this.burnQuantityTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.burnQuantityTextEdit.Name = "burnQuantityTextEdit";
			this.burnQuantityTextEdit.Properties.ReadOnly = true;
			this.burnQuantityTextEdit.Size = new System.Drawing.Size(108, 20);
			this.burnQuantityTextEdit.StyleController = this.layoutControl1;
			this.burnQuantityTextEdit.TabIndex = 54;
			// 
			// sTATIONBindingSource
			// 
			this.sTATIONBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.STATION);
			// 
			// ownedPriceTextEdit
			// 
			this.ownedPriceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OwnedPrice", true));
			this.ownedPriceTextEdit.Location = new System.Drawing.Point(484, 357);
			this.ownedPriceTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.ownedPriceTextEdit.Name = "ownedPriceTextEdit";
			this.ownedPriceTextEdit.Properties.DisplayFormat.FormatString = "c4";
			this.ownedPriceTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.ownedPriceTextEdit.Properties.ReadOnly = true;
			this.ownedPriceTextEdit.Size = new System.Drawing.Size(166, 20);
			this.ownedPriceTextEdit.StyleController = this.layoutControl1;
			this.ownedPriceTextEdit.TabIndex = 53;
			// 
			// ownedQuantityTextEdit
			// 
			this.ownedQuantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OwnedQuantity", true));
			this.ownedQuantityTextEdit.Location = new System.Drawing.Point(484, 333);
			this.ownedQuantityTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.ownedQuantityTextEdit.Name = "ownedQuantityTextEdit";
			this.ownedQuantityTextEdit.Properties.ReadOnly = true;
			this.ownedQuantityTextEdit.Size = new System.Drawing.Size(166, 20);
			this.ownedQuantityTextEdit.StyleController = this.layoutControl1;
			this.ownedQuantityTextEdit.TabIndex = 52;
			// 
			// consignedPriceTextEdit
			// 
			this.consignedPriceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "ConsignedPrice", true));
			this.consignedPriceTextEdit.Location = new System.Drawing.Point(167, 357);
			this.consignedPriceTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.consignedPriceTextEdit.Name = "consignedPriceTextEdit";
			this.consignedPriceTextEdit.Properties.DisplayFormat.FormatString = "c4";
			this.consignedPriceTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.consignedPriceTextEdit.Properties.ReadOnly = true;
			this.consignedPriceTextEdit.Size = new System.Drawing.Size(170, 20);
			this.consignedPriceTextEdit.StyleController = this.layoutControl1;
			this.consignedPriceTextEdit.TabIndex = 51;
			// 
			// consignedQuantityTextEdit
			// 
			this.consignedQuantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "ConsignedQuantity", true));
			this.consignedQuantityTextEdit.Location = new System.Drawing.Point(167, 333);
			this.consignedQuantityTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.consignedQuantityTextEdit.Name = "consignedQuantityTextEdit";
			this.consignedQuantityTextEdit.Properties.ReadOnly = true;
			this.consignedQuantityTextEdit.Size = new System.Drawing.Size(170, 20);
			this.consignedQuantityTextEdit.StyleController = this.layoutControl1;
			this.consignedQuantityTextEdit.TabIndex = 50;
			// 
			// consignmentOptionCheckEdit
			// 
			this.consignmentOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "ConsignmentOption", true));
			this.consignmentOptionCheckEdit.Location = new System.Drawing.Point(402, 12);
			this.consignmentOptionCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.consignmentOptionCheckEdit.Name = "consignmentOptionCheckEdit";
			this.consignmentOptionCheckEdit.Properties.Caption = "Recovery Managed";
			this.consignmentOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.consignmentOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
			this.consignmentOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
			this.consignmentOptionCheckEdit.Size = new System.Drawing.Size(190, 19);
			this.consignmentOptionCheckEdit.StyleController = this.layoutControl1;
			this.consignmentOptionCheckEdit.TabIndex = 49;
			this.consignmentOptionCheckEdit.EditValueChanged += new System.EventHandler(this.consignmentOptionCheckEdit_EditValueChanged);
			// 
			// primaryCribBinPopupGridEdit
			// 
			this.primaryCribBinPopupGridEdit.AutoMinPopupSize = true;
			this.primaryCribBinPopupGridEdit.AutoUpdateOnPopupClosed = true;
			this.primaryCribBinPopupGridEdit.ColumnNames = null;
			this.primaryCribBinPopupGridEdit.ColumnProfileKey = null;
			this.primaryCribBinPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.sTATIONBindingSource, "PrimaryCribBin", true));
			this.primaryCribBinPopupGridEdit.DataSource = null;
			this.primaryCribBinPopupGridEdit.DisplayMember = null;
			this.primaryCribBinPopupGridEdit.DisplayText = null;
			this.primaryCribBinPopupGridEdit.EditValue = null;
			this.primaryCribBinPopupGridEdit.Filter = null;
			this.primaryCribBinPopupGridEdit.Location = new System.Drawing.Point(568, 133);
			this.primaryCribBinPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.primaryCribBinPopupGridEdit.Name = "primaryCribBinPopupGridEdit";
			this.primaryCribBinPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.primaryCribBinPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
			this.primaryCribBinPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.primaryCribBinPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.primaryCribBinPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.primaryCribBinPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.primaryCribBinPopupGridEdit.Size = new System.Drawing.Size(163, 20);
			this.primaryCribBinPopupGridEdit.StyleController = null;
			this.primaryCribBinPopupGridEdit.TabIndex = 48;
			this.primaryCribBinPopupGridEdit.TableName = null;
			this.primaryCribBinPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.primaryCribBinPopupGridEdit.GetDataEvent += new ValviVik.CribMaster.UI.Controls.GetDataEventHandler(this.primaryCribBinPopupGridEdit_GetDataEvent);
			this.primaryCribBinPopupGridEdit.OnGetForceReload += new ValviVik.CribMaster.UI.GetResultEventHandler(this.primaryCribBinPopupGridEdit_OnGetForceReload);
			this.primaryCribBinPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.primaryCribBinPopupGridEdit_ButtonClick);
			// 
			// cribSpaceIdGridLookUpEdit
			// 
			this.cribSpaceIdGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "CribSpaceId", true));
			this.cribSpaceIdGridLookUpEdit.Location = new System.Drawing.Point(568, 279);
			this.cribSpaceIdGridLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cribSpaceIdGridLookUpEdit.Name = "cribSpaceIdGridLookUpEdit";
			this.cribSpaceIdGridLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.cribSpaceIdGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cribSpaceIdGridLookUpEdit.Properties.DisplayMember = "CribBinPrefix";
			this.cribSpaceIdGridLookUpEdit.Properties.NullText = "";
			this.cribSpaceIdGridLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.cribSpaceIdGridLookUpEdit.Properties.ValueMember = "CribSpaceId";
			this.cribSpaceIdGridLookUpEdit.Properties.View = this.cribSpaceIdGridLookUpEditView;
			this.cribSpaceIdGridLookUpEdit.Size = new System.Drawing.Size(137, 20);
			this.cribSpaceIdGridLookUpEdit.StyleController = this.layoutControl1;
			this.cribSpaceIdGridLookUpEdit.TabIndex = 47;
			// 
			// cribSpaceIdGridLookUpEditView
			// 
			this.cribSpaceIdGridLookUpEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.cribSpaceIdGridLookUpEditView.Name = "cribSpaceIdGridLookUpEditView";
			this.cribSpaceIdGridLookUpEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.cribSpaceIdGridLookUpEditView.OptionsView.ShowGroupPanel = false;
			// 
			// fIFOTrackingOptionCheckEdit
			// 
			this.fIFOTrackingOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "FIFOTrackingOption", true));
			this.fIFOTrackingOptionCheckEdit.Location = new System.Drawing.Point(709, 207);
			this.fIFOTrackingOptionCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.fIFOTrackingOptionCheckEdit.Name = "fIFOTrackingOptionCheckEdit";
			this.fIFOTrackingOptionCheckEdit.Properties.Caption = "Enable FIFO Tracking";
			this.fIFOTrackingOptionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.fIFOTrackingOptionCheckEdit.Properties.ValueChecked = ((byte)(1));
			this.fIFOTrackingOptionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
			this.fIFOTrackingOptionCheckEdit.Size = new System.Drawing.Size(208, 19);
			this.fIFOTrackingOptionCheckEdit.StyleController = this.layoutControl1;
			this.fIFOTrackingOptionCheckEdit.TabIndex = 46;
			// 
			// printBinLabelButton
			// 
			this.printBinLabelButton.Location = new System.Drawing.Point(825, 157);
			this.printBinLabelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.printBinLabelButton.Name = "printBinLabelButton";
			this.printBinLabelButton.Size = new System.Drawing.Size(92, 22);
			this.printBinLabelButton.StyleController = this.layoutControl1;
			this.printBinLabelButton.TabIndex = 45;
			this.printBinLabelButton.Text = "Print Bin Label";
			this.printBinLabelButton.Click += new System.EventHandler(this.printBinLabelButton_Click);
			// 
			// createReworkBinButton
			// 
			this.createReworkBinButton.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.sTATIONBindingSource, "IsReworkable", true));
			this.createReworkBinButton.Location = new System.Drawing.Point(796, 35);
			this.createReworkBinButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.createReworkBinButton.Name = "createReworkBinButton";
			this.createReworkBinButton.Size = new System.Drawing.Size(121, 22);
			this.createReworkBinButton.StyleController = this.layoutControl1;
			this.createReworkBinButton.TabIndex = 44;
			this.createReworkBinButton.Text = "Create &Rework Bin";
            this.createReworkBinButton.Click += new System.EventHandler(this.createReworkBinButton_Click);
			// 
			// popupContainerControl1
			// 
			this.popupContainerControl1.Controls.Add(this.scheduledPriceChangeControl1);
			this.popupContainerControl1.Location = new System.Drawing.Point(-3, 410);
			this.popupContainerControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.popupContainerControl1.Name = "popupContainerControl1";
			this.popupContainerControl1.Size = new System.Drawing.Size(297, 154);
			this.popupContainerControl1.TabIndex = 43;
			// 
			// scheduledPriceChangeControl1
			// 
			this.scheduledPriceChangeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scheduledPriceChangeControl1.Location = new System.Drawing.Point(0, 0);
			this.scheduledPriceChangeControl1.MainLayoutControl = null;
			this.scheduledPriceChangeControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.scheduledPriceChangeControl1.Name = "scheduledPriceChangeControl1";
			this.scheduledPriceChangeControl1.Size = new System.Drawing.Size(297, 154);
			this.scheduledPriceChangeControl1.TabIndex = 0;
			this.scheduledPriceChangeControl1.VisibilityIndex = 0;
			// 
			// overrideIssuePricePopupContainerEdit
			// 
			this.overrideIssuePricePopupContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OverrideIssuePrice", true));
			this.overrideIssuePricePopupContainerEdit.Location = new System.Drawing.Point(155, 207);
			this.overrideIssuePricePopupContainerEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.overrideIssuePricePopupContainerEdit.Name = "overrideIssuePricePopupContainerEdit";
			this.overrideIssuePricePopupContainerEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.overrideIssuePricePopupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Schedule Price Change", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.overrideIssuePricePopupContainerEdit.Properties.CloseOnOuterMouseClick = false;
			this.overrideIssuePricePopupContainerEdit.Properties.DisplayFormat.FormatString = "c4";
			this.overrideIssuePricePopupContainerEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.overrideIssuePricePopupContainerEdit.Properties.PopupControl = this.popupContainerControl1;
			this.overrideIssuePricePopupContainerEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.overrideIssuePricePopupContainerEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.overrideIssuePricePopupContainerEdit.Size = new System.Drawing.Size(266, 20);
			this.overrideIssuePricePopupContainerEdit.StyleController = this.layoutControl1;
			this.overrideIssuePricePopupContainerEdit.TabIndex = 42;
			this.overrideIssuePricePopupContainerEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.overrideIssuePricePopupContainerEdit_QueryPopUp);
			this.overrideIssuePricePopupContainerEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.overrideIssuePricePopupContainerEdit_CloseUp);
			this.overrideIssuePricePopupContainerEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.overrideIssuePricePopupContainerEdit_ButtonClick);
			// 
			// effectiveCycleCountClassLookUpEdit
			// 
			this.effectiveCycleCountClassLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "EffectiveCycleCountClass", true));
			this.effectiveCycleCountClassLookUpEdit.Location = new System.Drawing.Point(468, 423);
			this.effectiveCycleCountClassLookUpEdit.Name = "effectiveCycleCountClassLookUpEdit";
			this.effectiveCycleCountClassLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.effectiveCycleCountClassLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CycleCountClassID", "Class")});
			this.effectiveCycleCountClassLookUpEdit.Properties.NullText = "";
			this.effectiveCycleCountClassLookUpEdit.Size = new System.Drawing.Size(260, 20);
			this.effectiveCycleCountClassLookUpEdit.StyleController = this.layoutControl1;
			this.effectiveCycleCountClassLookUpEdit.TabIndex = 41;
			// 
			// includeInCycleCountingCheckEdit
			// 
			this.includeInCycleCountingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "IncludeInCycleCounting", true));
			this.includeInCycleCountingCheckEdit.Location = new System.Drawing.Point(24, 423);
			this.includeInCycleCountingCheckEdit.Name = "includeInCycleCountingCheckEdit";
			this.includeInCycleCountingCheckEdit.Properties.Caption = "Include in Cycle Counting";
			this.includeInCycleCountingCheckEdit.Size = new System.Drawing.Size(297, 19);
			this.includeInCycleCountingCheckEdit.StyleController = this.layoutControl1;
			this.includeInCycleCountingCheckEdit.TabIndex = 39;
			this.includeInCycleCountingCheckEdit.CheckedChanged += new System.EventHandler(this.includeInCycleCountingCheckEdit_CheckedChanged);
			// 
			// cribLookUpEdit
			// 
			this.cribLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "Crib", true));
			this.cribLookUpEdit.Location = new System.Drawing.Point(155, 12);
			this.cribLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cribLookUpEdit.Name = "cribLookUpEdit";
			this.cribLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cribLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Crib Properties", null, null, true)});
			this.cribLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribMember", "Crib", 10, DevExpress.Utils.FormatType.Numeric, "d", true, DevExpress.Utils.HorzAlignment.Far),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", 30, "Name")});
			this.cribLookUpEdit.Properties.DataSource = this.cribBindingSource;
			this.cribLookUpEdit.Properties.DropDownRows = 15;
			this.cribLookUpEdit.Properties.NullText = "";
			this.cribLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.cribLookUpEdit.Properties.ValueMember = "CribMember";
			this.cribLookUpEdit.Size = new System.Drawing.Size(243, 20);
			this.cribLookUpEdit.StyleController = this.layoutControl1;
			this.cribLookUpEdit.TabIndex = 38;
			this.cribLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cribLookUpEdit_ButtonClick);
			this.cribLookUpEdit.Validated += new System.EventHandler(this.cribLookUpEdit_Validated);
			// 
			// cribBindingSource
			// 
			this.cribBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Crib);
			// 
			// binQuantityButtonEdit
			// 
			this.binQuantityButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "AdjustableBinQuantity", true));
			this.binQuantityButtonEdit.Location = new System.Drawing.Point(155, 109);
			this.binQuantityButtonEdit.Name = "binQuantityButtonEdit";
			this.binQuantityButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
			this.binQuantityButtonEdit.Size = new System.Drawing.Size(266, 20);
			this.binQuantityButtonEdit.StyleController = this.layoutControl1;
			this.binQuantityButtonEdit.TabIndex = 37;
			this.binQuantityButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.binQuantityButtonEdit_ButtonClick);
			this.binQuantityButtonEdit.EditValueChanged += new System.EventHandler(this.binQuantityButtonEdit_EditValueChanged);
			this.binQuantityButtonEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.binQuantityButtonEdit_CustomDisplayText);
			// 
			// description1TextEdit
			// 
			this.description1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "Description1", true));
			this.description1TextEdit.Location = new System.Drawing.Point(283, 61);
			this.description1TextEdit.Name = "description1TextEdit";
			this.description1TextEdit.Properties.ReadOnly = true;
			this.description1TextEdit.Size = new System.Drawing.Size(634, 20);
			this.description1TextEdit.StyleController = this.layoutControl1;
			this.description1TextEdit.TabIndex = 36;
			// 
			// overrideCycleCountCheckEdit
			// 
			this.overrideCycleCountCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OverrideCycleCount", true));
			this.overrideCycleCountCheckEdit.Location = new System.Drawing.Point(732, 423);
			this.overrideCycleCountCheckEdit.Name = "overrideCycleCountCheckEdit";
			this.overrideCycleCountCheckEdit.Properties.Caption = "Override";
			this.overrideCycleCountCheckEdit.Size = new System.Drawing.Size(173, 19);
			this.overrideCycleCountCheckEdit.StyleController = this.layoutControl1;
			this.overrideCycleCountCheckEdit.TabIndex = 40;
			// 
			// quantityButtonEdit
			// 
			this.quantityButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "Quantity", true));
			this.quantityButtonEdit.Location = new System.Drawing.Point(568, 109);
			this.quantityButtonEdit.Name = "quantityButtonEdit";
			this.quantityButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
			this.quantityButtonEdit.Properties.ReadOnly = true;
			this.quantityButtonEdit.Size = new System.Drawing.Size(349, 20);
			this.quantityButtonEdit.StyleController = this.layoutControl1;
			this.quantityButtonEdit.TabIndex = 35;
			this.quantityButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.quantityButtonEdit_ButtonClick);
			// 
			// commentsMemoEdit
			// 
			this.commentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "Comments", true));
			this.commentsMemoEdit.Location = new System.Drawing.Point(12, 475);
			this.commentsMemoEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.commentsMemoEdit.Name = "commentsMemoEdit";
			this.commentsMemoEdit.Size = new System.Drawing.Size(905, 287);
			this.commentsMemoEdit.StyleController = this.layoutControl1;
			this.commentsMemoEdit.TabIndex = 34;
			// 
			// binTypeLookUpEdit
			// 
			this.binTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "BinType", true));
			this.binTypeLookUpEdit.Location = new System.Drawing.Point(155, 133);
			this.binTypeLookUpEdit.Name = "binTypeLookUpEdit";
			this.binTypeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.binTypeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.binTypeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
			this.binTypeLookUpEdit.Properties.DisplayMember = "Value";
			this.binTypeLookUpEdit.Properties.NullText = "";
			this.binTypeLookUpEdit.Properties.ValueMember = "Key";
			this.binTypeLookUpEdit.Size = new System.Drawing.Size(266, 20);
			this.binTypeLookUpEdit.StyleController = this.layoutControl1;
			this.binTypeLookUpEdit.TabIndex = 33;
			this.binTypeLookUpEdit.EditValueChanged += new System.EventHandler(this.binTypeLookUpEdit_EditValueChanged);
			// 
			// itemPopupGridEdit
			// 
			this.itemPopupGridEdit.AutoMinPopupSize = true;
			this.itemPopupGridEdit.AutoUpdateOnPopupClosed = true;
			this.itemPopupGridEdit.ColumnNames = null;
			this.itemPopupGridEdit.ColumnProfileKey = "INVENTRY-POPUPGRIDEDIT";
			this.itemPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.sTATIONBindingSource, "Item", true));
			this.itemPopupGridEdit.DataSource = null;
			this.itemPopupGridEdit.DisplayMember = null;
			this.itemPopupGridEdit.DisplayText = null;
			this.itemPopupGridEdit.EditValue = null;
			this.itemPopupGridEdit.Filter = null;
			this.itemPopupGridEdit.Location = new System.Drawing.Point(155, 61);
			this.itemPopupGridEdit.Margin = new System.Windows.Forms.Padding(2);
			this.itemPopupGridEdit.Name = "itemPopupGridEdit";
			this.itemPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.itemPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "Item Lookup", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "Item Properties", null, null, true)});
			this.itemPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.itemPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.itemPopupGridEdit.Properties.PopupFormMinSize = new System.Drawing.Size(640, 520);
			this.itemPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.itemPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.itemPopupGridEdit.Size = new System.Drawing.Size(124, 20);
			this.itemPopupGridEdit.StyleController = this.layoutControl1;
			this.itemPopupGridEdit.TabIndex = 32;
			this.itemPopupGridEdit.TableName = "INVENTRY";
			this.itemPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.itemPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.itemPopupGridEdit_ButtonClick);
			this.itemPopupGridEdit.EditValueChanged += new System.EventHandler(this.LookupEdit_CheckPropertiesButton);
			// 
			// binTextEdit
			// 
			this.binTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "Bin", true));
			this.binTextEdit.Location = new System.Drawing.Point(155, 36);
			this.binTextEdit.Name = "binTextEdit";
			this.binTextEdit.Size = new System.Drawing.Size(243, 20);
			this.binTextEdit.StyleController = this.layoutControl1;
			this.binTextEdit.TabIndex = 31;
			// 
			// storageSpaceSpinEdit
			// 
			this.storageSpaceSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "StorageSpace", true));
			this.storageSpaceSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.storageSpaceSpinEdit.Location = new System.Drawing.Point(155, 279);
			this.storageSpaceSpinEdit.Name = "storageSpaceSpinEdit";
			this.storageSpaceSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.storageSpaceSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.storageSpaceSpinEdit.Size = new System.Drawing.Size(124, 20);
			this.storageSpaceSpinEdit.StyleController = this.layoutControl1;
			this.storageSpaceSpinEdit.TabIndex = 27;
			// 
			// stationCheckOutTimeLimitSpinEdit
			// 
			this.stationCheckOutTimeLimitSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "StationCheckOutTimeLimit", true));
			this.stationCheckOutTimeLimitSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.sTATIONBindingSource, "IsReturnable", true));
			this.stationCheckOutTimeLimitSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.stationCheckOutTimeLimitSpinEdit.Location = new System.Drawing.Point(155, 255);
			this.stationCheckOutTimeLimitSpinEdit.Name = "stationCheckOutTimeLimitSpinEdit";
			this.stationCheckOutTimeLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.stationCheckOutTimeLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.stationCheckOutTimeLimitSpinEdit.Size = new System.Drawing.Size(124, 20);
			this.stationCheckOutTimeLimitSpinEdit.StyleController = this.layoutControl1;
			this.stationCheckOutTimeLimitSpinEdit.TabIndex = 26;
			// 
			// totalPriceTextEdit
			// 
			this.totalPriceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "TotalPrice", true));
			this.totalPriceTextEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.totalPriceTextEdit.Location = new System.Drawing.Point(568, 231);
			this.totalPriceTextEdit.Name = "totalPriceTextEdit";
			this.totalPriceTextEdit.Properties.DisplayFormat.FormatString = "c2";
			this.totalPriceTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.totalPriceTextEdit.Properties.ReadOnly = true;
			this.totalPriceTextEdit.Size = new System.Drawing.Size(349, 20);
			this.totalPriceTextEdit.StyleController = this.layoutControl1;
			this.totalPriceTextEdit.TabIndex = 24;
			// 
			// totalValueSpinEdit
			// 
			this.totalValueSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "TotalValue", true));
			this.totalValueSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.totalValueSpinEdit.Location = new System.Drawing.Point(155, 231);
			this.totalValueSpinEdit.Name = "totalValueSpinEdit";
			this.totalValueSpinEdit.Properties.DisplayFormat.FormatString = "c2";
			this.totalValueSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.totalValueSpinEdit.Properties.ReadOnly = true;
			this.totalValueSpinEdit.Size = new System.Drawing.Size(266, 20);
			this.totalValueSpinEdit.StyleController = this.layoutControl1;
			this.totalValueSpinEdit.TabIndex = 23;
			// 
			// priceTypeLookUpEdit
			// 
			this.priceTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "PriceType", true));
			this.priceTypeLookUpEdit.Location = new System.Drawing.Point(568, 207);
			this.priceTypeLookUpEdit.MinimumSize = new System.Drawing.Size(137, 0);
			this.priceTypeLookUpEdit.Name = "priceTypeLookUpEdit";
			this.priceTypeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.priceTypeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
			this.priceTypeLookUpEdit.Properties.DisplayMember = "Value";
			this.priceTypeLookUpEdit.Properties.NullText = "";
			this.priceTypeLookUpEdit.Properties.ValueMember = "Key";
			this.priceTypeLookUpEdit.Size = new System.Drawing.Size(137, 20);
			this.priceTypeLookUpEdit.StyleController = this.layoutControl1;
			this.priceTypeLookUpEdit.TabIndex = 20;
			// 
			// dateLastCountDateEdit
			// 
			this.dateLastCountDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "DateLastCount", true));
			this.dateLastCountDateEdit.EditValue = null;
			this.dateLastCountDateEdit.Location = new System.Drawing.Point(568, 183);
			this.dateLastCountDateEdit.Name = "dateLastCountDateEdit";
			this.dateLastCountDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateLastCountDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateLastCountDateEdit.Size = new System.Drawing.Size(349, 20);
			this.dateLastCountDateEdit.StyleController = this.layoutControl1;
			this.dateLastCountDateEdit.TabIndex = 18;
			// 
			// overrideDefaultQtySpinEdit
			// 
			this.overrideDefaultQtySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OverrideDefaultQty", true));
			this.overrideDefaultQtySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.overrideDefaultQtySpinEdit.Location = new System.Drawing.Point(155, 183);
			this.overrideDefaultQtySpinEdit.Name = "overrideDefaultQtySpinEdit";
			this.overrideDefaultQtySpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.overrideDefaultQtySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.overrideDefaultQtySpinEdit.Size = new System.Drawing.Size(266, 20);
			this.overrideDefaultQtySpinEdit.StyleController = this.layoutControl1;
			this.overrideDefaultQtySpinEdit.TabIndex = 17;
			// 
			// binCapacitySpinEdit
			// 
			this.binCapacitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "BinCapacity", true));
			this.binCapacitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.binCapacitySpinEdit.Location = new System.Drawing.Point(568, 157);
			this.binCapacitySpinEdit.Name = "binCapacitySpinEdit";
			this.binCapacitySpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.binCapacitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.binCapacitySpinEdit.Size = new System.Drawing.Size(253, 20);
			this.binCapacitySpinEdit.StyleController = this.layoutControl1;
			this.binCapacitySpinEdit.TabIndex = 16;
			// 
			// stockFromCribBinLookUpEdit
			// 
			this.stockFromCribBinLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "StockFromCribBin", true));
			this.stockFromCribBinLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.sTATIONBindingSource, "IsStockFromCribBinAllowed", true));
			this.stockFromCribBinLookUpEdit.Location = new System.Drawing.Point(155, 157);
			this.stockFromCribBinLookUpEdit.Name = "stockFromCribBinLookUpEdit";
			this.stockFromCribBinLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.stockFromCribBinLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "Edit Properties", null, null, true)});
			this.stockFromCribBinLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribBin", "CribBin", 52, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BinQuantity", "BinQuantity", 20, DevExpress.Utils.FormatType.Numeric, "", true, DevExpress.Utils.HorzAlignment.Default)});
			this.stockFromCribBinLookUpEdit.Properties.DataSource = this.sTATIONBindingSource;
			this.stockFromCribBinLookUpEdit.Properties.DisplayMember = "CribBin";
			this.stockFromCribBinLookUpEdit.Properties.NullText = "";
			this.stockFromCribBinLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
			this.stockFromCribBinLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.stockFromCribBinLookUpEdit.Properties.ValueMember = "CribBin";
			this.stockFromCribBinLookUpEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.stockFromCribBinLookUpEdit_Properties_ButtonClick);
			this.stockFromCribBinLookUpEdit.Size = new System.Drawing.Size(266, 20);
			this.stockFromCribBinLookUpEdit.StyleController = this.layoutControl1;
			this.stockFromCribBinLookUpEdit.TabIndex = 15;
			this.stockFromCribBinLookUpEdit.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.stockFromCribBinLookUpEdit_ProcessNewValue);
			this.stockFromCribBinLookUpEdit.EditValueChanged += new System.EventHandler(this.LookupEdit_CheckPropertiesButton);
			this.stockFromCribBinLookUpEdit.Enter += new System.EventHandler(this.stockFromCribBinLookUpEdit_Enter);
			// 
			// stopIssueCheckEdit
			// 
			this.stopIssueCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "StopIssue", true));
			this.stopIssueCheckEdit.Location = new System.Drawing.Point(796, 12);
			this.stopIssueCheckEdit.Name = "stopIssueCheckEdit";
			this.stopIssueCheckEdit.Properties.Caption = "Stop Issue";
			this.stopIssueCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.stopIssueCheckEdit.Size = new System.Drawing.Size(121, 19);
			this.stopIssueCheckEdit.StyleController = this.layoutControl1;
			this.stopIssueCheckEdit.TabIndex = 10;
			// 
			// consignmentCheckEdit
			// 
			this.consignmentCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "Consignment", true));
			this.consignmentCheckEdit.Location = new System.Drawing.Point(596, 12);
			this.consignmentCheckEdit.Name = "consignmentCheckEdit";
			this.consignmentCheckEdit.Properties.Caption = "Consignment Bin";
			this.consignmentCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.consignmentCheckEdit.Properties.ValueChecked = 1;
			this.consignmentCheckEdit.Properties.ValueUnchecked = 0;
			this.consignmentCheckEdit.Size = new System.Drawing.Size(196, 19);
			this.consignmentCheckEdit.StyleController = this.layoutControl1;
			this.consignmentCheckEdit.TabIndex = 8;
			// 
			// autoDeleteCheckEdit
			// 
			this.autoDeleteCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "AutoDelete", true));
			this.autoDeleteCheckEdit.Location = new System.Drawing.Point(402, 35);
			this.autoDeleteCheckEdit.Name = "autoDeleteCheckEdit";
			this.autoDeleteCheckEdit.Properties.Caption = "Automatically delete bin when empty";
			this.autoDeleteCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.autoDeleteCheckEdit.Size = new System.Drawing.Size(390, 19);
			this.autoDeleteCheckEdit.StyleController = this.layoutControl1;
			this.autoDeleteCheckEdit.TabIndex = 9;
			// 
			// lookupLotNumber
			// 
			this.lookupLotNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "StationLotNo", true));
			this.lookupLotNumber.Location = new System.Drawing.Point(155, 85);
			this.lookupLotNumber.Name = "lookupLotNumber";
			this.lookupLotNumber.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.lookupLotNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookupLotNumber.Properties.DisplayMember = "LotNumberMember";
			this.lookupLotNumber.Properties.NullText = "";
			this.lookupLotNumber.Properties.ValueMember = "LotNo";
			this.lookupLotNumber.Properties.View = this.gridLookUpEdit1View;
			this.lookupLotNumber.Size = new System.Drawing.Size(266, 20);
			this.lookupLotNumber.StyleController = this.layoutControl1;
			this.lookupLotNumber.TabIndex = 34;
			// 
			// gridLookUpEdit1View
			// 
			this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
			this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			// 
			// delayedIssueIntervalSpinEdit
			// 
			this.delayedIssueIntervalSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "DelayedIssueInterval", true));
			this.delayedIssueIntervalSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.delayedIssueIntervalSpinEdit.Location = new System.Drawing.Point(568, 255);
			this.delayedIssueIntervalSpinEdit.Name = "delayedIssueIntervalSpinEdit";
			this.delayedIssueIntervalSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.delayedIssueIntervalSpinEdit.Size = new System.Drawing.Size(137, 20);
			this.delayedIssueIntervalSpinEdit.StyleController = this.layoutControl1;
			this.delayedIssueIntervalSpinEdit.TabIndex = 55;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem7,
            this.layoutControlItem22,
            this.layoutControlItem21,
            this.layoutControlItem4,
            this.layoutControlItem10,
            this.layoutControlItem12,
            this.layoutControlItem14,
            this.layoutControlItem13,
            this.layoutControlItem15,
            this.layoutControlItem25,
            this.layoutControlItem2,
            this.layoutControlItem20,
            this.layoutControlItem19,
            this.layoutControlItem23,
            this.layoutControlItem9,
            this.layoutControlGroupCycleCounting,
            this.layoutControlItem16,
            this.layoutControlItem17,
            this.layoutControlItem1,
            this.layoutControlItem6,
            this.layoutControlItem8,
            this.layoutControlItem27,
            this.layoutItemFIFOTracking,
            this.layoutControlItem28,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.layoutControlItemConsignmentOption,
            this.layoutControlGroupRecovery,
            this.layoutLotNumber,
            this.emptyLotNumber,
            this.layoutItemStorageSpace,
            this.layoutItemCribBinPrefix,
            this.delayedIssueIntervalLayout,
            this.emptySpaceItem4,
            this.emptySpaceItem3,
            this.emptySpaceItem5});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(929, 774);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.consignmentCheckEdit;
			this.layoutControlItem5.CustomizationFormText = "Consignment:";
			this.layoutControlItem5.Location = new System.Drawing.Point(584, 0);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(200, 23);
			this.layoutControlItem5.Text = "Consignment:";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.stopIssueCheckEdit;
			this.layoutControlItem7.CustomizationFormText = "Stop Issue:";
			this.layoutControlItem7.Location = new System.Drawing.Point(784, 0);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(125, 23);
			this.layoutControlItem7.Text = "Stop Issue:";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem22
			// 
			this.layoutControlItem22.Control = this.stationCheckOutTimeLimitSpinEdit;
			this.layoutControlItem22.CustomizationFormText = "Station Check Out Time Limit:";
			this.layoutControlItem22.Location = new System.Drawing.Point(0, 243);
			this.layoutControlItem22.Name = "layoutControlItem22";
			this.layoutControlItem22.Size = new System.Drawing.Size(271, 24);
			this.layoutControlItem22.Text = "Check Out Time Limit (Days):";
			this.layoutControlItem22.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.layoutControlItem22.TextSize = new System.Drawing.Size(138, 13);
			this.layoutControlItem22.TextToControlDistance = 5;
			// 
			// layoutControlItem21
			// 
			this.layoutControlItem21.Control = this.commentsMemoEdit;
			this.layoutControlItem21.CustomizationFormText = "Comments:";
			this.layoutControlItem21.Location = new System.Drawing.Point(0, 447);
			this.layoutControlItem21.Name = "layoutControlItem21";
			this.layoutControlItem21.Size = new System.Drawing.Size(909, 307);
			this.layoutControlItem21.Text = "Comments:";
			this.layoutControlItem21.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem21.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.itemPopupGridEdit;
			this.layoutControlItem4.CustomizationFormText = "Item:";
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 49);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(271, 24);
			this.layoutControlItem4.Text = "Item Number:";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.binTypeLookUpEdit;
			this.layoutControlItem10.CustomizationFormText = "Bin Type:";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 121);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(413, 24);
			this.layoutControlItem10.Text = "Bin Type:";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.stockFromCribBinLookUpEdit;
			this.layoutControlItem12.CustomizationFormText = "Stock From Crib Bin:";
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 145);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(413, 26);
			this.layoutControlItem12.Text = "Stock From Bin:";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.overrideDefaultQtySpinEdit;
			this.layoutControlItem14.CustomizationFormText = "Override Default Qty:";
			this.layoutControlItem14.Location = new System.Drawing.Point(0, 171);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(413, 24);
			this.layoutControlItem14.Text = "Default Issue Qty:";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.binCapacitySpinEdit;
			this.layoutControlItem13.CustomizationFormText = "Bin Capacity:";
			this.layoutControlItem13.Location = new System.Drawing.Point(413, 145);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(400, 26);
			this.layoutControlItem13.Text = "Bin Capacity:";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.dateLastCountDateEdit;
			this.layoutControlItem15.CustomizationFormText = "Date Last Count:";
			this.layoutControlItem15.Location = new System.Drawing.Point(413, 171);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(496, 24);
			this.layoutControlItem15.Text = "Last Counted:";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem25
			// 
			this.layoutControlItem25.Control = this.quantityButtonEdit;
			this.layoutControlItem25.CustomizationFormText = "Items In Bin + Checked Out";
			this.layoutControlItem25.Location = new System.Drawing.Point(413, 97);
			this.layoutControlItem25.Name = "layoutControlItem25";
			this.layoutControlItem25.Size = new System.Drawing.Size(496, 24);
			this.layoutControlItem25.Text = "In Bin + Checked Out";
			this.layoutControlItem25.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.description1TextEdit;
			this.layoutControlItem2.CustomizationFormText = "Description1:";
			this.layoutControlItem2.Location = new System.Drawing.Point(271, 49);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(638, 24);
			this.layoutControlItem2.Text = "Description1:";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem20
			// 
			this.layoutControlItem20.Control = this.totalPriceTextEdit;
			this.layoutControlItem20.CustomizationFormText = "Total Price:";
			this.layoutControlItem20.Location = new System.Drawing.Point(413, 219);
			this.layoutControlItem20.Name = "layoutControlItem20";
			this.layoutControlItem20.Size = new System.Drawing.Size(496, 24);
			this.layoutControlItem20.Text = "Total Price:";
			this.layoutControlItem20.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.totalValueSpinEdit;
			this.layoutControlItem19.CustomizationFormText = "Total Value:";
			this.layoutControlItem19.Location = new System.Drawing.Point(0, 219);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Size = new System.Drawing.Size(413, 24);
			this.layoutControlItem19.Text = "Total Value:";
			this.layoutControlItem19.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem23
			// 
			this.layoutControlItem23.Control = this.binQuantityButtonEdit;
			this.layoutControlItem23.CustomizationFormText = "Items In Bin:";
			this.layoutControlItem23.Location = new System.Drawing.Point(0, 97);
			this.layoutControlItem23.Name = "layoutControlItem23";
			this.layoutControlItem23.Size = new System.Drawing.Size(413, 24);
			this.layoutControlItem23.Text = "Items In Bin:";
			this.layoutControlItem23.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.cribLookUpEdit;
			this.layoutControlItem9.CustomizationFormText = "Crib:";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(390, 24);
			this.layoutControlItem9.Text = "Crib Number:";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlGroupCycleCounting
			// 
			this.layoutControlGroupCycleCounting.CustomizationFormText = "Cycle Counting";
			this.layoutControlGroupCycleCounting.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem26,
            this.layoutControlItem24});
			this.layoutControlGroupCycleCounting.Location = new System.Drawing.Point(0, 381);
			this.layoutControlGroupCycleCounting.Name = "layoutControlGroupCycleCounting";
			this.layoutControlGroupCycleCounting.Size = new System.Drawing.Size(909, 66);
			this.layoutControlGroupCycleCounting.Text = "Cycle Counting";
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.includeInCycleCountingCheckEdit;
			this.layoutControlItem3.CustomizationFormText = "Include In Cycle Counting:";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(301, 24);
			this.layoutControlItem3.Text = "Include In Cycle Counting:";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem26
			// 
			this.layoutControlItem26.Control = this.effectiveCycleCountClassLookUpEdit;
			this.layoutControlItem26.CustomizationFormText = "Effective Cycle Count Class:";
			this.layoutControlItem26.Location = new System.Drawing.Point(301, 0);
			this.layoutControlItem26.Name = "layoutControlItem26";
			this.layoutControlItem26.Size = new System.Drawing.Size(407, 24);
			this.layoutControlItem26.Text = "Classification:";
			this.layoutControlItem26.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem24
			// 
			this.layoutControlItem24.Control = this.overrideCycleCountCheckEdit;
			this.layoutControlItem24.CustomizationFormText = "Override Cycle Count:";
			this.layoutControlItem24.Location = new System.Drawing.Point(708, 0);
			this.layoutControlItem24.Name = "layoutControlItem24";
			this.layoutControlItem24.Size = new System.Drawing.Size(177, 24);
			this.layoutControlItem24.Text = "Override Cycle Count:";
			this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem24.TextVisible = false;
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.overrideIssuePricePopupContainerEdit;
			this.layoutControlItem16.CustomizationFormText = "Override Issue Price:";
			this.layoutControlItem16.Location = new System.Drawing.Point(0, 195);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(413, 24);
			this.layoutControlItem16.Text = "Override Issue Price:";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.priceTypeLookUpEdit;
			this.layoutControlItem17.CustomizationFormText = "Price Type:";
			this.layoutControlItem17.Location = new System.Drawing.Point(413, 195);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new System.Drawing.Size(284, 24);
			this.layoutControlItem17.Text = "Price Type:";
			this.layoutControlItem17.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.createReworkBinButton;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(784, 23);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(125, 26);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.autoDeleteCheckEdit;
			this.layoutControlItem6.CustomizationFormText = "Auto Delete:";
			this.layoutControlItem6.Location = new System.Drawing.Point(390, 23);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(394, 26);
			this.layoutControlItem6.Text = "Auto Delete:";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.binTextEdit;
			this.layoutControlItem8.CustomizationFormText = "Bin:";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(390, 25);
			this.layoutControlItem8.Text = "Bin ID:";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem27
			// 
			this.layoutControlItem27.Control = this.printBinLabelButton;
			this.layoutControlItem27.CustomizationFormText = "layoutControlItem27";
			this.layoutControlItem27.Location = new System.Drawing.Point(813, 145);
			this.layoutControlItem27.Name = "layoutControlItem27";
			this.layoutControlItem27.Size = new System.Drawing.Size(96, 26);
			this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem27.TextVisible = false;
			// 
			// layoutItemFIFOTracking
			// 
			this.layoutItemFIFOTracking.Control = this.fIFOTrackingOptionCheckEdit;
			this.layoutItemFIFOTracking.CustomizationFormText = "FIFOTracking Option:";
			this.layoutItemFIFOTracking.Location = new System.Drawing.Point(697, 195);
			this.layoutItemFIFOTracking.Name = "layoutItemFIFOTracking";
			this.layoutItemFIFOTracking.Size = new System.Drawing.Size(212, 24);
			this.layoutItemFIFOTracking.Text = "FIFOTracking Option:";
			this.layoutItemFIFOTracking.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemFIFOTracking.TextVisible = false;
			// 
			// layoutControlItem28
			// 
			this.layoutControlItem28.Control = this.primaryCribBinPopupGridEdit;
			this.layoutControlItem28.CustomizationFormText = "Primary Crib Bin:";
			this.layoutControlItem28.Location = new System.Drawing.Point(413, 121);
			this.layoutControlItem28.Name = "layoutControlItem28";
			this.layoutControlItem28.Size = new System.Drawing.Size(310, 24);
			this.layoutControlItem28.Text = "Primary Bin:";
			this.layoutControlItem28.TextSize = new System.Drawing.Size(140, 13);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(723, 121);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(186, 24);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(271, 243);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(142, 24);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItemConsignmentOption
			// 
			this.layoutControlItemConsignmentOption.Control = this.consignmentOptionCheckEdit;
			this.layoutControlItemConsignmentOption.CustomizationFormText = "Consignment Option:";
			this.layoutControlItemConsignmentOption.Location = new System.Drawing.Point(390, 0);
			this.layoutControlItemConsignmentOption.Name = "layoutControlItemConsignmentOption";
			this.layoutControlItemConsignmentOption.Size = new System.Drawing.Size(194, 23);
			this.layoutControlItemConsignmentOption.Text = "Consignment Option:";
			this.layoutControlItemConsignmentOption.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemConsignmentOption.TextVisible = false;
			// 
			// layoutControlGroupRecovery
			// 
			this.layoutControlGroupRecovery.CustomizationFormText = "Recovery Management Summary";
			this.layoutControlGroupRecovery.ExpandButtonVisible = true;
			this.layoutControlGroupRecovery.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem29,
            this.layoutControlItem31,
            this.layoutControlItem33,
            this.layoutControlItem32,
            this.layoutControlItem30});
			this.layoutControlGroupRecovery.Location = new System.Drawing.Point(0, 291);
			this.layoutControlGroupRecovery.Name = "layoutControlGroupRecovery";
			this.layoutControlGroupRecovery.Size = new System.Drawing.Size(909, 90);
			this.layoutControlGroupRecovery.Text = "Recovery Management Summary";
			// 
			// layoutControlItem29
			// 
			this.layoutControlItem29.Control = this.consignedQuantityTextEdit;
			this.layoutControlItem29.CustomizationFormText = "Consigned Quantity:";
			this.layoutControlItem29.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem29.Name = "layoutControlItem29";
			this.layoutControlItem29.Size = new System.Drawing.Size(317, 24);
			this.layoutControlItem29.Text = "Consigned Quantity:";
			this.layoutControlItem29.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem31
			// 
			this.layoutControlItem31.Control = this.ownedQuantityTextEdit;
			this.layoutControlItem31.CustomizationFormText = "Owned Quantity:";
			this.layoutControlItem31.Location = new System.Drawing.Point(317, 0);
			this.layoutControlItem31.Name = "layoutControlItem31";
			this.layoutControlItem31.Size = new System.Drawing.Size(313, 24);
			this.layoutControlItem31.Text = "Owned Quantity:";
			this.layoutControlItem31.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem33
			// 
			this.layoutControlItem33.Control = this.burnQuantityTextEdit;
			this.layoutControlItem33.CustomizationFormText = "Burn Quantity:";
			this.layoutControlItem33.Location = new System.Drawing.Point(630, 0);
			this.layoutControlItem33.Name = "layoutControlItem33";
			this.layoutControlItem33.Size = new System.Drawing.Size(255, 48);
			this.layoutControlItem33.Text = "Burn Quantity:";
			this.layoutControlItem33.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem32
			// 
			this.layoutControlItem32.Control = this.ownedPriceTextEdit;
			this.layoutControlItem32.CustomizationFormText = "Owned Price:";
			this.layoutControlItem32.Location = new System.Drawing.Point(317, 24);
			this.layoutControlItem32.Name = "layoutControlItem32";
			this.layoutControlItem32.Size = new System.Drawing.Size(313, 24);
			this.layoutControlItem32.Text = "Owned Price:";
			this.layoutControlItem32.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutControlItem30
			// 
			this.layoutControlItem30.Control = this.consignedPriceTextEdit;
			this.layoutControlItem30.CustomizationFormText = "Consigned Price:";
			this.layoutControlItem30.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem30.Name = "layoutControlItem30";
			this.layoutControlItem30.Size = new System.Drawing.Size(317, 24);
			this.layoutControlItem30.Text = "Consigned Price:";
			this.layoutControlItem30.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutLotNumber
			// 
			this.layoutLotNumber.Control = this.lookupLotNumber;
			this.layoutLotNumber.CustomizationFormText = "Lot Number:";
			this.layoutLotNumber.Location = new System.Drawing.Point(0, 73);
			this.layoutLotNumber.Name = "layoutLotNumber";
			this.layoutLotNumber.Size = new System.Drawing.Size(413, 24);
			this.layoutLotNumber.Text = "Lot Number:";
			this.layoutLotNumber.TextSize = new System.Drawing.Size(140, 13);
			this.layoutLotNumber.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// emptyLotNumber
			// 
			this.emptyLotNumber.AllowHotTrack = false;
			this.emptyLotNumber.CustomizationFormText = "emptySpaceItem3";
			this.emptyLotNumber.Location = new System.Drawing.Point(413, 73);
			this.emptyLotNumber.Name = "emptyLotNumber";
			this.emptyLotNumber.Size = new System.Drawing.Size(496, 24);
			this.emptyLotNumber.TextSize = new System.Drawing.Size(0, 0);
			this.emptyLotNumber.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// layoutItemStorageSpace
			// 
			this.layoutItemStorageSpace.Control = this.storageSpaceSpinEdit;
			this.layoutItemStorageSpace.CustomizationFormText = "Storage Space:";
			this.layoutItemStorageSpace.Location = new System.Drawing.Point(0, 267);
			this.layoutItemStorageSpace.Name = "layoutItemStorageSpace";
			this.layoutItemStorageSpace.Size = new System.Drawing.Size(271, 24);
			this.layoutItemStorageSpace.Text = "Storage Space:";
			this.layoutItemStorageSpace.TextSize = new System.Drawing.Size(140, 13);
			// 
			// layoutItemCribBinPrefix
			// 
			this.layoutItemCribBinPrefix.Control = this.cribSpaceIdGridLookUpEdit;
			this.layoutItemCribBinPrefix.CustomizationFormText = "Crib-Bin Prefix:";
			this.layoutItemCribBinPrefix.Location = new System.Drawing.Point(413, 267);
			this.layoutItemCribBinPrefix.Name = "layoutItemCribBinPrefix";
			this.layoutItemCribBinPrefix.Size = new System.Drawing.Size(284, 24);
			this.layoutItemCribBinPrefix.Text = "Crib-Bin Prefix:";
			this.layoutItemCribBinPrefix.TextSize = new System.Drawing.Size(140, 13);
			// 
			// delayedIssueIntervalLayout
			// 
			this.delayedIssueIntervalLayout.Control = this.delayedIssueIntervalSpinEdit;
			this.delayedIssueIntervalLayout.Location = new System.Drawing.Point(413, 243);
			this.delayedIssueIntervalLayout.Name = "delayedIssueIntervalLayout";
			this.delayedIssueIntervalLayout.Size = new System.Drawing.Size(284, 24);
			this.delayedIssueIntervalLayout.Text = "Delayed Issue Interval (min.)";
			this.delayedIssueIntervalLayout.TextSize = new System.Drawing.Size(140, 13);
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.AllowHotTrack = false;
			this.emptySpaceItem4.Location = new System.Drawing.Point(697, 243);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(212, 24);
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.Location = new System.Drawing.Point(271, 267);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(142, 24);
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem5
			// 
			this.emptySpaceItem5.AllowHotTrack = false;
			this.emptySpaceItem5.Location = new System.Drawing.Point(697, 267);
			this.emptySpaceItem5.Name = "emptySpaceItem5";
			this.emptySpaceItem5.Size = new System.Drawing.Size(212, 24);
			this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
			// 
			// BinInfoControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "BinInfoControl";
			this.Size = new System.Drawing.Size(929, 774);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.burnQuantityTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sTATIONBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ownedPriceTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ownedQuantityTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consignedPriceTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consignedQuantityTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consignmentOptionCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primaryCribBinPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primaryCribBinPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribSpaceIdGridLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribSpaceIdGridLookUpEditView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fIFOTrackingOptionCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
			this.popupContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.overrideIssuePricePopupContainerEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.effectiveCycleCountClassLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeInCycleCountingCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.binQuantityButtonEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.description1TextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.overrideCycleCountCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.quantityButtonEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.binTypeLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.binTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.storageSpaceSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stationCheckOutTimeLimitSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.totalPriceTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.totalValueSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.priceTypeLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastCountDateEdit.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLastCountDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.overrideDefaultQtySpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.binCapacitySpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stockFromCribBinLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stopIssueCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consignmentCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.autoDeleteCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupLotNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.delayedIssueIntervalSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCycleCounting)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemFIFOTracking)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConsignmentOption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRecovery)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutLotNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptyLotNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemStorageSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemCribBinPrefix)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.delayedIssueIntervalLayout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		/// <summary>
		/// Holds the current STATION; every editor binds through it, and UpdateBindingSource
		/// replaces its DataSource per record.
		/// </summary>
		private System.Windows.Forms.BindingSource sTATIONBindingSource;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraEditors.SpinEdit binCapacitySpinEdit;
		private DevExpress.XtraEditors.LookUpEdit stockFromCribBinLookUpEdit;
		private DevExpress.XtraEditors.CheckEdit stopIssueCheckEdit;
		private DevExpress.XtraEditors.CheckEdit autoDeleteCheckEdit;
		private DevExpress.XtraEditors.CheckEdit consignmentCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraEditors.TextEdit totalPriceTextEdit;
		private DevExpress.XtraEditors.TextEdit totalValueSpinEdit;
		private DevExpress.XtraEditors.LookUpEdit priceTypeLookUpEdit;
		private DevExpress.XtraEditors.DateEdit dateLastCountDateEdit;
		private DevExpress.XtraEditors.SpinEdit overrideDefaultQtySpinEdit;
		private DevExpress.XtraEditors.TextEdit binTextEdit;
		private DevExpress.XtraEditors.SpinEdit storageSpaceSpinEdit;
		private DevExpress.XtraEditors.SpinEdit stationCheckOutTimeLimitSpinEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemStorageSpace;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraEditors.LookUpEdit binTypeLookUpEdit;
		private PopupGridEdit itemPopupGridEdit;
		private DevExpress.XtraEditors.MemoEdit commentsMemoEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraEditors.ButtonEdit quantityButtonEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
		private DevExpress.XtraEditors.TextEdit description1TextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
		private DevExpress.XtraEditors.ButtonEdit binQuantityButtonEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
		/// <summary>
		/// Filled with the cached cribs in PrebindControls and used as the crib editor's list.
		/// </summary>
		private System.Windows.Forms.BindingSource cribBindingSource;
		private DevExpress.XtraEditors.LookUpEdit cribLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraEditors.CheckEdit includeInCycleCountingCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraEditors.CheckEdit overrideCycleCountCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
		private DevExpress.XtraEditors.LookUpEdit effectiveCycleCountClassLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
		/// <summary>
		/// Enabled per record according to the user's cycle counting access.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupCycleCounting;
		private DevExpress.XtraEditors.PopupContainerEdit overrideIssuePricePopupContainerEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
		/// <summary>
		/// Hosted in popupContainerControl1 and bound to the record when the override issue price
		/// popup opens.
		/// </summary>
		private ScheduledPriceChangeControl scheduledPriceChangeControl1;
		private DevExpress.XtraEditors.SimpleButton createReworkBinButton;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraEditors.SimpleButton printBinLabelButton;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
		private DevExpress.XtraEditors.CheckEdit fIFOTrackingOptionCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemFIFOTracking;
		private DevExpress.XtraEditors.GridLookUpEdit cribSpaceIdGridLookUpEdit;
		private DevExpress.XtraGrid.Views.Grid.GridView cribSpaceIdGridLookUpEditView;
		/// <summary>
		/// Shown or hidden by CheckSpaceTracking together with the storage space item and two
		/// spacers.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlItem layoutItemCribBinPrefix;
		/// <summary>
		/// Enabled only when the bin type key is byte 3.
		/// </summary>
		private PopupGridEdit primaryCribBinPopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraEditors.CheckEdit consignmentOptionCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemConsignmentOption;
		private DevExpress.XtraEditors.TextEdit consignedQuantityTextEdit;
		/// <summary>
		/// Visible only with recovery billing on and the consignment option checked.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRecovery;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
		private DevExpress.XtraEditors.TextEdit ownedPriceTextEdit;
		private DevExpress.XtraEditors.TextEdit ownedQuantityTextEdit;
		private DevExpress.XtraEditors.TextEdit consignedPriceTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
		private DevExpress.XtraEditors.TextEdit burnQuantityTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
		private DevExpress.XtraLayout.EmptySpaceItem emptyLotNumber;
		private DevExpress.XtraLayout.LayoutControlItem layoutLotNumber;
		/// <summary>
		/// Its list is loaded per item in ShowLotNumberList and kept while the item and selected
		/// lot still match.
		/// </summary>
		private DevExpress.XtraEditors.GridLookUpEdit lookupLotNumber;
		private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
		private DevExpress.XtraEditors.SpinEdit delayedIssueIntervalSpinEdit;
		private DevExpress.XtraLayout.LayoutControlItem delayedIssueIntervalLayout;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
	}
}
