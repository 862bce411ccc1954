using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Shown while the kiosk starts, before the first login screen.
    /// </summary>
    public class StartupScreen : XtraUserControl
    {
        public StartupScreen()
        {
            Name = "StartupScreen";
        }
    }
}
