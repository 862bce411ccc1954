using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The cycle counting tab of a crib: the crib's cycle count settings, one row per cycle count
    /// class (its CycleCountSettingsList), edited in the grid and saved with the crib.
    /// </summary>
    public class CribCycleCountingControl : DelayedBindingControl
    {
        private readonly LazyChildrenGridControl lazyChildrenGridControl1;

        public CribCycleCountingControl()
        {
            lazyChildrenGridControl1 = new LazyChildrenGridControl("CycleCountSettingsList") { Dock = DockStyle.Fill };
            Controls.Add(lazyChildrenGridControl1);
            Name = "CribCycleCountingControl";
        }
    }
}
