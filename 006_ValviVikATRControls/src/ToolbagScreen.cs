using System;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Data;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// The employee's tool bags (and those of no one) with the items of the chosen bag; opened
    /// with a scanned tool-bag barcode it shows that bag. Issue issues the whole bag; Add to Cart
    /// puts its items in the shopping cart and shows the cart.
    /// </summary>
    public class ToolbagScreen : XtraUserControl, IHaveState
    {
        private readonly UIController.States _state;
        private readonly GridControl _bagGrid = new GridControl();
        private readonly GridControl _detailGrid = new GridControl();
        private readonly GridView _bagView;

        public ToolbagScreen() : this(UIController.States.Toolbags, null)
        {
        }

        public ToolbagScreen(UIController.States state, string barCode)
        {
            Name = "ToolbagScreen";
            _state = state;
            BarCode = barCode;
            ScreenLists.AddGrid(this, _detailGrid, "ItemNumber", "Quantity");
            _bagView = ScreenLists.AddGrid(this, _bagGrid, "ToolBagNo", "Name");
            _bagGrid.Dock = System.Windows.Forms.DockStyle.Left;
            _bagGrid.Width = 360;
            ScreenLists.AddButton(this, "Issue", Issue);
            ScreenLists.AddButton(this, "Add to Cart", AddToCart);
            var bags = ToolBag.GetList("EmployeeID IS NULL OR EmployeeID = {0}", "Name", ATRLiteManager.Global.CurrentEmployee).ToList();
            _bagView.FocusedRowChanged += (s, e) => ShowDetails();
            _bagGrid.DataSource = bags;
            ToolBag scanned = bags.FirstOrDefault(b => string.Equals(b.ToolBagNo.ToString(), barCode) || string.Equals(b.Name, barCode, StringComparison.CurrentCultureIgnoreCase));
            if (scanned != null)
                _bagView.FocusedRowHandle = _bagView.GetRowHandle(bags.IndexOf(scanned));
            ShowDetails();
        }

        public string BarCode { get; private set; }

        private ToolBag Current
        {
            get { return _bagView.GetFocusedRow() as ToolBag; }
        }

        private void ShowDetails()
        {
            _detailGrid.DataSource = Current == null ? null : Current.ToolbagDetails;
        }

        private void Issue()
        {
            if (Current != null)
                ATRLiteManager.Global.IssueToolBag(Current);
        }

        private void AddToCart()
        {
            if (Current == null) return;
            if (ATRLiteManager.Global.CurrentCart == null)
                ATRLiteManager.Global.CurrentCart = new ShoppingCart();
            ATRLiteManager.Global.CurrentCart.Add(Current);
            UIController.Global.TransitionState(MyState, UIController.Transitions.ShowShoppingCart);
        }

        public UIController.States MyState
        {
            get { return _state; }
        }
    }
}
