// Stand-in for the kiosk's remote-vending MQTT link (the broker and its message set are not in the
// repository): it never connects, so it always reports NoConnect and the kiosk shows its
// "remote vending unavailable" QR image.
using System;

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

    public class MqttMessageHandler : IDisposable
    {
        public delegate void MQTTBrokerConnectionHandler(MQTTConnectionStatus status);

        public event MQTTBrokerConnectionHandler MQTTConnectionUpdated;

        private static readonly MqttMessageHandler _global = new MqttMessageHandler();
        public static MqttMessageHandler Global { get { return _global; } }

        public bool Connected { get; private set; }

        public string ConnectionStatus
        {
            get { return Connected ? "Connected" : "Not connected to the remote vending broker"; }
        }

        public void Initialize()
        {
            Connected = false;
            if (MQTTConnectionUpdated != null) MQTTConnectionUpdated(MQTTConnectionStatus.NoConnect);
        }

        /// <summary>
        /// Moves the subscription from the old message topic to the new one; with no connection
        /// there is nothing to move.
        /// </summary>
        public void Resubscribe(string oldGuid, string newGuid)
        {
        }

        public void Dispose()
        {
            Connected = false;
        }
    }
}
