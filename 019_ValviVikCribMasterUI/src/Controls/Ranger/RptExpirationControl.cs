using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Expiration report section.
    /// </summary>
    public class RptExpirationControl : RptRangerPageControl
    {
        public RptExpirationControl() : base(RptDlg.RptExpiration)
        {
        }
    }
}
