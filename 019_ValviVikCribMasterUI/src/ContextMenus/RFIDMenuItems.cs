/*
 * Builds the RFID tag context menu. A new-object entry always appears; a properties link, delete
 * and a Properties submenu are added only when the menu target is an RFID. The submenu is filled
 * when opened, with a properties link for each related record whose key on the tag is set.
 */
using System;
using DevExpress.Utils.Menu;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Commands;
using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.UI.ContextMenus
{
   internal static class RFIDMenuItems
   {
      public static void AddRFIDMenuItems( DXPopupMenu e )
      {
         RFID target = WxContextMenuManager.GetTarget( e ) as RFID;

         WxContextMenuManager.AddNewObjectMenuItem( e, typeof( Data.RFID ) );
         if( target != null )
         {
            // Opens the tag by its RFIDNo under a custom caption.
            WxContextMenuManager.AddPropertyByKeyItem( e, e.Items, typeof( Data.RFID ), target != null ? target.RFIDNo : ( int? ) null, "RFID Tag Properties" );

            WxContextMenuManager.AddMenuItem( new WxMenuCommandDispatcherArgs( e, "DeleteObjectRecord", target ) { Caption = "Delete..." } );
            WxContextMenuManager.AddSubMenuItem( new WxMenuEventArgs( e ) { Caption = "Properties" }, PropertiesSubMenu );
         }
      }

      public static void PropertiesSubMenu( object sender, EventArgs e )
      {
         DXSubMenuItem smi = sender as DXSubMenuItem;
         if( smi == null ) return;

         Data.RFID obj = WxContextMenuManager.GetObjectFromMenuItem<Data.RFID>( sender );
         if( null == obj ) return;

         // Empty or null keys are skipped so the submenu holds only links with a key to look up;
         // with no keys set it stays empty.
         if( !string.IsNullOrEmpty( obj.ItemNumber ) ) WxContextMenuManager.AddPropertyByKeyItem( sender, smi.Items, typeof( INVENTRY ), obj.ItemNumber, "Inventory Item" );
         if( !string.IsNullOrEmpty( obj.CribBin ) ) WxContextMenuManager.AddPropertyByKeyItem( sender, smi.Items, typeof( STATION ), obj.CribBin, "Bin" );
         if( !string.IsNullOrEmpty( obj.SerialID ) ) WxContextMenuManager.AddPropertyByKeyItem( sender, smi.Items, typeof( ItemSerial ), obj.SerialID, "Serial ID" );
         if( !string.IsNullOrEmpty( obj.EmployeeID ) ) WxContextMenuManager.AddPropertyByKeyItem( sender, smi.Items, typeof( EMPLOYEE ), obj.EmployeeID, "Assigned Employee ID" );
         if( !string.IsNullOrEmpty( obj.LastEmployee ) ) WxContextMenuManager.AddPropertyByKeyItem( sender, smi.Items, typeof( EMPLOYEE ), obj.LastEmployee, "Last Employee ID" );
         // LastCrib is numeric, so both null and 0 count as unset.
         if( ( obj.LastCrib ?? 0 ) != 0 ) WxContextMenuManager.AddPropertyByKeyItem( sender, smi.Items, typeof( Crib ), obj.LastCrib, "Last Crib" );
      }
   }
}
