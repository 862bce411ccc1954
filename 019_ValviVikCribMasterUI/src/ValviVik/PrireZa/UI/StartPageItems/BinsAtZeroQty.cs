using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the bins at zero quantity.
    /// </summary>
    public class BinsAtZeroQty : DelayedBindingControl
    {
    }
}
