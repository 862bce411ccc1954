/*
 * Turns received frames into messages in two steps. CreateRawMessage picks an empty message type
 * from the start byte and the command byte. DeserializeMessage then checks the frame, verifies the
 * XOR checksum when the type has one, and fills the message from the bytes between start and stop.
 * Format and checksum failures are reported to the ICommHandler and return false.
 */
using System;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
namespace Ralnotro.MatrixTCPIP
{
	public class MessageFactory
	{
		
		public static Message CreateRawMessage(byte[] buffer, int offset)
		{
			Message message = null;
			if (buffer[offset] == 2)
			{
				// The third byte, after start and command number, is the command ID; unlisted
				// values fall back to a plain DataMessage.
				switch (buffer[offset + 2] - 59)
				{
					case 11:
						message = new RejectMessage();
						break;

					case 22:
						message = new CtrlVersionResponse();
						break;

					case 21:
						message = new StatusMessage();
						break;

					case 12:
						message = new ErrorMessage();
						break;

					case 0:
						message = new GridBitsMessage();
						break;

					case 30:
						message = new DrawersStatusMessage();
						break;

					default:
						message = new DataMessage();
						break;
				}
			}
			else if (buffer[offset] == 6)
			{
				message = new ACKMessage();
			}
			// Null for any other start byte, which DeserializeMessage then rejects as a wrong
			// format.
			return message;
		}

		public static bool DeserializeMessage(Message message, byte[] buffer, int offset, int length, ICommHandler comm)
		{
			if ((message == null) || (length < 3) || (offset + length > buffer.Length) || (buffer[(offset + length) - 1] != 3))
			{
				comm.OnWrongFormat();
				return false;
			}	

			if (message.HasChecksum)
			{
				// A frame is start, payload, checksum and ETX. For a length of 8, the five payload
				// bytes from offset+1 are XORed and compared with the byte at offset+6.
				byte checksum = CalcChecksum(buffer, offset + 1, length - 3);
				if (checksum != buffer[(offset + length) - 2])
				{
					comm.OnWrongChecksum();
					return false;
				}
			}
			// The stream spans everything between start and ETX, including the checksum byte,
			// which Deserialize leaves unread.
			using (MemoryStream stream = new MemoryStream(buffer, offset + 1, length - 2, false))
			{
				using (BinaryReader reader = new BinaryReader(stream))
				{
					try
					{
						message.Deserialize(reader);
						return true;
					}
					catch (Exception ex)
					{
						Logger.Exception(ex);
						comm.OnWrongFormat();
					}
				}
			}
			return false;
		}

        public static byte CalcChecksum(byte[] buffer, int offset, int length)
        {
            byte checksum = 0;
            for (int i = offset; i <= ((offset + length) - 1); i++)
            {
                // XOR of all the bytes: 0x01 and 0x03 give 0x02, and a length of zero gives 0.
                checksum = (byte)(checksum ^ buffer[i]);
            }
            return checksum;
        }
    }
}
