/*
 * Builds the context menu for reservation detail rows and handles its actions.
 * AddResDetailMenuItems checks whether the grid's list belongs to a parent Reservation; that
 * decides whether adding rows is enabled and whether a separate reservation edit link is offered.
 * A separate check of the detail's parent picks which delete command runs. The Properties and Set
 * Status submenus are filled when opened, from the detail attached to the menu item. Each status
 * entry carries a ReservationStatusMenuItemArgs in its Tag, which ChangeReservationDetailStatus
 * reads back on click.
 */
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Commands;
using System.Linq;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper.Internals;
using System;
using Csla.WORMapper;
using DevExpress.Utils.Menu;
using Csla.WORMapper.Util;
using DevExpress.XtraGrid.Views.Grid;

namespace ValviVik.CribMaster.UI.ContextMenus
{
    public static class ReservationDetailMenuItems
    {
        public static void AddResDetailMenuItems(DXPopupMenu e)
        {
            ReservationDetail resDetail = WxContextMenuManager.GetTarget(e) as ReservationDetail;
            bool hasResOwner = false;
            object gridList = WxContextMenuManager.GetGridListObject(e);
            Reservation res = null;
            if (gridList != null)
            {
                // Walks up from the bound list to the nearest Reservation ancestor; when one is
                // found, the grid is showing that reservation's lines.
                res = CslaHelper.GetAncestor(gridList, typeof(Data.Reservation)) as Data.Reservation; // We have a parent Reservation
                if (res != null)                
                {
                    hasResOwner = true;
                }
            }

            // Adding rows is only possible inside a parent reservation, so the entry stays
            // disabled otherwise.
            WxContextMenuManager.AddMenuItem(e, "Add Item to Reservation", (s, args) => AddItemToRes(e)).Enabled = hasResOwner;

            WxContextMenuManager.AddPropertyByKeyItem(e, e.Items, typeof(ReservationDetail), resDetail != null ? resDetail.ReservationDetailNo : ( int? ) null, "Edit Reservation Item Detail");
            if (res == null)  // We're not editing a reservation entry, have to allow the Reservation properties to be editable instead.
            {
                WxContextMenuManager.AddPropertyByKeyItem(e, e.Items, typeof(Reservation), resDetail != null ? resDetail.ReservationNo : ( int? ) null, "Edit Reservation");
            }

            // A detail whose parent is an IChild is removed through DeleteChildObjectCommand,
            // addressed by its type name; other details use the general record delete.
            if (resDetail != null && resDetail.GetParent() is IChild)
            {
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, typeof(ValviVik.CribMaster.UI.Commands.DeleteChildObjectCommand).Name, resDetail) { Caption = "Delete Item from Reservation" });
            }
            else
            {
                WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "DeleteObjectRecord", resDetail) { Caption = "Delete Item from Reservation" });
            }

            WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(e) { Caption = "Properties" }, PropertiesSubMenu);
            WxContextMenuManager.AddMenuItem(e, "Substitute Item", SubsituteItem, true);
            WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(e) { Caption = "Set Status", StartNewGroup = true }, SetStatusSubMenu);
        }

        public static void AddItemToRes(DXPopupMenu sender)
        {
            DevExpress.XtraGrid.Menu.GridViewMenu gvm = sender as DevExpress.XtraGrid.Menu.GridViewMenu;
            if (gvm != null)
            {
                // The view is cast directly, so a grid view of any other type throws here; the new
                // row is added through the grid's BindingSource.
                WxGridView view = (WxGridView) gvm.View;
                view.AddNewObject(((WxGrid) view.GridControl).BindingSource, true);
            }
        }

        public static void SubsituteItem(object sender, EventArgs e)
        {
            Dispatcher.ExecuteCommand("NotImplemented", sender);
        }

        public static void SetStatusSubMenu(object sender, EventArgs e)
        {
            DXSubMenuItem smi = sender as DXSubMenuItem;
            if (smi == null)
                return;

            ReservationDetail resDetail = WxContextMenuManager.GetObjectFromMenuItem<ReservationDetail>(sender);
            if (resDetail == null)
            {
                return;
            }

            // Disabled, checked entry showing the current status above the choices.
            smi.Items.Add(new DXMenuCheckItem(ReservationDetailStatusList.GetDescription(resDetail.ReservationDetailStatus), true) { Enabled = false });

            // Write permission on this detail is checked once and applied to every status entry.
            bool hasPerm = SecurityMgrProxy.HasObjectPermission( resDetail, PermissionType.Write );

            // Every status in the enum list except the current one becomes an entry; for example,
            // with three statuses the submenu shows the current one plus two choices.
            foreach (Csla.NameValueListBase<byte, string>.NameValuePair pair in EnumNameValueListBase<ReservationDetail.Statuses, byte, ReservationDetailStatusList>.GetList())
            {
                if (resDetail.ReservationDetailStatus != pair.Key)
                {
                    DXMenuItem item = new DXMenuItem(pair.Value, new EventHandler(ChangeReservationDetailStatus));
                    item.Tag = new ReservationStatusMenuItemArgs() { ReservationDetail = resDetail, NewStatus = pair.Key };
                    item.Enabled = hasPerm;
                    // Only the first choice starts a separator group, since at that point just the
                    // current-status entry is present.
                    if ( smi.Items.Count == 1) item.BeginGroup = true;
                    smi.Items.Add(item);
                }
            }
        }

        public static void ChangeReservationDetailStatus(object sender, EventArgs e)
        {
            DXMenuItem mi = sender as DXMenuItem;
            if (mi == null)
            {
                return;
            }
            // A missing Tag, or one of another type, leaves the status unchanged.
            ReservationStatusMenuItemArgs args = mi.Tag as ReservationStatusMenuItemArgs;
            if (args == null)
            {
                return;
            }

            if (args.ReservationDetail != null)
            {
                args.ReservationDetail.ReservationDetailStatus = args.NewStatus;
            }
        }

        public static void PropertiesSubMenu(object sender, EventArgs e)
        {
            DXSubMenuItem smi = sender as DXSubMenuItem;
            if (smi == null)
                return;

            ReservationDetail resDetail = WxContextMenuManager.GetObjectFromMenuItem<ReservationDetail>(sender);
            if (resDetail == null)
            {
                return;
            }
            // Links are only added for non-empty keys, so a detail with neither item nor bin gives
            // an empty submenu.
            if (!string.IsNullOrEmpty(resDetail.ReservationItemNumber))
            {
                WxContextMenuManager.AddPropertyByKeyItem(sender, smi.Items, typeof(INVENTRY), resDetail.ReservationItemNumber, "Inventory Item");
            }
            if (!string.IsNullOrEmpty(resDetail.ReservationCribBin))
            {
                WxContextMenuManager.AddPropertyByKeyItem(sender, smi.Items, typeof(STATION), resDetail.ReservationCribBin, "Bin");
            }
        }
    }
}
