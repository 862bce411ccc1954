using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The cross-reference items tab of an item, added to the property page by PropertyPageHelper:
    /// the item's relationships to other items (its ItemRelationships list). Rows are added in
    /// place and saved with the item; Properties opens a row's XREF Item Properties page.
    /// </summary>
    public class ItemXREFControl : GridWithToolbar
    {
        public ItemXREFControl()
            : base("ItemRelationships")
        {
            OnAddCommand += PropertyPageHelper.GridWithToolBar_InPlaceAdd;
        }
    }
}
