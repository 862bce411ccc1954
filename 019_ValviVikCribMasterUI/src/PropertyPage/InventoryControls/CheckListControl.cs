using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The check list tab of an item, added to the property page by PropertyPageHelper: the item's
    /// check list steps (its CheckList list), added and edited in place and saved with the item.
    /// </summary>
    public class CheckListControl : GridWithToolbar
    {
        public CheckListControl()
            : base("CheckList")
        {
            OnAddCommand += PropertyPageHelper.GridWithToolBar_InPlaceAdd;
        }
    }
}
