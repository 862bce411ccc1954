using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The component tab of a kit component, added to the property page by PropertyPageHelper.
    /// </summary>
    public class KitComponentControl : DelayedBindingControl
    {
    }
}
