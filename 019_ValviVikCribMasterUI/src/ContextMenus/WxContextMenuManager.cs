using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils.Menu;
using Csla.WORMapper;
using DevExpress.XtraGrid.Menu;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Query;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Util;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.Data.Util;


namespace ValviVik.CribMaster.UI.ContextMenus
{
    /// <summary>
    /// Abstraction above DevExpress Popup Menus. This class
    /// allows you to register Popup Menus for each type in BOL
    /// A Type allowing context menus will have an appropiate event by convention in UICommandHost subclasses. For example,
    /// the POControl host has the method 'POCommandHost_ContextMenuEvent'. These one line functions simply call
    /// 'ShowContextMenu' after locating the appropiate type parameter from the current data source
    /// This class also provides helper methods to create common sets of menu items
    /// </summary>
    public static class WxContextMenuManager
    {
        /// <summary>
        /// Receives the popup menu and appends the items for one record type to it.
        /// </summary>
        public delegate void MenuItemAdder (DXPopupMenu menu);

        private static DevExpress.XtraBars.BarManager _barMgr = new DevExpress.XtraBars.BarManager();
        /// <summary>
        /// Main menu for the application. This is so far only utilized in the MDIWorkspaceUI and provides shortcut keys
        /// for the main frame commands
        /// </summary>
        public static DevExpress.XtraBars.BarManager MenuManager { get { return _barMgr; } set { _barMgr = value;  } }

        /// <summary>
        /// Dictionary of context menu item adders. The key is a system.type of a type in BOL, and the value is a MenuItemAdder
        /// </summary>
        private static Dictionary<Type, MenuItemAdder> ItemAdders = new Dictionary<Type,MenuItemAdder>();

        static WxContextMenuManager()
        {
            // Dictionary.Add throws on a duplicate key, so registering the same type twice fails
            // the type initializer and makes every later use of this class throw. KIT and InKits
            // may share an adder, but each type can appear only once.
            ItemAdders.Add(typeof(Asset), AssetMenuItems.AddAssetMenuItems);
            // This setting is read once, when the static constructor runs. Changing it later does
            // not swap which access-code type gets a menu until the application restarts.
            if (GlobalSettingsCache.UseExtendedItemAccessCodes)
            {
                ItemAdders.Add(typeof(ValviVik.CribMaster.Data.ACCESSCODEEX), CommonMenuItems.AddMenuItems<ACCESSCODEEX>);
            }
            else
            {
                ItemAdders.Add(typeof(ValviVik.CribMaster.Data.ACCESSCODE), CommonMenuItems.AddMenuItems<ACCESSCODE>);
            }
            ItemAdders.Add(typeof(ActionCode), CommonMenuItems.AddMenuItems<ActionCode>);
            ItemAdders.Add(typeof(BatchLog), BatchMenuItems.AddBatchMenuItems);
            ItemAdders.Add(typeof(BuyerGroup), CommonMenuItems.AddMenuItems<BuyerGroup>);
            ItemAdders.Add(typeof(CHECKOUT), CheckOutMenuItems.AddMenuItems);
            ItemAdders.Add(typeof(CraftCode), CommonMenuItems.AddMenuItems<CraftCode>);
            ItemAdders.Add(typeof(ValviVik.CribMaster.Data.Crib), CribMenuItems.AddCribMenuItems);
            ItemAdders.Add(typeof(EMPLOYEE), EmployeeMenuItems.AddEmployeeMenuItems);
            ItemAdders.Add(typeof (ValviVik.CribMaster.BOL.Managers.EachOrderData), EachOrderDataMenu.AddMenuItems);
            ItemAdders.Add(typeof(Csla.WORMapper.Util.ForeignKeyReference), DeleteRecordMenuItems.AddForeignKeyReferenceMenuItems);
            ItemAdders.Add(typeof(InKits), KitMenuItems.AddInKitsMenuItems);
            ItemAdders.Add(typeof(INVENTRY), InventoryMenuItems.AddInventoryMenuItems);
            ItemAdders.Add(typeof(ValviVik.CribMaster.BOL.Managers.IssueManager.IssueBin), IssueBinMenuItems.AddBinMenuItems);
            ItemAdders.Add(typeof(ITEMCLASS), CommonMenuItems.AddMenuItems<ITEMCLASS>);
            ItemAdders.Add(typeof(ItemInventory), ItemInventoryMenuItems.AddItemInventoryMenuItems);

            ItemAdders.Add(typeof(ItemStatus), CommonMenuItems.AddMenuItems<ItemStatus>);

            ItemAdders.Add(typeof(ValviVik.CribMaster.Data.ItemSerial), ItemSerialMenuItems.AddItemSerialMenuItems);
            ItemAdders.Add(typeof(GaugeCertify), CommonMenuItems.AddMenuItems<GaugeCertify>);
            ItemAdders.Add(typeof(KIT), KitMenuItems.AddInKitsMenuItems);

            ItemAdders.Add(typeof(LotNumber), (menu) =>
            {
                CommonMenuItems.AddMenuItems<LotNumber>(menu);
                AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "AssignRFIDTags", GetTarget(menu)) { Caption = "Assign RFID to Serial ID", StartNewGroup = true });
            });

