namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The settings audit history, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class SettingsAuditHistoryControl : DelayedBindingControl
    {
    }
}
