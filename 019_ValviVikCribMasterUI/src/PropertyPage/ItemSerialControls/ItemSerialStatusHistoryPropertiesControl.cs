using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls
{
    /// <summary>
    /// The serial status history properties page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class ItemSerialStatusHistoryPropertiesControl : DelayedBindingControl
    {
    }
}
