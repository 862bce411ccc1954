namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The licence status page, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class LicenseStatusControl : DelayedBindingControl
    {
    }
}
