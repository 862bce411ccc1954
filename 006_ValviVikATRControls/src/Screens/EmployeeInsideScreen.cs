using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Shown while the walk-in weigh station lets the employee in and he is inside.
    /// </summary>
    public class EmployeeInsideScreen : XtraUserControl, IHaveState
    {
        public EmployeeInsideScreen()
        {
            Name = "EmployeeInsideScreen";
        }

        public UIController.States MyState
        {
            get { return UIController.States.WIWSEnterTransStopping2; }
        }
    }
}
