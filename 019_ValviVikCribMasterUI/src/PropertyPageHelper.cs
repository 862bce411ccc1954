/*
 * Builds the tabbed property page shown for each kind of business record, and keeps a lazily built
 * map from record type to the method that builds its page. Each Create method makes a new
 * PropertyPageControl and adds tab pages in a fixed order. Some tabs depend on the current user's
 * security rights, on edition or license checks, or on global settings. Event handlers attached
 * during construction decide, per bound record, whether a tab is visible, how a new record is
 * created, whether editing is enabled, how bar codes are handled and how captions read.
 * PropertyPageCreators fills the map on first access, and OnDatabaseReset clears it so the next
 * access rebuilds it against the current user table list.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Properties;
using ValviVik.CribMaster.UI.PropertyPage;
using ValviVik.CribMaster.UI.PropertyPage.BinControls;
using ValviVik.CribMaster.UI.PropertyPage.EmployeeTabs;
using ValviVik.CribMaster.UI.PropertyPage.EmployeeControls;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;
using ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls;
using ValviVik.CribMaster.UI.PropertyPage.PMControls;
using ValviVik.CribMaster.UI.PropertyPage.AssetControls;
using ValviVik.CribMaster.UI.PropertyPage.CommonControls;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.Crystal.Interface;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.UI.PropertyPage.SupplierControls;
using ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls;
using ValviVik.CribMaster.UI.PropertyPage.TransactionControls;
using ValviVik.CribMaster.UI.PropertyPage.ReservationControls;
using ValviVik.CribMaster.UI.PropertyPage.RequestControls;
using ValviVik.CribMaster.UI.PropertyPage.BatchLogControls;
using ValviVik.CribMaster.UI.PropertyPage.CNSControls;
using ValviVik.CribMaster.UI.PropertyPage.CribControls;
using ValviVik.CribMaster.UI.PropertyPage.CameraControls;
using BarCodeMapping = ValviVik.CribMaster.Data.BarCodeMapping;
namespace ValviVik.CribMaster.UI
{
    /// <summary>
    /// The attribute names OnDatabaseReset below as the reset method for this class; that method
    /// only clears the cached creator map, so the next read of PropertyPageCreators builds it
    /// again.
    /// </summary>
    [DatabaseReset("OnDatabaseReset", "Base", ResetPriority.Normal)]
    public static class PropertyPageHelper
    {
        /// <summary>
        /// Cached reservation count read by CreateInventryControl. Once a count above zero is
        /// stored, later inventory pages skip the Reservation.Count query. While it stays at zero,
        /// each inventory page built queries again. OnDatabaseReset does not reset it.
        /// </summary>
        public static int _ReservationCount = 0;
        /// <summary>
        /// Backing store for PropertyPageCreators. It stays null until the property is first read,
        /// and it returns to null after OnDatabaseReset.
        /// </summary>
        private static Dictionary<Type, PropertyPageControlCreationHandler> _PropertyPageCreators;
        #region PropertyPageControl Creators
        /// <summary>
        /// Builds the inventory item page. Fixed tabs come first. Optional tabs depend on whether
        /// common items are enabled, on security rights for supplier, history and transaction data,
        /// on the AdvancedKitPage setting, on the enterprise edition, and on reservations existing.
        /// The lot number grid goes near the end, and its visibility is worked out for each item.
        /// Tabs appear in the order they are added, so moving an AddControlTabPage call changes the
        /// tab order the user sees.
        /// </summary>
        public static PropertyPageControl CreateInventryControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.SingleRecordReportName = "OneItem.Rpt";
            GridWithToolbar gridCtrl = null;

            PPC.AddControlTabPage(new ItemInfoControl(), "Item Information");
            PPC.AddControlTabPage(new ItemMoreInfoControl(), "More");
            PPC.AddControlTabPage(CreateLinkedFilesPageControl("Links"), "Links");

            // The common item tab is added only while the common item manager reports that it is
            // enabled. The check runs when the page is built, not for each record.
            if (ValviVik.CribMaster.Data.Util.CommonItemMgr.IsEnabled())
            {
                PPC.AddControlTabPage(new CommonItemProperty(), "Common Item Number");
            }

            if (SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Supplier Information"))
                PPC.AddControlTabPage(new ItemSuppliersControl(), "Suppliers");

            if (SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Item History"))
                PPC.AddControlTabPage(new ItemHistoryControl(), "History");

            if (SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Transaction History"))
            {
                AddPagedTransactionTab(PPC);
            }

            PPC.AddControlTabPage(new KitBuildingControl(), "Kit");
            // Runs whenever the page applies permissions. It changes the enabled state only when
            // the selected tab is the one named "KitBuildingControl Tab", compared without regard
            // to case. For that tab, editing needs insert permission on KIT. For every other tab
            // the event arguments are left as they came in.
            PPC.ApplyingPermissionEvent += (s, args) =>
            {
                if((s as PropertyPageControl).TabbedControl.SelectedTabPage.Name.Equals("KitBuildingControl Tab", StringComparison.OrdinalIgnoreCase))
                {
                    args.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(KIT), PermissionType.Insert);
                }
            };

            PPC.AddControlTabPage(new SerializedItemsControl(), "Serial ID");

            // AdvancedKitPage is read as an integer, with 0 as the default. A value of 0 adds no
            // "In Kits" tab. A value of 1 adds the tab but hides it for items that appear in no
            // kit. Any other non-zero value adds the tab and attaches no visibility rule, so the
            // tab shows for every item.
            var xkittingTabAccess = GlobalSettingsCache.Get("Options", "AdvancedKitPage", 0);
            if (xkittingTabAccess != 0)
            {
                LazyChildrenGridControl lgc = new LazyChildrenGridControl("InKits");
                lgc.AllowEdit = false;
                PPC.AddControlTabPage(lgc, "In Kits");

                // If we want to hide the grid if its empty, visible when used only
                if (xkittingTabAccess == 1)
                {
                    // Counts the KIT rows whose ITEMNUMBER is the bound item's number. For
                    // example, an item used in two kit definitions gives a count of 2, so the tab
                    // shows. When the bound object is not an INVENTRY, the count stays 0 and the
                    // tab is hidden.
                    lgc.GetVisibilityRule += (s, args) =>
                    {
                        INVENTRY inv = args.DataObject as INVENTRY;
                        int count = 0;
                        if (inv != null)
                        {
                            count = KIT.Count("KIT.ITEMNUMBER={0}", inv.ItemNumber);
                        }

                        args.Visible = count > 0;
                    };
                }
            }
            if (ContextHelper.IsEnterprise)
            {
                PPC.AddControlTabPage(new ItemAuditControl(), "Audit");
            }
            PPC.AddControlTabPage(new ItemXREFControl(), "XREF Items");
            PPC.AddControlTabPage(new ItemGaugeControl(), "Gauge");


            // The && and || short-circuit, so no reservation query runs for a user without the
            // approve right. The query also runs only while the cached count is not above zero.
            // The assignment inside the condition stores the fresh count, so once reservations
            // exist, later inventory pages reuse the cached value.
            if (SecurityManager.Global.CurrentUserHasAccessTo("Transaction:Approve Reservations") && (_ReservationCount > 0 || (_ReservationCount = Reservation.Count(string.Empty)) > 0))  // Check TransApprove right - also don't show unless reservations exist
            {
                gridCtrl = new GridWithToolbar("ReservationDetailList");
                gridCtrl.AllowAdd = false;
                gridCtrl.AllowDelete = false;
                PPC.AddControlTabPage(gridCtrl, "Reservations");
            }

            PPC.AddControlTabPage(new ItemReworkControl(), "Rework");

            // Create and add lot number page
            gridCtrl = new GridWithToolbar("LotNumberList");
            gridCtrl.AllowAdd = true;
            gridCtrl.DeleteCommand = "DeleteChildObjectCommand";
            // The lot number tab shows only for items that track lot numbers; see
            // LotNumberPage_GetVisibilityRule. The add button inserts a row directly in the grid
            // instead of running the default add command.
            gridCtrl.GetVisibilityRule += LotNumberPage_GetVisibilityRule;
            gridCtrl.OnAddCommand += GridWithToolBar_InPlaceAdd;
            // Whenever the grid sets its read-only columns, LotItemNumber is locked. Lot rows are
            // bound to the current item, so that field is not edited from this grid. If the column
            // is not present, the lookup returns null and nothing changes.
            gridCtrl.GridControl.MainGridView.OnSetReadOnlyColumns += (s, args) =>
            {
                GridColumn item = (s as WxGridView).Columns.ColumnByFieldName("LotItemNumber");
                if (item != null)
                {
                    item.OptionsColumn.AllowEdit = false;
                }
            };
            PPC.AddControlTabPage(gridCtrl, "Lot Numbers");

            PPC.AddControlTabPage(new CheckListControl(), "Check List");

            PPC.AddControlTabPage(new ItemLimitsControl(), "Limits");
            return PPC;
        }
        /// <summary>
        /// Shows the lot tab only for an INVENTRY whose TrackLotNumber is true. Any other bound
        /// object hides the tab.
        /// </summary>
        static void LotNumberPage_GetVisibilityRule(object sender, DelayedBindingControl.VisibilityRuleEventArgs e)
        {
            e.Visible = (e.DataObject is INVENTRY) && ((INVENTRY) e.DataObject).TrackLotNumber;
        }
        static void INVENTRY_GetSerialIDListVisibility(object sender, DelayedBindingControl.VisibilityRuleEventArgs e)
        {
            if (e.DataObject is INVENTRY)
            {
                e.Visible = ((INVENTRY) e.DataObject).IsSerialized;
            }
            else
            {
                e.Visible = false;
            }
        }

        /// <summary>
        /// Builds the bin page. Transaction and PO history tabs depend on security rights. The
        /// audit tab needs the enterprise edition, and the FIFO tab needs both the enterprise
        /// edition and FIFO enabled.
        /// </summary>
        public static PropertyPageControl CreateBinControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new BinInfoControl(), "Bin Information");
            PPC.AddControlTabPage(new CustomFieldsPanel(), "Custom Fields");
            PPC.AddControlTabPage(new BinOrderInfoControl(), "Order Information");
            PPC.AddControlTabPage(new BinUsageInfoControl(), "Usage Information");
            PPC.AddControlTabPage(new SerializedItemsControl(), "Serial ID");
            if (SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:Transaction History"))
            {
                AddPagedTransactionTab(PPC);
            }
            PPC.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");
            if (ContextHelper.IsEnterprise)
            {
                PPC.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            if (SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Item History"))
            {
                PPC.AddControlTabPage(CreatePOHistoryPageControl("PODetailList"), "PO History");
            }
            if (ContextHelper.IsEnterprise && GlobalSettingsCache.IsFIFOEnabled)
            {
                PPC.AddControlTabPage(new BinFIFOHistory(), "FIFO");
            }
            // A new bin is created in the same crib as the bin currently shown. Bin numbers are
            // scoped to a crib, so STATION.Create gets the crib value cast to int. When the
            // current object is not a STATION, NewObject is left unset.
            PPC.AddingNew += (s, args) =>
            {
                STATION bin = args.CurrentObject as STATION;
                if (bin != null)
                {
                    args.NewObject = STATION.Create((int) bin.Crib);
                }
            };
            return PPC;
        }

        /// <summary>
        /// Builds the crib page. The transaction tab is always added here, with no security check.
        /// The PO detail tab needs view or edit rights on purchase orders. The crib space grid is
        /// added to every crib page, and its visibility rule hides it for cribs that do not track
        /// space.
        /// </summary>
        public static PropertyPageControl CreateCribControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new CribInfoControl(), "Crib Information");
            PPC.AddControlTabPage(new CribAdvancedControl(), "Advanced");
            AddPagedTransactionTab(PPC);
            PPC.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");
            if (ContextHelper.IsEnterprise)
            {
                PPC.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            PPC.AddControlTabPage(new CribCycleCountingControl(), "Cycle Counting");
            // CribSpacePage_GetVisibilityRule shows this grid only when the crib's
            // TrackSpaceOption equals 1.
            GridWithToolbar gridCtrl = new GridWithToolbar("CribSpaceList");
            gridCtrl.GetVisibilityRule += CribSpacePage_GetVisibilityRule;
            PPC.AddControlTabPage(gridCtrl, "Crib Space");
            if (GlobalSettingsCache.Get("MV", "EnableInterface", false) && CMLicenseManager.IsMobileViewLicensed())
            {
                AddMVLiveTrackingMapPage(PPC);
            }
            // Either purchasing right is enough. AddPagedPODetailTab chooses between the paged and
            // the plain list and makes the grid read-only.
            if (SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:View Purchase Orders") || SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Edit Purchase Orders"))
            {
                AddPagedPODetailTab(PPC);
            }
            PPC.AddControlTabPage(new UserOverrideCntrl(), "User Defined Field Configuration");
            PPC.AddControlTabPage(new OptionValueListWithTemplateCntrl(), "ATR Options");
            PPC.AddControlTabPage(new CribAccessControl(), "Crib Access");
            PPC.AddControlTabPage(new MatrixConfigurationControl(), "Flip Top Utility");
            // Editing is switched on for a crib that has not been saved yet, so a new crib can be
            // filled in even if other checks turned editing off. For saved cribs, args.Enabled is
            // left as the other checks set it.
            PPC.ApplyingPermissionEvent += (s, args) =>
            {
                Crib crib = args.CurrentObject as Crib;
                if (crib != null && crib.IsNew)
                {
                    args.Enabled = true;
                }
            };
            return PPC;
        }

        /// <summary>
        /// Builds the employee page. Tabs after the fixed ones depend on rights, on the PM license
        /// and enterprise edition checks, on the RFID last-seen setting, on the MV interface with a
        /// MobileView license, on crib security and on the toolbag option.
        /// </summary>
        public static PropertyPageControl CreateEmployeeControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.SingleRecordReportName = "OneEmpl.Rpt";

            PPC.AddControlTabPage(new EmployeeInfoControl(), "Name and ID");
            PPC.AddControlTabPage(new EmployeeDefaultsCntrl(), "Defaults");
            PPC.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");
            PPC.AddControlTabPage(new EmployeeHistoryCntrl(), "History");
            PPC.AddControlTabPage(new EmployeeAccessCntrl(), "Access");
            if (SecurityManager.Global.CurrentUserHasAccessTo("Employee:Employee Access"))
                PPC.AddControlTabPage(new EmployeeBuyerGroupsCntrl(), "Buyer Groups"); // only show access if security is enabled

            if (SecurityManager.Global.CurrentUserHasAccessTo("Employee:Transaction History"))
            {
                AddPagedTransactionTab(PPC);
            }
            if (ContextHelper.IsPMLicensed) // show work orders the employee entered, if applicable
            {
                PPC.AddControlTabPage(new LazyChildrenGridControl("WOHistoryList"), "W.O. History");
            }
            if (ContextHelper.IsEnterprise) // operational audit
            {
                PPC.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            PPC.AddControlTabPage(new EmployeeLoginHistoryCntrl(), "Login History");
            PPC.AddControlTabPage(new EmployeeSecurityHistoryCntrl(), "Security History");
            PPC.AddControlTabPage(new EmployeeCraftCodesCntrl(), "Craft Codes");
            PPC.AddControlTabPage(new EmployeeCribAccessCntrl(), "Crib Access");
            // Here EnableRFIDLastSeenTracking is read as an integer and only the value 2 adds the
            // RFID history tab. CreateItemSerialControl and CreateRFIDPropertiesControl read the
            // same setting as a bool.
            if (GlobalSettingsCache.Get("Options", "EnableRFIDLastSeenTracking", 0) == 2)
            {
                LazyChildrenGridControl lgc = new LazyChildrenGridControl() { Name = "RFIDLastSeenHistoryList" };
                // Finds the RFID number whose EmployeeID is the current employee's ID, then loads
                // that tag's last-seen history with the newest entry first. The employee comes
                // from the page, not the grid. With no current employee, the generator returns an
                // empty list, so the grid binds to no rows instead of to null.
                lgc.GridControl.DataGenerator = ()=>{
                    EMPLOYEE employee = PPC.GetCurrentObject() as EMPLOYEE;
                    if (employee != null)
                    {
                        string rfidNo = RFID.GetField<string>("RFIDNo", "EmployeeID", employee.Id);
                        return RFIDLastSeenHistory.GetReadOnlyList("RFIDNo={0}", "RFIDDateLastSeen DESC", rfidNo);
                    }

                    return new List<RFIDLastSeenHistory>();
                };
                // Reuses the DataGenerator, so the grid's data event and any direct call to the
                // generator load the same query.
                lgc.GetDataEvent += (s, args) =>
                {
                    args.DataSource = lgc.GridControl.DataGenerator();
                };
                PPC.AddControlTabPage(lgc, "RFID History");
                lgc.GetVisibilityRule +=(s, args) =>
                {
                    bool hasRFID = false;
                    EMPLOYEE employee = PPC.GetCurrentObject() as EMPLOYEE;
                    if (employee != null)
                    {
                        // Visibility reads the RFID number as a string, as the data query does.
                        // The tab shows only when some RFID row holds
                        // this employee ID.
                        hasRFID = !string.IsNullOrEmpty(RFID.GetField<string>("RFIDNo", "EmployeeID", employee.Id));
                    }

                    args.Visible = hasRFID;
                };
            }

            if (GlobalSettingsCache.Get("MV", "EnableInterface", false) && CMLicenseManager.IsMobileViewLicensed())  // MV interface is enabled and MobileView is licensed
            {
                AddMVLiveTrackingMapPage(PPC);
            }
            if (GlobalSettingsCache.CribSecurity)  // 'Site Access' tab will be visible only when crib security is enabled
                PPC.AddControlTabPage(new EmployeeSiteAccessCntrl(), "Site Access");
            if (GlobalSettingsCache.Get("Options", "IssueToolbag", false))
            {
                PPC.AddControlTabPage(new EmployeeToolbagCntrl(), "Toolbag");
            }
            return PPC;
        }

        /// <summary>
        /// Builds the serial item page. The transaction tab and the status history tab are both
        /// added under the same "Gauge:Transaction History" right. The RFID history tab needs the
        /// EnableRFIDLastSeenTracking setting read as a bool. The linked asset tabs are added
        /// through AddLinkedAssetPages.
        /// </summary>
        public static PropertyPageControl CreateItemSerialControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.SingleRecordReportName = "OneGuage.Rpt";
            PPC.AddControlTabPage(new SerialInformation(), "Serial Information");
            if (SecurityManager.Global.CurrentUserHasAccessTo("Gauge:Transaction History"))
            {
                AddPagedTransactionTab(PPC);
                PPC.AddControlTabPage(CreateItemSerialStatusHistoryControl("StatusHistory"), "Status History");
            }

            PPC.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");
            PPC.AddControlTabPage(new SerialAdvanced(), "Advanced");
            PPC.AddControlTabPage(new GaugeInformation());
            if (ContextHelper.IsEnterprise)
            {
                PPC.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            PPC.AddControlTabPage(new GaugeCertifyListControl(), "Certification");
            PPC.AddControlTabPage(new GaugeNotesControl(), "Notes");
            if (GlobalSettingsCache.Get("Options", "EnableRFIDLastSeenTracking", false))
            {
                LazyChildrenGridControl lgc = new LazyChildrenGridControl() { Name = "RFIDLastSeenHistoryList" };
                // Loads the last-seen history for the RFID tag whose SerialID matches the bound
                // serial, newest first. When the grid's current object is not an ItemSerial,
                // DataSource is not assigned.
                lgc.GetDataEvent += (s, args) =>
                {
                    ItemSerial itemSerial = lgc.CurrentObject as ItemSerial;
                    if (itemSerial != null)
                    {
                        string rfidNo = RFID.GetField<string>("RFIDNo", "SerialID", itemSerial.SerialID);
                        args.DataSource = RFIDLastSeenHistory.GetReadOnlyList("RFIDNo={0}", "RFIDDateLastSeen DESC", rfidNo);
                    }
                };
                // Runs the same query as the data event, but returns an empty list when there is
                // no current ItemSerial.
                lgc.GridControl.DataGenerator = ()=>{
                    ItemSerial itemSerial = lgc.CurrentObject as ItemSerial;
                    if (itemSerial != null)
                    {
                        string rfidNo = RFID.GetField<string>("RFIDNo", "SerialID", itemSerial.SerialID);
                        return RFIDLastSeenHistory.GetReadOnlyList("RFIDNo={0}", "RFIDDateLastSeen DESC", rfidNo);
                    }

                    return new List<RFIDLastSeenHistory>();
                };
                PPC.AddControlTabPage(lgc, "RFID History");
                // Visibility uses a row count instead of reading the RFID number. The tab shows
                // when at least one RFID row has this serial's SERIALID. For example, a serial
                // with one tag gives a count of 1 and the tab is visible.
                lgc.GetVisibilityRule += (s, args) =>
                {
                    bool hasRFID = false;
                    ItemSerial itemSerial = args.DataObject as ItemSerial;
                    if (itemSerial != null)
                    {
                        hasRFID = RFID.Count("SERIALID={0}", itemSerial.SerialID) > 0;
                    }

                    args.Visible = hasRFID;
                };
            }
            // Adds the asset, work order, schedule and run unit tabs. They show only when the
            // serial links to an asset, and they are added only under the PM license.
            AddLinkedAssetPages(PPC);
            if (GlobalSettingsCache.Get("MV", "EnableInterface", false) && CMLicenseManager.IsMobileViewLicensed())  // MV interface is enabled and MobileView is licensed
            {
                AddMVLiveTrackingMapPage(PPC);
            }
            return PPC;
        }
        public static PropertyPageControl CreateStatusReasonCodeControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new StatusReasonCodeControl(), "Status Reason Code Properties");
            return PPC;
        }
        public static PropertyPageControl CreateReqDetReasonCodeControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new ReqDetReasonCodeControl(), "Request Reason Code Properties");
            return PPC;
        }
        /// <summary>
        /// Adds four tabs to pages whose records may link to an asset, and only when PM is
        /// licensed. Every tab gets LinkedAssetPages_GetVisibilityRule, so for a record with no
        /// linked AssetObject all four stay hidden.
        /// </summary>
        private static void AddLinkedAssetPages(PropertyPageControl PPC)
        {
            if (ContextHelper.IsPMLicensed)
            {
                
                AssetInfoControl aic = new AssetInfoControl();
                aic.GetVisibilityRule += LinkedAssetPages_GetVisibilityRule;
                PPC.AddControlTabPage(aic, "Asset Information");
                GridWithToolbar gridCtrl = new GridWithToolbar("WOList");
                // New work order rows in this grid start with WOTypeNo set to 1; see
                // Asset_WOListGridView_InitNewRow.
                gridCtrl.GridControl.MainGridView.InitNewRow += new InitNewRowEventHandler(Asset_WOListGridView_InitNewRow);
                gridCtrl.GetVisibilityRule += LinkedAssetPages_GetVisibilityRule;
                PPC.AddControlTabPage(gridCtrl, "W.O. History");
                gridCtrl = new GridWithToolbar("WODefScheduleList");
                gridCtrl.GetVisibilityRule += LinkedAssetPages_GetVisibilityRule;
                PPC.AddControlTabPage(gridCtrl, "W.O. Schedule");
                gridCtrl = new GridWithToolbar("RunUnitsHistoryList");
                gridCtrl.AllowAdd = true;
                gridCtrl.AllowEdit = false;
                gridCtrl.DeleteCommand = "DeleteChildObjectCommand";
                gridCtrl.GetVisibilityRule += LinkedAssetPages_GetVisibilityRule;
                gridCtrl.OnAddCommand += GridWithToolBar_InPlaceAdd;
                // The run units grid takes its data from the linked asset rather than from the
                // page's own record. The extractor returns the current object's AssetObject when
                // the object implements ILinkToAsset, and null otherwise.
                gridCtrl.LazyChildrenGridControl.DataExtractor = (x => (x.Current is ILinkToAsset) ? ((ILinkToAsset) x.Current).AssetObject : null);
                PPC.AddControlTabPage(gridCtrl, "Run Units");
            }
        }
        /// <summary>
        /// Adds a new row directly in the grid by calling AddNewObject on the grid's binding
        /// source. Setting Handled tells the toolbar that the add is done. Senders that are not a
        /// GridWithToolbar leave the event unhandled.
        /// </summary>
        static public void GridWithToolBar_InPlaceAdd(object sender, EditCommandEventArgs args)
        {
            if (sender is GridWithToolbar)
            {
                GridWithToolbar gtc = (GridWithToolbar) sender;
                gtc.LazyChildrenGridControl.GridControl.MainGridView.AddNewObject(gtc.LazyChildrenGridControl.GridBindingSource, true);
                args.Handled = true;
            }
        }
        /// <summary>
        /// Sets Visible from whether the record's linked asset is present. When the bound object
        /// does not implement ILinkToAsset, e.Visible is not assigned, so its incoming value
        /// stands.
        /// </summary>
        static void LinkedAssetPages_GetVisibilityRule(object sender, DelayedBindingControl.VisibilityRuleEventArgs e)
        {
            if (e.DataObject is ILinkToAsset)
            {
                ILinkToAsset ila = (ILinkToAsset) e.DataObject;
                e.Visible = ila.AssetObject != null;
            }
        }
        static void GaugeCertificationPage_GetVisibilityRule(object sender, DelayedBindingControl.VisibilityRuleEventArgs e)
        {
            if (e.DataObject is ItemSerial)
            {
                e.Visible = ((ItemSerial) e.DataObject).IsItemType(ItemTypes.Gauge);
            }
            else
            {
                e.Visible = false;
            }
        }

        /// <summary>
        /// Builds the asset page. The Defaults tab is added only when a user table is used in the
        /// CRIB context. The work order history and run units grids allow in-place adds, and new
        /// work order rows get WOTypeNo 1.
        /// </summary>
        public static PropertyPageControl CreateAssetControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new AssetInfoControl(), "Asset Information");
            if (UserTableInfoList.GlobalList.IsUsed(UserTableInfo.context.CRIB))
            {
                // The same defaults control used on the employee page is reused here, with its
                // user table context set to CRIB.
                PPC.AddControlTabPage(new EmployeeDefaultsCntrl()
                {
                    UserTableContext = UserTableInfo.context.CRIB
                }, "Defaults");
            }
            GridWithToolbar gridCtrl = new GridWithToolbar("WOList");
            gridCtrl.GridControl.MainGridView.InitNewRow += new InitNewRowEventHandler(Asset_WOListGridView_InitNewRow);
            PPC.AddControlTabPage(gridCtrl, "W.O. History");
            PPC.AddControlTabPage(new GridWithToolbar("WODefScheduleList"), "W.O. Schedule");
            PPC.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");
            gridCtrl = new GridWithToolbar("RunUnitsHistoryList");
            gridCtrl.AllowAdd = true;
            gridCtrl.AllowEdit = false;
            gridCtrl.DeleteCommand = "DeleteChildObjectCommand";
            gridCtrl.OnAddCommand += GridWithToolBar_InPlaceAdd;
            PPC.AddControlTabPage(gridCtrl, "Run Units");
            if (ContextHelper.IsEnterprise)
            {
                PPC.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            if (GlobalSettingsCache.Get("MV", "EnableInterface", false) && CMLicenseManager.IsMobileViewLicensed())  // MV interface is enabled and MobileView is licensed
            {
                AddMVLiveTrackingMapPage(PPC);
            }
            return PPC;
        }

        /// <summary>
        /// GetRow can return something other than a WO, for example for a row handle that does not
        /// hold a data row. The as-cast then gives null, and the row is left untouched.
        /// </summary>
        static void Asset_WOListGridView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            WO wo = (sender as WxGridView).GetRow(e.RowHandle) as WO;
            if (wo != null)
            {
                wo.WOTypeNo = 1;
            }
        }

        public static PropertyPageControl CreateKitTemplateControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new KitTemplateControl(), "User Defined Kit Template");
            return PPC;
        }
        /// <summary>
        /// Builds the kit component page. Its permission handler ignores the current record and the
        /// selected tab, and enables editing only when the user may insert INVENTRY records.
        /// </summary>
        public static PropertyPageControl CreateKitComponentControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();

            PPC.AddControlTabPage(new KitComponentControl(), "Component");
            PPC.AddControlTabPage(new KitExtendedDataControl(), "User Defined Extensions");
            PPC.ApplyingPermissionEvent += (s, args) =>
            {
                args.Enabled = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.HasObjectPermission(typeof(INVENTRY), PermissionType.Insert);
            };

            if (ContextHelper.IsEnterprise)
            {
                PPC.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            return PPC;
        }

        /// <summary>
        /// Builds the supplier page. A user who cannot view VENDOR objects gets only the Blanket PO
        /// tab. Other users get address info, links and, depending on their rights, purchasing info
        /// and a history tab. The audit tab is added only inside the history branch, so it needs
        /// both the history right and the enterprise edition.
        /// </summary>
        public static PropertyPageControl CreateSupplierControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.SingleRecordReportName = "OneVend.Rpt";
            
            if(RetrieveBase<VENDOR>.CanViewObject())
            {
                PPC.AddControlTabPage(new SupplierAddressInfo(), "Address Info");

                if (SecurityManager.Global.CurrentUserHasAccessTo("Supplier:Purchasing Info"))
                    PPC.AddControlTabPage(new SupplierPurchasingInfo(), "Purchasing Info");

                if (SecurityManager.Global.CurrentUserHasAccessTo("Supplier:Supplier History"))
                {
                    // The grid is created with an empty property name and named afterwards. Its
                    // rows come from the data event below, not from a child list on the vendor.
                    GridWithToolbar g = CreatePOHistoryPageControl(string.Empty);
                    g.Name = "PODetailList";
                    LazyChildrenGridControl lgc = g.LazyChildrenGridControl;
                    // Loads PO detail lines whose VENDORNUMBER is the shown vendor's number,
                    // newest order date first. When the current object is not a VENDOR, DataSource
                    // is not assigned.
                    lgc.GetDataEvent += (s, args) =>
                    {
                        VENDOR vendor = lgc.CurrentObject as VENDOR;
                        if (vendor != null)
                        {
                            args.DataSource = ObjectListFactory.GetLookupList(typeof(PODETAIL), "VENDORNUMBER={0}", "DATEORDERED DESC", vendor.VendorNumber);
                        }
                    };

                    PPC.AddControlTabPage(g, "History");

                    if (ContextHelper.IsEnterprise)
                    {
                        PPC.AddControlTabPage(new AuditCntrl(), "Audit");
                    }
                }
                PPC.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");

            }
            // Added outside the view check, so this tab appears for every user.
            PPC.AddControlTabPage(new SupplierBlanketPo(), "Blanket PO");
            return PPC;
        }

        public static PropertyPageControl CreatePendingOrderControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new PendingOrderDetailControl(), "Pending Order");
            return PPC;
        }
        public static PropertyPageControl CreatePoControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new PurchaseOrderControl(), "Purchase Order");
            PPC.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");
            if (ContextHelper.IsEnterprise)
            {
                PPC.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            // Printing one record sends a Crystal report request keyed by the PO number, using the
            // preview print code. The DataSource must be a PO; any other type gives a null cast,
            // and reading PONumber then throws.
            PPC.OnPrintOneRecord += (s, args) =>
            {
                CmCrystal.PrintReportRequest(new CmReportRequest((args.DataSource as PO).PONumber, PrintCode.CrystalPreviewCode));
            };
            return PPC;
        }

        public static PropertyPageControl CreateReservationControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();

            PPC.SingleRecordReportName = "Reserve.Rpt";
            PPC.AddControlTabPage(new ReservationPropertiesControl(), "Reservation Properties");
            PPC.AddControlTabPage(new ReservationMoreControl(), "More");
            // Transactions are not added from this grid. Delete runs CancelTransactionCommand, so
            // removing a row cancels the transaction.
            PPC.AddControlTabPage(new GridWithToolbar("TransactionList") { AllowAdd = false, DeleteCommand = "CancelTransactionCommand" }, "Transactions");
            PPC.AddControlTabPage(new LazyChildrenGridControl("ReservationHistoryList"), "Status History");
            PPC.AddControlTabPage(new LazyChildrenGridControl("WoList"), "W.O. History");

            // Reservations of the remote type are shown with editing disabled. For other
            // reservations, args.Enabled is left as it came in.
            PPC.ApplyingPermissionEvent += (sender, args) =>
            {
                Reservation res = args.CurrentObject as Reservation;
                if (res != null && res.IsReservationType(Reservation.ReservationTypes.RemoteReservation))
                {
                    args.Enabled = false;
                }
            };
            return PPC;
        }

        public static PropertyPageControl CreateReservationDetailControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new ReservationDetailControl(), "Reservation Item Detail");
            PPC.AddControlTabPage(new CustomFieldsPanel(), "Custom Fields");


            return PPC;
        }
        
        /// <summary>
        /// Makes a read-only list grid bound to the named child list, with add and delete turned
        /// off. Editing rows stays at the GridWithToolbar default.
        /// </summary>
        static GridWithToolbar CreatePOHistoryPageControl(string linkedFilesPropertyName)
        {
            GridWithToolbar gridCtrl = new GridWithToolbar(linkedFilesPropertyName);
            gridCtrl.AllowAdd = false;
            gridCtrl.AllowDelete = false;
            return gridCtrl;
        }

        /// <summary>
        /// Wraps the linked files page so each caller passes only the name of the child list
        /// property that holds the links.
        /// </summary>
        static Control CreateLinkedFilesPageControl(string linkedFilesPropertyName)
        {
            return new LinkedFilesPage(linkedFilesPropertyName);
        }

        static void LinkedFiles_OnDelete(object sender, EditCommandEventArgs args)
        {
            if (sender is GridWithToolbar)
            {
                WxGridView gridView = (sender as GridWithToolbar).GridControl.MainGridView;
                if (gridView != null)
                {
                    LinkedFiles linkedFile = gridView.GetRow(gridView.FocusedRowHandle) as LinkedFiles;
                    if (WxMessageBox.Show("Remove link to '{0}', file name {1}", MessageBoxButtons.OKCancel,
                        linkedFile.Description, linkedFile.FileName) == DialogResult.OK)
                    {
                        gridView.DeleteRow(gridView.FocusedRowHandle);
                    }
                }
            }
            args.Handled = true;
        }

        static void LinkedFilesControl_DoubleClick(object sender, EventArgs e)
        {
            if (sender is WxGridView)
            {
                WxGridView gridView = (WxGridView) sender;
                LinkedFiles linkedFile = gridView.GetRow(gridView.FocusedRowHandle) as LinkedFiles;
                if (linkedFile != null)
                {
                    if (!string.IsNullOrEmpty(linkedFile.FileName))
                    {
                        ValviVik.CribMaster.UI.Util.Shell.Execute(linkedFile.FileName, "open", string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the page for a configured user table. nTableIndex is 1-based: table number 3
        /// reads GlobalList element 2. The first tab's caption is the table name followed by "
        /// Information".
        /// </summary>
        public static PropertyPageControl CreateUserTableControl(int nTableIndex)
        {
            PropertyPageControl PPC = new PropertyPageControl();

            UserTableInfo userTableRec = UserTableInfoList.GlobalList[nTableIndex - 1];
            PPC.AddControlTabPage(new UserTableInfoControl(), userTableRec.Name + " Information");
            PPC.AddControlTabPage(new EmployeeHistoryCntrl(), "History");
            // The security right is formed from the table's Table value plus ":Transaction
            // History". For example, a Table of "Dept" checks "Dept:Transaction History".
            if (SecurityManager.Global.CurrentUserHasAccessTo(userTableRec.Table + ":Transaction History"))
            {
                AddPagedTransactionTab(PPC);
            }
            PPC.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");
            if (ContextHelper.IsEnterprise)
            {
                PPC.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            if (userTableRec.Restricted)
            {
                PPC.AddControlTabPage(new AssignedItemsControl(), "Assigned Items");
            }
            // A GetFromIDType below 0 adds no assignments tab. The value 7 maps to employee
            // assignments. Any other value is read as a 1-based index into the user table list:
            // for example, 2 reads element 1, names the tab "<that table's Name> Assignments", and
            // uses that table's object type.
            if (userTableRec.GetFromIDType >= 0)
            {
                string tabName = string.Empty;
                Type fromIDType = null;
                if (userTableRec.GetFromIDType == 7)
                {
                    tabName = "Employee Assignments";
                    fromIDType = typeof(EMPLOYEE);
                }
                else
                {
                    UserTableInfo odt = UserTableInfoList.GlobalList[userTableRec.GetFromIDType - 1];
                    tabName = odt.Name + " Assignments";
                    fromIDType = odt.TableObjectType;
                }

                PPC.AddControlTabPage(new AssignedXRefControl() { FromIDType = fromIDType }, tabName);
            }
            // User table records can link to an asset, so the PM asset tabs are added here as on
            // serial items, each hidden when no asset is linked.
            AddLinkedAssetPages(PPC);
            return PPC;
        }



        /// <summary>
        /// Picks the transaction list used by the grid. When ObjectListFactory recommends server
        /// mode for TRANS, which it judges against GridViewManager.ServerModeThrehold, the paged
        /// list is bound. Otherwise the plain list is used.
        /// </summary>
        static void AddPagedTransactionTab(PropertyPageControl ppc)
        {
            string controlName;
            if (ObjectListFactory.ServerModeRecommended(typeof(TRANS), string.Empty, GridViewManager.ServerModeThrehold))
            {
                controlName = "PagedTransactionList";
            }
            else
            {
                controlName = "TransactionList";
            }

            GridWithToolbar transactionList = new GridWithToolbar(controlName);
            transactionList.AllowAdd = false;
            transactionList.DeleteCommand = "CancelTransactionCommand";
            // Only the paged list's grid is made read-only. The comparison ignores case and is
            // made against the name chosen above, so the two must stay spelled the same.
            transactionList.GridControl.MainGridView.OptionsBehavior.ReadOnly = string.Equals(controlName, "PagedTransactionList", StringComparison.OrdinalIgnoreCase);
            // Delete is relabeled as Cancel, since the delete command cancels the selected
            // transaction rather than removing a row.
            transactionList.DeleteButton.Caption = "Cancel";
            transactionList.DeleteButton.Hint = "Cancel the selected transaction (ISSUE and ISSRT transactions only)";
            ppc.AddControlTabPage(transactionList, "Transactions");
        }

        /// <summary>
        /// Chooses between the paged and the plain PO detail list the same way
        /// AddPagedTransactionTab does for transactions, but makes the grid read-only in both
        /// cases.
        /// </summary>
        static void AddPagedPODetailTab(PropertyPageControl ppc)
        {
            string podetailList;
            if (ObjectListFactory.ServerModeRecommended(typeof(PODETAIL), string.Empty, GridViewManager.ServerModeThrehold))
            {
                podetailList = "PagedPODetailList";
            }
            else
            {
                podetailList = "PODetailList";
            }
            GridWithToolbar poDetailGrid = new GridWithToolbar(podetailList);
            poDetailGrid.AllowAdd = false;            
            poDetailGrid.GridControl.MainGridView.OptionsBehavior.ReadOnly = true;
            ppc.AddControlTabPage(poDetailGrid, "P.O. History");
        }
        private static void AddMVLiveTrackingMapPage(PropertyPageControl ppc)
        {
        }

        #endregion // CreateControlMethods

        /// <summary>
        /// Shows the crib space tab only for a Crib whose TrackSpaceOption equals 1. Any other
        /// bound object hides it.
        /// </summary>
        static void CribSpacePage_GetVisibilityRule(object sender, DelayedBindingControl.VisibilityRuleEventArgs e)
        {
            if (e.DataObject is Crib)
            {
                e.Visible = ((Crib) e.DataObject).TrackSpaceOption == 1;
            }
            else
            {
                e.Visible = false;
            }
        }

        #region PropertyPageCreators

        /// <summary>
        /// Builds the serial status history tab for CreateItemSerialControl.
        /// </summary>
        static Control CreateItemSerialStatusHistoryControl(string p_strItemSerialStatusHistory)
        {
            return new ItemSerialStatusHistoryControl();
        }
        public static PropertyPageControl CreateCycleCountSettingsControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new CycleCountSettingsControl(), "Cycle Counting");
            if (ContextHelper.IsEnterprise)
            {
                PPC.AddControlTabPage(new CycleCountSettingsAuditCntrl(), "Audit");
            }
            return PPC;
        }
        public static PropertyPageControl CreateCribSpaceControl()
        {
            PropertyPageControl PPC = new PropertyPageControl();
            PPC.AddControlTabPage(new CribSpaceControl(), "Crib Space Properties");
            return PPC;
        }

        #region Transaction
        /// <summary>
        /// Builds the transaction page. Transactions cannot be appended from the navigator, and its
        /// Remove button stands for cancelling the shown transaction.
        /// </summary>
        public static PropertyPageControl CreateTransactionControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new TransactionProperties(), "Transaction Properties");

            ppc.DataNavigator.Buttons.Append.Enabled = false;
            ppc.DataNavigator.Buttons.Append.Hint = "Transactions cannot be manually added";
            ppc.DataNavigator.Buttons.Remove.Enabled = false;
            ppc.DataNavigator.Buttons.Remove.Hint = "Cancel Transaction";
            
            // Each time the navigator moves to another record, Remove is enabled only if the
            // dispatcher reports CancelTransactionCommand as enabled for that TRANS. When the data
            // source is not a BindingSource or its current item is not a TRANS, the button keeps
            // its previous state.
            ppc.DataNavigator.PositionChanged += (sender, e) =>
                {
                    DataNavigator dn = sender as DataNavigator;
                    if (dn != null && dn.DataSource is BindingSource)
                    {
                        TRANS t = (dn.DataSource as BindingSource).Current as TRANS;
                        if (t != null)
                        {
                            dn.Buttons.Remove.Enabled = Dispatcher.IsEnabled("CancelTransactionCommand", sender, t);
                        }
                    }
                };
            return ppc;
        }
        #endregion

        #region WorkOrder / Task Control
        /// <summary>
        /// Builds the work order page. Three editable child grids come first: tasks, task items and
        /// labor. Then come the advanced tab, optional defaults, history tabs and links. Bar code
        /// handlers act on the selected tab, and SetCustomWOTabText gives saved work orders a
        /// custom parent caption. taskGrid is reused for each child grid, so handlers attached to
        /// it belong to whichever grid it held at that point.
        /// </summary>
        public static PropertyPageControl CreateWorkOrderControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.SingleRecordReportName = "WorkOrdr.Rpt";
            ppc.AddControlTabPage(new WorkOrderGeneral(), "General");
            ppc.AddControlTabPage(new CustomFieldsPanel(), "Custom Fields");
            GridWithToolbar taskGrid = new GridWithToolbar("WOTaskList");
            taskGrid.AllowAdd = true;
            taskGrid.DeleteCommand = "DeleteChildObjectCommand";
            taskGrid.OnAddCommand += GridWithToolBar_InPlaceAdd;
            // Editing a task row opens the Task property page for that row's TaskNo through the
            // PropertyPageByKey command. Rows that are not a WOTask are ignored.
            taskGrid.OnEditCommand += delegate(object s, EditCommandEventArgs args)
            {
                WOTask task = args.Target as WOTask;
                if (task != null)
                {
                    Dispatcher.ExecuteCommand("PropertyPageByKey", s,
                        (object) new PropertyPageViewByKeyCommand.CommandArgs(typeof(Task), task.TaskNo));
                }
            };
            // Keeps a reference to the tasks grid, because taskGrid is reassigned below. The bar
            // code query handler compares the selected tab against this reference.
            GridWithToolbar tasksGrid = taskGrid;
            ppc.AddControlTabPage(taskGrid, "Tasks");
            // TaskNo stays editable only on rows not yet saved. Once a task row exists in the
            // database, its TaskNo cell reports read-only.
            taskGrid.GridControl.MainGridView.RowCellReadOnly+=(s, e) =>
                                                                   {
                                                                       var item = (s as WxGridView).GetRow(e.RowHandle) as WOTask;
                                                                       if (item != null && !item.IsNew && e.Column.FieldName.Equals("TaskNo", StringComparison.OrdinalIgnoreCase))
                                                                       {
                                                                           e.ReadOnly = true;
                                                                       }
                                                                   };
            // Sets the editor's ReadOnly flag from the grid's per-cell IsReadOnly, so the editor
            // that opens matches the read-only rule above.
            taskGrid.GridControl.MainGridView.CustomRowCellEditForEditing+=(s, e)=>
                                                                         {
                                                                             e.RepositoryItem.ReadOnly = (s as WxGridView).IsReadOnly(e.RowHandle, e.Column);
                                                                         };
             WxGridView taskView = taskGrid.GridControl.MainGridView;
            // Moves the focused task one place up in its parent list, then sorts the view by
            // WOTaskSequence so the grid shows the new order. Tasks whose parent is not an
            // IList<WOTask> are not moved.
            BarLargeButtonItem moveUpButton = taskGrid.AddToolBarLargeButtonItem("Move Up", Resources.list_up_24, true);
            moveUpButton.Hint = "Move entry up in sequence";
            moveUpButton.ItemClick += (s, e) =>
                                  {
                                      taskView.Focus(); // just in case it didn't get focus somehow
                                      WOTask task = taskView.GetFocusedRow() as WOTask;
                                      if (task != null)
                                      {
                                          IList<WOTask> tasklist = task.GetParent() as IList<WOTask>;
                                          if (tasklist != null)
                                          {
                                              ResequenceHelper<WOTask>.MoveUp(tasklist, task, 1);
                                              taskView.SortByField("WOTaskSequence", ColumnSortOrder.Ascending);
                                          }
                                      }
                                  };
            // Moves the focused task one place down. As with Move Up, the view is sorted by
            // WOTaskSequence afterwards so the shown order follows the new sequence values.
            BarLargeButtonItem moveDownButton = taskGrid.AddToolBarLargeButtonItem("Move Down", Resources.list_down_24, false);
            moveDownButton.Hint = "Move entry down in sequence";
            moveDownButton.ItemClick += (s, e) =>
                                  {
                                      taskView.Focus(); // just in case it didn't get focus somehow
                                      WOTask task = taskView.GetFocusedRow() as WOTask;
                                      if (task != null)
                                      {
                                          IList<WOTask> tasklist = task.GetParent() as IList<WOTask>;
                                          if (tasklist != null)
                                          {
                                              ResequenceHelper<WOTask>.MoveDown(tasklist, task, 1);
                                              taskView.SortByField("WOTaskSequence", ColumnSortOrder.Ascending);
                                          }
                                      }
                                  };

            // The task items grid allows in-place adds but no edit command. Each cell is read-only
            // unless the WOTaskItem allows that field to be edited.
            taskGrid = new GridWithToolbar("WOTaskItemList");
            taskGrid.AllowAdd = true;
            taskGrid.AllowEdit = false;
            taskGrid.DeleteCommand = "DeleteChildObjectCommand";
            taskGrid.OnAddCommand += GridWithToolBar_InPlaceAdd;
            taskGrid.GridControl.MainGridView.RowCellReadOnly+=(s, e) =>
                                                                   {
                                                                       var item = (s as WxGridView).GetRow(e.RowHandle) as WOTaskItem;
                                                                       if (item != null && !item.AllowFieldEdit(e.Column.FieldName))
                                                                       {
                                                                           e.ReadOnly = true;
                                                                       }
                                                                   };
            taskGrid.GridControl.MainGridView.CustomRowCellEditForEditing+=(s, e)=>
                                                                         {
                                                                             e.RepositoryItem.ReadOnly = (s as WxGridView).IsReadOnly(e.RowHandle, e.Column);
                                                                         };
            ppc.AddControlTabPage(taskGrid, "Task Items");
            // The labor grid's craft code editor is rebuilt each time a cell opens for editing, so
            // the list of choices follows that row's employee.
            taskGrid = new GridWithToolbar("WOLaborList");
            taskGrid.AllowAdd = true;
            taskGrid.DeleteCommand = "DeleteChildObjectCommand";
            taskGrid.OnAddCommand += GridWithToolBar_InPlaceAdd;
            ppc.AddControlTabPage(taskGrid, "Labor");
            // Applies only to the WOLaborCraftCode column, and only while that column is not
            // read-only. The lookup lists the craft codes that appear in EMPLOYEECRAFT for the
            // labor row's employee, sorted by CRAFTCODE. For example, an employee with two crafts
            // sees those two codes.
            taskGrid.GridControl.MainGridView.CustomRowCellEditForEditing +=(s, e) =>
                                                                          {
                                                                              if (string.Equals(e.Column.FieldName, 
                                                                                  "WOLaborCraftCode", StringComparison.OrdinalIgnoreCase) &&
                                                                                  !e.Column.ReadOnly)
                                                                              {
                                                                                  WOLabor labor = (s as WxGridView).GetRow(e.RowHandle) as WOLabor;
                                                                                  if (labor != null)
                                                                                  {
                                                                                      var cmb = ColumnEditHelper.GetTableLookupEditor(typeof(CraftCode), "Craft Code");
                                                                                      cmb.DataSource = ObjectListFactory.GetLookupList(typeof(CraftCode),
                                                                                           "EXISTS (SELECT * FROM EMPLOYEECRAFT WHERE EMPLOYEECRAFT.CRAFTCODE=CRAFTCODE.CRAFTCODE AND EMPLOYEECRAFT.EMPLOYEEID={0})",
                                                                                          "CRAFTCODE",
                                                                                          labor.WOLaborEmployeeID);
                                                                                      e.RepositoryItem = cmb;
                                                                                  }
                                                                              }                                                                                                                                            
                                                                          };
            WorkOrderAdvanced advancedTab = new WorkOrderAdvanced();
            ppc.AddControlTabPage(advancedTab, "Advanced");
            // $1T counts only while the tasks grid is the selected tab, and $1W only while the
            // advanced tab is selected. $2T counts on any tab. The handler returns 1 for these
            // cases and 0 for every other scan.
            ppc.OnQueryBarCode += (s, args) =>
            {
                if ((ppc.GetSelectedPageControl() == tasksGrid && BarCodeParsingManager.IsBarCodeType("$1T"))
                    || BarCodeParsingManager.IsBarCodeType("$2T")
                    || (ppc.GetSelectedPageControl() == advancedTab && BarCodeParsingManager.IsBarCodeType("$1W")))
                {
                    return 1;
                }
                return 0;
            };
            // Passes the selected tab's control, not the event sender, as the first argument, so
            // HandleTaskIDBarCode acts according to which tab is showing.
            ppc.OnBarCode += (s, args) => HandleTaskIDBarCode(ppc.GetSelectedPageControl(), args);
            if (UserTableInfoList.GlobalList.IsUsed(UserTableInfo.context.CRIB))
            {
                ppc.AddControlTabPage(new EmployeeDefaultsCntrl(), "Defaults");
            }
            ppc.AddControlTabPage(new LazyChildrenGridControl("WOStatusHistoryList"), "Status History");
            ppc.AddControlTabPage(new GridWithToolbar("TransactionList"){AllowAdd=false, DeleteCommand = "CancelTransactionCommand"}, "Transactions");
            ppc.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");
            ppc.AddControlTabPage(new WorkOrderLocationHistory(), "Location History");
            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }

            //Check User Permissons To View/Add History
            if (SecurityManager.Global.CurrentUserHasAccessTo("Inventory:Item History"))
            {
                ppc.AddControlTabPage(CreatePOHistoryPageControl("PODetailList"), "PO History");
            }

            // Work orders get a custom parent caption; see GetCustomWOTabText.
            SetCustomWOTabText(ppc);
            
            return ppc;
        }

        static void TabbedControl_SelectedPageChanged(GridWithToolbar g, DevExpress.XtraLayout.LayoutTabPageChangedEventArgs e)
        {
            if (e.Page.Items.Count > 0 && e.Page.Items[0] is LayoutControlItem)
            {
                if (((LayoutControlItem) e.Page.Items[0]).Control == g)
                {
                    g.BeginInvoke(new Action(() =>
                    {
                        g.GridControl.Focus();
                    }));
                }
            }
        }

        /// <summary>
        /// Splits a scan into a bar code type and its data, then acts by type. $1T appends a task
        /// by ID to the work order and focuses the new task row. $2T toggles the completed flag of
        /// the task whose WOTaskNo matches the data. $1W sets the work order's location. Failures
        /// that play a beep are a $1T scan off the task grid, a $1T append that returns no task,
        /// and a $1W scan off the advanced tab. Every path returns 1, and unknown types do nothing.
        /// </summary>
        private static int HandleTaskIDBarCode(object s, BarCodeEventArgs e)
        {
            string data;
            string barCodeType = BarCodeResolver.GetBarCodeID(e.Data, out data);
            switch (barCodeType)
            {
                case "$1T":
                    GridWithToolbar g = s as GridWithToolbar;
                    if (g == null)
                    {
                        SystemSounds.Beep.Play();    // Playing sound - Demonstrating to the end user the current state of ATR
                        return 1;
                    }
                    WO wo = g.CurrentObject as WO;
                    if (wo == null)
                    {
                        return 1;
                    }
                    // AppendTaskID returns null when no task is added for that ID. The beep in the
                    // else branch signals that.
                    WOTask task = wo.AppendTaskID(data);
                    if (task != null)
                    {
                        // The new task is focused only if the grid shows it as a data row. If the
                        // row handle is not a data row, focus stays where it was.
                        int newRow = g.GridControl.MainGridView.FindRowHandleByRowObject(task);
                        if (g.GridControl.MainGridView.IsDataRow(newRow))
                        {
                            g.GridControl.MainGridView.FocusedRowHandle = newRow;
                        }
                    }
                    else
                    {
                        SystemSounds.Beep.Play();    // Playing sound - Demonstrating to the end user the current state of ATR
                    }
                    break;
                case "$2T":
                    GridWithToolbar labelGrid = s as GridWithToolbar;
                    // When the selected tab is a GridWithToolbar, its current object is used. On
                    // other tabs, the work order is found by walking up the control tree to the
                    // PropertyPageControl.
                    WO labelWO = labelGrid != null ? labelGrid.CurrentObject as WO : FindPageWO(s as Control);
                    if (labelWO == null)
                    {
                        return 1;
                    }
                    int taskNo = 0;
                    // Label data must parse as an integer task number. For example, "12" toggles
                    // the task whose WOTaskNo is 12, and "12A" returns without any change.
                    if (!int.TryParse(data, out taskNo))
                    {
                        return 1;
                    }
                    // A number that matches no task changes nothing. A match flips WOTaskComplete,
                    // so scanning the same label twice restores the original state.
                    WOTask labelTask = labelWO.WOTaskList.FirstOrDefault(x => x.WOTaskNo == taskNo);
                    if (labelTask != null)
                    {
                        labelTask.WOTaskComplete = !labelTask.WOTaskComplete;
                    }
                    break;
                case "$1W":
                    WorkOrderAdvanced c1 = s as WorkOrderAdvanced;
                    if(c1 != null)
                    {
                        // The scanned data replaces the shown work order's WOLocationID.
                        c1.CurrentWO.WOLocationID = data;
                    }
                    else
                    {
                        SystemSounds.Beep.Play();    // Playing sound - Demonstrating to the end user the current state of ATR
                    }
                    break;

            }
            return 1;
        }

        /// <summary>
        /// Walks up the Parent chain until it reaches a PropertyPageControl, then returns that
        /// page's current object if it is a WO. It returns null when there is no such ancestor or
        /// the current object is of another type.
        /// </summary>
        private static WO FindPageWO(Control c)
        {
            while (c != null && !(c is PropertyPageControl))
            {
                c = c.Parent;
            }
            return c != null ? ((PropertyPageControl) c).GetCurrentObject() as WO : null;
        }

        /// <summary>
        /// Subscribes GetCustomWOTabText to the page's CustomParentText event.
        /// </summary>
        static void SetCustomWOTabText(PropertyPageControl ppc)
        {
            ppc.CustomParentText += (s, e) =>
            {
                GetCustomWOTabText(e);
            };
        }

        /// <summary>
        /// Formats the caption as the friendly name of WO, then " #", the WONo, " : " and the WOID;
        /// for example, WONo 42 and WOID "P-7" give "&lt;friendly name&gt; #42 : P-7". New work
        /// orders and those with an empty WOID keep the default text.
        /// </summary>
        static void GetCustomWOTabText(DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            WO wo = e.Value as WO;
            if (wo != null && !wo.IsNew && !string.IsNullOrEmpty(wo.WOID))
            {
                e.DisplayText = string.Format("{0} #{1} : {2}", FormattingHelper.GetFriendlyName(typeof(WO)), wo.WONo, wo.WOID);
            }
        }

        public static PropertyPageControl CreateTaskControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.SingleRecordReportName = "TaskDet.Rpt";
            ppc.AddControlTabPage(new TaskInfoControl(), "Task Information");
            ppc.AddControlTabPage(new CustomFieldsPanel(), "Custom Fields");
            ppc.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");

            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }

            return ppc;
        }

        public static PropertyPageControl CreateTaskItemControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new TaskItemControl(), "Task/Item");
            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            
            // A new task item is created under the same task as the one shown, with false passed
            // to TaskItem.Create. When there is no current task item or it has no task, NewObject
            // is left unset.
            ppc.AddingNew += (sender, args) =>
            {
                TaskItem ti = args.CurrentObject as TaskItem;
                if(ti != null && ti.TaskObject != null)
                {
                    args.NewObject = TaskItem.Create(ti.TaskObject, false);
                }

            };
            return ppc;
        }

        public static PropertyPageControl CreateWOLaborControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new PropertyPage.WorkOrderControls.WOLaborControl(), "WO Labor Record");

            // A new labor record is created under the same work order as the one shown, with false
            // passed to WOLabor.Create. When there is no current labor record or it has no work
            // order, NewObject is left unset.
            ppc.AddingNew += (sender, args) =>
                {
                    WOLabor x = args.CurrentObject as WOLabor;
                    if (x != null && x.WOObject != null)
                    {
                        args.NewObject = WOLabor.Create(x.WOObject, false);
                    }
                };

            return ppc;
        }


        #endregion

        #region WOSchedule / WODefinition Control

        public static PropertyPageControl CreateWOScheduleControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.SingleRecordReportName = "WoSched.Rpt";
            ppc.AddControlTabPage(new WOScheduleControl(), "Work Order Schedule");

            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            return ppc;
        }

        public static PropertyPageControl CreateWOTemplateControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();

            ppc.SingleRecordReportName = "WoDef.Rpt";
            ppc.AddControlTabPage(new WOTemplateControl(), "Work Order Template Properties");
            if (UserTableInfoList.GlobalList.IsUsed(UserTableInfo.context.CRIB))
            {
                ppc.AddControlTabPage(new EmployeeDefaultsCntrl(), "Defaults");
            }
            ppc.AddControlTabPage(new LazyChildrenGridControl("WODefScheduleList"), "Schedules");

            ppc.AddControlTabPage(new CustomFieldsPanel(), "Custom Fields");
            ppc.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");

            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            ppc.AddControlTabPage(new WOTemplateAdvancedControl(), "Advanced");
            return ppc;
        }

        #endregion

        #region Service Request Control
        /// <summary>
        /// Builds the service request page. Service requests are WO objects, so captions and new
        /// records are adjusted to read and behave as service requests.
        /// </summary>
        public static PropertyPageControl CreateServiceRequestControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();

            ppc.AddControlTabPage(new NewServiceRequest(), "General");
            ppc.AddControlTabPage(new CustomFieldsPanel(), "Custom Fields");
            // Label text for a WO: new ones read "New Service Request"; saved ones read "Service
            // Request : " followed by the work order's primary description.
            ppc.CustomLabelText += (s, args) =>
                                       {
                                           WO wo = args.Value as WO;
                                           if (wo != null)
                                           {
                                               if (wo.IsNew)
                                               {
                                                   args.DisplayText = "New Service Request";
                                               }
                                               else
                                               {
                                                   args.DisplayText = string.Format("Service Request : {0}", ((IPrimaryDescription) wo).PrimaryDescription);
                                               }
                                           }
                                       };
            // Parent text for a new request reads "New Service Request". Saved ones use the work
            // order caption from GetCustomWOTabText, which leaves the default text if the WOID is
            // empty.
            ppc.CustomParentText += (s, args) =>
                                        {
                                            WO wo = args.Value as WO;
                                            if (wo != null)
                                            {
                                                if (wo.IsNew)
                                                {
                                                    args.DisplayText = "New Service Request";
                                                }
                                                else
                                                {
                                                    GetCustomWOTabText(args);
                                                }
                                            }
                                        };           
            // Every new record on this page is made by WO.CreateNewServiceRequest(true), whatever
            // record is currently shown.
            ppc.AddingNew += (s, args) =>
                             {
                                 args.NewObject = WO.CreateNewServiceRequest(true);
                             };
            return ppc;
        }
        #endregion // service request

        public static PropertyPageControl CreateCraftCodeControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new CraftCodeControl(), "Craft Code Properties");
            return ppc;
        }

        public static PropertyPageControl CreateCustomDateRangeControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new CustomDateRangeControl(), "Custom Date Range Properties");
            return ppc;
        }

        public static PropertyPageControl CreateGaugeCalibrationDetail()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.SingleRecordReportName = "Certific.Rpt";
            ppc.AddControlTabPage(new GaugeCalibrationDetailCntrl(), "Gauge Calibration Detail");
            ppc.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");
            return ppc;
        }

        public static PropertyPageControl CreatePoDetailCntrl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new PoDetailControl(), "Purchase Order Detail");
            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }

            // A new PO line is created on the same PO as the line currently shown. When the
            // current object is not a PODETAIL, NewObject is left unset.
            ppc.AddingNew += (s, args) =>
                                 {
                                     PODETAIL c = args.CurrentObject as PODETAIL;
                                     if (c != null)
                                     {
                                         args.NewObject = PODETAIL.Create(c.PO);
                                     }
                                 };
            return ppc;
        }

        public static PropertyPageControl CreateReportScheduleControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new Controls.Ranger.RangerButtonsControl(), "Report Schedule");
            // Editing is enabled from the insert permission on the shown report schedule object
            // itself, rather than on a type.
            ppc.ApplyingPermissionEvent += (s, args) =>
            {
                args.Enabled = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.HasObjectPermission(args.CurrentObject, PermissionType.Insert);
            };
            return ppc;
        }
        #region EachOrderData Control
        public static PropertyPageControl CreateEachOrderDataControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new EachOrderDataControl(), "EachOrderData Order");
            return ppc;
        }
        #endregion // eachOrderData

        #region LotNumber Control
        public static PropertyPageControl CreateLotNumber()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new LotNumberControl(), "Lot Number");
            ppc.AddControlTabPage(new CustomFieldsPanel(), "Custom Fields");
            ppc.AddControlTabPage(new GridWithToolbar("TransactionList") { AllowAdd = false, DeleteCommand = "CancelTransactionCommand" }, "Transactions");
            ppc.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");
            return ppc;
        }
        #endregion // lotnumber

        #region SiteProfile
        /// <summary>
        /// Builds the site profile page. The bar code mapping grid shows only when mapping is
        /// turned on for the site, and its Move Up and Move Down buttons change the order of
        /// mapping entries.
        /// </summary>
        public static PropertyPageControl CreateSiteProfileControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new SiteProfileControl(), "Site Information");
            ppc.AddControlTabPage(new UserOverrideCntrl(), "User Defined Field Configuration");

            // ATR Options
            ppc.AddControlTabPage(new OptionValueListWithTemplateCntrl(), "ATR Options");

            // Bar Code Mapping
            GridWithToolbar grp = new GridWithToolbar("BarCodeMappingList");
            grp.AllowAdd = true;
            grp.AllowEdit = false;
            grp.DeleteCommand = "DeleteChildObjectCommand";
            grp.GetVisibilityRule += (s, args) =>
            {
                // A null BarCodeMappingOption counts as 0, so the grid shows only when the option
                // is exactly 1.
                args.Visible = ((SiteProfile)args.DataObject).BarCodeMappingOption.GetValueOrDefault(0) == 1;
            };
            grp.OnAddCommand += GridWithToolBar_InPlaceAdd;
            // Moves the selected mapping one place earlier in the site profile's
            // BarCodeMappingList. With no selected BarCodeMapping, nothing happens.
            grp.AddToolBarLargeButtonItem("Move Up", Resources.list_up_32, true).ItemClick += (s, args) =>
            {
                BarCodeMapping item = grp.LazyChildrenGridControl.CurrentListObject as BarCodeMapping;

                if (item != null)
                {
                    ResequenceHelper<BarCodeMapping>.MoveUp(((SiteProfile)grp.CurrentObject).BarCodeMappingList, item, 1);
                }
            };
            grp.AddToolBarLargeButtonItem("Move Down", Resources.list_down_32, false).ItemClick += (s, args) =>
            {
                BarCodeMapping item = grp.LazyChildrenGridControl.CurrentListObject as BarCodeMapping;
                if (item != null)
                {
                    ResequenceHelper<BarCodeMapping>.MoveDown(((SiteProfile)grp.CurrentObject).BarCodeMappingList, item, 1);
                }
            };

            ppc.AddControlTabPage(grp, "Bar Code Mapping");


            return ppc;
        }
        #endregion // siteprofile

        #region SettingsTemplate
        public static PropertyPageControl CreateSettingsTemplateControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new SettingsTemplateCntrl(), "ATR Option Template");
            return ppc;
        }
        #endregion // settingstemplate

        #region Report

        public static PropertyPageControl CreateReportsControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new ReportPropertiesControl(), "Report Properties");
            // The Site Access tab is added only when site filtering is enabled globally. The check
            // happens once, when the page is built.
            if (GlobalSettingsCache.EnableSiteFiltering)
            {
                ppc.AddControlTabPage(new ReportSiteAccessControl(), "Site Access");
            }
            return ppc;
        }
        #endregion Report

        #region ItemSerial Status History
        public static PropertyPageControl CreateSerialStatusHistoryPropertiesControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new ItemSerialStatusHistoryPropertiesControl(), "Serial Status History Properties");
            return ppc;
        }
        #endregion // serialstatushistory

        #region RFID Properties
        public static PropertyPageControl CreateRFIDPropertiesControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new RFIDPropertiesControl(), "RFID Number Properties");
            ppc.AddControlTabPage(new GridWithToolbar("TransactionList"){AllowAdd=false, DeleteCommand = "CancelTransactionCommand"}, "Transactions");
            ppc.AddControlTabPage(new GridWithToolbar("BatchLogList"){AllowAdd=false}, "Batch Log");
            // Here EnableRFIDLastSeenTracking is read as a bool, unlike the integer comparison
            // with 2 on the employee page.
            if (GlobalSettingsCache.Get("Options", "EnableRFIDLastSeenTracking", false))
            {
                ppc.AddControlTabPage(new GridWithToolbar("RFIDLastSeenHistoryList") { AllowAdd = false }, "RFID Last Seen History");
            }
            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            return ppc;
        }
        #endregion

        #region BatchLog
        public static PropertyPageControl CreateBatchControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new BatchLogInfoControl(), "Batch Transaction Properties");

            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            return ppc;
        }
        #endregion

        #region CNS Class
        public static PropertyPageControl CreateCNSClassControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new ClassControl(), "Class Properties");
            
            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            // Labels the page with the record's primary description when it implements
            // IPrimaryDescription. Otherwise the default label is kept.
            ppc.CustomLabelText += (s, args) =>
                                       {
                                           IPrimaryDescription c = args.Value as IPrimaryDescription;
                                           if (c != null)
                                           {
                                               args.DisplayText = c.PrimaryDescription;
                                           }
                                       };
            return ppc;
        }
        #endregion // cns class

        #region CNS Attribute
        public static PropertyPageControl CreateAttributeControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new AttributePropertyControl(), "Attribute Properties");
            
            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            return ppc;
        }
        #endregion // cns attribute

        #region CNS Common Items
        public static PropertyPageControl CreateCommonItemPropertyControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new CommonItemProperty(), "Common Item properties");

            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            return ppc;
        }
        #endregion // cns common items
        #region Camera Control
        public static PropertyPageControl CreateCameraControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new CameraControl(), "Camera Definition");
            ppc.AddControlTabPage(new ViewCameraImagesControl(), "Images");
            return ppc;
        }
        #endregion // Camera Control

        #region Request Control

        /// <summary>
        /// Builds the request page. The status history and remarks grids each get a button that
        /// switches line item detail entries on or off. Printing one record is routed to
        /// PrintRequestCommand with this page and the shown request.
        /// </summary>
        public static PropertyPageControl CreateRequestControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new RequestInfoControl(), "Request Properties");
            GridWithToolbar statusHistory = new GridWithToolbar("RequestStatusHistoryList");
            statusHistory.AllowAdd = false;
            statusHistory.AllowEdit = false;
            statusHistory.AllowDelete = false;
            AddDetailFilterButton(statusHistory);

            ppc.AddControlTabPage(statusHistory, "Status History");

            // The remarks tab is added inside AddRequestRemarksHistoryPage, so the tab order is
            // properties, status history, remarks, then audit.
            GridWithToolbar remarksHistory = AddRequestRemarksHistoryPage(ppc);
            AddDetailFilterButton(remarksHistory);


            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }

            ppc.OnPrintOneRecord += (s, args) =>
            {
                Dispatcher.ExecuteCommand("PrintRequestCommand", ppc, args.DataSource);
            };

            return ppc;
        }

        /// <summary>
        /// Adds a check-style toolbar button that switches between showing only header entries and
        /// showing all entries. The grid starts filtered to rows whose ReqDetNo is null, which are
        /// the entries not tied to a line item. The filter is applied again after the grid sets its
        /// column editors.
        /// </summary>
        private static BarLargeButtonItem AddDetailFilterButton(GridWithToolbar g)
        {
            BarLargeButtonItem button = g.AddToolBarLargeButtonItem("Include details", Resources.group_data_ok_24, true);
            button.Hint = "Include entries for line item details";
            button.ButtonStyle = BarButtonStyle.Check;
            g.GridControl.MainGridView.OnPostSetColumnEdits+=(s,e) =>{
                g.GridControl.MainGridView.ActiveFilterCriteria = new OperandProperty("ReqDetNo").IsNull();
            };
            // Button up puts back the ReqDetNo-is-null filter. Button down clears the filter, so
            // line item entries show as well.
            button.DownChanged += delegate(object s, ItemClickEventArgs e)
            {
                if (!button.Down)
                {
                    g.GridControl.MainGridView.ActiveFilterCriteria = new OperandProperty("ReqDetNo").IsNull();
                }
                else
                {
                    g.GridControl.MainGridView.ActiveFilterCriteria = null;
                }
            };
            return button;
        }

        public static PropertyPageControl CreateRequestDetailControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new RequestDetailControl(), "Request Line Item Properties");
            ppc.AddControlTabPage(new LazyChildrenGridControl("RequestStatusHistoryList"), "Status History");
            AddRequestRemarksHistoryPage(ppc);
            ppc.AddControlTabPage(CreateLinkedFilesPageControl("LinkedFilesList"), "Links");

            if (ContextHelper.IsEnterprise)
            {
                ppc.AddControlTabPage(new AuditCntrl(), "Audit");
            }
            return ppc;
        }

        /// <summary>
        /// Adds the remarks grid to the given page and returns it, so a caller can attach more
        /// toolbar buttons. Rows allow in-place adds, text rows grow to fit, and inactive records
        /// are displayed. Cells are editable only on remarks written by the current user. Private
        /// remarks are hidden as RemarksFilter decides. Add is allowed only while the owning
        /// request accepts remarks.
        /// </summary>
        private static GridWithToolbar AddRequestRemarksHistoryPage(PropertyPageControl ppc)
        {
            GridWithToolbar remarksHistory = new GridWithToolbar("RequestRemarkHistoryList");
            remarksHistory.AllowAdd = true;
            remarksHistory.AllowEdit = false;
            remarksHistory.DeleteCommand = "DeleteRemarkCommand";
            remarksHistory.OnAddCommand += GridWithToolBar_InPlaceAdd;
            remarksHistory.GridControl.MainGridView.OptionsView.RowAutoHeight = true;
            remarksHistory.GridControl.MainGridView.EnableInactiveRecordDisplay(true);
            // Any remark whose ReqRemEmployeeID differs from the current user's ID is read-only.
            // For example, a remark written by employee 5 cannot be edited while employee 8 is
            // signed in.
            remarksHistory.GridControl.MainGridView.RowCellReadOnly += (sender, args) =>
                {
                    RequestRemarkHistory rr = (sender as WxGridView).GetRow(args.RowHandle) as RequestRemarkHistory;
                    if (rr != null)
                    {
                        if (EMPLOYEE.GetCurrentUserId() != rr.ReqRemEmployeeID)
                        {
                            args.ReadOnly = true;
                        }
                    }
                };

            // Passes the editor-opening event to the grid's read-only handling, so cells marked
            // read-only above do not open an editor.
            remarksHistory.GridControl.MainGridView.ShowingEditor += (s, args) =>
                {
                     remarksHistory.GridControl.MainGridView.HandleShowingEditorForReadOnlyCells(s, args);
                };              

            remarksHistory.GridControl.MainGridView.CustomRowFilter += (s, args) => RemarksFilter(remarksHistory.LazyChildrenGridControl, args);
            
            // When the toolbar refreshes its state, Add follows CanAddRemarks on the request. For
            // a line item, it uses the request the line belongs to. For any other current object,
            // AllowAdd is not changed.
            remarksHistory.OnCheckToolbarState += new EventHandler((sender, args) =>
            {
                object o = remarksHistory.CurrentObject;
                if (o is Request)
                {
                    remarksHistory.AllowAdd = ((Request) o).CanAddRemarks;
                }
                else if (o is RequestDetail)
                {
                    remarksHistory.AllowAdd = ((RequestDetail) o).GetRequestObject().CanAddRemarks;
                }
            });
            ppc.AddControlTabPage(remarksHistory, "Remarks");
            return remarksHistory;
        }

        /// <summary>
        /// Hides private, restricted remarks from users who cannot research the request. Setting
        /// Handled makes the grid use this result instead of its own filter. Rows are left to the
        /// grid's normal filter when there is no request or CanResearch is true.
        /// </summary>
        private static void RemarksFilter(LazyChildrenGridControl lgc, RowFilterEventArgs e)
        {
            // check to see if this is limited to Security Group
            Request request = null;
            if (lgc.CurrentObject is Request)
            {
                request = (Request) lgc.CurrentObject;
            }
            else if (lgc.CurrentObject is RequestDetail)
            {
                request = ((RequestDetail) lgc.CurrentObject).GetRequestObject();
            }

            if (request != null && !request.CanResearch)
            {
                // The row is read from the binding source by its list index. A remark whose
                // CanViewIfPrivateRestricted is true stays visible even when research is not
                // allowed.
                RequestRemarkHistory remark = lgc.GridBindingSource[e.ListSourceRow] as RequestRemarkHistory;
                if (remark != null && !remark.CanViewIfPrivateRestricted)
                {
                    e.Visible = false;
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region ItemLimitsGroup
        public static PropertyPageControl CreateItemLimitGrpControl()
         {
             PropertyPageControl ppc = new PropertyPageControl();
             ppc.AddControlTabPage(new ItemLimitGrpControl(), "Item Limit Group Properties");
             ppc.AddControlTabPage(new GrpItemLimitsControl(), "Limits");
             return ppc;
         }
        #endregion

        public static PropertyPageControl CreateXRefControl()
        {
            PropertyPageControl ppc = new PropertyPageControl();
            ppc.AddControlTabPage(new XRefPropertiesControl(), "XREF Item Properties");
            return ppc;
        }

        #endregion

        #region PropertyPageCreatorMapping

        /// <summary>
        /// Hash table of Type objects that can be displayed in a Property Page, mapped to a method that creates the PropertyPageControl for the data
        /// </summary>
        public static Dictionary<Type, PropertyPageControlCreationHandler> PropertyPageCreators
        {
            // Builds the map on first read. The field is assigned before
            // RegisterPropertyPageCreators runs, because that method adds through this same
            // property; the nested reads then return the new dictionary instead of starting a
            // second build.
            get
            {
                if (_PropertyPageCreators == null)
                {
                    _PropertyPageCreators = new Dictionary<Type, PropertyPageControlCreationHandler>();
                    RegisterPropertyPageCreators();
                }

                return _PropertyPageCreators;
            }
        }

        /// <summary>
        /// Clearing the field is the whole reset. The map, including user table entries, is built
        /// again on the next read of PropertyPageCreators.
        /// </summary>
        public static void OnDatabaseReset(string databaseKey)
        {
            _PropertyPageCreators = null;
        }

        /// <summary>
        /// Adds a builder for each fixed record type, then one for each user table marked as a menu
        /// item. Dictionary.Add throws on a duplicate key, so each fixed type can appear only once
        /// in this list.
        /// </summary>
        static void RegisterPropertyPageCreators()
        {
            // alpha order to make it easy to compare against the main menu
            PropertyPageCreators.Add(typeof(Asset), new PropertyPageControlCreationHandler(CreateAssetControl));
            PropertyPageCreators.Add(typeof(AttributeDef), new PropertyPageControlCreationHandler(CreateAttributeControl));
            PropertyPageCreators.Add(typeof(BatchLog), new PropertyPageControlCreationHandler(CreateBatchControl));
            PropertyPageCreators.Add(typeof(CAMERA), new PropertyPageControlCreationHandler(CreateCameraControl));
            PropertyPageCreators.Add(typeof(ClassDef), new PropertyPageControlCreationHandler(CreateCNSClassControl));
            PropertyPageCreators.Add(typeof(CommonItem), new PropertyPageControlCreationHandler(CreateCommonItemPropertyControl));
            PropertyPageCreators.Add(typeof(CraftCode), new PropertyPageControlCreationHandler(CreateCraftCodeControl));
            PropertyPageCreators.Add(typeof(Crib), new PropertyPageControlCreationHandler(CreateCribControl));
            PropertyPageCreators.Add(typeof(CribSpace), new PropertyPageControlCreationHandler(CreateCribSpaceControl));
            PropertyPageCreators.Add(typeof(CustomDateRange), new PropertyPageControlCreationHandler(CreateCustomDateRangeControl));
            PropertyPageCreators.Add(typeof(CycleCountSettings), new PropertyPageControlCreationHandler(CreateCycleCountSettingsControl));
            PropertyPageCreators.Add(typeof(EachOrderData), new PropertyPageControlCreationHandler(CreateEachOrderDataControl));
            PropertyPageCreators.Add(typeof(EMPLOYEE), new PropertyPageControlCreationHandler(CreateEmployeeControl));
            PropertyPageCreators.Add(typeof(GaugeCertify), new PropertyPageControlCreationHandler(CreateGaugeCalibrationDetail));
            PropertyPageCreators.Add(typeof(INVENTRY), new PropertyPageControlCreationHandler(CreateInventryControl));
            PropertyPageCreators.Add(typeof(ItemLimitGrp), new PropertyPageControlCreationHandler(CreateItemLimitGrpControl));
            PropertyPageCreators.Add(typeof(ItemRelationship), new PropertyPageControlCreationHandler(CreateXRefControl));
            PropertyPageCreators.Add(typeof(ItemSerial), new PropertyPageControlCreationHandler(CreateItemSerialControl));
            PropertyPageCreators.Add(typeof(KIT), new PropertyPageControlCreationHandler(CreateKitComponentControl));
            PropertyPageCreators.Add(typeof(LotNumber), new PropertyPageControlCreationHandler(CreateLotNumber));
            PropertyPageCreators.Add(typeof(PendingOrder), new PropertyPageControlCreationHandler(CreatePendingOrderControl));
            PropertyPageCreators.Add(typeof(PO), new PropertyPageControlCreationHandler(CreatePoControl));
            PropertyPageCreators.Add(typeof(PODETAIL), new PropertyPageControlCreationHandler(CreatePoDetailCntrl));
            PropertyPageCreators.Add(typeof(Reports), new PropertyPageControlCreationHandler(CreateReportsControl));
            PropertyPageCreators.Add(typeof(ReportSchedule), new PropertyPageControlCreationHandler(CreateReportScheduleControl));
            PropertyPageCreators.Add(typeof(ReqDetReasonCode), new PropertyPageControlCreationHandler(CreateReqDetReasonCodeControl));
            PropertyPageCreators.Add(typeof(Request), new PropertyPageControlCreationHandler(CreateRequestControl));
            PropertyPageCreators.Add(typeof(RequestDetail), new PropertyPageControlCreationHandler(CreateRequestDetailControl));
            PropertyPageCreators.Add(typeof(Reservation), new PropertyPageControlCreationHandler(CreateReservationControl));
            PropertyPageCreators.Add(typeof(ReservationDetail), new PropertyPageControlCreationHandler(CreateReservationDetailControl));
            PropertyPageCreators.Add(typeof(RFID), new PropertyPageControlCreationHandler(CreateRFIDPropertiesControl));
            PropertyPageCreators.Add(typeof(SerialStatusHistory), new PropertyPageControlCreationHandler(CreateSerialStatusHistoryPropertiesControl));
            PropertyPageCreators.Add(typeof(SettingsTemplate), new PropertyPageControlCreationHandler(CreateSettingsTemplateControl));
            PropertyPageCreators.Add(typeof(SiteProfile), new PropertyPageControlCreationHandler(CreateSiteProfileControl));
            PropertyPageCreators.Add(typeof(StatusReasonCode), new PropertyPageControlCreationHandler(CreateStatusReasonCodeControl));
            PropertyPageCreators.Add(typeof(STATION), new PropertyPageControlCreationHandler(CreateBinControl));
            PropertyPageCreators.Add(typeof(Task), new PropertyPageControlCreationHandler(CreateTaskControl));
            PropertyPageCreators.Add(typeof(TaskItem), new PropertyPageControlCreationHandler(CreateTaskItemControl));
            PropertyPageCreators.Add(typeof(Template), new PropertyPageControlCreationHandler(CreateKitTemplateControl));
            PropertyPageCreators.Add(typeof(TRANS), new PropertyPageControlCreationHandler(CreateTransactionControl));
            PropertyPageCreators.Add(typeof(VENDOR), new PropertyPageControlCreationHandler(CreateSupplierControl));
            PropertyPageCreators.Add(typeof(WO), new PropertyPageControlCreationHandler(CreateWorkOrderControl));
            PropertyPageCreators.Add(typeof(WODef), new PropertyPageControlCreationHandler(CreateWOTemplateControl));
            PropertyPageCreators.Add(typeof(WODefSchedule), new PropertyPageControlCreationHandler(CreateWOScheduleControl));
            PropertyPageCreators.Add(typeof(WOLabor), new PropertyPageControlCreationHandler(CreateWOLaborControl));
            // Add  user tables configured that are actually "menu items".
            foreach (UserTableInfo utt in UserTableInfoList.GlobalList)
            {
                // Only user tables marked as menu items get a property page builder here.
                if (utt.IsMenuItem)
                {
                    
                    Type t = utt.TableObjectType;
                    // A user table whose object type is already mapped, for example by a fixed
                    // entry above, keeps its existing builder instead of making Add throw.
                    if (!PropertyPageCreators.ContainsKey(t))
                    {
                        
                        // The table number is copied into a local declared inside the loop, so
                        // each lambda passes its own table's number to CreateUserTableControl.
                        int tableNumber = utt.TableNumber;
                        PropertyPageCreators.Add(t, new PropertyPageControlCreationHandler(() =>
                                                                                            {
        
                                                                                                return CreateUserTableControl(tableNumber);
                                                                                            }));
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// For the argument passed find the Layout Control Item that contains the passed-in control or component as a child
        /// </summary>
        /// <param name="c">a Layout Control Item that contains the passed-in argument as a child at some level</param>
        /// <returns></returns>
        public static LayoutControlItem FindLayoutControlItemParent(Control c)
        {
            // Climbs the control tree one parent at a time. At each level whose parent is a
            // LayoutControl, it looks for the item holding the current control. If none is found,
            // the search goes on with the parent itself. For example, an editor inside a panel
            // that sits in a LayoutControl returns the item that holds the panel.
            if (c.Parent != null)
            {
                // check to see if our direct parent is a LayoutControl, if so iterate through it and find the LayoutControlItem that contains
                // our control. This is needed b/c the layout tree doesn't stay consistent as the parenting of the controls changes when
                // added/removed from underlying control (i.e. panel, tabbed control, etc)
                if (c.Parent is LayoutControl)
                {
                    LayoutControl layout = c.Parent as LayoutControl;
                    foreach (BaseLayoutItem item in layout.Items)
                    {
                        if (item is LayoutControlItem && ((LayoutControlItem) item).Control == c)
                        {
                            return item as LayoutControlItem;
                        }
                    }
                }
                
                // otherwise, ask our parent
                return FindLayoutControlItemParent(c.Parent);
            }
            // A control with no parent, or a chain that reaches the top without a matching layout
            // item, gives null.
            return null;
        }
    }
}
