namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The device status page (the status reported by the vending devices), opened by the
    /// Dispatcher as a tabbed page.
    /// </summary>
    public class DeviceStatusCntrl : DelayedBindingControl
    {
    }
}
