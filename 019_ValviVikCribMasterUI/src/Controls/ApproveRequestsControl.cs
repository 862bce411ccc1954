namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The Approve Requests screen, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class ApproveRequestsControl : DelayedBindingControl
    {
    }
}
