using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    /// <summary>
    /// The task/item page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class TaskItemControl : DelayedBindingControl
    {
    }
}