            ItemAdders.Add(typeof(PODETAIL), PODetailMenu.AddPODetailMenuItems);
            ItemAdders.Add(typeof(PO), POMenuItems.AddPOMenuItems);
            ItemAdders.Add(typeof(PODetailReasonCode), CommonMenuItems.AddMenuItems<PODetailReasonCode>);
            ItemAdders.Add(typeof(ValviVik.CribMaster.BOL.Managers.Receiving.ReceiveOneItem), PODetailMenu.AddPODetailMenuItems);

            ItemAdders.Add(typeof(ReasonCode), CommonMenuItems.AddMenuItems<ReasonCode>);
            ItemAdders.Add(typeof(RecoveryBill), CommonMenuItems.AddMenuItems<RecoveryBill>);
            ItemAdders.Add(typeof(RecoveryBillDetail), RecoveryBillDetailMenuItems.AddRecoveryBillDetailMenuItems);
            ItemAdders.Add(typeof(RelationshipType), ValviVik.CribMaster.UI.ContextMenus.CommonMenuItems.AddMenuItems<RelationshipType>);

            ItemAdders.Add(typeof(ReportSchedule), (menu) =>
            {
                CommonMenuItems.AddMenuItems<ReportSchedule>(menu);
                AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ExecuteScheduledReport", GetTarget(menu)) { StartNewGroup = true });
            }); 

