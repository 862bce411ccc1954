namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The find and replace screen, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class FindAndReplaceControl : DelayedBindingControl
    {
    }
}
