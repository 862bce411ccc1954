using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Reissues the items of the last transaction.
    /// </summary>
    public class ReIssueItemsScreen : XtraUserControl, IHaveState
    {
        public ReIssueItemsScreen()
        {
            Name = "ReIssueItemsScreen";
        }

        public UIController.States MyState
        {
            get { return UIController.States.ReIssue; }
        }
    }
}
