/*
 * Drives a drawer-based storage machine, passing issue, return, adjust and receive requests to one
 * MatrixMachineInterface created in the constructor. Issue picks its behaviour from the global UI
 * state: a full issue through MatrixIssuer, a shopping-cart issue, or a plain drawer open.
 * Receiving goes to the nested MatrixReceiveHelper, and its per-bin results are passed on through
 * this machine's Received event. The helper groups purchase-order and transfer lines by item, then
 * by quantity, then by drawer. For each drawer it opens all the bins together on a background
 * task. It then blocks until the interface raises a drawer event other than Opened, and re-prompts
 * until the drawer closes or the user cancels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Controls.Interfaces;
using ValviVik.ATR.Controls;
using CommonResources;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using static ValviVik.ATR.Controls.UIController;

namespace MatrixMachine
{
    [FriendlyNameAttribute("FlipTop")]
    public class MatrixMachine : IMachine, IDisposable, ValviVik.ATR.Hardware.MachineSpecificBL.IAdjust, ICount, IIssue, IReturn, IReceive, IMultipleIssue
    {
        /// <summary>
        /// The single hardware interface behind every operation; it is also passed to each
        /// MatrixIssuer and MatrixReceiveHelper, so they all act on the same instance.
        /// </summary>
        private MatrixMachineInterface _machineInterface;

        public MatrixMachine()
        {
            _machineInterface = new MatrixMachineInterface();
        }

        /// <summary>
        /// The interface is fixed at construction, so the setter refuses replacement.
        /// </summary>
        public IMachineHardwareInterface HardwareInterface
        {
            get
            {
                return this._machineInterface;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Stored on the interface rather than here; Receive copies it into the helper's MyCrib to
        /// filter lines by crib.
        /// </summary>
        public int Crib
        {
            get
            {
                return _machineInterface.Crib;
            }
            set
            {
                this._machineInterface.Crib = value;
            }
        }

        /// <summary>
        /// Constant for every instance: issues are made by quantity and bin.
        /// </summary>
        public ValviVik.ATR.Hardware.IssueMode MachineIssueMode
        {
            get { return IssueMode.QuantityAndBin; }
        }

        public int CribType
        {
            get { return 31; }
        }

        #region Interfaces

        /// <summary>
        /// Only opens the bin's drawer; the result is whatever Open reports for that bin.
        /// </summary>
        public bool Adjust(string cribBin, int newQuantity)
        {
            return this._machineInterface.Open(cribBin);
        }
        public void Dispose()
        {
        }
        public void Initialize()
        {
            this._machineInterface.Initialize();
        }
        /// <summary>
        /// The outcome depends on the global UI state. In Issue or Take, MatrixIssuer.IssueBin does
        /// the work. In ShoppingCart, the shopping-cart variant does. In any other state the drawer
        /// for the bin is simply opened and Open's result returned.
        /// </summary>
        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            if (UIController.Global.CurrentState == UIController.States.Issue
                    || UIController.Global.CurrentState == UIController.States.Take
                )
            {
                MatrixIssueResult issueHelper = new MatrixIssuer(this._machineInterface).IssueBin(cribBin);
                bool result = false;
                // Completed gives true and NotOpened is logged and gives false; any status not
                // listed here also leaves the result false.
                switch (issueHelper.IssueResult)
                {
                    case MatrixIssuer.IssueStatus.Completed:
                        result = true;
                        break;
                    case MatrixIssuer.IssueStatus.NotOpened:
                        MachineManager.OnLogEvent(this, "User did not open the drawer for bin '{0}'!", cribBin);
                        break;
                    case MatrixIssuer.IssueStatus.Rejected:
                        // A rejection is raised as an exception carrying the controller details,
                        // rather than returned as false.
                        throw new Exception(string.Format("Controller error - {0}", issueHelper.Details));
                }

                return result;
            }
            else if (UIController.Global.CurrentState == UIController.States.ShoppingCart)
            {
                return new MatrixIssuer(this._machineInterface).IssueShoppingCartBin(cribBin);
            }
            else
            {
                return this._machineInterface.Open(cribBin);
            }
        }
        /// <summary>
        /// Every bin lets the user choose the issue quantity.
        /// </summary>
        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return true;
        }
        public bool Return(string bin, int returnQuantity)
        {
            return this._machineInterface.Open(bin);
        }
        public event ReceiveReporter Received;
        /// <summary>
        /// A new helper is made per call, with the handler attached only while SpecialReceive runs;
        /// the helper's per-bin results therefore reach callers through this machine's Received
        /// event.
        /// </summary>
        public void Receive(List<string> bins, ReceiveModes mode)
        {
            MatrixReceiveHelper mrh = new MatrixReceiveHelper(this._machineInterface) { MyCrib = this.Crib };
            mrh.Received += Receiver_Received;
            mrh.SpecialReceive(mode);
            mrh.Received -= Receiver_Received;
        }
        /// <summary>
        /// Passes a helper result outward unchanged; with no subscriber the result is dropped.
        /// </summary>
        private void Receiver_Received(string cribBin, bool successful)
        {
            if (this.Received != null)
            {
                this.Received(cribBin, successful);
            }
        }

        /// <summary>
        /// Groups bins by the drawer number the interface parses from each bin, keeping input order
        /// within each list. For example, bins A and B in drawer 3 and bin C in drawer 5 give {3:
        /// [A, B], 5: [C]}. A bin listed twice appears twice.
        /// </summary>
        public Dictionary<int, List<string>> IssueMultipleBins(List<string> bins)
        {
            Dictionary<int, List<string>> mIssuing = new Dictionary<int, List<string>>();
            foreach (string bin in bins)
            {
                int drawerNum = this._machineInterface.ParseDrawerNumber(bin);
                if (!mIssuing.ContainsKey(drawerNum))
                {
                    mIssuing.Add(drawerNum, new List<string>());
                }
                mIssuing[drawerNum].Add(bin);
            }

            return mIssuing;
        }

        /// <summary>
        /// Asks for status without naming a bin, and is ready only when the interface reports
        /// Available.
        /// </summary>
        public bool ReadyForMultipleIssue
        {
            get { return this._machineInterface.QueryStatus(string.Empty) == HardwareStatus.Available; }
        }

        /// <summary>
        /// The prompt shown between drawers while issuing from several drawers.
        /// </summary>
        public string PromptToContinue()
        {
            return ATRMessage.Please_Close_Drawer_To_Continue;
        }

        #endregion Interfaces

        /// <summary>
        /// Receive and transfer workflow for this machine, working one drawer at a time instead of
        /// one bin at a time.
        /// </summary>
        public class MatrixReceiveHelper : ReceiveHelper
        {
            private MatrixMachineInterface _machineInterface { get; set; }

            /// <summary>
            /// The Sorter passed to the base is what orders lines before grouping in DoReceives and
            /// DoTransfers.
            /// </summary>
            public MatrixReceiveHelper(MatrixMachineInterface _interface) : base(new Sorter())
            {
                _machineInterface = _interface;
            }

            /// <summary>
            /// Opens every bin of one drawer in one call; DoReceives and DoTransfers turn a false
            /// result into a Rejected outcome.
            /// </summary>
            private bool MultiHardwareAction(List<string> bins)
            {
                return _machineInterface.Open(bins);
            }

            /// <summary>
            /// A single-bin action goes through the global machine manager's Issue with zero
            /// quantities, not straight to the interface.
            /// </summary>
            protected override bool HardwareAction(string bin)
            {
                return MachineManager.GlobalManager.Issue(bin, 0, 0);
            }

            /// <summary>
            /// Completion for the current drawer wait. It is replaced before each open attempt and
            /// completed by either the background open task (Rejected or an exception) or the
            /// drawer event handler. Because it is one field, only one drawer wait can be in
            /// progress at a time.
            /// </summary>
            private System.Threading.Tasks.TaskCompletionSource<MatrixMachineInterface.DrawerEventType> tcs;

            public override void DoReceives()
            {
                // Keeps lines for this crib (or all lines if MyCrib is unset) with a positive
                // received quantity, sorts them with the sorter, and groups them by item number
                // plus description; that key text appears in the user prompt.
                var items = _poList
                    .Where(o => !this.MyCrib.HasValue || o.Crib == this.MyCrib.Value)
                    .Where(o => o.RecdQuantity > 0)
                    .OrderBy(r => r, _sorter)
                    .GroupBy(r => string.Format("{0}\r\n{1}", r.Item, r.ItemDescription));
                foreach (var receiveItems in items)
                {
                    // Splitting by quantity lets one prompt give a single per-bin quantity. For
                    // example, bins X and Y receiving 2 and bin Z receiving 5 give two sets:
                    // quantity 2 for X and Y, then quantity 5 for Z.
                    var qtySets = receiveItems.GroupBy(r => r.RecdQuantity);
                    foreach (var qtySet in qtySets)
                    {
                        Dictionary<int, List<string>> drawers = new Dictionary<int, List<string>>();
                        foreach (var item in qtySet)
                        {
                            // A non-empty alternate receive bin takes precedence over the line's
                            // own bin.
                            string bin = string.IsNullOrEmpty(item.AlternateCribBinForReceive)
                                ? item.CribBin
                                : item.AlternateCribBinForReceive;
                            int drawerNum = _machineInterface.ParseDrawerNumber(bin);
                            if (!drawers.ContainsKey(drawerNum))
                            {
                                drawers.Add(drawerNum, new List<string>());
                            }
                            drawers[drawerNum].Add(bin);
                        }

                        // Each drawer in the set is prompted and opened in turn.
                        foreach (int drawer in drawers.Keys)
                        {
                            var feedbackMsg = ATRMessage.Please_place_Qty_0_of_items_1_into_each_bin;
                            feedbackMsg = string.Format(feedbackMsg, qtySet.Key, receiveItems.Key);

                            var userFeedbackLoop = true;
                            // Repeats the prompt and open for this drawer until a close is
                            // detected or the user cancels.
                            while (userFeedbackLoop)
                            {
                                // A false answer from the feedback request is treated as a cancel
                                // for this drawer.
                                if (this.OnUserFeedbackRequest(feedbackMsg))
                                {
                                    // A fresh completion source for each attempt; the handler is
                                    // attached before the open starts, so a close during the open
                                    // call is still caught.
                                    tcs = new System.Threading.Tasks.TaskCompletionSource<MatrixMachineInterface.DrawerEventType>();
                                    Task<MatrixMachineInterface.DrawerEventType> task = tcs.Task;
                                    _machineInterface.DrawerEvent += _machineInterface_DrawerEvent;
                                    // The open runs on a background task so that this thread can
                                    // block on the result while the event handler completes it.
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            if (!MultiHardwareAction(drawers[drawer]))
                                            {
                                                // TrySetResult is used here because the event
                                                // handler may already have completed the wait.
                                                tcs.TrySetResult(MatrixMachineInterface.DrawerEventType.Rejected);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure during the open is stored in the task, so
                                            // reading the result below rethrows it, wrapped in
                                            // AggregateException.
                                            tcs.SetException(ex);
                                        }
                                    });

                                    // Blocks until a non-Opened drawer event arrives or the open
                                    // is rejected or fails.
                                    var result = task.Result;

                                    // Detached after every attempt, so later drawer events do not
                                    // reach a replaced completion source.
                                    _machineInterface.DrawerEvent -= _machineInterface_DrawerEvent;

                                    // Only a detected close counts as success; then every bin in
                                    // the drawer is reported as received and the loop ends.
                                    if (result == MatrixMachineInterface.DrawerEventType.Closed)
                                    {
                                        MachineManager.OnLogEvent(this, "Finishing receive for drawer {0}!", drawer);
                                        foreach (string bin in drawers[drawer])
                                        {
                                            OnReceive(bin, true);
                                        }
                                        userFeedbackLoop = false;
                                    }
                                    else
                                    {
                                        MachineManager.OnLogEvent(this, "Drawer close not detected for drawer {0}! Prompting for retry...", drawer);

                                        // Puts a retry line naming the drawer in front of the
                                        // prompt, unless the prompt already starts with an
                                        // asterisk.
                                        if (!feedbackMsg.StartsWith("*"))
                                        {
                                            var tempMsg = new StringBuilder();
                                            tempMsg.AppendLine(string.Format(ATRMessage.Retry_stocking_drawer_0, drawer));
                                            tempMsg.AppendLine(feedbackMsg);
                                            feedbackMsg = tempMsg.ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    // A cancel reports every bin in this drawer as not received,
                                    // then moves on; the remaining drawers and items are still
                                    // prompted.
                                    MachineManager.OnLogEvent(this, "User cancelled receive for drawer {0}, Item '{1}'", drawer, receiveItems.Key);
                                    foreach (string bin in drawers[drawer])
                                    {
                                        OnReceive(bin, false);
                                    }

                                    userFeedbackLoop = false;
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Same drawer-by-drawer flow as DoReceives, applied to transfers. Lines are filtered
            /// on destination crib and a positive transfer quantity and grouped by item number and
            /// first description. Each line is placed in its destination bin, with no alternate
            /// bin.
            /// </summary>
            public override void DoTransfers()
            {
                var items = _transferList
                    .Where(o => !this.MyCrib.HasValue || o.CribTo == this.MyCrib.Value)
                    .Where(o => o.TsfQuantity > 0)
                    .OrderBy(r => r, _sorter)
                    .GroupBy(t => string.Format("{0}\r\n{1}", t.ItemNumber, t.Description1));
                foreach (var transferItems in items)
                {
                    var qtySets = transferItems.GroupBy(r => r.TsfQuantity);
                    foreach (var qtySet in qtySets)
                    {
                        Dictionary<int, List<string>> drawers = new Dictionary<int, List<string>>();
                        foreach (var item in qtySet)
                        {
                            string bin = item.CribBinTo;
                            int drawerNum = _machineInterface.ParseDrawerNumber(bin);
                            if (!drawers.ContainsKey(drawerNum))
                            {
                                drawers.Add(drawerNum, new List<string>());
                            }
                            drawers[drawerNum].Add(bin);
                        }

                        foreach (int drawer in drawers.Keys)
                        {
                            var feedbackMsg = ATRMessage.Please_place_Qty_0_of_items_1_into_each_bin;
                            feedbackMsg = string.Format(feedbackMsg, qtySet.Key, transferItems.Key);

                            var userFeedbackLoop = true;
                            while (userFeedbackLoop)
                            {
                                if (this.OnUserFeedbackRequest(feedbackMsg))
                                {
                                    tcs = new System.Threading.Tasks.TaskCompletionSource<MatrixMachineInterface.DrawerEventType>();
                                    Task<MatrixMachineInterface.DrawerEventType> task = tcs.Task;
                                    _machineInterface.DrawerEvent += _machineInterface_DrawerEvent;
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            if (!MultiHardwareAction(drawers[drawer]))
                                            {
                                                tcs.TrySetResult(MatrixMachineInterface.DrawerEventType.Rejected);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            tcs.SetException(ex);
                                        }
                                    });

                                    var result = task.Result;

                                    _machineInterface.DrawerEvent -= _machineInterface_DrawerEvent;

                                    if (result == MatrixMachineInterface.DrawerEventType.Closed)
                                    {
                                        MachineManager.OnLogEvent(this, "Finishing receive for drawer {0}!", drawer);
                                        foreach (string bin in drawers[drawer])
                                        {
                                            OnReceive(bin, true);
                                        }
                                        userFeedbackLoop = false;
                                    }
                                    else
                                    {
                                        MachineManager.OnLogEvent(this, "Drawer close not detected for drawer {0}! Prompting for retry...", drawer);

                                        if (!feedbackMsg.StartsWith("*"))
                                        {
                                            var tempMsg = new StringBuilder();
                                            tempMsg.AppendLine(string.Format(ATRMessage.Retry_stocking_drawer_0, drawer));
                                            tempMsg.AppendLine(feedbackMsg);
                                            feedbackMsg = tempMsg.ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    MachineManager.OnLogEvent(this, "User cancelled receive for drawer {0}, Item '{1}'", drawer, transferItems.Key);
                                    foreach (string bin in drawers[drawer])
                                    {
                                        OnReceive(bin, false);
                                    }

                                    userFeedbackLoop = false;
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Opened events are ignored; any other event type ends the current wait with that
            /// type, and only Closed counts as success.
            /// </summary>
            private void _machineInterface_DrawerEvent(MatrixDrawerEvent drawerEvent)
            {
                if (drawerEvent.EventType != MatrixMachineInterface.DrawerEventType.Opened)
                {
                    tcs.SetResult(drawerEvent.EventType);
                }
            }
        }
    }
}
