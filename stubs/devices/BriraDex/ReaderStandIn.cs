// Stand-in for a TalveMex RFID reader (no device here): connects to the reader server's TCP
// listener and speaks the wire format that BriraDex's ConnectionThread and TalvemexWire* classes
// parse. It pings its status, and on a start command inventories its simulated tag population over
// the multiplexer steps of the settings it was sent, then reports the command end.
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using BriraDex;

namespace TalvemexReader
{
    public class ReaderStandIn
    {
        public const int PROTOCOL_VERSION = 7;
        const int PING_RECORD_SIZE = 83;
        const int COMMAND_END_RECORD_SIZE = 122;

        readonly string host;
        readonly int port;
        readonly long hwaddr;
        readonly string[] epcs;
        readonly int ping_interval_ms;

        TcpClient client;
        NetworkStream stream;
        InventorySettings settings = InventorySettings.GetDefaultSettingsToolChest();
        volatile bool stopped;

        long status;
        MultiPlexerState[] steps;
        int step;
        DateTime next_step;
        readonly DateTime started = DateTime.UtcNow;

        public ReaderStandIn(string host, int port, long hwaddr, string[] epcs, int ping_interval_ms = 1000)
        {
            this.host = host;
            this.port = port;
            this.hwaddr = hwaddr;
            this.epcs = epcs;
            this.ping_interval_ms = ping_interval_ms;
        }

        public void Stop()
        {
            stopped = true;
        }

