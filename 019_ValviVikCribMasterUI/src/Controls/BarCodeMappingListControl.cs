namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The bar code mapping list, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class BarCodeMappingListControl : DelayedBindingControl
    {
    }
}
