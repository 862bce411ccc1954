using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Transfer report section.
    /// </summary>
    public class RptTransferControl : RptRangerPageControl
    {
        public RptTransferControl() : base(RptDlg.RptTransfer)
        {
        }
    }
}
