namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The Assemble Kit screen, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class AssembleKitControl : DelayedBindingControl
    {
    }
}
