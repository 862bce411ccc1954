// Stand-in for the "DorlaVia" IoT platform on 127.0.0.1: an HTTP server for device sign-in
// (POST /api/v/2/devices/{systemKey}/auth) and the gateway-config code service
// (POST /api/v/1/code/{systemKey}/{service}), and an MQTT 3.1.1 broker that accepts the devices
// it signed in (username = device token, password = system key) and keeps what they publish.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static StandIns.MqttBroker.MqttBroker;

namespace StandIns.DorlaVia
{
    public class DorlaViaCloud : IDisposable
    {
        public class Antenna
        {
            public int AntennaPort;
            public double AntennaPower;
            public string Name;
        }

        public class Device
        {
            public string IpAddress;
            public string Name;
            public string Description;
            public string FacilityId;
            public int ReaderMode;
            public int SearchType;
            public int Session;
            public int ReportingInterval;
            public Antenna[] Antennas;
        }

        public class Publication
        {
            public string ClientId;
            public string Topic;
            public string Payload;
        }

        readonly HttpListener _http;
        readonly TcpListener _mqtt;
        readonly List<TcpClient> _clients = new List<TcpClient>();
        readonly HashSet<string> _tokens = new HashSet<string>();
        readonly object _sync = new object();
        bool _stopped;

        public string SystemKey { get; set; }
        public string DeviceName { get; set; }
        public string ActiveKey { get; set; }
        /// <summary>Replies chunked, with no Content-Length.</summary>
        public bool Chunked { get; set; }
        public string GatewayInitServiceName { get; set; } = "LPRGatewayInit";
        public string DataTopic { get; set; } = "sensor";
        public string MonitorTopic { get; set; } = "monitor";
        public List<Device> Devices { get; } = new List<Device>();
        public List<Publication> Published { get; } = new List<Publication>();
        /// <summary>Every HTTP request as "METHOD path token body".</summary>
        public List<string> Requests { get; } = new List<string>();
        public int Connects;
        public event Action<string> Log;

        public DorlaViaCloud(int httpPort, int mqttPort)
        {
            _http = new HttpListener();
            _http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            _http.Start();
            new Thread(HttpLoop) { IsBackground = true }.Start();
            _mqtt = new TcpListener(IPAddress.Loopback, mqttPort);
            _mqtt.Start();
            new Thread(MqttLoop) { IsBackground = true }.Start();
        }

        /// <summary>Forgets every device token it gave out.</summary>
        public void RevokeTokens()
        {
            lock (_sync) _tokens.Clear();
        }

        /// <summary>Closes every MQTT connection, as a broker restart would.</summary>
        public void DropClients()
        {
            lock (_sync)
            {
                foreach (var c in _clients) c.Close();
                _clients.Clear();
            }
        }

        /// <summary>MQTT connections open now.</summary>
        public int OpenConnections
        {
            get { lock (_sync) return _clients.Count; }
        }

        public List<Publication> PublishedOn(string topic)
        {
            lock (_sync) return Published.Where(p => p.Topic == topic).ToList();
        }

        void HttpLoop()
        {
            while (!_stopped)
            {
                HttpListenerContext context;
                try { context = _http.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception ex) { Say("HTTP error: " + ex.Message); }
            }
        }

        void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            string path = context.Request.Url.AbsolutePath;
            string token = context.Request.Headers["DorlaVia-UserToken"];
            lock (_sync) Requests.Add(context.Request.HttpMethod + " " + path + " " + token + " " + body);
            Say(context.Request.HttpMethod + " " + path);

            int status = 404;
            object reply = new { error = "not found" };
            if (context.Request.HttpMethod == "POST" && path == "/api/v/2/devices/" + SystemKey + "/auth")
            {
                var auth = JObject.Parse(body);
                if ((string)auth["deviceName"] == DeviceName && (string)auth["activeKey"] == ActiveKey)
                {
                    string newToken = Guid.NewGuid().ToString("N");
                    lock (_sync) _tokens.Add(newToken);
                    status = 200;
                    reply = new { deviceToken = newToken, deviceName = DeviceName };
                }
                else
                {
                    status = 401;
                    reply = new { error = "device name or active key not valid" };
                }
            }
            else if (context.Request.HttpMethod == "POST" && path == "/api/v/1/code/" + SystemKey + "/" + GatewayInitServiceName)
            {
                bool known;
                lock (_sync) known = token != null && _tokens.Contains(token);
                status = 200;
                if (!known)
                    reply = new { success = false, results = "invalid user token" };
                else
                {
                    var request = JObject.Parse(body);
                    reply = new
                    {
                        success = true,
                        results = new
                        {
                            Environment = (string)request["Environment"],
                            MQTTPubDataTopic = DataTopic,
                            MQTTPubMonitorTopic = MonitorTopic,
                            Devices = Devices
                        }
                    };
                }
            }
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            if (Chunked)
                context.Response.SendChunked = true;
            else
                context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        void MqttLoop()
        {
            while (!_stopped)
            {
                TcpClient client;
                try { client = _mqtt.AcceptTcpClient(); }
                catch (Exception) { return; }
                lock (_sync) _clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            var stream = client.GetStream();
            string clientId = null;
            try
            {
                while (true)
                {
                    byte[] body;
                    int type = ReadPacket(stream, out body) >> 4;
                    if (type == 1)          // CONNECT
                    {
                        int pos = 0;
                        string protocol = ReadString(body, ref pos);
                        byte level = body[pos++];
                        byte flags = body[pos++];
                        pos += 2;           // keep-alive
                        clientId = ReadString(body, ref pos);
                        string user = (flags & 0x80) != 0 ? ReadString(body, ref pos) : null;
                        string password = (flags & 0x40) != 0 ? ReadString(body, ref pos) : null;
                        byte code;
                        bool known;
                        lock (_sync) known = user != null && _tokens.Contains(user);
                        if (protocol != "MQTT" || level != 4) code = 1;
                        else if (string.IsNullOrEmpty(clientId)) code = 2;
                        else if (!known || password != SystemKey) code = 4;
                        else code = 0;
                        Say("CONNECT " + clientId + " -> " + code);
                        Write(stream, 0x20, new byte[] { 0, code });
                        if (code != 0) break;
                        Interlocked.Increment(ref Connects);
                    }
                    else if (type == 3)     // PUBLISH (QoS 0)
                    {
                        int pos = 0;
                        string topic = ReadString(body, ref pos);
                        string payload = Encoding.UTF8.GetString(body, pos, body.Length - pos);
                        Say("PUBLISH " + topic + " " + payload);
                        lock (_sync) Published.Add(new Publication { ClientId = clientId, Topic = topic, Payload = payload });
                    }
                    else if (type == 12)    // PINGREQ
                        Write(stream, 0xD0, new byte[0]);
                    else if (type == 14)    // DISCONNECT
                        break;
                }
            }
            catch (Exception) { }
            client.Close();
            lock (_sync) _clients.Remove(client);
        }

        void Say(string line)
        {
            Log?.Invoke(line);
        }

        public void Dispose()
        {
            _stopped = true;
            _http.Close();
            _mqtt.Stop();
            DropClients();
        }
    }
}
