using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster.BOL.Biometrics;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using STATION = ValviVik.ATR.Data.STATION;
using ToolBag = ValviVik.ATR.Data.ToolBag;
using BinaryImage = ValviVik.ATR.Data.BinaryImage;
using ToolBagDetail = ValviVik.ATR.Data.ToolBagDetail;
using Environment = System.Environment;


namespace ValviVik.ATR.BOL
{
    public partial class ATRLiteManager : IDisposable, IComponent
    {

        /// <summary>
        /// This is a hack to improve performance. We don't want to go to 
        /// the database every time we're populating a bin or searching
        /// so instead we'll save them in the current context per employee.
        /// 
        /// We don't save the employee Id here because we change the value
        /// ex. connected/disconnected
        /// </summary>
        public void GetEmployeeDefaultUserValues(EMPLOYEE bigEmp)
        {
            // Values are cleared only when there is neither a passed employee nor a current one.
            if (bigEmp == null && string.IsNullOrEmpty(CurrentEmployee))
            {
                CurrentUser1 = null;
                CurrentUser2 = null;
                CurrentUser3 = null;
                CurrentUser4 = null;
                CurrentUser5 = null;
                CurrentUser6 = null;
                CurrentUserLocal1 = null;
                CurrentUserLocal2 = null;
                CurrentUserLocal3 = null;
                CurrentUserLocal4 = null;
                CurrentUserLocal5 = null;
                CurrentUserLocal6 = null;
                return;
            }
            Employee employee = FetchCurrentEmployee();
            Logger.DebugFormat("Getting employee default user values:\r\n{0}", new StackTrace());
            // When connected and bigEmp is given, its user values are copied to the current
            // employee and saved; a failed save marks the station disconnected.
            if (ATRLiteManager.Connected && bigEmp != null)
            {
                try
                {
                    employee.User1 = bigEmp.User1;
                    employee.User2 = bigEmp.User2;
                    employee.User3 = bigEmp.User3;
                    employee.User4 = bigEmp.User4;
                    employee.User5 = bigEmp.User5;
                    employee.User6 = bigEmp.User6;
                  

                    employee = employee.Save();

                }
                catch (Exception ex)
                {
                    SetDisconnected(ex);
                }
            }
            // Empty employee values fall back to each user table's default, so a blank field never
            // reaches the current values.
            CurrentUser1 = string.IsNullOrEmpty(employee.User1) ? GetUserTableInfo(1)?.DefaultValue : employee.User1;
            CurrentUser2 = string.IsNullOrEmpty(employee.User2) ? GetUserTableInfo(2)?.DefaultValue : employee.User2;
            CurrentUser3 = string.IsNullOrEmpty(employee.User3) ? GetUserTableInfo(3)?.DefaultValue : employee.User3;
            CurrentUser4 = string.IsNullOrEmpty(employee.User4) ? GetUserTableInfo(4)?.DefaultValue : employee.User4;
            CurrentUser5 = string.IsNullOrEmpty(employee.User5) ? GetUserTableInfo(5)?.DefaultValue : employee.User5;
            CurrentUser6 = string.IsNullOrEmpty(employee.User6) ? GetUserTableInfo(6)?.DefaultValue : employee.User6;

            UserTableInfoList utiList = BinaryImage.GetUserTableInfo();
            // For user tables backed by entries, the value is looked up by ID and replaced by its
            // local ID; when no row matches, the raw value is kept as the local value.
            for (int i = 1; i <= 6; i++)
            {
                string currentUserValue = UserTableHelper.GetCurrentUserValue(i);
                UserTableInfo uti = GetUserTableInfo(utiList, i);
                if (uti != null && uti.IsTableEntry)
                {
                    var utiHelper = new UserTableHelper(uti);
                    IUserData data = utiHelper.GetFirst("ID = {0}", "", currentUserValue);
                    if (data != null)
                    {
                        currentUserValue = data.UserLocalID;
                    }
                }
                UserTableHelper.AssignCurrentUserLocal(i, currentUserValue);
            }
        }

