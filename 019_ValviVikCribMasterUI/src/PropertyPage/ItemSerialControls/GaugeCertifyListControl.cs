using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls
{
    /// <summary>
    /// The certification tab of a gauge, added to the property page by PropertyPageHelper.
    /// </summary>
    public class GaugeCertifyListControl : DelayedBindingControl
    {
    }
}
