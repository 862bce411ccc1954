using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The settings audit history, opened by the Dispatcher as a tabbed page: the audited changes
    /// of the program settings (TableAuditHistory rows of GlobalSettings: the field, the value
    /// before and after, when and by whom), newest first.
    /// </summary>
    public class SettingsAuditHistoryControl : DelayedBindingControl
    {
        protected override void PrebindControls()
        {
            var host = new WxGridHost(typeof(TableAuditHistory));
            host.Grid.DataGenerator = () => TableAuditHistory.GetEditableRootList("TableName = {0}", "AuditDate DESC", "GlobalSettings");
            host.DataSource = host.Grid.DataGenerator();
            GridViewManager.SetColumns(host.Grid.MainGridView);
            Controls.Add(new GridWithProperties(host) { Dock = DockStyle.Fill });
        }
    }
}
