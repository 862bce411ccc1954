using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Threading;
using BriraDex;
using NetMQ;
using NetMQ.Sockets;
using Newtonsoft.Json;

namespace TalleNor.Protocol
{
    /// <summary>
    /// Client of the reader server (BriraDex) over ZeroMQ: binds a SUB socket at the status URL
    /// (reader_status and command_end topics), connects a SUB socket to the tags URL that the
    /// reader status announces (tag_reads topic) and sends reader commands on a DEALER socket.
    /// The URLs come from the environment variables TALLENOR_STATUS_URL and TALLENOR_COMMAND_URL,
    /// else the server's defaults. Events are raised on the client's own thread.
    /// </summary>
    public class ZeroMQ
    {
        public event Action<ReaderStatus> ReaderStatusEvent;
        public event Action<CommandEnd> CommandEndEvent;
        public event Action<Tag> TagEvent;

        private readonly string status_url;
        private readonly string command_url;
        private readonly NetMQQueue<NetMQMessage> commands = new NetMQQueue<NetMQMessage>();
        private NetMQPoller poller;
        private SubscriberSocket tags;
        private long reader_id;

        public ZeroMQ()
        {
            var defaults = new BriraDexSettings();
            status_url = Environment.GetEnvironmentVariable("TALLENOR_STATUS_URL") ?? defaults.zmq_status_url;
            command_url = Environment.GetEnvironmentVariable("TALLENOR_COMMAND_URL") ?? defaults.zmq_command_url;
        }

        /// <summary>The hardware address of the reader that last reported its status.</summary>
        public long ReaderId { get { return Interlocked.Read(ref reader_id); } }

        public void Start()
        {
            var status = new SubscriberSocket();
            status.Bind(status_url);
            status.Subscribe("");
            var dealer = new DealerSocket();
            dealer.Connect(command_url);
            status.ReceiveReady += (s, e) => OnStatus(e.Socket.ReceiveMultipartMessage());
            dealer.ReceiveReady += (s, e) => e.Socket.ReceiveMultipartMessage();
            commands.ReceiveReady += (s, e) => dealer.SendMultipartMessage(e.Queue.Dequeue());
            poller = new NetMQPoller { status, dealer, commands };
            poller.RunAsync();
        }

        /// <summary>Starts an inventory with these settings on the current reader (command 1).</summary>
        public void StartReader(InventorySettings inventory)
        {
            var message = new NetMQMessage();
            message.Append("reader_command");
            message.Append(JsonConvert.SerializeObject(new { type = "reader_command", HWAddr = ReaderId, command = 1, InventorySettings = inventory }));
            commands.Enqueue(message);
        }

        private void OnStatus(NetMQMessage message)
        {
            if (message.FrameCount < 2)
                return;
            string topic = message[0].ConvertToString();
            if (topic.StartsWith("reader_status/"))
            {
                var status = Read<JSONStatus>(message);
                Interlocked.Exchange(ref reader_id, status.HWAddr);
                if (tags == null && !string.IsNullOrEmpty(status.url))
                {
                    tags = new SubscriberSocket();
                    tags.Connect(status.url);
                    tags.Subscribe("tag_reads/");
                    tags.ReceiveReady += (s, e) => OnTag(e.Socket.ReceiveMultipartMessage());
                    poller.Add(tags);
                }
                ReaderStatusEvent?.Invoke(new ReaderStatus { ReaderID = status.HWAddr, Status = (int)status.status });
            }
            else if (topic.StartsWith("command_end/"))
            {
                CommandEndEvent?.Invoke(new CommandEnd { Status = (int)Read<JSONCmdEnd>(message).status });
            }
        }

        private void OnTag(NetMQMessage message)
        {
            if (message.FrameCount < 2)
                return;
            var tag = Read<JSONTag>(message);
            TagEvent?.Invoke(new Tag { EPC = tag.epc, Timestamp = tag.timestamp });
        }

        private static T Read<T>(NetMQMessage message)
        {
            using (var stream = new MemoryStream(message[1].ToByteArray()))
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
        }
    }

    public class ReaderStatus
    {
        public long ReaderID { get; set; }
        public int Status { get; set; }
    }

    public class CommandEnd
    {
        public int Status { get; set; }
    }

    public class Tag
    {
        public string EPC { get; set; }
        public long Timestamp { get; set; }
    }

    /// <summary>
    /// Reader inventory settings of one tuning run: the server's settings under a Name (the
    /// server's name field) and the Attempt number of the run.
    /// </summary>
    public class InventorySettings : BriraDex.InventorySettings
    {
        public string Name { get { return name; } set { name = value; } }
        public int Attempt { get; set; }
    }
}
