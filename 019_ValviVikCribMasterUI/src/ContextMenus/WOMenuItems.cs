/*
 * Builds the right-click menu for a work order. A View submenu is added only when the menu comes
 * from a grid placed inside a WxGridHost. That submenu lists work order statuses as check items;
 * each item's initial state comes from the host's current status filter, and toggling it calls
 * back into the host.
 */
using System;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Properties;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.ContextMenus
{
	/// <summary>
	/// Provides contextually aware menu items
	/// </summary>
	public static class WOMenuItems
	{
		public static void AddWOMenuItems(DXPopupMenu e)
		{
			object target = WxContextMenuManager.GetTarget(e);
			// Null when the menu was not raised from a grid, which skips the View submenu below.
			var gridMenu = e as GridViewMenu;
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "NewObject:WO", target));
			WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e)
			{
				Caption = "Edit Properties",
				ClickHandler = CommonHandlers.EditProperties<WO>,
				Enabled = target != null && Dispatcher.IsEnabled("PropertyPage", e, target)
			});
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "DeleteObjectRecord", target));
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "CreateLikeWorkOrder", target)
			{
				Caption = "Create Like"
			});
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "WorkOrderAssignments", target)
			{
				Caption = "Assign"
			});
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "LogLabor", target));
			if (gridMenu != null)
			{
				var gridHost = gridMenu.View.GridControl.FindParentControl<WxGridHost>();
				if (gridHost != null)
				{
					// The lambda captures gridMenu, so the view is resolved when the submenu
					// opens. The submenu also begins a new visual group.
					WxContextMenuManager.AddSubMenuItem(
						new WxMenuEventArgs(e)
						{
							Caption = "View",
							StartNewGroup = true
						},
						((sender, args) => ViewSubMenu(sender, gridMenu.View as WxGridView)));
				}
			}
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "PreviewWO", target));
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "PrintWO", target));
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "WOPurchaseRequest", target));
		}

		public static void ViewSubMenu(object sender, WxGridView view)
		{
			var menu = sender as DXSubMenuItem;
			if (menu == null)
			{
				return;
			}
			// The host is looked up again because this method receives only the view.
			var gridHost = view.GridControl.FindParentControl<WxGridHost>();
			if (gridHost != null)
			{
				var statuses = Enum.GetValues(typeof (WOStatus.Statuses));
				for (int i = 0; i < statuses.GetUpperBound(0); i++)
				{
					var status = (WOStatus.Statuses)statuses.GetValue(i);
					var temp = new DXMenuCheckItem(status.ToString(), gridHost.GetWOStatusFilter(status));
					// status is a fresh local on each pass, so each handler toggles its own status
					// and not the last one assigned.
					temp.CheckedChanged += ((s, e) => gridHost.ToggleWOStatusFilter(status));
					menu.Items.Add(temp);
				}
			}
		}
	}
}
