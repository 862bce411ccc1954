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
    /// The issue of one employee (with work order and user fields): says which bins the employee
    /// may pull from and, by its OverdueCheckoutItems rule, whether checkouts past their due date
    /// warn (Options/OverdueItems 1) or stop (2) the issue.
    /// </summary>
    [Serializable]
    public class IssueManager : BusinessBase<IssueManager>, IUserTableDataCache, IUserValuePrefix
    {
        /// <summary>What overdue checkouts do to an issue (Options/OverdueItems).</summary>
        public enum OverdueOptionType
        {
            None = 0,
            Warn = 1,
            Prevent = 2
        }

        /// <summary>What the bin filter keeps.</summary>
        [Flags]
        public enum FilterOptions
        {
            None = 0,
            PulledQuantities = 0x01,
            GlobalCrib = 0x02,
            LimitToCrib = 0x04,
            AllItems = 0x08,
            KitItemsOnly = 0x10
        }

        /// <summary>The employee, work order, user fields and cribs an issue is fetched for.</summary>
        [Serializable]
        public class Criteria
        {
            public string EmployeeID { get; set; }
            public string User1 { get; set; }
            public string User2 { get; set; }
            public string User3 { get; set; }
            public string User4 { get; set; }
            public string User5 { get; set; }
            public string User6 { get; set; }
            public List<int> CribList { get; set; }
            public int? WONo { get; set; }

            public override bool Equals(object obj)
            {
                var other = obj as Criteria;
                return other != null && EmployeeID == other.EmployeeID && WONo == other.WONo
                    && User1 == other.User1 && User2 == other.User2 && User3 == other.User3
                    && User4 == other.User4 && User5 == other.User5 && User6 == other.User6
                    && (CribList ?? new List<int>()).SequenceEqual(other.CribList ?? new List<int>());
            }

            public override int GetHashCode()
            {
                return (EmployeeID ?? string.Empty).GetHashCode() ^ (WONo ?? 0);
            }
        }

        private string _employeeID;
        private int? _woNo;
        private string _user1, _user2, _user3, _user4, _user5, _user6;
        private List<int> _cribList = new List<int>();

        private IssueManager()
        {
        }

        /// <summary>The override that lets this issue past its item limits, once one is given.</summary>
        public ItemLimitOverride ItemLimitOverride { get; set; }

        public static IssueManager Create()
        {
            var result = new IssueManager();
            result.BinList = new IssueBinList(result);
            return result;
        }

        /// <summary>The bins of this issue; AddNew gives a bin that belongs to it.</summary>
        public IssueBinList BinList { get; private set; }

        public int? ReservationNo { get; set; }

        /// <summary>The TRANS batch of the issue; the first issue gives it one.</summary>
        public int? BatchId { get; set; }

        /// <summary>The bin issued last by IssueSingleBin.</summary>
        public IssueBin SingleBin { get; private set; }

        /// <summary>
        /// Issues the bin to the employee (with work order, user fields, lot, reservation and
        /// batch) in one transaction; the bin is then committed with its TRANS number. A reissue
        /// takes the serial from its current checkout first.
        /// </summary>
        public IssueManager IssueSingleBin(IssueBin bin)
        {
            SingleBin = bin;
            STATION station = bin.StationObject;
            if (station == null)
                throw new InvalidOperationException(string.Format("Bin {0} does not exist.", bin.CribBin));
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                if (BatchId == null)
                    BatchId = CribStock.NextBatchId(tx);
                if (bin.Action == Actions.Reissue && !string.IsNullOrEmpty(bin.SerialID))
                    tx.ExecuteCommand("DELETE FROM CHECKOUT WHERE SerialID = {0}", bin.SerialID);
                var entry = new CribStock.Entry
                {
                    EmployeeID = _employeeID,
                    SerialID = bin.SerialID,
                    User1 = _user1, User2 = _user2, User3 = _user3, User4 = _user4, User5 = _user5, User6 = _user6,
                    WONo = _woNo,
                    LotNo = bin.LotNo == 0 ? (int?)null : bin.LotNo,
                    ReservationNo = ReservationNo,
                    BatchId = BatchId
                };
                bin.TransNumber = CribStock.Issue(tx, station, bin.Quantity, entry);
                if (bin.ReservationDetailNo.HasValue)
                    tx.ExecuteCommand("UPDATE ReservationDetail SET ReservationActualQuantity = COALESCE(ReservationActualQuantity, 0) + {0} WHERE ReservationDetailNo = {1}",
                        bin.Quantity, bin.ReservationDetailNo.Value);
            });
            bin.IsCommitted = true;
            bin.Flags |= TransactionFlags.ExecutedOK;
            bin.MarkAdded();
            if (!string.IsNullOrEmpty(bin.SerialID) && bin.ItemType == ItemTypes.Gauge)
            {
                Gauge gauge = Gauge.Get(bin.SerialID);
                if (gauge != null)
                    GaugeCalibrationStatusList.Add(new GaugeCalibrationStatus(gauge.SerialId, gauge.NextCertifyDate));
            }
            return this;
        }

        /// <summary>The gauges issued, with their calibration dates after the issue.</summary>
        public List<GaugeCalibrationStatus> GaugeCalibrationStatusList { get; } = new List<GaugeCalibrationStatus>();

        public int GaugeCalibrationStatusCount
        {
            get { return GaugeCalibrationStatusList.Count; }
        }

        /// <summary>Saved, the issue issues each of its bins not yet issued.</summary>
        protected override void DataPortal_Insert()
        {
            foreach (IssueBin bin in BinList.Where(b => !b.IsCommitted && !string.IsNullOrEmpty(b.CribBin)).ToList())
                IssueSingleBin(bin);
        }

        protected override void DataPortal_Update()
        {
            DataPortal_Insert();
        }

        /// <summary>A new reservation for the employee (with work order and user fields) holding the bins of the issue.</summary>
        public Reservation CreateReservation()
        {
            Reservation reservation = Reservation.Create();
            reservation.ReservedForEmployee = _employeeID;
            reservation.CreatedByEmployee = EMPLOYEE.GetCurrentUserId() ?? _employeeID;
            reservation.ReservationWONo = _woNo;
            reservation.ReservationUser1 = _user1;
            reservation.ReservationUser2 = _user2;
            reservation.ReservationUser3 = _user3;
            reservation.ReservationUser4 = _user4;
            reservation.ReservationUser5 = _user5;
            reservation.ReservationUser6 = _user6;
            foreach (IssueBin bin in BinList.Where(b => !string.IsNullOrEmpty(b.CribBin)))
                reservation.AddToReservation(bin.StationObject, bin.Quantity);
            return reservation;
        }

        /// <summary>Saves the reservation; it becomes the reservation of this issue.</summary>
        public Reservation SaveReservation(Reservation reservation)
        {
            reservation = reservation.Save();
            ReservationNo = reservation.ReservationNo;
            return reservation;
        }

        public Reservation GetReservation()
        {
            return ReservationNo.HasValue && ReservationNo.Value != 0 ? Reservation.Get(ReservationNo.Value) : null;
        }

        /// <summary>
        /// Prints the labels of a batch's serialized or kit items: once for each crib of those bins,
        /// the printer given the record filter of the batch's TRANS rows in that crib.
        /// </summary>
        public static void PrintIssueLabels(IEnumerable<IssueBin> bins, int batchId, Action<string, int> print)
        {
            foreach (int crib in bins.Where(b => !string.IsNullOrEmpty(b.CribBin) && (b.IsFlagSet(IssueBinFlags.IsSerialized) || b.ItemType == ItemTypes.Kit)).Select(b => STATION.CribOf(b.CribBin)).Distinct())
                print(string.Format("{{TRANS.BatchID}} = {0} AND {{TRANS.Crib}} = {1}", batchId, crib), crib);
        }

        /// <summary>The bins of an issue.</summary>
        [Serializable]
        public class IssueBinList : List<IssueBin>
        {
            private readonly IssueManager _manager;

            internal IssueBinList(IssueManager manager)
            {
                _manager = manager;
            }

            public IssueBin AddNew()
            {
                IssueBin bin = IssueBin.Create();
                bin.Manager = _manager;
                Add(bin);
                return bin;
            }
        }

        public static OverdueOptionType OverdueOption
        {
            get { return (OverdueOptionType)GlobalSettingsCache.Get("Options", "OverdueItems", 0); }
        }

        public string EmployeeID
        {
            get { return _employeeID; }
            set { if (_employeeID != value) { _employeeID = value; _employee = null; PropertyHasChanged("EmployeeID"); OnChanged(EmployeeChanged); } }
        }

        public int? WONo
        {
            get { return _woNo; }
            set { if (_woNo != value) { _woNo = value; PropertyHasChanged("WONo"); OnChanged(WorkOrderChanged); } }
        }

        /// <summary>The user fields the issue shows: a work order's once one is chosen, else the ordinary ones.</summary>
        public UserTableInfo.context UserTableContext
        {
            get { return _woNo.HasValue ? UserTableInfo.context.fWO : UserTableInfo.context.fAny; }
        }

        /// <summary>The user fields are the issue's own User1..User6, with no prefix.</summary>
        [System.ComponentModel.Browsable(false)]
        public string UserValuePrefix
        {
            get { return string.Empty; }
        }

        public string User1 { get { return _user1; } set { if (_user1 != value) { _user1 = value; UserFieldChanged("User1"); } } }
        public string User2 { get { return _user2; } set { if (_user2 != value) { _user2 = value; UserFieldChanged("User2"); } } }
        public string User3 { get { return _user3; } set { if (_user3 != value) { _user3 = value; UserFieldChanged("User3"); } } }
        public string User4 { get { return _user4; } set { if (_user4 != value) { _user4 = value; UserFieldChanged("User4"); } } }
        public string User5 { get { return _user5; } set { if (_user5 != value) { _user5 = value; UserFieldChanged("User5"); } } }
        public string User6 { get { return _user6; } set { if (_user6 != value) { _user6 = value; UserFieldChanged("User6"); } } }

        [field: NonSerialized]
        public event EventHandler EmployeeChanged;
        [field: NonSerialized]
        public event EventHandler WorkOrderChanged;
        [field: NonSerialized]
        public event EventHandler UserFieldContextChanged;

        private void OnChanged(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void UserFieldChanged(string name)
        {
            _userTableDataCache.IsLoaded = false;
            PropertyHasChanged(name);
            OnChanged(UserFieldContextChanged);
        }

        [NonSerialized]
        private EMPLOYEE _employee;

        /// <summary>The employee the items go to; null while none is chosen.</summary>
        public EMPLOYEE Employee
        {
            get
            {
                if (_employee == null && !string.IsNullOrEmpty(_employeeID))
                    _employee = EMPLOYEE.Get(_employeeID);
                return _employee;
            }
        }

        public string EmployeeName
        {
            get { return Employee == null ? null : Employee.Name; }
        }

        public WO GetWO()
        {
            return _woNo.HasValue ? WORMapperBusinessBase<WO>.Get(_woNo.Value) : null;
        }

        public string WOID
        {
            get { WO wo = GetWO(); return wo == null ? null : wo.WOID; }
            set { WO wo = string.IsNullOrEmpty(value) ? null : WO.ResolveWOID(value); WONo = wo == null ? (int?)null : wo.WONo; }
        }

        public string WODescription
        {
            get { WO wo = GetWO(); return wo == null ? null : wo.WODescription; }
        }

        /// <summary>Whether issues may take from bins of other cribs (Options/AllowIssueFromOtherCribs).</summary>
        public static bool AllowIssueFromOtherCribs
        {
            get { return GlobalSettingsCache.Get("Options", "AllowIssueFromOtherCribs", false); }
        }

        /// <summary>Whether a user field value is set whose table refuses unrestricted items (User{n}ExcludeUnrestricted).</summary>
        public bool IsExcludeUnrestricted()
        {
            string[] values = { _user1, _user2, _user3, _user4, _user5, _user6 };
            return UserTableInfoList.GlobalList.Any(info => info.ExcludeUnrestricted && !string.IsNullOrEmpty(values[info.TableIndex]));
        }

        /// <summary>Whether a bin of the issue raises a FOD event.</summary>
        public bool IsFODTransaction()
        {
            return BinList.Any(b => !b.IsCommitted && b.IsFlagSet(IssueBinFlags.FodEvent));
        }

        /// <summary>The filter (over INVENTRY) of the items the issue may pick: with KitItemsOnly only kit items.</summary>
        public SQLFilterBuilder GetItemFilter(FilterOptions options)
        {
            var filter = new SQLFilterBuilder("INVENTRY.ItemNumber IN (SELECT STATION.Item FROM STATION WHERE ");
            filter.Append(GetBinItemFilter(options));
            filter.Append(")");
            if ((options & FilterOptions.KitItemsOnly) != 0)
                filter.Append(" AND INVENTRY.ItemNumber IN (SELECT KitNumber FROM KIT)");
            return filter;
        }

        private readonly UserTableDataCache _userTableDataCache = new UserTableDataCache();

        bool IUserTableDataCache.IsCacheLoaded { get { return _userTableDataCache.IsLoaded; } }

        UserTableDataCache IUserTableDataCache.UserTableDataCache
        {
            get
            {
                if (!_userTableDataCache.IsLoaded)
                {
                    // The loader reads the cache back through this property, so it counts as
                    // loaded from the start.
                    _userTableDataCache.IsLoaded = true;
                    UserTableInfo.LoadUserTableDataCache(this);
                }
                return _userTableDataCache;
            }
        }

        /// <summary>
        /// The filter (over STATION) of the bins of the fetched cribs (else the current crib) this
        /// issue may take from: with PulledQuantities only bins holding stock; items with item
        /// limits only where a limit row is for no craft or for one of the employee's crafts.
        /// </summary>
        public SQLFilterBuilder GetBinItemFilter(FilterOptions options)
        {
            var filter = new SQLFilterBuilder();
            if ((options & FilterOptions.LimitToCrib) != 0)
                filter.Append(new SQLFilterBuilder("STATION.Crib = {0}", ContextHelper.CurrentCrib));
            else if ((options & (FilterOptions.GlobalCrib | FilterOptions.AllItems)) != 0)
                filter.Append("1 = 1");
            else if (_cribList.Count > 0)
                filter.Append("STATION.Crib IN (" + string.Join(", ", _cribList.Select(c => c.ToString())) + ")");
            else
                filter.Append(new SQLFilterBuilder("STATION.Crib = {0}", ContextHelper.CurrentCrib));
            if ((options & FilterOptions.PulledQuantities) != 0)
                filter.Append(" AND COALESCE(STATION.BinQuantity, 0) > 0");
            if ((options & FilterOptions.AllItems) == 0)
                filter.Append(new SQLFilterBuilder(" AND (NOT EXISTS (SELECT 1 FROM ITEMLIMIT L WHERE L.ItemNumber = STATION.Item)"
                + " OR EXISTS (SELECT 1 FROM ITEMLIMIT L WHERE L.ItemNumber = STATION.Item AND (L.CraftCode IS NULL OR L.CraftCode = ''"
                + " OR L.CraftCode IN (SELECT CraftCode FROM EmployeeCraft WHERE EmployeeID = {0}))))", _employeeID ?? string.Empty));
            return filter;
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            var c = (Criteria)criteria;
            _employeeID = c.EmployeeID;
            _woNo = c.WONo;
            _user1 = c.User1; _user2 = c.User2; _user3 = c.User3;
            _user4 = c.User4; _user5 = c.User5; _user6 = c.User6;
            _cribList = c.CribList == null ? new List<int>() : new List<int>(c.CribList);
            ValidationRules.CheckRules();
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<IssueManager>(OverdueCheckoutItems, "EmployeeID");
        }

        private static bool OverdueCheckoutItems(IssueManager target, RuleArgs e)
        {
            OverdueOptionType option = OverdueOption;
            if (option == OverdueOptionType.None || string.IsNullOrEmpty(target._employeeID))
                return true;
            int overdue = WORMapperBusinessBase<CHECKOUT>.GetList("Employee = {0} AND DATEDUE < {1}", "", target._employeeID, DateTimeHelper.CurrentTime).Count;
            if (overdue == 0)
                return true;
            e.Severity = option == OverdueOptionType.Prevent ? RuleSeverity.Error : RuleSeverity.Warning;
            e.Description = string.Format("Employee {0} has {1} overdue checkout(s).", target._employeeID, overdue);
            return false;
        }
    }
}
