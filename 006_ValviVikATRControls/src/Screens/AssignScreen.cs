using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Assigns RFID tags to items and serial IDs.
    /// </summary>
    public class AssignScreen : XtraUserControl, IHaveState
    {
        public AssignScreen()
        {
            Name = "AssignScreen";
        }

        public UIController.States MyState
        {
            get { return UIController.States.AssignTags; }
        }
    }
}
