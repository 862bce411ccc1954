namespace ValviVik.ATR.Controls.Properties
{
    /// <summary>
    /// This assembly's settings are the kiosk's settings: every setting it reads is one of the
    /// ATR BOL's, so Default is that one shared instance.
    /// </summary>
    internal sealed class Settings
    {
        public static ValviVik.ATR.BOL.Properties.Settings Default
        {
            get { return ValviVik.ATR.BOL.Properties.Settings.Default; }
        }
    }
}
