namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The table auditing options page, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class TableAuditingOptionsControl : DelayedBindingControl
    {
    }
}
