/*
 * Shows a Purchaser's pending orders in a grid, lets the user set order quantities and filter by
 * supplier, and turns the chosen orders into purchase orders, returns or rework items depending on
 * ActionType. PrebindControls sets up the toolbar for the chosen ActionType and then calls
 * CreatePurchaser, which builds a new Purchaser from the toolbar toggles and binds its order list
 * and vendor list to the two binding sources. Refresh, the filter toggles and every finished
 * purchase rebuild the Purchaser the same way, so _purchaser is replaced often and code must read
 * it fresh. Purchasing commits grid edits, checks expired prices and errors, may generate
 * transfers, saves, and prints any new POs. Choose All and Clear All run on backgroundWorker1
 * while the grid, the vendor lookup and the main toolbar are disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Util;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.Properties;
using DevExpress.XtraEditors;
using DevExpress.Data;
using System.Xml.Serialization;
using ValviVik.CribMaster.BOL.WxUser;
using System.Collections;
using Csla;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using Csla.Validation;
using Csla.WORMapper;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;
using WxMessageBox = ValviVik.CribMaster.UI.WxMessageBox;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.Crystal.Interface;
using OrderSourceTypes = ValviVik.CribMaster.Data.PendingOrderType.Types;

namespace ValviVik.CribMaster.UI.Controls.PurchasingControls
{
	public partial class AuthorizePurchasing : DelayedBindingControl
	{
        /// <summary>
        /// Null text and display text of the vendor lookup; EditValueChanged compares a string edit
        /// value with it to decide whether the vendor detail groups are disabled.
        /// </summary>
        private const string ALLSUPPLIERSITES_STRING = "[ All Suppliers/Sites ]";
        /// <summary>
        /// Broken-rule name for an expired supplier price, matched without regard to case. It is
        /// also the key stored in _ignoreRules once the user chooses to ignore the rule.
        /// </summary>
        private const string CHECKPRICEEXPIRATIONRULE_STRING = "rule://CheckPriceExpiration/AltVendorNo";

	    /// <summary>
	    /// Replaced by CreatePurchaser on every refresh, toggle and completed purchase; the binding
	    /// sources and AllOrders always point at the newest instance.
	    /// </summary>
	    private Purchaser _purchaser;
		/// <summary>
		/// Vendor list of the current Purchaser, kept so the lookup popup can be given the same
		/// object that aVendorBindingSource uses.
		/// </summary>
		private AVendorEditableRootList CurrentVendors;

		/// <summary>
		/// Created lazily by CreateEachOrderDataControl the first time the properties panel is
		/// shown, so controls that never open it pay nothing.
		/// </summary>
		private EachOrderDataControl eachOrderDataControl = null;

        /// <summary>
        /// The four check buttons of the Purchase drop-down, whose Tags hold POStatuses values as
        /// integer strings; SetStatusButtons walks this array.
        /// </summary>
        private BarButtonItem[] _statusButtons;

		/// <summary>
		/// Always reads through _purchaser, so after CreatePurchaser it returns the new list rather
		/// than the one that was bound before.
		/// </summary>
		private EachOrderDataList AllOrders
	    {
            get
            {
                return _purchaser.EachOrderList;
            }
	    }

	    private SplitterPositionSaver _splitterSaver;

		/// <summary>
		/// Defaults to Authorize in the constructor and must be set before PrebindControls runs,
		/// because that method branches on it and CreatePurchaser passes it to Purchaser.Create.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public PurchaseActionType ActionType { get; set; }

		/// <summary>
		/// Run by the Add button; PrebindControls swaps it for AddNew_Return in Return mode and for
		/// a BinToRework command in Fix mode.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Action AddNewItemDelegate { get; set; }

		/// <summary>
		/// Status given to new purchase orders. It is copied into each new Purchaser, changed by
		/// the status buttons, and forced to Requested when the user lacks the create right.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public POStatuses NewPOStatus { get; set; }

		/// <summary>
		/// Static, so it is shared by every instance of this control. It is cleared at the start of
		/// each purchase and filled when the user chooses to ignore the price rule for the rest of
		/// that run.
		/// </summary>
		private static List<string> _ignoreRules = new List<string>();

		/// <summary>
		/// Handed to each new Purchaser; CreatePurchaser copies the old Purchaser's batch into it
		/// first, so a rebuild keeps the same batch. Check mode starts it at -1.
		/// </summary>
		protected int? BatchId { get; set; }

        public AuthorizePurchasing()
        {
            InitializeComponent();

            // Don't Show Properties
            mainSplitterControl.PanelVisibility = SplitPanelVisibility.Panel1;

		    this.vendorEditLookup.PopupGrid.Grid.MainGridView.EntityType = typeof (AVendor);
            this.vendorEditLookup.ColumnProfileKey = "AVENDOR";
            this.vendorEditLookup.PopupGrid.Grid.MainGridView.OnSetColumnEdits += new WxGridView.WxGridViewEventHandler(VendorLookupGrid_OnSetColumnEdits);
		
		    this.vendorEditLookup.PopupGrid.Grid.MainGridView.OptionsView.ColumnAutoWidth = false;
		    this.vendorEditLookup.PopupGrid.Grid.MainGridView.OptionsView.ShowFooter = true;


            // The grid asks this delegate for its rows; DataGeneratorDelegateFunction rebuilds the
            // Purchaser each time it is called.
            this.allItemsOrderGrid.DataGenerator = new DataGeneratorHandler(this.DataGeneratorDelegateFunction);
		  	this.allItemsOrderGrid.MainGridView.ToolTipEntityType = typeof (PendingOrder);

            ActionType = PurchaseActionType.Authorize;

            AddNewItemDelegate = AddNew_Authorize;

            // Same order as the Purchase drop-down. SetStatusButtons compares each button's Tag
            // with a status string to press exactly the matching one.
            _statusButtons = new[]
				{
					barItemOrder, barItemRequest, barItemQuote, barItemApproved
				};

            if (!DesignMode)
            {
                BarManagerHelper.SetDefaultTooltips(barManager1);
            }

            // Restore the three toggles saved locally; their DownChanged handlers write changes
            // back, and SetPurchaserSettings later reads the Down states.
            if (LocalSettingsCache.Get("Purchasing", "BuyVisibleOnly", false))
            {
                this.purchaseVisibleItemsBarButton.Down = true;
            }

            if (LocalSettingsCache.Get("Purchasing", "AllCribs", false))
            {
                this.allSitesBarButton.Down = true;
            }

            if (LocalSettingsCache.Get("Purchasing", "AutoPurchased", false))
            {
                this.autoPurchasedBarButton.Down = true;
            }

            // Saves and restores the splitter position under this key; ShowProperties restores it
            // before opening the second panel.
            _splitterSaver = new SplitterPositionSaver(this.mainSplitterControl, "SPLITTER_EACHORDERDATA");
        }

		/// <summary>
		/// Given to the detail control as a provider rather than a value, so each call returns
		/// whichever Purchaser is current at that moment.
		/// </summary>
		private IPendingOrderSelector GetPurchasingSelector()
		{
			return _purchaser;
		}

		/// <summary>
		/// Builds the detail panel only once. It shares ordersBindingSource, so the panel follows
		/// the grid's current row.
		/// </summary>
		private void CreateEachOrderDataControl()
		{
			if (eachOrderDataControl == null)
			{
				eachOrderDataControl = new EachOrderDataControl();
				eachOrderDataControl.PurchasingSelectorProvider = GetPurchasingSelector;
				eachOrderDataControl.SetBindingSource(ordersBindingSource, true);

				eachOrderControl.SetControlNavigator(allItemsOrderGrid);

				eachOrderControl.AddControlTabPage(eachOrderDataControl, "Order Detail");

				eachOrderDataControl.ExamineItem += new EventHandler<EventArgs>(myControl_ExamineItem);

				ControlFactory.SetBindingSource(eachOrderControl, ordersBindingSource);

                // Dynamic filtering in the detail control is turned on only for Check and
                // Authorize purchasers.
                if (_purchaser.Action == PurchaseActionType.Check || _purchaser.Action == PurchaseActionType.Authorize)
                {
                    eachOrderDataControl.EnableDynamicFiltering();
                }
			}
		}

		/// <summary>
		/// Null when there is no current row or when the current item is not an EachOrderData.
		/// </summary>
		private EachOrderData CurrentOrder
		{
			get
			{
				return ordersBindingSource.Current as EachOrderData;
			}
		}

        /// <summary>
        /// The order of steps matters: the ActionType branches and the rights check set
        /// NewPOStatus, BatchId and AddNewItemDelegate first, because CreatePurchaser reads them
        /// through SetPurchaserSettings.
        /// </summary>
        protected override void PrebindControls()
        {
            vendorEditLookup.Properties.NullText = ALLSUPPLIERSITES_STRING;
            vendorEditLookup.EditControl.QueryPopUp += new CancelEventHandler(vendorEditLookup_QueryPopUp);

            // Limits input length to the size of the matching PO table columns.
            termsTextEdit.Properties.MaxLength = DatabaseHelper.GetColumnSize(typeof (PO), "Terms");
            shippingTextEdit.Properties.MaxLength = DatabaseHelper.GetColumnSize(typeof(PO), "Shipping");

            if (ActionType == PurchaseActionType.Return)
            {
                AddNewItemDelegate = AddNew_Return;
                purchaseBarButton.ButtonStyle = BarButtonStyle.Default;
                checkTransfersBarButton.Visibility = BarItemVisibility.Never;
                purchaseBarButton.Caption = Resources.IDS_RETURN;
                purchaseVisibleItemsBarButton.Visibility = BarItemVisibility.Never;
            }

            else if (ActionType == PurchaseActionType.Check)
            {
                // Check mode always creates Requested orders, starts BatchId at -1, disables the
                // Order and Approved statuses and hides the bulk, print and filter buttons.
                NewPOStatus = POStatuses.Requested;
                BatchId = -1;

                this.barItemOrder.Enabled = false;
                this.barItemApproved.Enabled = false;
                this.purchaseVisibleItemsBarButton.Visibility = BarItemVisibility.Never;
                this.checkTransfersBarButton.Visibility = BarItemVisibility.Never;

                this.barLargeButtonAllBuyers.Visibility = BarItemVisibility.Never;
                this.autoPurchasedBarButton.Visibility = BarItemVisibility.Never;
                this.chooseAllBarLargeButtonItem.Visibility = BarItemVisibility.Never;
                this.clearAllBarButton.Visibility = BarItemVisibility.Never;
                this.printBarButton.Visibility = BarItemVisibility.Never;
            }
		    else if (ActionType == PurchaseActionType.Fix)
		    {
		        purchaseBarButton.ButtonStyle = BarButtonStyle.Default;
                // In Fix mode, Add runs the BinToRework command instead of adding a grid row.
                AddNewItemDelegate = () => Dispatcher.ExecuteCommand("BinToRework", this);
                // DataPortalInvokeComplete is a static event, so this subscription keeps the
                // control reachable until OnHandleDestroyed removes it.
                Csla.DataPortal.DataPortalInvokeComplete += DataPortal_DataPortalInvokeComplete;
                checkTransfersBarButton.Visibility = BarItemVisibility.Never;
                deleteBarButton.Visibility = BarItemVisibility.Never;
		    }
            if (ActionType == PurchaseActionType.Authorize || ActionType == PurchaseActionType.Check)
            {
                // Only Authorize and Check modes build new grid rows through InitNewOrder; the
                // other modes add items by other means.
                this.ordersBindingSource.AddingNew += ordersBindingSource_AddingNew;
            }
            // A user without the create right who is not already set to Requested is forced to
            // Requested. Order, Quote and Approved are disabled, which leaves only Request
            // selectable.
            if (NewPOStatus != POStatuses.Requested && !SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Create Purchase Orders"))
            {
                this.NewPOStatus = POStatuses.Requested;
                this.barItemApproved.Enabled = false;
                this.barItemOrder.Enabled = false;
                this.barItemQuote.Enabled = false;
            }
            purchaseBarButton.DropDownControl = popupMenu1;
            // Presses the status button whose Tag equals NewPOStatus as an integer string; if no
            // Tag matches, all four buttons are released.
            SetStatusButtons(NewPOStatus);
            EditManager.Register(this.allItemsOrderGrid);

            CreatePurchaser();

            // Set after CreatePurchaser has rebound the vendor list, so the lookup starts on the
            // all-suppliers entry with vendor editing disabled.
            vendorEditLookup.DisplayText = ALLSUPPLIERSITES_STRING;
            EnableVendorInfoEdit(false);
            this.wxGridView1.SetColumnEdits();
        }

		/// <summary>
		/// Supplies the object for a new grid row when the binding source adds one, pre-filled by
		/// InitNewOrder.
		/// </summary>
		void ordersBindingSource_AddingNew(object sender, AddingNewEventArgs e)
		{
		    var newOrder = EachOrderData.Create();
            InitNewOrder(newOrder);
		    e.NewObject = newOrder;
		}

		/// <summary>
		/// Recomputes the per-vendor totals just before the supplier popup opens, so the totals
		/// shown include quantities edited since the last rebuild.
		/// </summary>
		void vendorEditLookup_QueryPopUp(object sender, CancelEventArgs e)
		{
            _purchaser.ComputeVendorTotals();
		}

        /// <summary>
        /// A finished create of an ItemToRework on the static data portal only sets a flag; the
        /// reload waits until the user comes back to this control.
        /// </summary>
        void DataPortal_DataPortalInvokeComplete(DataPortalEventArgs obj)
        {
          if(obj.Operation == DataPortalOperations.Create && obj.ObjectType == typeof(ValviVik.CribMaster.BOL.Managers.Rework.ItemToRework))
          {
            _resetOnEnter = true;
          }
        }

        bool _resetOnEnter = false;
        /// <summary>
        /// Runs the reset that DataPortal_DataPortalInvokeComplete deferred, and clears the flag
        /// first so it runs only once per event.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
          base.OnEnter(e);
          
          if(_resetOnEnter==true)
          {
            _resetOnEnter = false;
            Reset();

          }
        }

		/// <summary>
		/// Cleanup when the handle goes away: drop the static event subscription, ask the worker to
		/// stop, and delete the pending-order rows of this control's batch.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
            Csla.DataPortal.DataPortalInvokeComplete -= DataPortal_DataPortalInvokeComplete;

			if (backgroundWorker1.IsBusy)
			{
				backgroundWorker1.CancelAsync();
			}

			if (_purchaser != null)
			{
                if (_purchaser.BatchId != null)
                {
                    try
                    {
						// Deletes every purchasing-type pending order with this batch id. Any
						// exception is swallowed so that teardown still reaches
						// base.OnHandleDestroyed.
						PendingOrder.DeleteAllDirect("PENDINGORDERBATCHID={0} AND PENDINGORDERTYPE={1}", _purchaser.BatchId, (int)OrderSourceTypes.Purchasing);
                    }
                    catch(Exception)
                    {
                    }
                }

            }
			base.OnHandleDestroyed(e);
		}

		#region Event Handlers

		/// <summary>
		/// Reapplies the column formats before locking columns, so the read-only pass runs on
		/// freshly set up columns.
		/// </summary>
		private void wxGridView1_OnSetReadOnlyColumns(object sender, WxGridView.WxGridViewEventArgs e)
		{
			ResetOrderGridViewColumnSettings();
			SetReadOnlyColumns();
		}

		/// <summary>
		/// Money columns of the supplier popup get currency format and footer sums only for users
		/// with the cost right; other users see them unformatted and without totals.
		/// </summary>
		private void VendorLookupGrid_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e)
		{
            if (SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Cost Information"))
            {
                string[] columns = new[]
                {
                    "OrderTotal", "OrderWithTax", "SalesTax", "OrderMax"
                };

                foreach (string strColumn in columns)
                {
                    GridColumn col = this.vendorEditLookup.PopupGrid.Grid.MainGridView.Columns[strColumn];
                    if (col != null)
                    {
                        col.DisplayFormat.FormatType = FormatType.Numeric;
                        col.DisplayFormat.FormatString = "C2";
                        col.SummaryItem.SummaryType = SummaryItemType.Sum;
                        col.SummaryItem.DisplayFormat = "{0:C2}";
                    }
                }
            }

		}

		/// <summary>
		/// Opens the examine screen for the item of the grid's current row, not for the row the
		/// detail control raised the event from.
		/// </summary>
		private void myControl_ExamineItem(object sender, EventArgs e)
		{
			var eachOrder = this.CurrentOrder;
			if (eachOrder != null)
			{
				Dispatcher.ExecuteCommand("ExamineItem", sender, eachOrder.ItemNumber);
			}
		}

		/// <summary>
		/// Bind all of the sources.
		/// </summary>
		private void BindPurchaser()
		{
            // Rebinding to a new list moves the grid and the detail panel to it; with no orders
            // the properties panel is hidden.
            ordersBindingSource.DataSource = _purchaser.EachOrderList;
            if (_purchaser.EachOrderList.Count == 0)
            {
                ShowProperties(false);
            }

            BindVendors();
		}

		private void BindVendors()
		{
		    // Also called from the popup's GetDataEvent, so the lookup always lists the vendors of
		    // the current Purchaser.
		    CurrentVendors = _purchaser.AVendorList;
            aVendorBindingSource.DataSource = CurrentVendors;
			vendorEditLookup.ForceReload();
		}

        /// <summary>
        /// Creates the Purchaser and sets the initial filtering on it.
        /// </summary>
        private void CreatePurchaser()
        {
            CreatePurchaser(ActionType);
        }

        /// <summary>
        /// Carries the old batch id forward before the old Purchaser is dropped, then configures
        /// the new one and binds it.
        /// </summary>
        private void CreatePurchaser(PurchaseActionType actionType)
        {
            if (_purchaser != null)
            {
                BatchId = _purchaser.BatchId;
            }

            _purchaser = Purchaser.Create(actionType);

            SetPurchaserSettings(_purchaser);

            BindPurchaser();
        }

        /// <summary>
        /// Copies the toolbar state into the Purchaser before binding. SelectionFlags ORs Approved
        /// (Authorize only) with Global (All Sites down): Authorize with All Sites down gives
        /// Approved|Global, and Check with All Sites up gives 0.
        /// </summary>
        private void SetPurchaserSettings(Purchaser purchaser)
        {
		    purchaser.AllBuyers = this.barLargeButtonAllBuyers.Down;
            purchaser.SelectionFlags = ((ActionType == PurchaseActionType.Authorize) ? PendingOrder.SelectionFlags.Approved : 0) | (allSitesBarButton.Down ? PendingOrder.SelectionFlags.Global : 0);
            purchaser.IncludeAutoPurchase = autoPurchasedBarButton.Down;
            purchaser.BatchId = BatchId;

			// Returns always create Quote-status orders, whatever status button is pressed.
			if (purchaser.Action == PurchaseActionType.Return)
			{
				purchaser.NewPOStatus = POStatuses.Quote;
			}
			else
			{
				purchaser.NewPOStatus = NewPOStatus;
			}
        }

        /// <summary>
        /// Ignores a missing source or missing data so the grid keeps its current rows.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
		{
			if (src == null || src.DataSource == null)
			{
				return;
			}

            allItemsOrderGrid.DataSource = src.DataSource;
		}

		/// <summary>
		/// Removes the current order only after a Yes; No and Cancel both leave it. The panel is
		/// hidden once the list is empty.
		/// </summary>
		private void deleteBarLargeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			var eachOrder = this.CurrentOrder;

			if (eachOrder != null)
			{
                if (WxMessageBox.Show(Resources.IDS_MSG_REMOVEORDER, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, eachOrder.ItemNumber, eachOrder.OriginalQuantity) == DialogResult.Yes)
                {
                    ordersBindingSource.RemoveCurrent();
                    if (AllOrders.Count == 0)
                    {
                        ShowProperties(false);
                    }
                }
			}
		}

		/// <summary>
		/// Only saved orders have an ID for the report, so new, unsaved rows are skipped without a
		/// message.
		/// </summary>
		private void printBarLargeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			EachOrderData orderData = this.CurrentOrder;

			if (this.CurrentOrder != null && !this.CurrentOrder.IsNewOrder)
			{
				int ordernumber = orderData.ID.Value;
				CmCrystal.PrintOneRecordReport("OnePendingOrder.rpt", "PENDINGORDER.ID", ordernumber, PrintCode.Preview | PrintCode.Modal);
			}
		}

		private void chooseAllBarLargeButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DoInBackground(ChooseAllBackgroundTask);
		}

		/// <summary>
		/// Runs on the worker thread. It fills only orders with no quantity, saving each one, and
		/// stops after the current item when cancel is requested. Progress is k*100/count after
		/// item k+1: with 4 items it reports 0, 25, 50 and 75.
		/// </summary>
		private void ChooseAllBackgroundTask(DoWorkEventArgs e)
		{
			List<EachOrderData> itemsToChoose = this.wxGridView1.GetVisibleItems<EachOrderData>();

			for (int k = 0; k < itemsToChoose.Count; k++)
			{
				EachOrderData eachOrder = itemsToChoose[k];
				if (eachOrder.OrderQuantity == null)
				{
					SetPurchaseAmount(eachOrder);
					AllOrders.SaveItem(eachOrder);
				}

				if (backgroundWorker1.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				string strItem = string.Format(Resources.IDS_SETTINGQUANTITYFORITEMDOFD, k + 1, itemsToChoose.Count);
				float percent = ((float)k * 100) / itemsToChoose.Count;
				backgroundWorker1.ReportProgress((int)percent, strItem);
			}
		}

		/// <summary>
		/// Precedence: an existing quantity is kept, otherwise the suggested quantity, otherwise
		/// the original quantity. Suggested 5 and original 8 gives 5; no suggestion gives 8.
		/// </summary>
		private void SetPurchaseAmount(EachOrderData orderData)
		{
			if (orderData.OrderQuantity != null)
			{
				return;
			}
			if (orderData.SuggestedQuantity != null)
			{
				orderData.OrderQuantity = orderData.SuggestedQuantity;
				return;
			}

			orderData.OrderQuantity = orderData.OriginalQuantity;
		}

		/// <summary>
		/// The detail panel is rebound whatever the answer, and right after the worker starts
		/// rather than after it finishes.
		/// </summary>
		private void clearAllBarLargeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (WxMessageBox.Show(Resources.IDS_CLEARORDERQUANTITYFORALL, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				DoInBackground(ClearAllBackgroundTask);
			}

		    ControlFactory.SetBindingSource(eachOrderControl, wxGridView1.DataSource as BindingSource);
		}

		/// <summary>
		/// Clears quantities of visible rows on the worker thread; a cleared order is saved only if
		/// it is still valid, so invalid ones stay changed in memory only.
		/// </summary>
		private void ClearAllBackgroundTask(DoWorkEventArgs e)
		{
			List<EachOrderData> itemsToCHear = this.wxGridView1.GetVisibleItems<EachOrderData>();

			for (int k = 0; k < itemsToCHear.Count; k++)
			{
				EachOrderData eachOrder = itemsToCHear[k];

				if (eachOrder.OrderQuantity != null)
				{
					eachOrder.OrderQuantity = null;
					if (eachOrder.IsValid)
					{
						AllOrders.SaveItem(eachOrder);
					}
				}

				if (backgroundWorker1.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				string strItem = string.Format(Resources.IDS_SETTINGQUANTITYFORITEMDOFD, k + 1, itemsToCHear.Count);
				float percent = ((float)k * 100) / itemsToCHear.Count;
				backgroundWorker1.ReportProgress((int)percent, strItem);
			}
		}

		/// <summary>
		/// The three filter toggles change data selection, so each click rebuilds the Purchaser,
		/// which reads the new Down states.
		/// </summary>
		private void barLargeButtonAllBuyers_ItemClick(object sender, ItemClickEventArgs e)
		{
            CreatePurchaser();
		}

        private void autoPurchasedBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreatePurchaser();
        }

        private void allSitesBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreatePurchaser();
        }

        /// <summary>
        /// Opens the grid's filter editor with the first column preselected.
        /// </summary>
        private void searchTableBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.wxGridView1.ShowFilterEditor(this.wxGridView1.Columns[0]);
        }

        private void clearSearchBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            wxGridView1.ClearSearch();
        }

        /// <summary>
        /// Grid edits are committed and saved before the list is read, so quantities typed but not
        /// yet confirmed are counted. The ignore list is reset so each purchase asks about expired
        /// prices again.
        /// </summary>
        private void purchaseBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            wxGridView1.CloseEditor();
            ordersBindingSource.EndEdit();
            ValidateChildren();
            EditManager.SaveDataForControl(allItemsOrderGrid);
            _ignoreRules.Clear();

            IEnumerable<EachOrderData> listToOrder;

            if (this.purchaseVisibleItemsBarButton.Down)
            {
                listToOrder = this.wxGridView1.GetVisibleItems<EachOrderData>();
            }
            else
            {
                listToOrder = _purchaser.EachOrderList;
            }

            // A null quantity fails the > 0 test, so the price check runs only for orders with a
            // positive quantity. If the user chooses to stop in that check, an exception leaves
            // this handler.
            PurchaseItems(_purchaser.ExtractSpecificList(listToOrder, x => (x.OrderQuantity > 0) && CheckPriceExpirationRule(x)));
        }

        /// <summary>
        /// Returns true when the item may be purchased. Dialog answer 0 skips the item, 2 ignores
        /// the rule for the rest of this purchase, and any other answer throws to stop the whole
        /// run. For an Error-severity rule the ignore choice is not offered.
        /// </summary>
        private static bool CheckPriceExpirationRule(EachOrderData x)
        {
            bool retval = true; 
            if (!_ignoreRules.Contains(CHECKPRICEEXPIRATIONRULE_STRING))
            {
                x.RecheckPriceExpiration();
                BrokenRule brokenPriceRule = x.BrokenRulesCollection.FirstOrDefault(q =>
                    string.Equals(CHECKPRICEEXPIRATIONRULE_STRING, q.RuleName, StringComparison.OrdinalIgnoreCase));
                if (brokenPriceRule != null)
                {
                    retval = false;

                    string Options =
                        "Skip this item and continue\\n" +
                        "Stop generating purchase order(s)\\n" +
                        "Ignore rule and generate purchase order(s)";
                    if (brokenPriceRule.Severity == RuleSeverity.Error)
                    {
                        Options = "Skip this item and continue\\n" +
                                    "Stop generating purchase order(s)";
                    }
                    var dialogResult = MultiChoiceForm.ShowDialog(
                        Resources.IDS_PRICEFORAJITEMSHASEXPIRED,
                        Options,
                        Resources.IDS_BLANKETPO,
                        x.ItemNumber);
                    if (dialogResult != 0)
                    {
                        if (dialogResult == 2)
                        {
                            retval = true;
                            if (!_ignoreRules.Contains(CHECKPRICEEXPIRATIONRULE_STRING))
                            {
                                _ignoreRules.Add(CHECKPRICEEXPIRATIONRULE_STRING);
                            }
                        }
                        else
                        {
                            throw new Exception("Purchase order generation cancelled");
                        }
                    }
                }
            }
            return retval;
        }

        private void PurchaseItems()
        {
            this.PurchaseItems(_purchaser);
        }

        /// <summary>
        /// Create all of the purchase orders
        /// </summary>
        private void PurchaseItems(Purchaser purchaser)
        {
            wxGridView1.CloseEditor();
            ordersBindingSource.EndEdit();

            // Should we generate transfer orders?
            bool bNewTransfersMade = false;
            // Transfers are offered only when authorizing orders with the Ordered status, the
            // TransferSurplus global setting is on, and the user may transfer items.
            if (purchaser.Action == PurchaseActionType.Authorize && NewPOStatus == POStatuses.Ordered
                && GlobalSettingsCache.Get("Purchasing", "TransferSurplus", false)
                && SecurityManager.Global.CurrentUserHasAccessTo("Transfers:Transfer Items"))
            {
                bNewTransfersMade = GenerateTransfers(ref purchaser);
            }

            //Check for errors, any errors are a confirmed error and dialog retruns false. Warnings may be confirmed.
            bool bCheckResult = CheckForErrors(purchaser);
            if (!bCheckResult)
                return;

            if (purchaser.Action == PurchaseActionType.Return)
            {
                var isReplacementReceived = WxMessageBox.Show(Resources.IDS_IFREPLACEMENTSTOCKISEXPECTED,
                    MessageBoxButtons.YesNoCancel);
                if (isReplacementReceived == DialogResult.Cancel)
                    return;
                purchaser.AddToOriginalPOforReturns = isReplacementReceived == DialogResult.Yes;
            }

            // Save returns a new Purchaser; vendor errors and new PO numbers are read from that
            // saved copy, not from the one passed in.
            purchaser = purchaser.Save() as Purchaser;

            // display Error message for each vendor
            foreach (AVendor avd in purchaser.AVendorList)
            {
                if (!string.IsNullOrEmpty(avd.ErrorMessage))
                {
					// display error message ONLY (no state information)
                    WxMessageBox.Show(avd.ErrorMessage, string.Format("Error purchasing for vendor '{0}'", avd.VendorNumber), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // When no POs were created but transfers were, no message is shown, because the
            // transfer message has already appeared.
            if (purchaser.NewPONumberList.Count > 0)
            {
                Dispatcher.ExecuteCommand("PrintCreatedPOs", this, purchaser);
            }
            else if (bNewTransfersMade == false)
            {
                // in this case we picked up nothing for checking
                // and no transfers were created
                // inform the user
               
                WxMessageBox.Show("No POs Created!");
            }

            CreatePurchaser();
        }

        /// <summary>
        /// Runs the pre-purchase check, then shows warnings or errors for each open order with a
        /// positive quantity; the first order the user does not accept stops the run with false.
        /// </summary>
        private static bool CheckIndividualOrdersForErrors(Purchaser purchaser)
        {
            purchaser.PrePurchaseCheck();
            foreach (var eachOrder in purchaser.EachOrderList)
            {
                //Skip not checked or closed order that requested quantity was 0.
                if ((eachOrder.State & PendingOrder.SelectionFlags.Closed) != PendingOrder.SelectionFlags.Closed && (eachOrder.OrderQuantity ?? 0) > 0)
                {
                    // Check for order errors or warnings
                    if (!ValviVik.CribMaster.UI.Util.ExceptionHelper.ShowWarningsOrErrors(eachOrder))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Passes the ignore list, so a price rule the user chose to ignore earlier in this
        /// purchase is handed to the checker along with the Purchaser.
        /// </summary>
        private static bool CheckForErrors(Purchaser purchaser)
        {
            purchaser.PrePurchaseCheck();

            // Check for order errors or warnings
            var result = Util.ExceptionHelper.ShowWarningsOrErrors(purchaser, _ignoreRules, string.Empty);
            return result;
        }

        /// <summary>
        /// Passing the field by reference lets GenerateTransfers replace _purchaser; Reset then
        /// rebuilds it anyway when transfers were made.
        /// </summary>
        private void checkTransfersBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (GenerateTransfers(ref _purchaser))
            {
                Reset();
            }
        }

        /// <summary>
        /// Returns true only when the user agreed, all individual orders passed, and at least one
        /// transfer or off-site item was found. Only then is the caller's Purchaser replaced with
        /// the one returned by the generator.
        /// </summary>
        private bool GenerateTransfers(ref Purchaser purchaser)
        {
            bool isTransfersCreated = false;
            // Generate Pre-transactions
            if (WxMessageBox.Show(Resources.IDS_LOOKFORTRANSFERS,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Check Individual Orders first
                if (!CheckIndividualOrdersForErrors(purchaser))
                {
                    return false;
                }

                //This will add the new orders to the CURRENT OrderLIST
                PurchaseTransferGenerator newPurchaser = PurchaseTransferGenerator.AutoTransfers(purchaser, true);

                if (newPurchaser.TransferCount > 0 || newPurchaser.OffSiteCount > 0)
                {
                    string strMessage;
                    if (newPurchaser.OffSiteCount > 0)
                    {
                        strMessage = string.Format(Resources.IDS_ITEMSAVAILABLEOFFSITEANDTRANSFERSCREATED, newPurchaser.OffSiteCount, newPurchaser.TransferCount);
                    }
                    else
                    {
                        strMessage = string.Format(Resources.IDS_TRANSFERSCREATED, newPurchaser.TransferCount);
                    }

                    WxMessageBox.Show(strMessage);

                    isTransfersCreated = true;
                    purchaser = newPurchaser.Purchaser;
                }
            }
            return isTransfersCreated;
        }

        /// <summary>
        /// Installs a supplier proxy keyed by the order's unique id in the local context for the
        /// duration of the examine command, so the examine screen can read and change this order's
        /// supplier through the three callbacks below.
        /// </summary>
        private void examineBarButton_ItemClick(object sender, EventArgs e)
        {
            var PendingOrder = this.CurrentOrder;

            if ((PendingOrder != null) && (PendingOrder.InventoryItem != null))
            {
                var dispatcher = new ExamineItemControl.SupplierChangeProxy(PendingOrder.GetUniqueId());
                dispatcher.CanSetSupplier = CanChangeSupplier;
                dispatcher.GetSupplier = GetSupplier;
                dispatcher.SetSupplier = ChangeSupplier;
                using (var context = new AutoLocalContext<ExamineItemControl.SupplierChangeProxy>(dispatcher))
                {
                    Dispatcher.ExecuteCommand("ExamineItem", sender, PendingOrder.ItemNumber);
                }
            }
        }

        /// <summary>
        /// Looks the order up by id rather than using the current row, since the grid's current row
        /// may have moved while the examine screen was open.
        /// </summary>
        private void ChangeSupplier(object id, VAltVendorWithBlanketPO supplier)
        {
            EachOrderData eachOrderData = GetCurrentOrder(id);
            if (eachOrderData != null)
            {
                eachOrderData.SetSupplier(supplier);
            }
        }

        /// <summary>
        /// Returns 0 when the control's handle is gone, the order is no longer in the list, or it
        /// has no alternate vendor.
        /// </summary>
        private int GetSupplier(object id)
        {
            int retval = 0;
            if (this.IsHandleCreated)
            {
                EachOrderData pendingOrder = GetCurrentOrder(id);
                if (pendingOrder != null)
                {
                    retval = pendingOrder.AltVendorNo ?? 0;
                }
            }
            return retval;
        }

        /// <summary>
        /// Allows a change only to a different supplier and only while the control is still alive
        /// and the order still exists.
        /// </summary>
        private bool CanChangeSupplier(object id, VAltVendorWithBlanketPO supplier)
        {
            bool retval = false;
            if (this.IsHandleCreated)
            { 
                EachOrderData pendingOrder = GetCurrentOrder(id);
                if (pendingOrder != null)
                {
                    if (pendingOrder.AltVendorNo != supplier.RecNumber)
                    {
                        retval = true;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Searches the whole order list of the current Purchaser, not only visible rows, comparing
        /// unique ids with object.Equals.
        /// </summary>
        private EachOrderData GetCurrentOrder(object id)
        {
            if (_purchaser != null)
            {
                EachOrderData pendingOrder =
                    _purchaser.EachOrderList.FirstOrDefault(x => object.Equals(x.GetUniqueId(), id));
                if (pendingOrder != null)
                {
                    return pendingOrder;
                }
            }

            return null;
        }

        private void PropertiesItemBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bool bVisible = this.IsPropertiesVisible();
            this.ShowProperties(!bVisible);
        }

        private bool IsPropertiesVisible()
        {
            return (this.mainSplitterControl.PanelVisibility == SplitPanelVisibility.Both);
        }

        /// <summary>
        /// Refuses to open the panel when the grid shows no data rows, and keeps the toolbar
        /// button's pressed state in line with the result.
        /// </summary>
        private void ShowProperties(bool bShow)
        {
            if (bShow && this.wxGridView1.GetVisibleRowDataRowCount() == 0)
            {
                bShow = false;
            }

            if (bShow)
            {
                CreateEachOrderDataControl();

                _splitterSaver.RestoreSplitterPosition();
                this.mainSplitterControl.PanelVisibility = SplitPanelVisibility.Both;
            }
            else
            {
                this.mainSplitterControl.PanelVisibility = SplitPanelVisibility.Panel1;
            }

            this.PropertiesItemBarButton.Down = bShow;
        }

        /// <summary>
        /// Double-clicking a row toggles its quantity: an empty quantity is filled by
        /// SetPurchaseAmount, and a set one is cleared to null. The footer totals are then
        /// refreshed.
        /// </summary>
        private void wxGridView1_DoubleClick(object sender, EventArgs e)
        {
            if (this.wxGridView1.MousePositionIsInRow())
            {
                EachOrderData PendingOrder = this.wxGridView1.GetFocusedRow() as EachOrderData;

                if (PendingOrder != null)
                {
                    if (PendingOrder.OrderQuantity == null)
                    {
                        SetPurchaseAmount(PendingOrder);
                    }
                    else
                    {
                        PendingOrder.OrderQuantity = null;
                    }

                }
                wxGridView1.UpdateTotalSummary();
            }
        }

        /// <summary>
        /// The delete button puts the lookup back on the all-suppliers text and collapses the
        /// vendor detail group.
        /// </summary>
        private void vendorEditLookup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                vendorEditLookup.DisplayText = ALLSUPPLIERSITES_STRING;
                this.layoutControlGroupVendorInfo.Expanded = false;
            }
        }

        /// <summary>
        /// Rebinds vendors from the current Purchaser each time the popup asks for data, and swaps
        /// in that list if the popup holds an older one.
        /// </summary>
        private void vendorEditLookup_GetDataEvent(object sender, GetDataEventArgs args)
        {
            BindVendors();

            if (args.DataSource != CurrentVendors)
            {
                args.DataSource = CurrentVendors;
            }

            vendorEditLookup.PopupGrid.Grid.MainGridView.ResetDefaultColumns();
            vendorEditLookup.PopupGrid.Grid.MainGridView.BestFitColumns();
        }

		/// <summary>
		/// Vendor whose orders the grid shows; null means no vendor filter. Read by
		/// wxGridView1_CustomRowFilter.
		/// </summary>
		AVendor _filterAVendor;
        /// <summary>
        /// An AVendor selects that vendor's row for the detail fields and filters the grid. Any
        /// string or other value drops the filter, but only the all-suppliers text or a non-string
        /// disables editing. RefreshData reruns the row filter.
        /// </summary>
        private void vendorEditLookup_EditValueChanged(object sender, EventArgs e)
        {
            if (vendorEditLookup.EditValue is AVendor)
            {
                var vendor = vendorEditLookup.EditValue as AVendor;
                int position = aVendorBindingSource.IndexOf(vendorEditLookup.EditValue);
                aVendorBindingSource.Position = position;
                EnableVendorInfoEdit(true);
                _filterAVendor = vendor;
            }
            else if (vendorEditLookup.EditValue is string)
            {
                _filterAVendor = null;
                if (vendorEditLookup.EditValue as string == ALLSUPPLIERSITES_STRING)
                {
                    EnableVendorInfoEdit(false);
                }
            }
            else
            {
                _filterAVendor = null;
                EnableVendorInfoEdit(false);
            }
            wxGridView1.RefreshData();
        }

        /// <summary>
        /// Expands the vendor group and enables the address, contact and instructions tabs
        /// together, so a vendor's details are editable only while a single vendor is selected.
        /// </summary>
        private void EnableVendorInfoEdit(bool Value)
        {
            layoutControlGroupVendorInfo.Expanded = Value;
            AddressLayoutControlGroup.Enabled = Value;
            layoutControlGroup4.Enabled = Value;
            layoutControlGroup8.Enabled = Value;
        }

        /// <summary>
        /// Footer sums on quantity and cost, four-decimal currency for unit cost, two-decimal for
        /// extended cost, and a nullable check box for the auto-purchase flag.
        /// </summary>
        private void ResetOrderGridViewColumnSettings()
        {
            GridColumn col = this.wxGridView1.Columns.ColumnByFieldName("OrderQuantity");
            if (col != null)
            {
                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                col.SummaryItem.FieldName = col.FieldName;
            }
            col = this.wxGridView1.Columns.ColumnByFieldName("ThisCost");
            if (col != null)
            {
                col.DisplayFormat.FormatType = FormatType.Numeric;
                col.DisplayFormat.FormatString = "C4";
            }
            col = this.wxGridView1.Columns.ColumnByFieldName("Cost");
            if (col != null)
            {
                col.DisplayFormat.FormatType = FormatType.Numeric;
                col.DisplayFormat.FormatString = "C2";
                col.SummaryItem.DisplayFormat = "{0:C2}";

                col.SummaryItem.SummaryType = SummaryItemType.Sum;
                col.SummaryItem.FieldName = col.FieldName;
            }
            col = this.wxGridView1.Columns.ColumnByFieldName("AutoPurchase");
            if (col != null)
            {
                col.ColumnEdit = ColumnEditHelper.GetNullableBoolCheckEdit();
            }
        }

        /// <summary>
        /// Every column except OrderQuantity is locked and drawn with the read-only appearance, so
        /// quantity is the only value editable in the grid.
        /// </summary>
        private void SetReadOnlyColumns()
        {
            foreach (GridColumn col in wxGridView1.Columns)
            {
                if (col.FieldName != "OrderQuantity")
                {
                    col.OptionsColumn.ReadOnly = true;
                    col.AppearanceCell.Assign(wxGridView1.ReadOnlyCellAppearance);
                }
            }
        }

        private void wxGridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            wxGridView1.UpdateSummary();
        }

        private void wxGridView1_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e)
        {
            ResetOrderGridViewColumnSettings();
        }

        /// <summary>
        /// The grid's data generator rebuilds the Purchaser and returns its new order list, so any
        /// grid-driven reload also resets the batch settings from the toolbar.
        /// </summary>
        private IList DataGeneratorDelegateFunction()
        {
            this.CreatePurchaser();

            return this.AllOrders;
        }

        private void refreshBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Cancellation is only requested, not awaited, so the new Purchaser may be bound while the
        /// old background task is still finishing.
        /// </summary>
        private void Reset()
        {
            if (this.backgroundWorker1.IsBusy)
            {
                this.backgroundWorker1.CancelAsync();
            }

            CreatePurchaser();
        }

        private void addNewItemBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.AddNewItemDelegate.Invoke();
        }

        /// <summary>
        /// Adds a row through the binding source and opens the properties panel so it can be filled
        /// in.
        /// </summary>
        public void AddNew_Authorize()
        {
            this.wxGridView1.AddNewObject(this.ordersBindingSource, true);
            ShowProperties(true);
        }

        /// <summary>
        /// The grid reloads only when the return dialog closes with OK.
        /// </summary>
        public void AddNew_Return()
        {
            ValviVik.CribMaster.UI.Forms.ReturnOneItemForm form = new ValviVik.CribMaster.UI.Forms.ReturnOneItemForm();
            form.StartPosition = FormStartPosition.CenterParent;
            using (form)
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Reset();
                }
            }
        }

        /// <summary>
        /// New orders start with quantity 1 and the current crib. The vendor comes from the
        /// selected vendor row, or else from the LastVendor local setting, which defaults to an
        /// empty string.
        /// </summary>
        private void InitNewOrder(EachOrderData eachOrder)
		{
			eachOrder.OrderQuantity = 1;

			AVendor vendor = aVendorBindingSource.Current as AVendor;
			if (vendor != null)
			{
				eachOrder.VendorNumber = vendor.VendorNumber;
			}
			else
			{
				eachOrder.VendorNumber = LocalSettingsCache.Get("Purchasing", "LastVendor", string.Empty);
			}

            eachOrder.Crib = (short)CribMaster.BOL.ContextHelper.CurrentCrib;
		}

		#endregion

		#region Background Tasks

		/// <summary>
		/// Work item passed to the worker as its argument; it receives the DoWorkEventArgs so it
		/// can report cancellation.
		/// </summary>
		private delegate void BackgroundTask(DoWorkEventArgs e);

		/// <summary>
		/// A request made while the worker is busy is dropped silently rather than queued.
		/// </summary>
		private void DoInBackground(BackgroundTask task)
		{
			if (!this.backgroundWorker1.IsBusy)
			{
				EnableUIForBackGroundTask(false);
				this.backgroundWorker1.RunWorkerAsync(task);
			}
		}

		/// <summary>
		/// Only visible links are visited, so hidden toolbar items keep their enabled state.
		/// </summary>
		private void DoForEachItem(Bar bar, Action<BarItem> action)
		{
			foreach (BarItemLink link in bar.VisibleLinks)
			{
				if (link.Item != null)
				{
					action(link.Item);
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread and simply calls the task that DoInBackground passed in.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			var action = e.Argument as BackgroundTask;
            action(e);
		}

		/// <summary>
		/// Runs on the UI thread, so it can update the progress bar and status text directly.
		/// </summary>
		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.barProgress.EditValue = e.ProgressPercentage;

			if (e.UserState is string)
			{
				this.barItemText.Caption = (string)e.UserState;
			}
		}

		/// <summary>
		/// Re-enables the UI first, then reports Cancelled or Ready depending on whether the task
		/// set e.Cancel.
		/// </summary>
		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			EnableUIForBackGroundTask(true);

			if (e.Cancelled)
			{
				this.barItemText.Caption = "Cancelled";
			}
			else
			{
				this.barItemText.Caption = "Ready";
			}
		}

		/// <summary>
		/// List-changed events are switched off while a task edits orders on the worker thread, so
		/// the grid is not notified item by item; RefreshData then redraws once they are back on.
		/// The cancel button lives on bar1, so it stays usable while bar2 is disabled.
		/// </summary>
		private void EnableUIForBackGroundTask(bool bEnable)
		{
			if (bEnable)
			{
				this.Cursor = Cursors.Default;
				this.barProgress.Visibility = BarItemVisibility.Never;
				this.barItemCancel.Visibility = BarItemVisibility.Never;
			}
			else
			{
				this.Cursor = Cursors.AppStarting;
				this.barProgress.Visibility = BarItemVisibility.Always;
				this.barItemCancel.Visibility = BarItemVisibility.Always;
			}

			this.AllOrders.RaiseListChangedEvents = bEnable;
			this.ordersBindingSource.RaiseListChangedEvents = bEnable;
			this.allItemsOrderGrid.Enabled = bEnable;
			this.vendorEditLookup.Enabled = bEnable;

			if (bEnable)
			{
				this.wxGridView1.RefreshData();
			}

			DoForEachItem(this.bar2, x =>
				 {
					 x.Enabled = bEnable;
				 });
		}

		private void barItemCancel_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.backgroundWorker1.CancelAsync();
		}

		/// <summary>
		/// The Tag of the clicked item is parsed as a POStatuses value and stored both here and on
		/// the current Purchaser, so the next save uses it without a rebuild.
		/// </summary>
		private void barItemStatus_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.NewPOStatus = _purchaser.NewPOStatus = (POStatuses)Enum.Parse(typeof(POStatuses), (string)e.Item.Tag);
			SetStatusButtons(e.Item.Tag.ToString());
		}

        private void SetStatusButtons(POStatuses status)
		{
			SetStatusButtons(((int)status).ToString());
		}

		/// <summary>
		/// Compares the string with each button's Tag by value; with no match every button is
		/// released.
		/// </summary>
		private void SetStatusButtons(string tag)
		{
			foreach (var button in _statusButtons)
			{
				if (tag.Equals(button.Tag))
				{
					button.Down = true;
				}
				else
				{
					button.Down = false;
				}
			}
		}

		/// <summary>
		/// Closes the properties panel when filtering or deleting leaves no visible data rows.
		/// </summary>
		private void wxGridView1_RowCountChanged(object sender, EventArgs e)
		{
			if (IsPropertiesVisible())
			{
				if (this.wxGridView1.GetVisibleRowDataRowCount() == 0)
				{
					ShowProperties(false);
				}
			}
		}

        /// <summary>
        /// Opens the examine screen for the current order's item without installing a supplier
        /// proxy.
        /// </summary>
        private void examineBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var purchasableItem = this.CurrentOrder;

            if (purchasableItem != null)
            {
                Dispatcher.ExecuteCommand("ExamineItem", this, purchasableItem.ItemNumber);
            }
        }

		#endregion

        /// <summary>
        /// Saves the toggle so the constructor can restore it next time; a failure to write the
        /// setting is ignored.
        /// </summary>
        private void purchaseVisibleItemsBarButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
				if (this.purchaseVisibleItemsBarButton.Down)
				{
					LocalSettingsCache.Write("Purchasing", "BuyVisibleOnly", true);
				}
				else
				{
					LocalSettingsCache.Write("Purchasing", "BuyVisibleOnly", false);
				}
            }
            catch
            {
			//We do not need to propagate errors relative to the purchase button.
            }
        }

        private void allSitesBarButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (this.allSitesBarButton.Down)
                {
					LocalSettingsCache.Write("Purchasing", "AllCribs", true);
                }
                else
                {
					LocalSettingsCache.Write("Purchasing", "AllCribs", false);
                }
            }
            catch
            {
                //We do not need to propagate errors relative to the purchase button.
            }
        }

        private void autoPurchasedBarButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (this.autoPurchasedBarButton.Down)
                {
					LocalSettingsCache.Write("Purchasing", "AutoPurchased", true);
                }
                else
                {
					LocalSettingsCache.Write("Purchasing", "AutoPurchased", false);
                }
            }
            catch
            {
                //We do not need to propagate errors relative to the purchase button.
            }
        }

        /// <summary>
        /// Only rows whose vendor key differs from the selected vendor are hidden. Matching rows,
        /// and all rows when no vendor is selected, are left to the grid's normal filter.
        /// </summary>
        private void wxGridView1_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            if (_filterAVendor != null)
            {
                // ListSourceRow indexes the binding source's list, which is the list the grid is
                // bound to.
                EachOrderData order = this.ordersBindingSource[e.ListSourceRow] as EachOrderData;
                if ((order != null) && (!string.Equals(_filterAVendor.HashKey, order.GetVendorHashKey())))
                {
                    e.Handled = true;
                    e.Visible = false;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        private void wxGridView1_CustomFilterDisplayText(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {

        }
    }
}
