using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The shopping cart of items (or bins) chosen for issue, with the quantity of each. Issue
    /// issues the whole cart and empties it; Remove takes the chosen line out.
    /// </summary>
    public class ShoppingCartScreen : XtraUserControl, IHaveState
    {
        private readonly GridControl _grid = new GridControl();
        private readonly GridView _view;

        public ShoppingCartScreen()
        {
            Name = "ShoppingCartScreen";
            _view = ScreenLists.AddGrid(this, _grid, "Key", "Value");
            _view.Columns["Key"].Caption = CommonResources.Keywords.Item;
            _view.Columns["Value"].Caption = CommonResources.Keywords.Qty;
            ScreenLists.AddButton(this, "Issue", Issue);
            ScreenLists.AddButton(this, "Remove", Remove);
            Fill();
        }

        private static ShoppingCart Cart
        {
            get { return ATRLiteManager.Global.CurrentCart; }
        }

        private void Fill()
        {
            _grid.DataSource = Cart == null ? new List<KeyValuePair<string, int>>() : Cart.ItemQtys.ToList();
        }

        private void Issue()
        {
            ShoppingCart cart = Cart;
            if (cart == null || cart.ItemQtys.Count == 0) return;
            cart.Issue();
            ATRLiteManager.Global.CurrentCart = null;
            UIController.Global.TransitionState(MyState, UIController.Transitions.ShowIssue);
        }

        private void Remove()
        {
            object line = _view.GetFocusedRow();
            if (Cart == null || !(line is KeyValuePair<string, int>)) return;
            Cart.Remove(((KeyValuePair<string, int>)line).Key);
            Fill();
        }

        public UIController.States MyState
        {
            get { return UIController.States.ShoppingCart; }
        }
    }
}
