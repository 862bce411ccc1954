using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Checkout report section.
    /// </summary>
    public class RptCheckoutControl : RptRangerPageControl
    {
        public RptCheckoutControl() : base(RptDlg.RptCheckout)
        {
        }
    }
}
