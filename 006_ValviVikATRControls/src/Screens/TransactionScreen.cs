using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The employee's transaction history at this kiosk, newest first.
    /// </summary>
    public class TransactionScreen : XtraUserControl, IHaveState
    {
        private readonly GridControl _grid = new GridControl();
        private readonly GridView _view;

        public TransactionScreen()
        {
            Name = "TransactionScreen";
            _view = ScreenLists.AddGrid(this, _grid, "TransTime", "ModeDesc", "Item", "Description1", "CribBin", "Quantity");
            _grid.DataSource = AtrLiteTrans.GetList("EmployeeID = {0}", "TransTime DESC", ATRLiteManager.Global.CurrentEmployee);
        }

        public UIController.States MyState
        {
            get { return UIController.States.TransactionHistory; }
        }

        /// <summary>
        /// The item number of the selected transaction, or null when none is selected.
        /// </summary>
        public string GetSelectedItemNumber()
        {
            var trans = _view.GetFocusedRow() as AtrLiteTrans;
            return trans == null ? null : trans.Item;
        }
    }
}
