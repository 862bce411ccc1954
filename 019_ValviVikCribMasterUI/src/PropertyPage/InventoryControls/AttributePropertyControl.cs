using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The attribute properties page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class AttributePropertyControl : DelayedBindingControl
    {
    }
}
