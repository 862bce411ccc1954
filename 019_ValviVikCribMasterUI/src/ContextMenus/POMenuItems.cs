/*
 * Supplies the purchase order context menu. AddPOMenuItems reads the menu's target once and
 * appends dispatcher commands, an edit entry, a Set Status submenu that is filled when opened, and
 * an export entry. The submenu and the export click handler both recover the PO from the clicked
 * item's Tag through GetCurrent, so they act on whatever object is attached there. Status changes
 * go through SetPOStatus, which writes the new number onto the PO. The export handler queues a
 * processing request rather than exporting directly.
 */
namespace ValviVik.CribMaster.UI.ContextMenus
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using DevExpress.Utils.Menu;
   using ValviVik.CribMaster.Data;
   using Csla;
   using Csla.WORMapper;
   using ValviVik.CribMaster.Data.NameValueLists;
   using ValviVik.CribMaster.Data.Util;
   using ValviVik.CribMaster.UI.Commands;

   /// <summary>
   /// Class with static functions for supplying PO items placed in context menus.
   /// </summary>
   public static class POMenuItems
   {
      /// <summary>
      /// Adds the purchase order actions to a context menu.
      /// </summary>
      /// <param name="e">Menu in which to add the items.</param>
      public static void AddPOMenuItems( DXPopupMenu e )
      {
         object target = WxContextMenuManager.GetTarget( e );

         WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( e, "AuthorizePurchasing", target ) { Caption = "Authorize Purchasing" } );

         WxContextMenuManager.AddMenuItem(
            new WxMenuEventArgs( e )
            {
               Caption = "Edit Purchase Order",
               Enabled = target != null && Dispatcher.IsEnabled( "PropertyPage", e, target ),
               ClickHandler = ValviVik.CribMaster.UI.ContextMenus.CommonHandlers.EditProperties<ValviVik.CribMaster.Data.PO>
            } );

         WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( e, "MergePO", target ) );

         WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( e, "PreviewPO", target ) { StartNewGroup = true } );

         WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( e, "PrintPO", target ) );

         WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( e, "SendPO", target ) );

         WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( e, "PrintPOLabels", target ) );

         WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( e, "ReceiveItems", target ) { Caption = "Receive Orders and Rework" } );

         // The same PrintPO command appears a second time, under its own caption and starting a
         // new group.
         WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( e, "PrintPO", target ) { Caption = "Print Multiple Purchase Orders", StartNewGroup = true } );

         WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( e, "PODetailReports", target ) { Caption = "PO Detail Reports" } );

         WxContextMenuManager.AddSubMenuItem( new WxMenuEventArgs( e ) { Caption = "Set Status", StartNewGroup = true }, SetStatusSubMenu );

         bool exportButtonEnabled = false;
         // Read once per menu build with false as the default; it decides both the export caption
         // and the first enabling rule below.
         bool enableProphet21 = GlobalSettingsCache.Get( "Options", "EnableProphet21Interface", false );

         // Export is enabled when Prophet21 is on and the vendor's EDIFormat is 1, or otherwise
         // when the vendor's OverrideRptRexPO ends in .Rex in any letter case, for example
         // "Order.REX"; a non-PO target or a PO without a vendor keeps it disabled.
         if(target is ValviVik.CribMaster.Data.PO)
         {
            ValviVik.CribMaster.Data.PO target_PO = target as ValviVik.CribMaster.Data.PO;
            ValviVik.CribMaster.Data.VENDOR vendor = target_PO.VendorObject;
            if (vendor != null)
            {
               if (enableProphet21 && vendor != null && vendor.EDIFormat == 1)
               {
                  exportButtonEnabled = true;
               }
               else if(!String.IsNullOrEmpty(vendor.OverrideRptRexPO) && vendor.OverrideRptRexPO.EndsWith(".Rex", StringComparison.CurrentCultureIgnoreCase))
               {
                  exportButtonEnabled = true;
               }
            }
         }

         WxContextMenuManager.AddMenuItem( new WxMenuEventArgs( e ) { Caption = enableProphet21 ? "Create Prophet (850) Request" : "Export PO", ClickHandler = CreateProphet, Enabled = exportButtonEnabled } );
      }

      /// <summary>
      /// Attempts to get PO from passed sender object.
      /// </summary>
      /// <param name="sender">Sender object, should be DXMenuItem.</param>
      /// <returns>current PO, null if unknown or not a PO.</returns>
      /// <exception cref="InvalidOperationException">If sender is not a DXMenuItem</exception>
      public static ValviVik.CribMaster.Data.PO GetCurrent( object sender )
      {
         DXMenuItem menuItem = sender as DXMenuItem;
         // Anything other than a DXMenuItem throws rather than returning null; a menu item whose
         // Tag is not a PO returns null.
         if( !( sender is DXMenuItem ) ) throw new InvalidOperationException();

         return menuItem.Tag as ValviVik.CribMaster.Data.PO;
      }

      /// <summary>
      /// Submenu for changing the status of a PO.
      /// </summary>
      /// <param name="sender">Context menu.</param>
      /// <param name="e">Event args</param>
      public static void SetStatusSubMenu( object sender, EventArgs e )
      {
         DXSubMenuItem smi = sender as DXSubMenuItem;
         if( null == smi ) return;

         ValviVik.CribMaster.Data.PO PO = GetCurrent( sender );
         if( null == PO ) return;

         // The first submenu entry is the current status, shown checked and disabled; a null
         // POStatusNo is looked up as 0.
         smi.Items.Add( new DXMenuCheckItem( WORMapperNameValueListBase<short, string, POStatus, POStatusList>.GetDescription( ( short ) PO.POStatusNo.GetValueOrDefault () ), true ) { Enabled = false } );

         POStatusTransition[] transitions = PO.GetAvailableStatusTransition();
         foreach( POStatusTransition transition in transitions )
         {
            POStatusTransition copy = transition; // To avoid passing same memory address twice
            DXMenuItem item = new DXMenuItem( WORMapperNameValueListBase<short, string, POStatus, POStatusList>.GetDescription( ( short ) copy.ToStatus ),
                  ( s, arg ) => { SetPOStatus( PO, copy.ToStatus, copy ); } );

            // A transition without its own Access string is swapped for the NullPOStatusTrans
            // entry indexed by its ToStatus. Because the click lambda captures the variable copy,
            // the swapped transition is also what SetPOStatus receives on click.
            if( string.IsNullOrEmpty( copy.Access ) )
            {
               copy = POStatusTransition.NullPOStatusTrans[( int ) copy.ToStatus];
            }
            // Only transitions the current crib has access to are enabled; the rest stay visible
            // but greyed.
            item.Enabled = copy.HasAccess( Crib.CurrentCribNo );

            // With only the current-status entry present, this is the first transition, so it
            // begins a separator group.
            if( smi.Items.Count == 1 ) item.BeginGroup = true;

            smi.Items.Add( item );
         }
      }

      /// <summary>
      /// Sets the new status on the PO.
      /// </summary>
      /// <param name="PO">PO to handle.</param>
      /// <param name="status">New status value.</param>
      /// <param name="args">Transition being applied.</param>
      static void SetPOStatus( PO PO, POStatuses status, POStatusTransition args )
      {
         // The enum value is narrowed to a byte to fit POStatusNo.
         PO.POStatusNo = ( byte ) status;
      }

      static public void CreateProphet(object sender, EventArgs e )
      {
         DXMenuItem item = sender as DXMenuItem;
         if( item == null ) return;

         ValviVik.CribMaster.Data.PO PO = GetCurrent( sender );
         if( PO == null ) return;

         // Queues a Prophet 850 request for this PO number, passing as the last argument the
         // vendor's OverrideRptRexPO read by the PO's Vendor key, then tells the user the task was
         // handed off.
         MarkProcessingNeededFunctions.MarkProcessingNeeded(ProcessingCodes.P21PROPHET850REQ, PO.PONumber, 0, 0, WORMapperBusinessBase<VENDOR>.GetField<string>("OverrideRptRexPO", PO.Vendor));
         WxMessageBox.Show("Task assigned to CmAgent");
      }
   }
}
