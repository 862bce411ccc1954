namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The create work orders from schedules screen, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class WoFromSchedCntrl : DelayedBindingControl
    {
    }
}
