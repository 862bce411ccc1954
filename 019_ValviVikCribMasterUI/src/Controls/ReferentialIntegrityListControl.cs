namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The referential integrity rule list, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class ReferentialIntegrityListControl : DelayedBindingControl
    {
    }
}
