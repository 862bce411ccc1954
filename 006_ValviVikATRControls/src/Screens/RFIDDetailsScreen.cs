using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The RFID tags the readers see; opened with ShowForeignTags it lists the tags that belong
    /// to no item of this crib.
    /// </summary>
    public class RFIDDetailsScreen : XtraUserControl, IHaveState
    {
        public RFIDDetailsScreen() : this(UIController.Transitions.ShowRFIDDetails)
        {
        }

        public RFIDDetailsScreen(UIController.Transitions shown)
        {
            Name = "RFIDDetailsScreen";
            ForeignTagsOnly = shown == UIController.Transitions.ShowForeignTags;
        }

        public bool ForeignTagsOnly { get; private set; }

        public UIController.States MyState
        {
            get { return UIController.States.RFIDDetails; }
        }
    }
}
