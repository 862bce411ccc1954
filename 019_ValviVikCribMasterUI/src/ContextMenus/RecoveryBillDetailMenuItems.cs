/*
 * Builds the context menu for a recovery bill detail row: bin and item property links, item
 * lookups, and a bin quantity change that first saves the hosting property page. The click handler
 * captures the menu and the detail. AdjustBinQuantity then finds the grid, saves, runs the command
 * and refreshes, in that order.
 */
using DevExpress.Utils.Menu;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;

namespace ValviVik.CribMaster.UI.ContextMenus
{
    public class RecoveryBillDetailMenuItems
    {
        public static void AddRecoveryBillDetailMenuItems(DXPopupMenu e)
        {
            RecoveryBillDetail detail = WxContextMenuManager.GetObjectFromMenuItem<RecoveryBillDetail>(e);
            if (detail != null)
            {
                WxContextMenuManager.AddPropertyByKeyItem(e, e.Items, typeof(STATION), detail.RecBillCribBin, "Bin Properties");
                WxContextMenuManager.AddPropertyByKeyItem(e, e.Items, typeof(INVENTRY), detail.RecBillItemNumber, "Inventory Item Properties");
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "ExamineItem", detail.RecBillItemNumber) { StartNewGroup = true });
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "ShowItemLocation", detail.RecBillItemNumber));
                // The custom ClickHandler replaces the plain dispatch so the page is saved before
                // the command and refreshed after it.
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "BinQuantityChangeCommand", detail.RecBillCribBin) { ClickHandler = (s, args) => AdjustBinQuantity(e, s, detail) });
            }
        }

        public static void AdjustBinQuantity(DXPopupMenu menu, object sender, RecoveryBillDetail detail)
        {
            DevExpress.XtraGrid.Menu.GridViewMenu gvm = menu as DevExpress.XtraGrid.Menu.GridViewMenu;
            DevExpress.XtraGrid.Views.Base.BaseView view = null;
            Controls.PropertyPageControl page = null;
            
            // The save step applies only when the menu belongs to a grid hosted on a
            // PropertyPageControl; in any other case the command runs directly without saving or
            // refreshing.
            if (gvm != null)
            {
                view = gvm.View;
                page = ControlFactory.FindParent<Controls.PropertyPageControl>(view.GridControl);
                if (page != null)
                {
                    // Unsaved edits on the page's current object are saved first; if saving fails,
                    // its errors are shown and the quantity command is not run.
                    if (page.GetCurrentObject().IsDirty)
                    {
                        if (!page.SaveCurrentObjectWithErrorDisplay(false))
                        {
                            // Don't do anything if we can't save.
                            return;
                        }
                    }
                }
            }


            ValviVik.CribMaster.UI.Commands.Dispatcher.ExecuteCommand("BinQuantityChangeCommand", sender, detail.RecBillCribBin);

            if (page != null)
            {
                // This has to be the last statement in the method as this can dispose the menu
                page.RefreshData();
            }
        }
    }
}
