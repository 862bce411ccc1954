using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.SupplierControls
{
    /// <summary>
    /// The purchasing information tab of a supplier, added to the property page by PropertyPageHelper.
    /// </summary>
    public class SupplierPurchasingInfo : DelayedBindingControl
    {
    }
}