            ItemAdders.Add(typeof(Request), (menu) =>
            {
                CommonMenuItems.AddMenuItems<Request>(menu);
                AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "CreateLikeRequest", GetTarget(menu)) { Caption = "Create Like", StartNewGroup = true });
            });

            ItemAdders.Add(typeof(RequestDetail), (menu) =>
            {
                CommonMenuItems.AddMenuItems<RequestDetail>(menu);
                // The menu is passed in as the sender here. So this only finds a RequestDetail if
                // the menu object is itself a DXMenuItem whose Tag holds one. Otherwise target is
                // null and the request item is disabled.
                var target = (RequestDetail)GetObjectFromMenuItem<RequestDetail>(menu);

                var reqItem = AddPropertyByKeyItem(menu, menu.Items, typeof(Request), target == null ? null : (object)target.ReqNo);
                reqItem.BeginGroup = true;
                reqItem.Enabled = reqItem.Enabled && target != null;
            });

            ItemAdders.Add(typeof(Reservation), ReservationMenuItems.AddResMenuItems);
            ItemAdders.Add(typeof(ReservationDetail), ReservationDetailMenuItems.AddResDetailMenuItems);
            ItemAdders.Add(typeof(RFID), RFIDMenuItems.AddRFIDMenuItems);
            ItemAdders.Add(typeof(SiteProfile), CommonMenuItems.AddMenuItems<SiteProfile>);
            ItemAdders.Add(typeof(STATION), BinMenuItems.AddBinMenuItems);
            ItemAdders.Add(typeof(StatusReasonCode), CommonMenuItems.AddMenuItems<StatusReasonCode>);
            ItemAdders.Add(typeof(ValviVik.CribMaster.BOL.Util.SystemStatusObject), SystemStatusObjectMenuItems.AddStatusMenuItems);
            ItemAdders.Add(typeof(Task), CommonMenuItems.AddMenuItems<Task>);
            ItemAdders.Add(typeof(TRANS), TransMenuItems.AddTransMenuItems);
            ItemAdders.Add(typeof(ValviVik.CribMaster.BOL.Managers.TransferRequest), CompleteTransfersMenuItems.AddCompleteTransfersMenuItems);
            ItemAdders.Add(typeof(TransReason), CommonMenuItems.AddMenuItems<TransReason>);
            ItemAdders.Add(typeof(User1), CommonMenuItems.AddMenuItems<User1>);
            ItemAdders.Add(typeof(User2), CommonMenuItems.AddMenuItems<User2>);
            ItemAdders.Add(typeof(User3), CommonMenuItems.AddMenuItems<User3>);
            ItemAdders.Add(typeof(User4), CommonMenuItems.AddMenuItems<User4>);
            ItemAdders.Add(typeof(User5), CommonMenuItems.AddMenuItems<User5>);
            ItemAdders.Add(typeof(User6), CommonMenuItems.AddMenuItems<User6>);
            ItemAdders.Add(typeof(VENDOR), VendorMenuItems.AddVendorMenuItems);
            ItemAdders.Add(typeof(WO), WOMenuItems.AddWOMenuItems);
            ItemAdders.Add(typeof(WODef), CommonMenuItems.AddMenuItems<WODef>);
            ItemAdders.Add(typeof(WODefSchedule), CommonMenuItems.AddMenuItems<WODefSchedule>);

            ItemAdders.Add(typeof(WOLocation), (menu) =>
            {
                CommonMenuItems.AddMenuItems<WOLocation>(menu);
                AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintWOLocationLabel", GetTarget(menu)) { StartNewGroup = true });
            });

            ItemAdders.Add(typeof(ValviVik.CribMaster.Data.Custom.CustomTableData), (menu) =>
                {
                    // Tagging the item with the menu lets the click handler reach the grid view.
                    // It goes back through sender.Tag to the GridViewMenu instead of capturing the
                    // menu.
                    AddMenuItem(new WxMenuEventArgs(menu)
                    {
                        Caption = "New",
                        Tag = menu,
                        ClickHandler = (sender, e) =>
                        {
                            // Only a GridViewMenu whose view is a WxGridView can add a row. Any
                            // other menu makes the click do nothing.
                            WxGridView objView = ((DXMenuItem)sender).Tag as GridViewMenu != null ? (((DXMenuItem)sender).Tag as GridViewMenu).View as WxGridView : null;
                            if (objView != null)
                            {
                                objView.AddNewObject((BindingSource)objView.DataSource, true);
                                objView.EnableGridEditing(true,typeof(ValviVik.CribMaster.Data.Custom.CustomTableData));
                            }
                        }
                    });

                    AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "DeleteObjectRecord", GetTarget(menu)));
                    AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "MergeRecord", GetTarget(menu)));
                });


            ItemAdders.Add(typeof(ValviVik.CribMaster.BOL.ATR.NetStatDetail), (menu) =>
                {
                    AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ConnectToFlexSenseDeviceName", GetTarget(menu)) { Caption = "Connect to FlexSense by Host Name", StartNewGroup = true });
                    AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ConnectToFlexSenseIPAddress", GetTarget(menu)) { Caption = "Connect To FlexSense by IP Address", StartNewGroup = true });

                });

        }

        /// <summary>
        /// Fills a popup menu with the items registered for entityType or its nearest registered
        /// base type.
        /// </summary>
        public static void AddMenuItems(Type entityType, DXPopupMenu menu)
        {
            // Walks up the base-type chain, so a subclass with no entry of its own gets the menu
            // of its nearest registered ancestor. Only the first match runs. If nothing up to
            // object is registered, the menu is left unchanged.
            while (entityType != typeof(object))
            {
                if (ItemAdders.ContainsKey(entityType))
                {
                    ItemAdders[entityType](menu);
                    break;
                }
                else
                    entityType = entityType.BaseType;
            }
        }


        /// <summary>
        /// Adds a menu item with the given caption and click handler
        /// </summary>
        public static DXMenuItem AddMenuItem(DXPopupMenu e, string caption, EventHandler clickHandler)
        {
            return AddMenuItem(new WxMenuEventArgs(e) { Caption = caption, ClickHandler = clickHandler });
        }

        /// <summary>
        /// Adds a menu item with option for adding new group
        /// </summary>
        public static DXMenuItem AddMenuItem(DXPopupMenu e, string caption, EventHandler clickHandler, bool newGroup)
        {
            return AddMenuItem(new WxMenuEventArgs(e) { Caption = caption, ClickHandler = clickHandler, StartNewGroup = newGroup});
        }


        /// <summary>
        /// Builds the item from the args and appends it to items. Permission is checked only when
        /// the item would otherwise be enabled, so a disabled item never triggers a permission
        /// lookup.
        /// </summary>
        public static DXMenuItem AddMenuItem(WxMenuEventArgsBase e, DXMenuItemCollection items)
        {
            DXMenuItem item = new DXMenuItem(e.Caption, new EventHandler(e.ClickHandler));
            item.BeginGroup = e.StartNewGroup;
            item.Tag = e.Tag;

            bool isEnabled = e.Enabled;
            if (isEnabled && !String.IsNullOrEmpty(e.Permission))
                isEnabled = UICommand.CheckPermissions(e.Permission, item, item.Tag);

            // If CTRL held down, add permission name to command caption
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                string permissions = e.Permission;
                // When no explicit permission is given, the caption falls back to the dispatcher
                // command's permissions. That fallback is for display only; the enabled state
                // above is not affected by it.
                if (string.IsNullOrEmpty(permissions) && e is WxMenuCommandDispatcherArgs)
                {
                    var dispatchEvent = (WxMenuCommandDispatcherArgs)e;
                    UICommand cmd;
                    if (Dispatcher.CommandTable.TryGetValue(dispatchEvent.CommandName, out cmd))
                    {
                        permissions = cmd.Permissions;
                    }
                }
                if (!string.IsNullOrEmpty(permissions))
                    item.Caption = item.Caption + " [" + permissions + "]";
            }

            // Enabled is assigned last, after the caption edit. For dispatcher args, reading
            // e.Enabled also asks the Dispatcher whether the command is enabled.
            item.Enabled = isEnabled;
            items.Add(item);
            return item;

        }



        public static DXMenuItem AddMenuItem(WxMenuEventArgsBase e )
        {
            // Assumes the menu is non-null. A DXPopupMenu is a DXSubMenuItem, so its own Items
            // collection receives the item.
            return AddMenuItem(e, ((DXSubMenuItem)e.Menu).Items);
        }

        public static DXMenuItem AddMenuItem(WxMenuEventArgsBase e, bool bStartNewGroup)
        {
            DXMenuItem item =  AddMenuItem(e, ((DXSubMenuItem)e.Menu).Items);
            // Overrides whatever StartNewGroup the args carried.
            item.BeginGroup = bStartNewGroup;
            return item;
        }

        /// <summary>
        /// Creates a context menu item for viewing an object. The label of the menu item will be
        /// "ObjectName properties"
        /// </summary>
        public static DXMenuItem AddPropertyByKeyItem(object sender, DXMenuItemCollection items, Type type, object key)
        {
            string label = String.Format("{0} {1}", FormattingHelper.GetFriendlyName(type), Resources.IDS_PROPERTIES);
            return AddPropertyByKeyItem(sender, items, type, key, label);
        }

        /// <summary>
        /// Creates a context menu item for viewing an object with the specified label
        /// </summary>
        public static DXMenuItem AddPropertyByKeyItem(object sender, DXMenuItemCollection items, Type type, object key, string caption)
        {
            PropertyPageViewByKeyCommand.CommandArgs args = new PropertyPageViewByKeyCommand.CommandArgs(type, key);
            // The menu is null here because the item goes straight into the given collection, and
            // the target is the key-based args. Enabled therefore depends on args being non-null
            // and on the Dispatcher.
            return AddMenuItem(new WxMenuCommandDispatcherArgs(null, "PropertyPageByKey", args) { Caption = caption }, items);
        }



        /// <summary>
        /// Condenses the functionality of the NewObjectCommand command into a menu item
        /// </summary>
        public static DXMenuItem AddNewObjectMenuItem(DXPopupMenu menu, Type type)
        {
            // No target is passed, so Enabled is forced back to true. Without that, the base
            // constructor would disable the item because the target is null. The command name must
            // exist as "NewObject:<TypeName>" in the command table, or construction throws.
            return AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "NewObject:" + type.Name) { Enabled = true });
        }

        /// <summary>
        /// Key types whose renames must go through the confirmation command instead of inline grid
        /// editing, including every user-table data type.
        /// </summary>
        private static bool IsProtectedKey(Type t)
        {
            if (t == typeof(INVENTRY)
                || t == typeof(EMPLOYEE)
                || t == typeof(ItemSerial)
                || t == typeof(VENDOR)
                || t == typeof(STATION)
                || typeof(IUserTableData).IsAssignableFrom(t))
                return true;
            return false;
        }


        public static DXMenuItem AddRenameMenuItem<T>(DXPopupMenu menu, T target) where T : WORMapperBusinessBase<T>
        {
            // For any key fields, force user to only rename through the UI
            if (GlobalSettingsCache.Get("Advanced", "RequireRenameConfirmation", false) && IsProtectedKey(typeof(T)))
                return AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "RenameRecord", target));


            // Hook up the click handler and a couple built-in validators for inline editing methods 
            //
            // It is necessary to query the menu for what the sender element is inside the CommonHandlers.RenameObject handler
            GridViewMenu m = menu as GridViewMenu;
            DXMenuItem item = AddMenuItem(new WxMenuEventArgs(menu)
            {
                Caption = "Rename",
                ClickHandler = CommonHandlers.RenameObject<T>,
                Enabled = m != null 
                    && m.View.Editable && target != null 
                    && Data.Security.SecurityMgrProxy.HasObjectPermission(target, PermissionType.SAVE),
                Tag = menu
            });

            return item;
        }


        /// <summary>
        /// Gets the x.Data list out of the menu's datasource. Primarily used to find the list context in grid control views
        /// </summary>
        public static object GetGridListObject(DXPopupMenu menu)
        {
            object obj = null;
            GridViewMenu m = menu as GridViewMenu;

            if (m != null)
            {
                // Reads the grid control's data source rather than the view's. Returns null when
                // the menu isn't a GridViewMenu or the source is neither a BindingSource nor an
                // IList.
                object o = m.View.GridControl.DataSource;
                if (o is BindingSource)
                    obj = ((BindingSource)o).List;
                else if (o is System.Collections.IList)
                    obj = o;

            }
            return obj;

        }

        /// <summary>
        /// Returns the selected row when exactly one row is selected; otherwise the view's Tag
        /// </summary>
        public static object GetTarget(GridViewMenu menu)
        {
            int[] selectedRows = menu.View.GetSelectedRows();
            // With zero or several selected rows, the view's Tag stands in as the target.
            if (selectedRows.Length == 1)
            {
                return menu.View.GetRow(selectedRows[0]);
            }
            else
            {
                return menu.View.Tag;
            }
        }


        /// <summary>
        /// Resolves T from a menu item's Tag, either directly or through an
        /// IContainsComponent&lt;T&gt; wrapper. Returns null for any other sender or tag.
        /// </summary>
        public static T GetObjectFromMenuItem<T>(object sender) where T : class
        {
            DXMenuItem item = sender as DXMenuItem;
            if (item != null)
            {
                if (item.Tag is T)
                {
                    return (T)item.Tag;
                }
                else if (item.Tag is IContainsComponent<T>)
                {
                    return ((IContainsComponent<T>)item.Tag).GetComponent();
                }
            }
            return null;
        }

        /// <summary>
        /// Utility function that returns the Tag passed into the popup menu events
        /// </summary>
        public static object GetTarget(DXPopupMenu menu)
        {
            return menu.Tag;
        }

        /// <summary>
        /// Creates a sub menu item. Since DevExpress doesn't have a command framework, we need to add a layer above
        /// their popup menu interface
        /// </summary>
        public static DXSubMenuItem AddSubMenuItem(WxMenuEventArgsBase e, EventHandler beforePopup)
        {
            // The beforePopup handler is passed as the item's event handler so its children can be
            // filled when it opens.
            DXSubMenuItem item = new DXSubMenuItem(e.Caption, beforePopup);
            item.BeginGroup = e.StartNewGroup;
            item.Enabled = e.Enabled;
            item.Tag = e.Tag;
            e.Menu.Items.Add(item);
            return item;
        }

    } // End class WxContextMenuManager

    /// <summary>
    /// Used by the ContextMenuManager commands to process what the poupup event behavior for a given command need to be
    /// Our dictionary types with menu event adders use code lamda or methods code extracted foward 
    /// </summary>
    public abstract class WxMenuEventArgsBase
    {
        /// <summary>
        /// Defaults the target to the menu's Tag, with a null menu giving a null target.
        /// </summary>
        public WxMenuEventArgsBase(DXPopupMenu menu) : this(menu, menu == null ? null : menu.Tag) { }

        public WxMenuEventArgsBase(DXPopupMenu menu, object target)
        {
            Menu = menu;
            Tag = target;
            // Items start disabled when there is no target; callers must set Enabled to true
            // explicitly for target-less commands.
            Enabled = (target != null);
        }

        public string Caption { get; set; }



        /// <summary>
        /// Event to be handled when the menu item is selected.
        /// </summary>
        public virtual EventHandler ClickHandler { get; set; }

        /// <summary>
        /// Whether the menu item to be added is enabled. If false, the menu item is greyed and clicking does nothing.
        /// </summary>
        public virtual bool Enabled { get; set; }

        public virtual bool ItemChecked { get; set; }

        /// <summary>
        /// Whether to add a separator line before the menu item
        /// so it starts a new group of items. 
        /// </summary>
        public bool StartNewGroup { get; set; }

        /// <summary>
        /// A target object for menu actions. Useful for allowing a single menu command
        /// to operate on any number of types/instances.  E.g. RefreshPODetailCommand can accept
        /// various PODetail-related objects
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// The popup menu the menu item will be added to
        /// </summary>
        public DXPopupMenu Menu { get; set; }

        /// <summary>
        /// Permission required to access the menu command. If not specified, the permission of the command in the Dispatcher will be used.
        /// If null, no permission check is performed and the menu item is always enabled
        /// </summary>
        public virtual string Permission { get; set; }
    }

    /// <summary>
    /// Our legacy menu action eventn utilizes this class
    /// </summary>
    public class WxMenuEventArgs : WxMenuEventArgsBase
    {
        public WxMenuEventArgs(DXPopupMenu menu) : base(menu) { }
    }

    /// <summary>
    /// The UI command dispatcher menu commands use a menu argument to specify Their action behavior within a Popup menu event
    /// </summary>
    public class WxMenuCommandDispatcherArgs : WxMenuEventArgsBase
    {
        private EventHandler _handler;

        public WxMenuCommandDispatcherArgs(DXPopupMenu menu, string commandName) : this(menu, commandName, null) { }
        public WxMenuCommandDispatcherArgs(DXPopupMenu menu, string commandName, object target) : base(menu, target)
        {
            CommandName = commandName;
            // The default click fires the dispatcher command; assigning ClickHandler replaces it.
            _handler = new EventHandler(this.ClickEventHandler);
            UICommand cmd = null;
            // Unknown command names fail at menu-build time instead of at click time.
            if (!Dispatcher.CommandTable.TryGetValue(commandName, out cmd))
                throw new ArgumentException("Unknown command " + CommandName);

            Caption = cmd.Description;
        }

        public string CommandName { get; protected set; }

        public override bool Enabled
        {
            get
            {
                // Both the locally set flag and the dispatcher's own enable check must pass.
                // Setting this to true cannot enable a command the dispatcher rejects.
                return base.Enabled && Dispatcher.IsEnabled(CommandName, Menu, CommandTarget);
            }

            set
            {
                base.Enabled = value;
            }
        }
        public object CommandTarget { get { return Tag; } }


        public override EventHandler ClickHandler
        {
            get
            {
                return _handler;
            }

            set
            {
                _handler = value;
            }
        }


        protected void ClickEventHandler(object sender, EventArgs e)
        {
            // Use the target to actually fire the command
            Dispatcher.ExecuteCommand(CommandName, sender, CommandTarget);
        }
    }
}
