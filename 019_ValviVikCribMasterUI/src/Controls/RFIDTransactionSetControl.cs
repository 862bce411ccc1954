namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The ATR RFID transaction tester, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class RFIDTransactionSetControl : DelayedBindingControl
    {
    }
}
