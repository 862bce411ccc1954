/*
 * Builds the right-click menu for a system status object and forwards clicks to the command
 * dispatcher by command name. An object with a positive count and a detail list gets one action
 * item chosen by the list's element type. Every status object then gets filter items.
 */
using System;
using DevExpress.Utils.Menu;
using ValviVik.CribMaster.UI.Commands;

namespace ValviVik.CribMaster.UI.ContextMenus
{
	/// <summary>
	/// Provides contextually aware menu items
	/// </summary>
	public static class SystemStatusObjectMenuItems
	{
		public static void AddStatusMenuItems(DXPopupMenu menu)
		{
			// Any other target makes the method return before adding anything, including the
			// filter items.
			var so = WxContextMenuManager.GetTarget(menu) as BOL.Util.SystemStatusObject;
			if (so == null)
			{
				return;
			}
			// The type-specific item needs rows to act on, so a zero count or a missing detail
			// list skips straight to the filter items. For example, a checkout list with count 3
			// gets the return-screen item, while an unlisted type gets the always-enabled new-tab
			// item.
			if (so.Count > 0 && so.DetailList != null)
			{
				if (so.ListType == typeof(Data.CHECKOUT))
				{
					WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu)
					{
						Caption = "Open Return Screen",
						Tag = "ReturnItems",
						ClickHandler = OpenReturnScreen,
						Enabled = Dispatcher.IsEnabled("ReturnItems", menu)
					});
				}
				else if (so.ListType == typeof(Data.ItemInventory))
				{
					WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu)
					{
						Caption = "Open Cycle Counting Screen",
						Tag = "CycleCountingCommand",
						ClickHandler = OpenCycleCountingScreen,
						Enabled = Dispatcher.IsEnabled("CycleCountingCommand", menu, so)
					});
				}
				else if (so.ListType == typeof(Data.Transfers))
				{
					WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu)
					{
						Caption = "Open Complete Transfers Screen",
						Tag = "CompleteTransfers",
						ClickHandler = (sender, e) => Dispatcher.ExecuteCommand("CompleteTransfers", menu, so),
						Enabled = Dispatcher.IsEnabled("CompleteTransfers", menu, so)
					});
				}
				else
				{
					WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu)
					{
						Caption = "Open list in new tab",
						ClickHandler = StatusObjectList,
						Enabled = true
					});
				}
			}
			WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu)
			{
				Caption = "Add Custom System Status Filter",
				ClickHandler = CustomStatusObject,
				Enabled = Dispatcher.IsEnabled("SystemStatusEditCommand", menu, so)
			});
			// The edit item appears only when the object carries criteria, and both filter items
			// share one permission check.
			if (so.Criteria != null)
			{
				WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(menu)
				{
					Caption = "Edit Custom System Status Filter",
					Enabled = Dispatcher.IsEnabled("SystemStatusEditCommand", menu, so),
					ClickHandler = EditStatusObject
				});
			}
		}


		public static void OpenReturnScreen(object sender, EventArgs e)
		{
			Dispatcher.ExecuteCommand("ReturnItems", sender);
		}

		public static void OpenCycleCountingScreen(object sender, EventArgs e)
		{
			Dispatcher.ExecuteCommand("CycleCountingCommand", sender);
		}

		public static void StatusObjectList(object sender, EventArgs e)
		{
			if (sender is DXMenuItem)
			{
				Dispatcher.ExecuteCommand("SystemStatus", sender, ((DXMenuItem)sender).Tag);
			}
		}
		public static void CustomStatusObject(object sender, EventArgs e)
		{
			// Passes an explicit null status object, unlike EditStatusObject, which passes the one
			// held in the item's Tag.
			Dispatcher.ExecuteCommand("SystemStatusEditCommand", sender, (object)null);
		}
		public static void EditStatusObject(object sender, EventArgs e)
		{
			// Does nothing unless the sender is a menu item whose Tag holds a status object.
			if (sender is DXMenuItem)
			{
				var so = ((DXMenuItem)sender).Tag as BOL.Util.SystemStatusObject;
				if (so != null)
				{
					Dispatcher.ExecuteCommand("SystemStatusEditCommand", sender, so);
				}
			}
		}
	}
}
