using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The custom date range properties page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class CustomDateRangeControl : DelayedBindingControl
    {
    }
}
