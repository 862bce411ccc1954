namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The new recovery bill selection, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class RecoveryBillSelectionControl : DelayedBindingControl
    {
    }
}
