using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The site access tab of a report, added to the property page by PropertyPageHelper.
    /// </summary>
    public class ReportSiteAccessControl : DelayedBindingControl
    {
    }
}
