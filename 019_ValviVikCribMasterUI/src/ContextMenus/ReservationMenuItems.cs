/*
 * Builds the reservation context menu and changes reservation status. AddResMenuItems adds
 * creation, editing, deletion, printing, copy and a Set Status submenu. The submenu reads the
 * Reservation from the clicked item's Tag through GetCurrentReservation. It lists each other
 * status as an entry whose Tag holds a ReservationStatusMenuItemArgs, which
 * ChangeReservationStatus applies on click.
 */
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Commands;
using DevExpress.Utils.Menu;
using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.UI.ContextMenus
{
    public static class ReservationMenuItems
    {
        public static void AddResMenuItems(DXPopupMenu e)
        {
            object target = WxContextMenuManager.GetTarget(e);

            WxContextMenuManager.AddMenuItem(
               new WxMenuEventArgs(e)
               {
                  Caption = "New entry",
                  ClickHandler = ContextMenus.CommonHandlers.NewObject<Reservation>,
                  Enabled = SecurityMgrProxy.HasObjectPermission(typeof(Reservation), default(PermissionType))
               } );

            WxContextMenuManager.AddMenuItem(
               new WxMenuEventArgs(e)
               {
                  Caption = "Edit properties",
                  ClickHandler = ContextMenus.CommonHandlers.EditProperties<Reservation>,
                  Enabled = target != null && Dispatcher.IsEnabled( "PropertyPage", e, target )
               } );

            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "DeleteObjectRecord", target ));
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "PrintReservationCommand", target), true);
            WxContextMenuManager.AddMenuItem(new WxMenuCommandDispatcherArgs(e, "CreateLikeReservation", target) { Caption = "Create Like" });
            WxContextMenuManager.AddSubMenuItem(new WxMenuEventArgs(e) { Caption = "Set Status", StartNewGroup = true }, SetStatusSubMenu);
        }

        public static Reservation GetCurrentReservation(object sender)
        {
            DXMenuItem menuItem = sender as DXMenuItem;
            // Throws for anything that is not a DXMenuItem; returns null when the Tag holds no
            // Reservation.
            if( !( sender is DXMenuItem ) ) throw new InvalidOperationException();

            return menuItem.Tag as Reservation;
        }

        public static void SetStatusSubMenu(object sender, EventArgs e)
        {
            DXSubMenuItem smi = sender as DXSubMenuItem;
            if (smi == null)
                return;

            Reservation res = GetCurrentReservation(sender);
            if (res == null)
            {
                return;
            }
            // The current status is shown checked and disabled as the first entry, so the Count ==
            // 1 check below marks the first real choice to begin a group.
            smi.Items.Add(new DXMenuCheckItem(WORMapperNameValueListBase<byte, string, ReservationStatus, ReservationStatusList>.GetDescription(res.ReservationStatus), true) { Enabled = false });
            // One Write permission check decides whether every status choice is enabled.
            bool hasPerm = SecurityMgrProxy.HasObjectPermission( res, PermissionType.Write );

            foreach (Csla.NameValueListBase<byte, string>.NameValuePair pair in WORMapperNameValueListBase<byte, string, ReservationStatus, ReservationStatusList>.GetList())
            {
                if (res.ReservationStatus != pair.Key)
                {
                    DXMenuItem item = new DXMenuItem(pair.Value, new EventHandler(ChangeReservationStatus));
                    item.Tag = new ReservationStatusMenuItemArgs() { Reservation = res, NewStatus = pair.Key };
                    item.Enabled = hasPerm;
                    if ( smi.Items.Count == 1 ) item.BeginGroup = true;
                    smi.Items.Add(item);
                }
            }
        }
        public static void ChangeReservationStatus(object sender, EventArgs e)
        {
            DXMenuItem mi = sender as DXMenuItem;
            if (mi == null)
            {
                return;
            }
            ReservationStatusMenuItemArgs args = mi.Tag as ReservationStatusMenuItemArgs;
            if (args == null)
            {
                return;
            }

            // Only the Reservation field is used here; args built for a detail leave it null and
            // change nothing.
            if (args.Reservation != null)
            {
                args.Reservation.ReservationStatus = args.NewStatus;
            }
        }

    }

    /// <summary>
    /// Tag payload shared by the reservation and reservation detail status menus; each menu fills
    /// only the object it handles plus NewStatus, the byte key of the chosen status.
    /// </summary>
    public class ReservationStatusMenuItemArgs
    {
        public Reservation Reservation;
        public ReservationDetail ReservationDetail;
        public byte NewStatus;
    }

}
