using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Gauge certification: as Certify/Calibrate Gauge, a new certification of the target's gauge.
    /// </summary>
    public class GaugeCertificationCommand : UICommand
    {
        public GaugeCertificationCommand()
            : base("GaugeCertification", OnInvoke)
        {
            Description = "Gauge Certification";
            Permissions = "Transaction:Certify Gauges";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            CertifyGaugeCommand.CertifyGauge(e.Target);
        }
    }
}
