/*
 * Decodes a MAC error record. It skips a leading 16-bit field, reads seconds and then nanoseconds,
 * and converts them to a timestamp through Utils. It then reads the current and last 16-bit error
 * codes and three diagnostic integers.
 */
namespace BriraDex
{
	public class TalvemexWireMacError
	{
		private long timestamp;
		private int error_code;
		private int last_error_code;
		private int[] diags_code;

		public long getTimeStamp()
		{
			return timestamp;
		}

		public int getErrorCode()
		{
			return error_code;
		}

		public int getLastErrorCode()
		{
			return last_error_code;
		}

		public int[] getDiagsCode()
		{
			return diags_code;
		}

		public TalvemexWireMacError(byte[] data)
		{
			DataUnpacker unpacker = new DataUnpacker(data);
			unpacker.readUint16();

			long seconds = unpacker.readUint32();
			long nano_seconds = unpacker.readUint32();
			timestamp = Utils.wince_to_unix_timestamp(nano_seconds, seconds);

			error_code = unpacker.readUint16();
			last_error_code = unpacker.readUint16();

			diags_code = unpacker.readInts(3);
		}

		public TalvemexWireMacError(byte[] data, int start_index)
		{
			// This uses the same layout as the other constructor but starts decoding at
			// start_index, so a record inside a larger buffer can be read.
			DataUnpacker unpacker = new DataUnpacker(data, start_index);
			unpacker.readUint16();

			long seconds = unpacker.readUint32();
			long nano_seconds = unpacker.readUint32();
			timestamp = Utils.wince_to_unix_timestamp(nano_seconds, seconds);

			error_code = unpacker.readUint16();
			last_error_code = unpacker.readUint16();

			diags_code = unpacker.readInts(3);
		}
	}
}