        public void GetAuthenticatedEmployeeDefaultUserValues(string employeeId)
        {
            // Null or empty clears all authenticated values, leaving no stale data from a previous
            // login.
            if (string.IsNullOrEmpty(employeeId))
            {
                AuthenticatedUser1 = null;
                AuthenticatedUser2 = null;
                AuthenticatedUser3 = null;
                AuthenticatedUser4 = null;
                AuthenticatedUser5 = null;
                AuthenticatedUser6 = null;
                return;
            }
            Employee employee = FetchEmployee(employeeId);
            Logger.DebugFormat("Getting employee {0} user values:\r\n{1}", employeeId, new StackTrace());
            AuthenticatedUser1 = employee.User1;
            AuthenticatedUser2 = employee.User2;
            AuthenticatedUser3 = employee.User3;
            AuthenticatedUser4 = employee.User4;
            AuthenticatedUser5 = employee.User5;
            AuthenticatedUser6 = employee.User6;
        }

        /// <summary>
        /// This event is subscribed to for any class that listens to when a transaction is added
        /// this allows them to go out and check for pending transactions
        /// </summary>
        public event Action PendingTransactionAdded;
        void OnTransactionAdded()
        {
            if (PendingTransactionAdded != null)
            {
                PendingTransactionAdded();
            }
        }

        public static ITransactionEngine GetEngine()
        {
            return new DisconnectedEngine();
        }

        /// <summary>
        /// Returns the list of pending transactions that are still in progress.
        /// </summary>
        /// <returns></returns>
        public IList<AtrLiteTrans> GetPendingTransactionsInProgress()
        {
            // The live list is returned without taking the lock, so callers see later changes and
            // must not enumerate it while other threads add or remove.
            return _pendingTrans;
        }

        public void ClearPendingTransactions()
        {
            lock (_pendingTransSyncer)
            {
                Logger.DebugFormat("Clearing pending transactions at\r\n{0}", new StackTrace());
                _pendingTrans.Clear();
            }
        }
        public void ClearPendingTransactions(int crib, bool includeAllRfidTrans)
        {
            lock (_pendingTransSyncer)
            {
                Logger.DebugFormat("Clearing pending transactions for crib {0} at\r\n{1}", crib, new StackTrace());
                // With includeAllRfidTrans set, RFID transactions are kept and only the others in
                // the crib are removed; without it, every transaction for the crib goes.
                foreach (AtrLiteTrans t in new List<AtrLiteTrans>(_pendingTrans.Where(w => w.Crib == crib && !(includeAllRfidTrans && w.RfidTrans == true))))
                {
                    _pendingTrans.Remove(t);
                }
            }
        }

        public void AddPendingTransaction(AtrLiteTrans t)
        {
            lock (_pendingTransSyncer)
            {
                // Duplicates are ignored, but listeners are still notified and the add is still
                // logged.
                if (!_pendingTrans.Contains(t))
                {
                    _pendingTrans.Add(t);
                }
            }
            //ok, we added a pending transaction to the list
            //time to log it
            Logger.InfoFormat("Pending Transaction Added: {0}", t);
            Logger.DebugFormat("Pending transaction added at: {0}", new StackTrace().ToString());
            OnTransactionAdded();
        }

        public void AddPendingTransaction(List<AtrLiteTrans> transToBeAdded)
        {
            lock (_pendingTransSyncer)
            {

                Logger.InfoFormat("Adding Pending List Transaction: {0}", (transToBeAdded == null ? 0 : transToBeAdded.Count));
                Logger.DebugFormat("Adding Pending List Transaction: {0}", new StackTrace().ToString());
                // A null list is logged as zero but then throws here, inside the lock.
                foreach (var t in transToBeAdded)
                {
                    if (!_pendingTrans.Contains(t))
                    {
                        _pendingTrans.Add(t);
                        Logger.InfoFormat("Pending Transaction Added: {0}", t);
                    }
                }
            }

            OnTransactionAdded();
        }

        public bool RemovePendingTransaction(AtrLiteTrans t)
        {
            lock (_pendingTransSyncer)
            {
                return _pendingTrans.Remove(t);
            }
        }

        public bool RemoveRFIDIssue(int? rfidNo, int localRfidNo)
        {
            lock (_pendingTransSyncer)
            {
                // The most recent pending issue (Mode 0) matching either RFID number is removed. A
                // null rfidNo matches only through OtherRfidNo.
                AtrLiteTrans trans = _pendingTrans.LastOrDefault(
                    t => ((rfidNo.HasValue && t.RFIDNo.HasValue && t.RFIDNo.GetValueOrDefault() == rfidNo) ||
                         (t.OtherRfidNo.HasValue && t.OtherRfidNo == localRfidNo)) &&
                        t.Mode.HasValue && t.Mode.Value == 0
                );
                if (trans == null)
                {
                    return false;
                }
                return _pendingTrans.Remove(trans);
            }
        }

