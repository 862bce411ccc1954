using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The items that may stand in for an item that is out of stock.
    /// </summary>
    public class SubstituteItemsScreen : XtraUserControl, IHaveState
    {
        public SubstituteItemsScreen(string itemNumber)
        {
            Name = "SubstituteItemsScreen";
            ItemNumber = itemNumber;
        }

        public string ItemNumber { get; private set; }

        public UIController.States MyState
        {
            get { return UIController.States.SubstituteItems; }
        }
    }
}
