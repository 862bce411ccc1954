using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The report properties page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class ReportPropertiesControl : DelayedBindingControl
    {
    }
}
