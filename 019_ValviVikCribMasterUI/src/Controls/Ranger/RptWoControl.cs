using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Wo report section.
    /// </summary>
    public class RptWoControl : RptRangerPageControl
    {
        public RptWoControl() : base(RptDlg.RptWo)
        {
        }
    }
}
