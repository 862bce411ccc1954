/*
 * Builds the right-click menu for a grid of transfer requests. It takes the row the menu was
 * opened on, finds the enclosing CompleteTransfersControl, and adds items whose enabled state
 * depends on that row. Group items act on every visible row that shares the target's batch ids.
 * Print commands get either the selected rows as a list or the single target. The Properties and
 * Bins submenus are filled by handler methods that read the transfer request from the submenu
 * item's Tag and add links to the related records.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using static ValviVik.CribMaster.Data.Transfers;
using ValviVik.CribMaster.UI.Controls;
using TransferStatuses = ValviVik.CribMaster.Data.TransferStatuses;
namespace ValviVik.CribMaster.UI.ContextMenus
{
    public static class CompleteTransfersMenuItems
    {
        /// <summary>
        /// Adds complete transfers dependent menu items to the <paramref name="menu"/>.
        /// </summary>
        /// <param name="menu"></param>
        public static void AddCompleteTransfersMenuItems(DXPopupMenu menu)
        {
            // The target is null when the menu was not opened on a TransferRequest row. The checks
            // below keep most items disabled in that case.
            TransferRequest targetObject = WxContextMenuManager.GetTarget(menu) as TransferRequest;
            GridViewMenu gridMenu = menu as GridViewMenu;
            // The control is looked up through the grid's parent chain. It is null if the grid is
            // not hosted inside a CompleteTransfersControl, and the Track item checks for that.
            CompleteTransfersControl completeTransfersControl = ControlFactory.FindParentControl<CompleteTransfersControl>(gridMenu.View.GridControl);

            // PropertiesSubMenu is passed as the handler that adds this submenu's entries.
            WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(menu) { Caption = "Properties" }, PropertiesSubMenu);
            // Only the focused row handle is passed, so Delete acts on one row even when several
            // rows are selected.
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Delete...", Enabled=(targetObject!=null && targetObject.CanDelete()), ClickHandler = (sender, args) => {
                completeTransfersControl.DeleteTransfers(new[] { gridMenu.View.FocusedRowHandle });
            }});
            WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(menu) { Caption = "Bins", StartNewGroup=true }, BinsSubMenu);
            // When there is no target, an empty item number is dispatched instead of null.
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ShowItemLocation", targetObject == null ? string.Empty : targetObject.ItemNumber) { StartNewGroup = true });
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "AssembleKit", targetObject));
            // Copies the requested quantity into the transfer quantity for every visible row in
            // the same TransferBatchId batch, for example a batch of three rows each get
            // TsfQuantity set to their own Quantity. Rows grouped only by SiteTransferBatchId are
            // matched on SiteTransferBatchId as well.
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) {  StartNewGroup = true, Caption = "Set Quantity for Group", Enabled=(targetObject!=null && IsGroup( targetObject )), ClickHandler = (sender, evt) => {
                for (int i = 0; i < gridMenu.View.RowCount; i++) {
                    TransferRequest tr = gridMenu.View.GetRow( i ) as TransferRequest;
                    if (tr!=null && IsGroup( tr ) && tr.TransferBatchId == targetObject.TransferBatchId && (targetObject.TransferBatchId > 0 || tr.SiteTransferBatchId == targetObject.SiteTransferBatchId)) {
                        tr.TsfQuantity = tr.Quantity;
                    }
                }
            }});
            // This uses the same matching rule as the quantity item. For example, a target with
            // TransferBatchId 0 and SiteTransferBatchId 7 selects only rows that also have
            // TransferBatchId 0 and SiteTransferBatchId 7. With TransferBatchId 12, every grouped
            // row with TransferBatchId 12 is selected, whatever its site id. Existing selections
            // are not cleared first.
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Select Items in Group", Enabled = (targetObject!=null && IsGroup( targetObject )), ClickHandler = (sender, evt) => {
                for (int i = 0; i < gridMenu.View.RowCount; i++) {
                    TransferRequest tr = gridMenu.View.GetRow( i ) as TransferRequest;
                    if (tr != null && IsGroup( tr ) && tr.TransferBatchId == targetObject.TransferBatchId && (targetObject.TransferBatchId > 0 || tr.SiteTransferBatchId == targetObject.SiteTransferBatchId)) {
                        gridMenu.View.SelectRow( i );
                    }
                }
            }});
            // Tracking is offered only for transfers that are not yet Complete, and only when a
            // parent control was found to do the tracking.
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Track current transfer location...", Enabled = (completeTransfersControl != null && targetObject != null && targetObject.TransferStatus != TransferStatuses.Complete), ClickHandler = (sender, evt) => {
                    completeTransfersControl.TrackFocusedTransfer();                
            }});
            // This item is enabled only for grouped serial issue or serial receipt transfers.
            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu) { Caption = "Auto-select Serial IDs for Group", Enabled = (targetObject != null && IsGroup( targetObject ) && (targetObject.TransferType == TransferTypes.SerialIssue || targetObject.TransferType == TransferTypes.SerialReceipt)), ClickHandler = (sender, evt) => {
                Commands.Dispatcher.ExecuteCommand("NotImplemented", sender);
            }});
            // The object cast picks the dispatcher argument overload that takes an object payload.
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintReplenishmentReport", (object)targetObject) { Caption = "Print Replenishment Rep&ort", StartNewGroup = true });
            object obj;
            // When more than one row is selected, the label and sheet commands get a list of every
            // selected TransferRequest. Otherwise they get the single target, which may be null.
            // For example, three selected data rows produce a list of three.
            if (gridMenu.View.SelectedRowsCount > 1)
            {
                List<TransferRequest> list = new List<TransferRequest>(gridMenu.View.SelectedRowsCount);
                foreach (int i in gridMenu.View.GetSelectedRows())
                {
                    TransferRequest tr = gridMenu.View.GetRow( i ) as TransferRequest;
                    // Selected rows that are not TransferRequest objects are left out of the list.
                    if (tr != null)
                    {
                        list.Add( tr );
                    }
                }
                obj = list;
            }
            else
            {
                obj = targetObject;
            }
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintTransferLabel", obj) { Caption = "Print Transfer Lab&el" });
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintTransferSheet", obj) { Caption = "Print Transfer S&heet" });
            // Enabled is computed with IsGroup, which returns false for a null target, so no
            // separate null check is needed here.
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "PrintTransferGroupList", (object)targetObject) { Caption = "Print Transfer Group List", Enabled = IsGroup(targetObject) });
        }

        /// <summary>
        /// A row counts as grouped when either batch id is positive. Zero or negative ids in both
        /// fields mean it is a standalone transfer.
        /// </summary>
        private static bool IsGroup(TransferRequest tr) { return tr != null && (tr.TransferBatchId > 0 || tr.SiteTransferBatchId > 0); }

        /// <summary>
        /// Gets the current transfer request of the specified <paramref name="sender"/>.
        /// </summary>
        public static TransferRequest GetCurrentTransferRequest(object sender)
        {
            // The menu item's Tag is the source of the transfer request. A sender that is not a
            // DXMenuItem raises InvalidOperationException rather than returning null.
            DXMenuItem me = sender as DXMenuItem;
            if (!(sender is DXMenuItem)) throw new InvalidOperationException();
            return me.Tag as TransferRequest;
        }

        public static void PropertiesSubMenu(object sender, EventArgs e)
        {
            // The handler returns quietly when the sender is not a submenu item. Only a submenu
            // item has an Items collection to add to.
            var dxsubmenu = (sender as DXSubMenuItem);
            if (dxsubmenu == null) return;
            TransferRequest tr = GetCurrentTransferRequest(sender);
            if (tr == null) return;
            // Each link is added only when its key is present: a non-empty string, or a positive
            // crib number. Each link is enabled only if the current user has the matching access
            // right. Both serial links use the gauge view right.
            if (!string.IsNullOrEmpty(tr.ItemNumber)) {
                WxContextMenuManager.AddPropertyByKeyItem(sender, dxsubmenu.Items, typeof(INVENTRY), tr.ItemNumber, "Inventory Item").Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Inventory:View Item");
            }
            if (!string.IsNullOrEmpty(tr.OrderingEmployee)) {
                WxContextMenuManager.AddPropertyByKeyItem(sender, dxsubmenu.Items, typeof(EMPLOYEE), tr.OrderingEmployee, "Employee").Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Employee:View Employee");
            }
            if (!string.IsNullOrEmpty(tr.SerialId)) {
                WxContextMenuManager.AddPropertyByKeyItem(sender, dxsubmenu.Items, typeof(ItemSerial), tr.SerialId, "Serial ID").Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Gauge:View Gauge");
            }
            if (!string.IsNullOrEmpty(tr.KitSerialId)) {
                WxContextMenuManager.AddPropertyByKeyItem(sender, dxsubmenu.Items, typeof(ItemSerial), tr.KitSerialId, "Kit Serial ID").Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Gauge:View Gauge");
            }
            // The crib is identified by its number and not by a string key, so a value of zero or
            // less means there is no crib.
            if (tr.CribTo > 0) {
                WxContextMenuManager.AddPropertyByKeyItem(sender, dxsubmenu.Items, typeof(Crib), tr.CribTo, "To Crib").Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Crib:View Crib");
            }
            if (tr.CribFrom > 0) {
                WxContextMenuManager.AddPropertyByKeyItem(sender, dxsubmenu.Items, typeof(Crib), tr.CribFrom, "From Crib").Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Crib:View Crib");
            }
        }
        public static void BinsSubMenu(object sender, EventArgs e)
        {
            // The From and To bins are opened as STATION records, using the bin text as both the
            // key and the caption. The submenu ends up empty when both bins are blank.
            var dxsubmenu = (sender as DXSubMenuItem);
            if (dxsubmenu == null) return;
            TransferRequest tr = GetCurrentTransferRequest(sender);
            if (tr == null) return;
            if (!string.IsNullOrEmpty(tr.CribBinFrom)) {
                WxContextMenuManager.AddPropertyByKeyItem(sender, dxsubmenu.Items, typeof(STATION), tr.CribBinFrom, tr.CribBinFrom);
            }
            if (!string.IsNullOrEmpty(tr.CribBinTo)) {
                WxContextMenuManager.AddPropertyByKeyItem(sender, dxsubmenu.Items, typeof(STATION), tr.CribBinTo, tr.CribBinTo);
            }
        }
    }
}
