/*
 * Runs the exchange with one connected reader on a background thread. Each pass waits up to 100 ms
 * for data, reads one whole packet and routes it by transmission and data type to a ZMQWorker. It
 * then drains FlowRanger's direction tags and sends at most one queued command. The first header
 * decides, once per connection, which settings apply and whether FlowRanger tracks the reader. A
 * PING sets the protocol version used for later record sizes. A socket error or a closed
 * connection ends the loop, and cleanup unregisters FlowRanger, closes the worker and closes the
 * socket.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using NLog;

namespace BriraDex
{
    /// <summary>
    /// Serves one reader's TCP connection on its own thread. Every reader packet is a
    /// TalvemexWireHeader followed, when the header has the multitag flag, by a uint16 record count
    /// (else one record), then that many records of the header's packet size; each record starts
    /// with its uint16 data type. The decoded data goes to a ZMQWorker. Between packets the thread
    /// takes the commands waiting for this reader and sends them to it: a TalvemexWireReplyHeader
    /// carrying the command code and the length of the JSON inventory settings that follow (start
    /// and upload), or no data.
    /// </summary>
    public class ConnectionThread
    {
        /// <summary>
        /// Codes that Dispatch handles specially; any other code is forwarded to the reader with no
        /// body and answered at once.
        /// </summary>
        private const int COMMAND_START = 1;
        private const int COMMAND_UPLOAD_SETTINGS = 4;
        private const int COMMAND_GET_SETTINGS = 10;
        private const int COMMAND_STATUS = 100;

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly BriraDexSettings settings;
        private readonly ZMQCommandListener command_listener;
        private readonly Socket socket;
        /// <summary>
        /// Filled through the callback given to FlowRanger.AddReader and emptied by the connection
        /// loop, which stores each tag through the worker. Being concurrent, it can be filled from
        /// another thread.
        /// </summary>
        private readonly ConcurrentQueue<JSONDirectionTag> direction_tags = new ConcurrentQueue<JSONDirectionTag>();

        /// <summary>
        /// Used to size records and to parse command ends until the reader's first PING reports its
        /// own version.
        /// </summary>
        private int protocol_version = 4;
        /// <summary>
        /// Only one GET_SETTINGS command waits at a time. A second one replaces the first, which
        /// then gets no response here.
        /// </summary>
        private Command pending_get_settings;

        public ConnectionThread(BriraDexSettings settings, ZMQCommandListener command_listener, Socket socket)
        {
            this.settings = settings;
            this.command_listener = command_listener;
            this.socket = socket;
        }

        public void Start()
        {
            new Thread(DoWork) { IsBackground = true }.Start();
        }

        private void DoWork()
        {
            IPAddress address = ((IPEndPoint)socket.RemoteEndPoint).Address;
            logger.Info("Reader connected from {0}", address);
            // One worker per connection, closed in the finally block however the loop ends.
            ZMQWorker worker = new ZMQWorker(ZMQRelay.TAGS_RELAY_URL, ZMQRelay.STATUS_RELAY_URL, settings.zmq_tags_url, command_listener, settings);
            TalvemexWireHeader header = null;
            object flowranger = null;
            try
            {
                while (true)
                {
                    // 100000 µs is 100 ms, so waiting direction tags and commands are handled
                    // about ten times a second even without reader traffic. A closed connection
                    // also reads as ready, and Receive then returns null.
                    if (socket.Poll(100000, SelectMode.SelectRead))
                    {
                        byte[] header_data = Receive(TalvemexWireHeader.HEADER_SIZE);
                        if (header_data == null)
                            break;
                        // Only the first header of a connection picks the settings and the
                        // FlowRanger registration, keyed by its hardware address.
                        bool first = header == null;
                        header = new TalvemexWireHeader(header_data);
                        if (first)
                        {
                            InventorySettings reader_settings = worker.getSettings(header) ?? settings.DefaultSettings;
                            if (TalveMexTools.isFlowranger(reader_settings))
                                flowranger = FlowRanger.AddReader(header.getHwaddr(), reader_settings.location_settings, direction_tags.Enqueue);
                        }
                        List<byte[]> records = ReceiveRecords(header);
                        if (records == null)
                            break;
                        Handle(header, records, worker, address, flowranger != null);
                    }
                    while (direction_tags.TryDequeue(out JSONDirectionTag direction_tag))
                        worker.storeTag(direction_tag);
                    Command command;
                    // Commands wait until a header is known, since getCommand looks them up by it;
                    // at most one command is dispatched per pass.
                    if (header != null && (command = worker.getCommand(header)) != null)
                        Dispatch(header, command, worker);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException || ex is ObjectDisposedException)
            {
                // Only these exceptions are logged as a lost connection. Any other still runs the
                // finally block and then leaves the thread unhandled.
                logger.Info("Reader connection from {0} lost: {1}", address, ex.Message);
            }
            finally
            {
                if (flowranger != null)
                    FlowRanger.RemoveReader(flowranger);
                worker.close();
                socket.Close();
                logger.Info("Reader connection from {0} closed", address);
            }
        }

        private byte[] Receive(int length)
        {
            byte[] data = new byte[length];
            int received = 0;
            // A TCP receive can return fewer bytes than asked, so this loops: asking for 8 bytes
            // may give 5, then 3.
            while (received < length)
            {
                int n = socket.Receive(data, received, length - received, SocketFlags.None);
                // Zero bytes means the peer closed the connection; callers treat null as the end.
                if (n == 0)
                    return null;
                received += n;
            }
            return data;
        }

        private List<byte[]> ReceiveRecords(TalvemexWireHeader header)
        {
            int count = 1;
            if (header.isMultiTag())
            {
                byte[] count_data = Receive(2);
                if (count_data == null)
                    return null;
                // With the multitag flag, a count of 3 and a packet size of S reads 2 + 3*S bytes
                // after the header.
                count = new DataUnpacker(count_data).readUint16();
            }
            // The size depends on protocol_version, so a PING changes the size of every later
            // record.
            int size = header.getPacketSize(protocol_version);
            List<byte[]> records = new List<byte[]>();
            for (int i = 0; i < count; i++)
            {
                byte[] record = Receive(size);
                if (record == null)
                    return null;
                records.Add(record);
            }
            return records;
        }

        private void Handle(TalvemexWireHeader header, List<byte[]> records, ZMQWorker worker, IPAddress address, bool flowranger)
        {
            switch (header.getTransmissionType())
            {
                case TalvemexWireHeader.TransmissionType.PING:
                    TalvemexWirePing ping = new TalvemexWirePing(records[0], 0);
                    // Records after this PING are read with the version it reports.
                    protocol_version = ping.getProtocolVersion();
                    worker.storeStatus(header, ping, address);
                    break;
                case TalvemexWireHeader.TransmissionType.DATA:
                    HandleData(header, records, worker, flowranger);
                    break;
                case TalvemexWireHeader.TransmissionType.REQUEST:
                    // A reader that asks for settings gets the stored settings for it, else the
                    // defaults, as an upload command.
                    SendToReader(COMMAND_UPLOAD_SETTINGS, worker.getSettings(header) ?? settings.DefaultSettings);
                    break;
                case TalvemexWireHeader.TransmissionType.INVENTORY_SETTINGS:
                    // Settings that arrive while no GET_SETTINGS command waits are dropped.
                    if (pending_get_settings != null)
                    {
                        // The JSON starts after the record's 2-byte data type and ends at its
                        // first zero byte.
                        using (var stream = new MemoryStream(Text(records[0], 2)))
                        {
                            var reader_settings = (InventorySettings)new DataContractJsonSerializer(typeof(InventorySettings)).ReadObject(stream);
                            pending_get_settings.setCommandResponse(header, 0, null, reader_settings, null);
                        }
                        pending_get_settings = null;
                    }
                    break;
                default:
                    logger.Warn("Transmission type {0} from {1} not handled", header.getTransmissionType(), header.HwaddrAsString);
                    break;
            }
        }

        private void HandleData(TalvemexWireHeader header, List<byte[]> records, ZMQWorker worker, bool flowranger)
        {
            // The first record's data type is taken for every record in the packet.
            int data_type = new DataUnpacker(records[0]).readUint16();
            switch (data_type)
            {
                case TalvemexWireHeader.DATA_TYPE_INVENTORY:
                    LinkedList<TalvemexWireTag> tags = new LinkedList<TalvemexWireTag>();
                    foreach (byte[] record in records)
                        tags.AddLast(new TalvemexWireTag(record, 0, record.Length));
                    worker.storeTagVector(header, tags);
                    // FlowRanger gets the tags only after the worker has stored them, and only for
                    // a reader registered with it.
                    if (flowranger)
                        FlowRanger.HandleTags(header.getHwaddr(), tags);
                    break;
                case TalvemexWireHeader.DATA_TYPE_END_DIAGS:
                    LinkedList<TalvemexWireDiags> diags = new LinkedList<TalvemexWireDiags>();
                    foreach (byte[] record in records)
                        diags.AddLast(new TalvemexWireDiags(record));
                    worker.storeDiagsVector(header, diags);
                    break;
                case TalvemexWireHeader.DATA_TYPE_BEGIN_DIAGS:
                    LinkedList<TalvemexWireBeginDiags> begin_diags = new LinkedList<TalvemexWireBeginDiags>();
                    foreach (byte[] record in records)
                        begin_diags.AddLast(new TalvemexWireBeginDiags(record));
                    worker.storeBeginDiagsVector(header, begin_diags);
                    break;
                case TalvemexWireHeader.DATA_TYPE_ASSET_EVENT:
                    foreach (byte[] record in records)
                        worker.storeAssetEvent(header, new TalvemexWireAsset(record));
                    break;
                case TalvemexWireHeader.DATA_TYPE_COMMAND_END:
                    worker.storeCommandEnd(header, new TalvemexWireCommandEnd(records[0], protocol_version));
                    break;
                case TalvemexWireHeader.DATA_TYPE_JSON:
                    string json = Encoding.UTF8.GetString(Text(records[0], 2));
                    // The message's type member names it; a JSON object without one is passed on
                    // as json.
                    worker.processJson(header, (string)JObject.Parse(json)["type"] ?? "json", json);
                    break;
                case TalvemexWireHeader.DATA_TYPE_TEXT:
                    logger.Info("{0}: {1}", header.HwaddrAsString, Encoding.UTF8.GetString(Text(records[0], 2)));
                    break;
                default:
                    logger.Warn("Data type {0} from {1} not handled", data_type, header.HwaddrAsString);
                    break;
            }
        }

        /// <summary>
        /// The bytes of a record from start up to its first zero byte.
        /// </summary>
        private static byte[] Text(byte[] record, int start)
        {
            // For a record of 2 type bytes followed by 'a', 'b', 0, start 2 finds the zero at 4
            // and returns 2 bytes. With no zero, the text runs to the record's end.
            int end = Array.IndexOf(record, (byte)0, start);
            if (end < 0)
                end = record.Length;
            byte[] text = new byte[end - start];
            Array.Copy(record, start, text, 0, text.Length);
            return text;
        }

        private void Dispatch(TalvemexWireHeader header, Command command, ZMQWorker worker)
        {
            int code = command.request.command;
            // Recorded on the worker before the command is sent, and only for commands that ask
            // for status updates.
            if (command.request.statusUpdates)
                worker.command_in_progress = command;
            switch (code)
            {
                case COMMAND_STATUS:
                    // Answered from the worker's current status without contacting the reader.
                    command.setCommandResponse(header, 0, null, null, worker.getCurrentStatus());
                    break;
                case COMMAND_GET_SETTINGS:
                    SendToReader(code, null);
                    // The response waits until the reader's INVENTORY_SETTINGS packet arrives,
                    // which Handle completes.
                    pending_get_settings = command;
                    break;
                case COMMAND_START:
                case COMMAND_UPLOAD_SETTINGS:
                    // Settings come from the command, else the worker's stored settings for this
                    // reader, else the defaults.
                    SendToReader(code, command.request.InventorySettings ?? worker.getSettings(header) ?? settings.DefaultSettings);
                    // Status 0 is set as soon as the packet is sent, not on any reply from the
                    // reader.
                    command.setCommandResponse(header, 0, null, null, null);
                    break;
                default:
                    SendToReader(code, null);
                    command.setCommandResponse(header, 0, null, null, null);
                    break;
            }
        }

        private void SendToReader(int command, InventorySettings inventory)
        {
            // Without settings the body stays empty and the header's length field is 0.
            byte[] body = new byte[0];
            if (inventory != null)
            {
                using (var stream = new MemoryStream())
                {
                    new DataContractJsonSerializer(typeof(InventorySettings)).WriteObject(stream, inventory);
                    body = stream.ToArray();
                }
            }
            // The reply header and the JSON go in one buffer: a 120-byte body gives
            // REPLY_HEADER_SIZE + 120 bytes, with length 120 in the header.
            byte[] packet = new byte[TalvemexWireReplyHeader.REPLY_HEADER_SIZE + body.Length];
            new TalvemexWireReplyHeader(0, command, body.Length).GetBytes().CopyTo(packet, 0);
            body.CopyTo(packet, TalvemexWireReplyHeader.REPLY_HEADER_SIZE);
            socket.Send(packet);
        }
    }
}
