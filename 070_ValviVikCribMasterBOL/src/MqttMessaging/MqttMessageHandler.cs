using System;
using System.Configuration;
using System.Threading;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace ValviVik.CribMaster.BOL.MqttMessaging
{
    using static ValviVik.CribMaster.BOL.MqttMessaging.Messenger;

    public class Messenger
    {
        public enum MQTTConnectionStatus
        {
            NoConnect,
            Connected
        }
    }

    /// <summary>
    /// The kiosk's remote-vending link: an MQTT client of the broker that the kiosk settings
    /// MqttBrokerUrl ("host", "host:port" or "tcp://host:port"; port 1883 by default) and
    /// MqttBrokerKey (the password) name, listening on the topic of the QR code the kiosk shows.
    /// A lost link is tried again every ten seconds; each change is reported through
    /// MQTTConnectionUpdated.
    /// </summary>
    public class MqttMessageHandler : IDisposable
    {
        public delegate void MQTTBrokerConnectionHandler(MQTTConnectionStatus status);

        public event MQTTBrokerConnectionHandler MQTTConnectionUpdated;

        private const int DefaultPort = 1883;
        private const int RetryPeriod = 10000;

        private static readonly MqttMessageHandler _global = new MqttMessageHandler();
        public static MqttMessageHandler Global { get { return _global; } }

        private readonly object _lock = new object();
        private MqttClient _client;
        private Timer _retry;
        private string _topic;
        private MQTTConnectionStatus? _reported;

        public bool Connected
        {
            get { var client = _client; return client != null && client.IsConnected; }
        }

        public string ConnectionStatus
        {
            get { return Connected ? "Connected" : "Not connected to the remote vending broker"; }
        }

        public void Initialize()
        {
            _reported = null;
            Connect();
            lock (_lock)
            {
                if (_retry == null)
                    _retry = new Timer(state => { if (!Connected) Connect(); }, null, RetryPeriod, RetryPeriod);
            }
        }

        /// <summary>
        /// Moves the subscription from the old message topic to the new one; without a connection
        /// the new topic is subscribed when the link comes up.
        /// </summary>
        public void Resubscribe(string oldGuid, string newGuid)
        {
            lock (_lock)
            {
                _topic = newGuid;
                if (!Connected)
                    return;
                try
                {
                    if (!string.IsNullOrEmpty(oldGuid))
                        _client.Unsubscribe(new[] { oldGuid });
                    if (!string.IsNullOrEmpty(newGuid))
                        _client.Subscribe(new[] { newGuid }, new[] { MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE });
                }
                catch (Exception)
                {
                    // the link is lost; ConnectionClosed reports it and the retry subscribes again
                }
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_retry != null)
                {
                    _retry.Dispose();
                    _retry = null;
                }
                if (_client != null)
                {
                    _client.Disconnect();
                    _client = null;
                }
            }
        }

        private void Connect()
        {
            lock (_lock)
            {
                if (_client != null)
                    _client.Disconnect();
                _client = null;
                try
                {
                    var settings = (ApplicationSettingsBase)Type.GetType("ValviVik.ATR.BOL.Properties.Settings, ValviVikATRBOL")
                        .GetProperty("Default").GetValue(null, null);
                    string url = (string)settings["MqttBrokerUrl"];
                    var broker = new Uri(url.Contains("://") ? url : "tcp://" + url);
                    var client = new MqttClient(broker.Host, broker.Port > 0 ? broker.Port : DefaultPort, false, null, null, MqttSslProtocols.None);
                    if (client.Connect("ATR-" + Guid.NewGuid().ToString("N"), Environment.MachineName, (string)settings["MqttBrokerKey"]) == MqttMsgConnAck.CONN_ACCEPTED)
                    {
                        client.ConnectionClosed += (sender, e) => Report(MQTTConnectionStatus.NoConnect);
                        _client = client;
                        if (!string.IsNullOrEmpty(_topic))
                            client.Subscribe(new[] { _topic }, new[] { MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE });
                    }
                }
                catch (Exception)
                {
                    // no broker at the address: reported as NoConnect below and tried again
                }
            }
            Report(Connected ? MQTTConnectionStatus.Connected : MQTTConnectionStatus.NoConnect);
        }

        private void Report(MQTTConnectionStatus status)
        {
            if (_reported == status)
                return;
            _reported = status;
            var handler = MQTTConnectionUpdated;
            if (handler != null)
                handler(status);
        }
    }
}
