using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The items the employee has out, for RFID machines.
    /// </summary>
    public class ItemsOutScreen : XtraUserControl, IHaveState
    {
        public ItemsOutScreen()
        {
            Name = "ItemsOutScreen";
        }

        public UIController.States MyState
        {
            get { return UIController.States.ItemsOut; }
        }
    }
}
