using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ValviVik.ATR.BOL;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// RFID administration from admin mode: the tags the kiosk holds, with their status. Sync
    /// brings the tags in line with the suite, Flush and Resync reloads them from it, Fix Serial
    /// Statuses books what brings tag and serial statuses into agreement.
    /// </summary>
    public class RfidAdminScreen : XtraUserControl, IHaveState
    {
        private readonly GridControl _grid = new GridControl();

        public RfidAdminScreen()
        {
            Name = "RfidAdminScreen";
            ScreenLists.AddGrid(this, _grid, "RFID", "ItemNumber", "SerialID", "EffectiveCribBin", "Status", "AssignedCrib", "LastEmployeeName", "LastTransaction");
            ScreenLists.AddButton(this, "Sync", () => Run(ATRLiteRFID.GlobalManager.SyncRFID));
            ScreenLists.AddButton(this, "Flush and Resync", () => Run(ATRLiteRFID.GlobalManager.FlushAndResync));
            ScreenLists.AddButton(this, "Fix Serial Statuses", () => Run(ATRLiteRFID.GlobalManager.FixSerialStatuses));
            Fill();
        }

        private void Fill()
        {
            _grid.DataSource = ATRLiteRFID.GlobalManager.LocalRFIDCache.GetCacheContents(false).OrderBy(t => t.RFID).ToList();
        }

        private void Run(System.Action action)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                action();
            }
            finally
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
            Fill();
        }

        public UIController.States MyState
        {
            get { return UIController.States.AdminMode; }
        }
    }
}
