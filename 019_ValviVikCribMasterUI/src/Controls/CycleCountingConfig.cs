using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The cycle counting configuration page, opened by the Dispatcher inside an option page: the
    /// default cycle count settings of each cycle count class (the CycleCountSettings rows of crib
    /// 0, which the cribs without their own settings use), listed in the grid and edited on the page
    /// that its Properties button opens (its Cycle Counting tab, and its Audit tab under an Enterprise licence).
    /// </summary>
    public class CycleCountingConfig : DelayedBindingControl
    {
        protected override void PrebindControls()
        {
            var host = new WxGridHost(typeof(CycleCountSettings));
            host.Grid.DataGenerator = () => CycleCountSettings.GetEditableRootList("Crib = 0", "CycleCountClassNo");
            host.DataSource = host.Grid.DataGenerator();
            GridViewManager.SetColumns(host.Grid.MainGridView);
            Controls.Add(new GridWithProperties(host) { Dock = DockStyle.Fill });
        }
    }
}
