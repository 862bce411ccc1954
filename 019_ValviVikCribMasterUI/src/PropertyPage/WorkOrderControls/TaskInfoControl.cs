using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    /// <summary>
    /// The task information page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class TaskInfoControl : DelayedBindingControl
    {
    }
}
