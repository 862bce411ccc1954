using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The limits tab of an item, added to the property page by PropertyPageHelper: the item's
    /// issue limits by craft code (its ItemLimits list), added and edited in place and saved with
    /// the item.
    /// </summary>
    public class ItemLimitsControl : GridWithToolbar
    {
        public ItemLimitsControl()
            : base("ItemLimits")
        {
            OnAddCommand += PropertyPageHelper.GridWithToolBar_InPlaceAdd;
        }
    }
}
