using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The request reason code properties page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class ReqDetReasonCodeControl : DelayedBindingControl
    {
    }
}
