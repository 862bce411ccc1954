using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the items past due.
    /// </summary>
    public class ItemsPastDue : DelayedBindingControl
    {
    }
}