        public bool IsCribAccessible()
        {
            IEnumerable<STATION> validBins = GetIssueScreenBins();
            // Accessible only when every stocked bin is offered on the issue screen; a single
            // filtered bin makes the crib count as not accessible.
            return STATION.Count("ITEM IS NOT NULL") == validBins.Count();
        }

        internal bool RedFlagOverridden { get; set; }

        internal bool OverRedFlagLimits { get; set; }

        public bool RedFlagLimitsOk(out IssueManager issueMgr)
        {
            issueMgr = null;
            // An override short-circuits the whole check and leaves OverRedFlagLimits untouched
            // from its previous value.
            if (RedFlagOverridden)
            {
                return true;
            }
            if (Settings.Default.EnableRedFlagLimits)
            {
                if (Connected)
                {
                    try
                    {
                        // The issue manager is created once per employee and reused; only the six
                        // user values are refreshed on each call. If creation or refresh throws,
                        // it is dropped and the station goes disconnected.
                        if (_currentIssueManager == null)
                        {
                            _currentIssueManager = IssueManager.Create();
                            _currentIssueManager.EmployeeID = CurrentEmployee;
                        }
                        _currentIssueManager.User1 = CurrentUser1;
                        _currentIssueManager.User2 = CurrentUser2;
                        _currentIssueManager.User3 = CurrentUser3;
                        _currentIssueManager.User4 = CurrentUser4;
                        _currentIssueManager.User5 = CurrentUser5;
                        _currentIssueManager.User6 = CurrentUser6;
                    }
                    catch (Exception ex)
                    {
                        _currentIssueManager = null;

                        SetDisconnected(ex);
                    }
                }
                //this is the good case where there were no rule broken at all;
                issueMgr = _currentIssueManager;
                // With red-flag checks enabled, a missing issue manager passes only when
                // StopLoginOnDisconnect is off; otherwise any broken rule whose name contains
                // "RedFlagLimit" fails the check. Other broken rules do not block here.
                bool ok = (issueMgr == null && !Settings.Default.StopLoginOnDisconnect)
                        || (issueMgr != null && issueMgr.BrokenRulesCollection
                            .Where(br => br.RuleName.Contains("RedFlagLimit")).Count() == 0);
                // Stored so other code can tell that the last check failed on limits rather than
                // on some other cause.
                OverRedFlagLimits = !ok;
                return ok;
            }
            return true;
        }

        public HashSet<string> DoorsNotAccessible()
        {
            HashSet<string> allowed = new HashSet<string>(Global.GetIssueScreenBins().Select(x => x.CribBin));

            //// Query data base for all active CribBins
            // If there are active bins we add the corresponding Door of the active bins in a HashSet
            HashSet<string> all = new HashSet<string>(STATION.GetReadOnlyList("ITEM IS NOT NULL").Select(x => x.CribBin));
            // Each bin that exists with an item but is not offered on the issue screen marks its
            // door, taken as the first two dash-separated parts. For example, bin "01-A-3" marks
            // door "01-A".
            HashSet<string> notAllowed = new HashSet<string>(all
                .Where(x => !allowed.Contains(x))
                .Select(y => string.Join("-", y.Split('-').Take(2))));

            ////  Remove if bin is not allowed due to RedFlag/other
            //// Use the Door of the not allowed bin and check each dataBase value if it contains a not allowed door
            HashSet<string> accessible = new HashSet<string>(all.Where(x => notAllowed.Any(y => x.StartsWith(y + "-") || x == y)));

            return accessible;
        }

        public bool IsDoorAccessible(STATION station)
        {
            if (station == null)
            {
                return false;
            }
            // A CribBin must have at least two non-empty dash-separated parts, or indexing s[1]
            // throws.
            string[] s = station.CribBin.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            string door = s[0] + "-" + s[1];
            return IsDoorAccessible(door);
        }
        public bool IsDoorAccessible(string door)
        {
            // The trailing dash keeps door "01-A" from matching bins under "01-AB".
            string match = $"{door}-";
            IEnumerable<STATION> allowed = this.GetIssueScreenBins()
                .Where(o => o.CribBin.StartsWith(match));
            // Quotes are doubled because the match is placed inside a SQL LIKE literal.
            string escapedMatch = match.Replace("'", "''");
            //we have to have bins accessible first
            //then we need to check that there aren't bins that aren't in the bins.
            return allowed.Count() > 0 &&
                !STATION.GetReadOnlyList($"CRIBBIN LIKE '{escapedMatch}%' AND ITEM IS NOT NULL")
                .Any(s1 => !allowed.Any(s2 => s1.CribBin.Equals(s2.CribBin)));
        }

