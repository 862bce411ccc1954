using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The history tab of an item, added to the property page by PropertyPageHelper: the item's
    /// purchasing history (its PurchasingHistory list of P.O. lines), read only, as the bin
    /// page's PO History tab shows it.
    /// </summary>
    public class ItemHistoryControl : GridWithToolbar
    {
        public ItemHistoryControl()
            : base("PurchasingHistory")
        {
            AllowAdd = false;
            AllowDelete = false;
        }
    }
}
