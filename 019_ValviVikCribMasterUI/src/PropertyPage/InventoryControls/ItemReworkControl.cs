using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The rework tab of an item, added to the property page by PropertyPageHelper.
    /// </summary>
    public class ItemReworkControl : DelayedBindingControl
    {
    }
}
