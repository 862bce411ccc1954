/*
 * Keeps a process-wide table that maps command names to UICommand objects and fills it once in the
 * static constructor; menus and other callers then run or query commands by name. Each
 * registration configures its command through an object initializer: permission strings, licence,
 * PM and enterprise flags, enabled handlers that inspect the invocation target, and invoke or
 * creation callbacks that adjust the grid or control the command opens. ExecuteCommand looks a
 * name up, may save the active page, checks licensing and invokes the command under a wait cursor.
 * IsEnabled does the same lookup and returns the command's own enabled test, gated by the static
 * Enabled flag. Lookups are case-sensitive; GetDispatcherCommand recovers the registered spelling,
 * and DumpCommands writes a sorted name and description list to a file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Csla.Core;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using CMRestBase;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Options;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.CNSControls;
using ValviVik.CribMaster.UI.Controls.DWControls;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Controls.ReportDesigner;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.CNSControls;
using ValviVik.CribMaster.UI.PropertyPage.CommonControls;
using ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls;
using ValviVik.CribMaster.UI.StartPageItems;
using ValviVik.CribMaster.UI.Test;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Class that manages user interface commands.  In a sense this class is
    /// a service that aids in the separation of concerns between application logic
    /// and user interface elements.  Commands are registered by name and can then be
    /// invoked or queried for their enabled state by that name.
    /// </summary>
    public class Dispatcher
    {
        /// <summary>
        /// Registers a command object in the command table.  The command table is a hash
        /// table that uses the command name as the key and the command object as its
        /// value.  The command table can then be easily searched when a user request
        /// to process a named command.
        /// </summary>
        /// <param name="command">The command to add.</param>
        /// <remarks>
        /// Descriptions should not have any punctuation at the end to blend in with the
        /// help.
        /// </remarks>
        public static void AddCommand(UICommand command)
        {
            // Dictionary.Add uses CommandName as it stands when this call runs, so a name set in
            // an object initializer is the key that gets stored. A name already in the table makes
            // Add throw ArgumentException, and a null name throws ArgumentNullException. Inside
            // the static constructor either exception fails type initialization, so every name
            // registered there has to be distinct.
            CommandTable.Add(command.CommandName, command);
        }

        /// <summary>
        /// Gets the command table.
        /// </summary>
        public static Dictionary<string, UICommand> CommandTable
        {
            get
            {
                // The table is created lazily on first access. The static constructor reaches it
                // only through AddCommand and this getter, which is why the backing field is
                // non-null by the time the other static methods read it directly. No comparer is
                // passed, so keys match with the default case-sensitive string comparison.
                if (_commandTable == null)
                    _commandTable = new Dictionary<string, UICommand>();

                return _commandTable;
            }
        }

        /// <summary>
        /// Gets/Sets the Enabled state of the Dispatcher.
        /// </summary>
        public static bool Enabled
        {
            // Only IsEnabled reads this flag; ExecuteCommand looks commands up and invokes them
            // whatever its value.
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Configures built-in commands.
        /// </summary>
        /// <remarks>
        /// Descriptions should not have any punctuation at the end to blend in with the
        /// help.
        /// </remarks>
        static Dispatcher()
        {
            // Crib/Station menu items
            AddCommand(new ObjectListViewCommand<Crib>("CribObjectList", "Crib Records"));
            // These registrations pair an entity type with a command name and a caption and set
            // nothing else in an initializer. The constructor runs once, on first use of any
            // Dispatcher member, so all of them exist before the first lookup.
            AddCommand(new ObjectListViewCommand<ValviVik.CribMaster.Data.STATION>("CribBinObjectList", "Bin Records"));
            AddCommand(new ObjectListViewCommand<EMPLOYEE>("EmployeeObjectList", "Employee Records"));
            AddCommand(new ObjectListViewCommand<INVENTRY>("ItemObjectList", "Item Records"));
            AddCommand(new ObjectListViewCommand<ItemSerial>("SerialIDObjectList", "Serial ID Records"));
            AddCommand(new ObjectListViewCommand<VENDOR>("SupplierObjectList", "Supplier Records"));

            AddCommand(new ObjectListViewCommand<EventLog>("EventLogObjectList", "Event Log")
                {
                    FormCreated = f =>
                        {
                            // FormCreated runs against the form the list command opens. One plain
                            // text editor is created per form and added to the grid's repository,
                            // so the grid holds it. RowAutoHeight lets rows grow to fit multi-line
                            // log text.
                            RepositoryItemTextEdit memoEdit = new RepositoryItemTextEdit();
                            var grid = f.FindControl<WxGrid>();
                            if (grid != null)
                                grid.MainGridView.OptionsView.RowAutoHeight = true;
                            grid.RepositoryItems.Add(memoEdit);
                            grid.MainGridView.CustomRowCellEditForEditing += (s, args) =>
                                {
                                    // Only the new-item row of the EventLogMessage column gets
                                    // this editor. Existing rows, and the other columns of the new
                                    // row, leave RepositoryItem untouched and keep the editor the
                                    // grid would otherwise pick.
                                    if (args.RowHandle == GridControl.NewItemRowHandle && "EventLogMessage".Equals(args.Column.FieldName))
                                    {
                                        args.RepositoryItem = memoEdit;
                                    }
                                };
                        },
                    Permissions = "Misc:Event Log"
                });

            AddCommand(new Common.TabbedControlWithPermissions("CribGroups", typeof(CribAccessGroupsControl), "Crib Groups"));

            AddCommand(new ObjectListViewCommand<ValviVik.CribMaster.Data.StatusReasonCode>("SerialIDStatusReasonCodeList",
                "Serial ID Status Reason Codes"));
            // Purchasing menu items
            AddCommand(new ObjectListViewCommand<ValviVik.CribMaster.Data.PO>("PoObjectList", "Purchase Orders") { Permissions = "Purchasing:View Purchase Orders,Purchasing:Edit Purchase Orders" });

            AddCommand(new ObjectListViewCommand<ValviVik.CribMaster.Data.PODETAIL>("PODetailObjectList", "Purchase Order Details") { Permissions = "Purchasing:View Purchase Orders,Purchasing:Edit Purchase Orders" });

            AddCommand(new ObjectListViewCommand<Reservation>("ReservationList", "Reservations") { Permissions = "Transaction:Approve Reservations" });

            AddCommand(new ObjectListViewCommand<ReservationDetail>("ReservationDetailList", "Reservation Details") { Permissions = "Transaction:Approve Reservations" });

            AddCommand(new ObjectListViewCommand<BuyerGroup>("BuyerGroupsList", "Buyer Groups") { Permissions = "Employee:Employee Access" });

            AddCommand(new ObjectListViewCommand<SiteProfile>("SiteProfilesList", "Site Profiles") { Permissions = "Crib:Edit Crib,Crib:View Crib,Crib:Edit Site Profile" });

            AddCommand(new ObjectListViewCommand<LotNumber>("LotNumbersList", "Lot Numbers"));

            // The setting is read once, while the static constructor runs, so the entity type
            // behind ItemAccessCodeObjectList stays fixed for the life of the process even if the
            // setting changes later. Both branches register the same name, and exactly one of them
            // runs, so the key stays unique.
            if (Data.Util.GlobalSettingsCache.UseExtendedItemAccessCodes)
                AddCommand(new ObjectListViewCommand<ACCESSCODEEX>("ItemAccessCodeObjectList", "Item Access Codes"));
            else
                AddCommand(new ObjectListViewCommand<ACCESSCODE>("ItemAccessCodeObjectList", "Item Access Codes"));
            AddCommand(new ObjectListViewCommand<RelationshipType>("ItemXRefTypeCodeList", "Relationship Type Codes"));
            AddCommand(new ObjectListViewCommand<CAMERA>("CameraObjectList", "Camera Definitions") { Permissions = "Database Utilities:Camera Definitions" });
            AddCommand(new ObjectListViewCommand<DeviceRouting>("DeviceRoutingObjectList", "Device Routing Table") { Permissions = "Database Utilities:Device Routing Table" });
            AddCommand(new ObjectListViewCommand<RFID>("RFIDObjectList", "RFID Definitions")
                {
                    Permissions = "Database Utilities:RFID Definitions",
                    InvokeHandler = (s, args) =>
                        {
                            // This InvokeHandler opens the split-screen RFID list itself and then
                            // adjusts the grid inside it. The TagType restrictions apply only when
                            // the grid is in server mode; in any other mode the column keeps its
                            // default sort, group and incremental-search options. A form without a
                            // grid, or a grid without a TagType column, is passed over by the null
                            // checks.
                            var f = UIController.OpenSplitScreenEntityForm(args.Command, typeof (RFID), args.Command.Description);
                            var grid = f.FindControl<WxGrid>();
                            if (grid != null && grid.ServerMode)
                            {
                                var colTagType = grid.MainGridView.Columns.ColumnByFieldName("TagType");
                                if (colTagType != null)
                                {
                                    colTagType.OptionsColumn.AllowSort = DefaultBoolean.False;
                                    colTagType.OptionsColumn.AllowGroup = DefaultBoolean.False;
                                    colTagType.OptionsColumn.AllowIncrementalSearch = false;
                                }
                            }
                        }
                });
            AddCommand(new ObjectListViewCommand<CustomDateRange>("CustomDateRangeObjectList", "Custom Date Ranges") { Permissions = "Database Utilities:Report Management" });

            AddCommand(new Common.TabbedControlWithPermissions("DesignNewReport", typeof(ReportDesignerControl), "Design New Report"));
            AddCommand(new ObjectListViewCommand<Reports>("ReportObjectList", "Report Management") { Permissions = "Database Utilities:Report Management" });
            AddCommand(new ObjectListViewCommand<ReportSchedule>("ReportScheduleList", "Report Schedules")
                {
                    Permissions = "Reports:View Scheduled Reports",
                    DataGenerator = delegate { return ReportSchedule.GetEmployeeFilteredReportScheduleList(null); }
                });

            AddCommand(new ObjectListViewCommand<TRANS>("TransactionObjectList", "Transactions") { Permissions = "Transaction:View Transactions" });
            AddCommand(new ObjectListViewCommand<TransReason>("TransactionReasonCodeObjectList", "Transaction Reason Codes") { Permissions = "Transaction:Reverse Issue" });
            AddCommand(new ObjectListViewCommand<PODetailReasonCode>("PODetailReasonCodeObjectList", "PODetail Reason Codes"));
            AddCommand(new ObjectListViewCommand<ItemStatus>("ItemStatusCodeObjectList", "Item Status Codes"));
            AddCommand(new ObjectListViewCommand<ITEMCLASS>("ItemClassObjectList", "Inventory Groups") { Permissions = "Misc:Options" });
            AddCommand(new ObjectListViewCommand<DataDictionary>("DataDictionaryObjectList", "Define Custom Fields")
                {
                    Permissions = "Database Utilities:Custom Fields",
                    InvokeHandler = Common.DisplayCustomFieldsList
                });
            AddCommand(new ObjectListViewCommand<VRFIDSTATUS>("VRFIDStatusObjectList", "RFID Tag Status"));

            // In this run of work-order registrations, every one sets RequiresPM to true except
            // CraftCodeList, which sets it to false explicitly.
            AddCommand(new ObjectListViewCommand<Task>("WorkOrderTaskList", "Tasks")
                {
                    RequiresPM = true
                });

            AddCommand(new ObjectListViewCommand<CraftCode>("CraftCodeList", "Craft Codes")
                {
                    RequiresPM = false
                });

            AddCommand(new ObjectListViewCommand<WODef>("WOTemplateList", "Work Order Templates")
                {
                    RequiresPM = true
                });

            AddCommand(new ObjectListViewCommand<WO>("WorkOrderList", "Work Orders")
                {
                    RequiresPM = true,
                    InvokeHandler = (s, args) =>
                        {
                            // Opens the work-order list and then hooks RowCellReadOnly, which the
                            // grid raises for each cell to ask whether it may be edited. Rows that
                            // are not WO objects, and columns not named in the branches below,
                            // keep whatever ReadOnly value the grid already set.
                            var f = UIController.OpenSplitScreenEntityForm(args.Command, typeof(WO), args.Command.Description);
                            var grid = f.FindControl<WxGrid>();
                            if (grid != null)
                            {
                                grid.MainGridView.RowCellReadOnly += (s2, args2) =>
                                    {
                                        var wo = grid.MainGridView.GetRow(args2.RowHandle) as WO;
                                        if (wo != null)
                                        {
                                            if (args2.Column.FieldName == "WOStatusNo")
                                            {
                                                // A work order with no type number is checked as
                                                // type 0 through GetValueOrDefault. The status
                                                // column can be edited exactly when the user may
                                                // change status for that work-order type.
                                                bool changeStatus = WO.HasStatusChangePermissionForType(wo.WOTypeNo.GetValueOrDefault(0));
                                                args2.ReadOnly = !changeStatus;
                                            }
                                            else if (args2.Column.FieldName == "AssignedToEmployee" ||
                                                     args2.Column.FieldName == "DateAssigned" ||
                                                     args2.Column.FieldName == "DateRequired" ||
                                                     args2.Column.FieldName == "DateCreated" ||
                                                     args2.Column.FieldName == "WOCraftCode")
                                            {
                                                // Assignment and date columns need both the
                                                // type-level status permission and the Work
                                                // Order:Assign access code. Example: a user who may
                                                // change status for the order's type but lacks Work
                                                // Order:Assign sees these five columns read-only,
                                                // while WOStatusNo stays editable.
                                                bool assignWO = WO.HasStatusChangePermissionForType(wo.WOTypeNo.GetValueOrDefault(0)) && SecurityManager.Global.CurrentUserHasAccessTo("Work Order:Assign");
                                                args2.ReadOnly = !assignWO;
                                            }
                                            else if (args2.Column.FieldName == "WOCloseComment" ||
                                                     args2.Column.FieldName == "DateClosed")
                                            {
                                                // The close comment and close date follow the same
                                                // rule, with Work Order:Close in place of Work
                                                // Order:Assign.
                                                bool closeWO = WO.HasStatusChangePermissionForType(wo.WOTypeNo.GetValueOrDefault(0)) && SecurityManager.Global.CurrentUserHasAccessTo("Work Order:Close");
                                                args2.ReadOnly = !closeWO;
                                            }
                                        }
                                    };
                            }
                        }
                });

            AddCommand(new ObjectListViewCommand<WODefSchedule>("WorkOrderScheduleList", "Work Order Schedules")
                {
                    RequiresPM = true
                });

            AddCommand(new ObjectListViewCommand<Asset>("AssetList", "Assets")
                {
                    RequiresPM = true
                });

            AddCommand(new ObjectListViewCommand<ReasonCode>("WOReasonCodeList", "WO Reason Codes")
                {
                    RequiresPM = true
                });

            AddCommand(new ObjectListViewCommand<ActionCode>("ActionCodeList", "Action Codes")
                {
                    RequiresPM = true
                });

            AddCommand(new ObjectListViewCommand<WOLocation>("WorkOrderLocationList", "Work Order Locations")
                {
                    Permissions = "Work Order:Location+Work Order:Edit",
                    RequiresPM = true
                });

            AddCommand(new Common.TabbedControlWithPermissions("RequestListExternal", typeof(ReceiveExternalItemsControl), "Receive External Orders")
                {
                    Permissions = "Purchasing:Receive Inventory"
                });

            AddCommand(new ObjectListViewCommand<Request>("RequestList", "Requests")
                {
                    Permissions = "Purchasing:Request a Purchase,Purchasing:Research Requests,Purchasing:Approve Requests",
                    InvokeHandler = (s, args) =>
                        {
                            var f = UIController.OpenSplitScreenEntityForm(args.Command, typeof(Request), args.Command.Description);
                            var grid = f.FindControl<WxGrid>();
                            if (grid != null)
                            {
                                var employeeId = ValviVik.CribMaster.Data.EMPLOYEE.GetCurrentUserId();

                                // In C#, == binds tighter than |, so the DevExpress operators
                                // build (ReqAssignedToID = id) OR (ReqRequestorID = id). Example:
                                // with current user E1, a request assigned to E1 and one requested
                                // by E1 both appear, while one that involves only other employees
                                // is filtered out.
                                grid.MainGridView.ActiveFilterCriteria =
                                    new OperandProperty("ReqAssignedToID") ==
                                    new OperandValue(employeeId) | new OperandProperty("ReqRequestorID") ==
                                    new OperandValue(employeeId);
                                // Editability is decided per cell. A request the user cannot edit
                                // is read-only in every column. An editable request locks only the
                                // requestor, approver and status columns, and only when the user
                                // lacks research rights.
                                grid.MainGridView.RowCellReadOnly += (s2, args2) =>
                                    {
                                        var req = grid.MainGridView.GetRow(args2.RowHandle) as Request;
                                        if (req != null)
                                        {
                                            if (!req.CanEdit)
                                            {
                                                args2.ReadOnly = true;
                                            }
                                            else if (args2.Column != null && "ReqRequestorID/ReqApproverID/ReqStatusNo"
                                                                                 .Contains(args2.Column.FieldName))
                                            {
                                                if (!req.CanResearch)
                                                {
                                                    args2.ReadOnly = true;
                                                }
                                            }
                                        }
                                    };
                            }
                        }
                });

            AddCommand(new ObjectListViewCommand<Request>("RequestDetailList", "Request Details")
                {
                    Permissions = "Purchasing:Research Requests,Purchasing:Approve Requests",
                    InvokeHandler = (s, args) =>
                        {
                            // The command is registered with the Request type but opens a
                            // split-screen form for RequestDetail, so the rows handled below are
                            // RequestDetail objects.
                            var f = UIController.OpenSplitScreenEntityForm(args.Command, typeof(RequestDetail), args.Command.Description);
                            var grid = f.FindControl<WxGrid>();
                            if (grid != null)
                            {
                                grid.MainGridView.RowCellReadOnly += (s2, e) =>
                                {
                                    // This handler decides from the view's focused column and
                                    // focused row, not from the cell given in the event arguments.
                                    // Receive quantity is read-only when the detail has no order
                                    // type (null counts as 0) or when the user lacks
                                    // Purchasing:Receive Inventory for the request's crib; a
                                    // request with no crib falls back to the current crib. The
                                    // return stops the CanEdit rule at the end from overriding
                                    // this result.
                                    if (string.Equals(grid.MainGridView.FocusedColumn.FieldName, "ReqDetReceiveQty"))
                                    {
                                        var detail = grid.MainGridView.GetRow(grid.MainGridView.FocusedRowHandle) as RequestDetail;
                                        if (detail != null)
                                            e.ReadOnly = detail.ReqDetOrderType.GetValueOrDefault(0) == 0 ||
                                                !SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Receive Inventory", detail.RequestObject.ReqCrib.GetValueOrDefault(ValviVik.CribMaster.Data.Crib.CurrentCribNo));
                                        return;
                                    }

                                    if (string.Equals(grid.MainGridView.FocusedColumn.FieldName, "ReqDetVendorNumber"))
                                    {
                                        // The vendor number column is read-only for every row.
                                        e.ReadOnly = true;
                                        return;
                                    }

                                    // Every other column follows the parent request and can be
                                    // edited only while RequestObject.CanEdit is true.
                                    var requestDetail = grid.MainGridView.GetRow(grid.MainGridView.FocusedRowHandle) as RequestDetail;
                                    if (requestDetail != null)
                                        e.ReadOnly = !requestDetail.RequestObject.CanEdit;
                                };
                            }
                        }
                });

            AddCommand(new ObjectListViewCommand<ReqDetReasonCode>("ReqDetReasonCodeObjectList", "Request Reason Codes"));

            AddCommand(new ObjectListViewCommand<ItemLimitGrp>("ItemLimitGroupList", "Item Limit Groups") { Permissions = "Employee:Employee Access" });

            AddCommand(new Common.TabbedControlWithPermissions("ManageItemLimits", typeof(ManageItemLimitsControl), "Item Limits") { Permissions = "Employee:Employee Access" });

            AddCommand(new UserTableListViewCommand("User1ObjectList", 1));
            AddCommand(new UserTableListViewCommand("User2ObjectList", 2));
            AddCommand(new UserTableListViewCommand("User3ObjectList", 3));
            AddCommand(new UserTableListViewCommand("User4ObjectList", 4));
            AddCommand(new UserTableListViewCommand("User5ObjectList", 5));
            AddCommand(new UserTableListViewCommand("User6ObjectList", 6));
            AddCommand(new ObjectListViewCommand<NetStatDetail>("NetStatDetailList", "ATR Status")
                {
                    DataGenerator = delegate
                        {
                            // Each time the list loads, GetAllCachedCribs(true) is called before
                            // the status list is fetched. The list itself is requested with an
                            // empty string argument.
                            Data.Crib.GetAllCachedCribs(true);
                            return
                            TransactionalObjectEditableRootList<NetStatDetailList, NetStatDetail, NetStatX>.GetList(string.Empty);
                        },
                    InvokeHandler = delegate(object s, UICommand.InvokeEventArgs args) { UIController.OpenSplitScreenEntityForm(args.Command, typeof(NetStatDetail), args.Command.Description); }
                });

            // API session list whose delete button is routed to the DeleteApiSession command
            AddCommand(new ObjectListViewCommand<CMApiSession>("APISessions", "API Sessions")
                {
                    DataGenerator = delegate
                        {
                            // API sessions are read as binary-image rows, filtered by a fixed
                            // image-source-type value in the where clause. The remaining arguments
                            // are an empty string and null.
                            return
                            TransactionalObjectEditableRootList<CMApiSessionDetailList, CMApiSessionDetail, ValviVik.CribMaster.Data.BinaryImage>.GetList(
                                "IMAGESOURCETYPE = 15", string.Empty, null);
                        },
                    InvokeHandler = delegate(object s, UICommand.InvokeEventArgs args)
                        {
                            // The handler opens the form for CMApiSessionDetail and then calls
                            // FormCreated on that form itself, so the delete-button change below
                            // applies to it.
                            var f = UIController.OpenSplitScreenEntityForm(args.Command, typeof(CMApiSessionDetail),
                                                                         args.Command.Description);
                            var ocl = args.Command as ObjectListViewCommand<CMApiSession>;
                            if (ocl.FormCreated != null)
                                ocl.FormCreated(f);
                        },
                    FormCreated = f =>
                        {
                            var gridHost = f.FindControl<WxGridHost>();
                            // The tag must spell the DeleteApiSession registration's name exactly,
                            // because table lookups are case-sensitive.
                            gridHost.GenericDeleteButton.Tag = "DeleteApiSession";
                        },
                    Permissions = "Misc:Security"
                });

            // add a custom DeleteApiSession command that also prompts user
            AddCommand(new UICommand("DeleteApiSession", (s, e) =>
                {
                    // The confirmation text fills {0} and {1} with the session's application id
                    // and device id. Only a Yes answer continues to DeleteObjectRecord, run
                    // through ExecuteCommand with the same sender and target. That name has to be
                    // registered, or ExecuteCommand throws ArgumentException.
                    var apiSession = e.Target as CMApiSessionDetail;
                    var result = WxMessageBox.Show("Delete API Session for application '{0}' on device '{1}'?",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                                     apiSession.AppId, apiSession.DeviceId);
                    if (result == DialogResult.Yes)
                        ExecuteCommand("DeleteObjectRecord", s, e.Target);
                }));

            AddCommand(new ObjectListViewCommand<ValviVik.CribMaster.Data.DW.Employee>("WHEmployeeObjectList", "Employee Records (DW)"));
            AddCommand(new ObjectListViewCommand<ValviVik.CribMaster.Data.DW.INVENTRY>("WHInventryObjectList", "Inventory Item Records (DW)"));
            AddCommand(new ObjectListViewCommand<ValviVik.CribMaster.Data.DW.TRANS>("WHTransObjectList", "Transaction Records (DW)"));

            AddCommand(new ObjectListViewCommand<SiteTransfers>("SiteTransfersObjectList", "Intersite Transfers")
                {
                    Permissions = "Transfers:Inter-Site Transfers",
                    RequiresEnterprise = true,
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e) { e.Enabled = Data.Util.GlobalSettingsCache.IsWarehouseEnabled; }
                });
            AddCommand(new ObjectListViewCommand<ValviVik.CribMaster.Data.DW.VCribItemSummary>("WHCribItemSummaryObjectList", "Item Summary By Crib"));

            AddCommand(new Common.TabbedControlWithPermissions("OffsiteNeedsList", typeof(OffsiteNeedsWithProperties), "Purchase Needs With Offsite Surplus Available")
                {
                    Permissions = "Purchasing:Authorize Requirements;Transfers:Inter-Site Transfers",
                    RequiresEnterprise = true,
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e) { e.Enabled = Data.Util.GlobalSettingsCache.IsWarehouseEnabled; }
                });

            AddCommand(new Common.TabbedControlWithPermissions("IssueItems", typeof(IssueItemControl), "Issue Items")
                {
                    Permissions = "Transaction:Issue Items",
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e) { e.Enabled = ContextHelper.ApplicationAllowsCribTransactions && e.Command.CheckStateAndPermissions(s, e.Target); },
                    OnCommandInvoke = delegate(object s, CancelEventArgs e) { e.Cancel = !ContextHelper.ApplicationAllowsCribTransactions; }
                });

            AddCommand(new Common.TabbedControlHostWithPermissions<SecurityGrpPermissionsControl>("SecurityAccessCodes", typeof(OptionPageControl), "Security Access Codes") { Permissions = "Misc:Security" });

            AddCommand(new Common.TabbedControlWithPermissions("ReturnItems", typeof(ReturnItemsControl), "Return Items")
                {
                    Permissions = "Transaction:Return Items",
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e) { e.Enabled = ContextHelper.ApplicationAllowsCribTransactions && e.Command.CheckStateAndPermissions(s, e.Target); },
                    OnCommandInvoke = delegate(object s, CancelEventArgs e) { e.Cancel = !ContextHelper.ApplicationAllowsCribTransactions; }
                });

            AddCommand(new Common.TabbedControlWithPermissions("DatabaseUpgrade", typeof(DatabaseUpgradeControl), "Database Schema Upgrade") { Permissions = "Misc:Security" });

            AddCommand(new Common.TabbedControlWithPermissions("TransferItems", typeof(TransferItemsControl), "Transfer Items") { Permissions = "Transfers:Transfer Items,Transfers:Create Transfers" });

            AddCommand(new Common.TabbedControlWithPermissions("InterItemTransfer", typeof(InterItemTransferControl), "Transfer to Different Item") { Permissions = "Transfers:Transfer Items,Transfers:Create Transfers" });

            AddCommand(new Common.TabbedControlWithPermissions("CompleteTransfers", typeof(CompleteTransfersControl), "Complete Transfers")
                {
                    Permissions = "Transfers:Transfer Items,Transfers:Complete Transfers",
                    ControlCreated = (c) =>
                        {
                            // ControlCreated reads the Target of the current invocation from
                            // AutoLocalContext. A non-empty string becomes the kit serial id and a
                            // positive int becomes the transfer batch id. Any other target, such
                            // as null, an empty string or 0, leaves both unset. Example:
                            // ExecuteCommand("CompleteTransfers", sender, 42) sets TransferBatchId
                            // to 42.
                            var target = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent().Target;
                            if (target is string && !string.IsNullOrEmpty(target as string))
                                ((CompleteTransfersControl)c).KitSerialId = target as string;
                            else if (target is int && (int)target > 0)
                                ((CompleteTransfersControl)c).TransferBatchId = (int)target;
                        }
                });

            AddCommand(new Common.TabbedControlWithPermissions("AssembleKit", typeof(AssembleKitControl), "Assemble Kit")
                {
                    Permissions = "Kit:Assemble Kit",
                    EnabledHandler = Common.KitAssemblyAllowedForTarget
                });
            AddCommand(new DisassembleKitCommand());

            AddCommand(new Common.TabbedControlWithPermissions("ReceiveItems", typeof(ReceiveItemsControl), "Receive Items and Rework")
                {
                    Permissions = "Purchasing:Receive Inventory,Transaction:Return Items from Rework",
                    ControlCreated = (c) =>
                        {
                            var target = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent().Target;
                            // Only a non-empty string target is passed on, as the PO number. Any
                            // other target opens the control without a PO preset.
                            if (target is string && !string.IsNullOrEmpty(target as string))
                                ((ReceiveItemsControl)c).SetPONumber(target.ToString());
                        }
                });

            // InspectReceipts opens the same ReceiveItemsControl type under a different command
            // name and permission.
            AddCommand(new Common.TabbedControlWithPermissions("InspectReceipts", typeof(ReceiveItemsControl), "Items In Inspection") { Permissions = "Purchasing:Inspect Purchased Items" });

            AddCommand(new Common.TabbedControlWithPermissions("SQLScriptExecution", typeof(SQLScriptControl), "SQL Script Execution")
                {
                    Permissions = "Database Utilities:SQL Script Execution+Misc:Security",
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e) { e.Enabled = Data.Util.GlobalSettingsCache.Get("Options", "DisableSQLScripts", false) == false; }
                });

            AddCommand(new Common.TabbedControlWithPermissions("CheckDatabaseSchema", typeof(SchemaCheckListControl), "Check Database Schema") { Permissions = "Database Utilities:Schema/Cross-Reference Check" });
            AddCommand(new Common.TabbedControlWithPermissions("SettingsAuditHistory", typeof(SettingsAuditHistoryControl), "Settings Audit History")
                {
                    Permissions = "Database Utilities:Protected Options",
                    RequiresEnterprise = true
                });
            AddCommand(new Common.TabbedControlWithPermissions("ExceptionList", typeof(ExceptionListControl), "Exception List") { Permissions = "Misc:View Alerts" });
            AddCommand(new Common.TabbedControlWithPermissions("LicenseStatus", typeof(LicenseStatusControl), "License Status")
                {
                    RequiresLicense = false,
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e) { e.Enabled = LicensingHelper.CheckLicensingPermissions(false); },
                    OnCommandInvoke = delegate(object s, CancelEventArgs e)
                        {
                            if (!LicensingHelper.CheckLicensingPermissions(true))
                            {
                                e.Cancel = true;
                                WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDS_EMPLOYEESDOESNOTHAVEPERMISSIONFORTHISFUNCTION, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    EMPLOYEE.GetCurrentUserId());
                            }
                        }
                });

            AddCommand(new Common.TabbedControlWithPermissions("WoFromSched", typeof(WoFromSchedCntrl), "Create Work Orders From Schedules")
                {
                    Permissions = "Work Order:Add+WO Schedule:Edit",
                    RequiresPM = true
                });

            AddCommand(new Common.TabbedControlWithPermissions("PickItem", typeof(PickItemCntrl), "Pick Item")
                {
                    Permissions = "Transaction:Issue Items",
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e) { e.Enabled = Data.Util.GlobalSettingsCache.Get<bool>("Advanced", "EnablePickItems", false); }
                });

            AddCommand(new Common.TabbedControlWithPermissions("CMServerLog", typeof(CMServerLogControl), "CribMaster Agent Log"));

            // reports
            AddCommand(new Common.ReportTabbedControlWithPermissions("KitReports", typeof(RptKitControl), "Kit Reports") { Permissions = "Reports:Kits" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("AddlReports", typeof(RptAddlReportsControl), "Additional Reports") { Permissions = "Reports:Additional Reports" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("EmployeeReports", typeof(RptEmployeeControl), "Employee Reports") { Permissions = "Reports:Employee Master" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("InventoryReports", typeof(RptInventoryControl), "Inventory Reports") { Permissions = "Reports:Inventory Master" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("SupplierReports", typeof(RptSupplierControl), "Supplier Reports") { Permissions = "Reports:Supplier Master" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("TransactionReports", typeof(RptTransactionControl), "Transaction Reports") { Permissions = "Reports:Transactions" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("BinReports", typeof(RptBinControl), "Bin Reports") { Permissions = "Reports:Bin Master" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("ReceiptReports", typeof(RptReceiptsControl), "Receipt Reports") { Permissions = "Reports:Receiving" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("ReservationReports", typeof(RptReservationsControl), "Reservation Reports") { Permissions = "Reports:Reservation" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("User1Reports", typeof(RptUser1Control), "User1 Reports") { Permissions = "Reports:User1" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("User2Reports", typeof(RptUser2Control), "User2 Reports") { Permissions = "Reports:User2" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("User3Reports", typeof(RptUser3Control), "User3 Reports") { Permissions = "Reports:User3" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("User4Reports", typeof(RptUser4Control), "User4 Reports") { Permissions = "Reports:User4" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("User5Reports", typeof(RptUser5Control), "User5 Reports") { Permissions = "Reports:User5" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("User6Reports", typeof(RptUser6Control), "User6 Reports") { Permissions = "Reports:User6" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("WoReports", typeof(RptWoControl), "Work Order Reports") { Permissions = "Reports:Work Orders" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("TaskReports", typeof(RptTaskControl), "Task Reports") { Permissions = "Reports:Work Order Tasks" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("WoDefReports", typeof(RptWoDefControl), "WO Template Reports") { Permissions = "Reports:Work Order Templates" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("WoScheduleReports", typeof(RptWoScheduleControl), "WO Schedule Reports") { Permissions = "Reports:Work Order Schedules" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("WoTransReports", typeof(RptWoTransControl), "WO Transaction Reports") { Permissions = "Reports:Work Order Transactions" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("LaborReports", typeof(RptLaborControl), "Labor Reports") { Permissions = "Reports:Work Order Labor" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("AssetReports", typeof(RptAssetControl), "Asset Reports") { Permissions = "Reports:Assets" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("PODetailReports", typeof(RptPODetailControl), "PO Detail Reports") { Permissions = "Purchasing:Print Purchase Orders" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("PendingOrderReports", typeof(RptPendingOrderControl), "Pending Order Reports") { Permissions = "Purchasing:Print Purchase Orders" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("SerialReports", typeof(RptSerialControl), "Serialized Item Reports") { Permissions = "Reports:Serialized Items" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("EventLogReports", typeof(RptEventLogControl), "Event Log Reports") { Permissions = "Reports:Event Log" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("TransferReports", typeof(RptTransferControl), "Transfer Reports") { Permissions = "Transfers:Print Transfers" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("LotReports", typeof(RptLotControl), "Lot Reports") { Permissions = "Reports:Lot Numbers" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("ExpirationReports", typeof(RptExpirationControl), "Expiration Reports") { Permissions = "Reports:Price Expiration" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("BinLabelReports", typeof(RptBinLabelControl), "Bin Label Reports") { Permissions = "Reports:Bin Labels" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("SerialLabelReports", typeof(RptSerialLabelControl), "Serial Label Reports") { Permissions = "Reports:Serialized Items" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("EmployeeCardReports", typeof(RptEmployeeCardControl), "Employee Card Reports") { Permissions = "Reports:Employee Master" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("RequestDetailReports", typeof(RptRequestDetailControl), "Request Detail Reports") { Permissions = "Purchasing:Print Purchase Orders" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("RFIDLabelReports", typeof(RptRFIDLabelControl), "RFID Label Reports") { Permissions = "Misc:RFID Assignments" });
            AddCommand(new PrintRFIDLabelCommand());
            AddCommand(new Common.ReportTabbedControlWithPermissions("CycleCountReports", typeof(RptCycleCountControl), "Cycle Count Reports")
                {
                    Permissions = "Cycle Counting:Schedule Bins,Cycle Counting:Count Bins",
                    ConfigureReportControl = (c, args, rangerBO) =>
                        {
                            // When the command is invoked on a Crib, the report range is preset to
                            // that crib: Sequence1 selects the STATION.Crib field and From takes
                            // the crib's ToString() value. Any other target leaves the range
                            // object as the report control set it.
                            if (args.Target is ValviVik.CribMaster.Data.Crib)
                            {
                                rangerBO.Sequence1 = "STATION.Crib";
                                rangerBO.From = args.Target.ToString();
                            }
                        }
                });
            AddCommand(new Common.ReportTabbedControlWithPermissions("AnalyzerReports", typeof(RptAnalyzerControl), "Analyzer Reports") { Permissions = "Reports:Analyzer" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("CheckedOutReports", typeof(RptCheckoutControl), "Items Checked Out Reports") { Permissions = "Reports:Items Checked Out" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("ReworkReports", typeof(RptReworkControl), "Items In Rework Reports") { Permissions = "Reports:Items in Rework" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("POReports", typeof(RptPOControl), "Purchase Order Reports") { Permissions = "Purchasing:Print Purchase Orders" });
            AddCommand(new Common.ReportTabbedControlWithPermissions("RedFlagReports", typeof(RptRedFlagControl), "Red Flag Reports") { Permissions = "Reports:Red Flag" });

            AddCommand(new Common.ReportTabbedControlWithPermissions("CommonNumberReports", typeof(RptCommonNumberControl), "Common Number Reports") { Permissions = "Reports:Common Numbering System" });

            // These commands are parameter driven
            AddCommand(new PropertyPageViewCommand());
            AddCommand(new PropertyPageViewByKeyCommand());
            AddCommand(new ChildListPropertyPageViewByKeyCommand());
            AddCommand(new DeleteObjectCommand());
            AddCommand(new DeleteChildObjectCommand());

            AddCommand(new NewObjectCommand<INVENTRY>
            {
                InvokeHandler = delegate(object sender, UICommand.InvokeEventArgs args)
                {
                    // The new item is created first and then shown in a property-page form. When
                    // CNS is enabled and LinkItemNumberOption is positive (the default 0 skips
                    // this), the page holding the CommonItemProperty control is selected. If the
                    // form's first control is not a property page, or that control is not found,
                    // the form opens on its default page.
                    Object newObj = INVENTRY.Create();
                    Form f = UIController.OpenPropertyPageInForm(newObj.GetType(), newObj);
                    // select Alternate Item Numbers if CNS items are being linked
                    if (ContextHelper.IsCNSEnabled &&
                        Data.Util.GlobalSettingsCache.Get("CNS", "LinkItemNumberOption", 0) > 0)
                    {
                        PropertyPageControl ctl = f.Controls[0] as PropertyPageControl;
                        if (ctl != null)
                        {
                            Control ctlItem = ctl.Find(typeof(CommonItemProperty));
                            if (ctlItem != null)
                            {
                                ctl.SelectPageWithControl(ctlItem);
                            }
                        }
                    }
                }
            });

            AddCommand(new NewObjectCommand<STATION>());

            AddCommand(new NewObjectCommand<Crib>());
            AddCommand(new NewObjectCommand<PO>());
            AddCommand(new NewObjectCommand<WO>
            {
                InvokeHandler = delegate(object sender, UICommand.InvokeEventArgs args)
                {
                    // The service-request factory is called with false here and with true by
                    // NewServiceRequest. When the DefaultWOtype option is 0, which is also its
                    // default, the type is preset from the LastWOType local setting cast to byte.
                    // Example: LastWOType 3 gives WOTypeNo 3. With a nonzero DefaultWOtype, the
                    // type is left as the factory set it.
                    WO objWO = WO.CreateNewServiceRequest(false);

                    if (Data.Util.GlobalSettingsCache.Get("Options", "DefaultWOtype", 0) == 0)
                    {
                        objWO.WOTypeNo = (byte)Data.Util.LocalSettingsCache.Get("Settings", "LastWOType", 0);
                    }
                    UIController.OpenPropertyPageInForm(objWO.GetType(), objWO);
                }
            });
            AddCommand(new NewObjectCommand<WODef>());
            AddCommand(new NewObjectCommand<WODefSchedule>());
            AddCommand(new NewObjectCommand<ItemSerial>());
            AddCommand(new NewObjectCommand<EMPLOYEE>());
            AddCommand(new NewObjectCommand<CAMERA>());
            AddCommand(new NewObjectCommand<VENDOR>());
            AddCommand(new NewObjectCommand<Asset>());
            AddCommand(new NewObjectCommand<Task>());
            AddCommand(new NewObjectCommand<Request>());
            AddCommand(new NewObjectCommand<ReqDetReasonCode>());
            AddCommand(new NewObjectCommand<Reservation>());
            AddCommand(new NewObjectCommand<TRANS>());
            AddCommand(new NewObjectCommand<User1>());
            AddCommand(new NewObjectCommand<User2>());
            AddCommand(new NewObjectCommand<User3>());
            AddCommand(new NewObjectCommand<User4>());
            AddCommand(new NewObjectCommand<User5>());
            AddCommand(new NewObjectCommand<User6>());
            AddCommand(new NewObjectCommand<GaugeCertify>());
            AddCommand(new NewObjectCommand<CribSpace>());
            AddCommand(new NewObjectCommand<RunUnitsHistory>());
            AddCommand(new NewObjectCommand<Reports>());
            AddCommand(new NewObjectCommand<SiteProfile>());
            AddCommand(new NewObjectCommand<StatusReasonCode>());
            AddCommand(new NewObjectCommand<Template>());
            AddCommand(new NewObjectCommand<LotNumber>());
            AddCommand(new NewObjectCommand<WOLabor>());
            AddCommand(new NewObjectCommand<WOTask>());
            AddCommand(new NewObjectCommand<WOTaskItem>());
            AddCommand(new NewObjectCommand<RFID>());
            AddCommand(new NewObjectCommand<ClassDef>());
            AddCommand(new NewObjectCommand<CommonItem>());
            AddCommand(new NewObjectCommand<CraftCode>());
            AddCommand(new NewObjectCommand<CustomDateRange>());
            AddCommand(new NewObjectCommand<SettingsTemplate>());
            AddCommand(new NewObjectCommand<ItemLimitGrp>());
            AddCommand(new BinToReworkCommand { Permissions = "Transaction:Rework Items" });
            AddCommand(new PendingToBinCommand { Permissions = "Transaction:Rework Items" });
            AddCommand(new StartPageCommand());
            AddCommand(new SystemStatusEditCommand { Permissions = "Database Utilities:Protected Options" });


            AddCommand(new NotImplementedCommand());
            // Exit is registered with RequiresLoggedInUser turned off.
            AddCommand(new Common.ApplicationExitCommand
                { RequiresLoggedInUser = false } );
            // DataSourceChange needs neither a logged-in user nor a license, so ExecuteCommand
            // skips its license check. It is disabled while the global LockDataSource setting is
            // true.
            AddCommand(new UICommand("DataSourceChange", Common.DisplayDataSourceForm)
                {
                    RequiresLoggedInUser = false,
                    RequiresLicense = false,
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e) { e.Enabled = !GlobalSettingsCache.LockDataSource; }
                });
            AddCommand(new Common.TabbedControlWithPermissions("UserTableConfiguration", typeof(UserTableInfoControl), "User Table Configuration") { Permissions = "Misc:Options" });
            AddCommand(new Common.TabbedControlWithPermissions("ReferentialIntegrityRules", typeof(ReferentialIntegrityListControl), "Referential Integrity List")
                {
                    Permissions = "Database Utilities:Protected Options"
                });
            AddCommand(new Common.OptionTreeCommand("ConfigurationOptions", OptionManager.CategoryType.GeneralSetting, "Configuration Options")
                {
                    Permissions = "Misc:Options",
                    ControlCreated = c =>
                        {
                            // add custom editors for appropriate fields
                            c.GetCustomRepositoryItem += (s, args) =>
                                {
                                    // remap fields with known CribNumber label to CribMember
                                    if (args.Parameter.NodeData.LabelResourceID == "IDS_CRIBNUMBER")
                                        args.RequestedObject = ColumnEditHelper.GetPopupGridEdit("CRIB", "CribMember");
                                    else if (args.Parameter.NodeData.KeyName == "ReasonCode_RETN_Def" ||
                                        args.Parameter.NodeData.KeyName == "ReasonCode_ADJUST_Def" ||
                                        args.Parameter.NodeData.KeyName == "ReasonCode_COUNT_Def" ||
                                        args.Parameter.NodeData.KeyName == "ReasonCode_SCRAP_Def" ||
                                        args.Parameter.NodeData.KeyName == "ReasonCode_TransferAdjust_Def")
                                    {
                                        // The five default-reason-code options get a popup grid
                                        // over TransReason codes. The popup's minimum size becomes
                                        // width 0 and half the original height; example: a minimum
                                        // height of 300 becomes 150. The branches are tested in
                                        // order, the first match sets RequestedObject, and a field
                                        // that matches none leaves RequestedObject untouched.
                                        var popupContainer = ColumnEditHelper.GetPopupGridEdit("TransReason", "TransReasonCode");
                                        popupContainer.PopupFormMinSize = new Size(0, popupContainer.PopupFormMinSize.Height / 2);
                                        args.RequestedObject = popupContainer;
                                    }
                                    else if (args.Parameter.NodeData.LabelResourceID == "IDS_MVPASSWORD")
                                        args.RequestedObject = new RepositoryItemTextEdit { PasswordChar = '*' };
                                    else if (args.Parameter.NodeData.LabelResourceID == "IDS_OPTIONS_CMSERVEREMPLOYEE")
                                        args.RequestedObject = ColumnEditHelper.GetPopupGridEdit("EMPLOYEE", "Id");
                                    else if (args.Parameter.NodeData.KeyName == "StatusReasonCode_InCal")
                                    {
                                        var popupContainer = ColumnEditHelper.GetPopupGridEdit("StatusReasonCode", "StatusReasonCodeMember");
                                        // For StatusReasonCode_InCal, the popup grid is bound to a
                                        // read-only list of status reason codes that have an
                                        // extension row with a fixed serial status number, passed
                                        // in as the {0} parameter. The direct cast relies on
                                        // GetPopupGridEdit returning a popup whose control is a
                                        // PopupGrid; any other control type throws
                                        // InvalidCastException.
                                        var statusReasonCodeList =
                                            WORMapperBusinessBase<ValviVik.CribMaster.Data.StatusReasonCode>.GetReadOnlyList("EXISTS (SELECT * FROM STATUSREASONCODEEXT WHERE STATUSREASONCODE.STATUSREASONCODE = STATUSREASONCODEEXT.STATUSREASONCODE AND SERIALSTATUSNO={0})", "STATUSREASONCODE", 7);
                                        ((PopupGrid)popupContainer.PopupControl).Grid.DataSource = statusReasonCodeList;

                                        popupContainer.PopupFormMinSize = new Size(0, popupContainer.PopupFormMinSize.Height / 2);
                                        args.RequestedObject = popupContainer;
                                    }
                                };
                        }
                });

            AddCommand(new Common.OptionTreeCommand("OrderingOptions", OptionManager.CategoryType.Ordering, "Ordering Options")
                {
                    Permissions = "Misc:Options",
                    ControlCreated = c =>
                        {
                            // add custom editors for appropriate fields
                            c.GetCustomRepositoryItem += (s, args) =>
                                {
                                    // Both FTP password options get a fresh masked text editor on
                                    // each request. The purchase-request filter gets a memo
                                    // editor, and the special contract item number gets a popup
                                    // over INVENTRY item numbers.
                                    if (args.Parameter.NodeData.KeyName == "OUTFTPPassword" || args.Parameter.NodeData.KeyName == "INFTPPassword")
                                    {
                                        var repoItemTextEdit = new RepositoryItemTextEdit();
                                        repoItemTextEdit.PasswordChar = '*';
                                        args.RequestedObject = repoItemTextEdit;
                                    }
                                    else if (args.Parameter.NodeData.LabelResourceID == "IDS_OPTIONS_PURCHASEREQUESTS_FILTER")
                                    {
                                        args.RequestedObject = ColumnEditHelper.GetMemoEditRepositoryItem();
                                    }
                                    else if (args.Parameter.NodeData.LabelResourceID == "IDS_OPTION_SPECIALCONTRACTITEMNUMBER")
                                        args.RequestedObject = ColumnEditHelper.GetPopupGridEdit("INVENTRY", "ItemNumber");
                                };
                        }
                });

            AddCommand(new Common.OptionTreeCommand("PMOptions", OptionManager.CategoryType.PM, "P.M. Options") { Permissions = "Misc:Options" });
            AddCommand(new Common.OptionTreeCommand("CNSOptions", OptionManager.CategoryType.CNS, "Common Numbering Options") { Permissions = "Common Numbering System:Configure Options" });
            AddCommand(new Common.OptionTreeCommand("PerformanceOptions", OptionManager.CategoryType.Performance, "Performance Options") { Permissions = "Misc:Options" });
            AddCommand(new Common.TabbedControlHostWithPermissions<UserTableInfoControl>("UserDefinedFieldOptions", typeof(OptionPageControl), "User Defined Fields") { Permissions = "Misc:Options" });
            AddCommand(new Common.TabbedControlHostWithPermissions<TransportClientConfigControl>("MailConfigurationOptions", typeof(OptionPageControl), "Mail/Transport Configuration") { Permissions = "Misc:Options" });
            AddCommand(new Common.TabbedControlWithPermissions("BarCodeMappingOptions", typeof(BarCodeMappingListControl), "Bar Code Mapping") { Permissions = "Misc:Options" });
            // Registers a property-page view for SiteProfile with the string key DEFAULT.
            AddCommand(new PropertyPageViewCommand<ValviVik.CribMaster.Data.SiteProfile, string>("DefaultSiteProfile", "DEFAULT"));

            AddCommand(new Common.TabbedControlHostWithPermissions<TableAuditingOptionsControl>("TableAuditingOptions", typeof(OptionPageControl), "Table Auditing Options")
                {
                    Permissions = "Database Utilities:Table Auditing Options",
                    RequiresEnterprise = true
                });

            AddCommand(new Common.OptionTreeCommand("LocalOptions", OptionManager.CategoryType.LocalOption, "Local Options")
                {
                    Permissions = "Misc:Local Options",
                    ControlCreated = c =>
                        {
                            // add custom editors for appropriate fields
                            c.GetCustomRepositoryItem += (s, args) =>
                                {
                                    // remap fields with known CribNumber label to CribMember
                                    if (args.Parameter.NodeData.LabelResourceID == "IDS_CRIBNUMBER")
                                        args.RequestedObject = ColumnEditHelper.GetPopupGridEdit("CRIB", "CribMember");
                                };
                        }
                });

            // Sign-on and sign-off clear RequiresLicense, so ExecuteCommand runs them without a
            // license check. ChangeUser and ChangePassword keep the flag's default.
            AddCommand(new SignOnNewCommand
                { RequiresLicense = false } );
            AddCommand(new ChangeUserCommand());
            AddCommand(new SignOffCommand
                { RequiresLicense = false } );
            AddCommand(new ChangePasswordCommand());
            AddCommand(new Common.TabbedControlWithPermissions("StockSatelliteBins", typeof(StockSatelliteBins), "Satellite Stocking") { Permissions = "Transfers:Stock Satelite" });
            AddCommand(new SendFaxEmailCommand());
            AddCommand(new ShowCatalogPageCommand());
            AddCommand(new ShowItemLocationCommand());
            AddCommand(new ExamineItemCommand());
            AddCommand(new SystemStatusCommand());
            AddCommand(new ExplorerNodeCommand("ExplorerNodeCommand"));

            AddCommand(new Common.TabbedControlWithPermissions("ReviewOrdering", typeof(ReviewItemsToOrderControl), "Review Items to Order")
                {
                    Permissions = "Purchasing:Review Requirements",
                    OnCommandInvoke = (sender, e) => { e.Cancel = !LicensingHelper.CheckSiteCount(true) || !LicensingHelper.CheckBinLimit(true); }
                });

            AddCommand(new ImportCommand());
            AddCommand(new InspectKitCommand());
            AddCommand(new BinQuantityChangeCommand());
            AddCommand(new UICommand("EncryptPasswords", Common.DisplayForm<EncryptPasswordsForm>) { Permissions = "Database Utilities:Password Encryption" });
            AddCommand(new UICommand("RebuildWOReservations", Common.DisplayForm<RebuildWOReservationsForm>) { Permissions = "Database Utilities:Password Encryption" });
            AddCommand(new CancelTransactionCommand());
            AddCommand(
                new Common.TabbedControlHostWithPermissions<CancelTransactionControl>(
                    "ReturnPartOfTransaction", typeof(OptionPageControl), "Return Transaction Items")
                {
                    Permissions = "Transaction:Issue Items",
                    EnabledHandler = (s, d) =>
                        {
                            // The command is enabled only for TRANS targets that allow
                            // cancellation and are either issues or have a quantity of 1. Example:
                            // a cancellable 5-unit transaction of another type is disabled, while
                            // the same transaction with quantity 1 is enabled. Any other target
                            // disables it.
                            if (d.Target is ValviVik.CribMaster.Data.TRANS)
                            {
                                ValviVik.CribMaster.Data.TRANS trans = (ValviVik.CribMaster.Data.TRANS)d.Target;
                                d.Enabled = trans.IsCancelAllowed() && (trans.TypeDescription == "ISSUE" || trans.Quantity == 1);
                            }
                            else d.Enabled = false;
                        },
                    GetTag = args => "ReturnTrans:" + args.Target.ToString()
                });
            AddCommand(new ChangeTransactionLotNumber());
            AddCommand(new Common.TabbedControlWithPermissions("AuthorizePurchasing", typeof(AuthorizePurchasing), "Items To Order")
                {
                    Permissions = "Purchasing:Authorize Requirements",
                    OnCommandInvoke = (sender, e) => { e.Cancel = (!LicensingHelper.CheckSiteCount(true)) || !(LicensingHelper.CheckBinLimit(true)); }
                });
            // Three purchasing commands share the AuthorizePurchasing control type. Each replaces
            // invocation with CustomPurchaseScreen and they differ only in the PurchaseActionType
            // passed.
            AddCommand(new Common.TabbedControlWithPermissions("ReturnPurchaseItems", typeof(AuthorizePurchasing), "Return Purchased Items")
                {
                    Permissions = "Purchasing:Return Purchased Items",
                    InvokeHandler = (sender, arg) => Common.CustomPurchaseScreen(sender, arg, PurchaseActionType.ReturnSupplier)
                });
            AddCommand(new Common.TabbedControlWithPermissions("RequestAPurchase", typeof(AuthorizePurchasing), "Request Items To Be Purchased")
                {
                    Permissions = "Purchasing:Request a Purchase",
                    InvokeHandler = (sender, arg) => Common.CustomPurchaseScreen(sender, arg, PurchaseActionType.Request)
                });
            AddCommand(new Common.TabbedControlWithPermissions("PendingReworkToSupplier", typeof(AuthorizePurchasing), "Items To Rework")
                {
                    Permissions = "Transaction:Rework Items",
                    InvokeHandler = (sender, arg) => Common.CustomPurchaseScreen(sender, arg, PurchaseActionType.ReworkSupplier)
                });
            // The three gauge calibration commands share GaugeCalSelectionControl and differ only
            // in the GaugeItemActionType handed to CustomGaugeItemSelectScreen.
            AddCommand(new Common.TabbedControlWithPermissions("SendGaugeToCal", typeof(GaugeCalSelectionControl), "Select Gauges For Calibration")
                {
                    Permissions = "Transaction:Certify Gauges,Serial ID Status:Change to In Calibration",
                    InvokeHandler = (sender, arg) => Common.CustomGaugeItemSelectScreen(sender, arg, SerialItemManager.GaugeItemActionType.SentToCAL)
                });
            AddCommand(new Common.TabbedControlWithPermissions("SendKitGaugeToCal", typeof(GaugeCalSelectionControl), "Select Overdue Gauges in Assembly To Calibration")
                {
                    Permissions = "Transaction:Certify Gauges,Serial ID Status:Change to In Calibration",
                    InvokeHandler = (sender, arg) => Common.CustomGaugeItemSelectScreen(sender, arg, SerialItemManager.GaugeItemActionType.KitAssemblySentToCAL)
                });
            AddCommand(new Common.TabbedControlWithPermissions("ReturnGaugeFromCal", typeof(GaugeCalSelectionControl), "Return Gauges From Calibration")
                {
                    Permissions = "Transaction:Certify Gauges,Serial ID Status:Change to Checked In",
                    InvokeHandler = (sender, arg) => Common.CustomGaugeItemSelectScreen(sender, arg, SerialItemManager.GaugeItemActionType.ReturnFromCAL)
                });
            // CreateReworkBin is passed both to the constructor and as InvokeHandler, and both
            // point at the same method.
            AddCommand(new UICommand("CreateReworkBin", Common.CreateReworkBin)
                {
                    Permissions = "Crib/Bin:Add Crib/Bin",
                    InvokeHandler = (sender, arg) => Common.CreateReworkBin(sender, arg)
                });
            AddCommand(new UICommand("CreateLikeReservation", Common.CreateLikeReservation)
                {
                    Permissions = "Transaction:Approve Reservations",
                    EnabledHandler = (sender, arg) => { arg.Enabled = arg.Target is Reservation && !((Reservation)arg.Target).IsReservationType(Reservation.ReservationTypes.CustomerReservation); }
                });
            AddCommand(new UICommand("CreateLikeWorkOrder", Common.CreateLikeWorkOrder)
                {
                    Permissions = "Work Order:Add",
                    EnabledHandler = (sender, arg) => { arg.Enabled = arg.Target is WO; }
                });
            AddCommand(new UICommand("CreateLikeRequest", Common.CreateLikeRequest)
                {
                    EnabledHandler = delegate(object sender, UICommand.EnableEventArgs e)
                        {
                            var result = false;
                            var r = e.Target as Request;
                            if (r != null)
                            {
                                // Enabled when the user may research the request or is its
                                // requestor; string.Equals compares the ids ordinally and
                                // case-sensitively. A null or non-Request target leaves result
                                // false.
                                if (r.CanResearch || string.Equals(r.ReqRequestorID, ValviVik.CribMaster.Data.EMPLOYEE.GetCurrentUserId()))
                                    result = true;
                            }
                            e.Enabled = result;
                        }
                });
            AddCommand(new UICommand("LogLabor", Common.LogLabor)
                {
                    Description = "Log Labor", // Log Labor only
                    Permissions = "Work Order:Labor", // permissions necessary to enable menu command
                    EnabledHandler = (sender, e) => { e.Enabled = e.Target is WO; }, // any kind of WO
                });

            AddCommand(new UICommand("WOPurchaseRequest", Common.RequestWOPurchase)
                {
                    Description = "Purchase Request", // WO Purchase Request only
                    Permissions = "Purchasing:Authorize Requirements",
                    EnabledHandler = (sender, e) => { e.Enabled = e.Target is WO; }, // any kind of WO
                });

            AddCommand(new UICommand("WOAssignments", Common.DisplayWOAssignments)
                {
                    Description = "Work Order Assignments", // Work Order Assignments only
                    Permissions = "Work Order:View", // permissions necessary to enable menu command
                });

            AddCommand(new HelpCommand());
            AddCommand(new ImportBatchFileCommand());
            AddCommand(new Common.TabbedControlWithPermissions("BatchTransactionList", typeof(BatchTransactionsControl), "Batch Transactions") { Permissions = "Transaction:Batch Transactions" });
            AddCommand(new CertifyGaugeCommand());
            AddCommand(new PrintKitStatusCommand());
            AddCommand(new PrintKitComponentLabelsCommand());
            AddCommand(new PrintPOLabelsCommand());
            AddCommand(new ReprintIssueReturnLabelsCommand());

            AddCommand(new PreviewWOCommand());
            AddCommand(new PrintWOCommand());
            AddCommand(new PrintKitSetupReportCommand());

            AddCommand(new PreviewPOCommand());
            AddCommand(new PrintPOCommand());
            AddCommand(new SendPOCommand());
            AddCommand(new PrintOneBinLabelCommand());
            AddCommand(new PrintCheckedOutItemReportCommand());
            AddCommand(new PrintOneSerialIdLabelCommand());
            AddCommand(new PrintCreatedPOsCommand());
            AddCommand(new PrintApprovedPOsCommand());
            AddCommand(new PrintReplenishmentReportCommand());
            AddCommand(new PrintTransferLabelCommand());
            AddCommand(new PrintTransferSheetCommand());
            AddCommand(new PrintTransferGroupListCommand());
            AddCommand(new PrintReservationCommand());
            AddCommand(new PrintWOLocationLabelCommand());
            AddCommand(new PrintRequestCommand());
            AddCommand(new BinSchedulerCommand());
            AddCommand(new RecalculateAllBins());
            AddCommand(new CancelBinRecalculation());
            AddCommand(new RecalculateAllGaugeDatesCommand());
            AddCommand(new ItemSerialStatusChangeCommand());
            AddCommand(new CreateSerialIdRecordsCommand());
            AddCommand(new GaugeCertificationCommand());
            AddCommand(new Common.TabbedControlWithPermissions("ATRRFIDTransactionTester", typeof(RFIDTransactionSetControl), "ATR RFID Transaction Tester"));
            AddCommand(new Common.TabbedControlWithPermissions("AutoRIDTransactionTester", typeof(AutoRFIDTester), "Auto RFID Transaction Tester"));
            AddCommand(new CrossReferenceCheckCommand());
            AddCommand(new Common.TabbedControlWithPermissions("CycleCountingCommand", typeof(CycleCountingControl), "Cycle Counting") { Permissions = "Cycle Counting:Schedule Bins,Cycle Counting:Count Bins" });
            AddCommand(new SerialItemCountCommand());
            AddCommand(new DeleteCustomFieldCommand());
            AddCommand(new CribBinListCommand());
            AddCommand(new NewStationFromCribCommand());
            AddCommand(new Common.TabbedControlWithPermissions("SystemStatusDisplay", typeof(RedLightGreenLightControl), "System Status"));
            AddCommand(new Common.TabbedControlWithPermissions("RFIDDeviceStatusDisplay", typeof(RedLightGreenLightControl), "RFID Device Status")
                {
                    ControlCreated = c => { ((RedLightGreenLightControl)c).OnGetStatusList += (s, args) => { args.StatusObjectList = SystemStatusObjectList.GetRFIDDeviceStatusList(args.Crib); }; }
                });
            AddCommand(new Common.TabbedControlWithPermissions("FindAndReplaceCommand", typeof(FindAndReplaceControl), "Find and Replace") { Permissions = "Database Utilities:Find/Replace" });
            AddCommand(new Common.TabbedControlHostWithPermissions<CycleCountingConfig>("CycleCountingOptions", typeof(OptionPageControl), "Cycle Counting Configuration") { Permissions = "Cycle Counting:Schedule Options" });
            AddCommand(new Common.TabbedControlHostWithPermissions<WorkOrderAssignments>("WorkOrderAssignments", typeof(OptionPageControl), "Work Order Assignments")
                {
                    Permissions = "Work Order:Assign",
                    EnabledHandler = (s, d) => { d.Enabled = d.Target is WO; },
                    ControlCreated = ctl =>
                        {
                            var woobj = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent().Target;
                            // CurrentWO is set to the value that Refresh() returns for the target
                            // work order. A target that is not a WO leaves CurrentWO unset.
                            if (woobj is WO) ctl.CurrentWO = ((WO)woobj).Refresh();
                        }
                });
            AddCommand(new CreateLikeCommand());
            AddCommand(new AssignRFIDTagsCommand());
            AddCommand(new UnassignRFIDTagsCommand());
            AddCommand(new UnassignSingleRFIDTagCommand());
            AddCommand(new ReTagRFIDTagsCommand());
            AddCommand(new AutoSendCommand());
            AddCommand(new AutoFetchCommand());
            AddCommand(new Common.TabbedControlWithPermissions("RecoveryBills", typeof(RecoveryBillingControl), "Recovery Management")
                {
                    Permissions = "Recovery Bill:View,Recovery Bill:Edit",
                    OnCommandInvoke = (sender, e) => { e.Cancel = (!LicensingHelper.CheckSiteCount(true)) || !(LicensingHelper.CheckBinLimit(true)); }
                });
            AddCommand(new Common.TabbedControlWithPermissions("NewRecoveryBill", typeof(RecoveryBillSelectionControl), "Create New Recovery Bill") { Permissions = "Recovery Bill:Add" });
            // Registering a data-portal client, and the About box below, run without a license
            // check and are registered with RequiresLoggedInUser off.
            AddCommand(new UICommand("RegisterDataPortalClient", Common.DisplayForm<RegisterMACAddressForm>) { RequiresLicense = false, RequiresLoggedInUser = false });
            AddCommand(new Common.TabbedControlWithPermissions("TestPagedEditableRootList", typeof(TestPagedListControl), "Paged List Tester"));
            AddCommand(new Common.TabbedControlWithPermissions("AboutBox", typeof(AboutControl), "About CribMaster") { RequiresLicense = false, RequiresLoggedInUser = false });
            AddCommand(new ASNListCommand());
            AddCommand(new DeleteASNCommand());
            AddCommand(new Common.TabbedControlWithPermissions("RestockTransfers", typeof(RestockTransfersControl), "Restock Transfers")
                {
                    Permissions = "Transfers:Complete Transfers",
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e) { e.Enabled = Data.Util.GlobalSettingsCache.Get("Advanced", "EnableRestockTransfers", false); }
                });
            AddCommand(new UICommand("NewServiceRequest", (sender, args) =>
                {
                    object serviceRequest = WO.CreateNewServiceRequest(true);
                    // The service request is created with true and opened under the main form
                    // through CreateServiceRequestControl. The caption of the returned form is
                    // then set to New Service Request.
                    UIController.OpenPropertyPageInForm(UIController.MainForm, "ServiceRequest", PropertyPageHelper.CreateServiceRequestControl, serviceRequest).Text = "New Service Request";
                })
                { RequiresPM = true, Permissions = "Work Order:Add"});
            AddCommand(new Common.TabbedControlWithPermissions("UploadFile", typeof(FileUploadControl), "File Upload") { Permissions = "Database Utilities:Protected Options" });
            AddCommand(new MergeKitComponentsCommand());
            AddCommand(new Common.TabbedControlWithPermissions("ApproveRequests", typeof(ApproveRequestsControl), "Approve Requests") { Permissions = "Purchasing:Approve Requests" });
            AddCommand(new UICommand("RequestNotificationOptions", Common.DisplayForm<RequestOptionsForm>)
                {
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e) { e.Enabled = Data.Util.GlobalSettingsCache.Get("Purchasing", "RequestType", 2) == 2; }
                });

            // This is a second DeleteChildObjectCommand with its own name. CommandName is set in
            // the initializer before AddCommand reads it, so this instance gets a key separate
            // from the plain DeleteChildObjectCommand registered earlier. It is enabled only for a
            // remark whose employee id equals the current user's.
            AddCommand(new DeleteChildObjectCommand()
                           {
                               CommandName = "DeleteRemarkCommand",
                               EnabledHandler =(s, e) =>
                                   {
                                       var remark = e.Target as RequestRemarkHistory;
                                       e.Enabled = Data.EMPLOYEE.GetCurrentUserId() == remark.ReqRemEmployeeID;
                                   }
                           });

            AddCommand(new Common.TabbedControlWithPermissions("CommonItemNumbers", typeof(CommonItemNumberControl),
                                                        "Common Item Numbers") { Permissions = "Common Numbering System:View" });
            AddCommand(new Common.TabbedControlWithPermissions("ProStockManager", typeof(ProstockManager),
                                                        "ProStock Manager") { Permissions = "Crib/Bin:Add Crib/Bin,Crib/Bin:Edit Crib/Bin,Crib/Bin:Delete Crib/Bin" });
            AddCommand(new UICommand("OpenLink", Common.OpenLink)
                {
                    EnabledHandler = delegate(object sender, UICommand.EnableEventArgs arg)
                        {
                            ValviVik.CribMaster.Data.LinkedFiles file = arg.Target as ValviVik.CribMaster.Data.LinkedFiles;
                            // Enabled only for a LinkedFiles target with a non-empty FileName. For
                            // any other target the as cast yields null, which disables the
                            // command.
                            arg.Enabled = file != null && !String.IsNullOrEmpty(file.FileName);
                        }
                });
            AddCommand(new UICommand("ViewTechnologyZones", Common.DisplayViewTechnologyZonesList)
                {
                    Permissions = "Misc:Security",
                    Description = "View Technologies Zones",
                    EnabledHandler = (sender, arg) => { arg.Enabled = arg.Target is ValviVik.CribMaster.Data.Crib; }
                });
            AddCommand(new UICommand("MVDisableLiveTrackingMap",
                    delegate(object sender, UICommand.InvokeEventArgs args)
                    {
                        // Targets that do not implement ILinkedFiles are ignored. The same object
                        // is then cast to IWxCustomFields without a check, so both interfaces are
                        // expected on the target.
                        var linkedFile = args.Target as ValviVik.CribMaster.Data.Util.ILinkedFiles;
                        if (linkedFile != null)
                        {
                            var customFields = (IWxCustomFields)linkedFile;
                            if (WxMessageBox.Show(string.Format("Are you sure you want to Disable Live Tracking Map for {0}?", customFields["UDFMVSerialNumber"]),
                                                MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                            {
                                // The serial number and tag id are read before the fields are
                                // cleared, because the server call at the end needs them.
                                var serialNumber = customFields["UDFMVSerialNumber"];
                                var tagId = customFields["UDFMVTagId"];
                                try
                                {
                                    // The fields are blanked in this order. If one is missing, the
                                    // KeyNotFoundException ends the block at that field and leaves
                                    // any later fields as they were; processing then continues
                                    // with the linked-file cleanup.
                                    customFields["UDFMVSerialNumber"] = string.Empty;
                                    customFields["UDFMVTagId"] = string.Empty;
                                    customFields["UDFMVLocationTime"] = string.Empty;
                                    customFields["UDFMVLocation"] = string.Empty;
                                    customFields["UDFMVTemperature"] = string.Empty;
                                }
                                catch (System.Collections.Generic.KeyNotFoundException)
                                {
                                    // these fields are not supported on most systems
                                }

                                // Remove any previously registered location as a linked file
                                var oldItem = linkedFile.LinkedFilesList.FirstOrDefault(x => string.Equals(x.Description, "Location", System.StringComparison.OrdinalIgnoreCase));
                                // The first linked file whose description is Location, compared
                                // ignoring case, is removed. ApplyEdit then commits the field and
                                // list edits, and the object tracker is refreshed for this
                                // business object.
                                if (oldItem != null)
                                    linkedFile.LinkedFilesList.Remove(oldItem);

                                ((ISupportUndo)linkedFile).ApplyEdit();

                                ValviVik.CribMaster.UI.Util.EditManager.RefreshObjectTracker((Csla.Core.BusinessBase)linkedFile);

                                // The server call happens only when the serial number contains a
                                // colon after its first character. IndexOf returns -1 when there
                                // is no colon and 0 when it comes first, and both skip the block.
                                // Example: ABC:123 passes, while :123 and ABC123 do not.
                                if (serialNumber.IndexOf(":") > 0)
                                {
                                    // if tagId is empty, try to determine from oldItem.FileName as stored in database
                                    if (string.IsNullOrEmpty(tagId) && oldItem != null && !string.IsNullOrEmpty(oldItem.FileName))
                                    {
                                        // A missing tag id is recovered from the removed Location
                                        // link: it is the text after searchValue= up to the next
                                        // &, where 12 is the length of searchValue=. Example: a
                                        // FileName containing searchValue=T42&x=1 yields T42.
                                        var url = oldItem.FileName.ToString();
                                        var idx = url.IndexOf("searchValue=") + 12;
                                        tagId = url.Substring(idx, url.IndexOf("&", idx) - idx);
                                    }

                                    // Send command to remove serial number from MobileView
                                    MobileViewManager mvm = new MobileViewManager();
                                    // RemoveSerialNumber is called only after Connect succeeds,
                                    // and a failed removal throws with instructions for the user.
                                    // A failed Connect raises nothing and skips the removal.
                                    if (mvm.Connect() && !mvm.RemoveSerialNumber(tagId, serialNumber))
                                    {
                                        throw new System.Exception("Could not remove serial number from MobileView server.\nUse MobileView website to update Asset serial number");
                                    }
                                    mvm.Dispose();
                                }
                            }
                        }
                    })
                {
                    Permissions = "Crib/Bin:Add Crib/Bin",
                    EnabledHandler = (sender, args) =>
                    {
                        // Enabled only for ILinkedFiles targets, and only when the user has edit
                        // permission on the target's runtime type.
                        if (args.Target is ValviVik.CribMaster.Data.Util.ILinkedFiles)
                            args.Enabled = SecurityMgrProxy.HasObjectPermission(args.Target.GetType(), PermissionType.Edit);
                        else
                            args.Enabled = false;
                    }
                });

            AddCommand(new UICommand("BackupDatabase", Common.BackupDatabase)
                {
                    Permissions = "Database Utilities:Backup Database",
                    InvokeHandler = (sender, args) => Common.BackupDatabase(sender, args),
                    EnabledHandler = (s, e) => e.Enabled = Csla.WORMapper.DatabaseHelper.GetProvider().Provider == Wilson.ORMapper.Provider.MsSql
                });

            AddCommand(new UICommand("ResetDeviceComputerName", Common.ResetDeviceComputerName)
                {
                    Permissions = "Misc:Security",
                    Description = "Reset device computer name",
                    EnabledHandler = (sender, arg) =>
                                         {
                                             arg.Enabled = arg.Target is ValviVik.CribMaster.Data.Crib;
                                         }
                });

            AddCommand(new UICommand("ExecuteScheduledReport", (sender,args) => {
                var reportSchedule = args.Target as ReportSchedule;
                if (reportSchedule != null)
                {
                    // set next execute date to execute now
                    reportSchedule.NextExecuteDate = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
                    // If an open editor tracks this schedule, the change is applied through its
                    // tracker; otherwise the schedule saves itself directly. Non-ReportSchedule
                    // targets do nothing.
                    var tracker = ValviVik.CribMaster.UI.Util.EditManager.GetCurrentObjectTrackerReference(reportSchedule);
                    if (tracker != null)
                        tracker.ApplyEdit();
                    else
                        reportSchedule.Save();
                }
            })
            {
                // Enabled for ReportSchedule targets that grant permission to the current
                // employee. The is test runs first, so the cast cannot fail.
                EnabledHandler = (s,e)=> e.Enabled = e.Target is ReportSchedule && ((ReportSchedule)e.Target).HasPermission(SecurityManager.Global.CurrentEmployee),
                Description = "Execute Now"
            });

            AddCommand(new Common.TabbedControlHostWithPermissions<MergePOControl>("MergePO", typeof(OptionPageControl), "Merge Purchase Order")
                {
                    Permissions = "Purchasing:Edit Purchase Orders",
                    EnabledHandler = delegate(object s, UICommand.EnableEventArgs e)
                        {
                            if (e.Target is ValviVik.CribMaster.Data.PO)
                            {
                                ValviVik.CribMaster.Data.PO po = (ValviVik.CribMaster.Data.PO)e.Target;
                                // Enabled for purchase orders that have at least one detail line.
                                // A PO with an empty detail list, or any non-PO target, disables
                                // Merge.
                                e.Enabled = po.PODetailList.Count > 0;
                            }
                            else
                                e.Enabled = false;
                        },
                    ControlCreated = ctl =>
                        {
                            // When the invocation target is a PO, its number seeds the merge
                            // control; any other target leaves InitialPONumber unset.
                            object po = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent().Target;
                            if (po is ValviVik.CribMaster.Data.PO)
                                ctl.InitialPONumber = ((ValviVik.CribMaster.Data.PO)po).PONumber;
                        }
                });

            AddCommand(new UICommand("ReviewSerialIDCustomFields", (sender, args) =>
            {
                // The direct cast relies on the enabled handler, which allows only ItemSerial
                // targets; calling the command with any other target throws InvalidCastException.
                // The review control is placed in a form, passed through RestoreAndSaveFormSize
                // with the two keys shown, and then shown modally.
                var serialId = (ValviVik.CribMaster.Data.ItemSerial)args.Target;
                var preview = new SerialIDCustomFieldReviewControl { Instructions = string.Empty, ItemSerialObject = serialId };
                var frm = ControlFactory.CreateControlForm(ValviVik.CribMaster.BOL.Properties.Resources.IDS_TITLE_REVIEWSERIALIDCUSTOMFIELDS, preview, true, true);
                ControlFactory.RestoreAndSaveFormSize("FormSize", "ReviewSerialIDCustomFields", frm);
                frm.ShowDialog();

            })
            {
                Description = "Review Custom Fields",
                Permissions = "Gauge:Edit Gauge;Transaction:Issue Items",
                EnabledHandler = (s, e) => e.Enabled = e.Target is ValviVik.CribMaster.Data.ItemSerial
            });

            AddCommand(new ObjectListViewCommand<VSecAuditHistory>("SecAuditHistoryList", "Security Audit History") { RequiresEnterprise = true, Permissions = "Misc:Security" });
            AddCommand(new ObjectListViewCommand<OptionInfo>("OptionInfoList", "ATR Option Metadata")
                {
                    DataGenerator = delegate { return OptionInfoList.GlobalList; },
                    InvokeHandler = delegate(object s, UICommand.InvokeEventArgs args)
                        {
                            var form = UIController.OpenSplitScreenEntityForm(args.Command, typeof(OptionInfo), args.Command.Description);
                            var grid = form.FindControl<WxGrid>();
                            if (grid != null)
                            {
                                // The metadata grid runs in master-detail mode and is read-only,
                                // because every ShowingEditor event is cancelled. It is grouped by
                                // CribType and then Category when those columns exist, and all
                                // groups are expanded.
                                grid.MasterDetailMode = true;
                                grid.MainGridView.ShowingEditor += (v, e) => { e.Cancel = true; };
                                // For a row whose detail is empty, the expand button in the first
                                // visible column is hidden by setting its rectangle to
                                // Rectangle.Empty.
                                grid.MainGridView.CustomDrawCell += (v, e) =>
                                    {
                                        // hide main grid detail expansion caret if detail grid is empty
                                        if (e.Column.VisibleIndex == 0 &&
                                            grid.MainGridView.IsMasterRowEmpty(e.RowHandle))
                                        {
                                            ((GridCellInfo) e.Cell).CellButtonRect = Rectangle.Empty;
                                        }
                                    };
                                var column = grid.MainGridView.Columns.ColumnByFieldName("CribType");
                                if (column != null)
                                    column.GroupIndex = 0;
                                column = grid.MainGridView.Columns.ColumnByFieldName("Category");
                                if (column != null)
                                    column.GroupIndex = 1;
                                grid.MainGridView.ExpandAllGroups();
                            }
                        }
                });
            AddCommand(new ObjectListViewCommand<SettingsTemplate>("OptionTemplateList", "ATR Option Templates") { Permissions = "Misc:ATR Options" });
            AddCommand(new ObjectListViewCommand<VAltVendorWithBlanketPO>("AltVendorList", "Item Pricing") { Permissions = "Inventory:Supplier Information" });
            AddCommand(new ObjectListViewCommand<CribStatistics>("CribStatisticsList", "Crib Statistics History") { Permissions = "Inventory:Cost Information+Crib/Bin:Cost Information" });
            AddCommand(new UICommand("MergeRecord", Common.MergeRecord)
                {
                    Description = "Merge...",
                    EnabledHandler = delegate(object sender, UICommand.EnableEventArgs arg)
                        { arg.Enabled = (arg.Target is IMergable) && !((Csla.Core.BusinessBase)arg.Target).IsNew &&
                            SecurityMgrProxy.HasObjectPermission(arg.Target, PermissionType.Edit); }
                });
            AddCommand(new UICommand("RenameRecord", Common.RenameRecord)
                {
                    Description = "Rename...",
                    EnabledHandler = delegate(object sender, UICommand.EnableEventArgs arg)
                        { arg.Enabled = (arg.Target is IPrimaryKey) && !((Csla.Core.BusinessBase)arg.Target).IsNew &&
                            SecurityMgrProxy.HasObjectPermission(arg.Target, PermissionType.Edit); }
                });

            AddCommand(new Common.TabbedControlWithPermissions("ToolbagManagement", typeof(ToolBagManagementControl), "Toolbag Management") { Permissions = "Misc:Toolbag Management" });
            AddCommand(new Common.TabbedControlWithPermissions("KeywordManagement", typeof(KeywordManagementControl), "Keyword Management") { Permissions = "Misc:Keyword Management" });
            AddCommand(new Common.TabbedControlWithPermissions("DeviceStatus", typeof(ValviVik.CribMaster.UI.Controls.DeviceStatusCntrl),"Device Status"));

            AddCommand(new ConnectToFlexSenseIPAddressCommand());
            AddCommand(new ConnectToFlexSenseDeviceNameCommand());
        }

        /// <summary>
        /// Invokes a UI command.
        /// </summary>
        /// <param name="CommandName">The command's name.</param>
        /// <param name="sender">The sender.</param>
        public static void ExecuteCommand(string CommandName, object sender)
        {
            // Forwards with a null target, so the command runs with no object to act on.
            ExecuteCommand(CommandName, sender, null);
        }

        /// <summary>
        /// Invokes a UI command.
        /// </summary>
        /// <param name="CommandName">The command's name.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="target">The target object.</param>
        public static void ExecuteCommand(string CommandName, object sender, object target)
        {
            UICommand cmd = null;
            
            // The lookup is case-sensitive. Unlike IsEnabled, an unregistered name is not ignored;
            // it throws ArgumentException.
            if (_commandTable.TryGetValue(CommandName, out cmd))
            {
                // The current cursor is saved before the wait cursor is shown. The finally block
                // restores it on every exit path: normal return, the early return after a failed
                // license check, or an exception thrown by the command.
                Cursor currentCursor = Cursor.Current;

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // The active page is saved before the license check, so outstanding edits are
                    // saved even when the command is then refused. This runs only for commands
                    // with AutoSaveActivePage set, and only once the MDI manager exists.
                    if (cmd.AutoSaveActivePage && UIController.MdiMgr != null)
                    {
                        // save any outstanding changes in the active window
                        UIController.SaveActivePage();
                    }

                    // check license
                    if (cmd.RequiresLicense && !LicensingHelper.CheckLicensing())
                    {
                        return;
                    }

                    // Neither the dispatcher's Enabled flag nor the command's enabled handler is
                    // consulted before this call.
                    cmd.Invoke(sender, target);
                }
                finally
                {
                    Cursor.Current = currentCursor;
                }
            }
            else
                throw new ArgumentException(String.Format("Attempt to execute unknown command '{0}'", CommandName));
        }

        /// <summary>
        /// Gets command enabled state based on state of context.
        /// </summary>
        /// <param name="CommandName">Name of the command.</param>
        /// <param name="sender">The sender.</param>
        /// <returns>True if command is enabled based on context, false if not registered or otherwise disabled.</returns>
        public static bool IsEnabled(string CommandName, object sender)
        {
            // Forwards with a null target, so enabled handlers that test the target's type, such
            // as e.Target is WO, report false.
            return IsEnabled(CommandName, sender, null);
        }

        public static bool IsEnabled(string CommandName, object sender, object target)
        {
            // Returns false, without throwing, when the dispatcher is disabled or the name is not
            // registered; otherwise the command's own IsEnabled decides. Example: before Enabled
            // is set to true, IsEnabled("LogLabor", s, wo) is false even for a WO target.
            UICommand cmd = null;
            bool retVal = false;

            if (_enabled && _commandTable.TryGetValue(CommandName, out cmd))
                retVal = cmd.IsEnabled(sender, target);

            return retVal;
        }

        /// <summary>
        /// Checks if a commandName is registered.
        /// </summary>
        /// <param name="CommandName">Name of the command.</param>
        /// <returns>True if registered; otherwise False.</returns>
        public static bool IsRegistered(string CommandName)
        {
            // The match is exact and case-sensitive: logLabor is reported as unregistered even
            // though LogLabor is registered.
            return _commandTable.ContainsKey(CommandName);
        }

        /// <summary>
        /// Checks the actual case of a caller supplied CommandName and returns that name.
        /// Since we are now case insensitive (in order to passthru -- some ActionItem.Tag values
        /// are in fact CommandNames), this function gives them back what they want if tey want it.
        /// </summary>
        /// <param name="CommandName">Name of the command.</param>
        /// <returns>The correct case spelling of the command if found, otherwise null.</returns>
        public static string GetDispatcherCommand(string CommandName)
        {
            // Scans every key and compares it with the current culture, ignoring case. It returns
            // the stored spelling of the first match in dictionary enumeration order, or null when
            // nothing matches. Example: issueitems returns IssueItems. CommandName must not be
            // null, since Equals is called on it.
            foreach (KeyValuePair<string, UICommand> pair in _commandTable)
            {
                if (CommandName.Equals(pair.Key, StringComparison.CurrentCultureIgnoreCase))
                {
                    return pair.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Dumps commands to the specified dest.
        /// </summary>
        /// <param name="helpDumpFilename">Filename of the help dump file.</param>
        public static void DumpCommands(string helpDumpFilename)
        {
            // The keys are copied and sorted with the default culture-sensitive string comparison,
            // so the file lists commands alphabetically. Any existing file is deleted before
            // File.Create writes a new one.
            List<string> sortedKeys = new List<string>(_commandTable.Keys.Count);
            sortedKeys.AddRange(_commandTable.Keys);
            sortedKeys.Sort();

            if (File.Exists(helpDumpFilename))
                File.Delete(helpDumpFilename);

            using (StreamWriter w = new StreamWriter(File.Create(helpDumpFilename)))
            {
                foreach (string cmdName in sortedKeys)
                {
                    // Each line is the name, a spaced dash and the command's Description. Example:
                    // LogLabor - Log Labor.
                    w.WriteLine(String.Format("{0} - {1}", cmdName, CommandTable[cmdName].Description));
                }

                w.Close();
            }
        }

        #region Private variables
        /// <summary>
        /// Backing store for CommandTable. It stays null until that getter first runs, which the
        /// static constructor triggers through AddCommand.
        /// </summary>
        private static Dictionary<string, UICommand> _commandTable;
        /// <summary>
        /// Starts false, so IsEnabled reports every command as disabled until some caller sets
        /// Enabled to true.
        /// </summary>
        private static bool _enabled;
        #endregion
    }
}
