using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Bin report section.
    /// </summary>
    public class RptBinControl : RptRangerPageControl
    {
        public RptBinControl() : base(RptDlg.RptBin)
        {
        }
    }
}
