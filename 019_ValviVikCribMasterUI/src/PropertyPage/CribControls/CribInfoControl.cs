using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The crib information tab of a crib, added to the property page by PropertyPageHelper.
    /// </summary>
    public class CribInfoControl : DelayedBindingControl
    {
    }
}
