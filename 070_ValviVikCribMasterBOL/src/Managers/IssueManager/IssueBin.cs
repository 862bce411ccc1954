using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// One bin of an issue: the bin, the quantity and, for a serialized bin, the serial ID taken.
    /// Its rules: the quantity must leave what open reservations of other lines hold in the bin
    /// (CheckReservedQuantity) and a serialized bin needs a serial ID that is checked in to it
    /// (CheckSerialID). The item limits of an employee are read by CheckItemLimitsStatus.
    /// </summary>
    [Serializable]
    public class IssueBin : TransactionableObject<IssueBin>
    {
        /// <summary>
        /// What the item limits say of an issue: no check made (Undefined), no limit on the
        /// item, within its limit, over it (an override may let it pass), or not allowed at all
        /// (no limit row for any craft of the employee).
        /// </summary>
        public enum ItemLimitStatus
        {
            Undefined,
            NoLimit,
            WithinLimit,
            LimitExceeded,
            NotAllowed
        }

        private string _cribBin;
        private string _itemNumber;
        private int _quantity;
        private bool _serialized;
        private IssueBinFlags _flags;
        private int? _reservationDetailNo;
        private string _serialID;
        private ItemLimitOverride _itemLimitOverride;
        private Actions _action;
        internal IssueManager Manager;

        public IssueBin()
        {
        }

        public static IssueBin Create()
        {
            return new IssueBin();
        }

        /// <summary>Sets the bin and quantity of the issue and checks the rules.</summary>
        public void Initialize(STATION bin, int quantity, IssueBinFlags flags)
        {
            _cribBin = bin.CribBin;
            _itemNumber = bin.Item;
            _quantity = quantity;
            _serialized = (bin.Serialized ?? 0) != 0;
            _flags = flags | (_serialized ? IssueBinFlags.IsSerialized : IssueBinFlags.None);
            MarkDirty();
            ValidationRules.CheckRules();
        }

        /// <summary>Sets the bin and quantity of the issue.</summary>
        public void Initialize(STATION bin, int quantity)
        {
            Initialize(bin, quantity, IssueBinFlags.None);
        }

        /// <summary>Sets the bin, quantity and what the issue does (a reissue of a serial ID).</summary>
        public void Initialize(STATION bin, int quantity, IssueBinFlags flags, Actions action)
        {
            _action = action;
            Initialize(bin, quantity, flags);
        }

        public Actions Action { get { return _action; } }

        /// <summary>The bin of the issue; setting it takes the bin's item and serialization.</summary>
        public STATION StationObject
        {
            get { return string.IsNullOrEmpty(_cribBin) ? null : STATION.Get(_cribBin); }
            set
            {
                _cribBin = value == null ? null : value.CribBin;
                _itemNumber = value == null ? null : value.Item;
                _serialized = value != null && (value.Serialized ?? 0) != 0;
            }
        }

        /// <summary>The lot taken (LotNumber.LotNo); 0 for none.</summary>
        public int LotNo { get; set; }

        /// <summary>Whether the item's check list was gone through before the issue.</summary>
        public bool CheckListComplete { get; set; }

        /// <summary>Set once the issue of this bin is written: the TRANS row it made.</summary>
        public bool IsCommitted { get; internal set; }
        public int TransNumber { get; internal set; }

        public string CribBin { get { return _cribBin; } }

        public string ItemNumber { get { return _itemNumber; } }

        public int Quantity { get { return _quantity; } set { if (_quantity != value) { _quantity = value; PropertyHasChanged("Quantity"); } } }

        /// <summary>The bin read once for this line (its stock, its item).</summary>
        public STATION CurrentStation
        {
            get
            {
                if (_currentStation == null && !string.IsNullOrEmpty(_cribBin))
                    _currentStation = STATION.Get(_cribBin);
                return _currentStation;
            }
        }
        [NonSerialized]
        private STATION _currentStation;

        /// <summary>The item's type and description.</summary>
        public ItemTypes ItemType
        {
            get
            {
                INVENTRY item = CurrentStation == null ? null : CurrentStation.InventoryItem;
                return (ItemTypes)(item == null ? 0 : item.ItemType ?? 0);
            }
        }

        public string Description1
        {
            get
            {
                INVENTRY item = CurrentStation == null ? null : CurrentStation.InventoryItem;
                return item == null ? null : item.Description1;
            }
        }

        /// <summary>What the bin holds.</summary>
        public int BinQuantity
        {
            get { return CurrentStation == null ? 0 : CurrentStation.BinQuantity ?? 0; }
        }

        /// <summary>The work order task item the line is picked for (0: none).</summary>
        public int WOTaskItemNo { get; set; }

        /// <summary>The item's issue step (its default quantity, at least 1).</summary>
        public int DefaultQty
        {
            get
            {
                INVENTRY item = CurrentStation == null ? null : CurrentStation.InventoryItem;
                return Math.Max(1, item == null ? 1 : item.DefaultQty ?? 1);
            }
        }

        /// <summary>The most one line can issue: one of a serialized bin, else what the bin holds.</summary>
        public int MaxQty
        {
            get { return _serialized ? 1 : Math.Max(BinQuantity, DefaultQty); }
        }

        /// <summary>The serial taken; setting it sets SerialID.</summary>
        public ItemSerial ItemSerialObject
        {
            get { return string.IsNullOrEmpty(_serialID) ? null : WORMapperBusinessBase<ItemSerial>.Get(_serialID); }
            set { SerialID = value == null ? null : value.SerialID; }
        }

        /// <summary>The RFID tag the line was scanned by, if any.</summary>
        public RFID RFIDObject { get; set; }

        public int? RFIDNo
        {
            get { return RFIDObject == null ? (int?)null : RFIDObject.RFIDNo; }
        }

        /// <summary>How the issue records usage, and the bin charged when it is another crib's.</summary>
        public UsageType UsageType { get; set; } = UsageType.Standard;
        public string UsageCribBin { get; set; }

        /// <summary>Usage goes to the bin itself.</summary>
        public void SetDefaultUsageType()
        {
            UsageType = UsageType.Standard;
            UsageCribBin = null;
        }

        /// <summary>Takes the line from another bin of the same item.</summary>
        public void ChangeCribBin(string cribBin)
        {
            StationObject = STATION.Get(cribBin);
            _currentStation = null;
            MarkDirty();
            ValidationRules.CheckRules();
        }

        /// <summary>The components in the serialized kit taken (serials whose parent is its serial ID).</summary>
        public List<KitManager.KitEssence> KitComponentList
        {
            get
            {
                if (string.IsNullOrEmpty(_serialID))
                    return new List<KitManager.KitEssence>();
                return WORMapperBusinessBase<ItemSerial>.GetList("ParentID = {0}", "SerialID", _serialID)
                    .Select(s => new KitManager.KitEssence(_itemNumber, s)).ToList();
            }
        }

        /// <summary>Whether the posting of this bin went through (ExecutedOK).</summary>
        public TransactionFlags Flags { get; internal set; }

        /// <summary>Marks the bin as added (issued) by its issue.</summary>
        internal void MarkAdded()
        {
            _flags |= IssueBinFlags.Added;
        }

        public bool IsFlagSet(IssueBinFlags flag)
        {
            return (_flags & flag) == flag;
        }

        public int? ReservationDetailNo
        {
            get { return _reservationDetailNo; }
            set
            {
                if (_reservationDetailNo != value)
                {
                    _reservationDetailNo = value;
                    PropertyHasChanged("Quantity");
                }
            }
        }

        public string SerialID
        {
            get { return _serialID; }
            set
            {
                if (_serialID != value)
                {
                    _serialID = value;
                    PropertyHasChanged("SerialID");
                }
            }
        }

        /// <summary>The override of the item limit this bin carries, if one was made.</summary>
        public ItemLimitOverride ItemLimitOverride
        {
            get { return _itemLimitOverride; }
            set { _itemLimitOverride = value; ValidationRules.CheckRules(); }
        }

        /// <summary>The serial IDs checked in to this bin.</summary>
        public IList<ItemSerial> AvailableSerialIDList
        {
            get
            {
                if (string.IsNullOrEmpty(_cribBin))
                    return new List<ItemSerial>();
                return WORMapperBusinessBase<ItemSerial>.GetList("CribBin = {0} AND Status = {1}", "SerialID", _cribBin, (int)GaugeStatuses.CheckedIn);
            }
        }

        public void RecheckRules()
        {
            ValidationRules.CheckRules();
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<IssueBin>(CheckReservedQuantity, "Quantity");
            ValidationRules.AddRule<IssueBin>(CheckSerialID, "SerialID");
            ValidationRules.AddRule<IssueBin>(CheckItemLimits, "Quantity");
        }

        /// <summary>
        /// The issue must stay within the employee's item limit (CheckItemLimitsStatus), unless an
        /// override is attached.
        /// </summary>
        private static bool CheckItemLimits(IssueBin target, RuleArgs e)
        {
            string employeeID = target.Manager == null ? null : target.Manager.EmployeeID;
            if (string.IsNullOrEmpty(employeeID) || string.IsNullOrEmpty(target._itemNumber) || target._itemLimitOverride != null)
                return true;
            string message;
            if (CheckItemLimits(target._itemNumber, employeeID, target._quantity, null, out message, true))
                return true;
            e.Description = message;
            return false;
        }

        /// <summary>False when the quantity would exceed the employee's limit for the item, or the item is not allowed.</summary>
        public static bool CheckItemLimits(string itemNumber, string employeeID, int quantity, DateTime? asOf, out string failMessage, bool resetLimits)
        {
            ItemLimitStatus status = CheckItemLimitsStatus(itemNumber, employeeID, quantity, 0, 0, asOf, out failMessage, resetLimits);
            return status != ItemLimitStatus.LimitExceeded && status != ItemLimitStatus.NotAllowed;
        }

        private static bool CheckReservedQuantity(IssueBin target, RuleArgs e)
        {
            if (string.IsNullOrEmpty(target._cribBin))
                return true;
            STATION bin = STATION.Get(target._cribBin);
            int reserved = WORMapperBusinessBase<ReservationDetail>.GetList("ReservationCribBin = {0} AND ReservationDetailStatus = 0", "", target._cribBin)
                .Where(d => d.ReservationDetailNo != target._reservationDetailNo)
                .Sum(d => Math.Max(0, d.ReservationQuantity - d.ReservationActualQuantity));
            int available = (bin == null ? 0 : bin.BinQuantity ?? 0) - reserved;
            if (reserved > 0 && target._quantity > available)
            {
                e.Description = string.Format("Only {0} of bin {1} are not reserved.", Math.Max(0, available), target._cribBin);
                return false;
            }
            return true;
        }

        private static bool CheckSerialID(IssueBin target, RuleArgs e)
        {
            if (!target._serialized || string.IsNullOrEmpty(target._serialID))
                return true;
            if (WORMapperBusinessBase<ItemSerial>.Count("SerialID = {0} AND CribBin = {1} AND Status = {2}", target._serialID, target._cribBin, (int)GaugeStatuses.CheckedIn) == 0)
            {
                e.Description = string.Format("Serial ID {0} is not available in bin {1}.", target._serialID, target._cribBin);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the employee's limit for the item: the ITEMLIMIT rows of the item for the
        /// employee's crafts (a row with no craft holds for all). Rows exist but none for the
        /// employee's crafts: NotAllowed. The quantity issued to the employee within the row's
        /// interval (Days 0, Weeks 1, Months 2, Years 3 before asOf, or now), net of returns when
        /// resetLimits, plus the pending and the asked quantity, over the limit: LimitExceeded.
        /// </summary>
        public static ItemLimitStatus CheckItemLimitsStatus(string itemNumber, string employeeID, int quantity, int pendingItemQty, int pendingGroupQty, DateTime? asOf, out string failMessage, bool resetLimits)
        {
            failMessage = string.Empty;
            IList<ITEMLIMIT> limits = WORMapperBusinessBase<ITEMLIMIT>.GetList("ItemNumber = {0}", "", itemNumber);
            if (limits.Count == 0)
                return ItemLimitStatus.NoLimit;

            var crafts = new HashSet<string>(WORMapperBusinessBase<EmployeeCraft>.GetList("EmployeeID = {0}", "", employeeID).Select(c => c.CraftCode), StringComparer.OrdinalIgnoreCase);
            List<ITEMLIMIT> applicable = limits.Where(l => string.IsNullOrEmpty(l.CraftCode) || crafts.Contains(l.CraftCode)).ToList();
            if (applicable.Count == 0)
            {
                failMessage = string.Format("Employee {0} has no craft code that allows item {1}.", employeeID, itemNumber);
                return ItemLimitStatus.NotAllowed;
            }

            DateTime end = asOf ?? DateTimeHelper.CurrentTime;
            foreach (ITEMLIMIT limit in applicable.Where(l => l.ItemLimit.HasValue))
            {
                int interval = limit.ItemLimitInterval ?? 1;
                DateTime start;
                switch (limit.ItemLimitIntervalType ?? 0)
                {
                    case 1: start = end.AddDays(-7 * interval); break;
                    case 2: start = end.AddMonths(-interval); break;
                    case 3: start = end.AddYears(-interval); break;
                    default: start = end.AddDays(-interval); break;
                }
                int issued = WORMapperBusinessBase<TRANS>.GetList("Item = {0} AND IssuedTo = {1} AND Transdate > {2} AND Transdate <= {3} AND (TypeDescription = {4} OR TypeDescription = {5})", "",
                        itemNumber, employeeID, start, end, CribStock.IssueType, CribStock.ReturnType)
                    .Sum(t => t.TypeDescription == CribStock.IssueType ? t.Quantity ?? 0 : (resetLimits ? -(t.Quantity ?? 0) : 0));
                if (issued + pendingItemQty + quantity > limit.ItemLimit.Value)
                {
                    failMessage = string.Format("Item limit of {0} for item {1} exceeded: {2} issued, {3} requested.", limit.ItemLimit.Value, itemNumber, issued + pendingItemQty, quantity);
                    return ItemLimitStatus.LimitExceeded;
                }
            }
            return ItemLimitStatus.WithinLimit;
        }

        public static ItemLimitStatus CheckItemLimitsStatus(string itemNumber, string employeeID, int quantity, DateTime? asOf, out string failMessage, bool resetLimits)
        {
            return CheckItemLimitsStatus(itemNumber, employeeID, quantity, 0, 0, asOf, out failMessage, resetLimits);
        }

        /// <summary>The items of the list that the employee is not allowed at all.</summary>
        public static List<string> CheckItemsLimitsStatus(List<string> itemNumbers, string employeeID, bool resetLimits)
        {
            string message;
            return itemNumbers.Where(i => CheckItemLimitsStatus(i, employeeID, 1, null, out message, resetLimits) == ItemLimitStatus.NotAllowed).ToList();
        }
    }
}
