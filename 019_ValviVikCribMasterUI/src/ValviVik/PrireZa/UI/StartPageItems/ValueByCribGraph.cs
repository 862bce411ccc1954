using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the value by crib graph.
    /// </summary>
    public class ValueByCribGraph : DelayedBindingControl
    {
    }
}
