using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The shopping cart of items chosen for issue.
    /// </summary>
    public class ShoppingCartScreen : XtraUserControl, IHaveState
    {
        public ShoppingCartScreen()
        {
            Name = "ShoppingCartScreen";
        }

        public UIController.States MyState
        {
            get { return UIController.States.ShoppingCart; }
        }
    }
}
