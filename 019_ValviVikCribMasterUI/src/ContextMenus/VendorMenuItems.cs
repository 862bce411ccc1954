/*
 * Builds the right-click menu for a vendor record: new, edit, delete, rename and merge. Creation
 * depends only on the New permission for the vendor type, so it can be enabled with no target,
 * while editing needs a target and dispatcher approval.
 */
using DevExpress.Utils.Menu;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Commands;

namespace ValviVik.CribMaster.UI.ContextMenus
{
	/// <summary>
	/// Provides contextually aware menu items
	/// </summary>
	public static class VendorMenuItems
	{
		public static void AddVendorMenuItems(DXPopupMenu e)
		{
			object target = WxContextMenuManager.GetTarget(e);
			WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e)
			{
				Caption = "New entry",
				ClickHandler = CommonHandlers.NewObject<VENDOR>,
				Enabled = SecurityMgrProxy.HasObjectPermission(typeof (VENDOR), Csla.WORMapper.Util.PermissionType.New)
			});
			WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e)
			{
				Caption = "Edit properties",
				ClickHandler = CommonHandlers.EditProperties<VENDOR>,
				Enabled = target != null && Dispatcher.IsEnabled("PropertyPage", e, target)
			});
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "DeleteObjectRecord", target)
			{
				Caption = "Delete"
			});
			// The as cast passes null when the target is not a vendor.
			WxContextMenuManager.AddRenameMenuItem(e, target as VENDOR);
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "MergeRecord", target));
		}
	}
}
