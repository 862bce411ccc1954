using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ValviVik.ATR.BOL;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The RFID tags the readers see, beside those the kiosk holds; opened with ShowForeignTags it
    /// lists only the tags read that belong to no item of this crib. Refresh reads them again.
    /// </summary>
    public class RFIDDetailsScreen : XtraUserControl, IHaveState
    {
        private readonly GridControl _grid = new GridControl();

        public RFIDDetailsScreen() : this(UIController.Transitions.ShowRFIDDetails)
        {
        }

        public RFIDDetailsScreen(UIController.Transitions shown)
        {
            Name = "RFIDDetailsScreen";
            ForeignTagsOnly = shown == UIController.Transitions.ShowForeignTags;
            ScreenLists.AddGrid(this, _grid, "RFID", "ItemNumber", "SerialID", "CribBin", "AssignedCrib", "GetStatus", "TagType", "IsForeign", "LiveReadCount", "LastEmployeeName", "LastTransaction");
            ScreenLists.AddButton(this, "Refresh", Fill);
            Fill();
        }

        public bool ForeignTagsOnly { get; private set; }

        private void Fill()
        {
            var merger = new ATRLiteRFID.ForeignMerger(ForeignTagsOnly);
            merger.DoMerge();
            _grid.DataSource = merger.LiveTags;
        }

        public UIController.States MyState
        {
            get { return UIController.States.RFIDDetails; }
        }
    }
}
