using ValviVik.CribMaster.BOL.Managers.ProstockManager;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class ProstockManager
    {
        /// <summary>Shows the drawer layout report of the configuration on screen.</summary>
        private void LayoutReport()
        {
            new ProStockDrawerLayoutReport(ps).ShowPreviewDialog();
        }
    }
}
