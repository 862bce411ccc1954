/*
 * Decodes the 14-byte header at the front of a wire packet. The constructor reads a 32-bit flags
 * word, a 16-bit transmission type and 8 hardware-address bytes, in that order. The accessors then
 * derive flag bits, packet size and the address from those stored fields.
 */
using System;
using System.Linq;
using System.Text;

namespace BriraDex
{
	public class TalvemexWireHeader
	{
		public static readonly int HEADER_SIZE = 14;
		private static readonly int HWADDR_SIZE = 8;
		private static readonly int FLAGS_COMPRESSED = (1);
		private static readonly int FLAGS_MULTITAG = (2);
		private static readonly int FLAGS_MULTCOMP = (4);

		public readonly static int WIRE_PACKET_SIZE = 107;
		private readonly static int WIRE_PACKET_SIZE_V1 = 106;

		public int getPacketSize(int version)
		{
			// The packet size sits in the flags word above bit 14, so flags 0x00358000 shifted
			// right by 15 gives 107; a zero there falls back to 106.
			int size = (int)(flags >> 15);

			if(size == 0)
				size = TalvemexWireHeader.WIRE_PACKET_SIZE_V1;
			
			return size;
		}

		private readonly static Array packetTypeVals = Enum.GetValues(typeof(TransmissionType));
		public enum TransmissionType
		{
			DATA = 0, PING = 1, REQUEST = 2,
			MAC_REQUEST = 3, INVENTORY_SETTINGS = 4, FILE_UPGRADE = 5
		}
		
		public const int DATA_TYPE_INVENTORY = 0x00;
		public const int DATA_TYPE_END_DIAGS = 0x01;
		public const int DATA_TYPE_ASSET_EVENT = 0x02;
		public const int DATA_TYPE_BEGIN_DIAGS = 0x03;
		public const int DATA_TYPE_COMMAND_END = 0x04;
		public const int DATA_TYPE_JSON = 0x05;
		public const int DATA_TYPE_TEXT = 0x06;

		private long flags;
		private int transmission_type;
		private byte[] hwaddr;


		/// <summary>
		/// Bits 0, 1 and 2 of flags mark compressed, multi-tag and multi-component payloads.
		/// </summary>
		public bool isCompressed()
		{
			return (flags & FLAGS_COMPRESSED) > 0;
		}

		public bool isMultiTag()
		{
			return (flags & FLAGS_MULTITAG) > 0;
		}

		public bool isMultiCompTag()
		{
			return (flags & FLAGS_MULTCOMP) > 0;
		}

		public TransmissionType getTransmissionType()
		{
			// The stored number is turned into decimal text and parsed back into the enum.
			Enum.TryParse(transmission_type + "", false, out TransmissionType type);
			return type;
		}

		public long getHwaddr()
		{
			// Byte 0 is least significant, so the address is read little-endian: bytes 01 00 00 00
			// 00 00 00 00 yield 1.
			return (0xffL & hwaddr[0])
					| (0xffL & hwaddr[1] ) << 8
					| (0xffL & hwaddr[2] ) << 16
					| (0xffL & hwaddr[3]) << 24
					| (0xffL & hwaddr[4] ) << 32
					| (0xffL & hwaddr[5] ) << 40
					| (0xffL & hwaddr[6]) << 48
					| (0xffL & hwaddr[7]) << 56;
		}

		public virtual string HwaddrAsString
		{
			get
			{
				return TalveMexTools.ConvertReaderIDToMacAddress(getHwaddr()).ToLower();
			}
		}

		public virtual string flagsAsString
		{
			get
			{
				StringBuilder sb = new StringBuilder();

				// Only the low seven bits are reported as flags.
				int vflags = (int)(flags & 0x7F);
				int size = (int)(flags >> 15);

				sb.Append(string.Format("size={0}, flags={1}", size, vflags));

				return sb.ToString();
			}
		}

		public TalvemexWireHeader(byte [] data)
		{
			DataUnpacker unpacker = new DataUnpacker(data);
			// These reads take 4 + 2 + 8 bytes, which matches HEADER_SIZE.
			flags = unpacker.readUint32();
			transmission_type = unpacker.readUint16();
			hwaddr = unpacker.readBytes(HWADDR_SIZE);

			TalvemexLogger.logger.Info("HWAdd:{0}:{1}, {2} Trans Type:{3}", getHwaddr(), HwaddrAsString, flagsAsString, transmission_type);
		}
	}
}
