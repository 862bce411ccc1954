namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The exception (alert) list, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class ExceptionListControl : DelayedBindingControl
    {
    }
}
