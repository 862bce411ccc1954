using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The gauge tab of an item, added to the property page by PropertyPageHelper.
    /// </summary>
    public class ItemGaugeControl : DelayedBindingControl
    {
    }
}
