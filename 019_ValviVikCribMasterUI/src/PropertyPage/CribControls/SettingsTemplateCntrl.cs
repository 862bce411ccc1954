using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The ATR option template page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class SettingsTemplateCntrl : DelayedBindingControl
    {
    }
}
