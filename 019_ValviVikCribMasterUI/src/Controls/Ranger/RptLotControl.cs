using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Lot report section.
    /// </summary>
    public class RptLotControl : RptRangerPageControl
    {
        public RptLotControl() : base(RptDlg.RptLot)
        {
        }
    }
}
