using System;
using System.Linq;
using System.Net;
using System.Threading;
using LPRManagement;
using Newtonsoft.Json.Linq;
using StandIns.DorlaVia;
using StandIns.LLRP;
using Xunit;

namespace WeldeNex.Tests
{
    /// <summary>
    /// The DorlaVia stand-in on two free loopback ports, the LLRP reader stand-in that its device
    /// list names, and the LPR engine started with the WeldeNex provider (App.config LprProviderDll).
    /// </summary>
    public class CloudFixture : IDisposable
    {
        public readonly DorlaViaCloud Cloud;
        /// <summary>The reader the cloud names, an LLRP reader stand-in on a loopback address of its own.</summary>
        public const string ReaderIp = "127.0.17.1";
        public const string Epc = "E20034120000000000001701";
        public readonly LLRPReader Reader = new LLRPReader(ReaderIp);

        public CloudFixture()
        {
            // WeldeNex's settings point at the stand-in. (Under the test host Mono reads no
            // applicationSettings section, having no entry assembly, so they are set here.)
            int httpPort = FreePort(), mqttPort = FreePort();
            var settings = (System.Configuration.SettingsBase)typeof(DataStore).Assembly
                .GetType("WeldeNex.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["DorlaViaUrl"] = "http://127.0.0.1:" + httpPort;
            settings["MessagingUrl"] = "http://127.0.0.1:" + mqttPort;
            settings["SystemKey"] = "sys-key-1";
            settings["DeviceName"] = "gw1";
            settings["ActiveKey"] = "active-1";
            Cloud = new DorlaViaCloud(httpPort, mqttPort)
            {
                SystemKey = "sys-key-1",
                DeviceName = "gw1",
                ActiveKey = "active-1",
                DataTopic = "site7/data",
                MonitorTopic = "site7/mon"
            };
            Reader.AddTag(Epc, new ushort[0], antenna: 1);
            Cloud.Devices.Add(new DorlaViaCloud.Device
            {
                IpAddress = ReaderIp,
                Name = "Gate",
                ReportingInterval = 120,
                Antennas = new[] { new DorlaViaCloud.Antenna { AntennaPort = 1, AntennaPower = 30.0, Name = "North" } }
            });
            LPRManager.Global.Initialize();
        }

        static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < until)
                Thread.Sleep(20);
            Assert.True(condition());
        }

        public void Dispose()
        {
            Reader.Dispose();
            Cloud.Dispose();
        }
    }

    [CollectionDefinition("cloud")]
    public class CloudCollection : ICollectionFixture<CloudFixture> { }

    [Collection("cloud")]
    public class DorlaViaProviderTests
    {
        readonly DorlaViaCloud _cloud;

        public DorlaViaProviderTests(CloudFixture fixture)
        {
            _cloud = fixture.Cloud;
        }

        [Fact]
        public void Engine_gets_its_readers_from_the_cloud_and_publishes_tag_reads()
        {
            // signed in as the device, then asked the gateway-config service with the token
            var auth = _cloud.Requests.First(r => r.StartsWith("POST /api/v/2/devices/sys-key-1/auth"));
            Assert.Contains("\"deviceName\":\"gw1\"", auth);
            Assert.Contains(_cloud.Requests, r => r.StartsWith("POST /api/v/1/code/sys-key-1/LPRGatewayInit ") && r.EndsWith("{\"Environment\":\"Dev\"}"));
            // went online on the monitor topic the cloud named
            CloudFixture.WaitFor(() => _cloud.PublishedOn("site7/mon/info/lpr/gw1").Count > 0);
            Assert.Equal("LPR Service: gw1 - online", (string)JObject.Parse(_cloud.PublishedOn("site7/mon/info/lpr/gw1")[0].Payload)["Message"]);

            // the reader list and settings come from the cloud's device list
            Assert.Equal(new[] { CloudFixture.ReaderIp }, GeneralOptions.GetServiceOptions(LPRManager.HostName).ReaderIps.Cast<string>());
            var settings = LPRManagement.Properties.Settings.GetReaderSettings(CloudFixture.ReaderIp);
            Assert.Equal("Gate", settings.ReaderName);
            Assert.True(settings.RecordPerAntenna);
            Assert.Equal(120, settings.RecordingInterval);
            Assert.Equal("North", settings.Antenna1Name);
            Assert.StartsWith("ImpinjRFIDReader.Revolution44, ImpinjRFIDReader", settings.ReaderType);

            // the engine built that reader type, which reads the LLRP reader's tags; they go to the data topic
            CloudFixture.WaitFor(() => _cloud.PublishedOn("site7/data/lpr/gw1").Count > 0);
            var read = JObject.Parse(_cloud.PublishedOn("site7/data/lpr/gw1").First().Payload);
            Assert.Equal(CloudFixture.Epc, (string)read["RFIDTagNumber"]);
            Assert.Equal("GateNorth", (string)read["SourceLPRID"]);
            Assert.Equal("gw1", (string)read["SourceGateway"]);
        }

        [Fact]
        public void Messaging_reconnects_when_the_broker_drops_it_and_is_refused_with_a_revoked_token()
        {
            new Messaging();
            int connects = _cloud.Connects, open = _cloud.OpenConnections;
            _cloud.DropClients();
            // every client (this one and the engine's) signs on again
            CloudFixture.WaitFor(() => _cloud.Connects >= connects + open);

            _cloud.RevokeTokens();
            var refused = Assert.Throws<Exception>(() => new Messaging());
            Assert.Equal("Messaging connection refused: bad username/password", refused.Message);
            // signing in again gives a token the broker takes
            new DataStore();
            new Messaging();
        }

        [Fact]
        public void A_chunked_reply_gives_the_store_its_settings()
        {
            _cloud.Chunked = true;
            try
            {
                new DataStore();
            }
            finally
            {
                _cloud.Chunked = false;
            }
        }

        [Fact]
        public void A_device_the_cloud_does_not_know_gets_no_store()
        {
            _cloud.ActiveKey = "other";
            try
            {
                var ex = Assert.Throws<WebException>(() => new DataStore());
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)ex.Response).StatusCode);
            }
            finally
            {
                _cloud.ActiveKey = "active-1";
            }
        }
    }
}
