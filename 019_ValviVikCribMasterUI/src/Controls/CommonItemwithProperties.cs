namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The common item numbers list, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class CommonItemwithProperties : DelayedBindingControl
    {
    }
}
