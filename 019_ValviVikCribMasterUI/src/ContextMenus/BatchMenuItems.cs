/*
 * Builds the right-click menu for a BatchLog: a delete item, a property item for the batch's own
 * number, and a "Properties" submenu whose handler is PropertiesSubMenu. That handler reads
 * related keys through BatchAssistant and adds one property item for each key that is present,
 * linking to the inventory item, bin, employee, issued-to employee, serial and RFID record.
 */
using System;
using DevExpress.Utils.Menu;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.ContextMenus
{
    public static class BatchMenuItems
    {
        public static void AddBatchMenuItems(DXPopupMenu menu)
        {
            var b = WxContextMenuManager.GetObjectFromMenuItem<BatchLog>(menu);

            // If the menu's object is not a BatchLog, no items are added at all.
            if (b != null)
            {
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "DeleteObjectRecord", b));

                WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof (BatchLog), b.BatchLogNo);
              
                WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(menu)
                {
                    Caption = "Properties",
                    StartNewGroup = true,
                }, PropertiesSubMenu);
            }
        }

        public static void PropertiesSubMenu(object sender, EventArgs e)
        {
            // Returns without adding anything when the sender is not a submenu or carries no
            // BatchLog.
            var subMenuItem = sender as DevExpress.Utils.Menu.DXSubMenuItem;
            if (subMenuItem == null) return;
            var batch = WxContextMenuManager.GetObjectFromMenuItem<BatchLog>(subMenuItem);
            if (batch == null) return;

            var assistant = BatchAssistant.Create(batch);

            // An empty or null key adds no item, so the submenu may end up empty.
            if (!String.IsNullOrEmpty(assistant.ItemNumber))
                WxContextMenuManager.AddPropertyByKeyItem(sender, subMenuItem.Items, 
                    typeof(INVENTRY), assistant.ItemNumber, "Inventory Item");

            if (!String.IsNullOrEmpty(assistant.CribBin))
                WxContextMenuManager.AddPropertyByKeyItem(sender, subMenuItem.Items, 
                    typeof(STATION), assistant.CribBin, "Bin");

            if (!String.IsNullOrEmpty(assistant.EmployeeID))
                WxContextMenuManager.AddPropertyByKeyItem(sender, subMenuItem.Items,
                    typeof(EMPLOYEE), assistant.EmployeeID, "Employee");

            // Uses the same EMPLOYEE type as the item above; only the key and caption differ.
            if (!String.IsNullOrEmpty(assistant.IssuedToID))
                WxContextMenuManager.AddPropertyByKeyItem(sender, subMenuItem.Items,
                    typeof(EMPLOYEE), assistant.IssuedToID, "Issued To");

            if (!String.IsNullOrEmpty(assistant.SerialID))
                WxContextMenuManager.AddPropertyByKeyItem(sender, subMenuItem.Items,
                    typeof(ItemSerial), assistant.SerialID, "Serial ID");

            // GetValueOrDefault turns null into 0, so a null or 0 RFID number adds no item; for
            // example, a null BatchRFIDNo gives 0 and the RFID entry is skipped.
            if (batch.BatchRFIDNo.GetValueOrDefault() != 0)
                WxContextMenuManager.AddPropertyByKeyItem(sender, subMenuItem.Items,
                    typeof(RFID), batch.BatchRFIDNo, "RFID");
        }
    }
}
