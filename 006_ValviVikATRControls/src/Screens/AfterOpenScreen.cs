using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Shown after a drawer that was opened closes: the transactions just recorded.
    /// </summary>
    public class AfterOpenScreen : XtraUserControl, IHaveState
    {
        public AfterOpenScreen()
        {
            Name = "AfterOpenScreen";
        }

        public UIController.States MyState
        {
            get { return UIController.States.TransactionSummary; }
        }
    }
}
