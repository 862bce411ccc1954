/*
 * Publishes monitoring messages and RFID tag reads to an MQTT broker through the M2Mqtt client.
 * The constructor builds the client from MessagingUrl, or from the main service URL when that is
 * empty, hooks ConnectionClosed, and connects at once. Connect makes up to five attempts, then
 * turns the broker's CONNACK code into either an exception or an "online" monitoring message.
 * ConnectionClosed calls Connect again, so the client reconnects after every drop. Both publish
 * methods build topics from the topics and device name in Settings.Default, and they skip
 * publishing while disconnected.
 */
using System;
using System.Text;
using uPLibrary.Networking.M2Mqtt;
using M2Mqtt = uPLibrary.Networking.M2Mqtt;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using WeldeNex.Models;
using WeldeNex.Properties;
using LPRManagement;
using uPLibrary.Networking.M2Mqtt.Exceptions;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace WeldeNex
{
    public class Messaging
    {
        private MqttClient _client;
        public Messaging()
        {
            LPRManager.Logger.Info("Initializing Connection to DorlaVia MQTT Broker");
            // Only host, port and scheme are used. An https URL with no port gives port 443 and a
            // secure client, while http gives port 80 and a plain one.
            var endpoint = new Uri(string.IsNullOrEmpty(Settings.Default.MessagingUrl) ? Settings.Default.DorlaViaUrl : Settings.Default.MessagingUrl);
            _client = new MqttClient(endpoint.Host,
                endpoint.Port,
                string.Equals(endpoint.Scheme, Uri.UriSchemeHttps),
                (X509Certificate)null,
                (X509Certificate)null,
                M2Mqtt.MqttSslProtocols.None);

            // Subscribed before the first Connect, so any close after that connect starts a
            // reconnect.
            _client.ConnectionClosed += _client_ConnectionClosed;
            Connect();
        }
        private void Connect()
        {
            var settings = Settings.Default;
            // 255 survives only if every attempt throws, and in that case the exception at the
            // loop's end is thrown first, so 255 never reaches the code checks.
            byte result = 255;
            Exception ex = null;
            // A success clears ex and breaks out of the loop. Each failure keeps the latest
            // exception and retries immediately with no delay, and after five failures the last
            // exception is thrown.
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    LPRManager.Logger.Info($"Attempting to connect to DorlaVia MQTT Broker - Attempt #{i + 1}/5");
                    // Passes the device name as client id, the token stored by DataStore.Refresh
                    // as username, and the system key as password.
                    result = _client.Connect(settings.DeviceName, settings.AuthToken, settings.SystemKey);
                    ex = null;
                }
                catch (MqttClientException mex)
                {
                    LPRManager.Logger.Error($"MQTT Client exception: " + mex);
                    ex = mex;
                    continue;
                }
                catch (MqttConnectionException mex)
                {
                    LPRManager.Logger.Error($"MQTT Client exception: " + mex);
                    ex = mex;
                    continue;
                }
                catch (MqttTimeoutException mex)
                {
                    LPRManager.Logger.Error($"MQTT Client exception: " + mex);
                    ex = mex;
                    continue;
                }
                catch (Exception bex)
                {
                    LPRManager.Logger.Error($"Failed to connect to DorlaVia MQTT Broker: {bex.Message}");
                    ex = bex;
                    continue;
                }
                break;
            }
            if (ex != null)
                throw ex;

            // Each refusal code throws its own message. Accepted logs the connection and announces
            // the device online. Any other code falls back to checking IsConnected, and it fails
            // if the client is not connected.
            if (result == MqttMsgConnAck.CONN_REFUSED_IDENT_REJECTED)
                throw new Exception("Messaging connection refused: Identity rejected");
            else if (result == MqttMsgConnAck.CONN_REFUSED_NOT_AUTHORIZED)
                throw new Exception("Messaging connection refused: Not authorized");
            else if (result == MqttMsgConnAck.CONN_REFUSED_SERVER_UNAVAILABLE)
                throw new Exception("Messaging connection refules: server unavailable");
            else if (result == MqttMsgConnAck.CONN_REFUSED_USERNAME_PASSWORD)
                throw new Exception("Messaging connection refused: bad username/password");
            else if (result == MqttMsgConnAck.CONN_REFUSED_PROT_VERS)
                throw new Exception("Messaging connection refused: Wrong protocol version");
            else if (result == MqttMsgConnAck.CONN_ACCEPTED)
            {
                LPRManager.Logger.Info($"Connected to DorlaVia MQTT Broker");
                SendMonitoringMessage(LogLevel.Info, $"LPR Service: {Settings.Default.DeviceName} - online");
            }
            else if (_client.IsConnected)
            {
                LPRManager.Logger.Info($"Attempting to confirm connection to DorlaVia MQTT Broker");
                SendMonitoringMessage(LogLevel.Info, $"LPR Service: {Settings.Default.DeviceName} - online");
            }
            else
            {
                LPRManager.Logger.Error($"Unable to connect to MQTT Broker");
                throw new Exception("Unable to connect to MQTT Broker");
            }
        }

        private void _client_ConnectionClosed(object sender, EventArgs e)
        {
            // Reconnects on every close. If all retries fail, the exception is logged here
            // rather than thrown on the client's event thread.
            try
            {
                this.Connect();
            }
            catch (Exception cex)
            {
                LPRManager.Logger.Error($"Failed to reconnect to DorlaVia MQTT Broker: {cex.Message}");
            }
        }

        public enum LogLevel
        {
            Fatal,
            Error,
            Warn,
            Info,
            Debug,
            Trace
        }

        public void SendMonitoringMessage(LogLevel logLevel, string message, string tagReaderId = null)
        {
            // Construct the log topic for the logging
            var topic = $"{Settings.Default.MQTTPubMonitorTopic}/{logLevel.ToString().ToLower()}/lpr/{Settings.Default.DeviceName}";

            var levelMessage = new MonitorMessage
            {
                Message = message,
                MonitorLevel = logLevel.ToString(),
                SourceGateway = Settings.Default.DeviceName,
                SourceLPRID = tagReaderId
            };

            var levelString = JsonConvert.SerializeObject(levelMessage);
            // There is no queue, so a message sent while disconnected is dropped. M2Mqtt's
            // two-argument Publish sends at QoS 0 without the retain flag.
            if (_client.IsConnected)
                _client.Publish(topic, Encoding.UTF8.GetBytes(levelString));
        }

        public void PublishDataMessage(string tagReaderId, string epc)
        {
            var inventoryMessage = new RFIDTagReadData
            {
                RFIDTagNumber = epc,
                SourceGateway = Settings.Default.DeviceName,
                SourceLPRID = tagReaderId
            };

            var readDataString = JsonConvert.SerializeObject(inventoryMessage);
            // Unlike monitoring topics, data topics have no level segment. With data topic "data"
            // and device "gw1", the topic is "data/lpr/gw1".
            var topic = $"{Settings.Default.MQTTPubDataTopic}/lpr/{Settings.Default.DeviceName}";
            if (_client.IsConnected)
                _client.Publish(topic, Encoding.UTF8.GetBytes(readDataString));
        }
    }
}
