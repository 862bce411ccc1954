using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Receipts report section.
    /// </summary>
    public class RptReceiptsControl : RptRangerPageControl
    {
        public RptReceiptsControl() : base(RptDlg.RptReceipts)
        {
        }
    }
}
