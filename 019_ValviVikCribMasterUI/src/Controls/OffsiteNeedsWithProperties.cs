namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The purchase needs with offsite surplus list, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class OffsiteNeedsWithProperties : DelayedBindingControl
    {
    }
}
