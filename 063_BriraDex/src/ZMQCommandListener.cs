using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.Serialization.Json;
using NetMQ;
using NetMQ.Sockets;
using NLog;

namespace BriraDex
{
    /// <summary>
    /// Command socket of the server (ROUTER, bound at the command URL). Clients send two frames,
    /// "reader_command" and a JSonCommand; each command waits, per reader address, until that
    /// reader's connection takes it. Replies go back to the sending client as two frames: the
    /// reply type and a JSONCommandResponse.
    /// </summary>
    public class ZMQCommandListener
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly string url;
        private readonly ConcurrentDictionary<long, ConcurrentQueue<Command>> commands = new ConcurrentDictionary<long, ConcurrentQueue<Command>>();
        private RouterSocket socket;
        private NetMQQueue<NetMQMessage> replies;
        private NetMQPoller poller;

        public ZMQCommandListener(string url)
        {
            this.url = url;
        }

        public void Start()
        {
            socket = new RouterSocket();
            socket.Bind(url);
            replies = new NetMQQueue<NetMQMessage>();
            socket.ReceiveReady += (s, e) => Receive(e.Socket.ReceiveMultipartMessage());
            replies.ReceiveReady += (s, e) => socket.SendMultipartMessage(e.Queue.Dequeue());
            poller = new NetMQPoller { socket, replies };
            poller.RunAsync();
            logger.Info("Command listener bound to {0}", url);
        }

        public void Stop()
        {
            if (poller == null)
                return;
            poller.Stop();
            poller.Dispose();
            socket.Dispose();
            replies.Dispose();
            poller = null;
        }

        /// <summary>
        /// The oldest command waiting for the reader, or null.
        /// </summary>
        public Command getCommand(long hwaddr)
        {
            return commands.TryGetValue(hwaddr, out var queue) && queue.TryDequeue(out var command) ? command : null;
        }

        private void Receive(NetMQMessage message)
        {
            try
            {
                using (var stream = new MemoryStream(message[message.FrameCount - 1].ToByteArray()))
                {
                    var request = (JSonCommand)new DataContractJsonSerializer(typeof(JSonCommand)).ReadObject(stream);
                    logger.Info("Command {0} for reader {1}", request.command, request.HWAddr);
                    commands.GetOrAdd(request.HWAddr, id => new ConcurrentQueue<Command>())
                        .Enqueue(new Command(this, message[0].ToByteArray(), request));
                }
            }
            catch (Exception ex)
            {
                logger.Error("Bad command message: {0}", ex.Message);
            }
        }

        internal void Reply(byte[] identity, JSONCommandResponse response)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(JSONCommandResponse)).WriteObject(stream, response);
                var message = new NetMQMessage();
                message.Append(identity);
                message.Append(response.type);
                message.Append(stream.ToArray());
                replies.Enqueue(message);
            }
        }
    }

    /// <summary>
    /// A client's command to one reader, with the way back to that client.
    /// </summary>
    public class Command
    {
        private readonly ZMQCommandListener listener;
        private readonly byte[] identity;

        public JSonCommand request { get; }

        internal Command(ZMQCommandListener listener, byte[] identity, JSonCommand request)
        {
            this.listener = listener;
            this.identity = identity;
            this.request = request;
        }

        /// <summary>
        /// Acknowledges the command ("reader_command_ack").
        /// </summary>
        public void setCommandResponse(TalvemexWireHeader header, int response, string error, InventorySettings inventory, JSONStatus status)
        {
            listener.Reply(identity, new JSONCommandResponse
            {
                HWAddr = header.getHwaddr(),
                command = request.command,
                response = response,
                error = error,
                inventory_response = inventory,
                status_response = status
            });
        }

        /// <summary>
        /// Tells the client that asked for status updates that the reader's status changed
        /// ("reader_command_status_change").
        /// </summary>
        public void setStatusCommandResponse(TalvemexWireHeader header, int response, JSONStatus status)
        {
            listener.Reply(identity, new JSONCommandResponse
            {
                type = "reader_command_status_change",
                HWAddr = header.getHwaddr(),
                command = request.command,
                response = response,
                status_response = status
            });
        }
    }
}
