using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.NameValueLists;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// An open transfer request (a Transfers row not yet complete, cancelled or deleted): from
    /// which bin to which, how many were asked for and how many go now (TsfQuantity).
    /// </summary>
    [Serializable]
    public class TransferRequest : Csla.BusinessBase<TransferRequest>
    {
        private string _cribBinTo;
        private int _tsfQuantity;
        private int _quantity;
        private int? _lotNo;
        private TransferFlags _flags;
        private TransferStatuses _transferStatus;
        private bool? _serialized;

        private TransferRequest()
        {
        }

        internal TransferRequest(Transfers row)
        {
            Counter = row.Counter;
            ItemNumber = row.ItemNumber;
            SerialId = row.SerialId;
            CribBinFrom = row.CribBinFrom;
            _cribBinTo = row.CribBinTo;
            CribTo = row.CribTo ?? (string.IsNullOrEmpty(row.CribBinTo) ? 0 : STATION.CribOf(row.CribBinTo));
            _quantity = row.Quantity ?? 0;
            _lotNo = row.LotNo;
            _transferStatus = (TransferStatuses)(row.TransferStatus ?? 0);
            TransferBatchId = row.TransferBatchId;
            SiteTransferBatchId = row.SiteTransferBatchID;
            OrderingEmployee = row.OrderingEmployee;
            Why = row.Why;
            PODetailID = row.PODetailID ?? 0;
            FromSiteNo = row.FromSiteNo ?? 0;
            ToSiteNo = row.ToSiteNo ?? 0;
            MarkOld();
        }

        /// <summary>A new transfer with no row yet (the handheld's relocations and kit moves); completing it writes its row.</summary>
        public static TransferRequest Create()
        {
            var result = new TransferRequest();
            result.MarkNew();
            result.ValidationRules.CheckRules();
            return result;
        }

        /// <summary>A request for the transfer row.</summary>
        public static TransferRequest Create(Transfers row)
        {
            return Create(row, TransferFlags.None);
        }

        /// <summary>A request for the transfer row, carrying the flags.</summary>
        public static TransferRequest Create(Transfers row, TransferFlags flags)
        {
            var result = new TransferRequest(row);
            result._flags = flags;
            return result;
        }

        public int Counter { get; internal set; }

        /// <summary>The group (batch) of transfers the request belongs to, and its batch between sites.</summary>
        public int? TransferBatchId { get; private set; }
        public int? SiteTransferBatchId { get; private set; }

        /// <summary>A request read afresh from its row (after it changed elsewhere).</summary>
        public static TransferRequest CreateRefreshedRecord(Transfers row, TransferFlags flags)
        {
            return Create(row, flags);
        }

        /// <summary>The purchase order line the transfer was made for (0: none).</summary>
        public int PODetailID { get; private set; }

        /// <summary>Why the last processing of the request failed (empty: it did not).</summary>
        public string ErrorMessage { get; set; }

        private Data.TransferStatus.TransferStatusValues StatusValue
        {
            get { return (Data.TransferStatus.TransferStatusValues)(int)_transferStatus; }
        }

        /// <summary>The from-bin may change only before the transfer is under way.</summary>
        public bool CanChangeCribBinFrom
        {
            get { return StatusValue == Data.TransferStatus.TransferStatusValues.Open || StatusValue == Data.TransferStatus.TransferStatusValues.Approved; }
        }

        /// <summary>The to-bin and the quantity may change until the transfer is complete.</summary>
        public bool CanChangeCribBinTo
        {
            get { return StatusValue != Data.TransferStatus.TransferStatusValues.Complete; }
        }

        public bool CanChangeQuantity
        {
            get { return StatusValue != Data.TransferStatus.TransferStatusValues.Complete; }
        }

        public bool CanChangeRestockQuantity
        {
            get { return CanChangeQuantity; }
        }

        /// <summary>A transfer under way may be put back to open.</summary>
        public bool CanReset()
        {
            return StatusValue == Data.TransferStatus.TransferStatusValues.InTransit;
        }

        /// <summary>
        /// Whether the quantity to move is not bounded by the from-bin's stock: the stock already
        /// left it (the transfer is under way) or there is no from-bin.
        /// </summary>
        public bool IsFixedAvailableQuantity()
        {
            return StatusValue == Data.TransferStatus.TransferStatusValues.InTransit || string.IsNullOrEmpty(CribBinFrom);
        }

        [NonSerialized]
        private HashSet<string> _changedProperties;

        protected override void PropertyHasChanged(string propertyName = null)
        {
            if (_changedProperties == null)
                _changedProperties = new HashSet<string>();
            if (propertyName != null)
                _changedProperties.Add(propertyName);
            base.PropertyHasChanged(propertyName);
        }

        /// <summary>Whether the property was changed since the request was read.</summary>
        public bool IsDirtyProperty(string propertyName)
        {
            return _changedProperties != null && _changedProperties.Contains(propertyName);
        }

        /// <summary>The reason recorded with the transfer.</summary>
        public string Why { get; private set; }

        /// <summary>The employee who asked for the transfer.</summary>
        public string OrderingEmployee { get; private set; }

        /// <summary>The sites the transfer leaves from and goes to (0: this site).</summary>
        public int FromSiteNo { get; private set; }
        public int ToSiteNo { get; private set; }

        /// <summary>The transfer row to print once the request went through (0: nothing to print).</summary>
        public int CounterToAutoPrint
        {
            get { return IsFlagSet(TransferFlags.Succeeded) ? Counter : 0; }
        }

        /// <summary>Only a transfer not yet under way (open or approved) may be deleted.</summary>
        public bool CanDelete()
        {
            string message;
            return CanDelete(out message);
        }

        public bool CanDelete(out string message)
        {
            var status = (Data.TransferStatus.TransferStatusValues)(int)_transferStatus;
            if (status != Data.TransferStatus.TransferStatusValues.Open && status != Data.TransferStatus.TransferStatusValues.Approved)
            {
                message = string.Format("Transfer {0} is {1} and cannot be deleted.", Counter, status);
                return false;
            }
            message = string.Empty;
            return true;
        }
        public string ItemNumber { get; set; }
        public string SerialId { get; set; }
        public string CribBinFrom { get; set; }

        public DateTime? DateOrdered { get; set; }
        public ItemTypes ItemType { get; set; }
        public Transfers.TransferTypes TransferType { get; set; }

        /// <summary>The crib that becomes the serial's home crib (0: unchanged).</summary>
        public int NewHomeCrib { get; set; }

        /// <summary>The crib that tracks the transfer (with SetTrackingCrib).</summary>
        public int TrackingCrib { get; set; }

        /// <summary>The kit serial an assembly puts the component into (or a disassembly takes it from).</summary>
        public string KitSerialId { get; set; }

        public string TransReasonCode { get; set; }
        public string CribBinTo { get { return _cribBinTo; } set { if (_cribBinTo != value) { _cribBinTo = value; PropertyHasChanged("CribBinTo"); } } }
        public int CribTo { get; set; }
        public int Quantity { get { return _quantity; } set { if (_quantity != value) { _quantity = value; PropertyHasChanged("Quantity"); } } }
        public int TsfQuantity { get { return _tsfQuantity; } set { if (_tsfQuantity != value) { _tsfQuantity = value; PropertyHasChanged("TsfQuantity"); } } }
        public int? LotNo { get { return _lotNo; } set { if (_lotNo != value) { _lotNo = value; PropertyHasChanged("LotNo"); } } }

        /// <summary>The crib the transfer leaves from.</summary>
        public int CribFrom
        {
            get { return string.IsNullOrEmpty(CribBinFrom) ? 0 : STATION.CribOf(CribBinFrom); }
        }

        public TransferFlags Flags { get { return _flags; } set { if (_flags != value) { _flags = value; PropertyHasChanged("Flags"); } } }

        public bool IsFlagSet(TransferFlags flag)
        {
            return (_flags & flag) == flag;
        }

        public TransferStatuses TransferStatus { get { return _transferStatus; } set { if (_transferStatus != value) { _transferStatus = value; PropertyHasChanged("TransferStatus"); } } }

        /// <summary>Whether the item goes by serial ID, so a serial must be chosen.</summary>
        public bool Serialized
        {
            set { _serialized = value; }
            get
            {
                if (_serialized.HasValue) return _serialized.Value;
                if (!string.IsNullOrEmpty(SerialId)) return true;
                STATION from = string.IsNullOrEmpty(CribBinFrom) ? null : STATION.Get(CribBinFrom);
                return from != null && from.IsSerialized;
            }
        }

        public ItemSerial ItemSerialObject
        {
            get { return string.IsNullOrEmpty(SerialId) ? null : WORMapperBusinessBase<ItemSerial>.Get(SerialId); }
        }

        public string Description1
        {
            get
            {
                INVENTRY item = string.IsNullOrEmpty(ItemNumber) ? null : WORMapperBusinessBase<INVENTRY>.Get(ItemNumber);
                return item == null ? null : item.Description1;
            }
        }

        /// <summary>What the from-bin holds now.</summary>
        public int? BinQuantity
        {
            get
            {
                STATION from = string.IsNullOrEmpty(CribBinFrom) ? null : STATION.Get(CribBinFrom);
                return from == null ? null : from.BinQuantity;
            }
        }

        /// <summary>
        /// What the transfer screens list: the open transfers from or to the current crib (all
        /// cribs with AllCribs), the kit assembly and disassembly moves only with
        /// AssemblyTransfers, and the bins a request may leave from or go to.
        /// </summary>
        [Serializable]
        public class Assistant
        {
            public bool AllCribs { get; set; }
            public bool AssemblyTransfers { get; set; }

            public SQLFilterBuilder GetTranferListFilter()
            {
                var filter = new SQLFilterBuilder();
                if (AssemblyTransfers)
                    filter.Append(new SQLFilterBuilder("TransferType IN ({0}, {1})", (int)Transfers.TransferTypes.Assembly, (int)Transfers.TransferTypes.Disassembly));
                else
                    filter.Append(new SQLFilterBuilder("COALESCE(TransferType, 0) NOT IN ({0}, {1})", (int)Transfers.TransferTypes.Assembly, (int)Transfers.TransferTypes.Disassembly));
                if (!AllCribs)
                    filter.Append(new SQLFilterBuilder(" AND (CribFrom = {0} OR CribTo = {0} OR CribBinFrom IN (SELECT CribBin FROM STATION WHERE Crib = {0}) OR CribBinTo IN (SELECT CribBin FROM STATION WHERE Crib = {0}))", ContextHelper.CurrentCrib));
                return filter;
            }

            public TransferRequestList GetTransferList()
            {
                SQLFilterBuilder filter = GetTranferListFilter();
                return TransferRequestList.GetList(filter.GetFilterString(), "Counter", filter.Parameters);
            }

            /// <summary>
            /// The open transfers into the current crib (all cribs with AllCribs) still waiting for
            /// a to-bin; inspectedOnly keeps those made by receiving purchase order lines.
            /// </summary>
            public TransferRequestList GetRestockTransferList(bool inspectedOnly)
            {
                var filter = new SQLFilterBuilder("(CribBinTo IS NULL OR CribBinTo = '')");
                if (!AllCribs)
                    filter.Append(new SQLFilterBuilder(" AND CribTo = {0}", ContextHelper.CurrentCrib));
                if (inspectedOnly)
                    filter.Append(" AND PODetailID IS NOT NULL");
                return TransferRequestList.GetList(filter.GetFilterString(), "Counter", filter.Parameters);
            }

            /// <summary>The bins of the request's item holding stock, of its from-crib unless AllCribs.</summary>
            public IList<STATION> GetCribBinFromList(TransferRequest request)
            {
                var filter = new SQLFilterBuilder("Item = {0} AND COALESCE(BinQuantity, 0) > 0", request.ItemNumber);
                if (!AllCribs && request.CribFrom != 0)
                    filter.Append(new SQLFilterBuilder(" AND Crib = {0}", request.CribFrom));
                return WORMapperBusinessBase<STATION>.GetReadOnlyList(filter.GetFilterString(), "CribBin", filter.Parameters);
            }

            /// <summary>The bins of the request's item in its to-crib (any crib when it has none), the from-bin left out.</summary>
            public IList<STATION> GetCribBinToList(TransferRequest request)
            {
                var filter = new SQLFilterBuilder("Item = {0} AND CribBin <> {1}", request.ItemNumber, request.CribBinFrom ?? string.Empty);
                if (request.CribTo != 0)
                    filter.Append(new SQLFilterBuilder(" AND Crib = {0}", request.CribTo));
                return WORMapperBusinessBase<STATION>.GetReadOnlyList(filter.GetFilterString(), "CribBin", filter.Parameters);
            }
        }

        /// <summary>The transfer row of the request; throws when it no longer exists.</summary>
        public Transfers GetTransfer()
        {
            Transfers row = WORMapperBusinessBase<Transfers>.Get(Counter);
            if (row == null)
                throw new InvalidOperationException(string.Format("Transfer {0} does not exist.", Counter));
            return row;
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<TransferRequest>(ConfirmToleranceRequired, "TsfQuantity");
        }

        /// <summary>
        /// Transferring more than was asked for needs the operator's confirmation (a warning).
        /// </summary>
        private static bool ConfirmToleranceRequired(TransferRequest target, RuleArgs e)
        {
            if (target._tsfQuantity <= target._quantity) return true;
            e.Severity = RuleSeverity.Warning;
            e.Description = string.Format("{0} of {1} is more than the {2} requested. Continue?", target._tsfQuantity, target.ItemNumber, target._quantity);
            return false;
        }
    }

    /// <summary>Open transfer requests.</summary>
    [Serializable]
    public class TransferRequestList : List<TransferRequest>
    {
        /// <summary>The open requests matching the filter (parameters {0}, {1}, ...).</summary>
        public static TransferRequestList GetList(string whereClause, string sortClause, params object[] parameters)
        {
            var open = new SQLFilterBuilder("(" + whereClause + ")", parameters);
            open.Append(new SQLFilterBuilder(" AND TransferStatus IN ({0}, {1}, {2})",
                (int)TransferStatus.TransferStatusValues.Open, (int)TransferStatus.TransferStatusValues.InTransit, (int)TransferStatus.TransferStatusValues.Approved));
            var result = new TransferRequestList();
            result.AddRange(WORMapperBusinessBase<Transfers>.GetList(open.GetFilterString(), sortClause, open.Parameters).Select(t => new TransferRequest(t)));
            return result;
        }
    }

    /// <summary>
    /// Carries out transfer requests: TsfQuantity leaves the from-bin for the to-bin (a serial
    /// ID moves with it), a TRANSFER row is written to TRANS and the request is complete.
    /// </summary>
    [Serializable]
    public class TransferManager : TransactionableObject<TransferManager>
    {
        /// <summary>
        /// Removes the transfers made for purchasing (those tied to a PO line) whose PO line is
        /// gone or already received; the number removed.
        /// </summary>
        public static int DeleteAllPurchasingTransfersNoLongerNeeded()
        {
            return SQLCommandParams.Execute("DELETE FROM Transfers WHERE PODetailID IS NOT NULL AND NOT EXISTS " +
                "(SELECT * FROM PODETAIL WHERE PODETAIL.ID = Transfers.PODetailID AND PODETAIL.Received IS NULL)");
        }

        private readonly List<TransferRequest> _transfers = new List<TransferRequest>();

        private TransferManager()
        {
        }

        /// <summary>
        /// Adds the serial to the assembly: a bin transfer of the serial into the assembly's bin,
        /// and the assembly becomes its parent.
        /// </summary>
        public static void AddToAssembly(ItemSerial child, ItemSerial parent)
        {
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                if (!string.Equals(child.CribBin, parent.CribBin, StringComparison.OrdinalIgnoreCase))
                    CribStock.Transfer(tx, child.CribBin, parent.CribBin, 1, child.SerialID, child.LotNo);
                tx.ExecuteCommand("UPDATE ItemSerial SET ParentID = {0} WHERE SerialID = {1}", parent.SerialID, child.SerialID);
            });
        }

        /// <summary>The requests this manager carries out.</summary>
        public List<TransferRequest> TransferList
        {
            get { return _transfers; }
        }

        /// <summary>
        /// Completes the one request now; the request in the returned manager's TransferList
        /// carries Succeeded when it was done, and its broken rules when it was not valid.
        /// </summary>
        public static TransferManager CompleteOneTransfer(TransferRequest request)
        {
            TransferManager manager = Create();
            manager.AddTransfer(request);
            if (!request.IsValid || !manager.IsValid)
                return manager;
            return manager.Save();
        }

        /// <summary>The TRANS batch of the moves the last save made.</summary>
        public int? BatchId { get; private set; }

        /// <summary>
        /// Saves; with keepInvalid an invalid manager (or request) is handed back unsaved, its
        /// requests carrying their broken rules, instead of throwing.
        /// </summary>
        public TransferManager Save(bool keepInvalid)
        {
            if (keepInvalid && (!IsValid || _transfers.Any(r => !r.IsValid)))
            {
                foreach (TransferRequest request in _transfers.Where(r => !r.IsValid))
                    request.ErrorMessage = request.BrokenRulesCollection.ToString();
                return this;
            }
            return Save();
        }

        /// <summary>
        /// The requests whose row changed elsewhere since they were read (another status or
        /// quantity), with the row as it is now; null for a row that no longer exists.
        /// </summary>
        public Dictionary<TransferRequest, Transfers> CheckTransferStatuses()
        {
            var stales = new Dictionary<TransferRequest, Transfers>();
            foreach (TransferRequest request in _transfers.Where(r => r.Counter != 0))
            {
                Transfers row = WORMapperBusinessBase<Transfers>.Get(request.Counter);
                if (row == null || (row.TransferStatus ?? 0) != (int)request.TransferStatus || (row.Quantity ?? 0) != request.Quantity && !request.IsDirtyProperty("Quantity"))
                    stales[request] = row;
            }
            return stales;
        }

        /// <summary>Puts substitute items in place of the transfer's item: a transfer of each substitute chosen, the original reduced by what they cover.</summary>
        public static class SubstituteItemsCommand
        {
            /// <summary>selections: the substitute bin or item row chosen (with a CribBin) and the quantity of it.</summary>
            public static void Execute(Transfers transfer, TransferRequest request, System.Collections.IDictionary selections)
            {
                TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
                {
                    int covered = 0;
                    foreach (System.Collections.DictionaryEntry entry in selections)
                    {
                        int quantity = Convert.ToInt32(entry.Value);
                        var property = entry.Key == null ? null : entry.Key.GetType().GetProperty("CribBin");
                        string cribBin = property == null ? null : property.GetValue(entry.Key, null) as string;
                        STATION bin = string.IsNullOrEmpty(cribBin) ? null : STATION.Get(cribBin);
                        if (quantity <= 0 || bin == null)
                            continue;
                        tx.ExecuteCommand("INSERT INTO Transfers (DateOrdered, TimeOrdered, ItemNumber, OriginalItemNumber, Quantity, CribBinFrom, CribBinTo, CribFrom, CribTo, TransferStatus, TransferType, TransferBatchId, OrderingEmployee) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12})",
                            transfer.DateOrdered, transfer.TimeOrdered, bin.Item, transfer.ItemNumber, quantity, bin.CribBin, transfer.CribBinTo, (int)bin.Crib, transfer.CribTo,
                            (int)TransferStatus.TransferStatusValues.Open, transfer.TransferType, transfer.TransferBatchId, transfer.OrderingEmployee);
                        covered += quantity;
                    }
                    if (covered >= (transfer.Quantity ?? 0))
                        tx.ExecuteCommand("UPDATE Transfers SET TransferStatus = {0} WHERE Counter = {1}", (int)TransferStatus.TransferStatusValues.Delete, transfer.Counter);
                    else if (covered > 0)
                        tx.ExecuteCommand("UPDATE Transfers SET Quantity = Quantity - {0} WHERE Counter = {1}", covered, transfer.Counter);
                });
            }
        }

        /// <summary>Forgets the requests, ready for the next.</summary>
        public void Init()
        {
            _transfers.Clear();
        }

        public void AddTransfer(TransferRequest request)
        {
            _transfers.Add(request);
            PropertyHasChanged("Transfers");
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<TransferManager>(BinsExist, "Transfers");
        }

        private static bool BinsExist(TransferManager target, RuleArgs e)
        {
            foreach (TransferRequest request in target._transfers)
            {
                if (STATION.Get(request.CribBinFrom) == null || STATION.Get(request.CribBinTo) == null)
                {
                    e.Description = string.Format("Transfer from '{0}' to '{1}': no such bin.", request.CribBinFrom, request.CribBinTo);
                    return false;
                }
            }
            return true;
        }

        public override void Update(TransactionContext transaction)
        {
            foreach (TransferRequest request in _transfers)
            {
                if (request.Counter != 0 && request.IsFlagSet(TransferFlags.Reset))
                {
                    // Put back to open, not under way.
                    transaction.ExecuteCommand("UPDATE Transfers SET TransferStatus = {0} WHERE Counter = {1}", (int)TransferStatus.TransferStatusValues.Open, request.Counter);
                    request.Flags |= TransferFlags.Succeeded | TransferFlags.TransferProcessed;
                    continue;
                }
                if (request.Counter != 0 && request.IsFlagSet(TransferFlags.SetTrackingCrib) && !request.IsFlagSet(TransferFlags.InitiateTransfers) && !request.IsFlagSet(TransferFlags.CompleteTransfers))
                {
                    // Only given the crib that tracks it; no stock moves.
                    transaction.ExecuteCommand("UPDATE Transfers SET TrackingCrib = {0} WHERE Counter = {1}", request.TrackingCrib, request.Counter);
                    request.Flags |= TransferFlags.Succeeded | TransferFlags.TransferProcessed;
                    continue;
                }
                if (request.Counter != 0 && request.IsFlagSet(TransferFlags.InitiateTransfers) && !request.IsFlagSet(TransferFlags.CompleteTransfers))
                {
                    // Under way from its bin; the stock moves when it is completed.
                    transaction.ExecuteCommand("UPDATE Transfers SET CribBinFrom = {0}, TransferStatus = {1} WHERE Counter = {2}", request.CribBinFrom, (int)TransferStatus.TransferStatusValues.InTransit, request.Counter);
                    request.Flags |= TransferFlags.Succeeded | TransferFlags.TransferProcessed;
                    continue;
                }
                CribStock.Transfer(transaction, request.CribBinFrom, request.CribBinTo, request.TsfQuantity, request.SerialId, request.LotNo);
                if (request.Counter != 0)
                    transaction.ExecuteCommand("UPDATE Transfers SET CribBinTo = {0}, TransferStatus = {1}, Quantity = {2}, LotNo = {3} WHERE Counter = {4}",
                        request.CribBinTo, (int)TransferStatus.TransferStatusValues.Complete, request.Quantity, request.LotNo, request.Counter);
                else
                    transaction.ExecuteCommand("INSERT INTO Transfers (DateOrdered, TimeOrdered, ItemNumber, Quantity, CribBinFrom, CribBinTo, CribFrom, CribTo, SerialId, TransferStatus, LotNo, TransferType, KitSerialId, TrackingCrib, Why) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14})",
                        request.DateOrdered ?? DateTimeHelper.CurrentTime, (request.DateOrdered ?? DateTimeHelper.CurrentTime).ToLongTimeString(), request.ItemNumber,
                        request.TsfQuantity, request.CribBinFrom, request.CribBinTo, request.CribFrom, string.IsNullOrEmpty(request.CribBinTo) ? 0 : STATION.CribOf(request.CribBinTo), request.SerialId,
                        (int)TransferStatus.TransferStatusValues.Complete, request.LotNo, (int)request.TransferType, request.KitSerialId,
                        request.IsFlagSet(TransferFlags.SetTrackingCrib) ? (int?)request.TrackingCrib : null, request.TransReasonCode);
                if (request.Counter == 0)
                    request.Counter = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(Counter) FROM Transfers"));
                if (!string.IsNullOrEmpty(request.SerialId))
                {
                    if (request.NewHomeCrib != 0)
                        transaction.ExecuteCommand("UPDATE ItemSerial SET HomeCrib = {0} WHERE SerialID = {1}", request.NewHomeCrib, request.SerialId);
                    if (request.TransferType == Transfers.TransferTypes.Assembly && !string.IsNullOrEmpty(request.KitSerialId))
                        transaction.ExecuteCommand("UPDATE ItemSerial SET ParentID = {0} WHERE SerialID = {1}", request.KitSerialId, request.SerialId);
                    else if (request.TransferType == Transfers.TransferTypes.Disassembly)
                        transaction.ExecuteCommand("UPDATE ItemSerial SET ParentID = NULL WHERE SerialID = {0}", request.SerialId);
                }
                request.Flags |= TransferFlags.Succeeded | TransferFlags.TransferProcessed;
            }
        }
    }

    /// <summary>
    /// A transfer made without a request: Save writes it as a new transfer (LastCreatedTransfer),
    /// in transit from its bin; TransferNow also completes it at once, a serial ID moving with
    /// it.
    /// </summary>
    [Serializable]
    public class TransferBuilder : TransactionableObject<TransferBuilder>
    {
        private string _serialId;
        private string _cribBinFrom;
        private string _cribBinTo;
        private string _itemNumber;
        private int _quantity = 1;
        private int _cribFrom;
        private int _cribTo;
        private bool _completeNow;
        private int? _lastCounter;

        /// <summary>TransferType of a transfer between sites (the data warehouse's).</summary>
        public const int IntersiteTransferType = 1;

        private int _transferType;
        private int _sourceType;
        private int _destType;
        private int? _fromSiteNo;
        private int? _toSiteNo;
        private int? _ciNo;
        private bool _fromCribsOnly;
        private bool _toCribsOnly;
        private bool _multipleItemTransfer;
        private string _singleCribBin;
        private string _filterByItemNumber;
        private int _transferGroupNo;
        private bool _includeEmptyBins;
        private string _transferComment;

        [NonSerialized] private IList<VCribItemSummary> _sourceCribList;
        [NonSerialized] private IList<STATION> _sourceBinList;
        [NonSerialized] private IList<STATION> _destinationBinList;

        private TransferBuilder()
        {
        }

        [field: NonSerialized]
        public event EventHandler SourceFilterChanged;
        [field: NonSerialized]
        public event EventHandler SerialIDChanged;
        [field: NonSerialized]
        public event EventHandler TransferGroupChanged;

        private static void Raise(EventHandler handler, object sender)
        {
            if (handler != null)
                handler(sender, EventArgs.Empty);
        }

        /// <summary>What picks the source changed: the source lists are read again.</summary>
        private void OnSourceFilterChanged()
        {
            ResetSourceCribList();
            ResetSourceBinList();
            Raise(SourceFilterChanged, this);
        }

        public string SerialId
        {
            get { return _serialId; }
            set
            {
                if (_serialId != value)
                {
                    _serialId = value;
                    PropertyHasChanged("SerialId");
                    Raise(SerialIDChanged, this);
                }
            }
        }

        /// <summary>The from-bin; setting it takes its crib and item.</summary>
        public string CribBinFrom
        {
            get { return _cribBinFrom; }
            set
            {
                if (_cribBinFrom != value)
                {
                    _cribBinFrom = value;
                    STATION from = string.IsNullOrEmpty(value) || _transferType == IntersiteTransferType && _sourceType != 0 ? null : STATION.Get(value);
                    if (from != null)
                    {
                        _cribFrom = from.Crib;
                        _itemNumber = from.Item;
                    }
                    ResetDestinationBinList();
                    PropertyHasChanged("CribBinFrom");
                }
            }
        }

        public string CribBinTo { get { return _cribBinTo; } set { if (_cribBinTo != value) { _cribBinTo = value; PropertyHasChanged("CribBinTo"); } } }
        public string ItemNumber { get { return _itemNumber; } set { if (_itemNumber != value) { _itemNumber = value; ResetDestinationBinList(); PropertyHasChanged("ItemNumber"); } } }
        public int Quantity { get { return _quantity; } set { if (_quantity != value) { _quantity = value; PropertyHasChanged("Quantity"); } } }
        public int CribFrom { get { return _cribFrom; } set { if (_cribFrom != value) { _cribFrom = value; PropertyHasChanged("CribFrom"); } } }

        /// <summary>The crib of the to-bin; without a to-bin the crib chosen (0 while none).</summary>
        public int CribTo
        {
            get { return string.IsNullOrEmpty(_cribBinTo) ? _cribTo : STATION.CribOf(_cribBinTo); }
            set { if (_cribTo != value) { _cribTo = value; PropertyHasChanged("CribTo"); } }
        }

        /// <summary>0 a transfer within this site, IntersiteTransferType one between sites.</summary>
        public int TransferType { get { return _transferType; } set { if (_transferType != value) { _transferType = value; PropertyHasChanged("TransferType"); OnSourceFilterChanged(); } } }

        /// <summary>Where the source and the destination are: 0 this site, 1 another site.</summary>
        public int SourceType { get { return _sourceType; } set { if (_sourceType != value) { _sourceType = value; PropertyHasChanged("SourceType"); OnSourceFilterChanged(); } } }
        public int DestType { get { return _destType; } set { if (_destType != value) { _destType = value; PropertyHasChanged("DestType"); } } }

        public int? FromSiteNo { get { return _fromSiteNo; } set { if (_fromSiteNo != value) { _fromSiteNo = value; PropertyHasChanged("FromSiteNo"); } } }
        public int? ToSiteNo { get { return _toSiteNo; } set { if (_toSiteNo != value) { _toSiteNo = value; PropertyHasChanged("ToSiteNo"); } } }

        /// <summary>The common item number an intersite transfer goes by.</summary>
        public int? CINo { get { return _ciNo; } set { if (_ciNo != value) { _ciNo = value; PropertyHasChanged("CINo"); } } }

        /// <summary>Whether the source (destination) is chosen by crib rather than by bin.</summary>
        public bool FromCribsOnly { get { return _fromCribsOnly; } set { if (_fromCribsOnly != value) { _fromCribsOnly = value; PropertyHasChanged("FromCribsOnly"); } } }
        public bool ToCribsOnly { get { return _toCribsOnly; } set { if (_toCribsOnly != value) { _toCribsOnly = value; if (value) _cribBinTo = string.Empty; PropertyHasChanged("ToCribsOnly"); } } }

        /// <summary>The other site the source is picked from (the source lists of that site).</summary>
        public int? FilterFromSiteNo { get { return _fromSiteNo; } set { if (_fromSiteNo != value) { _fromSiteNo = value; PropertyHasChanged("FilterFromSiteNo"); OnSourceFilterChanged(); } } }

        /// <summary>Why the transfer is made; kept in its Why.</summary>
        public string TransferComment { get { return _transferComment; } set { if (_transferComment != value) { _transferComment = value; PropertyHasChanged("TransferComment"); } } }

        /// <summary>The source bins include those holding none of the item.</summary>
        public bool IncludeEmptyBins { get { return _includeEmptyBins; } set { if (_includeEmptyBins != value) { _includeEmptyBins = value; PropertyHasChanged("IncludeEmptyBins"); OnSourceFilterChanged(); } } }

        /// <summary>Whether transfers are gathered into a group (TransferGroupNo) as they are scheduled.</summary>
        public bool MultipleItemTransfer { get { return _multipleItemTransfer; } set { if (_multipleItemTransfer != value) { _multipleItemTransfer = value; PropertyHasChanged("MultipleItemTransfer"); } } }

        /// <summary>The source list shows this bin only.</summary>
        public string SingleCribBin { get { return _singleCribBin; } set { if (_singleCribBin != value) { _singleCribBin = value; PropertyHasChanged("SingleCribBin"); OnSourceFilterChanged(); } } }

        /// <summary>The source list shows bins (cribs) of this item only.</summary>
        public string FilterByItemNumber
        {
            get { return _filterByItemNumber; }
            set
            {
                if (_filterByItemNumber != value)
                {
                    _filterByItemNumber = value;
                    if (!string.IsNullOrEmpty(value))
                        _itemNumber = value;
                    PropertyHasChanged("FilterByItemNumber");
                    OnSourceFilterChanged();
                }
            }
        }

        /// <summary>The group the scheduled transfers join (TransferBatchId); 0 starts a new group.</summary>
        public int TransferGroupNo
        {
            get { return _transferGroupNo; }
            set { if (_transferGroupNo != value) { _transferGroupNo = value; PropertyHasChanged("TransferGroupNo"); Raise(TransferGroupChanged, this); } }
        }

        public INVENTRY InventoryItem
        {
            get { return string.IsNullOrEmpty(_itemNumber) ? null : WORMapperBusinessBase<INVENTRY>.Get(_itemNumber); }
        }

        public ItemSerial ItemSerialObject
        {
            get { return string.IsNullOrEmpty(_serialId) ? null : WORMapperBusinessBase<ItemSerial>.Get(_serialId); }
        }

        private bool RemoteSource
        {
            get { return _transferType == IntersiteTransferType && _sourceType != 0; }
        }

        /// <summary>Forgets the source chosen.</summary>
        public void ClearSource()
        {
            _cribBinFrom = string.Empty;
            _cribFrom = 0;
            if (string.IsNullOrEmpty(_filterByItemNumber) && string.IsNullOrEmpty(_serialId))
                _itemNumber = null;
            ResetDestinationBinList();
            PropertyHasChanged("CribBinFrom");
        }

        /// <summary>The filter of the source bins: stock of the item (or the serial's bin, or the single bin).</summary>
        private SQLFilterBuilder GetSourceFilter(string cribBinColumn, string itemColumn)
        {
            var filter = new SQLFilterBuilder(_includeEmptyBins ? " 1 = 1" : " COALESCE(BinQuantity, 0) > 0");
            if (!string.IsNullOrEmpty(_singleCribBin))
                filter.Append(new SQLFilterBuilder(" AND " + cribBinColumn + " = {0}", _singleCribBin));
            if (!string.IsNullOrEmpty(_filterByItemNumber))
                filter.Append(new SQLFilterBuilder(" AND " + itemColumn + " = {0}", _filterByItemNumber));
            ItemSerial serial = ItemSerialObject;
            if (serial != null && !string.IsNullOrEmpty(serial.CribBin))
                filter.Append(new SQLFilterBuilder(" AND " + cribBinColumn + " = {0}", serial.CribBin));
            return filter;
        }

        public Type GetSourceCribListType()
        {
            return RemoteSource ? typeof(Data.DW.VCribItemSummary) : typeof(VCribItemSummary);
        }

        public Type GetSourceBinListType()
        {
            return RemoteSource ? typeof(Data.DW.STATION) : typeof(STATION);
        }

        private bool RemoteDestination
        {
            get { return _transferType == IntersiteTransferType && _destType != 0; }
        }

        public Type GetDestCribListType()
        {
            return RemoteDestination ? typeof(Data.DW.Crib) : typeof(Crib);
        }

        public Type GetDestBinListType()
        {
            return RemoteDestination ? typeof(Data.DW.STATION) : typeof(STATION);
        }

        /// <summary>The bins of the other site (FromSiteNo) the transfer may leave from, from the data warehouse.</summary>
        public IList<Data.DW.STATION> SourceWHBinList
        {
            get
            {
                SQLFilterBuilder filter = GetSourceFilter("CribBin", "Item");
                filter.Append(new SQLFilterBuilder(" AND SiteNo = {0}", _fromSiteNo ?? 0));
                return WORMapperBusinessBase<Data.DW.STATION>.GetReadOnlyList(filter.GetFilterString(), "CribBin", filter.Parameters);
            }
        }

        /// <summary>The cribs of the other site (ToSiteNo), from the data warehouse.</summary>
        public IList<Data.DW.Crib> DestinationWHCribList
        {
            get { return WORMapperBusinessBase<Data.DW.Crib>.GetReadOnlyList("SiteNo = {0}", "CribMember", _toSiteNo ?? 0); }
        }

        /// <summary>The bins of the other site (ToSiteNo) of the item, by its common item number, from the data warehouse.</summary>
        public IList<Data.DW.STATION> DestinationWHBinList
        {
            get { return WORMapperBusinessBase<Data.DW.STATION>.GetReadOnlyList("SiteNo = {0} AND CINo = {1}", "CribBin", _toSiteNo ?? 0, _ciNo ?? 0); }
        }

        /// <summary>The cribs of this site holding stock of the source item.</summary>
        public IList<VCribItemSummary> SourceCribList
        {
            get
            {
                if (_sourceCribList == null)
                {
                    var filter = new SQLFilterBuilder(" COALESCE(SumBinQuantity, 0) > 0");
                    if (!string.IsNullOrEmpty(_filterByItemNumber))
                        filter.Append(new SQLFilterBuilder(" AND Item = {0}", _filterByItemNumber));
                    _sourceCribList = WORMapperBusinessBase<VCribItemSummary>.GetReadOnlyList(filter.GetFilterString(), "Crib, Item", filter.Parameters);
                }
                return _sourceCribList;
            }
        }

        /// <summary>The cribs of the other site (FromSiteNo) holding the item, from the data warehouse.</summary>
        public IList<Data.DW.VCribItemSummary> SourceWHCribList
        {
            get
            {
                var filter = new SQLFilterBuilder(" SiteNo = {0}", _fromSiteNo ?? 0);
                if (!string.IsNullOrEmpty(_filterByItemNumber))
                    filter.Append(new SQLFilterBuilder(" AND Item = {0}", _filterByItemNumber));
                return WORMapperBusinessBase<Data.DW.VCribItemSummary>.GetReadOnlyList(filter.GetFilterString(), "Crib, Item", filter.Parameters);
            }
        }

        /// <summary>The bins of this site the transfer may leave from.</summary>
        public IList<STATION> SourceBinList
        {
            get
            {
                if (_sourceBinList == null)
                {
                    SQLFilterBuilder filter = GetSourceFilter("CribBin", "Item");
                    _sourceBinList = WORMapperBusinessBase<STATION>.GetReadOnlyList(filter.GetFilterString(), "CribBin", filter.Parameters);
                }
                return _sourceBinList;
            }
        }

        public void ResetSourceCribList()
        {
            _sourceCribList = null;
        }

        public void ResetSourceBinList()
        {
            _sourceBinList = null;
        }

        public void ResetDestinationBinList()
        {
            _destinationBinList = null;
        }

        /// <summary>The cribs the transfer may go to: every crib but the source crib.</summary>
        public IList<Crib> DestinationCribList
        {
            get { return WORMapperBusinessBase<Crib>.GetReadOnlyList("CribMember <> {0}", "CribMember", _cribFrom); }
        }

        /// <summary>The bins of the item the transfer may go to: every bin of the item but the source bin.</summary>
        public IList<STATION> DestinationBinList
        {
            get
            {
                if (_destinationBinList == null)
                {
                    if (string.IsNullOrEmpty(_itemNumber))
                        _destinationBinList = new List<STATION>();
                    else
                        _destinationBinList = WORMapperBusinessBase<STATION>.GetReadOnlyList("Item = {0} AND CribBin <> {1}", "CribBin", _itemNumber, _cribBinFrom ?? string.Empty);
                }
                return _destinationBinList;
            }
        }

        /// <summary>The serial IDs of the source item checked in (to the source bin, once chosen).</summary>
        public SQLFilterBuilder GetSerialIDFilter()
        {
            var filter = new SQLFilterBuilder("Status = {0}", (int)GaugeStatuses.CheckedIn);
            if (!string.IsNullOrEmpty(_itemNumber))
                filter.Append(new SQLFilterBuilder(" AND ItemNumber = {0}", _itemNumber));
            if (!string.IsNullOrEmpty(_cribBinFrom))
                filter.Append(new SQLFilterBuilder(" AND CribBin = {0}", _cribBinFrom));
            return filter;
        }

        public IList<ItemSerial> SourceItemSerialList
        {
            get
            {
                SQLFilterBuilder filter = GetSerialIDFilter();
                return WORMapperBusinessBase<ItemSerial>.GetReadOnlyList(filter.GetFilterString(), "SerialID", filter.Parameters);
            }
        }

        /// <summary>The groups of transfers scheduled so far; refresh reads them again.</summary>
        public TransferGroupList GetTransferGroupList()
        {
            return GetTransferGroupList(false);
        }

        public TransferGroupList GetTransferGroupList(bool refresh)
        {
            return TransferGroupList.GetList();
        }

        /// <summary>The transfers of the current group.</summary>
        public IList<Transfers> TransfersList
        {
            get
            {
                if (_transferGroupNo == 0)
                    return new List<Transfers>();
                return WORMapperBusinessBase<Transfers>.GetReadOnlyList("TransferBatchId = {0}", "Counter", _transferGroupNo);
            }
        }

        /// <summary>Deletes a scheduled transfer of the group.</summary>
        public void RemoveTransfer(Transfers transfer)
        {
            TransferDeleter.DeleteTransfer(transfer.Counter);
            Raise(TransferGroupChanged, this);
        }

        /// <summary>A one-step transfer needs both bins of this site.</summary>
        public bool CanTransferNow
        {
            get { return _transferType != IntersiteTransferType && !string.IsNullOrEmpty(_cribBinFrom) && !string.IsNullOrEmpty(_cribBinTo); }
        }

        /// <summary>The request that completes this transfer in one step.</summary>
        public TransferRequest CreateTransferRequest()
        {
            TransferRequest request = TransferRequest.Create();
            request.ItemNumber = _itemNumber;
            request.SerialId = _serialId;
            request.CribBinFrom = _cribBinFrom;
            request.CribBinTo = _cribBinTo;
            request.Quantity = _quantity;
            request.TsfQuantity = _quantity;
            request.Flags = TransferFlags.Unknown5;
            return request;
        }

        public string Description1
        {
            get
            {
                INVENTRY item = string.IsNullOrEmpty(_itemNumber) ? null : WORMapperBusinessBase<INVENTRY>.Get(_itemNumber);
                return item == null ? null : item.Description1;
            }
        }

        /// <summary>The transfer the last save wrote, or null.</summary>
        public Transfers LastCreatedTransfer
        {
            get { return _lastCounter.HasValue ? WORMapperBusinessBase<Transfers>.Get(_lastCounter.Value) : null; }
        }

        /// <summary>Moves the serial ID now; throws when a bin does not exist.</summary>
        public void TransferNow()
        {
            if (STATION.Get(_cribBinFrom) == null || STATION.Get(_cribBinTo) == null)
                throw new InvalidOperationException(string.Format("Transfer from '{0}' to '{1}': no such bin.", _cribBinFrom, _cribBinTo));
            _completeNow = true;
            Save();
        }

        public override void Update(TransactionContext transaction)
        {
            string item = _itemNumber;
            if (string.IsNullOrEmpty(item) && !string.IsNullOrEmpty(_cribBinFrom))
            {
                STATION from = STATION.Get(_cribBinFrom);
                item = from == null ? null : from.Item;
            }
            DateTime now = DateTimeHelper.CurrentTime;
            int? batchId = null;
            if (_multipleItemTransfer)
            {
                if (_transferGroupNo == 0)
                    _transferGroupNo = Convert.ToInt32(transaction.ExecuteScalar("SELECT COALESCE(MAX(TransferBatchId), 0) + 1 FROM Transfers"));
                batchId = _transferGroupNo;
            }
            transaction.ExecuteCommand("INSERT INTO Transfers (DateOrdered, TimeOrdered, ItemNumber, Quantity, CribBinFrom, CribBinTo, SerialId, TransferStatus, CribFrom, CribTo, TransferType, FromSiteNo, ToSiteNo, CINo, TransferBatchId, OrderingEmployee, Why) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16})",
                now, now.ToString("hh:mmtt"), item, _quantity, _cribBinFrom, _cribBinTo, _serialId,
                (int)(_completeNow ? TransferStatus.TransferStatusValues.Complete : TransferStatus.TransferStatusValues.InTransit),
                _cribFrom, CribTo, _transferType, _fromSiteNo, _toSiteNo, _ciNo, batchId, EMPLOYEE.GetCurrentUserId(), _transferComment);
            _lastCounter = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(Counter) FROM Transfers"));
            if (_completeNow)
                CribStock.Transfer(transaction, _cribBinFrom, _cribBinTo, _quantity, _serialId, null);
        }
    }

    /// <summary>
    /// Splits a transfer: a new transfer for what is taken off the old one, which keeps
    /// keepQuantity; the new one (NewTransfer) goes to the same bins.
    /// </summary>
    [Serializable]
    public class TransferSplitter : TransactionableObject<TransferSplitter>
    {
        private Transfers _old;
        private int _keepQuantity;
        private int? _newCounter;

        private TransferSplitter()
        {
        }

        public static TransferSplitter Create(Transfers oldTransfer, TransferRequest request, int keepQuantity)
        {
            TransferSplitter result = Create();
            result._old = oldTransfer;
            result._keepQuantity = keepQuantity;
            result.PropertyHasChanged("NewTransfer");
            return result;
        }

        /// <summary>Splits one unit off the transfer into a transfer of its own for the serial ID; the old one keeps the rest.</summary>
        public static TransferSplitter AssignSerialID(Transfers oldTransfer, TransferRequest request, string serialId)
        {
            TransferSplitter splitter = Create(oldTransfer, request, (oldTransfer.Quantity ?? 0) - 1);
            splitter._serialId = serialId;
            return splitter.Save();
        }

        private string _serialId;

        /// <summary>The transfer split from, as it is now.</summary>
        public Transfers SourceTransfer
        {
            get { return WORMapperBusinessBase<Transfers>.Get(_old.Counter); }
        }

        public Transfers NewTransfer
        {
            get { return _newCounter.HasValue ? WORMapperBusinessBase<Transfers>.Get(_newCounter.Value) : null; }
        }

        public override void Update(TransactionContext transaction)
        {
            int splitQuantity = (_old.Quantity ?? 0) - _keepQuantity;
            if (splitQuantity <= 0)
                return;
            transaction.ExecuteCommand("INSERT INTO Transfers (DateOrdered, TimeOrdered, ItemNumber, Quantity, CribBinFrom, CribBinTo, SerialId, TransferStatus, LotNo, Why) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9})",
                _old.DateOrdered, _old.TimeOrdered, _old.ItemNumber, splitQuantity, _old.CribBinFrom, _old.CribBinTo, _serialId ?? _old.SerialId, _old.TransferStatus, _old.LotNo, _old.Why);
            _newCounter = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(Counter) FROM Transfers"));
            if (_serialId != null)
                transaction.ExecuteCommand("UPDATE Transfers SET Quantity = {0} WHERE Counter = {1}", _keepQuantity, _old.Counter);
        }
    }
}
