using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Inventory report section.
    /// </summary>
    public class RptInventoryControl : RptRangerPageControl
    {
        public RptInventoryControl() : base(RptDlg.RptInventory)
        {
        }
    }
}
