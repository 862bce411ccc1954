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

        /// <summary>
        /// The items (item, crib bin, serial id) scanned while this screen is shown, to be reissued.
        /// </summary>
        public System.Collections.Generic.List<string[]> ItemsToReissue { get; } = new System.Collections.Generic.List<string[]>();

        public void HandleItem(string item, string cribBin, string serialId)
        {
            ItemsToReissue.Add(new[] { item, cribBin, serialId });
        }
    }
}
