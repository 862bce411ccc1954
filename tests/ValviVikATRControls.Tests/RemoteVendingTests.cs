using System.Drawing;
using System.Reflection;
using ValviVik.ATR.Controls;
using ValviVik.CribMaster.BOL.MqttMessaging;
using Xunit;
using BolSettings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// Remote vending as 004's MainForm starts it: with remote vending on, the main control follows the
    /// MQTT link's status. No broker is reachable here (the link's stand-in never connects), so
    /// SetQRCode shows the "remote vending unavailable" picture and names no message topic.
    /// </summary>
    public class RemoteVendingTests
    {
        [Fact]
        public void WithNoBrokerTheKioskShowsNoVendingCode()
        {
            var settings = BolSettings.Default;
            bool vending = settings.RemoteVending;
            string api = settings.CMMobileApiUrl, url = settings.MqttBrokerUrl, key = settings.MqttBrokerKey;
            using (var kiosk = new KioskShell())
            {
                MqttMessageHandler.MQTTBrokerConnectionHandler follow = kiosk.Main.SetQRState;
                try
                {
                    settings.RemoteVending = true;
                    settings.CMMobileApiUrl = "http://127.0.0.1:1/api";
                    settings.MqttBrokerUrl = "127.0.0.1";
                    settings.MqttBrokerKey = "key";
                    MainControl.QRGuid = null;
                    MqttMessageHandler.Global.MQTTConnectionUpdated += follow;
                    MqttMessageHandler.Global.Initialize();

                    kiosk.Main.SetQRCode();

                    var qr = (DevExpress.XtraBars.BarEditItem)typeof(MainControl)
                        .GetField("qrEditItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kiosk.Main);
                    Assert.IsAssignableFrom<Image>(qr.EditValue);
                    Assert.Null(MainControl.QRGuid);
                }
                finally
                {
                    MqttMessageHandler.Global.MQTTConnectionUpdated -= follow;
                    settings.RemoteVending = vending;
                    settings.CMMobileApiUrl = api;
                    settings.MqttBrokerUrl = url;
                    settings.MqttBrokerKey = key;
                }
            }
        }
    }
}
