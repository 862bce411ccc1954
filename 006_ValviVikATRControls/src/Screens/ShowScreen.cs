using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The detail of the transactions just recorded: the employee's transactions the kiosk holds,
    /// not yet uploaded, and those still pending in this session (an RFID kiosk's tags on the
    /// counter, a weigh station's weight changes). It follows the pending list as it grows.
    /// </summary>
    public class ShowScreen : XtraUserControl, IHaveState
    {
        private readonly GridControl _grid = new GridControl();

        public ShowScreen()
        {
            Name = "ShowScreen";
            ScreenLists.AddGrid(this, _grid, "ModeDesc", "Item", "Description1", "CribBin", "Quantity", "TransTime");
            Fill();
            var context = System.Threading.SynchronizationContext.Current;
            Action added = () => context.Post(state => { if (!IsDisposed) Fill(); }, null);
            ATRLiteManager.Global.PendingTransactionAdded += added;
            Disposed += (s, e) => ATRLiteManager.Global.PendingTransactionAdded -= added;
        }

        private void Fill()
        {
            var rows = new List<AtrLiteTrans>(AtrLiteTrans.GetList("EmployeeID = {0} AND (UpdateStatus IS NULL OR UpdateStatus <> {1})", "TransTime",
                ATRLiteManager.Global.CurrentEmployee, (byte)AtrLiteTrans.UpdateStatusValues.Uploaded));
            rows.AddRange(new List<AtrLiteTrans>(ATRLiteManager.Global.GetPendingTransactionsInProgress()));
            _grid.DataSource = rows;
        }

        public UIController.States MyState
        {
            get { return UIController.States.TransactionDetail; }
        }
    }
}
