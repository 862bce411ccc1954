using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The crib space properties page, added to the property page by PropertyPageHelper.
    /// </summary>
    public class CribSpaceControl : DelayedBindingControl
    {
    }
}
