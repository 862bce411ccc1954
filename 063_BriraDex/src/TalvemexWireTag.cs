using System;
using System.Text;

namespace BriraDex
{
    /// <summary>
    /// One tag read record of an inventory packet (data type 0). Layout, little-endian: uint16 data
    /// type, timestamp as low then high uint32, uint32 ms counter, int16 rssi, nb rssi and wb rssi,
    /// uint32 analog control, int16 rx phase, uint8 switch state, rx switch state, channel,
    /// multiplexer state and EPC length, 32 EPC bytes, 16 phase bytes, reserved bytes up to 106,
    /// then the uint8 multiplexer index in records of WIRE_PACKET_SIZE (107) bytes. A 106-byte
    /// record has no multiplexer index (-1).
    /// </summary>
    public class TalvemexWireTag
    {
        public const int MAX_EPC_DATA_LEN = 32;
        public const int PHASE_LEN = 16;
        public const int MULTIPLEXER_INDEX_OFFSET = 106;

        private readonly long timestamp;
        private readonly short[] epc_data;
        private readonly int epc_length;

        public DateTime received_time { get; } = DateTime.UtcNow;

        public long getTimeStamp()
        {
            return timestamp;
        }

        public long getMsCtr { get; }
        public short getRssi { get; }
        public short getNbRssi { get; }
        public short getWbRssi { get; }
        public int getAnaCtrl { get; }
        public short getrxphase { get; }
        public short getSwitchState { get; }
        public short getRxSwitchState { get; }
        public short getchannel { get; }
        public short getMultiplexerState { get; }
        public short getMultiplexerIndex { get; } = -1;
        public short[] getPhase { get; }

        public virtual string getEPC
        {
            get { return TalveMexTools.ShortArrayToHexString(epc_data, 0, Math.Min(epc_length, MAX_EPC_DATA_LEN)); }
        }

        public TalvemexWireTag(byte[] data, int start_index, int record_size)
        {
            DataUnpacker unpacker = new DataUnpacker(data, start_index);
            unpacker.readUint16();
            long low_dword = unpacker.readUint32();
            long hi_dword = unpacker.readUint32();
            timestamp = Utils.wince_to_unix_timestamp(hi_dword, low_dword);
            getMsCtr = unpacker.readUint32();
            getRssi = (short)unpacker.readUint16();
            getNbRssi = (short)unpacker.readUint16();
            getWbRssi = (short)unpacker.readUint16();
            getAnaCtrl = (int)unpacker.readUint32();
            getrxphase = (short)unpacker.readUint16();
            getSwitchState = unpacker.readUint8();
            getRxSwitchState = unpacker.readUint8();
            getchannel = unpacker.readUint8();
            getMultiplexerState = unpacker.readUint8();
            epc_length = unpacker.readUint8();
            epc_data = unpacker.readShorts(MAX_EPC_DATA_LEN);
            getPhase = unpacker.readShorts(PHASE_LEN);
            if (record_size > MULTIPLEXER_INDEX_OFFSET)
                getMultiplexerIndex = new DataUnpacker(data, start_index + MULTIPLEXER_INDEX_OFFSET).readUint8();
        }
    }

    /// <summary>
    /// Ping record (transmission type PING). Layout, little-endian: uint16 data type, timestamp as
    /// low then high uint32, uint32 status (0 idle, 1 running), uint32 protocol version, uint8
    /// upgrade mode, then four 16-byte zero-padded ASCII fields: reader, radio, hardware and
    /// daughterboard version.
    /// </summary>
    public class TalvemexWirePing
    {
        public const int VERSION_LEN = 16;

        private readonly long timestamp;
        private readonly long status;
        private readonly int protocol_version;
        private readonly bool upgrade_mode;
        private readonly string reader_version;
        private readonly string radio_version;
        private readonly string hardware_version;
        private readonly string daughterboard_version;

        public long getTimeStamp() { return timestamp; }
        public long getStatus() { return status; }
        public int getProtocolVersion() { return protocol_version; }
        public bool getUpgradeMode() { return upgrade_mode; }
        public string getReaderVersion() { return reader_version; }
        public string getRadioVersion() { return radio_version; }
        public string getHardwareVersion() { return hardware_version; }
        public string getDaughterBoardVersion() { return daughterboard_version; }

        public TalvemexWirePing(byte[] data, int start_index)
        {
            DataUnpacker unpacker = new DataUnpacker(data, start_index);
            unpacker.readUint16();
            long low_dword = unpacker.readUint32();
            long hi_dword = unpacker.readUint32();
            timestamp = Utils.wince_to_unix_timestamp(hi_dword, low_dword);
            status = unpacker.readUint32();
            protocol_version = (int)unpacker.readUint32();
            upgrade_mode = unpacker.readUint8() != 0;
            reader_version = ReadText(unpacker);
            radio_version = ReadText(unpacker);
            hardware_version = ReadText(unpacker);
            daughterboard_version = ReadText(unpacker);
        }

        private static string ReadText(DataUnpacker unpacker)
        {
            return Encoding.ASCII.GetString(unpacker.readBytes(VERSION_LEN)).TrimEnd('\0');
        }
    }

    /// <summary>
    /// Header of every packet the server sends to a reader: int32 return value, int32 command
    /// (0 none, else the reader command code), int32 length of the data that follows.
    /// </summary>
    public class TalvemexWireReplyHeader
    {
        public const int REPLY_HEADER_SIZE = 12;

        private readonly int return_value;
        private readonly int command;
        protected int data_length;

        public TalvemexWireReplyHeader(int return_value, int command, int data_length)
        {
            this.return_value = return_value;
            this.command = command;
            this.data_length = data_length;
        }

        public int getDataLength()
        {
            return data_length;
        }

        public virtual byte[] GetBytes()
        {
            byte[] result = new byte[REPLY_HEADER_SIZE];
            ByteBuffer.allocate(REPLY_HEADER_SIZE).putInt(return_value).putInt(command).putInt(data_length)
                .position(0).get(result, 0, REPLY_HEADER_SIZE);
            return result;
        }
    }
}
