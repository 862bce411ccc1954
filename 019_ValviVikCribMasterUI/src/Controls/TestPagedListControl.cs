namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The paged list tester, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class TestPagedListControl : DelayedBindingControl
    {
    }
}
