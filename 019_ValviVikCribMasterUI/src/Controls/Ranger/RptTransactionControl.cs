using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Transaction report section.
    /// </summary>
    public class RptTransactionControl : RptRangerPageControl
    {
        public RptTransactionControl() : base(RptDlg.RptTransaction)
        {
        }
    }
}
