/*
 * Builds the DevExpress right-click menus for serial ID records, kits, kit memberships, PO detail
 * lines and each-order rows. Each Add method reads the clicked object with
 * WxContextMenuManager.GetTarget and appends items that either pass the object to a named command
 * through the dispatcher or call a click handler defined here. The Set Status, Properties and View
 * submenus are filled by handlers given to AddSubMenuItem. Those handlers, like the other click
 * handlers, get the serial ID back from the menu item that raised the event through
 * GetCurrentSerialId. Status entries keep a StatusMenuItemArgs in their Tag, which
 * ChangeSerialStatus hands to the status change command, while AddToAssembly runs a kit lookup, an
 * excess-component check and then either a bin transfer or a status change save.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Menu;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using static ValviVik.CribMaster.Data.Reports;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls;
using ValviVik.CribMaster.UI.Util;
using SerialItemManager = ValviVik.CribMaster.BOL.Managers.SerialItemManager;

namespace ValviVik.CribMaster.UI.ContextMenus
{
    /// <summary>
    /// Holds the serial ID menu builder and the handlers its items call; it keeps no fields, so
    /// every handler works only from the sender and arguments it receives.
    /// </summary>
    public static class ItemSerialMenuItems
    {

        /// <summary>
        /// The target can be null or some other type, which makes itemSerial null. Items whose
        /// Enabled expression tests itemSerial are then added but disabled, and the kit-only block
        /// is left out. The order of the calls below is the order of the menu.
        /// </summary>
        public static void AddItemSerialMenuItems (DXPopupMenu menu)
        {
            ItemSerial itemSerial = WxContextMenuManager.GetTarget(menu) as ItemSerial;
            // Non-null only when the menu belongs to a grid view; the View submenu and the RFID
            // lookup item need it to reach the grid's host.
            GridViewMenu gridMenu = menu as GridViewMenu;

            //- Add New Item
            WxContextMenuManager.AddNewObjectMenuItem(menu, typeof(ItemSerial));

            // - Properties
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu)
            {
                Caption = "Serial ID Properties",
                Enabled = itemSerial != null && Commands.Dispatcher.IsEnabled("PropertyPage", menu, itemSerial) && !itemSerial.IsNew,
                ClickHandler = CommonHandlers.EditProperties<ItemSerial>
            });
            // No Enabled value is set here; the item only carries the command name and the target
            // to the dispatcher.
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "DeleteObjectRecord", itemSerial) { Caption = "Delete Serial ID" });

            WxContextMenuManager.AddRenameMenuItem<ItemSerial>(menu, itemSerial);

            // The handler adds links to the records that the serial ID points to, so the submenu
            // depends on which keys are filled in.
            WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(menu) { Caption = "Properties" }, PropertiesSubMenu);
            // Begin Certify Tools
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "CertifyGaugeCommand", itemSerial) { Caption = "Certify/Calibrate Gauge", StartNewGroup = true});
            // End Certify Tools

            //- Set Status
            WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(menu) { Caption = "Set Status" }, SetStatusSubMenu);


            //- Add to assembly
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu)
            {
                Caption = "Add to assembly",
                ClickHandler = AddToAssembly,
                Permission = "Kit:Assemble Kit",
                Enabled = itemSerial != null && itemSerial.IsStatusTransitionAvailable(GaugeStatuses.InService, true)
            });

            // Transfer Inventory menu item
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "TransferItems", itemSerial)
            {
                Enabled = itemSerial != null && itemSerial.CanTransfer(Data.Transfers.TransferTypes.StockTransfer)
            });

            // Specialized options for Kits
            if (itemSerial != null && itemSerial.IsItemType(ItemTypes.Kit))
            {
                // Print Kit Component Label
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintKitComponentLabels", itemSerial) { StartNewGroup = true });

                // Inspect/Component Detail option
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "InspectKitCommand", itemSerial));

                // Add transfers option
                WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Assembly transfers", ClickHandler = AssemblyTransfers, Permission="Transfers:Complete Transfers" });

                // Disassemble Kit option
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "DisassembleKitCommand", itemSerial));

                // Status Report
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintKitStatusReport", itemSerial));
            }

            // The View submenu is added only when the grid sits inside a WxGridHost, because its
            // check items read and toggle filters on that host.
            if (gridMenu != null)
            {
                // FindParentControl returns null when no WxGridHost encloses the grid control; the
                // item is then skipped.
                WxGridHost gridHost = ControlFactory.FindParentControl<WxGridHost>(gridMenu.View.GridControl);
                if (gridHost != null)
                {
                    // Filter items for view option
                    WxContextMenuManager.AddSubMenuItem(
                        new WxMenuEventArgs(menu) { Caption = "View", StartNewGroup = true },
                        (object sender, EventArgs args) => { ViewSubMenu(sender, gridHost); }
                        );
                }
            }

            // Print One Serial ID Label
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintOneSerialIdLabel", itemSerial) { StartNewGroup = true });

            // Review Serial ID Custom Fields
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ReviewSerialIDCustomFields", itemSerial));

            // Add RFID Tag lookup option to context menu
            if (gridMenu != null)
            {
                // The host is looked up again here because the earlier variable is scoped to the
                // View block.
                WxGridHost gridHost = ControlFactory.FindParentControl<WxGridHost>(gridMenu.View.GridControl);
                if (gridHost != null)
                {
                    // Added with gridMenu rather than through WxMenuEventArgs, and only when a
                    // grid host exists, because the result is applied as a list filter on that
                    // host.
                    WxContextMenuManager.AddMenuItem(gridMenu, "Scan RFID Tag to Lookup Serial ID...", (object sender, EventArgs args) =>
                    {
                        RFIDTagCaptureForm rForm = new RFIDTagCaptureForm() { StartPosition = FormStartPosition.CenterParent };
                        rForm.SetBindingSource(new BindingSource() { DataSource = null });
                        using (rForm)
                        {
                            rForm.ShowDialog();
                            // A cancelled dialog leaves the grid unchanged. So does a dialog that
                            // captured zero tags or more than one, since only a single tag can
                            // name one serial ID.
                            if (rForm.DialogResult != DialogResult.Cancel && rForm.RFIDTagCaptureControl.CumulativeTags.Count == 1)
                            {
                                string tag = rForm.RFIDTagCaptureControl.CumulativeTags[0];
                                // Finds the first RFID record whose RFID column equals the scanned
                                // tag; the tag is passed as a format argument, not joined into the
                                // text.
                                RFID rfid = RFID.GetFirst("RFID={0}", string.Empty, tag);
                                // A tag that is unknown, or that is not linked to a serial ID,
                                // adds no filter.
                                if (rfid != null && !string.IsNullOrEmpty(rfid.SerialID))
                                {
                                    // Builds the criteria SerialID = value; a tag linked to serial
                                    // "S100" gives a filter that keeps only the S100 row.
                                    BinaryOperator where = new DevExpress.Data.Filtering.OperandProperty("SerialID") == new DevExpress.Data.Filtering.OperandValue(rfid.SerialID);
                                    gridHost.ApplyListFilter(string.Empty, where);
                                }
                            }
                        }
                    });
                }
            }

            // Assign Serial ID tag(s)
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "AssignRFIDTags", itemSerial) { Caption = "Assign RFID to Serial ID", StartNewGroup = true });

            // Unassign A Single RFID tag
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "UnassignSingleRFIDTag", itemSerial) { Caption = "Unassign Single Serial ID RFID Tag..." });

            // Mobile view options
            CommonMenuItems.AddMobileViewMenuItems(menu);
        }

        /// <summary>
        /// Returns the ItemSerial behind the menu item that raised the event, or null; every
        /// handler that uses it either stops on null or passes it on unchecked.
        /// </summary>
        public static ItemSerial GetCurrentSerialId(object sender)
        {
            return WxContextMenuManager.GetObjectFromMenuItem<ItemSerial>(sender);
        }

        #region ========== SetStatusSubMenu ==========

        /// <summary>
        /// Fills the Set Status submenu. The first entry is a disabled, checked entry that shows
        /// the current status. After it comes one entry per available transition.
        /// </summary>
        public static void SetStatusSubMenu(object sender, EventArgs e)
        {
            DXSubMenuItem menuItem = sender as DXSubMenuItem;
            if (menuItem == null)
            {
                return;
            }

            ItemSerial itemSerial = GetCurrentSerialId(sender);
            if (itemSerial == null)
            {
                return;
            }

            // A null Status is read as 0 by GetValueOrDefault, so the header shows whatever
            // description the list gives status 0.
            menuItem.Items.Add(new DXMenuCheckItem(SerialStatusList.GetDescription(itemSerial.Status.GetValueOrDefault()), true) { Enabled = false });

            foreach (SerialStatusTransition transition in itemSerial.AvailableStatusTransitions())
            {
                // Transitions flagged FillFormData are left out of this menu entirely, whatever
                // the user's permissions.
                if ((transition.Flags & SerialStatusTransitionFlags.FillFormData) == SerialStatusTransitionFlags.FillFormData)
                {
                    continue;
                }

                // The caption is the target status description and the click goes to
                // ChangeSerialStatus, which reads the transition and the serial from the Tag set
                // below.
                DXMenuItem subMenuItem = new DXMenuItem(SerialStatusList.GetDescription((int)transition.ToStatus), ChangeSerialStatus);
                StatusMenuItemArgs args = new StatusMenuItemArgs();
                args.SerialStatusTransition = transition;
                args.ItemSerial = itemSerial;
                subMenuItem.Tag = args;

                // A transition the user may not perform stays visible but disabled.
                subMenuItem.Enabled = itemSerial.HasStatusPermission(transition);

                // for the first item, start a new menu group
                if (menuItem.Items.Count == 1)
                {
                    // Count is 1 only while the status header is the sole entry, so just the first
                    // transition added gets a separator; with three transitions, only the first
                    // begins a group.
                    subMenuItem.BeginGroup = true;
                }

                menuItem.Items.Add(subMenuItem);
            }
        }

        /// <summary>
        /// Runs when a status entry is clicked. A sender that is not a DXMenuItem, or a Tag that is
        /// not a StatusMenuItemArgs, leaves the status unchanged. Otherwise the args, with
        /// ForceSave still null, go to the status change command.
        /// </summary>
        public static void ChangeSerialStatus(object sender, EventArgs e)
        {
            DXMenuItem menuItem = sender as DXMenuItem;
            if (menuItem == null)
            {
                return;
            }

            StatusMenuItemArgs args = menuItem.Tag as StatusMenuItemArgs;
            if (args == null)
            {
                return;
            }

            Dispatcher.ExecuteCommand("ItemSerialStatusChangeCommand", sender, args);
        }

        #endregion // SetStatusSubMenu

        /// <summary>
        /// Lets the user pick a kit for the clicked serial ID and then attaches the serial to it.
        /// When the kit already holds enough of that item, the user must confirm. The attach is a
        /// bin transfer when both records have a crib bin. Otherwise it is a status change to
        /// InService linked to the kit, and the user may be asked to review it before it is saved.
        /// </summary>
        public static void AddToAssembly(object sender, EventArgs e)
        {
            ItemSerial childSerialId = GetCurrentSerialId(sender);
            if (childSerialId == null)
            {
                return;
            }

            // Prompt for kit
            SQLFilterBuilder filter = new SQLFilterBuilder();
            // Lists only kits, never the child serial itself, and drops kits in the four statuses
            // named here. The values go in as format arguments in {0} to {5} order.
            filter.AppendFormat("ItemType={0} AND ItemSerial.SerialID<>{1} AND ItemSerial.Status NOT IN ({2},{3},{4}, {5})", (int)ItemTypes.Kit, childSerialId.SerialID, (int)GaugeStatuses.OutOfService, (int)GaugeStatuses.Disposed, (int)GaugeStatuses.Disassembled, (int)GaugeStatuses.Damaged);
            // A kit is kept when either its certified-system flag or its lock flag is null or
            // zero; only kits with both set are excluded.
            filter.AppendWhereSQL("AND", "(CertifiedSystem IS NULL OR CertifiedSystem =0 OR ItemSerial.Locked IS NULL OR ItemSerial.Locked=0)");

            // The BOM-lock exclusion is added only when the AllowLockKitBOM option is on; it
            // defaults to false when the setting is missing.
            if (GlobalSettingsCache.Get("Options", "AllowLockKitBOM", false))
            {
                filter.AppendWhereSQL("AND", "(LockKitBOM IS NULL OR LockKitBOM = 0)");
            }

            var list = ObjectListFactory.GetLookupList(typeof(ItemSerial), filter, "SERIALID");
            GenericLookupForm lookup = new GenericLookupForm
            {
                LabelText = "Select the assembly to which this Serial ID should be assigned from the list below:",
                Text = "Add To Assembly",
                DataSource = list
            };

            using (lookup)
            {
                if (lookup.ShowDialog() == DialogResult.OK)
                {
                    // A selected row that is not an ItemSerial, or no selection, ends the handler
                    // without changes.
                    ItemSerial parentSerial = lookup.SelectedRow as ItemSerial;
                    if (parentSerial != null)
                    {
                        // Ask if this add would be creating an excess component in the kit
                        int serializedQty = KIT.GetSerializedQuantity(parentSerial.SerialID, childSerialId.ItemNumber);
                        int bomQty = KIT.GetBOMQuantity(parentSerial.ItemNumber, childSerialId.ItemNumber);

                        // Adding one more component when the kit already holds at least the BOM
                        // count creates an excess. For example, with a BOM of 2 and 2 serialized,
                        // the message shows a new count of 3 and an excess of 1. Any answer but
                        // Yes, including Cancel, stops before anything is saved.
                        if (serializedQty >= bomQty)
                        {
                            if (WxMessageBox.Show(Resources.IDS_MSG_NEWEXCESSCOMPONENT,
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error,
                                new object[] { parentSerial.ItemNumber, bomQty, childSerialId.ItemNumber, serializedQty + 1, (serializedQty + 1) - bomQty, parentSerial.SerialID }) != DialogResult.Yes)
                            {
                                return;
                            }
                        }

                        // Both crib bins must be non-empty for the transfer path; if either is
                        // empty the status change path is used.
                        if (!string.IsNullOrEmpty(childSerialId.CribBin) && !string.IsNullOrEmpty(parentSerial.CribBin))
                        {
                            // If both sides are tracking at OB, the add to assembly should be an OB bin transfer.
                            TransferManager.AddToAssembly(childSerialId, parentSerial);
                        }
                        else
                        {
                            // Create entry in the status change table
                            SerialItemManager.StatusSetter changeStatus = SerialItemManager.StatusSetter.Create(
                                childSerialId.SerialID,
                                GaugeStatuses.InService,
                                null, /* no comment */
                                -1,  /* no employee */
                                parentSerial.SerialID, /* serial id */
                                Data.Transfers.TransferTypes.SerialIdAssembly,
                                SerialStatusTransitionFlags.AllowStatusOverride | SerialStatusTransitionFlags.Internal);

                            // An invalid setter is shown in StatusChangeForm for review, and only
                            // a Yes result goes on; a valid setter skips the form.
                            if (!changeStatus.IsValid)
                            {
                                StatusChangeForm form = new StatusChangeForm(changeStatus,
                                    true,
                                    true,
                                    false);
                                using (form)
                                {
                                    // Give them a chance to change their mind
                                    if (form.ShowDialog() != DialogResult.Yes)
                                    {
                                        return; // Cancel the save operation
                                    }
                                }
                            }

                            // The save runs only when ShowWarningsOrErrors returns true; Save
                            // returns the saved setter, which replaces the local one.
                            if (ExceptionHelper.ShowWarningsOrErrors(changeStatus))
                            {
                                changeStatus = changeStatus.Save();
                            }
                        }

                        // Runs after either path, also when the save was skipped at the warnings
                        // check, but not after a cancel, which returns earlier.
                        UIController.RefreshCurrentMDIPage();
                    }
                }
            }
        }

        /// <summary>
        /// Passes whatever GetCurrentSerialId returned to the inspect command, null included,
        /// unlike AssemblyTransfers which checks first.
        /// </summary>
        public static void InspectKit(object sender, EventArgs e)
        {
            ItemSerial itemSerial = GetCurrentSerialId(sender);
            Dispatcher.ExecuteCommand("InspectKitCommand", sender,  itemSerial); 
            
        }

        /// <summary>
        /// The transfers command receives the serial ID string rather than the object; nothing is
        /// dispatched when no serial is found.
        /// </summary>
        public static void AssemblyTransfers(object sender, EventArgs e)
        {
            ItemSerial itemSerial = GetCurrentSerialId(sender);
            if (itemSerial != null)
            {
                Dispatcher.ExecuteCommand("CompleteTransfers", sender, itemSerial.SerialID);
            }
        }

        /// <summary>
        /// Fills the View submenu with four check items. Each starts from the host's current filter
        /// state and toggles that filter when changed. gridHost reaches the handlers through the
        /// closures, so the submenu keeps a reference to the host it was built for.
        /// </summary>
        public static void ViewSubMenu(object sender, WxGridHost gridHost)
        {
            DXSubMenuItem menuItem = sender as DXSubMenuItem;
            if (menuItem == null) return;

            DXMenuCheckItem checkItem = new DXMenuCheckItem("Durable", gridHost.GetItemTypeFilter(ItemTypes.DurableGoodsType));
            // The handler toggles the host filter instead of passing the new checked value, so
            // each change of the check flips the filter once.
            checkItem.CheckedChanged += (object s, EventArgs e) => { gridHost.ToggleItemTypeFilter(ItemTypes.DurableGoodsType); };
            menuItem.Items.Add(checkItem);

            checkItem = new DXMenuCheckItem("Gauge", gridHost.GetItemTypeFilter(ItemTypes.GaugeType));
            checkItem.CheckedChanged += (object s, EventArgs e) => { gridHost.ToggleItemTypeFilter(ItemTypes.GaugeType); };
            menuItem.Items.Add(checkItem);

            checkItem = new DXMenuCheckItem("Kit", gridHost.GetItemTypeFilter(ItemTypes.Kit));
            checkItem.CheckedChanged += (object s, EventArgs e) => { gridHost.ToggleItemTypeFilter(ItemTypes.Kit); };
            menuItem.Items.Add(checkItem);

            checkItem = new DXMenuCheckItem("Inspected Tool", gridHost.GetInspectedToolFilter());
            checkItem.CheckedChanged += (object s, EventArgs e) => { gridHost.ToggleInspectedToolFilter(); };
            menuItem.Items.Add(checkItem);
        }

        /// <summary>
        /// Adds a property link for each of the serial's item number, crib bin, employee and parent
        /// kit that is non-empty; a serial with none of them gets an empty submenu.
        /// </summary>
        public static void PropertiesSubMenu(object sender, EventArgs e)
        {
            DXSubMenuItem menu = sender as DXSubMenuItem;
            if (menu == null)
            {
                return;
            }

            ItemSerial itemSerial = GetCurrentSerialId(sender);
            if (itemSerial == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(itemSerial.ItemNumber))
            {
                WxContextMenuManager.AddPropertyByKeyItem(sender, menu.Items, typeof(INVENTRY), itemSerial.ItemNumber, "Inventory Item");
            }

            if (!string.IsNullOrEmpty(itemSerial.CribBin))
            {
                WxContextMenuManager.AddPropertyByKeyItem(sender, menu.Items, typeof(STATION), itemSerial.CribBin, "Bin");
            }

            if (!string.IsNullOrEmpty(itemSerial.SerialIDEmployee))
            {
                WxContextMenuManager.AddPropertyByKeyItem(sender, menu.Items, typeof(EMPLOYEE), itemSerial.SerialIDEmployee, "Employee");
            }

            if (!string.IsNullOrEmpty(itemSerial.ParentID))
            {
                // ParentID is opened as another ItemSerial, the kit that holds this serial.
                WxContextMenuManager.AddPropertyByKeyItem(sender, menu.Items, typeof(ItemSerial), itemSerial.ParentID, "Kit Serial ID");
            }
        }

    }

    /// <summary>
    /// Carries a status transition and its serial ID inside a menu item's Tag from SetStatusSubMenu
    /// to the status change command. ForceSave starts null, and nothing in these menus sets it.
    /// </summary>
    public class StatusMenuItemArgs
    {
        public SerialStatusTransition SerialStatusTransition;
        public ItemSerial ItemSerial;
        public bool? ForceSave = null;
    }

    internal static class KitMenuItems
    {

        /// <summary>
        /// Adds only a link to the kit's inventory item, with no caption given, and nothing at all
        /// when the target is not a KIT.
        /// </summary>
        public static void AddKitMenuItems(DXPopupMenu menu)
        {
            KIT target = WxContextMenuManager.GetTarget(menu) as KIT;
            if (target == null)
            {
                return;
            }

            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(INVENTRY), target.ItemNumber);
        }

        public static void AddInKitsMenuItems(DXPopupMenu menu)
        {
            ValviVik.CribMaster.Data.Query.InKits target = WxContextMenuManager.GetTarget(menu) as ValviVik.CribMaster.Data.Query.InKits;
            if (target == null)
            {
                return;
            }

            // The format string has no placeholder, so KitNumber is not used and the caption is
            // always "Item properties".
            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(INVENTRY), target.KitNumber, string.Format("Item properties", target.KitNumber));
            // Opens the KIT record by its Id, showing the component line rather than the kit item.
            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(KIT), target.Id, "Kit component detail");
        }
    }

    public static class PODetailMenu
    {

        public static void AddPODetailMenuItems(DXPopupMenu menu)
        {
            // The target only needs to expose a PO detail through IContainsComponent; either a
            // missing target or a null component adds no items.
            IContainsComponent<PODETAIL> target = WxContextMenuManager.GetTarget(menu) as IContainsComponent<PODETAIL>;
            if (target == null) return;

            PODETAIL detail = target.GetComponent();
            if (detail == null) return;

            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(PODETAIL), detail.Id, "PO Detail Line Item Properties");
            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(PO), detail.PONumber, "PO Properties");

            // The request link is added only when ReqDetNo is set and non-zero.
            if (detail.ReqDetNo.GetValueOrDefault(0) != 0)
            {
                WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(RequestDetail), detail.ReqDetNo, "Request Line Item Properties");
            }

            // BeginGroup is set on the item AddPropertyByKeyItem returns, so the bin, crib and
            // item links form a new group.
            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(STATION), detail.CribBin, "Bin Properties").BeginGroup = true;
            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(Crib), detail.Crib, "Crib Properties");

            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(INVENTRY), detail.Item, "Inventory Item Properties");
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ExamineItem", detail.Item) { StartNewGroup = true });
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ShowItemLocation", detail.Item));

            // The RFID assign and print items are added only when the line has an item number; the
            // PO label item below is added either way.
            if (!string.IsNullOrEmpty(detail.Item))
            {
                // Assign RFID Tag to Item
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "AssignRFIDTags", detail.InventoryItem) 
                { 
                    Caption = "Assign RFID Tag to Item: " + detail.Item, StartNewGroup = true 
                });

                // Assign Bin RFID Tag
                if (!string.IsNullOrEmpty(detail.CribBin))
                {
                    // Bin tags are assigned by passing string.Empty as the command target and the
                    // bin's STATION record in Tag.
                    WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "AssignRFIDTags", string.Empty) { Caption = "Assign RFID Tag to CribBin: " + detail.CribBin, Tag = STATION.Get(detail.CribBin) });
                }
                // A second bin item appears only when the received-to bin differs from the ordered
                // bin. The comparison is string.Equals, which is ordinal and case-sensitive, so
                // "A1" and "a1" give two items.
                if (!string.IsNullOrEmpty(detail.ReceivedToCribBin) && !string.Equals(detail.ReceivedToCribBin, detail.CribBin))
                {
                    WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "AssignRFIDTags", string.Empty) { Caption = "Assign RFID Tag to CribBin: " + detail.ReceivedToCribBin, Tag = STATION.Get(detail.ReceivedToCribBin) });
                }

                //Print RFID tags
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintRFIDTags", detail.InventoryItem) 
                { 
                    Caption = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_PRINTRFIDTAGFORITEM, detail.Item),
                    StartNewGroup = true
                });

                // Mirrors the assign block: the ordered bin first, then the received-to bin only
                // when it differs.
                if (!string.IsNullOrEmpty(detail.CribBin))
                {
                    WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintRFIDTags", string.Empty)
                    {
                        Caption = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_PRINTRFIDTAGFORCRIBBIN, detail.CribBin),
                        Tag = STATION.Get(detail.CribBin)
                    });
                }
                if (!string.IsNullOrEmpty(detail.ReceivedToCribBin) && !string.Equals(detail.ReceivedToCribBin, detail.CribBin))
                {
                    WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintRFIDTags", string.Empty)
                    {
                        Caption = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_PRINTRFIDTAGFORCRIBBIN, detail.ReceivedToCribBin),
                        Tag = STATION.Get(detail.ReceivedToCribBin)
                    });
                }

                // The bulk print item exists only when the grid's list is a ReceiveOneItemList;
                // other lists get no bulk option.
                ReceiveOneItemList poDetailLines = WxContextMenuManager.GetGridListObject(menu) as ReceiveOneItemList;
                if (poDetailLines != null)
                { 
                    // The query is deferred. Count() runs it once here, and Tag holds the query
                    // itself, so it is run again over the list when the command enumerates it.
                    var items = from ri in poDetailLines where ri.RecdQuantity > 0 select ri;

                    // With no line received above zero the bulk item is not added; e.g. lines with
                    // quantities 0 and 3 give a tag holding just the second line.
                    if (items.Count() > 0)
                    {
                        WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintRFIDTags", string.Empty)
                        {
                            Caption = ValviVik.CribMaster.BOL.Properties.Resources.IDS_PRINTRFIDFORALLRXS,
                            Tag = items
                        });
                    }
                }
            }

            //Print PO Line label
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintPOLabels", target.GetComponent()) { StartNewGroup = true });
        }
    }

    /// <summary>
    /// Builds the menu for an each-order row: property links for its bin, item, vendor and request,
    /// then item commands.
    /// </summary>
    public static class EachOrderDataMenu
    {

        public static void AddMenuItems(DXPopupMenu menu)
        {
            EachOrderData target = WxContextMenuManager.GetTarget(menu) as EachOrderData;
            if (target == null)
            {
                return;
            }

            // No captions are passed, unlike the PO detail menu, and the three links are added
            // whatever their keys hold.
            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(STATION), target.CribBin);
            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(INVENTRY), target.ItemNumber);
            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(VENDOR), target.VendorNumber);

            // As with PO details, the request link appears only for a non-null, non-zero ReqDetNo.
            if (target.ReqDetNo.GetValueOrDefault(0) != 0)
            {
                WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(RequestDetail), target.ReqDetNo);
            }

            // Both item commands receive the item number string, and the first starts a new group
            // below the property links.
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ExamineItem", target.ItemNumber) { StartNewGroup = true });
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ShowItemLocation", target.ItemNumber));
        }
    }

}