        public Func<SynchronizationContext> SyncContextGetter { get; set; }
        /// <summary>
        /// All issue call must go through this
        /// </summary>
        /// <param name="inv"></param>
        public void Issue(Inventry inv)
        {
            Logger.InfoFormat("Attempting issue of item {0}", inv.ItemNumber);
            // With a PLC address configured, the PLC chooses the bin, so the bins computed for the
            // item are never used.
            if (!string.IsNullOrEmpty(Settings.Default.VendingPLCAddress))
            {
                this.IssueFromPLC(inv);
                return; // Skip regular issue when using PLC
            }
            var cribbins = GetIssueCribBins(inv, inv.IsKitItem);
            this.Issue(cribbins, inv);
        }
        private void Issue(IEnumerable<STATION> cribbins, Inventry inv)
        {
            bool firstCribBinHardwareError = false;
            Queue<STATION> cribBinsQue = new Queue<STATION>(cribbins);
            while (cribBinsQue.Count > 0)
            {
                var cribBin = cribBinsQue.Dequeue();
                IExcludeBins ebir = Hardware.MachineManager.GlobalManager.Machines
                    .Where(m => m.Crib == cribBin.Crib && m is IExcludeBins)
                    .FirstOrDefault() as IExcludeBins;
                Func<string, bool> ebirDg = cb => false;
                if (ebir != null)
                {
                    ebirDg = ebir.Exclude;
                }
                bool notEnoughQuantity = false;
                // An excluded bin is skipped while other bins remain; if it is the last one it
                // still takes the branch below, which then does nothing, so the loop ends without
                // a message.
                if (ebirDg(cribBin.CribBin) && cribBinsQue.Count > 0)
                {
                    continue;
                }
                if (!ebirDg(cribBin.CribBin))
                {
                    bool issued = this.Issue(cribBin, inv, out firstCribBinHardwareError, out notEnoughQuantity);
                    if (issued)
                    {
                        break;
                    }
                    else if (notEnoughQuantity)
                    {
                        // Running short is reported only once no further bins remain, so a short
                        // bin falls through to the next location first.
                        if (cribBinsQue.Count == 0 || ebirDg(cribBin.CribBin))
                        {
                            this.OnErrorMessage(CommonResources.ATRMessage.The_selected_item_does_not_have_enough_quantity_for_issue);
                            return;
                        }
                        continue; // try next bin
                    }
                    else if (firstCribBinHardwareError && cribBinsQue.Count > 0 && (ebir != null ||
                        OnWarningMessage(CommonResources.ATRMessage.Would_you_like_to_vend_from_the_next_available_location, MessageBoxButtons.YesNo) != DialogResult.No))
                    {
                        continue; // try next bin
                    }
                    // Covers a failed issue with no hardware error, such as a cancelled quantity
                    // prompt or a locked door, so no other bin is tried.
                    break; // No more bins to try
                }
            }
        }
        public void Issue(STATION cribBin)
        {
            //check for null value
            if (cribBin == null)
            {
                this.OnWarningMessage(CommonResources.ATRMessage.Selected_item_unavailable, MessageBoxButtons.OK);
                return;
            }
            Inventry inv = Inventry.Get(cribBin.Item);
            if (!string.IsNullOrEmpty(Settings.Default.VendingPLCAddress))
            {
                this.IssueFromPLC(inv);
                return; // Skip regular issue when using PLC
            }

            List<STATION> cribBins = new List<STATION>(new STATION[] { cribBin });
            cribBins = this.ReworkAlternate(cribBins, false).ToList();
            //just issue to this one location
            Issue(cribBins, inv);
        }
        private void IssueFromPLC(Inventry inv)
        {
            VendingPLCResponse response = VendingPLCController.QueryVendingPLC(inv.ItemNumber);
            if (response.Success)
            {
                // The bin key is the two-digit client crib joined to the location the PLC returns.
                // For example, crib 3 with content "B-12" gives "03-B-12".
                var station = Data.STATION.Get(string.Format("{0:00}-{1}", Global.ClientCrib, response.Content));
                if (station != null)
                {
                    var cribBins = new List<STATION>(new STATION[] { station });
                    cribBins = this.ReworkAlternate(cribBins, false).ToList();
                    Issue(cribBins, inv);
                }
                else
                {
                    OnErrorMessage("Cannot vend with PLC data: " + response.Content);
                }
            }
            else
            {
                OnErrorMessage("Request failed to PLC: " + response.Content);
            }
        }
        /// <summary>
        /// This Func allows the caller to ask the user how much of an item they
        /// want to issue, it takes a string which states what we know about the bin,
        /// and requests a quantity back. The quantity is the amount of kits/packages etc.
        /// and will be multiplied by the ItemQuantities for issue. -1 means cancel issue.
        /// This gets called for bins that allow dynamic quantities based on QTYNEEDED.
        /// </summary>
        public event Func<string, int> AskQuantity;
        /// <summary>
        /// Return true if item was issued sucessfully, false otherwise.
        /// </summary>
        /// <param name="cribBin"></param>
        /// <param name="inv"></param>
        /// <param name="hardwareError"></param>
        /// <param name="notEnoughQuantity"></param>
        /// <returns></returns>
        //NOTE: ATR-165 If actual quantity is 0 then we skip the bin
        public bool Issue(STATION cribBin, Inventry inv, out bool hardwareError, out bool notEnoughQuantity)
        {
            notEnoughQuantity = false;
            hardwareError = false;
            //check for null value
            if (cribBin == null)
            {
                this.OnWarningMessage(CommonResources.ATRMessage.Selected_item_unavailable, MessageBoxButtons.OK);
                return false;
            }

            // BEGIN ATR-570
            if (Settings.Default.EnforceDoorRestrictions && !Global.IsDoorAccessible(cribBin))
            {
                return false;
            }
            // END ATR-570

            //if we have a dynamic qtyneeded with issue quantities greater than 1 and the bin is not a serialized bin
            //we need to ask the user how much he wants at the time of issue
            bool doAsk = AskQuantity != null //if ATR is the caller, it won't ask
                    && cribBin.Serialized.GetValueOrDefault() == 0 // if the bin is not serialized
                    && !cribBin.IsKitBin // if the bin is not kit
                    && (cribBin.BinQuantity.GetValueOrDefault() / cribBin.EffectiveDefaultQty) > 1; // if the bin quantity (on hand * EffectiveDefaultQty) is greater the EffectiveDefaultQty

            doAsk = doAsk && Hardware.MachineManager.GlobalManager.AskForIssueQuantity(cribBin.CribBin);

            // if no ask, then just vend the one package (issue quantity).
            // if we ask, then the quantity returned needs to be multiplied by the issue quantity.
            int actualQty;

            if (!doAsk)
            {
                if (!cribBin.IsKitBin)
                {
                    // Kit bins skip the on-hand check; only a plain bin holding less than one
                    // package counts as short.
                    if (cribBin.EffectiveDefaultQty > cribBin.BinQuantity.GetValueOrDefault())
                    {
                        notEnoughQuantity = true;
                        return false;
                    }
                }
                //never multibin Issue kit
                actualQty = cribBin.EffectiveDefaultQty;
            }
            else
            {
                StringBuilder descriptor = new StringBuilder();

                descriptor.AppendFormat("{0}: {1}\r\n{2} ", CommonResources.Keywords.Bin, cribBin.CribBin, cribBin.PackageQuantity);

                bool hasPackageQty = cribBin.EffectiveDefaultQty > 1;
                if (hasPackageQty)
                {
                    descriptor.AppendFormat("{0}\r\n", CommonResources.Keywords.packages);
                }

                descriptor.AppendFormat("{0}\r\n", CommonResources.Keywords.remaining);

                if (hasPackageQty)
                {
                    descriptor.AppendFormat("{0}={1}", CommonResources.Keywords.PackageQty, cribBin.EffectiveDefaultQty);
                }


                string descriptorString = descriptor.ToString();


                int? possiblePackages = AskQuantity(descriptorString);

                //it is not null, so we can safely assume it was asked for
                //we don't have to worry about the kit issue being the parent bin
                // since we replace the quantity with the ItemQuantity
                if (!possiblePackages.HasValue || possiblePackages.Value == -1)
                {
                    //if we need quantity and the user hits cancel, return.
                    return false;
                }
                else
                {
                    // The answer counts packages, so 3 packages of 4 issues 12 units. The amount
                    // is not rechecked against the bin quantity here.
                    actualQty = possiblePackages.Value * cribBin.EffectiveDefaultQty;
                }
            }

            //if we are here, it means there WAS enough actual quantity
            //time to issue
            if (cribBin.IsKitBin)
            {
                //never multibin issue on kit yet.
                var binsToRefill = new List<string>();
                this.IssueKit(cribBin, inv, actualQty, ref binsToRefill);
                return true;
            }
            else
            {
                // The returned string contains the states, and we can just show that as the message
                //this part does the actual issuing and returns true or false depending on whether the issue did occur.
                return Issue(cribBin, inv, actualQty, out hardwareError);
            }
        }

