/*
 * Moves stock of one crib-bin into pending rework, given a crib-bin and a quantity. BinObject
 * reads the bin fresh on every access, and BinQuantity reads through it. The single validation
 * rule checks Quantity against that stock. Update runs inside the caller's transaction: it changes
 * both bin columns in one statement, then records the stock row.
 */
using System;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Moves a quantity of a bin's stock to its pending rework: the bin quantity drops, the
    /// pending rework grows and a REWORK row records the quantity leaving stock.
    /// </summary>
    [Serializable]
    public class BinToRework : TransactionableObject<BinToRework>
    {
        private string _cribBin;
        private int? _quantity;

        public BinToRework()
        {
        }

        public string CribBin
        {
            get { return _cribBin; }
            set
            {
                if (_cribBin != value)
                {
                    _cribBin = value;
                    // BinQuantity is derived from the bin, so it changes too. The rules are
                    // rechecked because Quantity's valid range depends on the bin.
                    OnPropertyChanged("CribBin");
                    OnPropertyChanged("BinQuantity");
                    ValidationRules.CheckRules();
                }
            }
        }

        public STATION BinObject
        {
            // Each read calls STATION.Get, so the value tracks the stored bin rather than a
            // snapshot.
            get { return string.IsNullOrEmpty(_cribBin) ? null : STATION.Get(_cribBin); }
        }

        public int? BinQuantity
        {
            get { STATION bin = BinObject; return bin == null ? null : bin.BinQuantity; }
        }

        public int? Quantity
        {
            get { return _quantity; }
            set
            {
                if (_quantity != value)
                {
                    _quantity = value;
                    PropertyHasChanged("Quantity");
                }
            }
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<BinToRework>(QuantityInStock, "Quantity");
            // A CribBin change also reruns the Quantity rule, keeping its 1-to-stock range tied to
            // the current bin.
            ValidationRules.AddDependentProperty("CribBin", "Quantity");
        }

        /// <summary>A bin must be named and the quantity lie between 1 and its bin quantity.</summary>
        private static bool QuantityInStock(BinToRework target, RuleArgs e)
        {
            if (target.BinObject == null)
            {
                e.Description = "Choose a crib-bin.";
                return false;
            }
            // Null stock or quantity counts as 0. For example, stock 5 with quantity 6 fails, and
            // a null quantity (0) fails.
            int stock = target.BinQuantity.GetValueOrDefault();
            int quantity = target.Quantity.GetValueOrDefault();
            if (quantity < 1 || quantity > stock)
            {
                e.Description = string.Format("The quantity must be between 1 and the bin quantity ({0}).", stock);
                return false;
            }
            return true;
        }

        public override bool ForceUpdate
        {
            get { return true; }
        }

        public override void Update(TransactionContext transaction)
        {
            STATION bin = BinObject;
            int quantity = Quantity.GetValueOrDefault();
            // COALESCE treats a null column as 0. For example, BinQuantity 10, PendingRework null
            // and quantity 3 give 7 and 3.
            transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) - {0}, PendingRework = COALESCE(PendingRework, 0) + {0} WHERE CribBin = {1}", quantity, bin.CribBin);
            // The amount is negative because the quantity leaves stock.
            CribStock.Record(transaction, bin, Rework.ReworkType, -quantity, new CribStock.Entry { EmployeeID = EMPLOYEE.GetCurrentUserId() });
        }
    }
}
