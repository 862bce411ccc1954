using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Shown while a drawer or door is open.
    /// </summary>
    public class WhileOpenScreen : XtraUserControl, IHaveState
    {
        public WhileOpenScreen()
        {
            Name = "WhileOpenScreen";
        }

        public UIController.States MyState
        {
            get { return UIController.States.DrawerOpen; }
        }
    }
}
