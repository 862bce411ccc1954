using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    /// <summary>
    /// The assignments of one work order.
    /// </summary>
    public class WorkOrderAssignments : DelayedBindingControl
    {
        public WO CurrentWO { get; set; }
    }
}
