/*
 * Drives receiving and transferring items into an Obtabex machine. Receive rows and transfer
 * requests for the machine's crib are sorted by item and then by hardware address, then grouped by
 * item and by per-bin quantity. After the user confirms a prompt, each group goes to an
 * OpenCommandManager, which builds one OpenCommand per distinct bin, queues the commands by
 * carousel and passes them to the base queue processor. As each command succeeds, mgr_Success
 * turns its final state into a received or not-received report through OnReceive. Machine must be
 * set before DoReceives, DoTransfers or GetZoneList run, because each one reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Interfaces;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.ATR.MachineManagement;
using Csla.WORMapper;
using LannoNix;
using CommonResources;

namespace QuariLia {
    public class ObtabexMachineHelper : ReceiveHelper, IObtabexHelper, IReceive {

        /// <summary>
        /// Hands the base class a ProstockSorter as its sorter.
        /// </summary>
        public ObtabexMachineHelper() : base(new ProstockSorter()) { }

        public IEnumerable<int> GetZoneList(int crib) {
            // Reads the crib's stations ordered by CribBin and maps each bin to a zone through the
            // machine's hardware interface. Select and Distinct are lazy, so the cast to
            // LannoNixInterface runs only when the result is enumerated, and it throws then if the
            // interface is of another type.
            return WORMapperBusinessBase<STATION>.GetReadOnlyList("Crib={0}", "CribBin", crib)
                .Select<STATION, int>(s => ((LannoNixInterface)Machine.HardwareInterface).GetZoneFromCribBin(s.CribBin)).Distinct<int>();
        }

        public override void DoReceives() {
            // Keeps rows for this machine's crib with a positive received quantity, sorts them,
            // and groups them by item number and description joined with CRLF. That same key text
            // is placed in the user prompt.
            foreach (var item in _poList.Where(o => o.Crib == Machine.Crib && o.RecdQuantity > 0).OrderBy(r => r, _sorter).GroupBy(r => string.Format("{0}\r\n{1}", r.Item, r.ItemDescription))) {
                // Splits one item's rows by quantity so that each prompt names a single quantity
                // for every bin. For example, item A with quantities 2, 2 and 5 gives two prompts:
                // 2 for two bins and 5 for one bin.
                foreach (var invg in item.GroupBy(r => r.RecdQuantity)) {
                    string askuser = ATRMessage.Please_place_Qty_0_of_items_1_into_each_bin;
                    askuser = string.Format(askuser, invg.Key, item.Key);
                    // If the user declines, that group's bins are never opened and no receive is
                    // reported for them.
                    if (OnUserFeedbackRequest(askuser)) {
                        // A fresh manager is created for each quantity group, and its Success
                        // event reports each bin back through mgr_Success.
                        var mgr = new OpenCommandManager(this);
                        mgr.Success += new Action<HardwareOpenCommand>(mgr_Success);
                        mgr.QueueBins(invg);
                    }
                }
            }
        }

        public override void DoTransfers() {
            // Mirrors DoReceives for transfers. It filters on the destination crib and transfer
            // quantity and sorts with a new ProstockSorter instead of _sorter.
            foreach (var item in _transferList.Where(o => o.CribTo == Machine.Crib && o.TsfQuantity > 0).OrderBy(r => r, new ProstockSorter()).GroupBy(t => String.Format("{0}\r\n{1}", t.ItemNumber, t.Description1))) {
                foreach (var invg in item.GroupBy(r => r.TsfQuantity)) {
                    string askuser = ATRMessage.Please_place_Qty_0_of_items_1_into_each_bin_1;
                    askuser = string.Format(askuser, invg.Key, item.Key);
                    if (OnUserFeedbackRequest(askuser)) {
                        var mgr = new OpenCommandManager(this);
                        mgr.Success += new Action<HardwareOpenCommand>(mgr_Success);
                        mgr.QueueBins(invg);
                    }
                }
            }
        }

        /// <summary>
        /// Every opened bin reports exactly one result to OnReceive. Error, excluded, and
        /// user-cancel count as not received. Done still counts as failed when an
        /// error message is set. Any other state reports nothing.
        /// </summary>
        private void mgr_Success(HardwareOpenCommand hoc) {
            // Results that are not an OpenCommand return without calling OnReceive.
            var cmd = hoc as OpenCommand;
            if (cmd == null) return;
            string bin = cmd.CribBin;
            if (cmd.CurrentState == CommandState.Unsuccessful) {
                // The error details are preferred, and the shorter error message is shown only
                // when no details exist.
                string userMsg = string.IsNullOrEmpty(cmd.ErrorDetails) ? cmd.ErrorMessage : cmd.ErrorDetails;
                ATRLiteManager.Global.OnErrorMessage(string.Format("Unable to receive {0} items\r\n({1})\r\ninto {2}\n{3}", cmd.GetTotalQuantity(), cmd.GetItemNumber() + " : " + cmd.GetItemDescription(), bin, userMsg));
                OnReceive(bin, false);
            }
            else if (cmd.CurrentState == CommandState.ExcludedByError) {
                ATRLiteManager.Logger.WarnFormat("Carousel excluded by previous error: Unable to receive {0} items ({1}) into {2}", cmd.GetTotalQuantity(), cmd.GetItemNumber() + " : " + cmd.GetItemDescription(), bin);
                OnReceive(bin, false);
            }
            else if (cmd.CurrentState == CommandState.UserCancelled) {
                ATRLiteManager.Logger.WarnFormat("User cancelled: Unable to receive {0} items ({1}) into {2}", cmd.GetTotalQuantity(), cmd.GetItemNumber() + " : " + cmd.GetItemDescription(), bin);
                OnReceive(bin, false);
            }
            else if (cmd.CurrentState == CommandState.Done) {
                bool noError = string.IsNullOrEmpty(cmd.ErrorMessage);
                if (!noError) {
                    ATRLiteManager.Global.OnErrorMessage(string.Format(ATRMessage._0_Transaction_will_not_be_booked, cmd.ErrorMessage));
                }
                OnReceive(bin, noError);
            }
        }

        /// <summary>
        /// Builds the SQL filter for bins with free space on every Obtabex crib of this station
        /// that does not skip issue. Example with cribs 3 and 5: ((Crib=3) OR (Crib=5)) AND ...
        /// </summary>
        protected override string BinFilter() {
            var filter = new SQLFilterBuilder();
            // idx only records whether at least one crib clause has been written.
            int idx = 0;
            filter.Append("(");
            foreach (string machine in ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs) {
                var skipIssue = ValviVik.ATR.BOL.Properties.Settings.GetSkipIssue(machine);
                var machineType = ValviVik.ATR.BOL.Properties.Settings.GetMachineType(machine);
                if (!skipIssue && machineType == typeof(ObtabexMachine)) {
                    // " OR " goes before every crib clause except the first.
                    if (idx != 0) { filter.Append(" OR "); }
                    filter.AppendFormat("(Crib={0})", machine);
                    idx = 1;
                }
            }
            filter.Append(")");
            // When no crib qualifies, the filter is replaced with Crib=0 so that the query gets a
            // valid clause instead of an empty "()".
            if (idx == 0) { filter = new SQLFilterBuilder("Crib=0"); }
            // Limits bins to a three-part hyphenated CRIBBIN pattern built with the database's
            // wildcard character.
            filter.Append(string.Format(" AND CRIBBIN LIKE '{0}-{0}-{0}'", DatabaseHelper.LikeCharacter));
            // Requires a positive capacity, a quantity that is null or below capacity, and an
            // assigned item.
            filter.Append(" AND (BINCAPACITY IS NOT NULL AND BINCAPACITY > 0 AND (BINQUANTITY IS NULL OR BINCAPACITY > BINQUANTITY)) AND ITEM IS NOT NULL");
            return filter.ToString() + " AND (BinType IS NULL OR BinType <> 1) ";
        }

        public ObtabexMachine Machine {
            get;
            set;
        }

        #region IMachineReceive Members

        public void Receive(List<string> bins, ReceiveModes mode) {
            // The bins list is not used; only the mode reaches SpecialReceive.
            SpecialReceive(mode);
        }

        public bool IsLockerZone(int crib, int zone) {
            // The crib is formatted with two digits, so crib 3 and zone 7 give the pattern
            // 03-7-L%. Any matching station makes the zone a locker zone.
            return WORMapperBusinessBase<STATION>.GetFirst(string.Format("CRIBBIN LIKE '{0:00}-{1}-L%'", crib, zone)) != null;
        }

        public void RescindTransaction(string cribBin) {
            // Matches CribBin ignoring case and removes only the first matching pending
            // transaction. If nothing matches, nothing is removed.
            AtrLiteTrans removedTrans =
                ATRLiteManager.Global.GetPendingTransactionsInProgress().Where<AtrLiteTrans>(t => string.Equals(t.CribBin, cribBin, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
            if (removedTrans != null) { ATRLiteManager.Global.RemovePendingTransaction(removedTrans); }
        }

        bool IObtabexHelper.OnUserFeedbackRequest(string msg) {
            // Explicit implementation that forwards IObtabexHelper callers to the inherited prompt
            // method.
            return OnUserFeedbackRequest(msg);
        }

        event ReceiveReporter IReceive.Received {
            // Passes subscribers through to the base Received event, so IReceive listeners get the
            // same reports.
            add { base.Received += value; }
            remove { base.Received -= value; }
        }
        #endregion

        /// <summary>
        /// Orders by item ignoring case, then by the second part of the hardware address, then by
        /// the first. Parts are compared as strings, so "10" sorts before "9".
        /// </summary>
        internal class ProstockSorter : Sorter {
            public override int Compare(STATION x, STATION y) {
                // Items that differ only in case fail Equals but compare as 0, so those rows are
                // treated as equal without looking at their bins.
                if (!string.Equals(x.Item, y.Item)) { return string.Compare(x.Item, y.Item, true); }
                string[] xl = (string[])LannoNixInterface.StaticGetHardwareAddressFromCribBin(x.CribBin);
                string[] yl = (string[])LannoNixInterface.StaticGetHardwareAddressFromCribBin(y.CribBin);
                if (!string.Equals(xl[1], yl[1])) { return string.Compare(xl[1], yl[1]); }
                return string.Compare(xl[0], yl[0]);
            }
            public override int Compare(ValviVik.CribMaster.BOL.Managers.Receiving.ReceiveOneItem x, ValviVik.CribMaster.BOL.Managers.Receiving.ReceiveOneItem y) {
                if (!string.Equals(x.Item, y.Item)) { return string.Compare(x.Item, y.Item, true); }
                // The alternate bin, when present, is used for ordering, matching the bin that
                // QueueBins opens.
                string xbin = !string.IsNullOrEmpty(x.AlternateCribBinForReceive) ? x.AlternateCribBinForReceive : x.CribBin;
                string ybin = !string.IsNullOrEmpty(y.AlternateCribBinForReceive) ? y.AlternateCribBinForReceive : y.CribBin;
                string[] xl = (string[])LannoNixInterface.StaticGetHardwareAddressFromCribBin(xbin);
                string[] yl = (string[])LannoNixInterface.StaticGetHardwareAddressFromCribBin(ybin);
                // Only this overload guards against addresses with fewer than two parts; such
                // addresses fall back to comparing the first part.
                if (xl.Length >= 2 && yl.Length >= 2 && !string.Equals(xl[1], yl[1])) { return string.Compare(xl[1], yl[1]); }
                return string.Compare(xl[0], yl[0]);
            }
            public override int Compare(ValviVik.CribMaster.BOL.Managers.TransferRequest x, ValviVik.CribMaster.BOL.Managers.TransferRequest y) {
                if (!string.Equals(x.ItemNumber, y.ItemNumber)) { return string.Compare(x.ItemNumber, y.ItemNumber, true); }
                // Transfers are ordered by their destination bin.
                string xbin = x.CribBinTo;
                string ybin = y.CribBinTo;
                string[] xl = (string[])LannoNixInterface.StaticGetHardwareAddressFromCribBin(xbin);
                string[] yl = (string[])LannoNixInterface.StaticGetHardwareAddressFromCribBin(ybin);
                if (!string.Equals(xl[1], yl[1])) { return string.Compare(xl[1], yl[1]); }
                return string.Compare(xl[0], yl[0]);
            }
        }
    }

    /// <summary>
    /// Carries the rows for one bin. Each constructor fills exactly one list, so the other list
    /// stays null.
    /// </summary>
    public class OpenCommand : HardwareOpenCommand {
        public OpenCommand(List<ReceiveOneItem> items, string cribBin) : base(cribBin) {
            // The rows are copied into a new list, so later changes to the caller's list do not
            // alter the command.
            ReceiveItems = new List<ReceiveOneItem>();
            ReceiveItems.AddRange(items);
        }
        public OpenCommand(List<TransferRequest> items, string cribBin) : base(cribBin) {
            TransferItems = new List<TransferRequest>();
            TransferItems.AddRange(items);
        }
        public List<ReceiveOneItem> ReceiveItems {
            get;
            private set;
        }
        public List<TransferRequest> TransferItems {
            get;
            private set;
        }
        /// <summary>
        /// A null ReceiveItems marks a transfer command, whose quantities come from TransferItems.
        /// </summary>
        public int GetTotalQuantity() {
            if (ReceiveItems == null) {
                return TransferItems.Sum(t => t.TsfQuantity);
            }
            else {
                return ReceiveItems.Sum(r => r.RecdQuantity);
            }
        }
        /// <summary>
        /// The first row stands for all of them because callers here build each command from one
        /// item group. An empty receive list falls through to TransferItems.
        /// </summary>
        public string GetItemNumber() {
            if (ReceiveItems == null || ReceiveItems.Count <= 0) {
                return TransferItems[0].ItemNumber;
            }
            else {
                return ReceiveItems[0].Item;
            }
        }
        public string GetItemDescription() {
            if (ReceiveItems == null || ReceiveItems.Count <= 0) {
                return TransferItems[0].Description1;
            }
            else {
                return ReceiveItems[0].ItemDescription;
            }
        }
    }

    /// <summary>
    /// Builds one OpenCommand per bin and sends the commands' user prompts back to the owning
    /// helper.
    /// </summary>
    public class OpenCommandManager : HardwareOpenCommandManager {

        private ObtabexMachineHelper _helper;

        public OpenCommandManager(ObtabexMachineHelper helper) {
            _helper = helper;
        }

        /// <summary>
        /// Queues a series of commands to open multiple bins.
        /// </summary>
        /// <param name="items">Items for which to open the bins.</param>
        public void QueueBins(IEnumerable<TransferRequest> items) {
            // Commands are bucketed by carousel number, and each bucket keeps the order in which
            // rows arrive.
            var cmds = new Dictionary<int, Queue<HardwareOpenCommand>>();
            // The done map is replaced on every call, so a manager tracks only its latest batch.
            _commandIsDone = new Dictionary<HardwareOpenCommand, bool>();
            var doneBins = new List<string>();
            var binList = new List<string>();
            foreach (TransferRequest tr in items) {
                if (string.IsNullOrEmpty(tr.ItemNumber)) { continue; }
                // isNewItem is true only for the first bin queued for each item number in this
                // batch.
                bool isNewItem = !binList.Contains(tr.ItemNumber);
                if (isNewItem) { binList.Add(tr.ItemNumber); }
                string theBin = (tr.CribBinTo);
                // Zero-quantity requests and bins that already have a command are skipped. The
                // command for a bin gathers every request sent to that CribBinTo.
                if (tr.TsfQuantity != 0 && !doneBins.Contains(theBin)) {
                    doneBins.Add(theBin);
                    var command = new OpenCommand(new List<TransferRequest>(items.Where(o => o.CribBinTo.Equals(tr.CribBinTo))), theBin);
                    command.WaitForClose = true;
                    command.IsNewItem = isNewItem;
                    lock (commandDoneLocker) { _commandIsDone[command] = false; }
                    command.Done += new Action<HardwareOpenCommand>(command_Done);
                    if (!cmds.ContainsKey(command.Carousel)) { cmds.Add(command.Carousel, new Queue<HardwareOpenCommand>()); }
                    cmds[command.Carousel].Enqueue(command);
                }
            }
            // Carousels run in ascending number, so carousels 2 and 1 run 1 first, and within a
            // carousel the commands keep their queued order.
            var next = cmds.OrderBy(pair => pair.Key);
            ProcessQueue(next);
        }

        /// <summary>
        /// Queues a series of commands to open multiple bins.
        /// </summary>
        /// <param name="items">Items for which to open the bins.</param>
        public void QueueBins(IEnumerable<ReceiveOneItem> items) {
            var cmds = new Dictionary<int, Queue<HardwareOpenCommand>>();
            _commandIsDone = new Dictionary<HardwareOpenCommand, bool>();
            var itemNames = new List<string>();
            var doneBins = new List<string>();
            foreach (ReceiveOneItem item in items) {
                if (string.IsNullOrEmpty(item.Item)) { continue; }
                bool isNewItem = !itemNames.Contains(item.Item);
                if (isNewItem) { itemNames.Add(item.Item); }
                var primary = string.IsNullOrEmpty(item.AlternateCribBinForReceive); // does this bin have an alternate to use?
                var theBin = primary ? item.CribBin : item.AlternateCribBinForReceive;
                // There is no zero-quantity check here, because DoReceives has already dropped
                // rows with RecdQuantity of 0 or less.
                if (doneBins.Contains(theBin)) { continue; }
                doneBins.Add(theBin);
                // A receive row joins this bin's command when it targets theBin the same way: by
                // its own CribBin with no alternate, or by an alternate equal to theBin. Like
                // the transfer overload, a bin already given a command is skipped, so rows for the
                // same bin share one command.
                var command = new OpenCommand(new List<ReceiveOneItem>(items.Where(o => primary ? string.IsNullOrEmpty(o.AlternateCribBinForReceive) && o.CribBin.Equals(theBin) || !theBin.Equals(o.CribBin) && theBin.Equals(o.AlternateCribBinForReceive) : theBin.Equals(o.AlternateCribBinForReceive) || o.CribBin.Equals(theBin) && string.IsNullOrEmpty(o.AlternateCribBinForReceive))), theBin);
                command.IsNewItem = isNewItem;
                command.WaitForClose = true;
                lock (commandDoneLocker) { _commandIsDone[command] = false; }
                command.Done += new Action<HardwareOpenCommand>(command_Done);
                if (!cmds.ContainsKey(command.Carousel)) { cmds.Add(command.Carousel, new Queue<HardwareOpenCommand>()); }
                cmds[command.Carousel].Enqueue(command);
            }
            var next = cmds.OrderBy(pair => pair.Key);
            ProcessQueue(next);
        }

        protected override bool currentCommand_RequestUserFeedback(string arg) {
            // Prompts raised by a running command reach the user through the helper's feedback
            // request.
            return _helper.OnUserFeedbackRequest(arg);
        }

        protected override void ProcessQueue(IEnumerable<KeyValuePair<int, Queue<HardwareOpenCommand>>> list) {
            // Adds no behaviour and only passes the list to the base implementation.
            base.ProcessQueue(list);
        }
    }
}
