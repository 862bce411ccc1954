using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The device status page, opened by the Dispatcher as a tabbed page: the status each device
    /// (vending machines, RFID readers, agents) last reported (DeviceStatus rows), listed as the
    /// other list pages list their rows.
    /// </summary>
    public class DeviceStatusCntrl : DelayedBindingControl
    {
        protected override void PrebindControls()
        {
            var host = new WxGridHost(typeof(DeviceStatus));
            host.Grid.DataGenerator = () => DeviceStatus.GetEditableRootList("1=1", "HostName");
            host.DataSource = host.Grid.DataGenerator();
            GridViewManager.SetColumns(host.Grid.MainGridView);
            Controls.Add(new GridWithProperties(host) { Dock = DockStyle.Fill });
        }
    }
}
