namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The mail/transport configuration page, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class TransportClientConfigControl : DelayedBindingControl
    {
    }
}