        public event EventHandler<MultiIssueEventargs> MultiIssueEvent;


        public void IssueToolBag(ToolBag tb)
        {
            Dictionary<string, int> qtys = new Dictionary<string, int>();
            // Repeated items are summed into one entry, so each item is issued once with its total
            // quantity.
            foreach (ToolBagDetail td in tb.ToolbagDetails)
            {
                //just add up the qtys, items appearing more than once
                if (qtys.ContainsKey(td.ItemNumber))
                {
                    qtys[td.ItemNumber] += td.Quantity.GetValueOrDefault();
                }
                else
                {
                    qtys.Add(td.ItemNumber, ((int)td.Quantity.GetValueOrDefault()));
                }
            }
            //and issue the now condensed list
            IssueItems(qtys);
        }


        public ShoppingCart CurrentCart { get; set; }
        public void IssueShoppingCart(ShoppingCart cart)
        {
            Action<Dictionary<string, int>> issueAction =
                cart.CartType == ShoppingCart.ShoppingCartType.Items ? new Action<Dictionary<string, int>>(IssueItems) : new Action<Dictionary<string, int>>(this.IssueCribBins);
            issueAction.Invoke(cart.ItemQtys);
        }

        #region Messages
        /// <summary>
        /// Fires when a timeout message appears.
        /// </summary>
        public event Action<string> ActionMessage;

