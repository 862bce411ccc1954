using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    /// <summary>
    /// The Advanced tab of a work order template, added to the property page by PropertyPageHelper.
    /// </summary>
    public class WOTemplateAdvancedControl : DelayedBindingControl
    {
    }
}
