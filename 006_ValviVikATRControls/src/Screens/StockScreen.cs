/*
 * A screen with no behavior beyond its name, reporting the Stocker state through IHaveState.
 */
using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Restocks bins.
    /// </summary>
    public class StockScreen : XtraUserControl, IHaveState
    {
        public StockScreen()
        {
            Name = "StockScreen";
        }

        public UIController.States MyState
        {
            get { return UIController.States.Stocker; }
        }
    }
}
