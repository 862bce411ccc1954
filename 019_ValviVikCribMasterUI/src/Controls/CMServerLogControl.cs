namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The agent log viewer, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class CMServerLogControl : DelayedBindingControl
    {
    }
}
