namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The keyword management screen, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class KeywordManagementControl : DelayedBindingControl
    {
    }
}
