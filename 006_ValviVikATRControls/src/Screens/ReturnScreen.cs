using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;
using ValviVik.CribMaster.BOL.Managers.IssueManager;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Returns checked-out items: lists the checkouts the return manager offers (offline: the
    /// kiosk's own), and Return takes the chosen one back as good. A scanned serial ID that is
    /// checked out opens it with that serial chosen.
    /// </summary>
    public class ReturnScreen : XtraUserControl, IHaveState
    {
        private readonly ATRReturnManager _manager = new ATRReturnManager();
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view = new GridView();
        private readonly SimpleButton _returnButton = new SimpleButton { Text = "Return", Dock = DockStyle.Right, Width = 120 };

        public ReturnScreen()
        {
            Name = "ReturnScreen";
            _grid.MainView = _view;
            _view.GridControl = _grid;
            _view.OptionsBehavior.Editable = false;
            _returnButton.Click += (s, e) => ReturnSelected();
            Controls.Add(_grid);
            Controls.Add(_returnButton);
            Load += (s, e) => LoadCheckouts();
        }

        private void LoadCheckouts()
        {
            _grid.DataSource = _manager.GetCheckouts(!ATRLiteManager.Connected);
            SelectSerial();
        }

        public string SerialId { get; private set; }

        public void SetSerialId(string serialId)
        {
            SerialId = serialId;
            SelectSerial();
        }

        private void SelectSerial()
        {
            var checkouts = _grid.DataSource as System.Collections.Generic.List<ATRReturnManager.ATRReturnDisplayObject>;
            if (checkouts != null && !string.IsNullOrEmpty(SerialId))
                _view.FocusedRowHandle = _view.GetRowHandle(checkouts.FindIndex(c => string.Equals(c.SerialId, SerialId, StringComparison.CurrentCultureIgnoreCase)));
        }

        /// <summary>
        /// Returns the chosen checkout (its whole quantity) as good, offline when the kiosk is
        /// disconnected (as the list was read), then lists what is still out.
        /// </summary>
        public void ReturnSelected()
        {
            var checkout = _view.GetFocusedRow() as ATRReturnManager.ATRReturnDisplayObject;
            if (checkout != null && (ATRLiteManager.Connected ? checkout.DoReturn(_manager, ReturnCodes.Good) : checkout.DoOfflineReturn(_manager, ReturnCodes.Good)))
                LoadCheckouts();
        }

        public UIController.States MyState
        {
            get { return UIController.States.Return; }
        }
    }
}
