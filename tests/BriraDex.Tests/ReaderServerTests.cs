/*
 * Runs a BriraDex server against ReaderStandIn over loopback TCP and checks what it publishes on
 * NetMQ sockets. Each test instance gets fresh ports, a unique inproc status name and a temporary
 * settings folder. The server is configured by loadSettings before Start, and it is stopped, with
 * the reader, in Dispose. ReceiveJson filters multipart messages by topic prefix and parses the
 * last frame as JSON. StartCommand builds the serialized start command sent over the dealer
 * socket.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Threading;
using NetMQ;
using NetMQ.Sockets;
using Newtonsoft.Json.Linq;
using TalvemexReader;
using Xunit;

namespace BriraDex.Tests
{
    public class ReaderServerTests : IDisposable
    {
        const long ReaderId = 0x0000A1B2C3D4E5F6;
        /// <summary>
        /// The low six bytes of ReaderId written least significant byte first, the form that
        /// follows the slash in topic names.
        /// </summary>
        const string Mac = "f6e5d4c3b2a1";
        const string Epc = "300833b2ddd9014000000007";

        readonly string settingsDir = Path.Combine(Path.GetTempPath(), "briradex-" + Guid.NewGuid().ToString("N"));
        readonly BriraDexSettings settings = new BriraDexSettings();
        readonly BriraDex server = new BriraDex();
        ReaderStandIn reader;

        static ReaderServerTests()
        {
            // An empty NLog configuration has no targets, so the server's logging writes nothing
            // during tests.
            NLog.LogManager.Configuration = new NLog.Config.LoggingConfiguration();
        }

        static int FreePort()
        {
            // Port 0 lets the OS choose an unused port; the listener is stopped at once so the
            // number can be handed to the server.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public ReaderServerTests()
        {
            settings.listen_address = "127.0.0.1";
            settings.listen_port = FreePort();
            settings.zmq_tags_url = "tcp://127.0.0.1:" + FreePort();
            settings.zmq_status_url = "tcp://127.0.0.1:" + FreePort();
            settings.zmq_command_url = "tcp://127.0.0.1:" + FreePort();
            // A new name per instance keeps two servers from sharing one inproc address.
            settings.zmq_status_intermiedate_url = "inproc://status-" + Guid.NewGuid().ToString("N");
            settings.settings_path = settingsDir;
            server.loadSettings(settings);
        }

        public void Dispose()
        {
            // The reader is null when a test never started one; it is stopped before the server.
            reader?.Stop();
            server.Stop();
            if (Directory.Exists(settingsDir))
                Directory.Delete(settingsDir, true);
        }

        void StartReader(params string[] epcs)
        {
            reader = new ReaderStandIn("127.0.0.1", settings.listen_port, ReaderId, epcs, 100);
            // A background thread, so a Run that never returns does not keep the test process
            // alive.
            new Thread(reader.Run) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Polls in 200 ms slices until the deadline and drops messages whose first frame does not
        /// start with topicPrefix. The exception names the prefix that never came.
        /// </summary>
        static JObject ReceiveJson(NetMQSocket socket, string topicPrefix, int seconds = 10)
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            NetMQMessage message = null;
            while (DateTime.UtcNow < deadline)
            {
                if (socket.TryReceiveMultipartMessage(TimeSpan.FromMilliseconds(200), ref message)
                    && message[0].ConvertToString().StartsWith(topicPrefix))
                    return JObject.Parse(message[message.FrameCount - 1].ConvertToString());
            }
            throw new TimeoutException("no " + topicPrefix);
        }

        static byte[] StartCommand(long readerId, int periodMs)
        {
            // command 1 is echoed in the ack, and switch_state 14 comes back as the tag's Antenna
            // and in port_status.
            var command = new JSonCommand
            {
                type = "reader_command",
                HWAddr = readerId,
                command = 1,
                InventorySettings = new InventorySettings
                {
                    power_level = 130,
                    multiplexer_states = new[] { new MultiPlexerState { inventory_period = periodMs, switch_state = 14, args = new[] { 130 } } }
                }
            };
            using (var ms = new MemoryStream())
            {
                // The serializer's JSON bytes become the payload frame of the command.
                new DataContractJsonSerializer(typeof(JSonCommand)).WriteObject(ms, command);
                return ms.ToArray();
            }
        }

        [Fact]
        public void ReaderPingsAndTagReadsArePublishedAndACommandStartsTheInventory()
        {
            using (var status = new SubscriberSocket())
            using (var tags = new SubscriberSocket())
            using (var commands = new DealerSocket())
            {
                // The test binds the status endpoint itself and subscribes to every topic; the
                // tags and command sockets connect to addresses the server listens on.
                status.Bind(settings.zmq_status_url);
                status.Subscribe("");
                server.Start();
                tags.Connect(settings.zmq_tags_url);
                tags.Subscribe("");
                commands.Connect(settings.zmq_command_url);
                StartReader(Epc);

                var readerStatus = ReceiveJson(status, "reader_status/" + Mac);
                Assert.Equal(ReaderId, (long)readerStatus["HWAddr"]);
                // The status message announces the tags URL, which is how a client finds the tag
                // stream.
                Assert.Equal(settings.zmq_tags_url, (string)readerStatus["url"]);
                Assert.Equal("127.0.0.1", (string)readerStatus["inet_address"]);
                ReceiveJson(tags, "heart_beat/" + Mac);

                // Two frames: the "reader_command" topic, then the JSON body; the ack returns on
                // the same dealer socket.
                commands.SendMoreFrame("reader_command").SendFrame(StartCommand(ReaderId, 100));

                var ack = ReceiveJson(commands, "reader_command_ack");
                Assert.Equal(1, (int)ack["command"]);
                Assert.Equal(0, (int)ack["response"]);
                var tag = ReceiveJson(tags, "tag_reads/" + Mac);
                Assert.Equal(Epc, (string)tag["epc"]);
                Assert.Equal(ReaderId, (long)tag["HWAddr"]);
                Assert.Equal(-670, (int)tag["Rssi"]);
                Assert.Equal(14, (int)tag["Antenna"]);
                Assert.Equal(0, (int)tag["multiplexer_index"]);
                Assert.True(Math.Abs(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - (long)tag["timestamp"]) < 60000);
                // After the tag read, the status socket gets command_end with status 0.
                var end = ReceiveJson(status, "command_end/" + Mac);
                Assert.Equal(0, (int)end["status"]);
                Assert.Equal(new long[] { 14 }, end["port_status"].ToObject<long[]>());
            }
        }

        [Fact]
        public void InProcessClientBindingItsStatusSocketAfterStartGetsStatusAndTagsAtTheAnnouncedUrl()
        {
            string id = Guid.NewGuid().ToString("N");
            // All three endpoints move to inproc and settings are reloaded before Start. The
            // status socket is bound only after Start, so the server has to reach a peer that
            // binds later.
            settings.zmq_status_url = "inproc://status-port-" + id;
            settings.zmq_tags_url = "inproc://tags-port-" + id;
            settings.zmq_command_url = "inproc://command-port-" + id;
            server.loadSettings(settings);
            server.Start();
            using (var status = new SubscriberSocket())
            {
                status.Bind(settings.zmq_status_url);
                status.Subscribe("");
                StartReader(Epc);

                var readerStatus = ReceiveJson(status, "reader_status/");
                // The tags socket is opened from the URL in the status message, not from settings.
                using (var tags = new SubscriberSocket((string)readerStatus["url"]))
                {
                    tags.Subscribe("");
                    ReceiveJson(tags, "heart_beat/" + Mac);
                }
            }
        }
    }
}
