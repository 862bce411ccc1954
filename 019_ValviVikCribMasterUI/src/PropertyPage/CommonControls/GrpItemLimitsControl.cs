using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The limits tab of an item limit group, added to the property page by PropertyPageHelper.
    /// </summary>
    public class GrpItemLimitsControl : DelayedBindingControl
    {
    }
}
