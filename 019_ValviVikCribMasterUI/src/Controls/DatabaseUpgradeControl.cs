namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The database schema upgrade screen, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class DatabaseUpgradeControl : DelayedBindingControl
    {
    }
}
