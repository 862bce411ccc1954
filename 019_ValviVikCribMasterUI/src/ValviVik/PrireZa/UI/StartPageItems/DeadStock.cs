using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the dead stock.
    /// </summary>
    public class DeadStock : DelayedBindingControl
    {
    }
}
