using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The table auditing options page, opened by the Dispatcher inside an option page: the tables
    /// whose changes are audited and how (TableAudit rows), edited, added and deleted in the grid.
    /// </summary>
    public class TableAuditingOptionsControl : DelayedBindingControl
    {
        protected override void PrebindControls()
        {
            var host = new WxGridHost(typeof(TableAudit));
            host.Grid.DataGenerator = () => TableAudit.GetEditableRootList("1=1", "TableName");
            host.DataSource = host.Grid.DataGenerator();
            GridViewManager.SetColumns(host.Grid.MainGridView);
            Controls.Add(new GridWithProperties(host) { Dock = DockStyle.Fill });
        }
    }
}
