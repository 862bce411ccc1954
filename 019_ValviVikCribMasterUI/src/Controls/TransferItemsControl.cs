/*
 * Runs a WinForms screen that edits one TransferBuilder business object through data binding and
 * turns it into scheduled or immediate stock transfers. PrebindControls creates the builder, binds
 * it, pre-fills item, serial or bin filters from the launching command and subscribes to barcode
 * scans. Builder events then reload the source grid and destination lookups. When the source
 * grid's focused row changes, its crib, bin, site and item values are copied into the builder,
 * which refills the destination lists and enables the toolbar only while the builder is dirty and
 * valid. A suspension counter mutes those focus handlers during bulk resets and replays one sync
 * afterwards.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using ValviVik.CribMaster.Data.Util;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Util;
using DevExpress.XtraGrid;
using Csla.WORMapper.Validation;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.UI;
using System.ComponentModel;
using Wilson.ORMapper;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;
using DevExpress.Data.Filtering;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CPPNativeProxy;
using DevExpress.Data;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.BOL.Properties;
using System.ServiceModel;
using SiteProfile = ValviVik.CribMaster.Data.DW.SiteProfile;
using DW_STATION = ValviVik.CribMaster.Data.DW.STATION;
using DW_VCribItemSummary = ValviVik.CribMaster.Data.DW.VCribItemSummary;
using ExceptionHelper = ValviVik.CribMaster.UI.Util.ExceptionHelper;

#endregion

namespace ValviVik.CribMaster.UI.Controls
{
	/// <summary>
	/// Setup happens in the PrebindControls override, not the constructor, so _builder stays null
	/// until PrebindControls has run.
	/// </summary>
	public class TransferItemsControl : DelayedBindingControl 
	{
		#region Fields

		/// <summary>
		/// Value of TransferType for an inter-site transfer. It matches item 1 of
		/// transferTypeRadioGroup, labelled Inter-Site Transfer, while 0 is Local Transfer.
		/// </summary>
		const int IntersiteTransferType = 1;

		/// <summary>
		/// Signature used to queue SelectSourceCribBin through BeginInvoke, so the row selection
		/// runs from the message queue after the current setup finishes.
		/// </summary>
		delegate void DelayedSelectSourceCribBin(string CribBin);
		/// <summary>
		/// The single object every editor binds to. ScheduleTransfer replaces it with the result of
		/// Save, so bindings and event subscriptions must be moved to the new instance.
		/// </summary>
		TransferBuilder _builder;
		/// <summary>
		/// Crib-only mode the source grid was last loaded for; written at the end of
		/// LoadAndAssignFromListDataSource.
		/// </summary>
		bool _fromCribOnly_DS;
		/// <summary>
		/// Destination mode the layout was last switched to. SetDestinationListDataSource compares
		/// it with ToCribsOnly, so visibility changes only on a real toggle; false matches the
		/// designer default of bin lookup shown, crib lookup hidden.
		/// </summary>
		bool _toCribOnly_DS;
		/// <summary>
		/// Suspension depth behind SuspendCurrentChanged; while it is above zero the source
		/// CurrentChanged handlers do nothing.
		/// </summary>
		int _ignoreCurrentChanged;
		/// <summary>
		/// Site profiles for the warehouse site lookups; filled only when the warehouse is enabled,
		/// and also scanned to pick a default destination site.
		/// </summary>
		IList<SiteProfile> _siteList;
		IList<STATION> _nullBinList;
		IList<Crib> _nullCribList;
		/// <summary>
		/// Row type whose columns are currently on the destination bin lookup view; compared with
		/// GetDestBinListType so columns are rebuilt only when that type changes.
		/// </summary>
		Type _destinationType;
        /// <summary>
        /// Serial filter in effect when the serial popup last loaded, compared with a fresh filter
        /// to decide on a reload.
        /// </summary>
        SQLFilterBuilder _lastSerialIDFilter;
        /// <summary>
        /// Built lazily by the Analyzer property.
        /// </summary>
        BrokenRulesAnalyzer _analyzer;
        /// <summary>
        /// Item filter used for the last item popup load, compared in OnGetForceReload.
        /// </summary>
        SQLFilterBuilder _itemFilter;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private PopupGridEdit transferBuilderPopupGridEdit;
		private System.Windows.Forms.BindingSource transferBuilderBindingSource;
		private DevExpress.XtraEditors.CheckEdit multipleItemTransferCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private PopupGridEdit serialIDPopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraEditors.CheckEdit fromCribsOnlyCheckEdit;
		private DevExpress.XtraEditors.TextEdit description1TextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private WxGrid fromLocationGrid;
		private System.Windows.Forms.BindingSource sTATIONBindingSource;
		private WxGridView wxGridView1;
		private DevExpress.XtraLayout.LayoutControlGroup sourceLocationGroup;
		private DevExpress.XtraEditors.GridLookUpEdit cribBinToLookUpEdit;
		private DevExpress.XtraEditors.SpinEdit quantitySpinEdit;
		private DevExpress.XtraEditors.CheckEdit toCribsOnlyCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemToBinLocation;
		private DevExpress.XtraEditors.MemoEdit transferCommentMemoEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarLargeButtonItem barItemTransferNow;
		private DevExpress.XtraBars.BarLargeButtonItem barItemScheduleTransfer;
		private DevExpress.XtraBars.BarLargeButtonItem barItemReset;
		private DevExpress.XtraBars.BarStaticItem barItemMessage;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private System.Windows.Forms.BindingSource cribBinToBindingSource;
		private System.Windows.Forms.BindingSource fromCribBindingSource;
		private System.Windows.Forms.BindingSource cribToBindingSource;
		private DevExpress.XtraEditors.LookUpEdit cribToLookupEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemToCribLocation;
		private WxGrid transfersWxGrid;
		private System.Windows.Forms.BindingSource transfersBindingSource;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlFromGrid;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTransfers;
		private DevExpress.XtraEditors.SimpleButton buttonAdd;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceBelowButtons;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceAboveButtons;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemButtonAdd;
		private DevExpress.XtraEditors.SimpleButton buttonRemove;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemButtonRemove;
		private System.Windows.Forms.BindingSource transferGroupListBindingSource;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGroupNo;
		private WxGridView wxGridView2;
		private DevExpress.XtraEditors.TextEdit cribBinFromTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.CheckEdit includeEmptyBinsCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraEditors.RadioGroup destTypeRadioGroup;
		private DevExpress.XtraEditors.RadioGroup sourceTypeRadioGroup;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraEditors.RadioGroup transferTypeRadioGroup;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraEditors.LookUpEdit transferGroupNoLookUpEdit;
		private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
		private DevExpress.XtraEditors.GridLookUpEdit fromSiteNoLookUpEdit;
		private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit2View;
		private DevExpress.XtraEditors.GridLookUpEdit toSiteNoLookUpEdit;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		
		#endregion
	

		#region Constructors
		public TransferItemsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

        #region Properties

        /// <summary>
        /// The setter acts only when the requested state differs from the current one, so the
        /// counter moves only between 0 and 1. When it returns to zero and the source grid has a
        /// current row, the matching handler runs once, so the builder catches up with whatever row
        /// became current while handlers were muted.
        /// </summary>
        public bool SuspendCurrentChanged
        {
            get { return _ignoreCurrentChanged > 0; }
            set
            {
                if (value != (_ignoreCurrentChanged > 0))
                {
                    if (value)
                    {
                        _ignoreCurrentChanged++;
                    }
                    else
                    {
                        if (_ignoreCurrentChanged > 0)
                        {
                            _ignoreCurrentChanged--;
                            if (_ignoreCurrentChanged == 0)
                            {
                                BindingSource source = fromLocationGrid.BindingSource;
                                // With no binding source or no current row nothing is replayed,
                                // and the builder keeps whatever source values the suspended code
                                // left.
                                if (source != null && source.Current != null)
                                {
                                    // The handler is chosen by the builder's mode, because the
                                    // grid shows either crib summaries or bins, never both.
                                    if (_builder.FromCribsOnly)
                                    {
                                        FromCrib_CurrentChanged();
                                    }
                                    else
                                    {
                                        FromStation_CurrentChanged();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared empty list used to clear the destination bin source; created once, on first use.
        /// </summary>
        public IList<STATION> NullBinList
        {
            get
            {
                if (_nullBinList == null)
                {
                    _nullBinList = new List<STATION>(0);
                }
                return _nullBinList;
            }
        }

        /// <summary>
        /// Shared empty list used to clear the destination crib source; created once, on first use.
        /// </summary>
        public IList<Crib> NullCribList
        {
            get
            {
                if (_nullCribList == null)
                {
                    _nullCribList = new List<Crib>(0);
                }
                return _nullCribList;
            }
        }

        #endregion

        #region Data Warehouse
        /// <summary>
        /// Read when the control is constructed, so this instance never sees later changes to the
        /// global setting.
        /// </summary>
        private bool _bEnableWH = GlobalSettingsCache.IsWarehouseEnabled;

		/// <summary>
		/// Order matters here. Warehouse controls come first so _siteList exists. The builder is
		/// then created, buttons disabled and the builder bound, so the events raised when filters
		/// are assigned below already reach this control's handlers.
		/// </summary>
		protected override void PrebindControls()
		{
            ShowDataWarehouseControls(_bEnableWH);

            _builder = TransferBuilder.Create();
            EnableTransfer(false);
			BindTransferBuilder();
			transferBuilderBindingSource.DataSource = _builder;
			BindingSource = transferBuilderBindingSource;
			// Applies the new builder's multiple-item flag to the layout and, if set, binds its
			// transfers and group lists.
			SetMultipleItemTransfer();
			// Sets up the destination bin lookup for STATION rows; _destinationType is set to
			// match, so the first SetDestinationListDataSource does not rebuild the same columns.
			ColumnEditHelper.InitTableLookupEditor(cribBinToLookUpEdit.Properties, typeof(STATION), "Crib/Bin");
			_destinationType = typeof(STATION);
            // Arguments of the command that opened this screen, if any; the type of the target
            // decides which filters are pre-filled.
            UICommand.InvokeEventArgs args = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();
            if (args != null)
            {
                // Opened from a bin: restricts the source to that bin and item, loads the list
                // now, and queues selection of the bin's row for after this call returns.
                if (args.Target is STATION)
                {
                    STATION station = (STATION)args.Target;
                    _builder.SingleCribBin = station.CribBin;
                    _builder.FilterByItemNumber = station.Item;
                    SetFromListDataSource();
                    SignalDelayedDataSourceChange(station.CribBin);
                }
                else if (args.Target is INVENTRY)
                {
                    // Opened from an inventory item: only the item filter is set, and the
                    // crib-only choice comes from the saved local option.
                    INVENTRY inventory = (INVENTRY)args.Target;
                    _builder.FilterByItemNumber = inventory.ItemNumber;
                    _builder.FromCribsOnly = LocalSettingsCache.Get("Options\\Local", "TransferFromCribOnly", false);
                }
                else if (args.Target is ItemSerial)
                {
                    // Opened from a serial: the serial is set, selection of its bin row is queued,
                    // and the source bin is written straight into the builder.
                    ItemSerial itemSerial = (ItemSerial)args.Target;
                    _builder.SerialId = itemSerial.SerialID;
                    SignalDelayedDataSourceChange(itemSerial.CribBin);
                    _builder.CribBinFrom = itemSerial.CribBin;
                }
                else //Launched from Navigation pane
                {
                    _builder.FromCribsOnly = LocalSettingsCache.Get("Options\\Local", "TransferFromCribOnly", false);
                }
            }
            else
            {
                // No launch arguments: falls back to the saved crib-only preference, the same as a
                // launch from navigation.
                _builder.FromCribsOnly = LocalSettingsCache.Get("Options\\Local", "TransferFromCribOnly", false);
            }

            // The destination crib-only choice is restored from local settings whatever the launch
            // target.
            _builder.ToCribsOnly = LocalSettingsCache.Get("Options\\Local", "TransferToCribOnly", false);
            // Keeps the read-only destination type group painted in the control's own background
            // colour.
            destTypeRadioGroup.Properties.AppearanceReadOnly.BackColor = BackColor;

            // Static barcode subscriptions; the matching removals are in OnHandleDestroyed.
            BarCodeParsingManager.OnQueryBarCode += new BarCodeEventHandler(BarCodeParsingManager_OnQueryBarCode);
            BarCodeParsingManager.OnBarCode += new BarCodeEventHandler(BarCodeParsingManager_OnBarCode);
		}

        #endregion
        /// <summary>
        /// Applies a scan according to the identifier BarCodeResolver returns, with value being the
        /// data it returns alongside. Every scan returns 1, including identifiers not listed here,
        /// which change nothing.
        /// </summary>
        int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
        {
            string value;
            string id = BarCodeResolver.GetBarCodeID(e.Data, out value);
            switch (id)
            {
                case "I":
                    _builder.FilterByItemNumber = value;
                    break;
                case "S":
                    _builder.SerialId = value;
                    break;
                case "$S":
                    // Looks up the SERIALID whose ALTSCANCODE equals the scanned value; when none
                    // is found it beeps and SerialId is left unchanged.
                    string serial = ItemSerial.GetField<string>("SERIALID", "ALTSCANCODE", value);
                    if (string.IsNullOrEmpty(serial))
                    {
                        SystemSounds.Beep.Play();
                    }
                    else
                    {
                        _builder.SerialId = serial;
                    }
                    break;
                case "$X":
                    //tell the interface to show the bins instead of the cribs
                    _builder.FromCribsOnly = false;
                    // A grid that has never been given a DataGenerator has not been loaded yet, so
                    // the bin list is loaded before the filter is applied.
                    if (fromLocationGrid.DataGenerator == null)
                        LoadAndAssignFromListDataSource();
                    // Filters the source grid to bins whose CribBin starts with the scanned value,
                    // passed as a parameter rather than concatenated into the criteria text.
                    wxGridView1.ActiveFilterCriteria = CriteriaOperator.Parse("[CribBin] like ?+'%'", value);
                    break;
                default:
                    break;
            }
            return 1;
        }

        /// <summary>
        /// Accepts a pending scan (returns 1) only if it is one of the four identifier types
        /// handled in BarCodeParsingManager_OnBarCode, else returns 0.
        /// </summary>
        int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
        {
            return BarCodeParsingManager.IsBarCodeTypeEx("I;S;$S;$X") ? 1 : 0;
        }

        /// <summary>
        /// With the warehouse on, both site lookups are set up and share one site list. With it
        /// off, the transfer type, source type, source site, destination type and destination site
        /// items are hidden.
        /// </summary>
        private void ShowDataWarehouseControls(bool bShow)
        {
            if (bShow)
            {
                _siteList = ValviVik.CribMaster.Data.DW.SiteProfile.GetReadOnlyList("SITEID={0} AND SITEPROFILE.SITENO<>{1}", string.Empty, "DEFAULT", Data.SiteProfile.GetCurrentSiteNo());
                ColumnEditHelper.InitWHSiteProfileGridLookupEdit(fromSiteNoLookUpEdit.Properties);
                ColumnEditHelper.InitWHSiteProfileGridLookupEdit(toSiteNoLookUpEdit.Properties);
                fromSiteNoLookUpEdit.Properties.DataSource = _siteList;
                toSiteNoLookUpEdit.Properties.DataSource = _siteList;
            }
            else
            {
                // BeginUpdate and EndUpdate batch the five visibility changes into a single
                // relayout.
                mainLayoutControl.BeginUpdate();

                layoutControlItem16.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItem11.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItem13.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                layoutControlItem14.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItem15.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                mainLayoutControl.EndUpdate();
            }
        }

        /// <summary>
        /// Acts only with the warehouse enabled; otherwise the inter-site editors keep the state
        /// ShowDataWarehouseControls left them in.
        /// </summary>
        private void EnableIntersiteTransfer(bool bEnable)
        {
            if (_bEnableWH)
            {
                sourceTypeRadioGroup.Enabled = bEnable;
                destTypeRadioGroup.Enabled = bEnable;
                SetControlsForSourceType(bEnable);
            }
        }

        /// <summary>
        /// Enables both site lookups together. When they are enabled, each is read-only while its
        /// side's type is 0, the This Site option in the designer.
        /// </summary>
        private void SetControlsForSourceType(bool bEnable)
        {
            fromSiteNoLookUpEdit.Enabled = bEnable;
            if (bEnable)
            {
                fromSiteNoLookUpEdit.Properties.ReadOnly = _builder.SourceType == 0;
            }
            toSiteNoLookUpEdit.Enabled = bEnable;
            if (bEnable)
            {
                toSiteNoLookUpEdit.Properties.ReadOnly = _builder.DestType == 0;
            }
        }

        /// <summary>
        /// Saves both crib-only choices for the next PrebindControls, then detaches the barcode
        /// handlers. A new delegate over the same method removes the earlier one, because delegate
        /// equality compares target and method.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (_builder != null)
            {
                LocalSettingsCache.Write("Options\\Local", "TransferFromCribOnly", _builder.FromCribsOnly);
                LocalSettingsCache.Write("Options\\Local", "TransferToCribOnly", _builder.ToCribsOnly);

            }
            BarCodeParsingManager.OnQueryBarCode -= new BarCodeEventHandler(BarCodeParsingManager_OnQueryBarCode);
            BarCodeParsingManager.OnBarCode -= new BarCodeEventHandler(BarCodeParsingManager_OnBarCode);
        }

        /// <summary>
        /// Forces the serial popup to reload and re-evaluates the serial-dependent editors.
        /// </summary>
        void _builder_SourceItemNumberChanged(object sender, EventArgs e)
        {
            serialIDPopupGridEdit.ForceReload();
            CheckSerializedItemStates();
        }

		/// <summary>
		/// A known non-serialized item disables serial entry and makes quantity editable. In every
		/// other case, including no item yet, quantity is forced to 1, serial entry is enabled, and
		/// quantity becomes read-only once a serial is chosen.
		/// </summary>
		void CheckSerializedItemStates()
		{
            if (_builder.InventoryItem != null && !_builder.InventoryItem.IsSerialized)
            {
                serialIDPopupGridEdit.Enabled = false;
                quantitySpinEdit.Properties.ReadOnly = false;
                return;
            }
			else
			{
                _builder.Quantity = 1;
			}

            quantitySpinEdit.Properties.ReadOnly = !string.IsNullOrEmpty(_builder.SerialId);
            serialIDPopupGridEdit.Enabled = true;
            
		}
        /// <summary>
        /// A new source filter invalidates the old destination, so the destination is cleared
        /// before the source grid is reloaded with a wait cursor.
        /// </summary>
        void _builder_SourceFilterChanged(object sender, EventArgs e)
        {
            CheckSerializedItemStates();
            ClearDestination();
            SetFromListDataSource();
        }

        /// <summary>
        /// Both destination lists and values are emptied; they are refilled when a source row
        /// becomes current and SetDestinationListDataSource runs.
        /// </summary>
        private void ClearDestination()
        {
            cribBinToBindingSource.DataSource = NullBinList;
            cribToBindingSource.DataSource = NullCribList;
            _builder.CribBinTo = string.Empty;
            _builder.CribTo = 0;
        }

        /// <summary>
        /// In bin mode, a serial with a known bin focuses that bin's row so the source follows the
        /// serial. In crib-only mode no row is selected.
        /// </summary>
        void _builder_SerialIDChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_builder.SerialId) && (_builder.ItemSerialObject != null && !string.IsNullOrEmpty(_builder.ItemSerialObject.CribBin) && !_builder.FromCribsOnly))
            {
                SelectSourceCribBin(_builder.ItemSerialObject.CribBin);
            }
            CheckSerializedItemStates();
        }

        /// <summary>
        /// BeginInvoke defers the selection until the current call chain has finished and the
        /// message queue is processed.
        /// </summary>
        private void SignalDelayedDataSourceChange(string CribBin)
        {
            DelayedSelectSourceCribBin del = new DelayedSelectSourceCribBin(SelectSourceCribBin);
            BeginInvoke(del, CribBin);
        }

        /// <summary>
        /// Skips the scan when the grid is in server mode with more than 100 rows. Otherwise it
        /// walks rows in order and focuses the first STATION with the given crib.
        /// </summary>
        private void SelectSourceCrib(int Crib)
        {
            if (fromLocationGrid.MainGridView.IsServerMode && fromLocationGrid.MainGridView.DataRowCount > 100)
                return;

            for (int i = 0; i < fromLocationGrid.MainGridView.DataRowCount; i++)
            {
                STATION station = fromLocationGrid.MainGridView.GetRow(i) as STATION;
                if (station != null && station.Crib == Crib)
                {
                    fromLocationGrid.MainGridView.FocusedRowHandle = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Same scan for a bin code. Rows must be DW_STATION or STATION, and the match is an exact,
        /// case-sensitive string comparison; only the first match is focused.
        /// </summary>
        private void SelectSourceCribBin(string CribBin)
        {
            if (fromLocationGrid.MainGridView.IsServerMode && fromLocationGrid.MainGridView.DataRowCount > 100)
                return;

            for (int i = 0; i < fromLocationGrid.MainGridView.DataRowCount; i++)
            {
                object row = fromLocationGrid.MainGridView.GetRow(i);
                DW_STATION dw_station = row as DW_STATION;
                string rowCribBin = dw_station != null ? dw_station.CribBin : ((STATION)row).CribBin;
                if (rowCribBin.Equals(CribBin))
                {
                    fromLocationGrid.MainGridView.FocusedRowHandle = i;
                    break;
                }
            }
        }

		/// <summary>
		/// Left with no body, so binding-source updates routed here from the base class have no
		/// effect on this control.
		/// </summary>
		protected override void UpdateBindingSource(BindingSource src)
		{
			// Ignore
		}
		private void barItemReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DoReset();
		}

		/// <summary>
		/// Clears transfer type, filters, serial, group and CINo with the CurrentChanged handlers
		/// muted, so row changes caused by these assignments do not push half-reset values into the
		/// builder. On resuming, the current source row, if any, is replayed once.
		/// </summary>
		private void DoReset()
		{
			try
			{
				SuspendCurrentChanged=true;
				_builder.TransferType = 0;
				_builder.SingleCribBin = null;
				_builder.FilterByItemNumber = null;
				_builder.SerialId = null;
				_builder.TransferGroupNo = 0;
				_builder.CINo = null;
				// Zero is the no-group value; the delete button and BindMultipleTransferList treat
				// 0 the same way.
				transferGroupNoLookUpEdit.EditValue = 0;
				if(_builder.MultipleItemTransfer)
				{
					// In multiple-item mode the group list is reloaded with the true flag after a
					// reset.
					transferGroupListBindingSource.DataSource = _builder.GetTransferGroupList(true);
				}
			}
			finally
			{
				SuspendCurrentChanged=false;
			}
		}

		/// <summary>
		/// Ignored while suspended, because SuspendCurrentChanged replays the current row when it
		/// is released.
		/// </summary>
		private void sTATIONBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			if(!SuspendCurrentChanged)
				FromStation_CurrentChanged();
		}

        /// <summary>
        /// Local source (not inter-site, or SourceType 0) reads STATION rows and stamps the current
        /// site number, copying CINo only when the type is inter-site. A warehouse source reads
        /// DW_STATION rows and takes site and CINo from the row. Example: TransferType 1 with
        /// SourceType 0 takes the first branch and copies the station's CINo.
        /// </summary>
        private void FromStation_CurrentChanged()
        {
            if (_builder.TransferType != IntersiteTransferType || _builder.SourceType == 0)  //source at this site
            {
                _builder.FromSiteNo = Data.SiteProfile.GetCurrentSiteNo();
                STATION station = sTATIONBindingSource.Current as STATION;
                if (station != null)
                {
                    if (_builder.TransferType == IntersiteTransferType)//intersite transfer
                    {
                        _builder.CINo = station.CINo;
                    }
                    _builder.CribBinFrom = station.CribBin;
                }
                else
                {
                    // No STATION current (empty grid or other row type): the source bin is cleared
                    // but FromSiteNo keeps the current site.
                    _builder.CribBinFrom = string.Empty;
                }
            }
            else//intersite transfer
            {
                DW_STATION dw_station = sTATIONBindingSource.Current as DW_STATION;
                if (dw_station != null)//intersite transfer
                {
                    _builder.CribBinFrom = dw_station.CribBin;
                    _builder.FromSiteNo = dw_station.SiteNo;
                    _builder.CINo = dw_station.CINo;
                }
                else
                {
                    _builder.CINo = null;
                    _builder.CribBinFrom = string.Empty;
                    _builder.FromSiteNo = null;
                }
            }
            // Destination choices depend on the new source, so they are recomputed after every
            // source change.
            SetDestinationListDataSource();
        }

		private void fromCribBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            if (!SuspendCurrentChanged)
                FromCrib_CurrentChanged();
		}

        /// <summary>
        /// Copies the focused crib summary, then makes the first destination crib the default.
        /// Example: a local summary for crib 3 sets CribFrom to 3 and ItemNumber to its item; with
        /// no current row only CribFrom becomes 0 and ItemNumber keeps its old value.
        /// </summary>
        void FromCrib_CurrentChanged()
        {
            if (_builder.TransferType != IntersiteTransferType || _builder.SourceType == 0)//source at this site
            {
                VCribItemSummary summary = fromCribBindingSource.Current as VCribItemSummary;
                if (summary != null)
                {
                    _builder.CribFrom = (int)summary.Crib;
                    _builder.ItemNumber = summary.Item;
                }
                else
                {
                    _builder.CribFrom = 0;
                }
            }
            else//intersite transfer
            {
                DW_VCribItemSummary dw_summary = fromCribBindingSource.Current as DW_VCribItemSummary;
                if (dw_summary != null)
                {
                    _builder.CINo = dw_summary.CINo;
                    _builder.CribFrom = (int)dw_summary.Crib;
                    _builder.ItemNumber = dw_summary.Item;
                    _builder.FromSiteNo = dw_summary.SiteNo;
                }
                else
                {
                    _builder.CribFrom = 0;
                    _builder.CINo = null;
                    _builder.CribBinFrom = string.Empty;
                    _builder.FromSiteNo = null;
                }
            }
            // With an empty destination crib list CribTo keeps its previous value;
            // SetDestinationListDataSource may assign it again in crib-only mode.
            cribToBindingSource.DataSource = _builder.DestinationCribList;
            if (_builder.DestinationCribList.Count > 0)
            {
                _builder.CribTo = (int)_builder.DestinationCribList[0].CribMember;
            }
            SetDestinationListDataSource();
        }

		/// <summary>
		/// The delete button clears both item and serial filters with handlers muted, so the
		/// resulting reload does not feed the builder row by row.
		/// </summary>
		private void transferBuilderPopupGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if(e.Button.Kind==ButtonPredefines.Delete)
			{
				try
				{
					this.SuspendCurrentChanged=true;
					_builder.SerialId = null;
					_builder.FilterByItemNumber = null;
					transferBuilderPopupGridEdit.EditValue = string.Empty;
				}
				finally
				{
					this.SuspendCurrentChanged=false;
				}
			}
		}
		
		#region Data Source

		/// <summary>
		/// The previous cursor is restored in finally, even if loading throws.
		/// </summary>
		void SetFromListDataSource()
		{
			Cursor oldCursor = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				LoadAndAssignFromListDataSource();
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// The builder decides between the local and warehouse row types for the current crib-only
		/// mode.
		/// </summary>
		Type GetSourceListType()
		{
			return _builder.FromCribsOnly ? _builder.GetSourceCribListType() : _builder.GetSourceBinListType();
		}

		/// <summary>
		/// A change of row type first clears the builder's source selection, the grid data, the
		/// columns and the entity type, so columns of the old type are not reused. Then the crib or
		/// bin binding source and a local or warehouse list are chosen, and a DataGenerator is
		/// installed that resets and refetches that same list.
		/// </summary>
		void LoadAndAssignFromListDataSource()
		{
			Type type = GetSourceListType();
			if (type != wxGridView1.EntityType)
			{
				_builder.ClearSource();
				fromLocationGrid.DataSource = null;
				wxGridView1.Columns.Clear();
				fromLocationGrid.EntityType = null;
				wxGridView1.EntityType = type;
			}

			BindingSource bindingSource;
			object dataSource;

			if (_builder.FromCribsOnly)
			{
				bindingSource = fromCribBindingSource;
                if (_builder.TransferType != IntersiteTransferType || _builder.SourceType == 0)//source at this site
                {
                    dataSource = _builder.SourceCribList;
                    fromLocationGrid.DataGenerator = () => { _builder.ResetSourceCribList(); return _builder.SourceCribList as System.Collections.IList; };
                }
                else//intersite transfer
                {
                    dataSource = _builder.SourceWHCribList;
                    fromLocationGrid.DataGenerator = () => { _builder.ResetSourceCribList(); return _builder.SourceWHCribList as System.Collections.IList; };
                }
			}
			else
			{
				bindingSource = sTATIONBindingSource;
				if (_builder.TransferType != IntersiteTransferType || _builder.SourceType == 0)//source at this site
                {
					dataSource = _builder.SourceBinList;
                    fromLocationGrid.DataGenerator = () => { _builder.ResetSourceBinList(); return _builder.SourceBinList as System.Collections.IList; };
                }
                else//intersite transfer
                {
					dataSource = _builder.SourceWHBinList;
                    fromLocationGrid.DataGenerator = () => { _builder.ResetSourceBinList(); return _builder.SourceWHBinList as System.Collections.IList; };
                }
			}

			// An IListServer list becomes the grid's own data source, in server mode, with the
			// binding source attached through the grid. Any other list is wrapped by the binding
			// source, which then feeds the grid.
			if (dataSource is DevExpress.Data.IListServer)
			{
				fromLocationGrid.ServerMode = true;
				fromLocationGrid.BindingSource = bindingSource;
				fromLocationGrid.DataSource = dataSource;
				fromLocationGrid.HookServerBindingSource();
			}
			else
			{
				fromLocationGrid.UnHookServerBindingSource();
				bindingSource.DataSource = dataSource;
				fromLocationGrid.DataSource = bindingSource;
				fromLocationGrid.ServerMode = false;
			}

			_fromCribOnly_DS = _builder.FromCribsOnly;
		}

		/// <summary>
		/// Shows exactly one of the destination crib and bin editors, according to ToCribsOnly.
		/// </summary>
		void SetCribBinDestination()
		{
			if(_builder.ToCribsOnly)
			{
				layoutItemToCribLocation.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				layoutItemToBinLocation.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}
			else
			{	
				layoutItemToBinLocation.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				layoutItemToCribLocation.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}
		}

		/// <summary>
		/// Binds or unbinds the transfers list first, then shows or hides all six multiple-transfer
		/// layout items together.
		/// </summary>
		void SetMultipleItemTransfer()
		{
			DevExpress.XtraLayout.Utils.LayoutVisibility layoutVisibility=_builder.MultipleItemTransfer?DevExpress.XtraLayout.Utils.LayoutVisibility.Always:DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			BindMultipleTransferList();
			layoutControlItemButtonAdd.Visibility = layoutVisibility;
			layoutControlItemButtonRemove.Visibility = layoutVisibility;
			emptySpaceBelowButtons.Visibility = layoutVisibility;
			layoutControlItemTransfers.Visibility = layoutVisibility;
			emptySpaceAboveButtons.Visibility = layoutVisibility;
			layoutControlItemGroupNo.Visibility = layoutVisibility;
		}

		/// <summary>
		/// Subscribes to TransferGroupChanged when multiple transfer is on and unsubscribes when it
		/// is off. The editor gets the builder's group only when it shows DBNull or 0, so a group
		/// the user already picked is kept, and a null edit value is left alone.
		/// </summary>
		private void BindMultipleTransferList()
		{
			if(_builder.MultipleItemTransfer)
			{
				transfersBindingSource.DataSource = _builder.TransfersList;
				transferGroupListBindingSource.DataSource = _builder.GetTransferGroupList();
				_builder.TransferGroupChanged += new System.EventHandler(_builder_TransferGroupChanged);
				if(transferGroupNoLookUpEdit.EditValue!=null && (transferGroupNoLookUpEdit.EditValue.Equals(DBNull.Value) || (int)transferGroupNoLookUpEdit.EditValue==0))
					transferGroupNoLookUpEdit.EditValue = _builder.TransferGroupNo;
			}
			else
			{
				_builder.TransferGroupChanged -= new System.EventHandler(_builder_TransferGroupChanged);
			}
		}

		/// <summary>
		/// Keeps both lookups in step with the builder's group: the group list and the transfers in
		/// the selected group.
		/// </summary>
		private void _builder_TransferGroupChanged(object sender, System.EventArgs e)
		{
			transferGroupListBindingSource.DataSource = _builder.GetTransferGroupList();
			transfersBindingSource.DataSource = _builder.TransfersList;
		}

		/// <summary>
		/// Recomputes the destination choices from the builder. For an inter-site transfer to
		/// another site with no ToSiteNo, it assigns the first listed site that is not the current
		/// site and returns early. If the builder then raises PropertyChanged for ToSiteNo,
		/// _builder_PropertyChanged runs this method again with the site set.
		/// </summary>
		void SetDestinationListDataSource()
		{
			if(_toCribOnly_DS != _builder.ToCribsOnly)
			{
				SetCribBinDestination();
				_toCribOnly_DS = _builder.ToCribsOnly;
			}

			if(_builder.TransferType==IntersiteTransferType && _builder.DestType==1)
			{
				//set the site if not set
				if(!_builder.ToSiteNo.HasValue)
				{
					foreach(SiteProfile site in _siteList)
					{
						if(site.SiteNo!=Data.SiteProfile.GetCurrentSiteNo())
						{
							_builder.ToSiteNo=site.SiteNo;
							return;
						}
					}
				}
			}
			
			if(_builder.ToCribsOnly)
			{
                // The builder's type decides between the local Crib list and the warehouse list;
                // the first entry, read through ICribContext, becomes the default CribTo.
                IList el = (_builder.GetDestCribListType() == typeof(Crib)) ? (IList)_builder.DestinationCribList : (IList)_builder.DestinationWHCribList;
				cribToBindingSource.DataSource = el;
				if(el.Count>0)
				{
                    Data.Util.ICribContext iCrib = el[0] as Data.Util.ICribContext;
                    if (iCrib != null)
                    {
                        _builder.CribTo = iCrib.GetCrib();
                    }
				}
			}
			else
			{
				Type t=_builder.GetDestBinListType();
				// Columns are rebuilt only for a new row type: cached columns for the type are
				// used when present, otherwise its defaults.
				if(t!=_destinationType)
				{
					CachedColumnList columns = null;
					GridViewManager.GetCachedOrDefaultColumns(t, GridViewManager.GetCacheKey(t), out columns);
					if (columns == null)
						columns = GridViewManager.GetDefaultColumns(t);
					GridViewManager.SetColumns(cribBinToLookUpEdit.Properties.View, columns);
					_destinationType = t;
				}
                IList el = (_destinationType == typeof(STATION)) ? (IList)_builder.DestinationBinList : (IList)_builder.DestinationWHBinList;
                // Server-mode lists bind straight to the lookup; other lists go through
                // cribBinToBindingSource.
                if (el is DevExpress.Data.IListServer)
                {
                    cribBinToLookUpEdit.Properties.ServerMode = true;
                    cribBinToLookUpEdit.Properties.DataSource = el;
                }
                else
                {
                    cribBinToBindingSource.DataSource = el;
				    cribBinToLookUpEdit.Properties.DataSource = cribBinToBindingSource;
                    cribBinToLookUpEdit.Properties.ServerMode = false;
                }
				// The first row's CribBin is read by reflection so both local and warehouse row
				// types work; with no rows the destination bin is cleared.
				if(el.Count>0)
				{
					_builder.CribBinTo = ValviVik.CribMaster.Util.ReflectHelper.GetPropertyValue(el[0], "CribBin").ToString();
				}
				else
				{
					_builder.CribBinTo = string.Empty;
				}
			}
		}

		#endregion
		
		/// <summary>
		/// Acts only when the check box and the builder disagree. The source is cleared, the new
		/// mode written, and the grid reloaded, all with CurrentChanged muted until the end.
		/// </summary>
		private void fromCribsOnlyCheckEdit_EditValueChanged(object sender, EventArgs e)
		{
            if (fromCribsOnlyCheckEdit.Checked != _builder.FromCribsOnly)
            {
			    try
			    {
				    SuspendCurrentChanged=true;
				    _builder.ClearSource();
				    // WriteValue pushes the check state into FromCribsOnly before
				    // SetFromListDataSource reads it.
				    fromCribsOnlyCheckEdit.DataBindings[0].WriteValue();
				    SetFromListDataSource();
			    }
			    finally
			    {
				    SuspendCurrentChanged=false;
			    }
            }
		}

		private void toCribsOnlyCheckEdit_EditValueChanged(object sender, EventArgs e)
		{
			// The value is pushed to ToCribsOnly first, so SetDestinationListDataSource sees the
			// new mode and switches the layout.
			toCribsOnlyCheckEdit.DataBindings[0].WriteValue();
			SetDestinationListDataSource();
		}

        private void multipleItemTransferCheckEdit_Click(object sender, EventArgs e)
        {

        }

		/// <summary>
		/// Keeps the source grid at least 40 percent of the control height. For the designer height
		/// of 704 the minimum becomes 281, since 704 × 0.4 = 281.6 truncates to 281.
		/// </summary>
		private void TransferItemsControl_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			layoutControlFromGrid.MinSize = new System.Drawing.Size(layoutControlFromGrid.MinSize.Width, (int)(this.Height*.4));
		}

		private void multipleItemTransferCheckEdit_EditValueChanged(object sender, System.EventArgs e)
		{
			// MultipleItemTransfer is updated before the layout and list bindings are recomputed
			// from it.
			multipleItemTransferCheckEdit.DataBindings[0].WriteValue();
			SetMultipleItemTransfer();
		}

		private void transfersWxGrid_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
            ScheduleTransfer(true);
		}

        /// <summary>
        /// List-change notifications are paused and pending edits committed before validation. The
        /// finally block turns them back on and refreshes bindings even after a declined
        /// confirmation or an exception. ShowWarningsOrErrors gates the save, and Save returns a
        /// new builder, so with rebind true the editors and handlers move to that instance.
        /// </summary>
        void ScheduleTransfer(bool rebind)
        {
            transferBuilderBindingSource.RaiseListChangedEvents = false;
            transferBuilderBindingSource.EndEdit();
            try
            {
                if (ExceptionHelper.ShowWarningsOrErrors(_builder))
                {
                    if (GlobalSettingsCache.Get("Options", "DisplayTransferConfirmation", false))
                    {
                        // Each end falls back to its crib number when no bin is set; for example,
                        // an empty CribBinFrom with CribFrom 5 shows 5.
                        if (WxMessageBox.Show(Resources.IDS_SCHEDULETRANSFEROF, MessageBoxButtons.YesNo, MessageBoxIcon.Question, _builder.Quantity,
                            string.IsNullOrEmpty(_builder.Description1) ? _builder.ItemNumber : _builder.Description1,
                            string.IsNullOrEmpty(_builder.CribBinFrom) ? _builder.CribFrom.ToString() : _builder.CribBinFrom,
                            string.IsNullOrEmpty(_builder.CribBinTo) ? _builder.CribTo.ToString() : _builder.CribBinTo) != DialogResult.Yes)
                            return;
                    }
                    _builder = _builder.Save();
                    // The last created transfer is wrapped in a TransferRequest so
                    // FormatTransferMessage can describe it in the status bar.
                    if (_builder.LastCreatedTransfer != null)
                    {
                        string strMessage;
                        TransferRequest r = TransferRequest.Create(_builder.LastCreatedTransfer);
                        FormatTransferMessage(Resources.IDS_MSG_TRANSFERSCHEDULED, r, out strMessage);
                        barItemMessage.Caption = strMessage;
                    }
                    if (rebind)
                    {
                        BindTransferBuilder();
                        BindMultipleTransferList();
                    }
                }
            }
            finally
            {
                transferBuilderBindingSource.RaiseListChangedEvents = true;
                transferBuilderBindingSource.ResetBindings(false);
            }
        }

        /// <summary>
        /// Rebinds to the current _builder and moves the three subscriptions onto it; removing
        /// before adding keeps a handler from being attached twice when the same builder is
        /// rebound. Notifications are paused only if they were on, so a caller that paused them
        /// first, such as ScheduleTransfer, does the final reset itself.
        /// </summary>
        private void BindTransferBuilder()
        {
            bool bRaiseListChanged = transferBuilderBindingSource.RaiseListChangedEvents;
            if (bRaiseListChanged)
            {
                transferBuilderBindingSource.RaiseListChangedEvents = false;
            }
            try
            {
                transferBuilderBindingSource.DataSource = null;
                transferBuilderBindingSource.DataSource = _builder;
                _builder.SourceFilterChanged -= new EventHandler(_builder_SourceFilterChanged);
                _builder.SerialIDChanged -= new EventHandler(_builder_SerialIDChanged);
                _builder.PropertyChanged -= new PropertyChangedEventHandler(_builder_PropertyChanged);
                _builder.SourceFilterChanged += new EventHandler(_builder_SourceFilterChanged);
                _builder.SerialIDChanged += new EventHandler(_builder_SerialIDChanged);
                _builder.PropertyChanged += new PropertyChangedEventHandler(_builder_PropertyChanged);
                // A new binding enables the transfer buttons only for a builder that is both dirty
                // and valid.
                EnableTransfer(_builder.IsDirty && _builder.IsValid);
            }
            finally
            {
                if (bRaiseListChanged)
                {
                    transferBuilderBindingSource.RaiseListChangedEvents = true;
                    transferBuilderBindingSource.ResetBindings(true);
                }
            }
        }

        /// <summary>
        /// The sender check ignores events from a builder instance that has since been replaced.
        /// Every property change re-evaluates the buttons; DestType or ToSiteNo changes, compared
        /// case-insensitively, also refill the destination lists.
        /// </summary>
        void _builder_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == _builder)
            {
                bool bEnable = _builder.IsDirty && _builder.IsValid;
                EnableTransfer(bEnable);

                if (string.Equals(e.PropertyName, "DestType", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(e.PropertyName, "ToSiteNo", StringComparison.OrdinalIgnoreCase))
                {
                    SetDestinationListDataSource();
                }
            }
        }
        private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			//Delete the selected transfer from the transfersWxGrid
			Transfers transfer = transfersBindingSource.Current as Transfers;
			// A transfer is removed only when CanDelete allows it; a refusal shows its message and
			// leaves the list unchanged. The status text comes from the request built before
			// removal.
			if(transfer!=null)
			{
                string strMessage;
                TransferRequest r = TransferRequest.Create(transfer);
                if (!r.CanDelete(out strMessage))
                {
                    WxMessageBox.Show(strMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
				_builder.RemoveTransfer(transfer);
                FormatTransferMessage(Resources.IDS_MSG_TRANSFERDELETED, r, out strMessage);
                barItemMessage.Caption = strMessage;
            }
		}

		/// <summary>
		/// Schedule and Add follow the flag; Transfer Now additionally needs the builder's
		/// CanTransferNow.
		/// </summary>
		void EnableTransfer(bool bEnable)
		{
			barItemScheduleTransfer.Enabled = bEnable;
			barItemTransferNow.Enabled = bEnable && _builder.CanTransferNow;
			buttonAdd.Enabled = bEnable;
		}
		/// <summary>
		/// The delete button resets the group to 0 in both the builder and the editor.
		/// </summary>
		private void transferGroupNoLookUpEdit_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if(e.Button.Kind==DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
			{
				_builder.TransferGroupNo=0;
				transferGroupNoLookUpEdit.EditValue=0;
			}
		}
		/// <summary>
		/// Closes the grid editor and commits bindings so the request reflects what is on screen.
		/// After confirmation, a missing lot number can be repaired; remaining warnings or errors
		/// may cancel. The manager's first list entry holds the outcome.
		/// </summary>
		private void barItemTransferNow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			wxGridView1.CloseEditor();
			transferBuilderBindingSource.EndEdit();
			if(_builder.CanTransferNow)
			{
				TransferRequest trp = _builder.CreateTransferRequest();
				if(WxMessageBox.Show(Resources.IDS_COMPLETEONESTEPTRANSFEROF, MessageBoxButtons.YesNo, MessageBoxIcon.Question, trp.Quantity,
                    string.IsNullOrEmpty(trp.Description1)? trp.ItemNumber : trp.Description1, trp.CribBinFrom, trp.CribBinTo) == DialogResult.Yes)
				{
                    if (!CheckFixableRules(trp))
                        return;

                    if (!ExceptionHelper.ShowWarningsOrErrors(trp))
                        return;

                    TransferManager tm = TransferManager.CompleteOneTransfer(trp);
                    // The completed request replaces the local one, so the success flag and
                    // TsfQuantity come from the manager's result.
                    trp = tm.TransferList[0];
                    if (trp.IsFlagSet(TransferFlags.Success))
                    {
                        barItemMessage.Caption = string.Format(Resources.IDS_MSG_TRANSFERCOMPLETED, trp.TsfQuantity, trp.ItemNumber, trp.CribBinFrom, trp.CribBinTo);
                        // On success only a focused STATION is refreshed; crib-summary rows are
                        // not.
                        STATION station = sTATIONBindingSource.Current as STATION;
                        if (station != null)
                        {
                            STATION.Refresh(station);
                        }
                    }
                    else
                    {
                        if(!trp.IsValid)
                            WxMessageBox.Show(trp.BrokenRulesCollection.ToString());
                    }

                    // Post-processing runs after both success and failure.
                    TransferUIAssistant.UIPostProcessTransfers(tm);
                }
			}
		}

		private void barItemScheduleTransfer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            ScheduleTransfer(true);
        }

        /// <summary>
        /// Each end is described by its bin code, else by crib number, else as unknown. On
        /// enterprise setups not using SQL Server, a nonzero site number replaces that text with
        /// the cached site name when found. Format arguments are counter, quantity, item, from and
        /// to; for example, an empty CribBinFrom with CribFrom 4 yields the IDS_CRIBN text for 4.
        /// </summary>
        void FormatTransferMessage(string format, TransferRequest p, out string strMessage)
        {
            string strStation, strStation2;
            if (string.IsNullOrEmpty(p.CribBinFrom))
            {
                if (p.CribFrom != 0)
                    strStation = string.Format(Resources.IDS_CRIBN, p.CribFrom.ToString());
                else
                    strStation = Resources.IDS_MSG_UNKNOWN;

                if (ContextHelper.IsEnterprise && ContextHelper.DatabaseType != Provider.SQLServer && p.FromSiteNo != 0)
                {
                    SiteProfile site = SiteProfile.SiteProfileCache.ReadCache(p.FromSiteNo);
                    if (site != null)
                        strStation = site.SiteName;
                }
            }
            else
            {
                strStation = p.CribBinFrom;
            }
            if (string.IsNullOrEmpty(p.CribBinTo))
            {
                if (p.CribTo != 0)
                    strStation2 = string.Format(Resources.IDS_CRIBN, p.CribTo.ToString());
                else
                    strStation2 = Resources.IDS_MSG_UNKNOWN;
                if (ContextHelper.IsEnterprise && ContextHelper.DatabaseType != Provider.SQLServer && p.ToSiteNo != 0)
                {
                    SiteProfile site = SiteProfile.SiteProfileCache.ReadCache(p.ToSiteNo);
                    if (site != null)
                        strStation2 = site.SiteName;
                }
            }
            else
            {
                strStation2 = p.CribBinTo;
            }
            strMessage = string.Format(format, p.Counter, p.Quantity, p.ItemNumber, strStation, strStation2);
        }

        /// <summary>
        /// Records the filter used for this load, so OnGetForceReload can detect later changes.
        /// </summary>
        private void serialIDPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            args.DataSource = _builder.SourceItemSerialList;
            _lastSerialIDFilter = _builder.GetSerialIDFilter();
        }

		/// <summary>
		/// Asks for a reload only when the builder's current serial filter no longer equals the
		/// recorded one.
		/// </summary>
		private void serialIDPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
		{
			args.Result = !object.Equals(_lastSerialIDFilter, _builder.GetSerialIDFilter());
		}

        /// <summary>
        /// Created on first use with one repair: a TransferRequest that breaks
        /// LotNumberRequiredForLotTrackedItem is handed to SelectLotNumber.
        /// </summary>
        BrokenRulesAnalyzer Analyzer
        {
            get
            {
                if (_analyzer == null)
                {
                    _analyzer = new BrokenRulesAnalyzer();
                    _analyzer.AddRuleRepairMethod(typeof(TransferRequest), "LotNumberRequiredForLotTrackedItem", SelectLotNumber);
                }
                return _analyzer;
            }
        }
        /// <summary>
        /// Returns true only when OK is pressed and a nonzero lot is stored. Cancel leaves LotNo
        /// untouched; OK with no lot stores 0 and returns false.
        /// </summary>
        bool SelectLotNumber(Csla.Core.BusinessBase bo)
        {
            bool retVal = false;
            TransferRequest Request = (TransferRequest)bo;
            using(SelectLotNumberForm LotForm = new SelectLotNumberForm(Request.ItemNumber))
            {
                LotForm.StartPosition = FormStartPosition.CenterParent;
                if (LotForm.ShowDialog() == DialogResult.OK)
                {
                    Request.LotNo = LotForm.LotNo.GetValueOrDefault();
                    retVal = Request.LotNo != 0;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Valid requests pass untouched. For an invalid one the analyzer attempts repair, and on
        /// failure the description of the broken rule it reports is shown and false returned.
        /// </summary>
        bool CheckFixableRules(TransferRequest transferRequest)
        {
            bool retVal = true;
            if (!transferRequest.IsValid)
            {
                Csla.Validation.BrokenRule brokenRule;
                if (!Analyzer.RepairObject(transferRequest, out brokenRule))
                {
                    WxMessageBox.Show(brokenRule.Description, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = false;
                }
            }
            return retVal;
        }

        #region ItemSearchPopup
        /// <summary>
        /// The Redo button, captioned Refresh in the designer, rebuilds the builder's destination
        /// bin list and rebinds it.
        /// </summary>
        private void cribBinToLookUpEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Redo)
            {
                _builder.ResetDestinationBinList();
                SetDestinationListDataSource();
            }
        }

        private void fromSiteNoLookUpEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                 // Null means no site filter, which the lookup displays as its *ALL null text.
                 fromSiteNoLookUpEdit.EditValue = null;
            }
        }

        private void transferTypeRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            // Writes the type into the builder first so EnableIntersiteTransfer reads the new
            // TransferType.
            transferTypeRadioGroup.DataBindings[0].WriteValue();
            EnableIntersiteTransfer(_builder.TransferType == IntersiteTransferType);
        }

        private void sourceTypeRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            // Writes SourceType first so SetControlsForSourceType sees it when deciding read-only
            // state.
            sourceTypeRadioGroup.DataBindings[0].WriteValue();
            EnableIntersiteTransfer(_builder.TransferType == IntersiteTransferType);
        }
        #endregion

        #region DataGenerator

        /// <summary>
        /// Records the filter used for this load, so a changed transfer type can be detected later.
        /// </summary>
        void transferBuilderPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            _itemFilter = GetItemFilter();
            args.DataSource = ValviVik.CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(INVENTRY), _itemFilter.GetFilterString(), "ITEMNUMBER", _itemFilter.Parameters);
        }

        void transferBuilderPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            // The filter changes only when switching between local and inter-site transfer types,
            // so only that switch forces a reload.
            if (!GetItemFilter().Equals(_itemFilter))
            {
                args.Result = true;
            }
        }

        /// <summary>
        /// Inter-site transfers restrict items to a nonzero CINO; local transfers use an empty
        /// filter. The strings become SQLFilterBuilder values through a conversion that type
        /// supplies.
        /// </summary>
        SQLFilterBuilder GetItemFilter()
        {
            if (_builder.TransferType == IntersiteTransferType)
                return "CINO <> 0";
            else
                return string.Empty;
        }
        #endregion

		#region Component Designer generated code

		/// <summary>
		/// Only components registered in the container are disposed here, such as the binding
		/// sources and the bar manager.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout that binds each editor to a TransferBuilder property through
		/// transferBuilderBindingSource and wires the handlers above. Quantity, FromCribsOnly,
		/// IncludeEmptyBins, MultipleItemTransfer and TransferGroupNo write back on each change;
		/// other bindings use the default update mode.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.transferTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			this.transferBuilderBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barItemTransferNow = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemScheduleTransfer = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barItemReset = new DevExpress.XtraBars.BarLargeButtonItem();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.barItemMessage = new DevExpress.XtraBars.BarStaticItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.destTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			this.sourceTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			this.includeEmptyBinsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.cribBinFromTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.buttonRemove = new DevExpress.XtraEditors.SimpleButton();
			this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
			this.transfersWxGrid = new WxGrid();
			this.transfersBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.wxGridView2 = new WxGridView();
			this.cribToLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.cribToBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.transferCommentMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.cribBinToLookUpEdit = new DevExpress.XtraEditors.GridLookUpEdit();
			this.cribBinToBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.quantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.toCribsOnlyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.fromLocationGrid = new WxGrid();
			this.sTATIONBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.wxGridView1 = new WxGridView();
			this.fromCribsOnlyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.description1TextEdit = new DevExpress.XtraEditors.TextEdit();
			this.serialIDPopupGridEdit = new PopupGridEdit();
			this.transferBuilderPopupGridEdit = new PopupGridEdit();
			this.multipleItemTransferCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.transferGroupNoLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.transferGroupListBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.fromSiteNoLookUpEdit = new DevExpress.XtraEditors.GridLookUpEdit();
			this.gridLookUpEdit2View = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.toSiteNoLookUpEdit = new DevExpress.XtraEditors.GridLookUpEdit();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.sourceLocationGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlFromGrid = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemTransfers = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceBelowButtons = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceAboveButtons = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItemButtonAdd = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemButtonRemove = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemToBinLocation = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemToCribLocation = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemGroupNo = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.fromCribBindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.transferTypeRadioGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transferBuilderBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.destTypeRadioGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTypeRadioGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.includeEmptyBinsCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinFromTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transfersWxGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transfersBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribToLookupEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribToBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transferCommentMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinToLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinToBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.quantitySpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toCribsOnlyCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fromLocationGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sTATIONBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fromCribsOnlyCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.description1TextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIDPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIDPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transferBuilderPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transferBuilderPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.multipleItemTransferCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transferGroupNoLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transferGroupListBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fromSiteNoLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit2View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toSiteNoLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceLocationGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlFromGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransfers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceBelowButtons)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceAboveButtons)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonRemove)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemToBinLocation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemToCribLocation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroupNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fromCribBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.transferTypeRadioGroup);
			this.mainLayoutControl.Controls.Add(this.destTypeRadioGroup);
			this.mainLayoutControl.Controls.Add(this.sourceTypeRadioGroup);
			this.mainLayoutControl.Controls.Add(this.includeEmptyBinsCheckEdit);
			this.mainLayoutControl.Controls.Add(this.cribBinFromTextEdit);
			this.mainLayoutControl.Controls.Add(this.buttonRemove);
			this.mainLayoutControl.Controls.Add(this.buttonAdd);
			this.mainLayoutControl.Controls.Add(this.transfersWxGrid);
			this.mainLayoutControl.Controls.Add(this.cribToLookupEdit);
			this.mainLayoutControl.Controls.Add(this.transferCommentMemoEdit);
			this.mainLayoutControl.Controls.Add(this.cribBinToLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.quantitySpinEdit);
			this.mainLayoutControl.Controls.Add(this.toCribsOnlyCheckEdit);
			this.mainLayoutControl.Controls.Add(this.fromLocationGrid);
			this.mainLayoutControl.Controls.Add(this.fromCribsOnlyCheckEdit);
			this.mainLayoutControl.Controls.Add(this.description1TextEdit);
			this.mainLayoutControl.Controls.Add(this.serialIDPopupGridEdit);
			this.mainLayoutControl.Controls.Add(this.transferBuilderPopupGridEdit);
			this.mainLayoutControl.Controls.Add(this.multipleItemTransferCheckEdit);
			this.mainLayoutControl.Controls.Add(this.transferGroupNoLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.fromSiteNoLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.toSiteNoLookUpEdit);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 60);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(741, 616);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// transferTypeRadioGroup
			// 
			this.transferTypeRadioGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "TransferType", true));
			this.transferTypeRadioGroup.Location = new System.Drawing.Point(24, 44);
			this.transferTypeRadioGroup.MenuManager = this.barManager1;
			this.transferTypeRadioGroup.Name = "transferTypeRadioGroup";
			this.transferTypeRadioGroup.Properties.Columns = 2;
			this.transferTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Local Transfer"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Inter-Site Transfer")});
			this.transferTypeRadioGroup.Size = new System.Drawing.Size(261, 25);
			this.transferTypeRadioGroup.StyleController = this.mainLayoutControl;
			this.transferTypeRadioGroup.TabIndex = 26;
			this.transferTypeRadioGroup.EditValueChanged += new System.EventHandler(this.transferTypeRadioGroup_EditValueChanged);
			// 
			// transferBuilderBindingSource
			// 
			this.transferBuilderBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.TransferBuilder);
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.bar1,
				this.bar3});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barItemTransferNow,
				this.barItemScheduleTransfer,
				this.barItemReset,
				this.barItemMessage});
			this.barManager1.MaxItemId = 6;
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barItemTransferNow),
				new DevExpress.XtraBars.LinkPersistInfo(this.barItemScheduleTransfer),
				new DevExpress.XtraBars.LinkPersistInfo(this.barItemReset)});
			this.bar1.Text = "Tools";
			// 
			// barItemTransferNow
			// 
			this.barItemTransferNow.Caption = "Transfer Now";
			this.barItemTransferNow.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_next_32;
			this.barItemTransferNow.Id = 0;
			this.barItemTransferNow.Name = "barItemTransferNow";
			this.barItemTransferNow.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemTransferNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemTransferNow_ItemClick);
			// 
			// barItemScheduleTransfer
			// 
			this.barItemScheduleTransfer.Caption = "Schedule Transfer";
			this.barItemScheduleTransfer.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_clock_32;
			this.barItemScheduleTransfer.Id = 1;
			this.barItemScheduleTransfer.Name = "barItemScheduleTransfer";
			this.barItemScheduleTransfer.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemScheduleTransfer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemScheduleTransfer_ItemClick);
			// 
			// barItemReset
			// 
			this.barItemReset.Caption = "Reset";
			this.barItemReset.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_fav_32;
			this.barItemReset.Id = 2;
			this.barItemReset.Name = "barItemReset";
			this.barItemReset.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemReset_ItemClick);
			// 
			// bar3
			// 
			this.bar3.BarName = "Status bar";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barItemMessage)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			this.bar3.Text = "Status bar";
			// 
			// barItemMessage
			// 
			this.barItemMessage.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barItemMessage.Id = 3;
			this.barItemMessage.Name = "barItemMessage";
			this.barItemMessage.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barItemMessage.Width = 32;
			// 
			// destTypeRadioGroup
			// 
			this.destTypeRadioGroup.AutoSizeInLayoutControl = true;
			this.destTypeRadioGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "DestType", true));
			this.destTypeRadioGroup.Location = new System.Drawing.Point(24, 445);
			this.destTypeRadioGroup.MenuManager = this.barManager1;
			this.destTypeRadioGroup.Name = "destTypeRadioGroup";
			this.destTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "This Site"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Other Site")});
			this.destTypeRadioGroup.Properties.ReadOnly = true;
			this.destTypeRadioGroup.Size = new System.Drawing.Size(185, 25);
			this.destTypeRadioGroup.StyleController = this.mainLayoutControl;
			this.destTypeRadioGroup.TabIndex = 25;
			// 
			// sourceTypeRadioGroup
			// 
			this.sourceTypeRadioGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "SourceType", true));
			this.sourceTypeRadioGroup.Location = new System.Drawing.Point(24, 165);
			this.sourceTypeRadioGroup.MenuManager = this.barManager1;
			this.sourceTypeRadioGroup.Name = "sourceTypeRadioGroup";
			this.sourceTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "This Site"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Other Site")});
			this.sourceTypeRadioGroup.Size = new System.Drawing.Size(185, 25);
			this.sourceTypeRadioGroup.StyleController = this.mainLayoutControl;
			this.sourceTypeRadioGroup.TabIndex = 23;
			this.sourceTypeRadioGroup.EditValueChanged += new System.EventHandler(this.sourceTypeRadioGroup_EditValueChanged);
			// 
			// includeEmptyBinsCheckEdit
			// 
			this.includeEmptyBinsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "IncludeEmptyBins", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.includeEmptyBinsCheckEdit.Location = new System.Drawing.Point(153, 194);
			this.includeEmptyBinsCheckEdit.MenuManager = this.barManager1;
			this.includeEmptyBinsCheckEdit.Name = "includeEmptyBinsCheckEdit";
			this.includeEmptyBinsCheckEdit.Properties.Caption = "Include empty bins";
			this.includeEmptyBinsCheckEdit.Size = new System.Drawing.Size(564, 19);
			this.includeEmptyBinsCheckEdit.StyleController = this.mainLayoutControl;
			this.includeEmptyBinsCheckEdit.TabIndex = 21;
			// 
			// cribBinFromTextEdit
			// 
			this.cribBinFromTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "CribBinFrom", true));
			this.cribBinFromTextEdit.Location = new System.Drawing.Point(120, 377);
			this.cribBinFromTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cribBinFromTextEdit.MenuManager = this.barManager1;
			this.cribBinFromTextEdit.Name = "cribBinFromTextEdit";
			this.cribBinFromTextEdit.Properties.ReadOnly = true;
			this.cribBinFromTextEdit.Size = new System.Drawing.Size(127, 20);
			this.cribBinFromTextEdit.StyleController = this.mainLayoutControl;
			this.cribBinFromTextEdit.TabIndex = 20;
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(363, 269);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(34, 22);
			this.buttonRemove.StyleController = this.mainLayoutControl;
			this.buttonRemove.TabIndex = 18;
			this.buttonRemove.Text = "<<";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(363, 243);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(34, 22);
			this.buttonAdd.StyleController = this.mainLayoutControl;
			this.buttonAdd.TabIndex = 17;
			this.buttonAdd.Text = ">>";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// transfersWxGrid
			// 
			this.transfersWxGrid.DataSource = this.transfersBindingSource;
			this.transfersWxGrid.Location = new System.Drawing.Point(401, 217);
			this.transfersWxGrid.MainView = this.wxGridView2;
			this.transfersWxGrid.MasterDetailMode = false;
			this.transfersWxGrid.MenuManager = this.barManager1;
			this.transfersWxGrid.Name = "transfersWxGrid";
			this.transfersWxGrid.Size = new System.Drawing.Size(316, 180);
			this.transfersWxGrid.TabIndex = 16;
			this.transfersWxGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.wxGridView2});
			this.transfersWxGrid.ViewName = "TRANSFERS";
			this.transfersWxGrid.Click += new System.EventHandler(this.transfersWxGrid_Click);
			// 
			// transfersBindingSource
			// 
			this.transfersBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Transfers);
			// 
			// wxGridView2
			// 
			this.wxGridView2.BestFitMaxRowCount = 50;
			this.wxGridView2.ColumnProfileKey = null;
			this.wxGridView2.GridControl = this.transfersWxGrid;
			this.wxGridView2.Name = "wxGridView2";
			this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
			this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
			this.wxGridView2.OptionsHint.ShowCellHints = false;
			this.wxGridView2.OptionsView.ColumnAutoWidth = false;
			this.wxGridView2.TableName = "Transfers";
			// 
			// cribToLookupEdit
			// 
			this.cribToLookupEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "CribTo", true));
			this.cribToLookupEdit.Location = new System.Drawing.Point(577, 497);
			this.cribToLookupEdit.Name = "cribToLookupEdit";
			this.cribToLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cribToLookupEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribMember", 10, "Crib"),
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
			this.cribToLookupEdit.Properties.DataSource = this.cribToBindingSource;
			this.cribToLookupEdit.Properties.DisplayMember = "CribWithName";
			this.cribToLookupEdit.Properties.NullText = "";
			this.cribToLookupEdit.Properties.ValueMember = "CribMember";
			this.cribToLookupEdit.Size = new System.Drawing.Size(125, 20);
			this.cribToLookupEdit.StyleController = this.mainLayoutControl;
			this.cribToLookupEdit.TabIndex = 16;
			// 
			// transferCommentMemoEdit
			// 
			this.transferCommentMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "TransferComment", true));
			this.transferCommentMemoEdit.Location = new System.Drawing.Point(108, 533);
			this.transferCommentMemoEdit.Name = "transferCommentMemoEdit";
			this.transferCommentMemoEdit.Size = new System.Drawing.Size(621, 71);
			this.transferCommentMemoEdit.StyleController = this.mainLayoutControl;
			this.transferCommentMemoEdit.TabIndex = 15;
			// 
			// cribBinToLookUpEdit
			// 
			this.cribBinToLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "CribBinTo", true));
			this.cribBinToLookUpEdit.Location = new System.Drawing.Point(322, 497);
			this.cribBinToLookUpEdit.Name = "cribBinToLookUpEdit";
			this.cribBinToLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cribBinToLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Refresh", null, null, true)});
			this.cribBinToLookUpEdit.Properties.DataSource = this.cribBinToBindingSource;
			this.cribBinToLookUpEdit.Properties.DisplayMember = "CribBin";
			this.cribBinToLookUpEdit.Properties.NullText = "";
			this.cribBinToLookUpEdit.Properties.ValueMember = "CribBin";
			this.cribBinToLookUpEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cribBinToLookUpEdit_Properties_ButtonClick);
			this.cribBinToLookUpEdit.Size = new System.Drawing.Size(155, 20);
			this.cribBinToLookUpEdit.StyleController = this.mainLayoutControl;
			this.cribBinToLookUpEdit.TabIndex = 14;
			// 
			// cribBinToBindingSource
			// 
			this.cribBinToBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.STATION);
			// 
			// quantitySpinEdit
			// 
			this.quantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "Quantity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.quantitySpinEdit.EditValue = new decimal(new int[] {
				0,
				0,
				0,
				0});
			this.quantitySpinEdit.Location = new System.Drawing.Point(120, 497);
			this.quantitySpinEdit.Name = "quantitySpinEdit";
			this.quantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.quantitySpinEdit.Size = new System.Drawing.Size(102, 20);
			this.quantitySpinEdit.StyleController = this.mainLayoutControl;
			this.quantitySpinEdit.TabIndex = 13;
			// 
			// toCribsOnlyCheckEdit
			// 
			this.toCribsOnlyCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "ToCribsOnly", true));
			this.toCribsOnlyCheckEdit.Location = new System.Drawing.Point(24, 474);
			this.toCribsOnlyCheckEdit.Name = "toCribsOnlyCheckEdit";
			this.toCribsOnlyCheckEdit.Properties.Caption = "Show Cribs Only";
			this.toCribsOnlyCheckEdit.Size = new System.Drawing.Size(693, 19);
			this.toCribsOnlyCheckEdit.StyleController = this.mainLayoutControl;
			this.toCribsOnlyCheckEdit.TabIndex = 12;
			this.toCribsOnlyCheckEdit.EditValueChanged += new System.EventHandler(this.toCribsOnlyCheckEdit_EditValueChanged);
			// 
			// fromLocationGrid
			// 
			this.fromLocationGrid.DataSource = this.sTATIONBindingSource;
			this.fromLocationGrid.Location = new System.Drawing.Point(24, 217);
			this.fromLocationGrid.MainView = this.wxGridView1;
			this.fromLocationGrid.MasterDetailMode = false;
			this.fromLocationGrid.MenuManager = this.barManager1;
			this.fromLocationGrid.Name = "fromLocationGrid";
			this.fromLocationGrid.Size = new System.Drawing.Size(335, 156);
			this.fromLocationGrid.TabIndex = 10;
			this.fromLocationGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.wxGridView1});
			this.fromLocationGrid.ViewName = "STATION";
			// 
			// sTATIONBindingSource
			// 
			this.sTATIONBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.STATION);
			this.sTATIONBindingSource.CurrentChanged += new System.EventHandler(this.sTATIONBindingSource_CurrentChanged);
			// 
			// wxGridView1
			// 
			this.wxGridView1.BestFitMaxRowCount = 50;
			this.wxGridView1.ColumnProfileKey = null;
			this.wxGridView1.GridControl = this.fromLocationGrid;
			this.wxGridView1.Name = "wxGridView1";
			this.wxGridView1.OptionsBehavior.Editable = false;
			this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
			this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
			this.wxGridView1.OptionsHint.ShowCellHints = false;
			this.wxGridView1.OptionsView.ColumnAutoWidth = false;
			this.wxGridView1.TableName = "STATION";
			// 
			// fromCribsOnlyCheckEdit
			// 
			this.fromCribsOnlyCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "FromCribsOnly", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.fromCribsOnlyCheckEdit.Location = new System.Drawing.Point(24, 194);
			this.fromCribsOnlyCheckEdit.Name = "fromCribsOnlyCheckEdit";
			this.fromCribsOnlyCheckEdit.Properties.Caption = "Show Cribs Only";
			this.fromCribsOnlyCheckEdit.Size = new System.Drawing.Size(125, 19);
			this.fromCribsOnlyCheckEdit.StyleController = this.mainLayoutControl;
			this.fromCribsOnlyCheckEdit.TabIndex = 10;
			this.fromCribsOnlyCheckEdit.EditValueChanged += new System.EventHandler(this.fromCribsOnlyCheckEdit_EditValueChanged);
			// 
			// description1TextEdit
			// 
			this.description1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "Description1", true));
			this.description1TextEdit.Location = new System.Drawing.Point(367, 73);
			this.description1TextEdit.Name = "description1TextEdit";
			this.description1TextEdit.Properties.ReadOnly = true;
			this.description1TextEdit.Size = new System.Drawing.Size(350, 20);
			this.description1TextEdit.StyleController = this.mainLayoutControl;
			this.description1TextEdit.TabIndex = 8;
			// 
			// serialIDPopupGridEdit
			// 
			this.serialIDPopupGridEdit.AutoMinPopupSize = true;
			this.serialIDPopupGridEdit.AutoUpdateOnPopupClosed = true;
			this.serialIDPopupGridEdit.ColumnNames = null;
			this.serialIDPopupGridEdit.ColumnProfileKey = "ITEMSERIAL-POPUPGRIDEDIT";
			this.serialIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.transferBuilderBindingSource, "SerialId", true));
			this.serialIDPopupGridEdit.DataSource = this.transferBuilderBindingSource;
			this.serialIDPopupGridEdit.DisplayMember = null;
			this.serialIDPopupGridEdit.DisplayText = "";
			this.serialIDPopupGridEdit.EditValue = null;
			this.serialIDPopupGridEdit.Filter = null;
			this.serialIDPopupGridEdit.Location = new System.Drawing.Point(120, 97);
			this.serialIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(2);
			this.serialIDPopupGridEdit.Name = "serialIDPopupGridEdit";
			this.serialIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.serialIDPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.serialIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.serialIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.serialIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.serialIDPopupGridEdit.Size = new System.Drawing.Size(597, 20);
			this.serialIDPopupGridEdit.StyleController = null;
			this.serialIDPopupGridEdit.TabIndex = 6;
			this.serialIDPopupGridEdit.TableName = "ITEMSERIAL";
			this.serialIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.serialIDPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.serialIDPopupGridEdit_GetDataEvent);
			this.serialIDPopupGridEdit.OnGetForceReload += new GetResultEventHandler(this.serialIDPopupGridEdit_OnGetForceReload);
			// 
			// transferBuilderPopupGridEdit
			// 
			this.transferBuilderPopupGridEdit.AutoMinPopupSize = true;
			this.transferBuilderPopupGridEdit.AutoUpdateOnPopupClosed = true;
			this.transferBuilderPopupGridEdit.ColumnNames = null;
			this.transferBuilderPopupGridEdit.ColumnProfileKey = "INVENTRY-POPUPGRIDEDIT";
			this.transferBuilderPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.transferBuilderBindingSource, "FilterByItemNumber", true));
			this.transferBuilderPopupGridEdit.DataSource = this.transferBuilderBindingSource;
			this.transferBuilderPopupGridEdit.DisplayMember = null;
			this.transferBuilderPopupGridEdit.DisplayText = "";
			this.transferBuilderPopupGridEdit.EditValue = null;
			this.transferBuilderPopupGridEdit.Filter = null;
			this.transferBuilderPopupGridEdit.Location = new System.Drawing.Point(120, 73);
			this.transferBuilderPopupGridEdit.Margin = new System.Windows.Forms.Padding(2);
			this.transferBuilderPopupGridEdit.Name = "transferBuilderPopupGridEdit";
			this.transferBuilderPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.transferBuilderPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.transferBuilderPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.transferBuilderPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.transferBuilderPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.transferBuilderPopupGridEdit.Size = new System.Drawing.Size(147, 20);
			this.transferBuilderPopupGridEdit.StyleController = null;
			this.transferBuilderPopupGridEdit.TabIndex = 5;
			this.transferBuilderPopupGridEdit.TableName = "INVENTRY";
			this.transferBuilderPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.transferBuilderPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.transferBuilderPopupGridEdit_GetDataEvent);
			this.transferBuilderPopupGridEdit.OnGetForceReload += new GetResultEventHandler(this.transferBuilderPopupGridEdit_OnGetForceReload);
			this.transferBuilderPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.transferBuilderPopupGridEdit_ButtonClick);
			// 
			// multipleItemTransferCheckEdit
			// 
			this.multipleItemTransferCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "MultipleItemTransfer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.multipleItemTransferCheckEdit.Location = new System.Drawing.Point(289, 44);
			this.multipleItemTransferCheckEdit.Name = "multipleItemTransferCheckEdit";
			this.multipleItemTransferCheckEdit.Properties.Caption = "Transfer Multiple Items";
			this.multipleItemTransferCheckEdit.Size = new System.Drawing.Size(155, 19);
			this.multipleItemTransferCheckEdit.StyleController = this.mainLayoutControl;
			this.multipleItemTransferCheckEdit.TabIndex = 5;
			this.multipleItemTransferCheckEdit.EditValueChanged += new System.EventHandler(this.multipleItemTransferCheckEdit_EditValueChanged);
			this.multipleItemTransferCheckEdit.Click += new System.EventHandler(this.multipleItemTransferCheckEdit_Click);
			// 
			// transferGroupNoLookUpEdit
			// 
			this.transferGroupNoLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "TransferGroupNo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.transferGroupNoLookUpEdit.Location = new System.Drawing.Point(544, 44);
			this.transferGroupNoLookUpEdit.Name = "transferGroupNoLookUpEdit";
			this.transferGroupNoLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.transferGroupNoLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "No.", 15, DevExpress.Utils.FormatType.Numeric, "", true, DevExpress.Utils.HorzAlignment.Far),
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Description", 32, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
			this.transferGroupNoLookUpEdit.Properties.DataSource = this.transferGroupListBindingSource;
			this.transferGroupNoLookUpEdit.Properties.DisplayMember = "Value";
			this.transferGroupNoLookUpEdit.Properties.NullText = "";
			this.transferGroupNoLookUpEdit.Properties.ValueMember = "Key";
			this.transferGroupNoLookUpEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.transferGroupNoLookUpEdit_Properties_ButtonClick);
			this.transferGroupNoLookUpEdit.Size = new System.Drawing.Size(173, 20);
			this.transferGroupNoLookUpEdit.StyleController = this.mainLayoutControl;
			this.transferGroupNoLookUpEdit.TabIndex = 27;
			// 
			// transferGroupListBindingSource
			// 
			this.transferGroupListBindingSource.DataSource = typeof(Csla.NameValueListBase<int, string>.NameValuePair);
			// 
			// fromSiteNoLookUpEdit
			// 
			this.fromSiteNoLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "FilterFromSiteNo", true));
			this.fromSiteNoLookUpEdit.Location = new System.Drawing.Point(309, 165);
			this.fromSiteNoLookUpEdit.MenuManager = this.barManager1;
			this.fromSiteNoLookUpEdit.Name = "fromSiteNoLookUpEdit";
			this.fromSiteNoLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.fromSiteNoLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.fromSiteNoLookUpEdit.Properties.DisplayMember = "SiteName";
			this.fromSiteNoLookUpEdit.Properties.NullText = "*ALL";
			this.fromSiteNoLookUpEdit.Properties.ValueMember = "SiteNo";
			this.fromSiteNoLookUpEdit.Properties.View = this.gridLookUpEdit2View;
			this.fromSiteNoLookUpEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.fromSiteNoLookUpEdit_Properties_ButtonClick);
			this.fromSiteNoLookUpEdit.Size = new System.Drawing.Size(233, 20);
			this.fromSiteNoLookUpEdit.StyleController = this.mainLayoutControl;
			this.fromSiteNoLookUpEdit.TabIndex = 22;
			// 
			// gridLookUpEdit2View
			// 
			this.gridLookUpEdit2View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridLookUpEdit2View.Name = "gridLookUpEdit2View";
			this.gridLookUpEdit2View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridLookUpEdit2View.OptionsView.ShowGroupPanel = false;
			// 
			// toSiteNoLookUpEdit
			// 
			this.toSiteNoLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transferBuilderBindingSource, "ToSiteNo", true));
			this.toSiteNoLookUpEdit.Location = new System.Drawing.Point(309, 445);
			this.toSiteNoLookUpEdit.MenuManager = this.barManager1;
			this.toSiteNoLookUpEdit.Name = "toSiteNoLookUpEdit";
			this.toSiteNoLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.toSiteNoLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.toSiteNoLookUpEdit.Properties.DisplayMember = "SiteName";
			this.toSiteNoLookUpEdit.Properties.NullText = "(none)";
			this.toSiteNoLookUpEdit.Properties.ValueMember = "SiteNo";
			this.toSiteNoLookUpEdit.Properties.View = this.gridView1;
			this.toSiteNoLookUpEdit.Size = new System.Drawing.Size(233, 20);
			this.toSiteNoLookUpEdit.StyleController = this.mainLayoutControl;
			this.toSiteNoLookUpEdit.TabIndex = 24;
			// 
			// gridView1
			// 
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.sourceLocationGroup,
				this.layoutControlGroup1,
				this.layoutControlGroup2,
				this.layoutControlItem12});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "Root";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(741, 616);
			this.mainLayoutControlGroup.Text = "Root";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// sourceLocationGroup
			// 
			this.sourceLocationGroup.CustomizationFormText = "Select Source Location";
			this.sourceLocationGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlFromGrid,
				this.layoutControlItemTransfers,
				this.emptySpaceBelowButtons,
				this.emptySpaceAboveButtons,
				this.layoutControlItemButtonAdd,
				this.layoutControlItemButtonRemove,
				this.layoutControlItem6,
				this.emptySpaceItem1,
				this.layoutControlItem7,
				this.layoutControlItem4,
				this.layoutControlItem11,
				this.layoutControlItem13,
				this.emptySpaceItem3});
			this.sourceLocationGroup.Location = new System.Drawing.Point(0, 121);
			this.sourceLocationGroup.Name = "sourceLocationGroup";
			this.sourceLocationGroup.Size = new System.Drawing.Size(721, 280);
			this.sourceLocationGroup.Text = "Select Source Location";
			// 
			// layoutControlFromGrid
			// 
			this.layoutControlFromGrid.Control = this.fromLocationGrid;
			this.layoutControlFromGrid.CustomizationFormText = "layoutControlItem4";
			this.layoutControlFromGrid.Location = new System.Drawing.Point(0, 52);
			this.layoutControlFromGrid.MinSize = new System.Drawing.Size(85, 150);
			this.layoutControlFromGrid.Name = "layoutControlFromGrid";
			this.layoutControlFromGrid.Size = new System.Drawing.Size(339, 160);
			this.layoutControlFromGrid.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlFromGrid.Text = "layoutControlFromGrid";
			this.layoutControlFromGrid.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlFromGrid.TextToControlDistance = 0;
			this.layoutControlFromGrid.TextVisible = false;
			// 
			// layoutControlItemTransfers
			// 
			this.layoutControlItemTransfers.Control = this.transfersWxGrid;
			this.layoutControlItemTransfers.CustomizationFormText = "layoutControlItem8";
			this.layoutControlItemTransfers.Location = new System.Drawing.Point(377, 52);
			this.layoutControlItemTransfers.Name = "layoutControlItemTransfers";
			this.layoutControlItemTransfers.Size = new System.Drawing.Size(320, 184);
			this.layoutControlItemTransfers.Text = "layoutControlItemTransfers";
			this.layoutControlItemTransfers.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemTransfers.TextToControlDistance = 0;
			this.layoutControlItemTransfers.TextVisible = false;
			// 
			// emptySpaceBelowButtons
			// 
			this.emptySpaceBelowButtons.CustomizationFormText = "emptySpaceBelowButtons";
			this.emptySpaceBelowButtons.Location = new System.Drawing.Point(339, 130);
			this.emptySpaceBelowButtons.Name = "emptySpaceBelowButtons";
			this.emptySpaceBelowButtons.Size = new System.Drawing.Size(38, 106);
			this.emptySpaceBelowButtons.Text = "emptySpaceBelowButtons";
			this.emptySpaceBelowButtons.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceAboveButtons
			// 
			this.emptySpaceAboveButtons.CustomizationFormText = "emptySpaceAboveButtons";
			this.emptySpaceAboveButtons.Location = new System.Drawing.Point(339, 52);
			this.emptySpaceAboveButtons.Name = "emptySpaceAboveButtons";
			this.emptySpaceAboveButtons.Size = new System.Drawing.Size(38, 26);
			this.emptySpaceAboveButtons.Text = "emptySpaceAboveButtons";
			this.emptySpaceAboveButtons.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItemButtonAdd
			// 
			this.layoutControlItemButtonAdd.Control = this.buttonAdd;
			this.layoutControlItemButtonAdd.CustomizationFormText = "layoutControlItemButtonAdd";
			this.layoutControlItemButtonAdd.Location = new System.Drawing.Point(339, 78);
			this.layoutControlItemButtonAdd.Name = "layoutControlItemButtonAdd";
			this.layoutControlItemButtonAdd.Size = new System.Drawing.Size(38, 26);
			this.layoutControlItemButtonAdd.Text = "layoutControlItemButtonAdd";
			this.layoutControlItemButtonAdd.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemButtonAdd.TextToControlDistance = 0;
			this.layoutControlItemButtonAdd.TextVisible = false;
			// 
			// layoutControlItemButtonRemove
			// 
			this.layoutControlItemButtonRemove.Control = this.buttonRemove;
			this.layoutControlItemButtonRemove.CustomizationFormText = "layoutControlItemButtonRemove";
			this.layoutControlItemButtonRemove.Location = new System.Drawing.Point(339, 104);
			this.layoutControlItemButtonRemove.Name = "layoutControlItemButtonRemove";
			this.layoutControlItemButtonRemove.Size = new System.Drawing.Size(38, 26);
			this.layoutControlItemButtonRemove.Text = "layoutControlItemButtonRemove";
			this.layoutControlItemButtonRemove.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemButtonRemove.TextToControlDistance = 0;
			this.layoutControlItemButtonRemove.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.cribBinFromTextEdit;
			this.layoutControlItem6.CustomizationFormText = "From Bin Location:";
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 212);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(227, 24);
			this.layoutControlItem6.Text = "From Bin Location:";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(93, 13);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(227, 212);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(112, 24);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.fromCribsOnlyCheckEdit;
			this.layoutControlItem7.CustomizationFormText = "From Cribs Only:";
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 29);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(129, 23);
			this.layoutControlItem7.Text = "From Cribs Only:";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextToControlDistance = 0;
			this.layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.includeEmptyBinsCheckEdit;
			this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
			this.layoutControlItem4.Location = new System.Drawing.Point(129, 29);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(568, 23);
			this.layoutControlItem4.Text = "layoutControlItem4";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextToControlDistance = 0;
			this.layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.fromSiteNoLookUpEdit;
			this.layoutControlItem11.CustomizationFormText = "From Site No:";
			this.layoutControlItem11.Location = new System.Drawing.Point(189, 0);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(333, 29);
			this.layoutControlItem11.Text = "From Site No:";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(93, 13);
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.sourceTypeRadioGroup;
			this.layoutControlItem13.CustomizationFormText = "Source Type:";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(189, 29);
			this.layoutControlItem13.Text = "Source Type:";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextToControlDistance = 0;
			this.layoutControlItem13.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
			this.emptySpaceItem3.Location = new System.Drawing.Point(522, 0);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(175, 29);
			this.emptySpaceItem3.Text = "emptySpaceItem3";
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Select Destination Location";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlItem9,
				this.layoutControlItem10,
				this.layoutItemToBinLocation,
				this.layoutItemToCribLocation,
				this.emptySpaceItem2,
				this.layoutControlItem14,
				this.layoutControlItem15,
				this.emptySpaceItem4});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 401);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(721, 120);
			this.layoutControlGroup1.Text = "Select Destination Location";
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.toCribsOnlyCheckEdit;
			this.layoutControlItem9.CustomizationFormText = "To Cribs Only:";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 29);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(697, 23);
			this.layoutControlItem9.Text = "To Cribs Only:";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem9.TextToControlDistance = 0;
			this.layoutControlItem9.TextVisible = false;
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.quantitySpinEdit;
			this.layoutControlItem10.CustomizationFormText = "Quantity:";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 52);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(202, 24);
			this.layoutControlItem10.Text = "Quantity:";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(93, 13);
			// 
			// layoutItemToBinLocation
			// 
			this.layoutItemToBinLocation.Control = this.cribBinToLookUpEdit;
			this.layoutItemToBinLocation.CustomizationFormText = "Crib Bin To:";
			this.layoutItemToBinLocation.Location = new System.Drawing.Point(202, 52);
			this.layoutItemToBinLocation.Name = "layoutItemToBinLocation";
			this.layoutItemToBinLocation.Size = new System.Drawing.Size(255, 24);
			this.layoutItemToBinLocation.Text = "To Bin Location:";
			this.layoutItemToBinLocation.TextSize = new System.Drawing.Size(93, 13);
			// 
			// layoutItemToCribLocation
			// 
			this.layoutItemToCribLocation.Control = this.cribToLookupEdit;
			this.layoutItemToCribLocation.CustomizationFormText = "To Crib Location:";
			this.layoutItemToCribLocation.Location = new System.Drawing.Point(457, 52);
			this.layoutItemToCribLocation.Name = "layoutItemToCribLocation";
			this.layoutItemToCribLocation.Size = new System.Drawing.Size(225, 24);
			this.layoutItemToCribLocation.Text = "To Crib Location:";
			this.layoutItemToCribLocation.TextSize = new System.Drawing.Size(93, 13);
			this.layoutItemToCribLocation.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(682, 52);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(15, 24);
			this.emptySpaceItem2.Text = "emptySpaceItem2";
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.toSiteNoLookUpEdit;
			this.layoutControlItem14.CustomizationFormText = "To Site No:";
			this.layoutControlItem14.Location = new System.Drawing.Point(189, 0);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(333, 29);
			this.layoutControlItem14.Text = "To Site No:";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(93, 13);
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.destTypeRadioGroup;
			this.layoutControlItem15.CustomizationFormText = "Dest Type:";
			this.layoutControlItem15.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(189, 29);
			this.layoutControlItem15.Text = "Dest Type:";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem15.TextToControlDistance = 0;
			this.layoutControlItem15.TextVisible = false;
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
			this.emptySpaceItem4.Location = new System.Drawing.Point(522, 0);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(175, 29);
			this.emptySpaceItem4.Text = "emptySpaceItem4";
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "Select Item To Transfer";
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlItem2,
				this.layoutControlItem1,
				this.layoutControlItem5,
				this.layoutControlItem3,
				this.layoutControlItemGroupNo,
				this.layoutControlItem16});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(721, 121);
			this.layoutControlGroup2.Text = "Select Item To Transfer";
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.multipleItemTransferCheckEdit;
			this.layoutControlItem2.CustomizationFormText = "Multiple Item Transfer:";
			this.layoutControlItem2.Location = new System.Drawing.Point(265, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(159, 29);
			this.layoutControlItem2.Text = "Multiple Item Transfer:";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.transferBuilderPopupGridEdit;
			this.layoutControlItem1.CustomizationFormText = "Item Number";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 29);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(247, 24);
			this.layoutControlItem1.Text = "Item Number";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(93, 13);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.description1TextEdit;
			this.layoutControlItem5.CustomizationFormText = "Description1:";
			this.layoutControlItem5.Location = new System.Drawing.Point(247, 29);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(450, 24);
			this.layoutControlItem5.Text = "Description1:";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(93, 13);
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.serialIDPopupGridEdit;
			this.layoutControlItem3.CustomizationFormText = "Serial ID";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 53);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(697, 24);
			this.layoutControlItem3.Text = "Serial ID";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(93, 13);
			// 
			// layoutControlItemGroupNo
			// 
			this.layoutControlItemGroupNo.Control = this.transferGroupNoLookUpEdit;
			this.layoutControlItemGroupNo.CustomizationFormText = "Transfer Group No:";
			this.layoutControlItemGroupNo.Location = new System.Drawing.Point(424, 0);
			this.layoutControlItemGroupNo.Name = "layoutControlItemGroupNo";
			this.layoutControlItemGroupNo.Size = new System.Drawing.Size(273, 29);
			this.layoutControlItemGroupNo.Text = "Transfer Group No:";
			this.layoutControlItemGroupNo.TextSize = new System.Drawing.Size(93, 13);
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.transferTypeRadioGroup;
			this.layoutControlItem16.CustomizationFormText = "Transfer Type:";
			this.layoutControlItem16.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(265, 29);
			this.layoutControlItem16.Text = "Transfer Type:";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem16.TextToControlDistance = 0;
			this.layoutControlItem16.TextVisible = false;
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.transferCommentMemoEdit;
			this.layoutControlItem12.CustomizationFormText = "Transfer Comment:";
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 521);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(721, 75);
			this.layoutControlItem12.Text = "Transfer Comment:";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(93, 13);
			// 
			// gridLookUpEdit1View
			// 
			this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
			this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			// 
			// fromCribBindingSource
			// 
			this.fromCribBindingSource.CurrentChanged += new System.EventHandler(this.fromCribBindingSource_CurrentChanged);
			// 
			// TransferItemsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "TransferItemsControl";
			this.Size = new System.Drawing.Size(741, 704);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.TransferItemsControl_Layout);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.transferTypeRadioGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transferBuilderBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.destTypeRadioGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTypeRadioGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.includeEmptyBinsCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinFromTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transfersWxGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transfersBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribToLookupEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribToBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transferCommentMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinToLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinToBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.quantitySpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toCribsOnlyCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fromLocationGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sTATIONBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fromCribsOnlyCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.description1TextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIDPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIDPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transferBuilderPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transferBuilderPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.multipleItemTransferCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transferGroupNoLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transferGroupListBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fromSiteNoLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit2View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toSiteNoLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceLocationGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlFromGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransfers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceBelowButtons)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceAboveButtons)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonRemove)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemToBinLocation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemToCribLocation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroupNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fromCribBindingSource)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
    }
}
