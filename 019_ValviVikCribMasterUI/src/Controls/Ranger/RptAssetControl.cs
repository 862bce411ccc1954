using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Asset report section.
    /// </summary>
    public class RptAssetControl : RptRangerPageControl
    {
        public RptAssetControl() : base(RptDlg.RptAsset)
        {
        }
    }
}
