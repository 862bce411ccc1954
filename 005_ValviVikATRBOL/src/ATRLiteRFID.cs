/*
 * Coordinates the RFID readers with the local tag cache, the pending transaction queue and the
 * light bars, through one lazily created instance. InitializeRFID subscribes the static handlers
 * to each reader's tag and rescan events and then runs Initialize, which takes a timed initial
 * harvest and synchronizes with the server. Each reported tag goes through m_TagAdded, which
 * chooses assignment handling, quiet marking as Available while _ignoreWhoops is set, or regular
 * handling that records a return. CreateTagIssue and CreateTagReturn build a transaction, change
 * the tag's local status, rewrite the cache, queue the transaction unless StopTransaction is set
 * and adjust the station's bin quantity. The flags _ignoreWhoops, StopTransaction and AssignMode
 * and the static LocalRFID.GlobalCache are shared by every path, so their order of setting and
 * restoring matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;
using System.Linq.Expressions;

using log4net;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.BOL.Util;

using ValviVik.ATR.Data;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using MachineUtilities = ValviVik.ATR.MachineManagement.Utilities;

using Csla;
using Csla.Core;
using Csla.WORMapper;

using Csla.Validation;
using Wilson.ORMapper;
using System.Data.SqlClient;

using ValviVik.ATR.Hardware;
using System.Windows.Forms;
using CommonResources;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// This is the main class you'll need to use. This class ensures you're using
    /// this as a singleton.
    /// </summary>
    public class ATRLiteRFID
    {
        /// <summary>
        /// Crib passed to the status changes made by CreateTagIssue, CreateTagReturn and
        /// HandleRegularWhoopsDirect. It is copied from ClientCrib in Initialize and stays 0, the
        /// int default, until Initialize has run.
        /// </summary>
        private int _myCrib;

        /// <summary>
        /// Reader for saving assigned tags for a given tagged object (such as a bin or a serial number).
        /// </summary>
        private ValviVik.CribMaster.BOL.Util.RFIDTagCaptureObject _tagCapture;

        /// <summary>
        /// Backing field for AssignMode. Change it only through the property, which also pushes the
        /// mode to the readers and detaches or reattaches the rescan handler.
        /// </summary>
        bool _assignMode;
        /// <summary>
        /// Lets Initialize run its body once. Later calls return at once.
        /// </summary>
        bool _initialized;

        /// <summary>
        /// Backing field for StopTransaction. Initialize sets it to false while the initial harvest
        /// runs and to true at its end, so after start-up issues and returns are queued only where
        /// a caller clears it for the duration of the call.
        /// </summary>
        bool _noTrans = true;
        /// <summary>
        /// While true, whoops reads are only marked Available with no transaction
        /// (HandleFlushModeWhoops). Initialize clears it after the harvest countdown.
        /// FlushAndResync sets it at its start and clears it in its finally block.
        /// </summary>
        bool _ignoreWhoops = true;

        /// <summary>
        /// Tag numbers that InvaderDetected skips when they are reported Available. A number is
        /// added when the view has no row for it or when it belongs to another crib and was seen
        /// Available. It is removed when that foreign tag is reported Unavailable.
        /// </summary>
        List<string> _ignoreList = new List<string>();

        /// <summary>
        /// This constructor sets up the RFID settings. 
        /// </summary>
        private ATRLiteRFID()
        {
            // LocalRFID calls back through these static delegates. The lambda reads the setting on
            // every call, so a changed setting takes effect without rebuilding the instance.
            LocalRFID.RFIDShuffleTagOwnership = RFIDShuffleTagOwnership;
            LocalRFID.RfidReturnEmployeeTrumpsTag = () => Settings.Default.RfidReturnEmployeeTrumpsTag;
        }

        /// <summary>
        /// Returns the single instance of this class. If it has been not 
        /// instantiated, it will be automatically created.
        /// </summary>
        public static ATRLiteRFID GlobalManager
        {
            // Reading Creator._instance triggers Creator's type initializer on first use. That
            // builds the single instance and runs the constructor above.
            get => Creator._instance;
        }

        /// <summary>
        /// The explicit static constructor keeps the instance from being created before
        /// GlobalManager is first read. The runtime runs a type initializer once and makes
        /// concurrent first readers wait for it.
        /// </summary>
        private class Creator
        {
            internal static readonly ATRLiteRFID _instance;

            //This is an explicit static constructor so that csc won't
            //automatically flag this class as beforefieldinit.
            static Creator()
            {
                _instance = new ATRLiteRFID();
            }

            /// <summary>
            /// The private constructor keeps Creator from being instantiated. It exists only to
            /// hold the instance.
            /// </summary>
            private Creator() { }
        }

        /// <summary>
        /// Set up the RFID settings. This function needs to be run 
        /// once to start the harvester.
        /// </summary>
        public static void InitializeRFID()
        {
            // Handlers are added without first being removed, so this must run only once. A second
            // call would deliver every tag and rescan event twice.
            foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
            {
                machine.TagAdded += new EventHandler<TagEventArgs>(m_TagAdded);

                // Only readers that implement IRfidRescan report rescans. The others get the tag
                // handler alone.
                if (machine is IRfidRescan rescanner)
                {
                    rescanner.RescanResults += new EventHandler<RescanEventArgs>(ATRLiteRFID_RescanResults);
                }
            }

            // GetLightBars is a settable static delegate, so the host must assign it before this
            // point. Invoking an unassigned delegate throws NullReferenceException.
            foreach (ILightBar lb in GetLightBars())
            {
                lb.ConnectivityChanged(ATRLiteManager.Connected);
            }

            // Runs synchronously. This includes a countdown that sleeps one second per step, so
            // the calling thread is blocked for the whole initial harvest.
            GlobalManager.Initialize();
        }

        /// <summary>
        /// Records an issue for every inactive tag found in the cache. Each issue is charged to the
        /// previous employee and their six user fields. The handler then saves the pending
        /// transactions, uploads them and tells listeners through a Whoops event that carries no
        /// tag.
        /// </summary>
        private static void ATRLiteRFID_RescanResults(object sender, RescanEventArgs e)
        {
            // With no inactive tags nothing is recorded, uploaded or raised.
            if (e.InactiveTags.Count() > 0)
            {
                // StopTransaction is normally true after Initialize. Clearing it here makes
                // CreateTagIssue queue each issue, and the saved value is restored afterwards.
                var current = GlobalManager.StopTransaction;
                GlobalManager.StopTransaction = false;
                foreach (var inactive in e.InactiveTags)
                {
                    // Tags that are not in the local cache are skipped and get no issue.
                    var r = GlobalManager.LocalRFIDCache.ReadCache(inactive.TagNumber);
                    if (r != null)
                    {
                        r = GlobalManager.CreateTagIssue(r, ATRLiteManager.Global.PreviousEmployee,
                            ATRLiteManager.Global.PreviousUser1, ATRLiteManager.Global.PreviousUser2, 
                            ATRLiteManager.Global.PreviousUser3, ATRLiteManager.Global.PreviousUser4,
                            ATRLiteManager.Global.PreviousUser5, ATRLiteManager.Global.PreviousUser6);
                    }
                }

                // Pending transactions are saved for the previous employee before the upload, so
                // the issues queued above are part of it.
                ATRLiteManager.Global.SavePendingTranses(ATRLiteManager.Global.PreviousEmployee);

                GlobalManager.StopTransaction = current;

                // The value that OnSyncing returns for the PreUpload state is handed to the
                // uploader along with the request.
                var messageChangeEvent = ATRLiteManager.Global.OnSyncing(ATRLiteManager.SyncState.PreUpload);

                ATRLiteManager.Logger.Info("Attempting upload");
                DataUploader.UploadPendingTransactions(true, messageChangeEvent);
                // Written whenever the upload call returns without throwing. An exception here
                // leaves the handler and goes back to the reader that raised the event.
                ATRLiteManager.Logger.Info("Upload successful");

                // The items-out check runs here only when disconnected.
                if (!ATRLiteManager.Connected)
                {
                    GlobalManager.CheckItemsOut();
                }

                // Subscribers to Whoops must accept a null tag, because a rescan has no single tag
                // to report.
                GlobalManager.OnWhoops(null);
            }
        }


        /// <summary>
        /// Decision order: assign mode takes every read, whoops or not. Otherwise a whoops read
        /// goes to flush handling while _ignoreWhoops is set, and to regular handling after that.
        /// Reads that are not whoops outside assign mode are ignored here.
        /// </summary>
        private static void m_TagAdded(object sender, TagEventArgs e)
        {
            if (e.Whoops || GlobalManager.AssignMode)
            {
                if (GlobalManager.AssignMode)
                {
                    GlobalManager.HandleAssignModeWhoops(e.NewTag);
                }
                else
                {
                    if (GlobalManager._ignoreWhoops)
                    {
                        GlobalManager.HandleFlushModeWhoops(e.NewTag);
                    }
                    else
                    {
                        if (!GlobalManager.HandleRegularWhoops(e.NewTag))
                        {
                            // HandleRegularWhoops returns false during a download or after three
                            // failed persistence attempts. The raising reader then receives
                            // ThrowAwayTag set to true.
                            e.ThrowAwayTag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used during the initial harvest and during a flush. The tag is created in the cache if
        /// needed and marked Available under the current or default employee and ClientCrib. No
        /// transaction is built and the items-out check is not run.
        /// </summary>
        private void HandleFlushModeWhoops(RFIDTagInfo tag)
        {            
            var rfid = LocalRFIDCache.ReadCache(tag.TagNumber);
            if(rfid is null)
            {
                rfid = LocalRFIDCache.AddNew(tag.TagNumber);
                rfid = LocalRFIDCache.WriteCache(rfid);
            }
            // StatusChange gets this value by reference and can lower it. It is compared
            // afterwards with the manager's own flag.
            bool wasConnected = ATRLiteManager.Connected;
            Exception ex = null;

            // Covers the case where AddNew or WriteCache yields no entry. The status change is
            // then skipped.
            if (!(rfid is null))
            {
                rfid.StatusChange(LocalRFID.RFIDStatus.Available, ATRLiteManager.Global.CurrentEmployeeOrDefault,
                        ATRLiteManager.Global.ClientCrib, null, LocalDateTimeHelper.CurrentTime, ref wasConnected, out ex);

                rfid = LocalRFIDCache.WriteCache(rfid);
            }

            // The manager is switched to disconnected only when StatusChange cleared the local
            // copy while the manager still reports connected. Here ex can be null when it is
            // passed on.
            if (!wasConnected && ATRLiteManager.Connected)
            {
                ATRLiteManager.SetDisconnected(ex);
            }
        }

        /// <summary>
        /// Accessor for whether or not to stop creating transactions on RFID whoops
        /// </summary>
        public bool StopTransaction
        {
            // The setter logs every change at debug level, so the log shows each temporary clear
            // and restore made around issue and return creation.
            get => _noTrans;
            set 
            {
                ATRLiteManager.Logger.DebugFormat("Setting StopTransaction to {0}", value);
                _noTrans = value;
            }
        }

        /// <summary>
        /// Builds an Issue transaction from the cached tag and the current work order, marks the
        /// tag Unavailable, rewrites the cache and, unless StopTransaction is set, queues the
        /// transaction. It then takes the station's default quantity out of its bin. The cached
        /// entry it returns is the one callers should keep.
        /// </summary>
        internal LocalRFID CreateTagIssue(LocalRFID rfid, string employee,
            string user1, string user2, string user3, string user4, string user5, string user6)
        {
            // The cache is written before anything else, and the instance it returns is the one
            // that is changed and written again below.
            rfid = LocalRFIDCache.WriteCache(rfid.RFID, rfid);

            AtrLiteTrans Trans1 = AtrLiteTrans.Create();

            // The crib is derived only from a non-empty effective bin. Otherwise the transaction
            // keeps whatever Create gave it.
            if (!string.IsNullOrEmpty(rfid.EffectiveCribBin))
                Trans1.Crib = MachineUtilities.CribOf(rfid.EffectiveCribBin);

            // An empty or null employee argument falls back to the current or default employee.
            Trans1.EmployeeID = string.IsNullOrEmpty(employee)
                                    ? ATRLiteManager.Global.CurrentEmployeeOrDefault
                                    : employee;
            Trans1.User1 = user1;
            Trans1.User2 = user2;
            Trans1.User3 = user3;
            Trans1.User4 = user4;
            Trans1.User5 = user5;
            Trans1.User6 = user6;
            // A tag that has a server RFIDNo is referenced by it. A tag known only locally is
            // referenced by its local number in OtherRfidNo.
            if (rfid.RFIDNo.HasValue)
            {
                Trans1.RFIDNo = rfid.RFIDNo;
            }
            else
            {
                Trans1.OtherRfidNo = rfid.LocalRFIDNo;
            }
            Trans1.Item = rfid.ItemNumber;
            Trans1.CribBin = rfid.EffectiveCribBin;
            Trans1.SerialID = rfid.SerialID;
            Trans1.WONo = (ATRLiteManager.Global.CurrentWO is null) ? ((int?)null) : ATRLiteManager.Global.CurrentWO.WONo;

            Trans1.TransTime = LocalDateTimeHelper.CurrentTime;
            Trans1.UpdateStatus = (byte?)AtrLiteTrans.AtrLiteTransStatusChange.UpdateStatus.Local;
            Trans1.Mode = (byte?)RFIDTransType.Issue;

            // An empty or unknown bin gives a null station. The quantity then defaults to 1 and no
            // bin count is changed.
            var station = ValviVik.ATR.Data.STATION.Get(rfid.EffectiveCribBin);

            bool isSerialized = false;
            if (station != null)
            {
                isSerialized = station.IsSerialized;
                Trans1.Quantity = station.EffectiveDefaultQty;
                Trans1.LotNo = station.StationLotNo;
            }
            else
            {
                Trans1.Quantity = 1;
            }

            // One timestamp is shared by the transaction, LastTransaction and the status change,
            // so all three agree.
            DateTime whenIssued = Trans1.TransTime.Value;
            rfid.LastTransaction = whenIssued;

            bool wasConnected = ATRLiteManager.Connected;
            Exception ex = null;

            rfid.StatusChange(LocalRFID.RFIDStatus.Unavailable, employee, _myCrib,
                Trans1, whenIssued, ref wasConnected, out ex);

            // Either a serialized station or a serial ID on the tag sets SerialStatus to 2 for an
            // issue. CreateTagReturn sets 1 in the same case.
            if (isSerialized || !string.IsNullOrEmpty(rfid.SerialID))
            {
                rfid.SerialStatus = 2;
            }

            // A failed status change is recorded by switching the manager to disconnected. The
            // issue goes on regardless.
            if (ex != null)
            {
                ATRLiteManager.SetDisconnected(ex);
            }

            rfid = LocalRFIDCache.WriteCache(rfid.RFID, rfid);

            // When StopTransaction is set, the transaction is dropped while the status change and
            // bin count change still happen.
            if (!StopTransaction)
            {
                ATRLiteManager.Global.AddPendingTransaction(Trans1);
            }

            if (station != null)
            {
                // A null BinQuantity counts as 0. For example, 5 with a default quantity of 1
                // becomes 4, and null with a default quantity of 2 becomes -2.
                station.BinQuantity = station.BinQuantity.GetValueOrDefault() - station.EffectiveDefaultQty;
                if (station.IsSavable)
                {
                    // Any exception from Save is caught and ignored, so the issue result does not
                    // depend on the station being stored.
                    try
                    {
                        station.Save();
                    }
                    catch { }
                }
            }

            return rfid;
        }

        /// <summary>
        /// Mirrors CreateTagIssue for returns. It chooses a ReturnUsable, ReturnFod or
        /// ReturnUnusable mode, marks the tag Available and adds the default quantity back to the
        /// station's bin. A null tag is logged and gives null with no other effect.
        /// </summary>
        internal LocalRFID CreateTagReturn(LocalRFID rfid, string employee, bool blankUserFields)
        {
            if (rfid is null)
            {
                ATRLiteManager.Logger.Error("NULL RFID!");
                return null;
            }

            rfid = LocalRFIDCache.WriteCache(rfid.RFID, rfid);

            AtrLiteTrans Trans1 = null;
            DateTime timestamp = LocalDateTimeHelper.CurrentTime;

            // With SuppressReturns set, no transaction is built. The tag is still marked Available
            // and cached, but LastTransaction, SerialStatus and the bin quantity are left
            // unchanged.
            if (!Settings.Default.SuppressReturns)
            {
                Trans1 = AtrLiteTrans.Create();

                if (!string.IsNullOrEmpty(rfid.EffectiveCribBin))
                    Trans1.Crib = MachineUtilities.CribOf(rfid.EffectiveCribBin);

                Trans1.EmployeeID = string.IsNullOrEmpty(employee) ? ATRLiteManager.Global.CurrentEmployeeOrDefault : employee;
                // blankUserFields replaces the current user fields with empty strings. The regular
                // whoops path and the serial status fix pass true.
                Trans1.User1 = blankUserFields ? string.Empty : ATRLiteManager.Global.CurrentUser1;
                Trans1.User2 = blankUserFields ? string.Empty : ATRLiteManager.Global.CurrentUser2;
                Trans1.User3 = blankUserFields ? string.Empty : ATRLiteManager.Global.CurrentUser3;
                Trans1.User4 = blankUserFields ? string.Empty : ATRLiteManager.Global.CurrentUser4;
                Trans1.User5 = blankUserFields ? string.Empty : ATRLiteManager.Global.CurrentUser5;
                Trans1.User6 = blankUserFields ? string.Empty : ATRLiteManager.Global.CurrentUser6;
                Trans1.TransTime = timestamp;
                Trans1.UpdateStatus = (byte?)AtrLiteTrans.AtrLiteTransStatusChange.UpdateStatus.Local;
                if (rfid.RFIDNo.HasValue)
                {
                    Trans1.RFIDNo = rfid.RFIDNo;
                }
                else
                {
                    Trans1.OtherRfidNo = rfid.LocalRFIDNo;
                }
                Trans1.Item = rfid.ItemNumber;
                Trans1.CribBin = rfid.EffectiveCribBin;
                Trans1.SerialID = rfid.SerialID;
                Trans1.WONo = (ATRLiteManager.Global.CurrentWO is null) ? ((int?)null) : ATRLiteManager.Global.CurrentWO.WONo;

                Inventry item = null;
                RFIDTransType returnMode = RFIDTransType.ReturnUsable;

                // An item is looked up only when the tag carries an item number, so tags without
                // one always return as ReturnUsable here.
                if (!string.IsNullOrEmpty(rfid.ItemNumber))
                {
                    item = Inventry.Get(rfid.ItemNumber);
                }

                if (!(item is null))
                {
                    // An item of type Fod is returned as ReturnFod only while the FODCrib setting
                    // is false. In a FOD crib it stays ReturnUsable.
                    if (item.ItemType.GetValueOrDefault() == (int)Inventry.InventoryType.Fod && Settings.Default.FODCrib == false)
                    {
                        returnMode = RFIDTransType.ReturnFod;
                    }
                }

                Trans1.Mode = (byte?)returnMode;

                var station = ValviVik.ATR.Data.STATION.Get(rfid.EffectiveCribBin);

                var isSerialized = false;

                if (!(station is null))
                {
                    isSerialized = station.IsSerialized;
                    Trans1.Quantity = station.EffectiveDefaultQty;
                    Trans1.LotNo = station.StationLotNo;
                }
                else
                {
                    Trans1.Quantity = 1;
                }


                // Returning a serialized item sets SerialStatus to 1.
                if (isSerialized || !string.IsNullOrEmpty(rfid.SerialID))
                {
                    rfid.SerialStatus = 1;
                }


                rfid.LastTransaction = timestamp;

            }

            // The status change is recorded under the current or default employee, while the
            // transaction uses the employee argument when one is given. Trans1 may be null here
            // when returns are suppressed.
            var connectedToSqlSvcValue = ATRLiteManager.Connected;
            Exception ex = null;
            rfid.StatusChange(LocalRFID.RFIDStatus.Available, ATRLiteManager.Global.CurrentEmployeeOrDefault,
                _myCrib, Trans1, timestamp,
                ref connectedToSqlSvcValue, out ex);

            if (ex != null)
            {
                ATRLiteManager.SetDisconnected(ex);
            }

            rfid = LocalRFIDCache.WriteCache(rfid.RFID, rfid);

            // The mode switch happens after StatusChange has received the transaction and before
            // the transaction is queued. Only a serial ID listed in ChosenUnusables triggers it.
            if (!(Trans1 is null) && !string.IsNullOrEmpty(Trans1.SerialID) && ATRLiteManager.Global.ChosenUnusables.Contains(Trans1.SerialID))
            {
                ATRLiteManager.Logger.Info($"'{Trans1.SerialID}' was chosen as Unusable! Switching return mode '{Trans1.Mode}' to 'ReturnUnusable'");
                Trans1.Mode = (byte?)RFIDTransType.ReturnUnusable;
            }

            // Queuing needs three things: StopTransaction cleared, a transaction built and the
            // transaction reporting itself as savable.
            if (!StopTransaction && !(Trans1 is null) && Trans1.IsSavable)
            {
                ATRLiteManager.Global.AddPendingTransaction(Trans1);
            }

            // The bin count changes only when a transaction was built, so returns under
            // SuppressReturns leave it alone. For example, 4 plus a default quantity of 1 becomes
            // 5, whether or not the transaction was queued.
            if (!(Trans1 is null))
            {
                var station = ValviVik.ATR.Data.STATION.Get(rfid.EffectiveCribBin);
                if (!(station is null))
                {
                    station.BinQuantity = station.BinQuantity.GetValueOrDefault() + station.EffectiveDefaultQty;
                    if (station.IsSavable)
                    {
                        try
                        {
                            station.Save();
                        }
                        catch { }
                    }
                }
            }

            return rfid;
        }

        /// <summary>
        /// This function handles Whoops events the way they're handled during Assignment Mode,
        /// that is, the Whoops event is raised for the tag.
        /// </summary>
        /// <param name="tag">Tag that was read</param>
        public void HandleAssignModeWhoops(RFIDTagInfo tag)
        {
            // In assign mode no cache or status change is made. The read is only passed on to the
            // Whoops subscribers.
            OnWhoops(tag);
        }

        /// <summary>
        /// Accessor for RFID tags (assigned or unassigned) associated with
        /// a tagged object, such as a bin or a serial number)
        /// </summary>
        public RFIDTagCaptureObject TagCapture
        {
            // Created on first use. BeginTagAssignment sets the field to null in its finally
            // block, so each assignment starts with a fresh capture object.
            get 
            {
                if (_tagCapture is null)
                {
                    _tagCapture = RFIDTagCaptureObject.Create();
                }
                return _tagCapture; 
            }
        }

        /// <summary>
        /// Read/Write accessor for the tagged object, such as a bin or a serial number.
        /// </summary>
        public IAcceptRfidAssignment TagAssignee { get; internal set; }

        /// <summary>
        /// Assign RFID tag to an RFID Assignee.
        /// </summary>
        /// <returns>List containing all tags that were assigned.</returns>
        public static List<RFIDTagAssignment> Assign(IAcceptRfidAssignment selected, Func<bool> approval)
        {
            // The capture type comes from the selected object before any rule is checked, so the
            // rule results read below apply to this kind of assignment.
            GlobalManager.TagCapture.SetCaptureType(selected);
            // The tags are captured while the approval is asked; until then none is required.
            GlobalManager.TagCapture.Capturing = true;
            GlobalManager.TagAssignee = selected;

            // && binds tighter than ||, so this asks for an INVENTRY that tracks lots or a STATION
            // whose inventory item tracks lots.
            if (selected is INVENTRY inv && inv.TrackLotNumber || 
                selected is ValviVik.CribMaster.Data.STATION sta && sta.InventoryItem != null && sta.InventoryItem.TrackLotNumber)
            { 
                // The item number comes from whichever type matched. A null lot leaves LotNo unset
                // and the rules are not rechecked.
                var lot = ATRLiteManager.Global.GetLotNumber(selected is INVENTRY ? ((INVENTRY)selected).ItemNumber : ((ValviVik.CribMaster.Data.STATION)selected).InventoryItem.ItemNumber, null);
                if (!(lot is null))
                {
                    GlobalManager.TagCapture.LotNo = lot.LotNo;
                    GlobalManager.TagCapture.RecheckRules();
                }
            }

            // look for common rules
            foreach (var brokenRule in GlobalManager.TagCapture.BrokenRulesCollection.Where(rule => rule.Severity == RuleSeverity.Error))
            {
                // The loop returns on the first error, so at most one error message is shown and
                // no tags are captured.
                var errMsg = string.Format(ATRMessage.Assigment_Error, selected.ToString(), brokenRule.Description);
                ATRLiteManager.Global.OnWarningMessage(errMsg, MessageBoxButtons.OK);
                return null;
            }
            foreach(var brokenRule in GlobalManager.TagCapture.BrokenRulesCollection.Where(rule => rule.Severity == RuleSeverity.Warning))
            {
                // Each warning needs its own OK. Cancel on any one of them aborts the assignment
                // and gives null.
                var warningMessage = string.Format(ATRMessage.Press_OK_to_continue_press_Cancel_to_cancel_assigment, brokenRule.Description);
                if (ATRLiteManager.Global.OnWarningMessage(warningMessage, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return null;
                }
            }

            // The approval delegate is added to the event for this assignment only and removed
            // afterwards.
            GlobalManager.TagAssignmentApproval += approval;
            // The finally block detaches the approval delegate even when BeginTagAssignment
            // throws, so a later assignment never sees it.
            try
            {
                return GlobalManager.BeginTagAssignment();
            }
            finally
            {
                GlobalManager.TagAssignmentApproval -= approval;
            }
        }

        /// <summary>
        /// Gets/sets whether or not RFID Assignment Mode is on or off.
        /// </summary>
        public bool AssignMode
        {
            // Nothing happens when the value does not change. A change is pushed to every RFID
            // machine.
            get => _assignMode;
            set
            {
                if (_assignMode != value)
                {
                    _assignMode = value;
                    foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
                    {
                        machine.AssignMode = value;
                        if (machine is IRfidRescan rescanner)
                        {
                            // Removing with a new delegate works because delegates compare equal
                            // when their target and method match. The handler is attached again
                            // only when assign mode ends, so rescans are not processed during an
                            // assignment.
                            rescanner.RescanResults -= new EventHandler<RescanEventArgs>(ATRLiteRFID_RescanResults);
                            if (!value)
                            {
                                rescanner.RescanResults += new EventHandler<RescanEventArgs>(ATRLiteRFID_RescanResults);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// This function sets up assignment mode.
        /// </summary>
        public List<RFIDTagAssignment> BeginTagAssignment()
        {
            // Returns the saved tags, or null when approval is refused, the capture is invalid or
            // the save fails. The finally block always ends assign mode and clears the capture and
            // the assignee.
            List<RFIDTagAssignment> toRet = null;

            try
            {
                AssignMode = true;
                // Every RFID machine is cast to IPassiveIssue. A machine that does not implement
                // it throws InvalidCastException here.
                if (MachineManager.GlobalManager.HaveRFIDMachine())
                {
                    foreach (var rfidMachine in MachineManager.GlobalManager.GetRfidMachines())
                    {
                        ((IPassiveIssue)rfidMachine).EndIssue += m_EndIssue;
                        ((IPassiveIssue)rfidMachine).BeginIssue();
                    }
                }

                // Approval is asked before validity is checked, and a false result from either
                // skips the save.
                if (RequestTagAssignmentApproval() && TagCapture.IsValid)
                {
                    try
                    {
                        // Save returns the saved object, which replaces the field, so TagCapture
                        // below refers to the saved tags.
                        _tagCapture = TagCapture.Save();

                        SaveAssignedTagsLocally(_tagCapture);

                        // The tags are copied into a new list before the finally block sets
                        // _tagCapture to null.
                        toRet = TagCapture.Tags.ToList();

                        Speecher.Speak(String.Format(ATRMessage._0_tags_assigned, TagCapture.TagCount));
                    }
                    catch (Exception ex)
                    {
                        // The error rules of the capture are reported together with the exception.
                        // The method then returns null.
                        string saveErrors = TagCapture.BrokenRulesCollection.ToString(Csla.Validation.RuleSeverity.Error);

                        ATRLiteManager.Global.OnErrorMessage(ATRMessage.Unable_to_assign_tags, saveErrors, true, ex);
                    }
                }
            }
            finally
            {
                AssignMode = false;
                _tagCapture = null;
                TagAssignee = null;
            }

            return toRet;
        }

        /// <summary>
        /// The handler detaches itself, so each BeginIssue call gets exactly one EndIssue callback.
        /// The issued list is not used.
        /// </summary>
        private void m_EndIssue(IPassiveIssue pi, IList<PassiveIssueObject> issued)
        {
            pi.EndIssue -= m_EndIssue;
        }

        /// <summary>
        /// Copies each saved assignment into the local cache as an Available tag and adds its
        /// number to the domestic list of every machine that keeps one. Tags without an RFIDObject
        /// are skipped.
        /// </summary>
        private void SaveAssignedTagsLocally(RFIDTagCaptureObject tagCapture)
        {
            // Save local RFID records for tag assignments made via readers ready to be saved.  
            if(MachineManager.GlobalManager.HavePort() == false || tagCapture.CaptureType == RFIDTagCaptureType.NewTags)
            {
                foreach (var tagReference in tagCapture.Tags)
                {
                    var rfidObj = tagReference.RFIDObject;

                    if (!(rfidObj is null))
                    {
                        var localTag = GlobalManager.LocalRFIDCache.ReadCache(tagReference.RFID);

                        if (localTag is null)
                        {
                            // A new entry is not written until its fields and status are set
                            // below.
                            localTag = GlobalManager.LocalRFIDCache.AddNew(tagReference.RFID);
                        }
                        localTag.RFIDNo = rfidObj.RFIDNo;
                        localTag.CribBin = rfidObj.CribBin;
                        localTag.EmployeeID = rfidObj.EmployeeID;
                        localTag.ItemNumber = rfidObj.ItemNumber;
                        localTag.SerialID = rfidObj.SerialID;
                        localTag.LotNo = rfidObj.LotNo;

                        var connectedToSqlSvc = ATRLiteManager.Connected;
                        Exception ex;
                        localTag.StatusChange(
                            LocalRFID.RFIDStatus.Available,
                            ATRLiteManager.Global.CurrentEmployeeOrDefault,
                            ATRLiteManager.Global.ClientCrib,
                            null,
                            LocalDateTimeHelper.CurrentTime,
                            ref connectedToSqlSvc,
                            out ex);

                        if (ex != null)
                        {
                            ATRLiteManager.SetDisconnected(ex);
                        }

                        // The cache is written before any machine is told about the tag, so the
                        // domestic list never names a tag the cache lacks.
                        localTag = GlobalManager.LocalRFIDCache.WriteCache(localTag);

                        foreach(var machine in MachineManager.GlobalManager.Machines.Where((m) => m is IHandleDomesticTags).Select(m => m as IHandleDomesticTags))
                        {
                            machine.AddToDomestic(tagReference.RFID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks whether the captured tags may be assigned.
        /// </summary>
        /// <returns>True if the assignment is approved.</returns>
        private bool RequestTagAssignmentApproval()
        {
            // Any error rule refuses the approval before the event is consulted.
            if (TagCapture is null || TagCapture.BrokenRulesCollection.ErrorCount > 0)
            {
                return false;
            }

            // With no subscriber the assignment is approved. With several, the value comes from
            // the last delegate invoked, as with any multicast delegate that returns a value.
            if (TagAssignmentApproval != null)
            {
                return TagAssignmentApproval();
            }

            return true;
        }

        #region Unassigners

        /// <summary>
        /// Unassigns the RFID tag on this bin.
        /// </summary>
        /// <param name="station">Station object that wants to unassign the tag on it.</param>
        public bool Unassign(ValviVik.CribMaster.Data.STATION station)
        {
            // The first RFID row for the bin, ordered by RFID, is the one unassigned. No row gives
            // null, which leads to the "not assigned" path.
            string bin = station.CribBin;
            RFID r = RFID.GetFirst("CRIBBIN = {0}", "RFID", bin);

            return Unassign(bin, "CribBin", r);
        }

        /// <summary>
        /// Unassigns the RFID tag on this serial.
        /// </summary>
        /// <param name="serial">ItemSerial object that wants to unassign the tag on it.</param>
        public bool Unassign(ItemSerial serial)
        {
            // The same lookup is made by serial ID, and "Serial ID" is the type label shown in the
            // message.
            string sn = serial.SerialID;
            RFID r = RFID.GetFirst("SERIALID = {0}", "RFID", sn);

            return Unassign(sn, "Serial ID", r);
        }

        /// <summary>
        /// Unassigns the RFID tag on this identifier.
        /// </summary>
        /// <param name="id">Identifier for the RFID tag.</param>
        public bool Unassign(string id, string type, RFID rfid)
        {
            // With no UnassignConfirmation set, the tag is unassigned without a prompt. Then a
            // null rfid gives false. With a confirmation set, a null rfid shows an OK message and
            // gives true without changing anything.
            DialogResult answer = DialogResult.Yes;
            string message = UnassignMessage(id, type, rfid);

            if (UnassignConfirmation != null)
            {
                if (!(rfid is null))
                {
                    answer = UnassignConfirmation(message, MessageBoxButtons.YesNo);
                }
                else
                {
                    UnassignConfirmation(message, MessageBoxButtons.OK);
                    return true;
                }
            }

            bool ret = false;
            if (answer == DialogResult.Yes )
            {
                // Only a Yes answer unassigns, and the result of the save becomes the return
                // value.
                ret = UnassignRfidTag(rfid); 
            }
            return ret;
        }

        public bool UnassignRfidTag(int rfidNo)
        {
            var rfid = RFID.Get(rfidNo);
            // The record is loaded by its number. A null result gives false.
            return UnassignRfidTag(rfid);
        }

        public bool UnassignRfidTag(RFID rfid)
        {
            bool ret = false;

            if (!(rfid is null))
            {
                // The assignment and the lot number are both cleared before the save, so a later
                // assignment starts without the old lot.
                rfid.ClearAssignment();
                rfid.LotNo = null;

                try
                {
                    // The saved object is kept only in the local variable, and success is reported
                    // as true.
                    rfid = rfid.Save();
                    ret = true;
                }
                catch (Exception ex)
                {
                    // A save failure is logged and gives false. The exception is not passed on to
                    // the caller.
                    string message = "Unable to unassign RFID record";
                    ATRLiteManager.Logger.Error(message, ex);
                    ret = false;
                }
            }
                
            return ret;
        }

        private string UnassignMessage(string id, string type, RFID rfid)
        {
            if (rfid != null)
            {
                // The confirmation text names the tag and the object it is on, so the user can see
                // what would be unassigned.
                return string.Format(ATRMessage.Tag_0_is_assigned_to_1_2_Are_you_sure_you_want_to_UNASSIGN_the_tag,rfid.RFIDMember, type, id);
            }
            
            return string.Format(ATRMessage._0_1_is_not_assigned_to_a_tag_Press_Ok_to_continue,type, id);
        }

        /// <summary>
        /// Unassigns the RFID tag on this object.
        /// </summary>
        /// <param name="o">Entity that wants to unassign the tag on it (such as ItemSerial or Station)</param>
        public bool Unassign(object o)
        {
            // Only ItemSerial and STATION are dispatched. Any other object, including null, gives
            // false.
            if (o is ItemSerial serial)
            {
                return Unassign(serial);
            }
            else if (o is ValviVik.CribMaster.Data.STATION station)
            {
                return Unassign(station);
            }

            return false;
        }

        /// <summary>
        /// Read/write accessor for how to notify the user(s) of a potentially
        /// destructive unassignment operation. If a user tries to unassign
        /// an object with a tag on it, this function is called, and the
        /// function that's attached to the accessor should be called first.
        /// </summary>
        public Func<string, MessageBoxButtons, DialogResult> UnassignConfirmation { get; set; }
        #endregion

        /// <summary>
        /// Event object to check whether or not to allow assignment.
        /// If the delegate/event handler returns true, allow assignment.
        /// Otherwise, disallow assignment
        /// </summary>
        public event Func<bool> TagAssignmentApproval;


        /// <summary>
        /// Makes up to three attempts. Only exceptions whose innermost exception is a
        /// PersistenceException count as a failed attempt, and any other exception is rethrown. For
        /// example, two failures then a success gives true, while three failures give false.
        /// </summary>
        public bool HandleRegularWhoops(RFIDTagInfo tag)
        {
            var worked = false;

            var tried = 0;

            while (tried < 3)
            {
                try
                {
                    worked = HandleRegularWhoopsDirect(tag);
                    break;
                }
                catch (Exception ex)
                {
                    PersistenceException pe;

                    if ((pe = (ExceptionHelper.GetInnermostException(ex) as PersistenceException)) != null)
                    {
                        ATRLiteManager.Logger.Info($"Retrying WHOOPS processing on {tag}", pe);
                        tried++;
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            // The items-out check runs after every attempt loop that does not throw, including the
            // early false during a download.
            CheckItemsOut();

            return worked;
        }

        /// <summary>
        /// Returns false only during a download, which makes m_TagAdded discard the read. Unknown
        /// tags go to InvaderDetected when only this crib's tags are reported. Otherwise the tag is
        /// made Available, a return is recorded unless a matching issue is removed, and the Whoops
        /// event is raised.
        /// </summary>
        private bool HandleRegularWhoopsDirect(RFIDTagInfo tag)
        {
            if(ATRLiteManager.Global.CurrentlyDownloading)
            {
                return false;
            }

            // The cache is read through GlobalManager rather than this, which is the same object
            // because the class has only one instance.
            var existingTag = GlobalManager.LocalRFIDCache.ReadCache(tag.TagNumber);

            // When only this crib's tags are reported, an unknown tag goes to InvaderDetected as
            // Available and gives true without a Whoops event.
            if (existingTag is null && Settings.Default.RFIDReportMyTagsOnly)
            {
                GlobalManager.InvaderDetected(tag.TagNumber, LocalRFID.RFIDStatus.Available);
                return true;
            }

            if (existingTag is null)
            {
                existingTag = GlobalManager.LocalRFIDCache.AddNew(tag.TagNumber);
                existingTag = GlobalManager.LocalRFIDCache.WriteCache(existingTag);
            }

            // The status is changed under the tag's last employee, with no transaction, only when
            // the tag is not already Available.
            if (!(existingTag is null) && existingTag.GetStatus != LocalRFID.RFIDStatus.Available)
            {
                bool newConnectionValue = ATRLiteManager.Connected;
                Exception ex = null;

                existingTag.StatusChange(LocalRFID.RFIDStatus.Available, existingTag.LastEmployee,
                    _myCrib, null, LocalDateTimeHelper.CurrentTime,
                    ref newConnectionValue, out ex);

                if (ex != null)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }

                existingTag = GlobalManager.LocalRFIDCache.WriteCache(existingTag);
            }

            // RemoveRFIDIssue receives both the server number and the local number. Only a false
            // result leads to a return transaction.
            if (!ATRLiteManager.Global.RemoveRFIDIssue(existingTag.RFIDNo, existingTag.LocalRFIDNo))
            {
                // StopTransaction is cleared only around the return so that the return is queued
                // after Initialize has set the flag. The previous value is put back.
                var save = StopTransaction;
                StopTransaction = false;
                // CreateTagReturn makes its own status change and cache write on top of the change
                // above, with blank user fields.
                existingTag = GlobalManager.CreateTagReturn(existingTag, existingTag.LastEmployee, true);
                StopTransaction = save;

                var isSerialized = false;

                if (!string.IsNullOrEmpty(existingTag.EffectiveCribBin))
                {
                    var station = ValviVik.ATR.Data.STATION.Get(existingTag.EffectiveCribBin);
                    
                    if (!(station is null))
                    {
                        isSerialized = station.IsSerialized;
                    }
                }

                // The serial status is set to 1 again and written here for serialized tags.
                if (!string.IsNullOrEmpty(existingTag.SerialID) || isSerialized)
                {
                    existingTag.SerialStatus = 1;
                    existingTag = GlobalManager.LocalRFIDCache.WriteCache(existingTag);                    
                }

            }

            OnWhoops(tag);
            return true;
        }

        /// <summary>
        /// Event object to alert attached parties of RFID whoops events.
        /// </summary>
        public event Action<RFIDTagInfo> Whoops;

        /// <summary>
        /// Event handler to run when a whoops occurs.
        /// </summary>
        /// <param name="tag"></param>
        public void OnWhoops(RFIDTagInfo tag)
        {
            // Logged at warn level even when no one subscribes. The tag can be null when called
            // from the rescan handler.
            ATRLiteManager.Logger.WarnFormat("WHOOPS! {0}", tag);

            if (!(Whoops is null))
            {
                Whoops(tag);
            }
        }

        /// <summary>
        /// Creates and loads the static LocalRFID.GlobalCache on first use. Every caller, including
        /// the LocalRFID code, shares that one cache.
        /// </summary>
        public LocalRfidCache LocalRFIDCache
        {
            get
            {
                if (LocalRFID.GlobalCache is null)
                {
                    LocalRFID.GlobalCache = new LocalRfidCache();
                    LocalRFID.GlobalCache.LoadCache();
                }

                return LocalRFID.GlobalCache;
            }
        }

        public void Initialize()
        {
            if (_initialized)
            {
                return;
            }

            // Reads during the initial harvest only mark tags Available, and StopTransaction stays
            // false until this method ends.
            _ignoreWhoops = true;
            StopTransaction = false;
            _myCrib = ATRLiteManager.Global.ClientCrib;
            _initialized = true;

            ATRLiteManager.Global.OnActionMessage(ATRMessage.Checking_for_Connection);
            try
            {
                ATRLiteManager.Global.OnActionMessage(ATRMessage.Merging_Domestic_Tag_List_to_Local_Table);
                // A merge failure switches the manager to disconnected and start-up goes on.
                DataSync.MergeDbStatusLocally(new DBLocalMerger());
            }
            catch (Exception ex)
            {
                ATRLiteManager.Logger.Error("Data Sync Error!");
                ATRLiteManager.SetDisconnected(ex);
            }
            finally
            {
                ATRLiteManager.Global.OnActionMessage("");
            }

            ATRLiteManager.Global.OnActionMessage(ATRMessage.Initializing_RFID_Reader);
            // All() is true for an empty sequence, so with no RFID machines the countdown still
            // runs.
            if (MachineManager.GlobalManager.GetRfidMachines().All((m) => m.TagReader.ReaderOk))
            {
                // The wait uses the first machine's Threshold, or 10 when it is 0, times three. A
                // threshold of 5 waits 15 seconds, and no machines waits 30 seconds.
                int count = MachineManager.GlobalManager.GetRfidMachines().Select((m) => m.Threshold).FirstOrDefault();
                if (count == 0)
                {
                    count = 10;
                }
                count *= 3;

                foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
                {
                    machine.TagReader.StartHarvesting();
                }

                while (count > 0)
                {
                    ATRLiteManager.Global.OnActionMessage(string.Format(ATRMessage.Obtaining_Initial_Tag_Harvest_0_seconds, count));
                    // One message and one second of sleep per step, on the calling thread.
                    Thread.Sleep(1000);
                    count--;
                }

                foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
                {
                    machine.InitialHarvestTaken = true;
                }

                // From here on, whoops reads go to regular handling and create returns.
                _ignoreWhoops = false;

                ATRLiteManager.Global.OnActionMessage(ATRMessage.Reconciling_Harvested_Tags_with_Local_RFID_Table);
                // The readers are checked again after the harvest. If any reader failed, no merge
                // is made and the user is told that no transactions will be created.
                if (MachineManager.GlobalManager.GetRfidMachines().All((m) => m.TagReader.ReaderOk))
                {
                    DataSync.MergeHarvestListToLocalRfid();
                }
                else
                {
                    ATRLiteManager.Global.OnErrorMessage(ATRMessage.Unable_to_initialize_RFID_Reader_No_transactions_will_be_created, true);
                }
            }
            else
            {
                ATRLiteManager.Global.OnErrorMessage(ATRMessage.Unable_to_initialize_RFID_Reader, true);
            }

            // Upload and download run only when connected. Failures here are not caught and leave
            // Initialize before StopTransaction is set.
            if (ATRLiteManager.Connected)
            {
                ATRLiteManager.Global.OnActionMessage(ATRMessage.Final_Synchronization);
                DataUploader.UploadPendingTransactions(true, null);
                ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Item_List);
                DataDownloader.GetItems();
                ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Bin_List);
                DataDownloader.GetStations();
                ATRLiteManager.Global.OnActionMessage("");
            }

            // From now on, issues and returns are queued only where a caller clears this flag for
            // the call.
            StopTransaction = true;
        }

        /// <summary>
        /// Pings the service and checks the licence before marking the manager connected and
        /// running the merge, reconcile, upload and download sequence. The early returns for a
        /// failed ping or licence do not raise DoneSyncing. After the connected flag is set,
        /// DoneSyncing is always raised by the finally block.
        /// </summary>
        public void SyncRFID()
        {
            ATRLiteManager.Global.OnActionMessage(ATRMessage.Attempting_to_connect);

            // A result of -1 means the ping failed, and the manager is switched to disconnected.
            if (ATRLiteManager.Global.PingService(Settings.Default.PingTimeout) == -1)
            {
                ATRLiteManager.SetDisconnected(new Exception("Ping timed out"));
                ATRLiteManager.Global.OnActionMessage("");
                return;
            }

            ATRLiteManager.Global.OnActionMessage("");

            // is this thing licensed?
            if (!LicenseHelper.CheckLicense())
            {
                return;
            }

            if (!LicenseHelper.VerifyCribDeviceComputerName())
            {
                return;
            }

            // everything okay, inform application we're ready to go
            ATRLiteManager.Connected = true;

            try
            {
                ATRLiteManager.Global.OnActionMessage(ATRMessage.Merging_Domestic_Tag_List_to_Local_Table);

                DataSync.MergeDbStatusLocally(new DBLocalMerger());

                ATRLiteManager.Global.OnActionMessage(ATRMessage.Reconciling_Harvested_Tags_with_Local_RFID_Table);

                // Harvested tags are reconciled only when every reader is OK. The rest of the sync
                // still runs when one is not.
                if (MachineManager.GlobalManager.GetRfidMachines().All((m) => m.TagReader.ReaderOk))
                {
                    DataSync.MergeHarvestListToLocalRfid();
                }

                CheckItemsOut();

                ATRLiteManager.Global.OnActionMessage(ATRMessage.Final_Synchronization);
                DataUploader.UploadPendingTransactions(true, null);
                ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Item_List);
                DataDownloader.GetItems();
                ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Bin_List);
                DataDownloader.GetStations();
            }
            catch (Exception ex)
            {
                // Any failure in the sequence is logged and skips the remaining steps. It does not
                // switch the manager to disconnected.
                ATRLiteManager.Logger.Error("RFID Sync error", ex);
            }
            finally
            {
                ATRLiteManager.Global.OnActionMessage("");
                if (DoneSyncing != null)
                {
                    DoneSyncing();
                }
            }
        }

        public void RefreshLocalRfidCache()
        {
            // When the cache does not yet exist, the property getter creates and loads it, and
            // this call loads it a second time.
            LocalRFIDCache.LoadCache();
        }

        /// <summary>
        /// Looks up this crib's first Unavailable cache entry that has the donor's bin
        /// (case-insensitive) and theMan as last employee. That entry takes over the donor's last
        /// employee and transaction time and is written back. When a transaction is given, its tag
        /// is swapped for that entry.
        /// </summary>
        private static void RFIDShuffleTagOwnership(LocalRFID theDonor, string theMan, AtrLiteTrans trans)
        {
            LocalRFID t = GlobalManager.LocalRFIDCache.LocateCacheEntry
                (r => r.LastCrib == ATRLiteManager.Global.ClientCrib &&
                      r.GetStatus == LocalRFID.RFIDStatus.Unavailable &&
                      r.CribBin != null && r.CribBin.Equals(theDonor.CribBin, StringComparison.CurrentCultureIgnoreCase) &&
                      r.LastEmployee.Equals(theMan, StringComparison.CurrentCultureIgnoreCase));

            if (!(t is null))
            {
                var s = $"Shifting ownership of tag {t.RFID} from employee {theMan} to employee {theDonor.LastEmployee}";
                ATRLiteManager.Logger.Info(s);

                t.LastTransaction = theDonor.LastTransaction;
                t.LastEmployee = theDonor.LastEmployee;

                t = GlobalManager.LocalRFIDCache.WriteCache(t);

                trans?.SwapRfid(t);
            }
        }

        /// <summary>
        /// Flushes the local RFID data and resyncs it on a worker thread.
        /// </summary>
        public void FlushAndResyncAsync()
        {
            // Runs on a thread-pool thread. FlushAndResync catches its own exceptions, so none
            // escape to the pool.
            ThreadPool.QueueUserWorkItem((state) => FlushAndResync());
        }

        /// <summary>
        /// An event that lets you know that the harvest is completed.
        /// </summary>
        public event Action DoneSyncing;

        /// <summary>
        /// Uploads pending transactions, wipes and reloads the local RFID rows, clears and
        /// re-harvests every reader with tag events detached, and then runs SyncRFID.
        /// CurrentlyDownloading makes regular whoops reads give false meanwhile. The finally block
        /// reattaches m_TagAdded exactly once and resets both flags.
        /// </summary>
        public void FlushAndResync()
        {
            try
            {
                ATRLiteManager.Global.CurrentlyDownloading = true;

                // FIRST THING TO DO - DUMP TRANSES
                DataUploader.UploadPendingTransactions(false, null);
                // A failed upload leaves the manager disconnected. The return skips the flush, but
                // the finally block still resets the flags and the handler.
                if (!ATRLiteManager.Connected)
                {
                    return;
                }

                _ignoreWhoops = true;

                ATRLiteManager.Global.OnActionMessage(ATRMessage.Clearing_Local_RFID_Cache);
                // Local rows are deleted in the store and the in-memory cache is emptied before it
                // is reloaded, so the reload reads the remaining rows.
                LocalRFID.DeleteAllDirect("localrfidno is not null");
                LocalRFIDCache.ClearCache();
                LocalRFIDCache.LoadCache();

                foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
                {
                    machine.TagReader.StopHarvesting();
                    // Tag events are detached before the harvest list is cleared, so reads during
                    // the countdown never reach m_TagAdded.
                    machine.TagAdded -= m_TagAdded;
                }

                ATRLiteManager.Global.OnActionMessage(ATRMessage.Clearing_Local_RFID_Harvest_List);

                int timeOutInSeconds = 10;
                foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
                {
                    machine.ClearCurrentTags();
                    if (machine is ILightControl lc)
                    {
                        lc.ControlLight(LightState.On);
                    }
                    else if (machine.HardwareInterface is ILightControl lc2)
                    {
                        lc2.ControlLight(LightState.On);
                    }

                    machine.InitialHarvestTaken = false;
                    machine.TagReader.StartHarvesting();
                    // The threshold of the last machine in the loop sets the wait. For thresholds
                    // 5 then 8 the wait is 8 seconds, and with no machines the wait stays at 10.
                    timeOutInSeconds = machine.Threshold;
                }

                while (timeOutInSeconds > 0)
                {
                    ATRLiteManager.Global.OnActionMessage(string.Format(ATRMessage.Obtaining_Initial_Tag_Harvest_0_seconds, timeOutInSeconds));
                    Thread.Sleep(1000);
                    timeOutInSeconds--;
                }

                foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
                {
                    machine.InitialHarvestTaken = true;
                    // Removing before adding keeps one subscription whether or not the handler was
                    // attached, because removing an absent handler does nothing.
                    machine.TagAdded -= m_TagAdded;
                    machine.TagAdded += m_TagAdded;
                }

                ATRLiteManager.Global.OnActionMessage(ATRMessage.Syncing_RFID_List);

                SyncRFID();
            }
            catch (Exception ex)
            {
                ATRLiteManager.Logger.Error("Error flushing and refreshing", ex);
            }
            finally
            {
                _ignoreWhoops = false;
                ATRLiteManager.Global.CurrentlyDownloading = false;
                foreach (var machine in MachineManager.GlobalManager.GetRfidMachines())
                {
                    machine.TagAdded -= m_TagAdded;
                    machine.TagAdded += m_TagAdded;
                }
            }
        }

        /// <summary>
        /// Holds the last result that CheckItemsOut computed. It is updated only when ItemsOut has
        /// subscribers.
        /// </summary>
        public bool ItemsCurrentlyOut { get; set; }

        public void CheckItemsOut()
        {
            CheckItemsOut(ItemsOutExist);
        }

        public void CheckItemsOut(Func<bool> itemsOutChecker)
        {
            // With no subscriber the checker is never called, so the light bars are not updated
            // either.
            if (!(ItemsOut is null))
            {
                ItemsOutEventArgs args = new ItemsOutEventArgs();
                args.ItemsOutExist = itemsOutChecker();
                this.ItemsCurrentlyOut = args.ItemsOutExist;
                ItemsOut(this, args);
            }
        }

        public event EventHandler<ItemsOutEventArgs> ItemsOut;

        public class ItemsOutEventArgs : EventArgs
        {
            public bool ItemsOutExist { get; set; }
        }

        /// <summary>
        /// A static lock, so overlapping calls from reader events and sync threads run the
        /// items-out query and the light bar update one at a time.
        /// </summary>
        private static object _itemsoutexistLock = new object();

        private bool ItemsOutExist()
        {
            lock (_itemsoutexistLock)
            {
                bool ret = false;
                // The items-out test is made for this crib, and its result drives the light bars
                // before it is returned.
                if (ItemsOutDisplayObjectList.ItemsOutExistInThisCrib())
                {
                    ret = true;
                }

                DealWithLightBar(ret);

                return ret;
            }
        }
        /// <summary>
        /// Supplied by the host. It must be set before InitializeRFID, ItemsOutExist or
        /// DealWithLightBar runs.
        /// </summary>
        public static Func<IEnumerable<ILightBar>> GetLightBars { get; set; }

        /// <summary>
        /// Groups the light bars by crib: a bar that is also a machine uses the machine's crib, any
        /// other uses ClientCrib. For each group it sets the items-out or calibration state, the
        /// unusable-returned state and the foreign-tags state. The same itemsOutExist flag applies
        /// to every group.
        /// </summary>
        internal static void DealWithLightBar(bool itemsOutExist)
        {
            IEnumerable<ILightBar> lbs = GetLightBars();
            Dictionary<int, List<ILightBar>> lightBars = new Dictionary<int, List<ILightBar>>();
            foreach (var lb in lbs)
            {
                int crib = lb is IMachine ? ((IMachine)lb).Crib : ATRLiteManager.Global.ClientCrib;

                if (!lightBars.ContainsKey(crib))
                {
                    lightBars.Add(crib, new List<ILightBar>());
                }

                lightBars[crib].Add(lb);
            }

            foreach (var keyPair in lightBars)
            {
                int crib = keyPair.Key;
                if (itemsOutExist)
                {
                    var offCalNotification = false;
                    // The calibration query runs only when connected. A query failure switches the
                    // manager to disconnected and the plain items-out state is shown.
                    if (ATRLiteManager.Connected)
                    {
                        try
                        {
                            // {0} is the group's crib and {1} the local current time. Serials
                            // count when their home crib or their bin's station crib matches and
                            // their gauge's next certification date has passed.
                            offCalNotification = ItemSerial.Count("STATUS = 2 AND (HOMECRIB = {0} OR EXISTS(SELECT * FROM STATION WHERE ITEMSERIAL.CRIBBIN = STATION.CRIBBIN AND STATION.CRIB = {0})) AND EXISTS(SELECT * FROM GAUGE WHERE GAUGE.SERIALID = ITEMSERIAL.SERIALID AND GAUGE.NEXTCERTIFYDATE < {1})", crib, System.DateTime.Now) > 0;
                        }
                        catch (Exception ex)
                        {
                            ATRLiteManager.SetDisconnected(ex);
                        }
                    }

                    if (offCalNotification)
                    {
                        foreach (var lb in keyPair.Value)
                        {
                            lb.ItemsOutAndOutOfCalibration();
                        }
                    }
                    else
                    {
                        foreach (var lb in keyPair.Value)
                        {
                            lb.ItemsOut();
                        }
                    }
                }
                else
                {
                    foreach (var lb in keyPair.Value)
                    {
                        lb.AllItemsIn();
                    }
                }

                var allTranses = AtrLiteTrans.GetAll();
                var fromCache = ATRLiteManager.Global.GetPendingTransactionsInProgress();

                // A ReturnUnusable transaction that is not yet uploaded, whether in the store or
                // in progress, lights the indicator. The continue then skips the foreign-tag
                // update for this crib.
                if (allTranses.Any(t1 => t1.UpdateStatus != (int)AtrLiteTrans.AtrLiteTransStatusChange.UpdateStatus.Uploaded
                    && t1.Mode == (int)RFIDTransType.ReturnUnusable) ||
                    fromCache.Any(t2 => t2.UpdateStatus != (int)AtrLiteTrans.AtrLiteTransStatusChange.UpdateStatus.Uploaded
                    && t2.Mode == (int)RFIDTransType.ReturnUnusable))
                {
                    foreach (var lb in keyPair.Value)
                    {
                        lb.UnusableReturned(true);
                    }
                    continue;
                }
                else
                {
                    // When disconnected and no such transaction exists, UnusableReturned is not
                    // called and the bars keep their previous state.
                    if (ATRLiteManager.Connected)
                    {
                        bool returned = false;

                        try
                        {
                            returned = ItemSerial.GetReadOnlyList
                                ("STATUS = 11 AND (HOMECRIB = {0} OR EXISTS(SELECT * FROM STATION WHERE ITEMSERIAL.CRIBBIN = STATION.CRIBBIN AND STATION.CRIB = {0})) AND EXISTS(SELECT * FROM RFID WHERE ITEMSERIAL.SERIALID = RFID.SERIALID OR ITEMSERIAL.CRIBBIN = RFID.CRIBBIN)",
                                "", crib)
                                .Any((u => {
                                    // A serial counts as returned when a cache entry matches its
                                    // serial ID (case-insensitive) or its non-empty bin and that
                                    // entry is Available.
                                    var serialInfo = GlobalManager.LocalRFIDCache.LocateCacheEntry(r => string.Equals(r.SerialID, u.SerialID, StringComparison.CurrentCultureIgnoreCase) || (!string.IsNullOrEmpty(u.CribBin) && string.Equals(r.CribBin, u.CribBin)));
                                    return (!(serialInfo is null)) && serialInfo.GetStatus == LocalRFID.RFIDStatus.Available;
                                })
                            );
                            foreach (var lb in keyPair.Value)
                            {
                                lb.UnusableReturned(returned);
                            }
                        }
                        catch (Exception ex)
                        {
                            ATRLiteManager.SetDisconnected(ex);
                        }
                    }
                }


                // With foreignOnly set, LiveTags ends up holding only the read tags that this crib
                // does not own.
                ForeignMerger fm = new ForeignMerger(true);
                fm.DoMerge();

                foreach (var lb in keyPair.Value)
                {
                    // The foreign-tags state is true when the merge found at least one such tag.
                    lb.ForeignTags(fm.LiveTags.Count() > 0);
                }
            }

        }

        /// <summary>
        /// Pairs cached tag rows with the tags the readers currently see, through the base class's
        /// merge hooks. Both lists are sorted by tag number, the same key that Compare uses. Each
        /// hook decides whether the row or read goes into LiveTags.
        /// </summary>
        internal class ForeignMerger : ListMergeEngine<LocalRFID, RFIDTagInfo>
        {
            /// <summary>
            /// When true, cached rows that were not read are dropped, and read tags that are
            /// transient or assigned to this crib are dropped as well.
            /// </summary>
            bool _foreignOnly;

            public ForeignMerger(bool foreignOnly)
            {
                _foreignOnly = foreignOnly;

                LiveTags = new List<LiveLocalRfid>();
            }

            public List<LiveLocalRfid> LiveTags { get; private set; }

            protected override int Compare(LocalRFID leftItem, RFIDTagInfo rightItem)
            {
                return string.Compare(leftItem.RFID, rightItem.TagNumber);
            }

            protected override IEnumerable<LocalRFID> GetLeftList()
            {
                // The cache contents are copied into a new list sorted by RFID, so the merge works
                // on a snapshot of the cache.
                return new List<LocalRFID>(ATRLiteRFID.GlobalManager.LocalRFIDCache.GetCacheContents(false).OrderBy(t => t.RFID));
            }

            protected override IEnumerable<RFIDTagInfo> GetRightList()
            {
                // Tags from all RFID machines are flattened into one list sorted by TagNumber. A
                // tag seen by two machines appears twice.
                return new List<RFIDTagInfo>(
                    MachineManager.GlobalManager.GetRfidMachines()
                    .SelectMany(m => m.GetCurrentTags(), (m, t) => new { m, t })
                    .OrderBy(a => a.t.TagNumber)
                    .Select(a => a.t));

            }

            protected override AdvanceFlag UnmatchedLeftItem(LocalRFID leftItem)
            {
                if (!_foreignOnly)
                {
                    LiveLocalRfid fil = new LiveLocalRfid(leftItem);
                    LiveTags.Add(fil);
                }
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override AdvanceFlag UnmatchedRightItem(RFIDTagInfo rightItem)
            {
                // A tag that is read but not in the cache is always kept, wrapped with no cached
                // row, whatever foreignOnly says.
                LiveLocalRfid fil = new LiveLocalRfid(null);
                fil.TagInfo = rightItem;
                LiveTags.Add(fil);
                return base.UnmatchedRightItem(rightItem);
            }

            protected override AdvanceFlag MatchedItem(LocalRFID leftItem, RFIDTagInfo rightItem)
            {
                // In foreign-only mode, transient tags and tags assigned to ClientCrib fall into
                // the empty branch and are not collected.
                if (_foreignOnly && (leftItem.TagType == RFID.TagTypes.Transient || leftItem.AssignedCrib.GetValueOrDefault(0) == ATRLiteManager.Global.ClientCrib))
                {

                }
                else
                {
                    LiveLocalRfid fil = new LiveLocalRfid(leftItem);
                    fil.TagInfo = rightItem;
                    LiveTags.Add(fil);
                }
                // After a match both lists move on, so each read pairs with at most one cached
                // row.
                return AdvanceFlag.AdvanceBoth;
            }
        }



        /// <summary>
        /// Gives the read-only stations whose Quantity is 0 or null, for the distinct non-empty
        /// effective bins in statuses. Null is returned when statuses is null, when disconnected,
        /// when there are no bins or when the fetch throws.
        /// </summary>
        public IEnumerable<ValviVik.CribMaster.Data.STATION> GetZeroPlantQtyStations(ItemsOutDisplayObjectList statuses)
        {
            if (statuses is null)
            {
                return null;
            }

            var crbs = statuses
                .Select(o => new { obj = o, cb = o.EffectiveCribBin })
                .Where(a => !string.IsNullOrEmpty(a.cb))
                .Select(a => a.cb).Distinct();

            if (ATRLiteManager.Connected && crbs.Count() > 0)
            {
                System.Collections.Generic.IEnumerable<ValviVik.CribMaster.Data.STATION> ret = null;
                try
                {
                    // The Where filter is deferred, so the quantity test runs when the caller
                    // enumerates the result.
                    ret = ValviVik.CribMaster.Data.STATION.GetReadOnlyList(crbs).Where(s => s.Quantity.GetValueOrDefault(0) == 0);
                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }

                return ret;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Expects a non-null sequence. Gives the open transfers for the serial IDs present, or
        /// null when no status carries a serial ID.
        /// </summary>
        public IEnumerable<Transfers> GetOpenTransfers(IEnumerable<ValviVik.CribMaster.Data.VRFIDSTATUS> statuses)
        {
            var serials = statuses
                .Where(o => !string.IsNullOrEmpty(o.SERIALID))
                .Select(o => o.SERIALID);

            if (serials.Count() > 0)
            {
                return Transfers.GetReadOnlyList(serials, "SERIALID").Where(o => o.TransferStatus == (int)Transfers.ImportStatusChange.ImportStatus.Open);
            }

            return null;
        }

        /// <summary>
        /// Processes a tag that is not in the local cache. A tag owned by this crib, as its crib or
        /// home crib, is added to the cache and gets a return or issue when the requested status
        /// differs. A tag owned by another crib is checked into last-seen when Available and
        /// tracked in _ignoreList. A tag unknown to the view is ignored from then on.
        /// </summary>
        public void InvaderDetected(string tagNumber, LocalRFID.RFIDStatus status)
        {
            // this is designed to insert new RFID records into the local RFID cache

            // first things first. If the thing in the ignore list IS status Available, we don't need to continue.
            if (_ignoreList.Contains(tagNumber) && status == LocalRFID.RFIDStatus.Available)
            {
                return;
            }

            // The server number, or -1 when the tag has none. The guess is stored on the new cache
            // entry as is, so it can be -1.
            int rfidSNGuess = TryToFindRfidNo(tagNumber);

            try
            {
                int crib = ATRLiteManager.Global.ClientCrib;

                VRFIDSTATUS tag = VRFIDSTATUS.GetFirst("RFID = {0}", "RFID", tagNumber);

                if (!(tag is null))
                {
                    // Ownership means that either the current crib or the home crib in the view
                    // equals ClientCrib.
                    if ((tag.CRIB.GetValueOrDefault(0) == crib || tag.HOMECRIB.GetValueOrDefault(0) == crib))
                    {
                        LocalRFID rfid = GlobalManager.LocalRFIDCache.AddNew(tagNumber);
                        rfid.RFIDNo = rfidSNGuess;
                        rfid.AssignedCrib = crib; // this is examined by collections in the VINVADERCNT view.

                        // A status change and its matching transaction are made only when the
                        // requested status differs from the new entry's initial status.
                        if (rfid.Status.Value != (int)status)
                        {
                            var empID = !string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) ? ATRLiteManager.Global.CurrentEmployee : ATRLiteManager.DefaultEmployee;

                            var connectedToSqlSvcValue = ATRLiteManager.Connected;
                            Exception ex = null;

                            rfid.StatusChange(status,
                                empID, ATRLiteManager.Global.ClientCrib, null, LocalDateTimeHelper.CurrentTime,
                                ref connectedToSqlSvcValue, out ex);

                            if (!(ex is null))
                            {
                                ATRLiteManager.SetDisconnected(ex);
                            }

                            // Empty employee arguments make the transaction fall back to the
                            // current or default employee. Queuing still depends on
                            // StopTransaction.
                            if(status == LocalRFID.RFIDStatus.Available)
                            {
                                rfid = GlobalManager.CreateTagReturn(rfid, string.Empty, false);
                            }
                            else if(status == LocalRFID.RFIDStatus.Unavailable)
                            {
                                rfid = GlobalManager.CreateTagIssue(rfid, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                            }
                        }

                        rfid = GlobalManager.LocalRFIDCache.WriteCache(rfid);
                    }
                    else if (!(tag is null))
                    {
                        if (status == LocalRFID.RFIDStatus.Available)
                        {
                            // The last-seen record gets the notation "TAG Available", and the tag
                            // is then ignored until it is reported Unavailable.
                            CheckIntoLastSeen(rfidSNGuess, string.Format("TAG {0}", status.ToString()));
                            _ignoreList.Add(tagNumber);
                        }
                        else if (status == LocalRFID.RFIDStatus.Unavailable)
                        {
                            _ignoreList.Remove(tagNumber);
                        }
                    }
                }
                else
                {
                    // A tag that the view does not know is added to the ignore list whatever the
                    // requested status.
                    _ignoreList.Add(tagNumber);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the view lookup, switches the manager to disconnected.
                ATRLiteManager.SetDisconnected(ex);
            }
        }

        /// <summary>
        /// Returns -1 for an empty number, a failed lookup or no matching row. Callers treat -1 as
        /// "no server record".
        /// </summary>
        private int TryToFindRfidNo(string tagNumber)
        {
            if (string.IsNullOrEmpty(tagNumber))
            {
                return -1;
            }

            RFID tag = null;
            try
            {
                tag = RFID.GetFirst("RFID = {0}", "RFID", tagNumber);
            }
            catch
            {
                tag = null;
            }

            return tag is null ? -1 : tag.RFIDNo;
        }

        /// <summary>
        /// Nothing is recorded for -1. For ClientCrib 3 the location passed is "ATR3".
        /// </summary>
        public static void CheckIntoLastSeen(int rfidNo, string notation)
        {
            if (rfidNo == -1)
            {
                return;
            }

            RFID.CheckIntoLastSeen(rfidNo, $"ATR{ATRLiteManager.Global.ClientCrib}", notation, ATRLiteManager.Global.ClientCrib);
        }

        /// <summary>
        /// Syncs, uploads the RFID transactions and then reconciles the rows of this crib whose
        /// RFID status and serial status disagree. A return is recorded where the tag is locally
        /// Available. An issue is recorded where the serial is Available, the tag is not, and the
        /// row's current crib is this one. Once Initialize has set StopTransaction, these calls
        /// change status and cache without queuing.
        /// </summary>
        public void FixSerialStatuses()
        {
            OnFixMessage("Starting Serial Status Fixing");
            SyncRFID();
            DataUploader.UploadRfidTransactions(this);

            // Only rows with a serial ID, no bin and both statuses set are taken, and only those
            // where exactly one of STATUS and SERIALSTATUS is 1.
            foreach (var rfid in VRFIDSTATUS.GetReadOnlyList("(CRIB = {0} OR HOMECRIB = {0}) AND SERIALID IS NOT NULL AND CRIBBIN IS NULL AND STATUS IS NOT NULL AND SERIALSTATUS IS NOT NULL AND ((STATUS = 1 AND SERIALSTATUS <> 1) OR (STATUS <> 1 AND SERIALSTATUS = 1))", "RFID", ATRLiteManager.Global.ClientCrib))
            {
                var tag = rfid.RFID;

                // A tag missing from the cache is created and written first, so the comparison
                // below always has an entry.
                var dbTag = GlobalManager.LocalRFIDCache.ReadCache(tag);

                if (dbTag is null)
                {
                    dbTag = GlobalManager.LocalRFIDCache.AddNew(tag);
                    dbTag = GlobalManager.LocalRFIDCache.WriteCache(dbTag);
                }

                // The local status is compared with the row's serial status. A null local status
                // counts as the default value.
                if (dbTag.Status.GetValueOrDefault() == (int)LocalRFID.RFIDStatus.Available && rfid.SERIALSTATUS != (int)RFID.StatusValues.Available)
                {
                    dbTag = GlobalManager.CreateTagReturn(dbTag, ATRLiteManager.DefaultEmployee, true);
                }
                else if (dbTag.Status.GetValueOrDefault() != (int)LocalRFID.RFIDStatus.Available && rfid.SERIALSTATUS == (int)RFID.StatusValues.Available)
                {
                    if(rfid.CRIB == ATRLiteManager.Global.ClientCrib)
                    {
                        dbTag = GlobalManager.CreateTagIssue(dbTag, ATRLiteManager.DefaultEmployee, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                    }
                }
            }
        }

        public event Action<string> FixMessage;

        /// <summary>
        /// Every message is logged before it is raised, so the log keeps the messages even when
        /// there is no subscriber.
        /// </summary>
        private void OnFixMessage(string msg)
        {
            ATRLiteManager.Logger.InfoFormat("Fix Msg: {0}", msg);

            if (FixMessage != null)
            {
                FixMessage(msg);
            }
        }

        /// <summary>
        /// Adds two counts over the cache contents. A row can be in both. For example, an
        /// Unavailable row with a bin that has a station, a serial ID and SerialStatus 2 counts
        /// once in each and adds 2.
        /// </summary>
        public int GetTagStatus()
        {
            int RFIDCrib = ATRLiteManager.Global.ClientCrib;
            int ret = 0;

            // The first count takes rows assigned to this crib that have a bin and a serial, an
            // existing station, and an Unknown or Unavailable status or a last crib that differs
            // from the assigned crib.
            int manageables = GlobalManager.LocalRFIDCache.GetCacheContents(false)
                .Where(r => !string.IsNullOrEmpty(r.CribBin))
                .Where(r => !string.IsNullOrEmpty(r.SerialID))
                .Where(r => r.AssignedCrib == RFIDCrib && (r.Status == (int)LocalRFID.RFIDStatus.Unknown || r.Status == (int)LocalRFID.RFIDStatus.Unavailable || r.AssignedCrib != r.LastCrib))
                .Where(r => ValviVik.ATR.Data.STATION.Exists(r.CribBin))
                .Count();

            ret = manageables;

            // The second count takes the same crib and status test over every row with a serial ID
            // whose SerialStatus is not 7, with or without a bin.
            int serials = GlobalManager.LocalRFIDCache.GetCacheContents(false)
                .Where(r => (!string.IsNullOrEmpty(r.SerialID)) && (r.SerialStatus != 7))
                .Where(r => r.AssignedCrib == RFIDCrib && (r.Status == (int)LocalRFID.RFIDStatus.Unknown || r.Status == (int)LocalRFID.RFIDStatus.Unavailable || r.AssignedCrib != r.LastCrib))
                .Count();

            ret += serials;

            return ret;
        }
    }
}
