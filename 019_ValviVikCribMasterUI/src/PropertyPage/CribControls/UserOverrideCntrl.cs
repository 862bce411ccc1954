using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The user defined field configuration tab, added to the property page by PropertyPageHelper.
    /// </summary>
    public class UserOverrideCntrl : DelayedBindingControl
    {
    }
}
