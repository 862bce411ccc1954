/*
 * An empty, named user control whose MyState always reports UIController.States.AdminMode.
 */
using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Machine diagnostics from admin mode.
    /// </summary>
    public class DiagScreen : XtraUserControl, IHaveState
    {
        public DiagScreen()
        {
            Name = "DiagScreen";
        }

        public UIController.States MyState
        {
            get { return UIController.States.AdminMode; }
        }
    }
}
