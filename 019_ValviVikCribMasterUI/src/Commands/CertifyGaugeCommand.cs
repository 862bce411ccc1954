using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Certifies/calibrates the gauge a menu names.
    /// </summary>
    public class CertifyGaugeCommand : UICommand
    {
        public CertifyGaugeCommand()
            : base("CertifyGaugeCommand", OnInvoke)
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
