using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    /// <summary>
    /// The location history tab of a work order, added to the property page by PropertyPageHelper.
    /// </summary>
    public class WorkOrderLocationHistory : DelayedBindingControl
    {
    }
}
