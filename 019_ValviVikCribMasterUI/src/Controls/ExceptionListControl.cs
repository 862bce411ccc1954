using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The exception (alert) list, opened by the Dispatcher as a tabbed page: the events the
    /// programs logged as high-severity or errors (EventLog rows), newest first.
    /// </summary>
    public class ExceptionListControl : DelayedBindingControl
    {
        protected override void PrebindControls()
        {
            var host = new WxGridHost(typeof(EventLog));
            host.Grid.DataGenerator = () => EventLog.GetEditableRootList("EventLogType = {0} OR EventLogType = {1}", "EventLogDate DESC", new object[] { (byte)EventLogTypes.High, (byte)EventLogTypes.Error });
            host.DataSource = host.Grid.DataGenerator();
            GridViewManager.SetColumns(host.Grid.MainGridView);
            Controls.Add(new GridWithProperties(host) { Dock = DockStyle.Fill });
        }
    }
}
