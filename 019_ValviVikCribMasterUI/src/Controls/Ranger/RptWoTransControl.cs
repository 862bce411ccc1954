using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the WoTrans report section.
    /// </summary>
    public class RptWoTransControl : RptRangerPageControl
    {
        public RptWoTransControl() : base(RptDlg.RptWoTrans)
        {
        }
    }
}
