/*
 * Keeps a TCP connection to the ATR host, reads text commands from it on a background thread, and
 * writes XML-like report blocks back. The constructor tries to connect, and a timer retries every
 * two seconds whenever connecting or sending fails. A successful connect queues the listening loop
 * and starts the handshake timer and, when configured, the domestic refresh timer. Listen splits
 * the received text into commands that drive the RFID machines from MachineManager. Scan,
 * end-of-issue, tag-added and door-switch events feed ReportToATR, which formats the matching
 * transaction blocks and sends them through SendString. Initialize must be called separately to
 * hook those events and start the recall timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

namespace ACAB
{
	public class ATRSocket
	{
		/// <summary>
		/// Holds a "(" command whose closing ")" has not arrived yet; Listen puts it in front of
		/// the next read and then empties it.
		/// </summary>
		private readonly StringBuilder _rfidCommandHolder = new StringBuilder();

		/// <summary>
		/// Retry timer for connecting. It is armed at a 2000 ms period after any failed connect or
		/// close, and disarmed once AtrInitCallBack connects.
		/// </summary>
		private System.Threading.Timer _atrConnectTimer;
		/// <summary>
		/// Fires ReportToATR(RFIDHandShake) at HandshakeInterval seconds. It is stopped when a
		/// report finds the socket unreachable.
		/// </summary>
		private System.Threading.Timer _atrHandshakeTimer;
		/// <summary>
		/// Cleared by UNLOCK before issues begin and set by any door switch change. m_Scan and
		/// m_EndIssue use it to decide between a real transaction and RFIDNoTransaction.
		/// </summary>
		private bool doorOpenedDuringIssue;
		private bool _assignMode;

		/// <summary>
		/// Inactivity limit in seconds used by BuildRescanPacket. A RESCAN command overwrites it,
		/// and it starts at 10.
		/// </summary>
		private int _rescanThreshold = 10;

		/// <summary>
		/// Serializes connect, read and send on _tcpClient across the listener thread, timer
		/// callbacks and event handlers.
		/// </summary>
		private object _socketLock = new object();

		private System.Threading.Timer _domesticTimer;
		private System.Net.Sockets.TcpClient _tcpClient;
		/// <summary>
		/// Loop flag for the listener. A failed report, a failed connect or Dispose clears it, and
		/// a successful connect sets it again.
		/// </summary>
		private bool _continueListening = true;
		private System.Threading.Timer _whoopsTimer;
		private readonly List<RFIDTagInfo> _whoopsTags = new List<RFIDTagInfo>();

		/// <summary>
		/// These three fields hold the last values reported in an RFIDDoorClosed block. m_Scan only
		/// reports again when one of them changes.
		/// </summary>
		private int _timeRemaining;
		private int _tagsUnseen;
		private int _tagsAdded;
		/// <summary>
		/// Incremented before every TransCounter tag written, so each block carries the next number
		/// in one running sequence.
		/// </summary>
		private int _transCounter;
		/// <summary>
		/// Issue list from the last m_EndIssue that had entries. The DoorClosedCompileTags methods
		/// read it when building the RFIDStart report.
		/// </summary>
		private IList<PassiveIssueObject> _issues;
		/// <summary>
		/// Held by the running listener so that a second queued listener exits at once instead of
		/// reading concurrently.
		/// </summary>
		private readonly object _syncObject = new object();

		/// <summary>
		/// Recalled tags gathered by m_TagAdded. WhoopsCallback reports and clears them under
		/// _whoopsListLock.
		/// </summary>
		private readonly List<RFIDTagInfo> _whoopsList = new List<RFIDTagInfo>();
		private readonly object _whoopsListLock = new object();

		public ATRSocket()
		{
			// Both timers are created unstarted; a single-argument Timer does not fire until
			// Change arms it.
			_atrConnectTimer = new Timer(AtrInitCallBack);
			_atrHandshakeTimer = new Timer(AtrHandshakeCallBack);

			// On a failed first connect, the constructor only arms the retry timer;
			// AtrInitCallBack later sends the init report and starts the other timers.
			if (!ConnectATRSocket())
			{
				_atrConnectTimer.Change(2000, 2000);
				return;
			}
			ReportToATR(ATRReportType.RFIDInit);
			StartHandshakeTimer();
			StartDomesticTimers();
		}

		void ATRSocket_DoorSwitch(SwitchState obj)
		{
			// Sends both a cabinet report and a door report for the same switch change, in that
			// order.
			if (obj == SwitchState.Open)
			{
				ReportToATR(ATRReportType.RFIDCabinetOpen);
				ReportToATR(ATRReportType.RFIDDoorOpened);
			}
			else
			{
				ReportToATR(ATRReportType.RFIDCabinetClosed);
				ReportToATR(ATRReportType.RFIDDoorClosed);
			}
		}

		private IEnumerable<RFIDTagInfo> GetTags()
		{
			// Flattens the current tags of every RFID machine into one sequence. It is lazy, so
			// each enumeration asks the machines again.
			return from o in MachineManager.GlobalManager.GetRfidMachines() from t in o.GetCurrentTags() select t;
		}

		private void Listen()
		{
			// Waits by polling every 10 ms until bytes arrive or listening is switched off.
			// Dispose or a failed report ends the wait.
			if (_tcpClient == null || !_tcpClient.Connected)
				return;

			var cmd = String.Empty;
			while (_continueListening && _tcpClient.Available <= 0)
			{
				Thread.Sleep(10);
			}
			if (!_continueListening)
				return;
			lock (_socketLock)
			{
				// The stream is built with ownsSocket false, so closing it leaves the socket open
				// for later reads and sends.
				using (NetworkStream streamCons = new NetworkStream(_tcpClient.Client, false))
				{
					// Reads the number of bytes available at this moment; anything arriving later
					// is picked up by the next Listen call.
					int dataLength = _tcpClient.Available;
					byte[] chars = new byte[dataLength];
					try
					{
						if (streamCons.DataAvailable)
						{
							streamCons.Read(chars, 0, dataLength);
							if (chars.Length > 0)
							{
								cmd = Encoding.ASCII.GetString(chars.ToArray());
							}
						}
						else
						{
							return;
						}
					}
					catch (TimeoutException ex)
					{
						// Read errors are logged with their whole inner-exception chain and end
						// this call. The outer loop in ContinuousListening then calls Listen
						// again.
						return;
					}
					catch (Exception ex)
					{
						for (Exception e = ex; e != null; e = e.InnerException)
						{
							MachineManager.OnLogEvent(this, "ATR Socket error : {0}\r\n{1}", e.Message,
								e.StackTrace);
						}
						return;
					}
					finally { streamCons.Close(); }
				}
			}
			if (_rfidCommandHolder.Length > 0)
			{
				//See if any leftovers in the Command holder:
				MachineManager.OnDebugLogEvent(this, String.Format("Command holder: {0}", _rfidCommandHolder));
				// A held partial command is put before the new text, so "(AB" then "C)" is parsed
				// as "(ABC)".
				cmd = _rfidCommandHolder + cmd;
				_rfidCommandHolder.Remove(0, _rfidCommandHolder.Length);
			}
			// Caps the parse loop at 2000 commands per read. An unknown prefix sets it to 0, which
			// stops parsing and logs the leftover text.
			var failsafe = 2000;
			// Upper-casing makes command matching case-insensitive and also upper-cases any tag
			// numbers carried in the text.
			cmd = cmd.ToUpper();
			MachineManager.OnLogEvent(this, "Command: " + cmd);

			while (cmd.Length > 0 && failsafe > 0)
			{
				string curCommand = "";
				failsafe--;
				// Marks every current tag as not reported, which is the Reply value a later
				// inventory sends for each tag.
				if (cmd.StartsWith("FLUSH"))
				{
					curCommand = "FLUSH";

					// set all tags to not reported
					foreach (RFIDTagInfo tag in GetTags())
					{
						tag.Reply = (int)ReplyState.NotReported;
					}
				}
				else if (cmd.StartsWith("DTAG"))
				{
					// A DTAG command is "DTAG" plus a 24-character tag number, 28 characters in
					// all. Characters 4 to 27 are passed to every machine's domestic list.
					if (cmd.Length >= 28)
					{
						curCommand = cmd.Substring(0, 28);
						MachineManager.OnLogEvent(this, curCommand);

						foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
						{
							machine.AddToDomestic(curCommand.Substring(4, 24));
						}
					}
				}
				else if (cmd.StartsWith("INVENTORYFIRST"))
				{
					curCommand = "INVENTORYFIRST";

					var str = "FIRST INVENTORY";
					MachineManager.OnLogEvent(this, str);
					ReportToATR(ATRReportType.RFIDTakeInv);
				}
				else if (cmd.StartsWith("INVENTORY"))
				{
					curCommand = "INVENTORY";

					MachineManager.OnLogEvent(this, curCommand);
					ReportToATR(ATRReportType.RFIDTakeInv);
				}
				else if (cmd.StartsWith("RESCAN["))
				{
					curCommand = "RESCAN";
					MachineManager.OnLogEvent(this, curCommand);

					// For RESCAN, the whole remainder becomes curCommand, so the removal at the
					// end of the loop empties cmd and no command after it in the same read is
					// parsed.
					string working = cmd.Remove(0, curCommand.Length);
					cmd = working;
					curCommand = working;
					if (working.Length >= 6)
					{
						// The four characters after the bracket are the threshold in seconds:
						// "RESCAN[0030]" leaves "[0030]", and Substring(1, 4) gives 30.
						_rescanThreshold = Int32.Parse(working.Substring(1, 4));
						ReportToATR(ATRReportType.Rescan);
					}
				}
				else if (cmd.StartsWith("UNLOCK["))
				{
					curCommand = "UNLOCK";
					MachineManager.OnLogEvent(this, curCommand);

					string working = cmd.Remove(0, curCommand.Length);
					cmd = working;
					curCommand = working;
					if (working.Length >= 5)
					{
						// The three characters after the bracket are seconds, stored as
						// milliseconds: "UNLOCK[015]" leaves "[015]", giving 15 * 1000 = 15000.
						int doorTime = Int32.Parse(working.Substring(1, 3)) * 1000;
						AccuDrawerCAHardware.Properties.Settings.Default.DoorTime = doorTime;
						var s1 = String.Format("NEUTRALIZE LOCK FOR {0}", doorTime);
						MachineManager.OnLogEvent(this, s1);

						// clear existing domestic tags
						if (Properties.Settings.Default.RefreshDomesticOnUnlock)
						{
							foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
							{
								machine.FlushDomestic();
							}
							ReportToATR(ATRReportType.RFIDDomestic);
						}

						// The host's session stands for the default employee (the one ATR books a user it
						// cannot identify to), so a door shut during the issue unlocks it again.
						ValviVik.ATR.Data.Employee.CurrentEmployee = ValviVik.ATR.BOL.ATRLiteManager.DefaultEmployee;

						// ATR Socket: start listening for an issue to start before neutralizing lock:
						foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
						{
							doorOpenedDuringIssue = false;
							machine.EndIssue += m_EndIssue;
							machine.Scan += m_Scan;
							machine.BeginIssue();
						}
					}
					else
					{
						cmd = "";
					}
				}
				else if (cmd.StartsWith("STOPREADING["))
				{
					curCommand = "STOPREADING";
					MachineManager.OnLogEvent(this, curCommand);

					cmd = cmd.Remove(0, curCommand.Length);

					foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
					{
						machine.TagReader.StopHarvesting();
					}

					if (cmd.Length >= 5)
					{
						curCommand = cmd.Substring(0, 5);
					}
					else
					{
						cmd = "";
					}
				}
				else if (cmd.StartsWith("STOPREADING"))
				{
					curCommand = "STOPREADING";
					MachineManager.OnLogEvent(this, curCommand);

					foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
					{
						machine.TagReader.StopHarvesting();
					}
				}
				else if (cmd.StartsWith("STARTREADING"))
				{
					curCommand = "STARTREADING";
					MachineManager.OnLogEvent(this, curCommand);

					foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
					{
						machine.TagReader.StartHarvesting();
					}
				}
				else if (cmd.StartsWith("ASSIGNMODEON"))
				{
					curCommand = "ASSIGNMODEON";
					MachineManager.OnLogEvent(this, curCommand);
					AssignMode = true;
				}
				else if (cmd.StartsWith("ASSIGNMODEOFF"))
				{
					curCommand = "ASSIGNMODEOFF";
					MachineManager.OnLogEvent(this, curCommand);
					AssignMode = false;
				}
				else if (cmd.StartsWith("DETECTMODEON"))
				{
					curCommand = "DETECTMODEON";
					MachineManager.OnLogEvent(this, curCommand);
				}
				else if (cmd.StartsWith("DETECTMODEOFF"))
				{
					curCommand = "DETECTMODEOFF";
					MachineManager.OnLogEvent(this, curCommand);
				}
				else if (cmd.StartsWith("("))
				{
					int last = cmd.IndexOf(")");
					if (last != -1)
					{
						curCommand = cmd.Substring(0, last + 1);
						MachineManager.OnLogEvent(this, curCommand);
					}
					else
					{
						curCommand = String.Format("COMMAND NOT TERMINATED PROPERLY {0}", cmd);
						MachineManager.OnLogEvent(this, curCommand);
						_rfidCommandHolder.Append(cmd);
						cmd = "";
					}
				}
				else
				{
					failsafe = 0;
				}

				// Each branch sets curCommand to the exact text it consumed, so this removal moves
				// cmd to the next command.
				cmd = cmd.Remove(0, curCommand.Length);
			}
			if (failsafe == 0)
			{
				MachineManager.OnLogEvent(this, String.Format("FAILSAFE CONDITION {0}", cmd));
			}
		}

		private string BuildRescanPacket(out int numberOfTags)
		{
			// Any current tag inactive for longer than _rescanThreshold seconds at this moment
			// counts as removed.
			TimeSpan threshold = TimeSpan.FromSeconds(_rescanThreshold);
			DateTime now = DateTime.Now;
			// The query is copied into a List first, so the removal loop below does not run while
			// the machines' current tags are still being enumerated.
			var removeFromCurrent = new List<string>((from m in MachineManager.GlobalManager.GetRfidMachines()
													  from t in m.GetCurrentTags()
													  select new { m, t }
															).Where(e => e.t.IsInactive(threshold, now)).Select(e => e.t.TagNumber));
			// Each chosen tag number is removed from every machine, not only the one that reported
			// it.
			foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
			{
				foreach (string tag in removeFromCurrent)
				{
					machine.RemoveFromCurrentTags(tag);
				}
			}
			numberOfTags = removeFromCurrent.Count;
			string returnString;
			var hasValue = false;
			returnString = String.Empty;
			// Tag numbers are joined with "|" inside <tags>…</tags>. With no inactive tags the
			// result is "<tags></tags>" plus CRLF, and the count is 0.
			returnString = "<tags>";
			foreach (var removal in removeFromCurrent)
			{
				if (hasValue)
					returnString += "|";
				returnString += removal;
				hasValue = true;
			}
			returnString += "</tags>\r\n";
			return returnString;
		}

		/// <summary>
		/// Forwards a new value to every RFID machine, and only when it differs from the stored
		/// one.
		/// </summary>
		public bool AssignMode
		{
			get { return _assignMode; }
			set
			{
				if (_assignMode != value)
				{
					_assignMode = value;
					foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
					{
						machine.AssignMode = value;
					}
				}
			}
		}

		private void ReportToATR(ATRReportType level)
		{
			// Each report first connects or checks the connection. When the socket is down, it
			// stops listening and the handshake, and it arms the two-second reconnect timer
			// instead.
			if (ConnectATRSocket())
			{
				MachineManager.OnLogEvent(this, "I'm reporting to ATR: " + level.ToString());
				var message = new StringBuilder();
				var typeStr = level.ToString();
				MachineManager.OnLogEvent(this, string.Format("To ATR {0}", typeStr));
				// Every message starts with a transaction-type line. Rescan and the Start and
				// StartOut/StartIn kinds open as StartTransaction, and unlisted kinds fall to
				// EndTransaction.
				typeStr = "<transaction-type>{0}</transaction-type>\r\n";
				switch (level)
				{
					case ATRReportType.RFIDInit:
						typeStr = String.Format(typeStr, "ACABInit");
						break;
					case ATRReportType.RFIDJump:
						typeStr = String.Format(typeStr, "ACABJump");
						break;
					case ATRReportType.RFIDTakeInv:
						typeStr = String.Format(typeStr, "ACABInventory");
						break;
					case ATRReportType.RFIDRecall:
						typeStr = String.Format(typeStr, "ACABRecall");
						break;
					case ATRReportType.RFIDHandShake:
						typeStr = String.Format(typeStr, "ACABHandShake");
						break;
					case ATRReportType.RFIDDomestic:
						typeStr = String.Format(typeStr, "ACABDomestic");
						break;
					case ATRReportType.RFIDCabinetOpen:
						typeStr = String.Format(typeStr, "ACABCabinetOpen");
						break;
					case ATRReportType.RFIDCabinetClosed:
						typeStr = String.Format(typeStr, "ACABCabinetClosed");
						break;
					case ATRReportType.RFIDDoorOpened:
						typeStr = String.Format(typeStr, "ACABDoorOpened");
						break;
					case ATRReportType.RFIDDoorClosed:
						typeStr = String.Format(typeStr, "ACABDoorClosed");
						break;
					case ATRReportType.RFIDEndReportDialog:
						typeStr = String.Format(typeStr, "ACABEndDialog");
						break;
					case ATRReportType.RFIDNoTransaction:
						typeStr = String.Format(typeStr, "ACABNoTransaction");
						break;
					case ATRReportType.RFIDStart:
					case ATRReportType.RFIDStartOut:
					case ATRReportType.RFIDStartIn:
					case ATRReportType.Rescan:
						typeStr = String.Format(typeStr, "StartTransaction");
						break;
					case ATRReportType.RFIDEndOut:
					case ATRReportType.RFIDEndIn:
						typeStr = String.Format(typeStr, "EndTransaction");
						break;
					case ATRReportType.RFIDMiddle:
						typeStr = String.Format(typeStr, "AddTransaction");
						break;
					default:
						typeStr = String.Format(typeStr, "EndTransaction");
						break;
				}
				message = message.Append(typeStr);
				// Month, day and hour without leading zeros and a 24-hour clock. This one
				// timestamp is shared by every block of the message.
				var dateStr = String.Format("{0:M/d/yyyy H:mm:ss}", DateTime.Now);
				if (level == ATRReportType.RFIDTakeInv)
				{
					int numberOfTags;
					// An inventory lists every current tag as "number,reply". With no tags the
					// list is empty but the count line still follows.
					var currentList = CompileAllTags(out numberOfTags);
					message = message.Append(currentList);
					message = message.AppendFormat("<trans-tag-count>{0}</trans-tag-count>\r\n", numberOfTags);
					message = message.AppendFormat("<trans-datetime>{0}</trans-datetime>\r\n", dateStr);
					message = message.AppendFormat("<location>{0}</location>\r\n", string.Empty);
				}
				else if (level == ATRReportType.Rescan)
				{
					// A rescan goes out as two blocks in one send: an Out block with the removed
					// tags, then an EndTransaction block. The builder is then reset so the common
					// send at the end is skipped, which advances _transCounter by two.
					message.AppendFormat("<acab>1</acab>\r\n");

					message = message.AppendFormat("<b>{0}</b>\r\n", dateStr);
					message.AppendFormat("<trans-direction>{0}</trans-direction>\r\n", "Out");

					int numberOfTags;
					var curString = BuildRescanPacket(out numberOfTags);

					message = message.AppendFormat("<trans-tag-count>{0}</trans-tag-count>\r\n", numberOfTags);
					message = message.Append(curString);
					message = message.AppendFormat("<trans-datetime>{0}</trans-datetime>\r\n", dateStr);
					message = message.AppendFormat("<location>{0}</location>\r\n", string.Empty);

					_transCounter++;
					message = message.AppendFormat("<TransCounter>{0}</TransCounter>\r\n", _transCounter);
					message = message.AppendFormat("<transaction-type>{0}</transaction-type>\r\n", "EndTransaction");

					message.AppendFormat("<acab>1</acab>\r\n");

					message.AppendFormat("<a>{0}</a>\r\n", dateStr);
					message.AppendFormat("<trans-direction>{0}</trans-direction>\r\n", "Out");

					message = message.AppendFormat("<trans-datetime>{0}</trans-datetime>\r\n", dateStr);

					message = message.AppendFormat("<location>{0}</location>\r\n", string.Empty);

					_transCounter++;
					message = message.AppendFormat("<TransCounter>{0}</TransCounter>\r\n", _transCounter);

					var tempTime = message.ToString();
					SendString(tempTime);
					message = new StringBuilder();
				}
				else if (level == ATRReportType.RFIDJump)
				{

				}
				else if (level == ATRReportType.RFIDRecall)
				{
					// The recall list is joined with "|" without a <tags> wrapper. The caller
					// holds _whoopsListLock, so the list and its count cannot change between these
					// two lines.
					var curString = WhoopsCompileTags();

					message = message.AppendFormat("<tagsrecalled>{0}</tagsrecalled>\r\n", curString);
					message = message.AppendFormat("<trans-tag-count>{0}</trans-tag-count>\r\n", _whoopsList.Count);
					message = message.AppendFormat("<trans-datetime>{0}</trans-datetime>\r\n", dateStr);
					message = message.AppendFormat("<location>{0}</location>\r\n", string.Empty);
				}
				else if (level == ATRReportType.RFIDDoorClosed)
				{
					message = message.AppendFormat("<trans-direction>{0}</trans-direction>\r\n", "NONE");
					// A negative remaining time is reported as 0. The three counts come from the
					// last m_Scan that reported.
					if (_timeRemaining < 0)
						_timeRemaining = 0;
					message = message.AppendFormat("<threshold>{0}</threshold>\r\n", _timeRemaining);
					message = message.AppendFormat("<tagsunseen>{0}</tagsunseen>\r\n", _tagsUnseen);
					message = message.AppendFormat("<tagsadded>{0}</tagsadded>\r\n", _tagsAdded);
				}
				else if (level == ATRReportType.RFIDStart)
				{
					// An issue result goes out as four blocks in one send: In with the added tags,
					// its end, Out with the unseen tags, and its end. The builder is then reset,
					// so _transCounter advances by four and the common send is skipped.
					int myTagsUnseen = 0, myTagsAdded = 0;
					//START IN
					var curString = DoorClosedCompileTagsAdded(out myTagsAdded);
					message.AppendFormat("<acab>1</acab>\r\n");
					message.AppendFormat("<a>{0}</a>\r\n", dateStr);
					message.AppendFormat("<trans-direction>{0}</trans-direction>\r\n", "In");
					message = message.AppendFormat("<trans-tag-count>{0}</trans-tag-count>\r\n", myTagsAdded);
					message = message.Append(curString);
					message = message.AppendFormat("<trans-datetime>{0}</trans-datetime>\r\n", dateStr);
					message = message.AppendFormat("<location>{0}</location>\r\n", string.Empty);
					_transCounter++;
					message = message.AppendFormat("<TransCounter>{0}</TransCounter>\r\n", _transCounter);
					message = message.AppendFormat("<transaction-type>{0}</transaction-type>\r\n", "EndTransaction");

					//END IN, START OUT
					message.AppendFormat("<acab>1</acab>\r\n");
					message.AppendFormat("<b>{0}</b>\r\n", dateStr);
					message.AppendFormat("<trans-direction>{0}</trans-direction>\r\n", "In");

					message = message.AppendFormat("<trans-datetime>{0}</trans-datetime>\r\n", dateStr);
					message = message.AppendFormat("<location>{0}</location>\r\n", string.Empty);
					_transCounter++;
					message = message.AppendFormat("<TransCounter>{0}</TransCounter>\r\n", _transCounter);
					message = message.AppendFormat("<transaction-type>{0}</transaction-type>\r\n", "StartTransaction");

					//END OUT
					message.AppendFormat("<acab>1</acab>\r\n");
					message = message.AppendFormat("<b>{0}</b>\r\n", dateStr);
					message.AppendFormat("<trans-direction>{0}</trans-direction>\r\n", "Out");
					curString = DoorClosedCompileTagsUnseen(out myTagsUnseen);
					message = message.AppendFormat("<trans-tag-count>{0}</trans-tag-count>\r\n", myTagsUnseen);
					message = message.Append(curString);
					message = message.AppendFormat("<trans-datetime>{0}</trans-datetime>\r\n", dateStr);
					message = message.AppendFormat("<location>{0}</location>\r\n", string.Empty);
					_transCounter++;
					message = message.AppendFormat("<TransCounter>{0}</TransCounter>\r\n", _transCounter);
					message = message.AppendFormat("<transaction-type>{0}</transaction-type>\r\n", "EndTransaction");
					message.AppendFormat("<acab>1</acab>\r\n");
					message.AppendFormat("<a>{0}</a>\r\n", dateStr);
					message.AppendFormat("<trans-direction>{0}</trans-direction>\r\n", "Out");
					message = message.AppendFormat("<trans-datetime>{0}</trans-datetime>\r\n", dateStr);
					message = message.AppendFormat("<location>{0}</location>\r\n", string.Empty);
					_transCounter++;
					message = message.AppendFormat("<TransCounter>{0}</TransCounter>\r\n", _transCounter);

					var tempTime = message.ToString();
					SendString(tempTime);
					message = new StringBuilder();
				}
				else if (level == ATRReportType.RFIDStartOut ||
						 level == ATRReportType.RFIDStartIn ||
						 level == ATRReportType.RFIDEndOut ||
						 level == ATRReportType.RFIDEndIn)
				{
					dateStr = String.Format("{0:M/d/yyyy H:mm:ss}", DateTime.Now);
					message.AppendFormat("<acab>1</acab>\r\n");
					// StartOut and EndIn carry a <b> timestamp while EndOut and StartIn carry <a>.
					// Only the two Start kinds include a tag list.
					if (level == ATRReportType.RFIDStartOut || level == ATRReportType.RFIDEndIn)
					{
						message = message.AppendFormat("<b>{0}</b>\r\n", dateStr);
					}
					else if (level == ATRReportType.RFIDEndOut || level == ATRReportType.RFIDStartIn)
					{
						message.AppendFormat("<a>{0}</a>\r\n", dateStr);
					}
					if (level == ATRReportType.RFIDStartIn || level == ATRReportType.RFIDEndIn)
					{
						message = message.AppendFormat("<trans-direction>{0}</trans-direction>\r\n", "In");
					}
					if (level == ATRReportType.RFIDStartOut || level == ATRReportType.RFIDEndOut)
					{
						message = message.AppendFormat("<trans-direction>{0}</trans-direction>\r\n", "Out");
					}
					var tags = 0;
					var tags2 = 0;

					if (level == ATRReportType.RFIDStartOut)
					{
						var curString = DoorClosedCompileTagsUnseen(out tags);
						message = message.AppendFormat("<trans-tag-count>{0}</trans-tag-count>\r\n", tags);
						message = message.Append(curString);
					}
					else if (level == ATRReportType.RFIDStartIn)
					{
						var curString = DoorClosedCompileTagsAdded(out tags2);
						message = message.AppendFormat("<trans-tag-count>{0}</trans-tag-count>\r\n", tags2);
						message = message.Append(curString);
					}
					message = message.AppendFormat("<trans-datetime>{0}</trans-datetime>\r\n", dateStr);
					message = message.AppendFormat("<location>{0}</location>\r\n", string.Empty);
				}

				// Any message still in the builder gets the next counter value and is sent. Rescan
				// and RFIDStart have already sent theirs and left it empty.
				if (message.Length > 0)
				{
					_transCounter++;
					message = message.AppendFormat("<TransCounter>{0}</TransCounter>\r\n", _transCounter);
					var tempTime = message.ToString();
					SendString(tempTime);
				}
			}
			else
			{
				MachineManager.OnLogEvent(this, "ATR Failed to Connect\r\n");

				_continueListening = false;
				StopHandshakeTimer();
				_atrConnectTimer.Change(2000, 2000);
			}
		}

		private void StopHandshakeTimer()
		{
			// A due time and period of -1 stop the timer without disposing it, so
			// StartHandshakeTimer can arm it again.
			_atrHandshakeTimer.Change(-1, -1);
		}

		private void AtrHandshakeCallBack(object state)
		{
			var allOk = true;
			// The handshake is skipped while any machine's reader reports not OK, so the host sees
			// no handshake until every reader is working.
			foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
			{
				if (!machine.TagReader.ReaderOk)
				{
					allOk = false;
					break;
				}
			}
			if (allOk)
			{
				ReportToATR(ATRReportType.RFIDHandShake);
			}
			else
			{
				var handshakeError = "Tag Reader not currently functioning properly...skipping handshake with ATR";
				MachineManager.OnLogEvent(this, handshakeError);
			}
		}

		private void AtrInitCallBack(object state)
		{
			if (ConnectATRSocket())
			{
				// The retry timer is stopped before the init report, so it does not fire again
				// while this connection is live.
				_atrConnectTimer.Change(-1, -1);
				ReportToATR(ATRReportType.RFIDInit);
				StartHandshakeTimer();
				StartDomesticTimers();
			}
		}

		private void StartDomesticTimers()
		{
			// The domestic refresh runs only when ForeignReads, ForeignSeconds and
			// RefreshDomesticCensus are all positive.
			if (AccuDrawerCAHardware.Properties.Settings.Default.ForeignReads > 0 &&
				AccuDrawerCAHardware.Properties.Settings.Default.ForeignSeconds > 0 &&
				Properties.Settings.Default.RefreshDomesticCensus > 0)
			{
				// With a due time of 0, the first flush and RFIDDomestic report happen at once;
				// later ones follow every RefreshDomesticCensus milliseconds.
				_domesticTimer = new Timer(
					o =>
					{
						foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
						{
							machine.FlushDomestic();
						}
						ReportToATR(ATRReportType.RFIDDomestic);
					}, null, 0, Properties.Settings.Default.RefreshDomesticCensus);
			}
		}

		private void StartHandshakeTimer()
		{
			// HandshakeInterval is in seconds, so a setting of 30 gives a 30000 ms due time and
			// period.
			var temp = Properties.Settings.Default.HandshakeInterval*1000;
			_atrHandshakeTimer.Change(temp, temp);
		}

		private string DoorClosedCompileTagsAdded(out int added)
		{
			if (_issues == null || _issues.Count == 0)
			{
				added = 0;
				return string.Empty;
			}
			// An issue entry with Quantity 1 counts as added. Its OtherId values are joined with
			// "|", and the result is empty when there are none.
			var adds = from o in _issues where o.Quantity == 1 select o.OtherId;
			added = adds.Count();
			if (added > 0)
			{
				var hasValue = false;
				var returnValue = new StringBuilder("<tags>");
				foreach (var tag in adds)
				{
					if (hasValue)
						returnValue.Append("|");
					returnValue.AppendFormat(tag);
					hasValue = true;
				}
				const string tagEnd = "</tags>\r\n";
				returnValue.Append(tagEnd);
				return returnValue.ToString();
			}
			return string.Empty;
		}

		private string DoorClosedCompileTagsUnseen(out int unseen)
		{
			if (_issues == null || _issues.Count == 0)
			{
				unseen = 0;
				return string.Empty;
			}
			// An entry with Quantity -1 counts as unseen. Unlike the added list, this returns an
			// empty <tags></tags> pair when issues exist but none are unseen.
			var loss = from o in _issues where o.Quantity == -1 select o.OtherId;
			unseen = loss.Count();

			var returnValue = "";
			var hasValue = false;
			returnValue = "<tags>";
			foreach (var tag in loss)
			{
				if (hasValue)
					returnValue += "|";
				returnValue += tag;
				hasValue = true;
			}
			var tagEnd = "</tags>\r\n";
			returnValue += tagEnd;
			return returnValue;
		}

		private String WhoopsCompileTags()
		{
			var returnValue = "";
			var hasValue = 0;
			var hasTags = false;
			foreach (var tag in _whoopsList)
			{
				if (hasTags)
					returnValue += "|";
				returnValue += tag.TagNumber;
				hasTags = true;
				hasValue++;
			}
			// Returns an empty string when the recall list is empty, otherwise the tag numbers
			// joined with "|".
			if (hasValue == 0)
				return "";
			return returnValue;
		}

		private void SendString(String sendString)
		{
			var cmd = sendString;
			// Sends under the same lock as reads and connects, so a report cannot interleave with
			// a read or a reconnect.
			lock (_socketLock)
			{
				if (_tcpClient != null)
				{
					var bytes = Encoding.ASCII.GetBytes(cmd);

					try
					{
						var bytesSent = _tcpClient.Client.Send(bytes.ToArray());
						if (bytesSent != bytes.Length)
						{
							// A short send is only logged; the unsent remainder is not retried.
							MachineManager.OnLogEvent(this, string.Format("Error Len={0} Wrote={1}", bytes.Length, bytesSent));
						}
						else
						{
							MachineManager.OnLogEvent(this, cmd);
						}
					}
					catch (SocketException ex)
					{
						// A socket error drops the client, so the next ConnectATRSocket builds a
						// new one, and arms the reconnect timer.
						CloseATRSocket();
						MachineManager.OnLogEvent(this, string.Format("Send GetLastError={0}\n{1}", ex.Message, ex.StackTrace));
					}
				}
			}
		}

		public void Dispose()
		{
			StopHandshakeTimer();
			// Stops the handshake and makes the listener loop and Listen's wait exit. The socket
			// itself is left open.
			_continueListening = false;
		}

		public void CloseATRSocket()
		{
			if (_tcpClient != null)
			{
				try
				{
					// The field is cleared in finally, so even a failing Close leaves it null and
					// the next connect starts from a fresh client.
					_tcpClient.Close();
				}
				finally
				{
					_tcpClient = null;
				}
			}
			// Every close, including one from a failed connect, arms the two-second reconnect
			// timer.
			_atrConnectTimer.Change(2000, 2000);
		}

		private bool ConnectATRSocket()
		{
			var isConnected = false;
			lock (_socketLock)
			{
				if (_tcpClient == null)
				{
					try
					{
						// Sends and receives on the new client time out after one second.
						_tcpClient = new System.Net.Sockets.TcpClient(AddressFamily.InterNetwork);
						_tcpClient.ReceiveTimeout = 1000;
						_tcpClient.SendTimeout = 1000;
					}
					catch (Exception) { }
				}

				if (_tcpClient != null && !_tcpClient.Connected)
				{
					try
					{
						// Loopback is the target when no ATRIPAddress is set. An IP literal is
						// used as is, and a host name resolves to the first address returned by
						// DNS.
						IPAddress ip = IPAddress.Loopback;
						if (!String.IsNullOrEmpty(Properties.Settings.Default.ATRIPAddress))
						{
							if (IPAddress.TryParse(Properties.Settings.Default.ATRIPAddress, out ip))
							{
								_tcpClient.Connect(ip, Properties.Settings.Default.ATRPortTalking);
							}
							else
							{
								IPAddress[] hostEntry = Dns.GetHostAddresses(Properties.Settings.Default.ATRIPAddress);
								if (hostEntry != null && hostEntry.Length > 0)
								{
									ip = hostEntry[0];
									ip = IPAddress.Parse(ip.ToString());
									_tcpClient.Connect(ip, Properties.Settings.Default.ATRPortTalking);
								}
							}
						}
						else
						{
							_tcpClient.Connect(ip, Properties.Settings.Default.ATRPortTalking);
						}

						isConnected = true;
						_continueListening = true;
						// Each successful connect queues a listener; one left over from an earlier
						// connect is kept out by the TryEnter on _syncObject.
						ThreadPool.QueueUserWorkItem(ContinuousListening);
						var temp = "ATR Socket Connection Established";
						MachineManager.OnLogEvent(this, temp);
					}
					catch (Exception ex)
					{
						for (Exception e = ex; e != null; e = e.InnerException)
						{
							var temp = string.Format("ATR Socket Error {0}\r\n{1} ", e.Message, e.StackTrace);
							MachineManager.OnLogEvent(this, temp);
						}
						CloseATRSocket();
						_continueListening = false;
						isConnected = false;
					}
				}
				else
				{
					// An existing connected client is reused without reconnecting.
					isConnected = _tcpClient.Connected;
				}
			}
			return isConnected;
		}

		private void ContinuousListening(object o)
		{
			MachineManager.OnLogEvent(this, "Start Continuous Listening");
			// TryEnter does not wait: if another listener holds _syncObject, this work item logs
			// its start and simply returns.
			if (Monitor.TryEnter(_syncObject))
			{
				try
				{
					ContinuousListening();
				}
				finally
				{
					Monitor.Exit(_syncObject);
					MachineManager.OnLogEvent(this, "End Continuous Listening");
				}
			}
		}

		private void ContinuousListening()
		{
			while (_continueListening)
			{
				try
				{
					Listen();
				}
				catch (Exception ex)
				{
					// Errors from Listen are logged and the loop keeps going after a 100 ms pause,
					// so one bad read does not stop listening.
					for (Exception e = ex; e != null; e = e.InnerException)
					{
						MachineManager.OnLogEvent(this, "Listening Error: {0}\r\n{1}", e.Message, e.StackTrace);
					}
				}
				Thread.Sleep(100);
			}
		}

		private String CompileAllTags(out int numberOfTags)
		{
			var count = 0;
			var hasValue = false;
			var returnValue = new StringBuilder("<tags>");
			// Each tag is written as number,reply, and entries are joined with "|": two tags T1
			// and T2 with replies 0 and 2 give "<tags>T1,0|T2,2</tags>". No tags gives an empty
			// string and a count of 0.
			foreach (var tag in GetTags())
			{
				if (hasValue)
					returnValue.Append("|");
				returnValue.Append(tag.TagNumber);
				returnValue.Append(",");
				returnValue.AppendFormat("{0}", tag.Reply);
				hasValue = true;
				count++;
			}
			numberOfTags = count;
			if (count > 0)
			{
				const string tagEnd = "</tags>\r\n";
				returnValue.Append(tagEnd);
				return returnValue.ToString();
			}
			return "";
		}

		public void Initialize()
		{
			foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
			{
				machine.TagAdded += m_TagAdded;
			}
			MachineManager.GlobalManager.DoorSwitch += GlobalManager_DoorSwitch;
			MachineManager.GlobalManager.LockStateChanged += GlobalManager_LockStateChanged;
			// Checks the recall list every second, so recalled tags are reported in batches at
			// most about a second old.
			_whoopsTimer = new Timer(WhoopsCallback, null, 1000, 1000);
		}

		private void WhoopsCallback(object state)
		{
			lock (_whoopsListLock)
			{
				// Reports and clears under the lock, so a tag added by m_TagAdded during the
				// report is not lost when the list is cleared.
				if (_whoopsList.Count > 0)
				{
					ReportToATR(ATRReportType.RFIDRecall);
					_whoopsList.Clear();
				}
			}
		}

		private void m_TagAdded(object sender, TagEventArgs e)
		{
			if (e.Whoops)
			{
				lock (_whoopsListLock)
				{
					_whoopsList.Add(e.NewTag);
				}
				// In assign mode, recalled tags are reported at once instead of waiting for the
				// next timer tick.
				if (AssignMode)
				{
					WhoopsCallback(null);
				}
			}
		}

		private void GlobalManager_LockStateChanged(LockState obj)
		{
		}

		private void GlobalManager_DoorSwitch(SwitchState obj)
		{
			if (obj == SwitchState.Open)
			{
				ReportToATR(ATRReportType.RFIDCabinetOpen);
			}
			else
			{
				ReportToATR(ATRReportType.RFIDCabinetClosed);
			}
			// Any door change, open or close, marks the current issue as having a door event.
			doorOpenedDuringIssue = true;
		}

		private void m_Scan(IPassiveIssue arg1, TimeSpan arg2)
		{
			// Without a door event since UNLOCK, the first scan reports RFIDNoTransaction and
			// detaches both handlers, so that issue reports nothing more.
			if (doorOpenedDuringIssue)
			{
				var tagsRemoved =
					(from m in MachineManager.GlobalManager.GetRfidMachines()
					 from t in m.GetCurrentTags()
					 select new {m, t})
					.Where(e => !e.t.SeenSinceDoorClosed)
					.Select(e => e.t);
				var tagsAdded =
					(from m in MachineManager.GlobalManager.GetRfidMachines()
					 from t in m.GetCurrentTags()
					 select new {m, t})
					.Where(e => e.t.AddedSinceDoorClosed)
					.Select(e => e.t);

				var unseenCount = tagsRemoved.Count();
				var addedCount = tagsAdded.Count();
				// Remaining time is rounded to whole seconds, so 4.6 s is reported as 5.
				var timeRemaining = (int) Math.Round(arg2.TotalSeconds);
				MachineManager.OnLogEvent(this, String.Format("Scanning: {0} IN {1} OUT, {2} seconds left",
					addedCount, unseenCount, timeRemaining));
				// Reports only on a change in the unseen count, the added count or the rounded
				// seconds, so repeated scans with the same figures send nothing.
				if ((_tagsUnseen != unseenCount) || (_tagsAdded != addedCount) || (_timeRemaining != timeRemaining))
				{
					_tagsUnseen = unseenCount;
					_tagsAdded = addedCount;
					_timeRemaining = timeRemaining;
					ReportToATR(ATRReportType.RFIDDoorClosed);
				}
			}
			else
			{
				ReportToATR(ATRReportType.RFIDNoTransaction);
				arg1.EndIssue -= m_EndIssue;
				arg1.Scan -= m_Scan;
			}
		}

		private void m_EndIssue(IPassiveIssue arg1, IList<PassiveIssueObject> arg2)
		{
			if (doorOpenedDuringIssue)
			{
				// An issue that ends with no entries reports RFIDNoTransaction. Otherwise its
				// entries are kept in _issues for the four-block RFIDStart report. Either way,
				// RFIDEndReportDialog follows.
				if (arg2.Count == 0)
					ReportToATR(ATRReportType.RFIDNoTransaction);
				else
				{
					_issues = arg2;
					ReportToATR(ATRReportType.RFIDStart);
				}
				ReportToATR(ATRReportType.RFIDEndReportDialog);
			}
			// Both handlers are detached whether or not the door moved, so the next UNLOCK starts
			// with a fresh subscription.
			arg1.EndIssue -= m_EndIssue;
			arg1.Scan -= m_Scan;
		}
	}
}
