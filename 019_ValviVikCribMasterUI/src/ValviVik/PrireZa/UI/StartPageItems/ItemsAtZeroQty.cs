using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the items at zero quantity.
    /// </summary>
    public class ItemsAtZeroQty : DelayedBindingControl
    {
    }
}