        public void OnActionMessage(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                Logger.Info(msg);
            }
            if (ActionMessage != null)
            {
                ActionMessage(msg);
            }
        }

        public Func<string, string, MessageBoxButtons, bool, DialogResult> ErrorMessage { get; set; }
        public bool OnWarningOrError(Csla.Core.BusinessBase bo, params string[] rulesToIgnore)
        {
            string errMsg = string.Empty;
            List<Csla.Validation.BrokenRule> brokenRules = Csla.WORMapper.Validation.BrokenRulesAnalyzer.GetBrokenRules(bo, Csla.Validation.RuleSeverity.Error, rulesToIgnore);
            // Ignored rules are removed from the object's broken rules without raising events, so
            // the IsValid and warning checks below do not see them.
            foreach (string r in rulesToIgnore)
            {
                Csla.Validation.BrokenRule brToRemove = bo.BrokenRulesCollection.Where(b => string.Equals(b.RuleName, r)).FirstOrDefault();
                if (brToRemove != null)
                {
                    int index = bo.BrokenRulesCollection.IndexOf(brToRemove);
                    //remove directly, no events
                    bo.BrokenRulesCollection.RemoveAtDirect(index);
                }
            }
            if (!bo.IsValid && brokenRules.Count > 0)
            {
                if (!Csla.WORMapper.Validation.BrokenRulesAnalyzer.GetFirstBrokenRule(bo, Csla.Validation.RuleSeverity.Error, out errMsg))
                {
                    errMsg = string.Format(CommonResources.ATRMessage.Unknown_error_in_object_type_0_value_1, bo.GetType(), bo.ToString());
                }
                this.OnErrorMessage(errMsg);
                return false;
            }
            // Passes when there is no warning, or when the user confirms it with OK; a missing
            // warning handler returns None and so fails.
            return (!Csla.WORMapper.Validation.BrokenRulesAnalyzer.GetFirstBrokenRule(bo, Csla.Validation.RuleSeverity.Warning, out errMsg)
                    || this.OnWarningMessage(errMsg, MessageBoxButtons.OKCancel) == DialogResult.OK);
        }
        public DialogResult OnErrorMessage(string msg)
        {
            return this.OnErrorMessage(msg, true);
        }
        public DialogResult OnErrorMessage(string msg, bool timeout)
        {
            return this.OnErrorMessage(msg, string.Empty, timeout);
        }
        public DialogResult OnErrorMessage(string msg, string errorDetails, bool timeout)
        {
            return this.OnErrorMessage(msg, errorDetails, MessageBoxButtons.OK, timeout);
        }
        public DialogResult OnErrorMessage(string msg, Exception e)
        {
            return this.OnErrorMessage(msg, false, e);
        }
        public DialogResult OnErrorMessage(string msg, bool timeout, Exception e)
        {
            return this.OnErrorMessage(msg, string.Empty, timeout, e);
        }
        public DialogResult OnErrorMessage(string msg, string errorDetails, Exception e)
        {
            return this.OnErrorMessage(msg, errorDetails, true, e);
        }
        public DialogResult OnErrorMessage(string msg, string errorDetails, bool timeout, Exception e)
        {
            return this.OnErrorMessage(msg, errorDetails, MessageBoxButtons.OK, timeout, e);
        }
        public DialogResult OnErrorMessage(string msg, string errorDetails, MessageBoxButtons buttons, bool timeout, Exception e)
        {
            // With an exception, its message and stack trace are logged, followed by each inner
            // exception in turn.
            string m = e != null ? e.Message : msg;
            string st = e != null ? e.StackTrace : new StackTrace().ToString();
            Logger.Error(string.Format("{0}:{1}\n{2}", msg, m, st));
            for (Exception ie = e; ie != null; ie = ie.InnerException)
            {
                Logger.Error(string.Format("{0}:{1}\n{2}", msg, ie.Message, ie.StackTrace));
            }
            // Without a UI handler, errors are only logged and None is returned.
            return this.ErrorMessage == null ? DialogResult.None : this.ErrorMessage(msg, errorDetails, buttons, timeout);
        }
        /// <summary>
        /// Fires when an error message appears.
        /// </summary>
        public DialogResult OnErrorMessage(string msg, string errorDetails, MessageBoxButtons buttons, bool timeout)
        {
            Logger.Error(string.Format("{0}:\n{1}", msg, Environment.StackTrace));
            return this.ErrorMessage == null ? DialogResult.None : this.ErrorMessage(msg, errorDetails, buttons, timeout);
        }

