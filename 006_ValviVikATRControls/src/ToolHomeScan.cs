/*
 * Identifies tools by RFID scan. Initialize creates a reader from an assembly loaded at run time
 * and sends every tag it reports through OnTagFound into the TagFound event. The static
 * constructor adds the default subscriber to that event, which passes the tag to RfidTagFound.
 * Scan swaps that subscriber for one that only records the tag, shows a scan dialog with a
 * ten-second countdown, and then processes the captured tag, reports that nothing was recognized,
 * or returns when the user leaves. RfidTagFound looks the tag up through ToolHomeDisplay, shows
 * the matching dialog and logs the scan on a background task.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Reflection;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Controls.ToolHomeControls;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using Task = System.Threading.Tasks.Task;


namespace ValviVik.ATR.Controls
{
	public static class ToolHomeScan
	{
		public static IRFIDTagReader TagReader { get; set; }

		public static void Initialize()
		{
			ATRLiteManager.Logger.Info("Initializing ToolScan");
			// The reader is loaded by file name and created from its type name through reflection,
			// and it must implement IRFIDTagReader.
			Assembly idxAssy = Assembly.LoadFrom("IdentixReader.dll");
			Type[] idxTypes = idxAssy.GetTypes();
			TagReader = Activator.CreateInstance(idxAssy.GetType("IdentixReader.IdentixRFIDReader")) as IRFIDTagReader;
			// Tag events are subscribed and harvesting starts only when the reader reports a
			// successful start. Otherwise the user is asked to check the connection.
			if(TagReader.Initialize())
			{
				TagReader.TagListChanged += TagReader_TagListChanged;
				TagReader.StartHarvesting();
			}
			else
				UIController.Global.UserInteractionRequest("Tool Scan reader not found.\r\nPlease verify the reader connection and restart.","Tool Scan Reader Not Found",MessageBoxButtons.OK,true);
		}

		static void TagReader_TagListChanged(IRFIDTagReader arg1, List<RFIDTagInfo> arg2)
		{
			// Each tag in the changed list raises TagFound on its own, in list order.
			foreach(RFIDTagInfo rfidTagInfo in arg2)
			{
				OnTagFound(arg1, rfidTagInfo.TagNumber);
			}
		}

		static void Application_ApplicationExit(object sender, EventArgs e)
		{
			if(TagReader != null)
				TagReader.Dispose();
		}

		private static void ToolHomeScan_TagFound(object sender, TagFoundEventArgs e) { RfidTagFound(e.EPC); }

		public class TagFoundEventArgs : EventArgs
		{
			public string EPC { get; set; }
		}

		/// <summary>
		/// Runs before the class is first used, so the default TagFound subscriber and reader
		/// disposal on exit are in place before Initialize or Scan.
		/// </summary>
		static ToolHomeScan()
		{
			TagFound += ToolHomeScan_TagFound;
			Application.ApplicationExit += Application_ApplicationExit;
		}

		public async static Task Scan()
		{
			bool tagfound = false;
			string epc = string.Empty;
			EventHandler<TagFoundEventArgs> handler = (sender, args) => { tagfound = true; epc = args.EPC; };

			// Removing the default subscriber stops tags read during the scan from opening dialogs
			// at once. The local handler only records them, so when several tags arrive the last
			// one wins.
			TagFound -= ToolHomeScan_TagFound;
			TagFound += handler;

			ScanToolForm.ShowScanToolDialog();

			// Polls every 100 ms until the dialog reports it is showing, so the countdown loop
			// below doesn't end at once.
			while(!ScanToolForm.ScanFormShowing)
			{
				await Task.Delay(TimeSpan.FromSeconds(0.1));
			}

			// Counts from 10 down to 1 on the dialog, one second per step, and stops early when a
			// tag arrives or the dialog closes.
			int cnt = 10;
			while(!tagfound && cnt > 0 && ScanToolForm.ScanFormShowing)
			{
				ScanToolForm.SetCountdown(cnt--);
				await Task.Delay(TimeSpan.FromSeconds(1.0));
			}

			ScanToolForm.CloseScanToolDialog();

			TagFound -= handler;
			// Restores the default routing before any of the dialogs below is shown.
			TagFound += ToolHomeScan_TagFound;

			if(ScanToolForm.LeaveButtonPressed)
				return;
			else if(!tagfound)
			{
				ItemNotRecognizedForm.ShowItemNotRecognizedDialog();
				if(ItemNotRecognizedForm.ScanAgain) Scan();
			}
			else
				RfidTagFound(epc);
		}

		public static event EventHandler<TagFoundEventArgs> TagFound;

		public static void OnTagFound(object caller, string epc)
		{
			TagFound(caller, new TagFoundEventArgs { EPC = epc });
		}

		public static void RfidTagFound(string tag)
		{
			MachineManager.OnLogEvent(typeof(ToolHomeScan), "Tag found! " + tag); //still log even if not home ui

			// Lookup and dialogs need the database connection; in disconnected mode only the log
			// line above is written.
			if(ATRLiteManager.Connected)
			{
				// The wait cursor covers the synchronous database queries run by the
				// ToolHomeDisplay constructor.
				UIController.Global.MainForm.Cursor = Cursors.WaitCursor;

				ToolHomeDisplay tag_info = new ToolHomeDisplay(tag);

				UIController.Global.MainForm.Cursor = Cursors.Default;

				if(tag_info.TagNotFound)
					TagNotAssignedForm.ShowTagNotAssignedDialog(tag_info.EPC);
				else
					ItemRecognizedForm.ShowTagInfo(tag_info);

				WriteToEventLogAndLastSeenHistory(tag_info);
			}
			else
				UIController.Global.UserInteractionRequest("Unable to find tool in disconnected mode", "Disconnected", MessageBoxButtons.OK);
		}

		public static async Task WriteToEventLogAndLastSeenHistory(ToolHomeDisplay rfid)
		{
			// Runs on a thread-pool task, and a null display object writes nothing.
			await Task.Run(() =>
			{
				if(rfid != null)
				{
					string noteText = string.Empty;

					if(rfid.TagNotFound)
					{
						noteText = String.Format("Tag {0} scanned at Crib {1} - No tag record found", rfid.EPC, ATRLiteManager.Global.ClientCrib);
					}
					else
					{
						noteText = String.Format("Tag {0} scanned at Crib {1}", rfid.EPC, ATRLiteManager.Global.ClientCrib);

						if(rfid.RFIDNo.HasValue)
						{
							// The new history row uses the current time as both first and last
							// seen. A failed save is caught and switches the manager to
							// disconnected, and the event log entry below is still written.
							RFIDLastSeenHistory newLastSeen = WORMapperBusinessBase<RFIDLastSeenHistory>.Create();
							newLastSeen.RFIDNo = rfid.RFIDNo.GetValueOrDefault(-1);
							newLastSeen.RFIDDateLastSeen = newLastSeen.RFIDDateFirstSeen = LocalDateTimeHelper.CurrentTime;
							newLastSeen.RFIDReaderName = string.Format("TOOLSCAN-{0}", ATRLiteManager.Global.ClientCrib);
							newLastSeen.RFIDNotation = string.Format("Scanned at Crib {0}", ATRLiteManager.Global.ClientCrib);
							try
							{
								if (newLastSeen.IsSavable)
									newLastSeen.Save();
							}
							catch (Exception e)
							{
								ATRLiteManager.SetDisconnected(e);
							}
						}
					}

					EventLogger.Log(noteText, EventLogTypes.ToolScan, "TOOLSCAN", ATRLiteManager.Global.ClientCrib.ToString());
				}
			});
		}

		public class ToolHomeDisplay
		{
			public ToolHomeDisplay(string epc)
			{
				EPC = epc;
				// Takes the first status row whose RFID matches the scanned EPC. If there is no
				// row, the tag is marked not found and every other field is left unset.
				VRFIDSTATUS rfid = VRFIDSTATUS.GetFirst("RFID = {0}", "RFID", epc);
				if(rfid != null)
				{
					RFIDNo = rfid.RFIDNO;
					ItemNumber = rfid.ITEMNUMBER;
					Description1 = rfid.DESCRIPTION1;
					Description2 = rfid.DESCRIPTION2;
					SerialId = rfid.SERIALID;
					// Uses the row's crib bin first and falls back to the bin of the serial item.
					CribBin = !string.IsNullOrEmpty(rfid.CRIBBIN) ? rfid.CRIBBIN : rfid.SERIALIDCRIBBIN;
					// Missing statuses become -1 and 0 before the name lookup, and Enum.GetName
					// returns null for a value with no named member.
					SerialStatus = Enum.GetName(typeof (GaugeStatuses), rfid.SERIALSTATUS.GetValueOrDefault(-1));
					TagStatus = Enum.GetName(typeof (RFIDStatus), rfid.STATUS.GetValueOrDefault((short) 0));
					// The home crib falls back to the crib, then to 0.
					HomeCrib = rfid.HOMECRIB ?? rfid.CRIB ?? 0;

					// Only tools in use get issuer details, taken from the newest ISSUE or ISSRT
					// transaction for this RFID number. That transaction's crib bin fills CribBin
					// only when both bins above were empty.
					if(rfid.STATUS.GetValueOrDefault(0) == (short)RFIDStatus.InUse)
					{
						TRANS lastTrans = TRANS.GetFirst("TRANSRFIDNO = {0} AND TYPEDESCRIPTION IN ({1}, {2})", "TRANSDATE DESC",
						                                 rfid.RFIDNO, "ISSUE", "ISSRT");

						if(lastTrans != null)
						{
							User1 = lastTrans.User1;
							User2 = lastTrans.User2;
							User3 = lastTrans.User3;
							User4 = lastTrans.User4;
							User5 = lastTrans.User5;
							User6 = lastTrans.User6;
							LastEmployee = lastTrans.EmployeeName;
							LastEmployeeId = lastTrans.Employee;
							CribBin = string.IsNullOrEmpty(CribBin) ? lastTrans.CribBin : CribBin;
						}
					}
				}
				else
				{
					TagNotFound = true;
				}
			}

			public bool TagNotFound { get; private set; }

			public string EPC { get; set; }

			public int? RFIDNo { get; set; }

			public string User1 { get; set; }

			public string User2 { get; set; }

			public string User3 { get; set; }

			public string User4 { get; set; }

			public string User5 { get; set; }

			public string User6 { get; set; }

			public string User1Label { get; set; }

			public string User2Label { get; set; }

			public string User3Label { get; set; }

			public string User4Label { get; set; }

			public string User5Label { get; set; }

			public string User6Label { get; set; }

			public string ItemNumber { get; private set; }

			public string SerialId { get; set; }

			public string Description1 { get; set; }

			public string Description2 { get; set; }

			public int HomeCrib { get; set; }

			public string CribBin { get; set; }

			public string LastEmployee { get; set; }

			public string LastEmployeeId { get; set; }

			public string SerialStatus { get; set; }

			public string TagStatus { get; set; }

		}
	}
}
