/*
 * Builds the right-click menu for an asset, in call order: a new-entry item allowed only with
 * insert permission, edit-properties, delete, rename, merge, then the shared mobile-view items.
 */
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;

namespace ValviVik.CribMaster.UI.ContextMenus
{
    public static class AssetMenuItems
    {
        public static void AddAssetMenuItems(DevExpress.Utils.Menu.DXPopupMenu e)
        {
            // Target can be null when nothing is under the menu, so later items must tolerate it.
            object target = WxContextMenuManager.GetTarget(e);

            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e)
                {
                    Caption = "New entry",
                    ClickHandler = CommonHandlers.NewObject<Asset>,
                    Enabled = SecurityMgrProxy.HasObjectPermission(typeof (Asset), Csla.WORMapper.Util.PermissionType.Insert)
                });

            WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e)
            {
                Caption = "Edit properties",
                Enabled = target != null 
                && Commands.Dispatcher.IsEnabled("PropertyPage", e, target),
                ClickHandler = CommonHandlers.EditProperties<Asset>
            });

            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "DeleteObjectRecord", target));
            
            // A target that is not an Asset is passed as null.
            WxContextMenuManager.AddRenameMenuItem<Asset>(e, target as Asset);

            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "MergeRecord", target));

            CommonMenuItems.AddMobileViewMenuItems(e);
        }
    }
}
