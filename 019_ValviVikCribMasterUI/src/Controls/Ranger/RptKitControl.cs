using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Kit report section.
    /// </summary>
    public class RptKitControl : RptRangerPageControl
    {
        public RptKitControl() : base(RptDlg.RptKit)
        {
        }
    }
}
