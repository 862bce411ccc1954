using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the RedFlag report section.
    /// </summary>
    public class RptRedFlagControl : RptRangerPageControl
    {
        public RptRedFlagControl() : base(RptDlg.RptRedFlag)
        {
        }
    }
}
