using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValviVik.ATR.MachineManagement;
using System.Threading;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.MachineManagement.Hardware;
using Csla.Data;
using STATION = ValviVik.ATR.Data.STATION;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// Manages scanning for and handling of passive issues
    /// </summary>
    public class PassiveIssueManager
    {
		private TimeSpan _lastCountdown;
		/// <summary>
		/// all of the passive issues that have been found
		/// </summary>
        private List<PassiveIssueObject> _issues = new List<PassiveIssueObject>();

        /// <summary>
        /// the wait handles for scanning.  as the machines complete scanning, they will flag this wait handle and remove themselves from the list
        /// </summary>
        private Dictionary<int, EventWaitHandle> _scanningWaitHandles = new Dictionary<int, EventWaitHandle>();

        /// <summary>
        /// the wait handles for ending.  as the machines complete ending, they will flag this wait handle and remove themselves from the list
        /// </summary>
        private Dictionary<int, EventWaitHandle> _endingWaitHandles = new Dictionary<int, EventWaitHandle>();

        /// <summary>
        /// ctor
        /// </summary>
        public PassiveIssueManager()
        {
            _issues.Clear();
        }

        /// <summary>
        /// all of the passive issues that have been found (after the issue has been ended).  If our application is watching the Ended event
        /// then this will be an empty list, otherwise this list will contain all of the associater transactions requested by the scans
        /// </summary>
        public List<PassiveIssueObject> Issues
        {
            get { return _issues; }
        }

        /// <summary>
        /// tells the managed machines to scan for passive issues and to not monitor the doors.
        /// It is up to the caller to call EndPassiveIssue to turn off passive issue mode
        /// </summary>
        public void BeginPassiveIssue()
        {
            BeginPassiveIssue(OnEndPassiveIssue);
        }

        public void BeginPassiveIssue(Action<PassiveIssueManager> ender)
        {
            bool success = false;

            // Deferred LINQ query: HasVendingAccess is evaluated again on every enumeration, so
            // the machine set is re-read each time myMachines is walked below.
            var myMachines = MachineManager.GlobalManager.Machines.Where((m) => PermissionChecker.HasVendingAccess(m.Crib));

            // No machine with vending access means nothing to unlock, so this throws synchronously
            // to the caller instead of queuing work.
            if (myMachines.Count() > 0)
            {
                ThreadPool.QueueUserWorkItem((state) =>
                    {
                        // Runs on a pool thread, so both handle maps and the collected items are
                        // reset here rather than in the caller; a previous session's handles would
                        // otherwise make WaitAll wait on cribs that are no longer part of this
                        // session, and its items would be processed again.
                        _scanningWaitHandles.Clear();
                        _endingWaitHandles.Clear();
                        _issues.Clear();

                        // first subscribe to events for each machine
                        foreach (var m in myMachines)
                        {
                            // Machines that do not implement IPassiveIssue are skipped everywhere
                            // and get no wait handles, so they never hold up the WaitAll calls.
                            if (m is IPassiveIssue)
                            {
                                // make sure we only subscribe once for our events
                                ((IPassiveIssue)m).EndIssue -= PassiveIssueManager_EndIssue;
                                ((IPassiveIssue)m).Scan -= PassiveIssueManager_Scan;

                                ((IPassiveIssue)m).EndIssue += PassiveIssueManager_EndIssue;
                                ((IPassiveIssue)m).Scan += PassiveIssueManager_Scan;
                                // Handles are keyed by crib, so two passive machines on the same
                                // crib would make Add throw on the second one.
                                _scanningWaitHandles.Add(m.Crib, new EventWaitHandle(false, EventResetMode.ManualReset));
                                _endingWaitHandles.Add(m.Crib, new EventWaitHandle(false, EventResetMode.ManualReset));
                            }
                        }

                        // Subscription and handle creation finish for every machine before any
                        // BeginIssue call, so a Scan or EndIssue raised straight away already
                        // finds its handle.
                        foreach (var m in myMachines)
                        {
                            if (m is IPassiveIssue)
                            {
                                try
                                {
                                    success = ((IPassiveIssue)m).BeginIssue();
                                }
                                catch (Exception ex)
                                {
                                    ATRLiteManager.Global.OnErrorMessage(string.Format(CommonResources.ATRMessage.Unable_to_begin_passive_issue_on_crib_0, m.Crib), ex);
                                    success = false;
                                }
                                if (!success)
                                {
                                    // The failed crib and the machines after it, which are
                                    // never told to begin, leave both wait sets.
                                    foreach (var rest in myMachines.SkipWhile((x) => x != m))
                                    {
                                        _scanningWaitHandles.Remove(rest.Crib);
                                        _endingWaitHandles.Remove(rest.Crib);
                                    }
                                    ((IPassiveIssue)m).EndIssue -= PassiveIssueManager_EndIssue;
                                    ((IPassiveIssue)m).Scan -= PassiveIssueManager_Scan;
                                    // The first failure stops the loop.
                                    break;
                                }
                            }
                        }

                        // success holds the result of the last BeginIssue attempted, so the unlock
                        // is logged only when the loop ran to the end without a failure.
                        if (success && Settings.Default.RFIDLogUnlock)
                            if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
                                EventLogger.Log("Crib {0} Employee Unlock {1}", EventLogTypes.Trace, "PASSIVE ISSUE", ATRLiteManager.Global.CurrentEmployee,
                                    ATRLiteManager.Global.ClientCrib, ATRLiteManager.Global.FetchCurrentEmployee().Name);

                        // WaitAll with no timeout: this thread blocks until every remaining crib
                        // has raised Scan at least once. The handles are manual-reset, so later
                        // Set calls change nothing.
                        if (_scanningWaitHandles.Count > 0)
                            WaitHandle.WaitAll(_scanningWaitHandles.Values.ToArray());
                        ATRLiteManager.Logger.Debug("Passive Issue machines started scanning");

                        // done scanning, wait for the machines to finish ending
                        if (_endingWaitHandles.Count > 0)
                            WaitHandle.WaitAll(_endingWaitHandles.Values.ToArray());
                        ATRLiteManager.Logger.Debug("All passive issue machines done scanning - ending issue");

                        // done ending - turn off passive issue mode for all managed machines.
                        ender(this);

                        // be nice - unsubscribe from events
                        foreach (IMachine m in myMachines)
                        {
                            if (m is IPassiveIssue)
                            {
                                ((IPassiveIssue)m).EndIssue -= PassiveIssueManager_EndIssue;
                                ((IPassiveIssue)m).Scan -= PassiveIssueManager_Scan;
                            }
                        }
                        // Clearing the UI subscribers ends the session, so whoever uses this
                        // manager next must subscribe again.
                        this.Scanning = null;
                        this.EndPassiveIssue = null;

                        _scanningWaitHandles.Clear();
                        _endingWaitHandles.Clear();
                    }
                );
            }
            else
                throw new Exception(string.Format(CommonResources.ATRMessage.Unable_to_begin_passive_issue_on_crib_0, ATRLiteManager.Global.ClientCrib)
                    + "\r\nUser does not have vending access to this machine");
        }

		/// <summary>
		/// itemsOUT counts tags not seen since the door closed, and itemsIN counts tags added since
		/// then. With 10 tags where 2 are unseen and 1 is new, the message shows 1 IN and 2 OUT.
		/// The countdown parameter is not used.
		/// </summary>
		private string RFIDScanningMessage(TimeSpan countdown) {
			ATRLiteManager.Global.EnforceUICulture();
			int itemsOUT = 0;
			int itemsIN = 0;

			// Get the RFID machines
			var RFIDMachines = MachineManager.GlobalManager.GetRfidMachines();

			// Get the Info in each tag
			List<RFIDTagInfo> tags = new List<RFIDTagInfo>(RFIDMachines.SelectMany(m => m.GetCurrentTags(), (m, t) => t));

			// Now count both the added ones and the removed ones
			itemsOUT = tags.Count(t => !t.SeenSinceDoorClosed);
			itemsIN = tags.Count(t => t.AddedSinceDoorClosed);
	
			string msg = string.Format(CommonResources.ATRMessage._0_items_IN_1_items_OUT, itemsIN, itemsOUT);

			return msg;
		}

        /// <summary>
        /// Handles scanning events coming in from our managed passive issue machines
        /// </summary>
        void PassiveIssueManager_Scan(IPassiveIssue arg1, TimeSpan countdown)
        {
			// Every Scan call sets its crib's handle, but only the first call releases the
			// WaitAll; later calls only refresh the countdown and the status text.
			_lastCountdown = countdown;
            // ContainsKey guards against cribs whose BeginIssue failed, and against events that
            // arrive after the maps have been cleared.
            if (_scanningWaitHandles.ContainsKey(((IMachine)arg1).Crib))
                _scanningWaitHandles[((IMachine)arg1).Crib].Set();
			ATRLiteManager.Logger.InfoFormat("Crib {0} scanning", ((IMachine)arg1).Crib);
            // Determine what to display depending on if RFIDs are used
            string msg = CommonResources.ATRMessage.Scanning_Cabinet;

			// is there an RFIDMachine?
			if (MachineManager.GlobalManager.HaveRFIDMachine()) {
				msg = RFIDScanningMessage(_lastCountdown);
				ATRLiteManager.Logger.Debug(string.Format("Passive issue mgr scanning: {0}", msg));
			}

			// Update the scanning status
			if (Scanning != null)
                OnScanning(_lastCountdown, msg);
        }


		/// <summary>
		/// Handles EndIssue event coming in for our passive issuance of a given crib
		/// </summary>
		public void PassiveIssueManager_EndIssue(IPassiveIssue arg1, IList<PassiveIssueObject> arg2) {
			ATRLiteManager.Logger.InfoFormat("Passive Issue Mgr processing issues from crib {0}", ((IMachine)arg1).Crib);
			// first unsubscribe the events
			arg1.Scan -= PassiveIssueManager_Scan;
			arg1.EndIssue -= PassiveIssueManager_EndIssue;

			// _issues is cleared when a session begins, so it holds only this session's items.
			_issues.AddRange(arg2);
			ATRLiteManager.Logger.InfoFormat("Added {0} transactions to our trans queue at:\r\n{1}", arg2.Count, new System.Diagnostics.StackTrace());
			// Setting this handle lets the worker thread move past the second WaitAll once every
			// crib has ended.
			if (_endingWaitHandles.ContainsKey(((IMachine)arg1).Crib))
				_endingWaitHandles[((IMachine)arg1).Crib].Set();

			// All items now in the queue - they will be removed on commit from each machine
		}

		public event Action<PassiveIssueManager, TimeSpan, string> Scanning;
        public event Action<PassiveIssueManager> EndPassiveIssue;

        /// <summary>
        /// invokes the scanning event
        /// </summary>
        private void OnScanning(TimeSpan countdown, string msg)
        {
            if (Scanning != null)
                Scanning(this, countdown, msg);
        }

        /// <summary>
        /// watches for the last passive issue machine to finish issuing.  when it does, the EndPassiveIssue event is raised
        /// by this class.
        /// </summary>
        public static void OnEndPassiveIssue(PassiveIssueManager mgr)
        {
            // Static so it can serve as the default ender. It turns each collected item into a
            // transaction or RFID action and then notifies the UI.
            ATRLiteManager.Logger.InfoFormat("Almost done!  {0} transactions to process!", mgr.Issues.Count);

			if (Settings.Default.RFIDLogEmployees) {
				if (mgr.Issues.Count == 0) 
					if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
						EventLogger.Log("Crib {0} Employee Enter {1} - No Transaction", EventLogTypes.Trace, "PASSIVE ISSUE", ATRLiteManager.Global.CurrentEmployee,
							ATRLiteManager.Global.ClientCrib, ATRLiteManager.Global.FetchCurrentEmployee().Name);
			}

			// When an RFID stop was requested, no transactions are made and EndPassiveIssue is not
			// raised.
			if (MachineManager.GlobalManager.HaveRFIDMachine() && ATRLiteRFID.GlobalManager.StopTransaction)
				return;

            foreach (PassiveIssueObject pio in mgr.Issues)
            {
                ATRLiteManager.Logger.InfoFormat("Creating a transaction: {0}", pio);
                try
                {
                    //make the transaction object
                    Inventry inv = null;

                    // An item with a CribBin is a counted bin change. An item with only an OtherId
                    // is an RFID tag. Items with neither are skipped silently.
                    if (!string.IsNullOrEmpty(pio.CribBin))
                    {
                        STATION stat = null;
                        AtrLiteTrans tran = AtrLiteTrans.Create();

						if (!string.IsNullOrEmpty(pio.CribBin))
							tran.Crib = MachineManagement.Utilities.CribOf(pio.CribBin);

						tran.CribBin = pio.CribBin;
                        stat = STATION.Get(pio.CribBin);
                        if (stat == null)
                            throw new NullReferenceException(string.Format(CommonResources.ATRMessage.CribBin_0_does_not_exist_in_the_local_DB, pio.CribBin));

                        tran.Item = stat.Item;
                        inv = Inventry.Get(tran.Item);
                        if (inv == null)
                            throw new NullReferenceException(string.Format(CommonResources.ATRMessage.Item_0_does_not_exist_in_the_local_DB, stat.Item));

                        // set the trans type based on the quantity recorded by our scanning, if quantity is negative then it's a return, otherwise it's an issue
                        ATRTransType transType = pio.Quantity < 0 
							? ATRTransType.Return 
							: ((inv.ItemType == (int)ItemTypes.descr) || Settings.Default.FODCrib) 
								? ATRTransType.DescrIssue 
								: ATRTransType.Issue;
                       
                        //VRSI 2929, 2930, the current employee is the default user to use for this import
                        tran.EmployeeID = ATRLiteManager.Global.CurrentEmployeeOrDefault;
                        // Set the User values
                        tran.User1 = ATRLiteManager.Global.CurrentUser1;
                        tran.User2 = ATRLiteManager.Global.CurrentUser2;
                        tran.User3 = ATRLiteManager.Global.CurrentUser3;
                        tran.User4 = ATRLiteManager.Global.CurrentUser4;
                        tran.User5 = ATRLiteManager.Global.CurrentUser5;
                        tran.User6 = ATRLiteManager.Global.CurrentUser6;
                        tran.TransTime = LocalDateTimeHelper.CurrentTime;
                        tran.UpdateStatus = (int)AtrLiteTrans.UpdateStatuses.NeedsToBeUpdated;
                        // set the tool number if we have a current one
                        tran.WONo = (ATRLiteManager.Global.CurrentWO == null ? null : (int?)ATRLiteManager.Global.CurrentWO.WONo);
                        tran.Mode = (byte?)transType;
                        tran.LotNo = stat == null ? null : stat.StationLotNo;
                        // the quantity
                        ATRLiteManager.Logger.InfoFormat("About to get to the saving part...just need quantity (quant = {0})", pio.Quantity);
                        // The trans quantity is always positive; the direction is carried by Mode.
                        tran.Quantity = Math.Abs(pio.Quantity);
                        ATRLiteManager.Logger.InfoFormat("Attempting to save transaction: {0}", tran);
                        if (!string.IsNullOrEmpty(pio.Comment))
                            tran.SetTrimmedMessage(pio.Comment);

                        // only save return transactions if the user setting is explictly enabled, AND the machine states that it supports them, and it's enabled
                        if (transType == ATRTransType.Return && (pio.SuppressReturns || !Settings.Default.AllowReturns || Settings.Default.SuppressReturns))
                            continue; // no need to save this one

                        if (tran.IsSavable)
                        {
                            ATRLiteManager.Logger.InfoFormat("Saving transaction: {0}", tran);
                            ATRLiteManager.Global.AddPendingTransaction(tran);
                            // Quantity is signed, so an issue of 3 on a bin holding 10 leaves 7
                            // and a return of -2 leaves 12. The stock is saved only after the
                            // pending transaction has been added.
                            stat.BinQuantity = stat.BinQuantity.GetValueOrDefault() - pio.Quantity;
                            stat = (STATION)stat.Save();
                        }
                        else
                            throw new Exception(CommonResources.ATRMessage.Unable_to_save_transaction);
                    }
                    else if (!string.IsNullOrEmpty(pio.OtherId))
                    {
						bool reportMyTagsOnly = Settings.Default.RFIDReportMyTagsOnly;
						var cribConnected = ATRLiteManager.Connected;

                        // For a tag, +1 means a return and -1 means an issue. Any other quantity
                        // is ignored.
                        if (pio.Quantity == 1)
                        {
                            var tag = ATRLiteRFID.GlobalManager.LocalRFIDCache.ReadCache(pio.OtherId);
                            if (tag == null)
                            {
                                if (Settings.Default.WarnOnForeignTagReturn)
                                {
                                    StringBuilder sb = new StringBuilder();

                                    VRFIDSTATUS rfidstat = null;

                                    try
                                    {
                                        rfidstat = VRFIDSTATUS.GetFirst("RFID = {0}", "RFID", pio.OtherId);
                                    }
                                    catch (Exception ex)
                                    {
                                        ATRLiteManager.SetDisconnected(ex);
                                    }

                                    sb = sb.AppendFormat(CommonResources.ATRMessage.Foreign_Tag_detected, pio.OtherId, rfidstat == null ? CommonResources.ATRMessage.Unknown : rfidstat.ToString());
                                    ATRLiteManager.Global.OnWarningMessage(sb.ToString(), System.Windows.Forms.MessageBoxButtons.OK, true);
                                }
                                // A tag not in the local cache is adopted into it unless only this
                                // site's tags are reported. In that case an invader is recorded,
                                // but only while connected, and the item is skipped.
                                if (!reportMyTagsOnly)  
                                    tag = ATRLiteRFID.GlobalManager.LocalRFIDCache.AddNew(pio.OtherId);
                                else
                                {
                                    // Don't delete from DB, as we may not hold WINRFID Application lock
                                    if (cribConnected)
                                        ATRLiteRFID.GlobalManager.InvaderDetected(pio.OtherId, LocalRFID.RFIDStatus.STATUS_RETURN);
                                    continue;
                                }
                            }

							ATRLiteRFID.GlobalManager.CreateTagReturn(tag, ATRLiteManager.Global.CurrentEmployee, false);
                            // Issued off the production system, so no trasaction
                        }
                        else if (pio.Quantity == -1)
                        {
                            var tag = ATRLiteRFID.GlobalManager.LocalRFIDCache.ReadCache(pio.OtherId);
                            if (tag == null && !reportMyTagsOnly)
                                tag = ATRLiteRFID.GlobalManager.LocalRFIDCache.AddNew(pio.OtherId);
                            else if (tag == null && reportMyTagsOnly)
                            {
                                if (cribConnected)
                                    // Don't delete from DB, as we may not hold WINRFID Application lock
                                    ATRLiteRFID.GlobalManager.InvaderDetected(pio.OtherId, LocalRFID.RFIDStatus.STATUS_ISSUE);
                                continue;
                            }
                            tag = ATRLiteRFID.GlobalManager.CreateTagIssue(tag, ATRLiteManager.Global.CurrentEmployee, 
								ATRLiteManager.Global.CurrentUser1, ATRLiteManager.Global.CurrentUser2, ATRLiteManager.Global.CurrentUser3, 
								ATRLiteManager.Global.CurrentUser4, ATRLiteManager.Global.CurrentUser5, ATRLiteManager.Global.CurrentUser6);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one item is logged and processing goes on with the next, so one
                    // bad CribBin cannot block the others.
                    ATRLiteManager.Logger.Error(string.Format("Unable to create a transaction: CribBin: {0}, Quantity: {1}", pio.CribBin, pio.Quantity), ex);
                }
            }
            // Without a subscriber the transactions are still made and only a warning is logged.
            if (mgr.EndPassiveIssue != null)
            {
                ATRLiteManager.Logger.Info("Done creating transactions: notifying the UI!");
                mgr.EndPassiveIssue(mgr);
            }
            else
                ATRLiteManager.Logger.WarnFormat("No subscribers to EndPassiveIssue in PassiveIssueManager");
        }
    }
}
