/*
 * Edits one EachOrderData pending-order line bound through EachOrderBindingSource. When the item,
 * supplier, blanket PO or crib bin changes, it reloads the blanket PO list and changes which
 * editors are read-only. A caller must pass UpdateBindingSource a source whose Current is an
 * EachOrderData. That hooks the order's PropertyChanged and sends property edits to the matching
 * change handler. Popup grid editors fetch their lists on demand through GetData events, and each
 * caches the item number its list was built for so OnGetForceReload can ask for a reload. The
 * Examine button raises ExamineItem inside a local supplier context whose callbacks find the order
 * by unique id in the parent Purchaser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.WxUser;
using static ValviVik.CribMaster.BOL.ContextHelper;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Csla.Security;
using Csla.Core;
using Csla;

namespace ValviVik.CribMaster.UI.Controls
{
  public partial class EachOrderDataControl : DelayedBindingControl
  {
    /// <summary>
    /// Created lazily by ROControls and used by CheckControlEnabledStates to switch editors between
    /// read-only and editable.
    /// </summary>
    private ReadOnlyControlCollection _controls;

    public EachOrderData CurrentOrder
    {
      get
      {
        // Null when the binding source has no current item or the item is not an EachOrderData, so
        // most handlers check for null first.
        return EachOrderBindingSource.Current as EachOrderData;
      }
    }
    /// <summary>
    /// Raised by examineButton_Click only while the SupplierChangeProxy local context is active, so
    /// subscribers must read that context during the call itself.
    /// </summary>
    public event EventHandler<EventArgs> ExamineItem;

    /// <summary>
    /// Assigned at run time, not serialized by the designer. The item lookup skips loading when it
    /// is null, and the crib bin lookup calls it to get the selector's action.
    /// </summary>
    [DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
    public Func<IPendingOrderSelector> PurchasingSelectorProvider
    {
      get;
      set;
    }

    public EachOrderDataControl()
    {
      InitializeComponent();
    }

    private ReadOnlyControlCollection ROControls
    {
      get
      {
        if ( _controls == null )
        {
          _controls = new ReadOnlyControlCollection();
        }
        return _controls;
      }
    }

    protected override void OnHandleDestroyed( EventArgs e )
    {
      // Unhooks before the handle goes, then saves the selected tab, which PrebindControls
      // restores when pending orders have custom fields.
      this.UnhookEachOrderData();
      LocalSettingsCache.Write( "Purchasing", "CostCenterTabIndex", tabbedControlGroup1.SelectedTabPageIndex );
      base.OnHandleDestroyed( e );
    }
    /// <summary>
    /// The single order whose PropertyChanged is subscribed, kept so a later bind can detach it.
    /// </summary>
    private EachOrderData _hookedEachOrderData;

    private void HookEachOrderData( EachOrderData p )
    {
      // Unhooking first keeps at most one subscription, so rebinding, even to the same order,
      // never makes the handlers run twice; a null p leaves nothing hooked.
      UnhookEachOrderData();

      if ( p != null )
      {
        p.PropertyChanged += _hookedEachOrderData_PropertyChanged;
        _hookedEachOrderData = p;
      }

    }

    private void UnhookEachOrderData()
    {
      if ( _hookedEachOrderData != null )
      {
        this._hookedEachOrderData.PropertyChanged -= _hookedEachOrderData_PropertyChanged;
        _hookedEachOrderData = null;
      }
    }

    private void _hookedEachOrderData_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
    {
       // Names are matched ignoring case, and other properties are ignored. The handlers read
       // CurrentOrder rather than sender, so they assume the hooked order is the current one.
       if ( "ItemNumber".Equals( e.PropertyName, StringComparison.OrdinalIgnoreCase ) )
        {
          OnItemChanged();
        }
        else if ( "VendorNumber".Equals( e.PropertyName, StringComparison.OrdinalIgnoreCase ) )
        {
          VendorOrItemChanged();
        }
        else if ( "AltVendorNo".Equals( e.PropertyName, StringComparison.OrdinalIgnoreCase ) )
        {
          OnAltVendorNoChanged();
        }
        else if ( "CribBin".Equals( e.PropertyName, StringComparison.OrdinalIgnoreCase ) )
        {
          OnCribBinChanged();
        }

    }

    private void OnItemChanged()
    {
      // Item data is synced before the list reload so LoadAltVendorList reads the new
      // InventoryItem's primary supplier. Enabled states are then rechecked because the crib bin
      // and blanket PO editors depend on whether an item number is set.
      CurrentOrder.SyncItemData();
      this.LoadAltVendorList( CurrentOrder );
      CheckControlEnabledStates();
    }

    private void OnAltVendorNoChanged()
    {
      // Copies the chosen supplier record's fields onto the order, then rechecks price expiration
      // against that supplier.
      CurrentOrder.SetVendorFields( CurrentOrder.AltVendor );
      CurrentOrder.RecheckPriceExpiration();
    }

    private void VendorOrItemChanged()
    {
      // A supplier change only rebuilds the blanket PO list; unlike an item change it neither
      // resyncs item data nor rechecks read-only states.
      this.LoadAltVendorList( CurrentOrder );
    }

    private void OnCribBinChanged()
    {
      // With a bin set, the station's supplier override replaces the order's supplier only if
      // OvrAltVendorNo is nonzero and PrimaryVendorOverride exists; a null or 0 OvrAltVendorNo
      // leaves the supplier alone. Clearing the bin resets Crib to the current crib number.
      if ( !String.IsNullOrEmpty( CurrentOrder.CribBin ) )
      {
        var s = STATION.Get( CurrentOrder.CribBin );
        if ( s != null && s.OvrAltVendorNo.GetValueOrDefault( 0 ) != 0 && s.PrimaryVendorOverride != null )
        {
          CurrentOrder.SetVendorFields( s.PrimaryVendorOverride );
        }
      }
      else
      {
        CurrentOrder.Crib = ( short ) Crib.CurrentCribNo;
      }
    }

    protected override void PrebindControls()
    {
      // Hides the "Add New Inventory Item" Plus button on the item editor.
      ButtonEditHelper.ShowEditorButton( this.itemNumberPopupGridEdit.Properties, ButtonPredefines.Plus, false );
      if ( !SecurityManager.Global.CurrentUserHasAccessTo( "Inventory:Cost Information" ) )
      {
        ControlHelper.ProtectEditField( this.costSpinEdit, true );
      }
      if ( BOL.ContextHelper.CustomFieldManager.HasCustomFields( typeof( PendingOrder ) ) )
      {
        this.tabbedControlGroup1.SelectedTabPageIndex = LocalSettingsCache.Get( "Purchasing", "CostCenterTabIndex", 0 );
      }
      // Subscribing to the parent page's refresh lets ppc_OnRefreshed clear the lookup caches
      // after a refresh.
      PropertyPageControl ppc = ControlFactory.FindParentControl<PropertyPageControl>( this );
      if ( ppc != null )
      {
        ppc.OnRefreshed += ppc_OnRefreshed;
      }
      // Empty WO number text is stored as null rather than an empty string.
      this.woIDPopupGridEdit.UseNullForEmptyString = true;
    }

    void ppc_OnRefreshed( object sender, EventArgs e )
    {
      // Empty caches differ from every item number, null included, because String.Equals("", null)
      // is false, so the next vendor or crib bin popup always reloads.
      _lastItemNumberForCribBin = _lastItemNumberForVendor = string.Empty;
    }

    public void SetBindingSource( BindingSource src )
    {
      this.UpdateBindingSource( src );
    }

    protected override void UpdateBindingSource( BindingSource src )
    {
      // Sources whose Current is not an EachOrderData are ignored, which leaves the previous
      // binding and hook in place.
      if ( src.Current is EachOrderData )
      {
        var d = ( EachOrderData ) src.Current;
        HookEachOrderData( d );
        this.EachOrderBindingSource.DataSource = d;

        // Runs before the enabled-state check and may change AltVendorNo on the freshly bound
        // order.
        LoadAltVendorList( d );

        this.CheckControlEnabledStates();
        if ( d.IsNewOrder )
        {
          // Only new orders are touched; existing orders keep their flags and type.
          d.IsNewManualOrder = true;
          if ( d.PendingOrderType == 0 )
          {
            //-- default to manual order
            d.PendingOrderType = 1;
          }

        }
        // The request detail row shows only for a nonzero ReqDetNo; null and 0 both hide it.
        this.layoutControlItem9.Visibility = d.ReqDetNo.GetValueOrDefault( 0 ) == 0 ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

      }
    }

    public void CheckControlEnabledStates()
    {
      // Stays Purchase when there is no current order or no IPendingOrderSelector ancestor.
      PurchaseActionType action = PurchaseActionType.Purchase;

      //-- figure out what our parent selector is
      var d = CurrentOrder;
      if ( d != null )
      {
        var selector = d.GetAncestor(typeof(IPendingOrderSelector)) as IPendingOrderSelector;
        if ( selector != null )
        {
          action = selector.Action;
        }
      }

      bool canAddItem = ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo( "Inventory:Add Item" );


      // Repurchase and ReceiveRepair lock the crib bin and item editors outright. Other actions
      // lock the crib bin and blanket PO editors until an item number is set. No branch here sets
      // the item editor back to editable.
      if ( action == PurchaseActionType.Repurchase || action == PurchaseActionType.ReceiveRepair )
      {
        this.ROControls.SetReadOnly( this.cribBinPopupGridEdit, true );
        this.ROControls.SetReadOnly( this.itemNumberPopupGridEdit, true );
      }
      else
      {
        var itemnumberIsSet = !String.IsNullOrEmpty( d.ItemNumber );
        this.ROControls.SetReadOnly( this.cribBinPopupGridEdit, !itemnumberIsSet );
        this.ROControls.SetReadOnly( this.blanketPOLookUpEdit, !itemnumberIsSet );
      }


    } // CheckControlEnabledStates

    private void cribBinLookUpEdit_ButtonClick( object sender, ButtonPressedEventArgs e )
    {
      EachOrderData d = CurrentOrder;
      if ( d != null )
      {
        // Delete clears the bin only while the editor is editable. Glyph opens the station's
        // property page only if a station with that key exists.
        if ( e.Button.Kind == ButtonPredefines.Delete && cribBinPopupGridEdit.Properties.ReadOnly == false )
        {
          d.CribBin = null;
        }
        else if ( e.Button.Kind == ButtonPredefines.Glyph && !string.IsNullOrEmpty( d.CribBin ) )
        {
          if ( WORMapperBusinessBase<STATION>.Exists( d.CribBin ) )
          {
            //-- show the station.
            Dispatcher.ExecuteCommand( "PropertyPageByKey",
                                       this,
                                       new PropertyPageViewByKeyCommand.CommandArgs( typeof( STATION ), d.CribBin ) );
          }
        }
      }

    }

    private void examineButton_Click( object sender, EventArgs e )
    {
      var d = CurrentOrder;
      // Does nothing unless the order has an inventory item.
      if ( d != null && d.InventoryItem != null )
      {
        // The proxy is keyed by the order's unique id so its callbacks can find that order later
        // even if the binding's current item moves.
        var context =   new ExamineItemControl.SupplierChangeProxy( d.GetUniqueId());
        context.CanSetSupplier = this.CanChangeSupplier;
        context.GetSupplier = this.GetSupplier;
        context.SetSupplier = this.ChangeSupplier;

        // The context is disposed when ExamineItem returns, so handlers see it only during the
        // synchronous call.
        using ( new AutoLocalContext<ExamineItemControl.SupplierChangeProxy>( context ) )
        {
          if ( this.ExamineItem != null )
          {
            this.ExamineItem( this, EventArgs.Empty );
          }
        }
      }
    }

    private void ChangeSupplier( object id, VAltVendorWithBlanketPO supplier)
    {
      // Resolves the order by id and delegates the change to its Purchaser ancestor.
      var currentOrder = GetCurrentOrder( id);
      if (currentOrder != null)
      {
        ( currentOrder.GetAncestor( typeof( Purchaser ) ) as Purchaser ).ChangeSupplier( id,  supplier );
      }
    }

    private int GetSupplier( object id )
    {
      // Returns 0 when the handle is gone, no order matches, or AltVendorNo is null.
      int supplierId = 0;
      if( IsHandleCreated )
      {
        var currentOrder = GetCurrentOrder( id);
        if (currentOrder != null)
        {
          supplierId = currentOrder.AltVendorNo.GetValueOrDefault( );
        }
      }
      return supplierId;
    }

    private bool CanChangeSupplier( object id, VAltVendorWithBlanketPO supplier)
    {
      // True only when the handle exists, the order is found, and the new RecNumber differs from
      // AltVendorNo. For example, null against 5 gives true and 5 against 5 gives false.
      bool canSet = false;
      if( IsHandleCreated )
      {
        var currentOrder = GetCurrentOrder( id);
        if (currentOrder != null)
        {
          int? supplierId = currentOrder.AltVendorNo;
          int newSupplierId = supplier.RecNumber;
          if (supplierId != newSupplierId)
          {
            canSet = true;
          }
        } // if currentOrder != null
      } // if handle created
      return canSet;
    }

    private EachOrderData GetCurrentOrder( object id)
    {
      // Searches the current order's Purchaser.EachOrderList using Object.Equals, so boxed ids
      // compare by value. Returns null if there is no current order, no Purchaser ancestor, or no
      // match.
      var current = CurrentOrder;
      if ( current != null )
      {
        var purchaser = current.GetAncestor( typeof( Purchaser ) ) as Purchaser;
        if (purchaser != null)
        {
          var currentOrder = purchaser.EachOrderList.FirstOrDefault( x => Object.Equals(x.GetUniqueId(), id));
          if (currentOrder != null)
          {
             return currentOrder;
          }
        }
      }
      return null;
    }

    private void itemNumberPopupGridEdit_ButtonClick( object sender, ButtonPressedEventArgs e )
    {
      EachOrderData d = CurrentOrder;
      if ( d != null )
      {
        // Glyph opens the inventory item page only when the item exists. Delete clears the item
        // number unless the editor is read-only, and the hooked PropertyChanged then runs
        // OnItemChanged.
        if ( e.Button.Kind == ButtonPredefines.Glyph )
        {
          if ( !String.IsNullOrEmpty( d.ItemNumber ) && WORMapperBusinessBase<INVENTRY>.Exists( d.ItemNumber ) )
          {
            Dispatcher.ExecuteCommand( "PropertyPageByKey",
                                       this,
                                       new PropertyPageViewByKeyCommand.CommandArgs( typeof( INVENTRY ), d.ItemNumber ) );
          }
        }
        else if ( e.Button.Kind == ButtonPredefines.Delete && itemNumberPopupGridEdit.Properties.ReadOnly == false )
        {
          d.ItemNumber = null;
        }

      }

    }

    private void newItemSaved( object sender, Csla.Core.SavedEventArgs e )
    {
      EachOrderData d = CurrentOrder;
      if ( d != null )
      {
        // Puts the saved item's number on the current order and subscribes to the object returned
        // by the save, so later saves of it keep updating the order.
        var item = e.NewObject as INVENTRY;
        if ( item != null )
        {
          d.ItemNumber = item.ItemNumber;
          item.Saved += newItemSaved;
        }
      }
    }

    private void vendorNumberPopupGridEdit_ButtonClick( object sender, ButtonPressedEventArgs e )
    {
      EachOrderData d = CurrentOrder;
      if ( d != null )
      {
        // Delete and Glyph follow the same rules as the item editor. Redo, "Set to primary
        // supplier", refreshes the item from storage and copies its AltVendorNo only when the two
        // differ, then updates the parent page label.
        if ( e.Button.Kind == ButtonPredefines.Delete && vendorNumberPopupGridEdit.Properties.ReadOnly == false )
        {
          d.VendorNumber = null;
        }
        else if ( e.Button.Kind == ButtonPredefines.Glyph )
        {
          if ( !String.IsNullOrEmpty( d.VendorNumber ) && WORMapperBusinessBase<VENDOR>.Exists( d.VendorNumber ) )
          {
            Dispatcher.ExecuteCommand( "PropertyPageByKey",
                                       this,
                                       new PropertyPageViewByKeyCommand.CommandArgs( typeof( VENDOR ), d.VendorNumber ) );
          }

        }
        else if ( e.Button.Kind == ButtonPredefines.Redo && d.InventoryItem != null )
        {
          WORMapperBusinessBase<INVENTRY>.Refresh( d.InventoryItem );
          if ( d.AltVendorNo != d.InventoryItem.AltVendorNo )
          {
            d.AltVendorNo = d.InventoryItem.AltVendorNo;
            var par = ControlFactory.FindParentControl<PropertyPageControl>( this );
            if ( par != null )
            {
              par.SetLabelText( d );
            }
          }
        }
      }
    }

    private void woIDPopupGridEdit_GetDataEvent( object sender, GetDataEventArgs args )
    {
      var data = CurrentOrder;
      if ( data != null )
      {
        // The order builds the WO filter and parameters, so the list reflects the order's own
        // state.
        var criteria = data.GetWOFilter();
        args.DataSource = ObjectListFactory.GetLookupList(
          typeof( WO ), criteria.GetFilterString(), string.Empty, criteria.Parameters );
      }

    }

    /// <summary>
    /// Item numbers the vendor and crib bin lists were last loaded for, compared by the matching
    /// OnGetForceReload handlers.
    /// </summary>
    private string _lastItemNumberForVendor;
    private string _lastItemNumberForCribBin;

    private void vendorNumberPopupGridEdit_GetDataEvent( object sender, GetDataEventArgs args )
    {
      EachOrderData d = CurrentOrder;
      if ( d != null )
      {
        // With no item, every vendor is listed. With an item, only vendors that have an ALTVENDOR
        // row for it are listed, ordered by VENDORNUMBER, with the item number passed as parameter
        // {0}.
        if ( String.IsNullOrEmpty( d.ItemNumber ) )
        {
          args.DataSource = ObjectListFactory.GetLookupList( typeof( VENDOR ), string.Empty );
        }
        else
        {
          //-- show only vendors for the parent inventory item
          args.DataSource = ObjectListFactory.GetLookupList( typeof( VENDOR ),
                                                             "VENDORNUMBER IN (SELECT VENDORNUMBER FROM ALTVENDOR WHERE ALTVENDOR.ITEMNUMBER = {0})",
                                                             "VENDORNUMBER",
                                                             d.ItemNumber );
        }
        _lastItemNumberForVendor = d.ItemNumber;
      }
    }

    private void vendorNumberPopupGridEdit_OnGetForceReload( object sender, GetResultEventArgs args )
    {
      var d = CurrentOrder;
      if ( d != null )
      {
        // Asks for a reload when the item changed since the last load; a list loaded for "A"
        // reloads once the item becomes "B".
        args.Result = !String.Equals( this._lastItemNumberForVendor, d.ItemNumber );
      }
    }

    private void itemNumberPopupGridEdit_GetDataEvent( object sender, GetDataEventArgs args )
    {
      // Leaves DataSource unset when the provider or the selector it returns is null.
      if ( this.PurchasingSelectorProvider != null )
      {
        var selector = this.PurchasingSelectorProvider( );
        if ( selector != null )
        {
          var f = selector.GetItemFilter();
          args.DataSource = ObjectListFactory.GetLookupList( typeof( INVENTRY ), f.GetFilterString(), "ITEMNUMBER", f.Parameters );
        }
      }
    }

    private void cribBinPopupGridEdit_GetDataEvent( object sender, GetDataEventArgs args )
    {
      EachOrderData d = CurrentOrder;
      if ( d != null )
      {
        var selector = this.PurchasingSelectorProvider();
        // The station filter depends on both the order and the selector's current action.
        var f = d.GetStationFilter(selector.Action);
        args.DataSource = ObjectListFactory.GetLookupList( typeof( STATION ), f.GetFilterString(), "CRIBBIN", f.Parameters );
        _lastItemNumberForCribBin = d.ItemNumber;
      }
    }

    private void cribBinPopupGridEdit_OnGetForceReload( object sender, GetResultEventArgs args )
    {
      EachOrderData d = CurrentOrder;
      if ( d != null )
      {
        args.Result = !String.Equals( this._lastItemNumberForCribBin, d.ItemNumber );
      }
    }

    private void LoadAltVendorList( EachOrderData orderData )
    {
      if ( orderData != null )
      {
        // The list is built only when both supplier and item number are set; otherwise AltVendorNo
        // is reset to 0 and the list cleared.
        if ( !String.IsNullOrEmpty( orderData.VendorNumber ) && !string.IsNullOrEmpty( orderData.ItemNumber ) )
        {

          //-- grab the primary supplier we want to show no matter what.
          int primaryAltVendorNo = 0;
          if ( !string.IsNullOrEmpty( orderData.ItemNumber ) && orderData.InventoryItem != null )
          {
            primaryAltVendorNo = orderData.InventoryItem.AltVendorNo.GetValueOrDefault();
          }

          var altVendorList = AltVendor.GetAltVendorList(orderData.VendorNumber, orderData.ItemNumber, false, orderData.AltVendorNo.GetValueOrDefault(), primaryAltVendorNo);

          // A nonzero AltVendorNo found in the list is kept. Otherwise the primary supplier is
          // preferred if listed, then the first entry, then 0. For example, AltVendorNo 0 with
          // primary 12 listed gives 12, and primary 0 with a list of 7 and 9 gives 7.
          if ( orderData.AltVendorNo.GetValueOrDefault() == 0 || altVendorList.FindKey( orderData.AltVendorNo ) == null )
          {
            //-- our current alt vendor is not listed. maybe we have a primary alt vendor we prefer?
            if ( primaryAltVendorNo != 0 && altVendorList.FindKey( primaryAltVendorNo ) != null )
            {
              orderData.AltVendorNo = primaryAltVendorNo;
            }
            else if ( altVendorList.Count > 0 )
            {
              orderData.AltVendorNo = altVendorList[0].RecNumber;
            }
            else
            {
              orderData.AltVendorNo = 0; //look for 0
            }
          }
          else
          {
            //-- alt vendor is set and valid, don't touch it.
          }
          // The list is bound after AltVendorNo has been settled, so the lookup always shows a
          // listed value or nothing.
          this.vAltVendorWithBlanketPOBindingSource.DataSource = altVendorList;
        }
        else
        {
          orderData.AltVendorNo = 0;
          this.vAltVendorWithBlanketPOBindingSource.DataSource = null;
        }
      }
    }

    private void blanketPOLookUpEdit_CustomDisplayText( object sender, CustomDisplayTextEventArgs e )
    {
      if ( e.DisplayText == null || String.Empty.Equals( e.DisplayText ) )
      {
        e.DisplayText = "<none>";
      }
    }



    private void costSpinEdit_Validated( object sender, EventArgs e )
    {
      EachOrderData eachOrderData = CurrentOrder;
      if ( eachOrderData != null )
      {
        // Sets CostFlag to 1 once the entered cost differs from the price schedule cost for the
        // quantity, with a null quantity taken as 0. For example, GetCost(10) of 2.50 and an entry
        // of 2.40 sets the flag. Nothing changes when the flag is already 1 or the cost is null.
        int flag = eachOrderData.CostFlag.GetValueOrDefault();
        if ( flag != 1 && eachOrderData.ThisCost.HasValue )
        {
          if ( eachOrderData.ThisCost.GetValueOrDefault() != eachOrderData.PS.GetCost( eachOrderData.OrderQuantity.GetValueOrDefault() ) )
          {
            eachOrderData.CostFlag = 1;
          }
        }
      }
    }


    private void costSpinEdit_ButtonClick( object sender, ButtonPressedEventArgs e )
    {
      EachOrderData eachOrderData = CurrentOrder;
      if ( eachOrderData != null )
      {
        // An editor button click resets CostFlag to 0 before SetPrice recomputes, undoing the mark
        // set in costSpinEdit_Validated.
        eachOrderData.CostFlag = 0;
        eachOrderData.SetPrice();
      }
    }

    private void reqDetNoButtonEdit_ButtonClick( object sender, ButtonPressedEventArgs e )
    {
      var d = CurrentOrder;
      if ( d != null )
      {
        // Opens the RequestDetail page only for the Glyph button and a nonzero ReqDetNo.
        if ( d.ReqDetNo.GetValueOrDefault(0 ) != 0 )
        {
          if ( e.Button.Kind == ButtonPredefines.Glyph )
          {
            Dispatcher.ExecuteCommand( "PropertyPageByKey",
                                       this,
                                       new PropertyPageViewByKeyCommand.CommandArgs( typeof( RequestDetail ), d.ReqDetNo ) );
          }

        }
      }
    }




    internal void EnableDynamicFiltering()
    {
      // Each call adds another OnGetDependentEmployee subscription, so it is meant to run once per
      // control.
      this.userFieldsControl1.EnableDynamicFilter = true;
      this.userFieldsControl1.OnGetDependentEmployee += userFieldsControl1_OnGetDependentEmployee;
    }
    void userFieldsControl1_OnGetDependentEmployee( object sender, UserFieldsControl.GetDependentEmployeeArgs args )
    {
      // Always answers with the current user's employee id, whatever field asked.
      args.EmployeeID = EMPLOYEE.GetCurrentUserId();
    }



  }
}
