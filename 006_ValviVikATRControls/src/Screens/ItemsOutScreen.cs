using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ValviVik.ATR.BOL;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The items out, for RFID machines: the tagged tools that are not in this crib, those of the
    /// logged-in employee or, as the home screen, everyone's.
    /// </summary>
    public class ItemsOutScreen : XtraUserControl, IHaveState
    {
        private readonly GridControl _grid = new GridControl();

        public ItemsOutScreen()
        {
            Name = "ItemsOutScreen";
            ScreenLists.AddGrid(this, _grid, "ItemNumber", "Description1", "SerialID", "RFID", "EffectiveCribBin", "LastEmployeeName", "LastTransaction");
            _grid.DataSource = ItemsOutDisplayObjectList.GetList(!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee), false);
        }

        public UIController.States MyState
        {
            get { return UIController.States.ItemsOut; }
        }
    }
}
