using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Shown after a drawer that was opened closes: the transactions just recorded (the
    /// employee's transactions the kiosk holds, not yet uploaded); Open opens it again.
    /// </summary>
    public class AfterOpenScreen : XtraUserControl, IHaveState
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view = new GridView();
        private readonly SimpleButton _openButton = new SimpleButton { Text = "Open", Dock = DockStyle.Bottom, Height = 60 };

        public AfterOpenScreen()
        {
            Name = "AfterOpenScreen";
            _grid.MainView = _view;
            _view.GridControl = _grid;
            _view.OptionsBehavior.Editable = false;
            foreach (string field in new[] { "ModeDesc", "Item", "Description1", "CribBin", "Quantity", "TransTime" })
                _view.Columns.AddVisible(field);
            _grid.DataSource = AtrLiteTrans.GetList("EmployeeID = {0} AND (UpdateStatus IS NULL OR UpdateStatus <> {1})", "TransTime",
                ATRLiteManager.Global.CurrentEmployee, (byte)AtrLiteTrans.UpdateStatusValues.Uploaded);
            _openButton.Click += (s, e) => UIController.Global.TransitionState(MyState, UIController.Transitions.OpenDrawer);
            Controls.Add(_grid);
            Controls.Add(_openButton);
        }

        public UIController.States MyState
        {
            get { return UIController.States.TransactionSummary; }
        }
    }
}
