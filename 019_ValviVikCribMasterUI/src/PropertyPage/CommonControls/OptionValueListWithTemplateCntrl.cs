using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The ATR options tab (option values with their template), added to the property page by PropertyPageHelper.
    /// </summary>
    public class OptionValueListWithTemplateCntrl : DelayedBindingControl
    {
    }
}
