using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the stock-outs graph.
    /// </summary>
    public class StockOutsGraph : DelayedBindingControl
    {
    }
}
