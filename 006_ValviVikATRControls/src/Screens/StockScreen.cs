using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;
using CommonResources;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Restocks bins: the items of the kiosk's cribs that have bins with room on a stockable
    /// machine (those without are ghosted, with the reason). Stock asks the quantity (and the lot,
    /// for a lot-tracked item) and has the Stocker put it into the item's bins.
    /// </summary>
    public class StockScreen : XtraUserControl, IHaveState
    {
        private readonly GridControl _grid = new GridControl();
        private readonly GridView _view;
        private Stocker _stocker;

        public StockScreen()
        {
            Name = "StockScreen";
            _view = ScreenLists.AddGrid(this, _grid, "ItemNumber", "Description1", "Description2", "MfrNumber", "GhostReason");
            ScreenLists.AddButton(this, Keywords.Stock, Stock);
            Fill();
        }

        private void Fill()
        {
            var cribs = new List<int>();
            foreach (string crib in BOL.Properties.Settings.Default.MyCribs)
                cribs.Add(int.Parse(crib));
            _stocker = new Stocker(cribs);
            _grid.DataSource = _stocker.Stockers.OrderBy(l => l.Ghost).ThenBy(l => l.ItemNumber).ToList();
        }

        private void Stock()
        {
            var line = _view.GetFocusedRow() as Stocker.StockerLineItem;
            if (line == null) return;
            if (line.Ghost)
            {
                ATRLiteManager.Global.OnWarningMessage(line.GhostReason, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            int quantity;
            if (!UiUtilities.AskIssueQuantity(1, out quantity, ATRMessage.Enter_Value) || quantity <= 0) return;
            int? lotNo = null;
            if (_stocker.RequireLotNumber(line))
            {
                var lot = ATRLiteManager.Global.GetLotNumber(line.ItemNumber, null);
                if (lot == null) return;
                lotNo = lot.LotNo;
            }
            _stocker.Stock(line.ItemNumber, quantity, lotNo);
            Fill();
        }

        public UIController.States MyState
        {
            get { return UIController.States.Stocker; }
        }
    }
}
