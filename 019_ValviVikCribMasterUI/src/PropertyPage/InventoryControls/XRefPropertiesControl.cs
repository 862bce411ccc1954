using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The cross-reference item properties page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class XRefPropertiesControl : DelayedBindingControl
    {
    }
}
