namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The About page, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class AboutControl : DelayedBindingControl
    {
    }
}
