using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the site's 24-hour transaction trend.
    /// </summary>
    public class SiteTransaction24HrTrend : DelayedBindingControl
    {
    }
}
