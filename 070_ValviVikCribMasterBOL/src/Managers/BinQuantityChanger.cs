using System;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using UTIL = ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// A new quantity for a bin, set on the bin (STATION.BinQuantityChanger) and written when
    /// the bin is saved: the bin takes the new quantity and a TRANS row (COUNT or ADJUST, see
    /// InventoryManager.CountFlags) records the difference, by the employee, with the lot.
    /// </summary>
    [Serializable]
    public class BinQuantityChanger : BusinessBase<BinQuantityChanger>, UTIL.IBinQuantityChange, ISimpleTransaction, ICslaValidation
    {
        private STATION _station;
        private int _oldBinQuantity;
        private int _newBinQuantity;
        private string _employeeId;
        private int? _lotNo;
        private InventoryManager.CountFlags _countOptions;
        private DateTime? _countDateTime;
        private string _reasonCode;
        private string _comment;
        private int _consignmentOption;
        private decimal? _unitCost;
        private bool _includeAdjustment;

        private BinQuantityChanger()
        {
        }

        public static BinQuantityChanger Create(STATION station)
        {
            var result = new BinQuantityChanger();
            result._station = station;
            result._oldBinQuantity = station.BinQuantity ?? 0;
            result._newBinQuantity = result._oldBinQuantity;
            result._employeeId = EMPLOYEE.GetCurrentUserId();
            result.ValidationRules.CheckRules();
            return result;
        }

        /// <summary>The bin counted at the given quantity.</summary>
        public static BinQuantityChanger Create(STATION station, int newBinQuantity)
        {
            var result = Create(station);
            result.NewBinQuantity = newBinQuantity;
            return result;
        }

        public int NewBinQuantity
        {
            get { return _newBinQuantity; }
            set { if (_newBinQuantity != value) { _newBinQuantity = value; PropertyHasChanged("NewBinQuantity"); } }
        }

        /// <summary>The change of the bin quantity; setting it sets the new quantity.</summary>
        public int AdjustmentAmount
        {
            get { return _newBinQuantity - _oldBinQuantity; }
            set { NewBinQuantity = _oldBinQuantity + value; }
        }
        public int OldBinQuantity { get { return _oldBinQuantity; } }

        public string EmployeeId
        {
            get { return _employeeId; }
            set { if (_employeeId != value) { _employeeId = value; PropertyHasChanged("EmployeeId"); } }
        }

        public int? LotNo
        {
            get { return _lotNo; }
            set { if (_lotNo != value) { _lotNo = value; PropertyHasChanged("LotNo"); } }
        }

        public InventoryManager.CountFlags CountOptions
        {
            get { return _countOptions; }
            set { if (_countOptions != value) { _countOptions = value; PropertyHasChanged("CountOptions"); } }
        }

        /// <summary>When the count was taken; now unless set.</summary>
        public DateTime CountDateTime
        {
            get { return _countDateTime ?? DateTimeHelper.CurrentTime; }
            set { _countDateTime = value; PropertyHasChanged("CountDateTime"); }
        }

        public string ReasonCode
        {
            get { return _reasonCode; }
            set { if (_reasonCode != value) { _reasonCode = value; PropertyHasChanged("ReasonCode"); } }
        }

        public string Comment
        {
            get { return _comment; }
            set { if (_comment != value) { _comment = value; PropertyHasChanged("Comment"); } }
        }

        /// <summary>The lot by its number: sets LotNo to the bin item's lot of that number (none if unknown).</summary>
        public string LotNumber
        {
            get { return _lotNo == null ? string.Empty : (LotNumberEntity(_lotNo.Value) ?? string.Empty); }
            set
            {
                if (string.IsNullOrEmpty(value))
                    return;
                var lot = Data.LotNumber.GetFirst("LotNumber={0} AND LotItemNumber={1}", string.Empty, value, _station.Item);
                LotNo = lot == null ? (int?)null : lot.LotNo;
            }
        }

        /// <summary>The description of the bin's item.</summary>
        public string Description
        {
            get { return _station.InventoryItem == null ? null : _station.InventoryItem.Description1; }
        }

        /// <summary>The bin's plant quantity: its quantity plus what is checked out of it.</summary>
        public int PlantQuantity
        {
            get { return _station.Quantity ?? 0; }
        }

        /// <summary>The bin's usage this month.</summary>
        public int CurrentUsage
        {
            get { return _station.UsageThisMonth ?? 0; }
        }

        /// <summary>Whether the adjustment counts as usage: a loss adds to the usage, a gain takes from it.</summary>
        public bool IncludeAdjustment
        {
            get { return _includeAdjustment; }
            set { if (_includeAdjustment != value) { _includeAdjustment = value; PropertyHasChanged("IncludeAdjustment"); } }
        }

        /// <summary>The usage this month once the change is saved.</summary>
        public int AdjustedUsage
        {
            get { return _includeAdjustment ? Math.Max(0, CurrentUsage - AdjustmentAmount) : CurrentUsage; }
        }

        /// <summary>The unit cost of the adjusted stock: the item's base cost unless entered.</summary>
        public decimal UnitCost
        {
            get { return _unitCost ?? _station.BaseCost; }
            set { if (UnitCost != value) { _unitCost = value; PropertyHasChanged("UnitCost"); } }
        }

        /// <summary>Only a bin holding consigned and own stock (recovery managed) chooses which the change applies to.</summary>
        public bool CanSpecifyConsignment
        {
            get { return _station.IsRecoveryManaged; }
        }

        /// <summary>
        /// Which stock of a recovery-managed bin the change applies to: 0 the default (the own stock,
        /// the consigned stock keeping no more than the bin holds), 1 the non-consigned stock, 2 the consigned stock.
        /// </summary>
        public int ConsignmentOption
        {
            get { return _consignmentOption; }
            set { if (_consignmentOption != value) { _consignmentOption = value; PropertyHasChanged("ConsignmentOption"); } }
        }

        /// <summary>The bin whose quantity changes.</summary>
        public STATION StationObject()
        {
            return _station;
        }

        /// <summary>The bin.</summary>
        public string CribBin
        {
            get { return _station.CribBin; }
        }

        /// <summary>Saving also records the count date as the bin's last count.</summary>
        public bool UpdateLastCount { get; set; }

        /// <summary>The object of the type this change belongs to: its bin; null for another type.</summary>
        public object GetAncestor(Type type)
        {
            return type.IsInstanceOfType(_station) ? _station : null;
        }

        /// <summary>Takes the entries of another change (employee, options, date, reason, comment), not its quantity or lot.</summary>
        public void CopySettingsFrom(BinQuantityChanger other)
        {
            EmployeeId = other._employeeId;
            CountOptions = other._countOptions;
            _countDateTime = other._countDateTime;
            ReasonCode = other._reasonCode;
            Comment = other._comment;
        }

        /// <summary>The bin's item.</summary>
        public string ItemNumber
        {
            get { return _station.Item; }
        }

        private static string LotNumberEntity(int lotNo)
        {
            var lot = Data.LotNumber.Get(lotNo);
            return lot == null ? null : lot.LotNumberMember;
        }

        ValidationRules ICslaValidation.ValidationRules { get { return ValidationRules; } }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<BinQuantityChanger>(NewBinQuantityNotNegative, "NewBinQuantity");
            ValidationRules.AddRule(CommonRules.StringRequired, "EmployeeId");
        }

        private static bool NewBinQuantityNotNegative(BinQuantityChanger target, RuleArgs e)
        {
            if (target._newBinQuantity < 0)
            {
                e.Description = "The bin quantity cannot be less than 0.";
                return false;
            }
            return true;
        }

        /// <summary>Saved on its own rather than with its bin, the change is written in a transaction of its own.</summary>
        protected override void DataPortal_Insert()
        {
            TransactionContext.ExecuteInTransaction("Base", tx => ((ISimpleTransaction)this).Update(tx));
        }

        void ISimpleTransaction.Update(TransactionContext transaction)
        {
            // written once: the bin's save writes its changed child, then hands the change over again (STATION.OnSaved)
            if (!IsDirty)
                return;
            bool count = (_countOptions & InventoryManager.CountFlags.OverrideIsAdjustCountInbound) != 0;
            transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = {0} WHERE CribBin = {1}", _newBinQuantity, _station.CribBin);
            if (UpdateLastCount)
                transaction.ExecuteCommand("UPDATE STATION SET DateLastCount = {0} WHERE CribBin = {1}", CountDateTime, _station.CribBin);
            if (_includeAdjustment)
                transaction.ExecuteCommand("UPDATE STATION SET UsageThisMonth = {0} WHERE CribBin = {1}", AdjustedUsage, _station.CribBin);
            if (CanSpecifyConsignment)
                transaction.ExecuteCommand("UPDATE STATION SET ConsignedQuantity = {0} WHERE CribBin = {1}",
                    Math.Max(0, Math.Min(_newBinQuantity, (_station.ConsignedQuantity ?? 0) + (_consignmentOption == 2 ? AdjustmentAmount : 0))), _station.CribBin);
            // an adjustment of nothing writes no row
            if (count || AdjustmentAmount != 0)
            {
                var entry = new CribStock.Entry { EmployeeID = _employeeId, LotNo = _lotNo, TransDate = CountDateTime, ReasonCode = _reasonCode, Comment = _comment };
                int transNumber = CribStock.Record(transaction, _station, count ? CribStock.CountType : CribStock.AdjustType, AdjustmentAmount, entry);
                transaction.ExecuteCommand("UPDATE TRANS SET Cost = {0} WHERE Transnumber = {1}", UnitCost * AdjustmentAmount, transNumber);
            }
            // a count posted from cycle counting closes the bin's open count row
            if ((_countOptions & InventoryManager.CountFlags.PerformingCountOrIssue) != 0)
                transaction.ExecuteCommand("UPDATE ItemInventory SET BinCount = {0}, DateReconciled = {1} WHERE CribBin = {2} AND DateReconciled IS NULL", _newBinQuantity, CountDateTime, _station.CribBin);
            _oldBinQuantity = _newBinQuantity;
            MarkOld();
        }
    }
}
