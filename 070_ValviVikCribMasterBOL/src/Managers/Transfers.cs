using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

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

        /// <summary>A request for the transfer row, carrying the flags.</summary>
        public static TransferRequest Create(Transfers row, TransferFlags flags)
        {
            var result = new TransferRequest(row);
            result._flags = flags;
            return result;
        }

        public int Counter { get; private set; }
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
        public int CribTo { get; private set; }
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
        private readonly List<TransferRequest> _transfers = new List<TransferRequest>();

        private TransferManager()
        {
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
                if (!string.IsNullOrEmpty(request.SerialId))
                {
                    if (request.NewHomeCrib != 0)
                        transaction.ExecuteCommand("UPDATE ItemSerial SET HomeCrib = {0} WHERE SerialID = {1}", request.NewHomeCrib, request.SerialId);
                    if (request.TransferType == Transfers.TransferTypes.Assembly && !string.IsNullOrEmpty(request.KitSerialId))
                        transaction.ExecuteCommand("UPDATE ItemSerial SET ParentID = {0} WHERE SerialID = {1}", request.KitSerialId, request.SerialId);
                    else if (request.TransferType == Transfers.TransferTypes.Disassembly)
                        transaction.ExecuteCommand("UPDATE ItemSerial SET ParentID = NULL WHERE SerialID = {0}", request.SerialId);
                }
                request.Flags |= TransferFlags.Succeeded;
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
        private bool _completeNow;
        private int? _lastCounter;

        private TransferBuilder()
        {
        }

        public string SerialId { get { return _serialId; } set { if (_serialId != value) { _serialId = value; PropertyHasChanged("SerialId"); } } }
        public string CribBinFrom { get { return _cribBinFrom; } set { if (_cribBinFrom != value) { _cribBinFrom = value; PropertyHasChanged("CribBinFrom"); } } }
        public string CribBinTo { get { return _cribBinTo; } set { if (_cribBinTo != value) { _cribBinTo = value; PropertyHasChanged("CribBinTo"); } } }
        public string ItemNumber { get { return _itemNumber; } set { if (_itemNumber != value) { _itemNumber = value; PropertyHasChanged("ItemNumber"); } } }
        public int Quantity { get { return _quantity; } set { if (_quantity != value) { _quantity = value; PropertyHasChanged("Quantity"); } } }
        public int CribFrom { get { return _cribFrom; } set { if (_cribFrom != value) { _cribFrom = value; PropertyHasChanged("CribFrom"); } } }

        /// <summary>The crib of the to-bin; 0 while no to-bin is set.</summary>
        public int CribTo
        {
            get { return string.IsNullOrEmpty(_cribBinTo) ? 0 : STATION.CribOf(_cribBinTo); }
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
            transaction.ExecuteCommand("INSERT INTO Transfers (DateOrdered, TimeOrdered, ItemNumber, Quantity, CribBinFrom, CribBinTo, SerialId, TransferStatus) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})",
                now, now.ToString("hh:mmtt"), item, _quantity, _cribBinFrom, _cribBinTo, _serialId,
                (int)(_completeNow ? TransferStatus.TransferStatusValues.Complete : TransferStatus.TransferStatusValues.InTransit));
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
                _old.DateOrdered, _old.TimeOrdered, _old.ItemNumber, splitQuantity, _old.CribBinFrom, _old.CribBinTo, _old.SerialId, _old.TransferStatus, _old.LotNo, _old.Why);
            _newCounter = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(Counter) FROM Transfers"));
        }
    }
}
