namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The transfer to a different item screen, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class InterItemTransferControl : DelayedBindingControl
    {
    }
}
