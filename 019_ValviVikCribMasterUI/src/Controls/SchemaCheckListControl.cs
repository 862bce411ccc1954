namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The database schema check list, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class SchemaCheckListControl : DelayedBindingControl
    {
    }
}
