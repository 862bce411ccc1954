/*
 * A screen with no behavior beyond its name; through IHaveState it reports the admin-mode state.
 */
using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// RFID administration from admin mode.
    /// </summary>
    public class RfidAdminScreen : XtraUserControl, IHaveState
    {
        public RfidAdminScreen()
        {
            Name = "RfidAdminScreen";
        }

        /// <summary>
        /// Reports AdminMode, not an RFID-specific state.
        /// </summary>
        public UIController.States MyState
        {
            get { return UIController.States.AdminMode; }
        }
    }
}
