using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The detail of the transactions just recorded.
    /// </summary>
    public class ShowScreen : XtraUserControl, IHaveState
    {
        public ShowScreen()
        {
            Name = "ShowScreen";
        }

        public UIController.States MyState
        {
            get { return UIController.States.TransactionDetail; }
        }
    }
}
