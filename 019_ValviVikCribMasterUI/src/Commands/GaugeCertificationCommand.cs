using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Gauge certification.
    /// </summary>
    public class GaugeCertificationCommand : UICommand
    {
        public GaugeCertificationCommand()
            : base("GaugeCertification", OnInvoke)
        {
            Permissions = "Transaction:Certify Gauges";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // What this command does is not known from its callers; it says so.
            Dispatcher.ExecuteCommand("NotImplemented", sender, e.Target);
        }
    }
}
