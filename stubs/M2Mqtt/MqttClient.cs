// Stand-in for the M2Mqtt MQTT client (uPLibrary.Networking.M2Mqtt), written for this build from
// the members its callers use: a minimal MQTT 3.1.1 client (CONNECT/CONNACK, QoS 0 PUBLISH,
// SUBSCRIBE/UNSUBSCRIBE, PINGREQ keep-alive, DISCONNECT) over TCP or TLS.
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using uPLibrary.Networking.M2Mqtt.Exceptions;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    public enum MqttSslProtocols
    {
        None,
        SSLv3,
        TLSv1_0,
        TLSv1_1,
        TLSv1_2
    }

    public class MqttClient
    {
        public delegate void ConnectionClosedEventHandler(object sender, EventArgs e);

        /// <summary>Raised when a connection that was up is lost or closed.</summary>
        public event ConnectionClosedEventHandler ConnectionClosed;

        const int KeepAlivePeriod = 60;      // seconds, as M2Mqtt's default
        const int ConnectTimeout = 30000;    // milliseconds to wait for CONNACK

        readonly string _host;
        readonly int _port;
        readonly bool _secure;
        readonly X509Certificate _caCert;
        readonly X509Certificate _clientCert;
        readonly MqttSslProtocols _sslProtocol;
        readonly object _writeLock = new object();
        TcpClient _tcp;
        Stream _stream;
        Timer _keepAlive;
        ushort _messageId;

        public MqttClient(string brokerHostName, int brokerPort, bool secure, X509Certificate caCert,
            X509Certificate clientCert, MqttSslProtocols sslProtocol)
        {
            _host = brokerHostName;
            _port = brokerPort;
            _secure = secure;
            _caCert = caCert;
            _clientCert = clientCert;
            _sslProtocol = sslProtocol;
        }

        public bool IsConnected { get; private set; }

        /// <summary>
        /// Connects with a clean session and returns the broker's CONNACK return code; on a
        /// refusal the connection is closed again.
        /// </summary>
        public byte Connect(string clientId, string username, string password)
        {
            try
            {
                _tcp = new TcpClient();
                _tcp.Connect(_host, _port);
                _stream = _tcp.GetStream();
                if (_secure)
                {
                    var ssl = new SslStream(_stream, false);
                    var certs = _clientCert == null ? null : new X509CertificateCollection(new[] { _clientCert });
                    ssl.AuthenticateAsClient(_host, certs, ToSslProtocols(_sslProtocol), false);
                    _stream = ssl;
                }
            }
            catch (Exception ex)
            {
                Close();
                throw new MqttConnectionException("Exception connecting to the broker", ex);
            }

            var payload = new MemoryStream();
            WriteString(payload, "MQTT");
            payload.WriteByte(4);                               // protocol level 3.1.1
            byte flags = 0x02;                                  // clean session
            if (username != null) flags |= 0x80;
            if (password != null) flags |= 0x40;
            payload.WriteByte(flags);
            payload.WriteByte(KeepAlivePeriod >> 8);
            payload.WriteByte(KeepAlivePeriod & 0xFF);
            WriteString(payload, clientId ?? string.Empty);
            if (username != null) WriteString(payload, username);
            if (password != null) WriteString(payload, password);
            Send(0x10, payload.ToArray());

            _tcp.ReceiveTimeout = ConnectTimeout;
            byte[] connAck;
            byte type;
            try
            {
                type = ReadPacket(out connAck);
            }
            catch (IOException ex)
            {
                Close();
                if (ex.InnerException is SocketException && ((SocketException)ex.InnerException).SocketErrorCode == SocketError.TimedOut)
                    throw new MqttTimeoutException();
                throw new MqttConnectionException("Connection closed by the broker", ex);
            }
            if (type != 0x20 || connAck.Length != 2)
            {
                Close();
                throw new MqttClientException("Unexpected answer to CONNECT");
            }
            byte returnCode = connAck[1];
            if (returnCode != MqttMsgConnAck.CONN_ACCEPTED)
            {
                Close();
                return returnCode;
            }
            _tcp.ReceiveTimeout = 0;
            IsConnected = true;
            new Thread(ReceiveLoop) { IsBackground = true, Name = "MqttClient receive" }.Start();
            _keepAlive = new Timer(o => Ping(), null, KeepAlivePeriod * 1000, KeepAlivePeriod * 1000);
            return returnCode;
        }

        /// <summary>Publishes at QoS 0, not retained.</summary>
        public ushort Publish(string topic, byte[] message)
        {
            var payload = new MemoryStream();
            WriteString(payload, topic);
            payload.Write(message, 0, message.Length);
            Send(0x30, payload.ToArray());
            return ++_messageId;
        }

        /// <summary>Subscribes to the topics at the QoS levels given (one each).</summary>
        public ushort Subscribe(string[] topics, byte[] qosLevels)
        {
            var payload = new MemoryStream();
            ushort id = ++_messageId;
            payload.WriteByte((byte)(id >> 8));
            payload.WriteByte((byte)(id & 0xFF));
            for (int i = 0; i < topics.Length; i++)
            {
                WriteString(payload, topics[i]);
                payload.WriteByte(qosLevels[i]);
            }
            Send(0x82, payload.ToArray());
            return id;
        }

        public ushort Unsubscribe(string[] topics)
        {
            var payload = new MemoryStream();
            ushort id = ++_messageId;
            payload.WriteByte((byte)(id >> 8));
            payload.WriteByte((byte)(id & 0xFF));
            foreach (string topic in topics)
                WriteString(payload, topic);
            Send(0xA2, payload.ToArray());
            return id;
        }

        public void Disconnect()
        {
            if (IsConnected)
            {
                try { Send(0xE0, new byte[0]); } catch (IOException) { }
            }
            Close();
        }

        void Ping()
        {
            try { Send(0xC0, new byte[0]); }
            catch (Exception) { Lost(); }
        }

        void ReceiveLoop()
        {
            try
            {
                byte[] body;
                while (true)
                    ReadPacket(out body);      // PINGRESP and anything else the broker sends
            }
            catch (ThreadAbortException)
            {
                // the process is ending
            }
            catch (Exception)
            {
                Lost();
            }
        }

        void Lost()
        {
            bool wasConnected = IsConnected;
            Close();
            if (wasConnected && ConnectionClosed != null)
                ConnectionClosed(this, EventArgs.Empty);
        }

        void Close()
        {
            IsConnected = false;
            if (_keepAlive != null) { _keepAlive.Dispose(); _keepAlive = null; }
            try { if (_stream != null) _stream.Close(); } catch (Exception) { }
            try { if (_tcp != null) _tcp.Close(); } catch (Exception) { }
        }

        void Send(byte header, byte[] body)
        {
            var packet = new MemoryStream();
            packet.WriteByte(header);
            int length = body.Length;
            do
            {
                byte b = (byte)(length % 128);
                length /= 128;
                if (length > 0) b |= 0x80;
                packet.WriteByte(b);
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            var bytes = packet.ToArray();
            lock (_writeLock)
            {
                if (_stream == null) throw new IOException("Not connected");
                _stream.Write(bytes, 0, bytes.Length);
                _stream.Flush();
            }
        }

        byte ReadPacket(out byte[] body)
        {
            byte header = ReadByte();
            int length = 0, multiplier = 1;
            byte b;
            do
            {
                b = ReadByte();
                length += (b & 0x7F) * multiplier;
                multiplier *= 128;
            } while ((b & 0x80) != 0);
            body = new byte[length];
            int offset = 0;
            while (offset < length)
            {
                int read = _stream.Read(body, offset, length - offset);
                if (read <= 0) throw new IOException("Connection closed");
                offset += read;
            }
            return (byte)(header & 0xF0);
        }

        byte ReadByte()
        {
            int b = _stream.ReadByte();
            if (b < 0) throw new IOException("Connection closed");
            return (byte)b;
        }

        static void WriteString(Stream s, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            s.WriteByte((byte)(bytes.Length >> 8));
            s.WriteByte((byte)(bytes.Length & 0xFF));
            s.Write(bytes, 0, bytes.Length);
        }

        static SslProtocols ToSslProtocols(MqttSslProtocols protocol)
        {
            switch (protocol)
            {
                case MqttSslProtocols.SSLv3: return SslProtocols.Ssl3;
                case MqttSslProtocols.TLSv1_0: return SslProtocols.Tls;
                case MqttSslProtocols.TLSv1_1: return SslProtocols.Tls11;
                case MqttSslProtocols.TLSv1_2: return SslProtocols.Tls12;
                default: return SslProtocols.None;
            }
        }
    }
}

namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public class MqttMsgBase
    {
        public const byte QOS_LEVEL_AT_MOST_ONCE = 0x00;
    }

    /// <summary>CONNACK return codes of MQTT 3.1.1.</summary>
    public class MqttMsgConnAck
    {
        public const byte CONN_ACCEPTED = 0x00;
        public const byte CONN_REFUSED_PROT_VERS = 0x01;
        public const byte CONN_REFUSED_IDENT_REJECTED = 0x02;
        public const byte CONN_REFUSED_SERVER_UNAVAILABLE = 0x03;
        public const byte CONN_REFUSED_USERNAME_PASSWORD = 0x04;
        public const byte CONN_REFUSED_NOT_AUTHORIZED = 0x05;
    }
}

namespace uPLibrary.Networking.M2Mqtt.Exceptions
{
    public class MqttClientException : Exception
    {
        public MqttClientException(string message) : base(message) { }
    }

    public class MqttConnectionException : Exception
    {
        public MqttConnectionException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class MqttTimeoutException : Exception
    {
    }
}
