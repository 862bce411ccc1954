using System;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Registers this kiosk with the server: it shows the machine's network address and asks the
    /// server to register it; OK when the registration was sent.
    /// </summary>
    public class RegisterMACAddressForm : XtraForm
    {
        public RegisterMACAddressForm()
        {
            Text = "Register kiosk";
            Size = new Size(420, 200);
            string mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault() ?? string.Empty;
            Controls.Add(new LabelControl { Text = mac, Dock = DockStyle.Top });
            var ok = new SimpleButton { Text = Keywords.OK, Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                ATRLiteManager.LoadClientRegistration();
                DialogResult = DialogResult.OK;
            };
            Controls.Add(ok);
        }
    }
}
