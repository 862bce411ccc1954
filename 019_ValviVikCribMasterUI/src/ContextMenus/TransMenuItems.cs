/*
 * Builds the right-click menu for a transaction and fills its Properties submenu when it is
 * opened. Most items are dispatcher-backed: each names a command and passes the menu target. The
 * edit item uses a shared generic handler behind an explicit permission check. PropertiesSubMenu
 * reads the transaction back from the submenu's Tag and adds one property link for each related
 * key that is set.
 */
using System;
using DevExpress.Utils.Menu;

using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;

namespace ValviVik.CribMaster.UI.ContextMenus
{
	/// <summary>
	/// Provides contextually aware menu items
	/// </summary>
	public static class TransMenuItems
	{
		public static void AddTransMenuItems(DXPopupMenu e)
		{
			object target = WxContextMenuManager.GetTarget(e);

			WxContextMenuManager.AddMenuItem(new WxMenuEventArgs(e)
			{
				Caption = "Edit transaction",
				ClickHandler = CommonHandlers.EditProperties<TRANS>,
				Enabled = target != null && Dispatcher.IsEnabled("PropertyPage", e, target)
			});
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "CancelTransactionCommand", target)
			{
				Caption = "Cancel"
			});

			WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(e)
			{
                Caption = "Properties"
            }, PropertiesSubMenu);

			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "ReturnPartOfTransaction", target)
			{
				Caption = "Return items"
			});
			// Starts a new visual group, and keeps the dispatcher's default caption since none is
			// set here.
			WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "ReprintIssueReturnLabels", target), bStartNewGroup: true);

            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "ChangeTransactionLotNumber", target)
            {
                Caption = "Set Lot Number"
            });
		}

        // View Stored Electronic Images
        public static void ViewStoredImages(object sender, EventArgs e)
        {
            Dispatcher.ExecuteCommand("NotImplemented", sender);
        }

		public static void PropertiesSubMenu(object sender, EventArgs e)
		{
			var menu = sender as DXSubMenuItem;
			if (menu == null)
			{
				return;
			}

			// Both guards return quietly when the sender or its Tag is not the expected type,
			// leaving the submenu empty.
			var trans = ((DXMenuItem)menu).Tag as TRANS;
			if (trans == null)
			{
				return;
			}

			// The string keys count as present only when non-empty, so an empty employee or bin
			// adds no link.
			if (!string.IsNullOrEmpty(trans.Item))
			{
				WxContextMenuManager.AddPropertyByKeyItem(sender, menu.Items, typeof(INVENTRY), trans.Item, "Inventory Item");
			}
			if (!string.IsNullOrEmpty(trans.CribBin))
			{
				WxContextMenuManager.AddPropertyByKeyItem(sender, menu.Items, typeof(STATION), trans.CribBin, "Bin");
			}
			if (!string.IsNullOrEmpty(trans.Employee))
			{
				WxContextMenuManager.AddPropertyByKeyItem(sender, menu.Items, typeof(EMPLOYEE), trans.Employee, "Employee");
			}
			if (!string.IsNullOrEmpty(trans.IssuedTo))
			{
				WxContextMenuManager.AddPropertyByKeyItem(sender, menu.Items, typeof(EMPLOYEE), trans.IssuedTo, "Issued To");
			}
			if (!string.IsNullOrEmpty(trans.SerialID))
			{
				WxContextMenuManager.AddPropertyByKeyItem(sender, menu.Items, typeof(ItemSerial), trans.SerialID, "Serial ID");
			}
			// The RFID number is nullable, and null and zero both count as absent, so a value of 0
			// adds no link.
			if (trans.TransRFIDNo.GetValueOrDefault(0) != 0)
			{
				WxContextMenuManager.AddPropertyByKeyItem(sender, menu.Items, typeof(RFID), trans.TransRFIDNo, "RFID");
			}
		}
	}
}
