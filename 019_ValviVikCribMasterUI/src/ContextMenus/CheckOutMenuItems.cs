/*
 * Builds the context menu for a checkout record. It pulls the CHECKOUT bound to the menu and adds
 * no items if there is none. Otherwise it appends property links for the record's bin, item and
 * serial, then item and bin commands, then a kit inspection entry. Most entries are keyed by the
 * checkout's CribBin, Item or SerialID. The enabled state of the scrap-pending entry, and whether
 * the kit entry appears at all, depend on the linked STATION.
 */
using DevExpress.Utils.Menu;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.ContextMenus
{
    public static class CheckOutMenuItems
    {
        public static void AddMenuItems(DXPopupMenu menu)
        {
            CHECKOUT check = WxContextMenuManager.GetObjectFromMenuItem<CHECKOUT>(menu);

            if (check == null)
            {
                return;
            }

            STATION sta = check.Station;

            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(STATION), check.CribBin);
            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(INVENTRY), check.Item);
            WxContextMenuManager.AddPropertyByKeyItem(menu, menu.Items, typeof(ItemSerial), check.SerialID);

            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "ExamineItem", check.Item) { StartNewGroup = true });
            WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( menu, "ShowItemLocation", check.Item ) );
            WxContextMenuManager.AddMenuItem( new WxMenuEventArgs( menu ) { Caption = "Verify Bin Count", ClickHandler = BinMenuItems.VerifyBinCount, Permission = "Cycle Counting:Count Bins", StartNewGroup = true } );
            WxContextMenuManager.AddMenuItem( new WxMenuEventArgs( menu ) { Caption = "Retrieve Bin", ClickHandler = BinMenuItems.RetrieveBin, Permission = "Cycle Counting:Count Bins" } );
            WxContextMenuManager.AddMenuItem( new WxMenuEventArgs( menu ) { Caption = "Bin to Scrap", ClickHandler = BinMenuItems.BinToScrap, StartNewGroup = true, Permission = "Transaction:Scrap Items" } );
            WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( menu, "BinToRework", check.Station ) );
            // Enabled only when a station is linked and its item is of the Repairable_Pending
            // type; with no station the entry still appears but greyed.
            WxContextMenuManager.AddMenuItem( new WxMenuEventArgs( menu ) { Caption = "Pending to Scrap", ClickHandler = BinMenuItems.PendingToScrap, Enabled = sta != null && sta.ItemIsType( ItemTypes.Repairable_Pending ), Permission = "Transaction:Scrap Items" } );

            if( sta != null && sta.ItemIsType( ItemTypes.Kit ) )
            {
               // For a non-serialized kit bin the station object itself is the command target; for
               // a serialized one the checkout's serial ID is passed instead.
               object serialID = !sta.IsSerialized ? (object) sta : check.SerialID;
               WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( menu, "InspectKitCommand", serialID ) { StartNewGroup = true } );
            }

         }
    }
}
