using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The suppliers tab of an item, added to the property page by PropertyPageHelper: the item's
    /// suppliers (its AltVendors list), added and edited in place and saved with the item.
    /// </summary>
    public class ItemSuppliersControl : GridWithToolbar
    {
        public ItemSuppliersControl()
            : base("AltVendors")
        {
            OnAddCommand += PropertyPageHelper.GridWithToolBar_InPlaceAdd;
        }
    }
}
