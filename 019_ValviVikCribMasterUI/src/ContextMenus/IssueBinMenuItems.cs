/*
 * Builds the DevExpress context menu for an issue bin by reading the issue bin and its station
 * from the menu and adding a fixed sequence of bin, item, transaction, kit and label entries.
 * Entries either name a command for the shared command dispatcher, or give a caption, a click
 * handler and a permission string. The quantity-change entry runs its command on a refreshed
 * station, saves it if dirty and stores the saved station back on the issue bin. The kit
 * inspection entry is added only for kit items.
 */
namespace ValviVik.CribMaster.UI.ContextMenus
{
    #region Using Directives


    using DevExpress.Utils.Menu;

    using ValviVik.CribMaster.BOL.Managers;
using IssueManager = ValviVik.CribMaster.BOL.Managers.IssueManager;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Security;
    using ValviVik.CribMaster.UI.Forms;
    using ValviVik.CribMaster.UI.Util;
    using ValviVik.CribMaster.Util;
    using ExceptionHelper = ValviVik.CribMaster.UI.Util.ExceptionHelper;

    #endregion

    /// <summary>
    /// This class defines context menu items for <see cref="IssueManager.IssueBin"/> objects.
    /// </summary>
    public static class IssueBinMenuItems
    {
        /// <summary>
        /// Adds menu items for issue bins.
        /// </summary>
        public static void AddBinMenuItems(DXPopupMenu menu)
        {
            var issueBin = WxContextMenuManager.GetObjectFromMenuItem<IssueManager.IssueBin>(menu);

            // this is a logical error, there should not be an issue bin unless there is a station
            STATION station = WxContextMenuManager.GetObjectFromMenuItem<STATION>(menu);

            // Both objects must be present because most entries below use the station, and the
            // quantity handler writes back to the issue bin. If either is missing, the method
            // returns before adding any entry.
            if (station == null || issueBin == null)
                return;

            // EDIT BIN PROPERTIES
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(menu)
                {
                    Caption = "Bin Properties",
                    ClickHandler = CommonHandlers.EditProperties<STATION>,
                    Enabled = ValviVik.CribMaster.UI.Commands.Dispatcher.IsEnabled("PropertyPage", menu, station)
                }
            );

            // EDIT INVENTORY ITEM PROPERTIES
            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(menu, "PropertyPage", station.InventoryItem)
                    {
                        Caption = "Inventory Item Properties",
                        Enabled = station.InventoryItem != null
                    });


            // EXAMINE ITEM
            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(menu, "ExamineItem", station.Item)
                    {
                        StartNewGroup = true
                    });

            // SHOW ITEM LOCATION
            WxContextMenuManager.AddMenuItem(
                new WxMenuCommandDispatcherArgs(menu, "ShowItemLocation", station.Item));

            // RECORD OUT OF STOCK
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(menu)
                    {
                        Caption = "Record Out Of Stock",
                        ClickHandler = BinMenuItems.RecordOutOfStock,
                        StartNewGroup = true,
                        Permission = "Transaction:Issue Items"
                    });

            // CHANGE QUANTITY
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(menu, "BinQuantityChangeCommand", station)
                {
                    ClickHandler = delegate(object s, System.EventArgs args)
                                       {
                                           // The handler runs at click time, not when the menu is
                                           // built, and uses the captured station and issueBin. It
                                           // works on the STATION returned by Refresh, not on the
                                           // captured instance.
                                           STATION p = station.Refresh();
                                           // The dispatcher gets the original sender and the
                                           // refreshed station. Whether anything needs saving is
                                           // then decided only from that station's IsDirty flag.
                                           Commands.Dispatcher.ExecuteCommand("BinQuantityChangeCommand", s, p);

                                           // The warnings are checked on the refreshed copy that
                                           // holds the change.
                                           if (p.IsDirty && ExceptionHelper.ShowWarningsOrErrors(p))
                                           {
                                               // Saving happens only when the station is dirty and
                                               // ShowWarningsOrErrors returns true. Because of the
                                               // && order, the warning check is skipped for a
                                               // station with no change. Save returns a STATION,
                                               // which replaces p.
                                               p = p.Save();
                                               // Stores the saved station on the issue bin, so
                                               // anything that later reads StationObject sees the
                                               // saved copy and not the one the menu was built
                                               // with.
                                               issueBin.StationObject = p;
                                           }
                                       }
                });

            // VERIFY BIN COUNT
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(menu)
                    {
                        Caption = "Verify Bin Count",
                        ClickHandler = BinMenuItems.VerifyBinCount,
                        Permission = "Cycle Counting:Count Bins"
                    });

            // RETRIEVE BIN
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(menu)
                    {
                        Caption = "Retrieve Bin",
                        ClickHandler = BinMenuItems.RetrieveBin,
                        Permission = "Cycle Counting:Count Bins"
                    });

            // PENDING REWORK BACK TO BIN
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(menu)
                    {
                        Caption = "Pending Rework Back to Bin",
                        ClickHandler = BinMenuItems.PendingReworkBackToBin,
                        Enabled = station != null && station.ItemIsType(ItemTypes.Piece),
                        Permission = "Transaction:Rework Items"
                    });

            // BIN TO SCRAP
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(menu)
                    {
                        Caption = "Bin to Scrap",
                        ClickHandler = BinMenuItems.BinToScrap,
                        StartNewGroup = true,
                        Permission = "Transaction:Scrap Items"
                    });

            // PENDING TO SCRAP
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(menu)
                {
                    Caption = "Pending to Scrap",
                    ClickHandler = BinMenuItems.PendingToScrap,
                    Enabled = station != null && station.ItemIsType(ItemTypes.Piece),
                    Permission = "Transaction:Scrap Items"
                });

            // Only kit items get the inspect entry. For any other item type, the menu goes
            // straight to Print Bin Label.
            if (station != null && station.ItemIsType(ItemTypes.Kit))
            {
                // Reads the issue bin from the menu again, with the same call as at the start of
                // the method.
                IssueManager.IssueBin obj = WxContextMenuManager.GetObjectFromMenuItem<IssueManager.IssueBin>(menu);
                // A non-serialized kit is inspected through its crib bin, and a serialized kit
                // through its item serial object. The cast to object gives both branches of the
                // conditional a common type, since the two properties have different types.
                object payload = !station.IsSerialized ? (object)obj.CribBin : obj.ItemSerialObject;

                // The inspect entry opens its own group, so it is set apart from the scrap entries
                // above it. Print Bin Label then opens another group after it.
                WxContextMenuManager.AddMenuItem(
                    new WxMenuCommandDispatcherArgs(menu, "InspectKitCommand", payload)
                        {
                            StartNewGroup = true
                        }
                );
            }

            // PRINT BIN LABEL
            WxContextMenuManager.AddMenuItem(
                new WxMenuEventArgs(menu)
                    {
                        Caption = "Print Bin Label",
                        ClickHandler = BinMenuItems.PrintBinLabel,
                        Permission = "Reports:Bin Labels",
                        StartNewGroup = true
                    });
        }
    }
}
