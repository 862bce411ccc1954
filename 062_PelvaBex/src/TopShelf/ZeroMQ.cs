/*
 * Runs one NetMQ poller thread that owns every socket. It receives status and tag messages, turns
 * their JSON second frame into the Protocol classes and raises the events. It also sends queued
 * reader commands through the dealer. The tags socket joins the poller only once a reader status
 * names its url. Connection state comes from traffic: any message with two or more frames marks
 * the server connected, and a watchdog marks it disconnected after 30 s of silence.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Runtime.Serialization.Json;
using BriraDex;
using NetMQ;
using NetMQ.Sockets;
using Newtonsoft.Json;
using PelvaBex.TopShelf.Protocol;

namespace TopShelf
{
    /// <summary>
    /// Client of the out-of-process reader server, which speaks the reader server's (063) ZeroMQ
    /// protocol at its default endpoints: a SUB socket bound at the status url (reader_status,
    /// command_end), a SUB socket connected to the tags url that a reader status announces
    /// (tag_reads, tag_direction, heart_beat) and a DEALER socket for reader commands. Events are
    /// raised on the client's own thread.
    /// </summary>
    public class ZeroMQ
    {
        public event Action<bool> ServerConnectionEvent;
        public event Action<ReaderStatus> ReaderStatusEvent;
        public event Action<CommandEnd> CommandEndEvent;
        public event Action<Tag> TagEvent;
        public event Action<DirectionTag> DirectionTagEvent;
        public event Action HeartBeatEvent;

        /// <summary>Silence after which the server counts as disconnected.</summary>
        private static readonly TimeSpan ServerTimeout = TimeSpan.FromSeconds(30);

        private readonly BriraDexSettings endpoints = new BriraDexSettings();
        /// <summary>
        /// Send may run on any thread, but the sockets are used only on the poller's thread, so
        /// commands pass through this queue and the poller sends them.
        /// </summary>
        private readonly NetMQQueue<NetMQMessage> commands = new NetMQQueue<NetMQMessage>();
        private NetMQPoller poller;
        private SubscriberSocket tags;
        /// <summary>
        /// lastHeard and connected are read and written only by handlers that run on the poller
        /// thread.
        /// </summary>
        private DateTime lastHeard;
        private bool connected;

        public void Start()
        {
            var status = new SubscriberSocket();
            // This side binds the status address and the server connects to it; for the tags
            // socket it is the other way round.
            status.Bind(endpoints.zmq_status_url);
            // An empty prefix subscribes to every topic; OnStatus sorts them by prefix.
            status.Subscribe("");
            var dealer = new DealerSocket();
            dealer.Connect(endpoints.zmq_command_url);
            var watchdog = new NetMQTimer(TimeSpan.FromSeconds(1));
            status.ReceiveReady += (s, e) => OnStatus(e.Socket.ReceiveMultipartMessage());
            // Replies to commands are read and dropped, which keeps them from piling up on the
            // dealer.
            dealer.ReceiveReady += (s, e) => e.Socket.ReceiveMultipartMessage();
            // One queued message is sent per ready event, and the event fires again while more are
            // waiting.
            commands.ReceiveReady += (s, e) => dealer.SendMultipartMessage(e.Queue.Dequeue());
            watchdog.Elapsed += (s, e) =>
            {
                // Checked every second, so the disconnected event comes between 30 and about 31 s
                // after the last message.
                if (connected && DateTime.UtcNow - lastHeard > ServerTimeout)
                    SetConnected(false);
            };
            poller = new NetMQPoller { status, dealer, commands, watchdog };
            poller.RunAsync();
        }

        /// <summary>Starts the reader (command 1), with these inventory settings when given.</summary>
        public void SendStartReader(long readerID, ExpandoObject settings)
        {
            Send(readerID, 1, settings);
        }

        /// <summary>Stops the reader (command 2).</summary>
        public void SendStopReader(long readerID)
        {
            Send(readerID, 2, null);
        }

        private void Send(long readerID, int command, ExpandoObject settings)
        {
            var message = new NetMQMessage();
            message.Append("reader_command");
            // Null members are left out, so a stop carries no InventorySettings: SendStopReader(7)
            // sends the frames reader_command and
            // {"type":"reader_command","HWAddr":7,"command":2}.
            message.Append(JsonConvert.SerializeObject(new { type = "reader_command", HWAddr = readerID, command = command, InventorySettings = settings },
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
            commands.Enqueue(message);
        }

        private void Heard()
        {
            lastHeard = DateTime.UtcNow;
            // Only the very first message, or the first one after a disconnect, raises the
            // connected event.
            if (!connected)
                SetConnected(true);
        }

        private void SetConnected(bool value)
        {
            connected = value;
            ServerConnectionEvent?.Invoke(value);
        }

        private void OnStatus(NetMQMessage message)
        {
            // Messages without a second frame are ignored and do not count as hearing from the
            // server.
            if (message.FrameCount < 2)
                return;
            Heard();
            string topic = message[0].ConvertToString();
            if (topic.StartsWith("reader_status/"))
            {
                var status = Read<JSONStatus>(message);
                // The tags socket is made once, from the first status that carries a url; urls in
                // later statuses are not followed.
                if (tags == null && !string.IsNullOrEmpty(status.url))
                {
                    tags = new SubscriberSocket();
                    tags.Connect(status.url);
                    tags.Subscribe("");
                    tags.ReceiveReady += (s, e) => OnTags(e.Socket.ReceiveMultipartMessage());
                    // Adding to the poller is allowed here because this handler runs on the poller
                    // thread.
                    poller.Add(tags);
                }
                ReaderStatusEvent?.Invoke(new ReaderStatus { ReaderID = status.HWAddr, IP = status.inet_address });
            }
            else if (topic.StartsWith("command_end/"))
            {
                var end = Read<JSONCmdEnd>(message);
                CommandEndEvent?.Invoke(new CommandEnd { ReaderID = end.HWAddr, Status = end.status });
            }
        }

        private void OnTags(NetMQMessage message)
        {
            if (message.FrameCount < 2)
                return;
            Heard();
            string topic = message[0].ConvertToString();
            if (topic.StartsWith("tag_reads/"))
            {
                var tag = Read<JSONTag>(message);
                TagEvent?.Invoke(new Tag { ReaderID = tag.HWAddr, EPC = tag.epc, RSSI = tag.Rssi, Timestamp = tag.timestamp });
            }
            else if (topic.StartsWith("tag_direction/"))
            {
                var tag = Read<JSONDirectionTag>(message);
                DirectionTagEvent?.Invoke(new DirectionTag { ReaderID = tag.ReaderID, EPC = tag.EPC, Location = tag.Location, Timestamp = tag.Timestamp });
            }
            else if (topic.StartsWith("heart_beat/"))
            {
                HeartBeatEvent?.Invoke();
            }
        }

        private static T Read<T>(NetMQMessage message)
        {
            // Incoming JSON is read with DataContractJsonSerializer, so its member names must
            // match the JSON classes' data contracts. Outgoing commands use Newtonsoft instead.
            using (var stream = new MemoryStream(message[1].ToByteArray()))
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
        }
    }
}
