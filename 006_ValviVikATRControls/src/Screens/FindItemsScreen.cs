using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Finds where an item is stocked, in this crib or (AllCribs) in every crib.
    /// </summary>
    public class FindItemsScreen : XtraUserControl, IHaveState
    {
        public FindItemsScreen()
        {
            Name = "FindItemsScreen";
        }

        public bool AllCribs { get; set; }

        public string SearchTerm { get; set; }

        public UIController.States MyState
        {
            get { return UIController.States.FindItems; }
        }
    }
}
