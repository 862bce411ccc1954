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

        private BinQuantityChanger()
        {
        }

        public static BinQuantityChanger Create(STATION station)
        {
            var result = new BinQuantityChanger();
            result._station = station;
            result._oldBinQuantity = station.BinQuantity ?? 0;
            result._newBinQuantity = result._oldBinQuantity;
            result.ValidationRules.CheckRules();
            return result;
        }

        public int NewBinQuantity
        {
            get { return _newBinQuantity; }
            set { if (_newBinQuantity != value) { _newBinQuantity = value; PropertyHasChanged("NewBinQuantity"); } }
        }

        public int AdjustmentAmount { get { return _newBinQuantity - _oldBinQuantity; } }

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

        void ISimpleTransaction.Update(TransactionContext transaction)
        {
            bool count = (_countOptions & InventoryManager.CountFlags.OverrideIsAdjustCountInbound) != 0;
            transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = {0} WHERE CribBin = {1}", _newBinQuantity, _station.CribBin);
            var entry = new CribStock.Entry { EmployeeID = _employeeId, LotNo = _lotNo, TransDate = DateTimeHelper.CurrentTime };
            CribStock.Record(transaction, _station, count ? CribStock.CountType : CribStock.AdjustType, AdjustmentAmount, entry);
            _oldBinQuantity = _newBinQuantity;
            MarkOld();
        }
    }
}
