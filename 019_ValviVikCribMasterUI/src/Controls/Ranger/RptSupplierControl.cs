using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Supplier report section.
    /// </summary>
    public class RptSupplierControl : RptRangerPageControl
    {
        public RptSupplierControl() : base(RptDlg.RptSupplier)
        {
        }
    }
}
