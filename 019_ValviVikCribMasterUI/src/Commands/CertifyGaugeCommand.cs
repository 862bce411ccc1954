using System;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Certifies/calibrates the gauge a menu names: a new certification record of the serial ID's
    /// gauge (with a line for each measurement of its calibration reference) opens on its
    /// property page (Gauge Calibration Detail), to be filled in and saved.
    /// </summary>
    public class CertifyGaugeCommand : UICommand
    {
        public CertifyGaugeCommand()
            : base("CertifyGaugeCommand", OnInvoke)
        {
            Description = "Certify/Calibrate Gauge";
            Permissions = "Transaction:Certify Gauges";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            CertifyGauge(e.Target);
        }

        /// <summary>Opens a new certification of the gauge of the serial ID (the record or its ID).</summary>
        internal static void CertifyGauge(object target)
        {
            ItemSerial serial = target as ItemSerial;
            if (serial == null && target is string)
                serial = ItemSerial.Get((string)target);
            Gauge gauge = target as Gauge ?? (serial == null ? null : serial.Gauge);
            if (gauge == null)
            {
                if (serial != null)
                    WxMessageBox.Show("Serial ID {0} is not a gauge.", MessageBoxButtons.OK, MessageBoxIcon.Information, serial.SerialID);
                return;
            }
            GaugeCertify certification = GaugeCertify.Create(gauge);
            UIController.OpenPropertyPageInForm(typeof(GaugeCertify), certification);
        }
    }
}
