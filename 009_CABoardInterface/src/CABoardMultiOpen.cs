/*
 * Opens a set of relays together: a start frame, one three-byte frame per relay to build the
 * group, a group command, then per-relay lock frames held for lockBurst milliseconds before a
 * second group command.
 */
using System.Collections.Generic;

namespace CABoardInterface
{
	public class CABoardMultiOpen : CABoard16
	{
		#region Constructors

		public CABoardMultiOpen(string comPort, int baudRate) : base(comPort, baudRate) { }

		#endregion

		#region Public Methods

		public void OpenMultiple(List<int> relays, int lockBurst)
		{
			// Build list
			var buffer = GetBuffer(2);
			buffer[0] = 254;
			buffer[1] = 26;
			WriteToPort(buffer);

			foreach (var relay in relays)
			{
				buffer = GetBuffer(3);
				// Relays fall into banks of eight; relay 10 gives bank 1 and offset 2, so the
				// frame carries 110 and bank byte 2.
				var bank = relay / 8;
				var mod = relay % 8;
				buffer[1] = (byte)(100 + 8 + mod);
				buffer[2] = (byte)(bank + 1);
				WriteToPort(buffer);
			}

			// Open group
			buffer = GetBuffer(2);
			buffer[1] = 37;
			WriteToPort(buffer);

			// Lock open
			foreach (var relay in relays)
			{
				buffer = GetBuffer(3);
				var bank = relay / 8;
				var mod = relay % 8;
				buffer[1] = (byte)(100 + mod);
				buffer[2] = (byte)(bank + 1);
				WriteToPort(buffer);
			}
			System.Threading.Thread.Sleep(lockBurst);

			// End lock open
			buffer = GetBuffer(2);
			buffer[1] = 37;
			WriteToPort(buffer);
		}

		#endregion
	}
}
