/*
 * Builds the context menu for rows that pair an inventory item with a bin. A Properties submenu is
 * always added, and PropertiesSubMenu fills it with up to two entries: the item, keyed by its item
 * number, and the bin, keyed by its CribBin. Each entry appears only when its key is non-empty.
 * When the menu belongs to a grid view whose grid sits inside a CycleCountingControl, that control
 * adds its own cycle-count items too. The two FindCycleCountParent overloads go from the menu to
 * its grid control and then up to that parent.
 */
namespace ValviVik.CribMaster.UI.ContextMenus
{
    #region Using Directives

    using System;
    using System.Windows.Forms;

    using DevExpress.Utils.Menu;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Base;

    using ValviVik.CribMaster.BOL;
    using ValviVik.CribMaster.BOL.Managers;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Security;
    using ValviVik.CribMaster.UI.Commands;
    using ValviVik.CribMaster.UI.Controls;
    using ValviVik.CribMaster.UI.Forms;

    #endregion

    /// <summary>
    /// This class defines context menu items for the ItemInventoryControl, which for all intents
    /// and purposes is a kind of the station control.
    /// </summary>
    public static class ItemInventoryMenuItems
    {
        /// <summary>
        /// Adds menu items for item/bin relationships.
        /// </summary>
        public static void AddItemInventoryMenuItems(DXPopupMenu e)
        {
            // Added for every row. Its contents come later from the ItemInventory held in the
            // submenu's Tag.
            WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(e) { Caption = "Properties" }, PropertiesSubMenu);

            GridViewMenu menu = e as GridViewMenu;

            // The View check guards the menu.View.GridControl access inside FindCycleCountParent.
            if (menu != null && menu.View != null)
            {
                CycleCountingControl cycleCountControl = FindCycleCountParent(menu);
                if (cycleCountControl != null)
                    CycleCountingControl.CycleCountScreenMenuItems(e, cycleCountControl);
            }
        }

        /// <summary>
        /// Builds a submenu of the properties of the item and bin pair.
        /// </summary>
        public static void PropertiesSubMenu(object sender, EventArgs e)
        {
            DXSubMenuItem item = sender as DXSubMenuItem;

            if (item == null)
                return;

            // The Tag must hold an ItemInventory; anything else leaves the submenu empty.
            ItemInventory target = (sender as DXMenuItem).Tag as ItemInventory;

            if (target != null)
            {
                // item edit command
                if (!String.IsNullOrEmpty(target.ItemNumber))
                {
                    // The item entry is looked up by item number, so a row with no item number
                    // shows only the Bin entry.
                    WxContextMenuManager.AddPropertyByKeyItem(sender, item.Items,
                                                              typeof(INVENTRY),
                                                              target.ItemNumber,
                                                              "Inventory Item");
                }

                // bin properties command
                if (!String.IsNullOrEmpty(target.CribBin))
                {
                    // The bin entry is keyed by CribBin. A row with neither key set produces an
                    // empty Properties submenu.
                    WxContextMenuManager.AddPropertyByKeyItem(sender, item.Items,
                                                              typeof(STATION),
                                                              target.CribBin,
                                                              "Bin");
                }
            }
        }

        private static CycleCountingControl FindCycleCountParent(GridViewMenu menu)
        {
            return FindCycleCountParent(menu.View.GridControl);
        }

        private static CycleCountingControl FindCycleCountParent(Control c)
        {
            return ControlFactory.FindParentControl<CycleCountingControl>(c);
        }
    }
}