        public Func<string, MessageBoxButtons, bool, DialogResult> WarningMessage { get; set; }
        /// <summary>
        /// Fires when a warning message appears.
        /// </summary>
        public DialogResult OnWarningMessage(string msg)
        {
            return this.OnWarningMessage(msg, MessageBoxButtons.OKCancel);
        }
        public DialogResult OnWarningMessage(string msg, MessageBoxButtons buttons)
        {
            return this.OnWarningMessage(msg, buttons, true);
        }

        public DialogResult OnWarningMessage(string msg, MessageBoxButtons buttons, bool timeout)
        {
            Logger.Warn(string.Format("{0}\r\n{1}", msg, new StackTrace()));
            return this.WarningMessage == null ? DialogResult.None : this.WarningMessage(msg, buttons, timeout);
        }
        #endregion

        public void Dispose()
        {
            // Shutdown reporting failures are swallowed so the rest of the cleanup still runs.
            try
            {
                DataUploader.CallHomeShutdown();
            }
            catch
            {
                // Purposely empty
            }
            // Handlers are detached first so that disposing the hardware below cannot fire
            // connection events into a closing UI.
            ConnectedStateChanged = null;
            if (Settings.Default.LogShutdown && Settings.Default.MyCribs.Count > 0)
            {
                EventLogger.Log("ATR Closed,  Crib {0}, Escape Key Pressed Or Automatic Application Restart", EventLogTypes.Start_Stop, ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATR, "ATR START", Settings.Default.MyCribs[0]);
            }
            if (this._timers != null)
            {
                foreach (System.Timers.Timer t in this._timers)
                {
                    t.Stop();
                    t.Dispose();
                }
            }
            Hardware.MachineManager.GlobalManager.Dispose();
            if (_fingerprintReader != null)
            {
                this._fingerprintReader.StopListening();
                this._fingerprintReader.Dispose();
            }
            if (Disposed != null)
            {
                Disposed(this, new EventArgs());
            }
        }
    }
}
