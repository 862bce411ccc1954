using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    /// <summary>
    /// The work order template properties page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class WOTemplateControl : DelayedBindingControl
    {
    }
}
