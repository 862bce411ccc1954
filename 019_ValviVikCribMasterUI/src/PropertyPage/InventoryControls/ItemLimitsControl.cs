using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The limits tab of an item, added to the property page by PropertyPageHelper.
    /// </summary>
    public class ItemLimitsControl : DelayedBindingControl
    {
    }
}
