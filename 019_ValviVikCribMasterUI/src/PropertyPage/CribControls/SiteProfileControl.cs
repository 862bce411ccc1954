using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The site information tab of a site, added to the property page by PropertyPageHelper.
    /// </summary>
    public class SiteProfileControl : DelayedBindingControl
    {
    }
}
