/*
 * Drives an eight-relay serial board with two-byte command frames whose second byte is the relay
 * number plus an action offset: 0 to close, 8 to open, 16 to query status. Writes are serialised
 * under the shared lock and followed by a fixed pause, and replies are taken from whatever the
 * port has buffered. In debug mode nothing is sent, and status reads as Off.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace CABoardInterface
{
	public class CABoard8 : CABoard16
	{
		#region Constructors

		public CABoard8(string comPort, int baudRate) : base(comPort, baudRate) { }

		#endregion

		#region Public Methods		

		public CABoard.RelayStatus GetRelayStatus(int relay)
		{
			var status = RelayStatus.Off;
			if (!_debugMode)
			{
				var buffer = GetBuffer(2);
				buffer[1] = (byte)(relay + 16);
				WriteToPort(buffer);
				// Byte 85 is skipped and the last remaining byte becomes the status; if no other
				// byte arrives, LastOrDefault yields 0.
				status = (RelayStatus)ReadFromPort().LastOrDefault(i => i != 85);
			}
			return status;
		}

		public override void OpenRelay(int relay)
		{
			if (!_debugMode)
			{
				var buffer = GetBuffer(2);
				// For relay 3 this sends 11, while CloseRelay sends 3 and a status query sends 19.
				buffer[1] = (byte)(relay + 8);
				OnLog(string.Format("Opening relay {0}", relay));
				WriteToPort(buffer);
			}
		}

		public override void CloseRelay(int relay)
		{
			if (!_debugMode)
			{
				var buffer = GetBuffer(2);
				buffer[1] = (byte)relay;
				OnLog(string.Format("Closing relay {0}", relay));
				WriteToPort(buffer);
			}
		}

		public override void OpenRelay(int relay, int duration)
		{
			base.OpenRelay(relay, duration);
		}

		#endregion

		#region Protected Methods		

		protected override void WriteToPort(byte[] buffer)
		{
			if (!_debugMode && _serial != null)
			{
				lock (_syncObject)
				{
					if (!_serial.IsOpen)
						_serial.Open();

					try
					{
						var logEntry = new StringBuilder("Writing to ALROREN Board: [");
						foreach (var bt in buffer)
						{
							logEntry.AppendFormat("{0},", bt);
						}
						logEntry.Remove(logEntry.Length - 1, 1);
						logEntry.Append("]");
						OnLog(logEntry.ToString());

						_serial.Write(buffer, 0, buffer.Length);
						Thread.Sleep(100);
					}
					catch
					{
						throw;
					}
				}
			}
		}

		public IEnumerable<int> ReadFromPort()
		{
			if (!_debugMode && _serial != null)
			{
				var serial = string.Empty;
				try
				{
					// A read error leaves the text empty, so no bytes are yielded.
					serial = _serial.ReadExisting();
				}
				catch { }

				byte[] bytes = Encoding.ASCII.GetBytes(serial);

				for (int i = 0; i < bytes.Length; i++)
				{
					var @byte = bytes[i];
					yield return @byte;
				}
			}
			else
			{
				yield return 85;
			}
		}

		#endregion
	}
}
