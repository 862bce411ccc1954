namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The cycle counting configuration page, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class CycleCountingConfig : DelayedBindingControl
    {
    }
}
