/*
 * Builds the right-click menu for an INVENTRY item, along with the bins submenu beneath it.
 * AddInventoryMenuItems adds general record items, a Bins submenu filled by BinsSubMenu, location
 * and transfer commands, and extra commands when the item is a kit. BinsSubMenu lists a New entry
 * followed by each of the item's bins. Choosing New runs NewStationFromItem, which builds a
 * STATION from the item and hands it to the PropertyPage command.
 */
namespace ValviVik.CribMaster.UI.ContextMenus
{
    #region Using Directives

    using System;
    using System.Linq;

    using Csla.WORMapper.Util;

    using DevExpress.Utils.Menu;

    using ValviVik.CribMaster.BOL;
    using ValviVik.CribMaster.BOL.Managers;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Security;
    using ValviVik.CribMaster.UI.Forms;
    using ValviVik.CribMaster.UI.Properties;

    #endregion

    /// <summary>
    /// Context menu items for <see cref="INVENTRY"/> objects.
    /// </summary>
    public static class InventoryMenuItems
    {
        /// <summary>
        /// Creates the menu items for an <see cref="INVENTRY"/>.
        /// </summary>
        public static void AddInventoryMenuItems(DXPopupMenu e)
        {
            INVENTRY target = WxContextMenuManager.GetTarget(e) as INVENTRY;

            // The New item is built from the type alone, so it does not depend on having a target.
            WxContextMenuManager.AddNewObjectMenuItem(e, typeof(INVENTRY));

            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(e)
                {
                    Caption = "Properties",
                    Enabled = target != null && Commands.Dispatcher.IsEnabled("PropertyPage", e, target),
                    ClickHandler = CommonHandlers.EditProperties<INVENTRY>
                });

            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "DeleteObjectRecord", target) { Caption = "Delete..." });
            // Rename receives the target even when it is null.
            WxContextMenuManager.AddRenameMenuItem<INVENTRY>(e, target);

            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "MergeRecord", target));

            // The submenu is created empty here. BinsSubMenu fills it, reading the item from the
            // submenu's Tag and returning without adding anything if that Tag is not an INVENTRY.
            WxContextMenuManager.AddSubMenuItem(
                new WxMenuEventArgs(e) {Caption = "Bins", StartNewGroup = true}, BinsSubMenu);

            // ShowItemLocation takes the item number, not the object. An empty string is passed
            // when there is no target.
            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(e, "ShowItemLocation", target == null ? string.Empty : target.ItemNumber) { StartNewGroup = true });

            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(e, "TransferItems", target));

            // Kit-only commands sit between Transfer Items and Create Like.
            // MergeKitComponentsCommand is added separately after Create Like, so the same kit
            // check appears twice to keep that order.
            if (target != null && target.IsItemType(ItemTypes.Kit))
            {
                WxContextMenuManager.AddMenuItem(
                    new WxMenuCommandDispatcherArgs(e, "AssembleKit", target));
                
                WxContextMenuManager.AddMenuItem(
                    new WxMenuCommandDispatcherArgs(e, "PrintKitComponentLabels", target));
                
                WxContextMenuManager.AddMenuItem(
                    new WxMenuCommandDispatcherArgs(e, "PrintKitSetupReport", target));
            }

            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(e, "CreateLike", target)
                    {
                        Caption = "Create Like"
                    });

            if (target != null && target.IsItemType(ItemTypes.Kit))
            {
                WxContextMenuManager.AddMenuItem(
                    new WxMenuCommandDispatcherArgs(e, "MergeKitComponentsCommand", target));
            }
                    
            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(e, "AssignRFIDTags", target)
                    {
                        Caption = "Assign RFID tags to Items",
                        StartNewGroup = true
                    });
        }

        /// <summary>
        /// Create a submenu with the bins associated with this item.
        /// </summary>
        public static void BinsSubMenu(object sender, EventArgs e)
        {
            DXSubMenuItem sm = sender as DXSubMenuItem;

            if (sm == null)
                return;

            INVENTRY target = (sm.Tag as INVENTRY);

            if (target == null)
                return;

            // "New" -- creates a new bin for this item
            DXMenuItem newBinItem = new DXMenuItem("New", NewStationFromItem);
            // New is disabled without permission to add a STATION. Its Tag carries the item so
            // NewStationFromItem can build the bin from it.
            newBinItem.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(STATION), PermissionType.Add);
            newBinItem.Tag = target;

            sm.Items.Add(newBinItem);

            // Bins are sorted by their CribBin text, so bins named "1", "10" and "2" appear in
            // that order.
            var bins = target.BinCollection.OrderBy(x => x.CribBin);
            bool beginGroup = true;

            foreach (STATION station in bins)
            {
                DXMenuItem binItem = new DXMenuItem(station.CribBin, CommonHandlers.EditProperties<STATION>);
                binItem.Tag = station;
                binItem.Enabled = Commands.Dispatcher.IsEnabled("PropertyPage", sm, station);

                // Only the first bin begins a group, which draws one separator between New and the
                // bin list.
                if (beginGroup)
                {
                    binItem.BeginGroup = true;
                    beginGroup = false;
                }

                sm.Items.Add(binItem);
            }
        }

        /// <summary>
        /// Makes a new <see cref="STATION"/> for the selected inventory item.
        /// </summary>
        /// <param name="sender">A <see cref="DXMenuItem"/> with the item in its Tag.</param>
        /// <param name="e">unused.</param>
        public static void NewStationFromItem(object sender, EventArgs e)
        {
            DXMenuItem menuItem = sender as DXMenuItem;

            if (menuItem == null)
                return;

            INVENTRY item = menuItem.Tag as INVENTRY;

            if (item == null)
                return;

            // The new station is handed to the PropertyPage command for editing; nothing is saved
            // in this method.
            STATION station = STATION.CreateFromItem(item);
            Commands.Dispatcher.ExecuteCommand("PropertyPage", sender, station);
        }
    }
}
