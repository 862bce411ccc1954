using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Lists the employees the walk-through port counts as inside.
    /// </summary>
    public class ActivePortEmployees : XtraUserControl, IHaveState
    {
        public ActivePortEmployees()
        {
            Name = "ActivePortEmployees";
        }

        public UIController.States MyState
        {
            get { return UIController.States.PortEmployees; }
        }
    }
}