        /// <summary>Runs until Stop; reconnects after a reboot command or a lost connection.</summary>
        public void Run()
        {
            while (!stopped)
            {
                try
                {
                    using (client = new TcpClient(host, port))
                    {
                        stream = client.GetStream();
                        Serve();
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is SocketException)
                {
                    Console.WriteLine("reader: " + ex.Message);
                }
                if (!stopped)
                    Thread.Sleep(1000);
            }
        }

        void Serve()
        {
            var next_ping = DateTime.UtcNow;
            while (!stopped)
            {
                if (client.Client.Poll(20000, SelectMode.SelectRead))
                {
                    if (!ReadCommand())
                        return;
                }
                if (steps != null && DateTime.UtcNow >= next_step)
                    InventoryStep();
                if (DateTime.UtcNow >= next_ping)
                {
                    SendPing();
                    next_ping = DateTime.UtcNow.AddMilliseconds(ping_interval_ms);
                }
            }
        }

        /// <summary>Reads one server packet: int32 return value, int32 command, int32 length, data.</summary>
        bool ReadCommand()
        {
            byte[] head = Read(TalvemexWireReplyHeader.REPLY_HEADER_SIZE);
            if (head == null)
                return false;
            var unpacker = new DataUnpacker(head);
            unpacker.readUint32();
            int command = (int)unpacker.readUint32();
            int length = (int)unpacker.readUint32();
            byte[] body = length > 0 ? Read(length) : new byte[0];
            if (body == null)
                return false;
            if (length > 0)
            {
                using (var ms = new MemoryStream(body))
                    settings = (InventorySettings)new DataContractJsonSerializer(typeof(InventorySettings)).ReadObject(ms);
            }
            Console.WriteLine("reader: command " + command);
            switch (command)
            {
                case 1:
                    StartInventory();
                    break;
                case 2:
                    if (steps != null)
                        EndInventory(1);
                    break;
                case 3:
                    return false;
                case 10:
                    using (var ms = new MemoryStream())
                    {
                        new DataContractJsonSerializer(typeof(InventorySettings)).WriteObject(ms, settings);
                        byte[] json = ms.ToArray();
                        var record = ByteBuffer.allocate(json.Length + 3).putShort(0).put(json, 0, json.Length).put(0);
                        Send(TalvemexWireHeader.TransmissionType.INVENTORY_SETTINGS, json.Length + 3, 1, record);
                    }
                    break;
            }
            return true;
        }

        byte[] Read(int length)
        {
            byte[] data = new byte[length];
            for (int got = 0; got < length;)
            {
                int n = stream.Read(data, got, length - got);
                if (n == 0)
                    return null;
                got += n;
            }
            return data;
        }

        void StartInventory()
        {
            steps = settings.multiplexer_states != null && settings.multiplexer_states.Length > 0
                ? settings.multiplexer_states
                : new[] { new MultiPlexerState { inventory_period = (int)settings.inventory_period, switch_state = (int)settings.switch_states } };
            step = 0;
            status = 1;
            SendPing();
            next_step = DateTime.UtcNow;
        }

        /// <summary>
        /// One multiplexer step: every tag answers once, with the step's switch state and an rssi that
        /// grows with the power level; the next step is due after this step's inventory period.
        /// </summary>
        void InventoryStep()
        {
            if (step >= steps.Length)
            {
                EndInventory(0);
                return;
            }
            var state = steps[step];
            if (epcs.Length > 0)
            {
                var records = ByteBuffer.allocate(epcs.Length * TalvemexWireHeader.WIRE_PACKET_SIZE);
                foreach (string epc in epcs)
                    PutTag(records, epc, state, step);
                Send(TalvemexWireHeader.TransmissionType.DATA, TalvemexWireHeader.WIRE_PACKET_SIZE, epcs.Length, records);
            }
            next_step = DateTime.UtcNow.AddMilliseconds(state.inventory_period);
            step++;
        }

        void EndInventory(long end_status)
        {
            var record = ByteBuffer.allocate(COMMAND_END_RECORD_SIZE);
            record.putShort(TalvemexWireHeader.DATA_TYPE_COMMAND_END);
            PutTime(record);
            record.putInt(MsCtr()).putInt((int)end_status).putInt(0).putInt(steps.Length);
            for (int block = 0; block < 3; block++)
                for (int i = 0; i < 8; i++)
                    record.putInt(i < steps.Length ? steps[i].switch_state : 0);
            Send(TalvemexWireHeader.TransmissionType.DATA, COMMAND_END_RECORD_SIZE, 1, record);
            steps = null;
            status = 0;
            SendPing();
        }

        void PutTag(ByteBuffer record, string epc, MultiPlexerState state, int index)
        {
            int start = record.position();
            record.putShort(TalvemexWireHeader.DATA_TYPE_INVENTORY);
            PutTime(record);
            record.putInt(MsCtr());
            short rssi = (short)(-800 + settings.power_level);
            record.putShort(rssi).putShort(rssi).putShort(rssi).putInt(0).putShort(0);
            record.put((byte)state.switch_state).put((byte)state.switch_state).put((byte)(index % 50)).put((byte)state.switch_state);
            byte[] epc_bytes = new byte[TalvemexWireTag.MAX_EPC_DATA_LEN];
            int epc_length = epc.Length / 2;
            for (int i = 0; i < epc_length; i++)
                epc_bytes[i] = Convert.ToByte(epc.Substring(2 * i, 2), 16);
            record.put((byte)epc_length).put(epc_bytes, 0, epc_bytes.Length);
            record.position(start + TalvemexWireTag.MULTIPLEXER_INDEX_OFFSET);
            record.put((byte)index);
        }

        void SendPing()
        {
            var record = ByteBuffer.allocate(PING_RECORD_SIZE);
            record.putShort(0);
            PutTime(record);
            record.putInt((int)status).putInt(PROTOCOL_VERSION).put(0);
            foreach (string version in new[] { "1.3.1", "R2000", "HW-B", "DB-1" })
            {
                byte[] text = new byte[TalvemexWirePing.VERSION_LEN];
                Encoding.ASCII.GetBytes(version).CopyTo(text, 0);
                record.put(text, 0, text.Length);
            }
            Send(TalvemexWireHeader.TransmissionType.PING, PING_RECORD_SIZE, 1, record);
        }

        int MsCtr()
        {
            return (int)(DateTime.UtcNow - started).TotalMilliseconds;
        }

        static void PutTime(ByteBuffer record)
        {
            long filetime = DateTime.UtcNow.ToFileTimeUtc();
            record.putInt((int)filetime).putInt((int)(filetime >> 32));
        }

        /// <summary>Header (size in flags bits 15 and up, multitag flag when count is given), then the records.</summary>
        void Send(TalvemexWireHeader.TransmissionType type, int record_size, int count, ByteBuffer records)
        {
            bool multi = type == TalvemexWireHeader.TransmissionType.DATA && count > 1;
            int length = TalvemexWireHeader.HEADER_SIZE + (multi ? 2 : 0) + record_size * count;
            var packet = ByteBuffer.allocate(length);
            packet.putInt((record_size << 15) | (multi ? 2 : 0)).putShort((short)type);
            packet.putInt((int)hwaddr).putInt((int)(hwaddr >> 32));
            if (multi)
                packet.putShort((short)count);
            byte[] data = new byte[record_size * count];
            records.position(0).get(data, 0, data.Length);
            packet.put(data, 0, data.Length);
            byte[] bytes = new byte[length];
            packet.position(0).get(bytes, 0, length);
            lock (this)
                stream.Write(bytes, 0, length);
        }
    }

    static class Program
    {
        /// <summary>TalvemexReader.exe [host] [port] [hwaddr] [epc ...]</summary>
        static void Main(string[] args)
        {
            string host = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1]) : 9998;
            long hwaddr = args.Length > 2 ? long.Parse(args[2]) : 0x0000A1B2C3D4E5F6;
            string[] epcs = args.Length > 3 ? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(args, 3)) : new[] { "300833B2DDD9014000000001", "300833B2DDD9014000000002", "300833B2DDD9014000000003" };
            Console.WriteLine("reader {0} -> {1}:{2}", hwaddr, host, port);
            new ReaderStandIn(host, port, hwaddr, epcs).Run();
        }
    }
}
