/*
 * Setting CribBin resets Quantity, announces the properties that depend on the bin and rechecks
 * the rules. ItemNumber, ItemDescription and PendingRework are read through BinObject each time
 * they are asked for, so nothing is cached. One rule guards Quantity, and it is rechecked when
 * CribBin changes. Update runs in the caller's transaction: it moves the quantity between the two
 * STATION columns and then records the movement with CribStock as rework by the current user.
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
    /// Moves a quantity of a bin's pending rework back into its stock: the pending rework drops,
    /// the bin quantity grows and a REWORK row records it.
    /// </summary>
    [Serializable]
    public class PendingToBin : TransactionableObject<PendingToBin>
    {
        private string _cribBin;
        private int? _quantity;

        public PendingToBin()
        {
        }

        /// <summary>The bins that have pending rework.</summary>
        public static string GetPendingFilter()
        {
            return "PENDINGREWORK > 0";
        }

        public string CribBin
        {
            get { return _cribBin; }
            set
            {
                if (_cribBin != value)
                {
                    _cribBin = value;
                    // Starts the quantity at all of the new bin's pending rework, so a bin with 7
                    // pending starts at 7. If no bin is found or the name is empty, Quantity
                    // becomes null.
                    Quantity = PendingRework;
                    OnPropertyChanged("CribBin");
                    OnPropertyChanged("ItemNumber");
                    OnPropertyChanged("ItemDescription");
                    OnPropertyChanged("PendingRework");
                    ValidationRules.CheckRules();
                }
            }
        }

        public STATION BinObject
        {
            // Calls STATION.Get on every read, so each derived property makes its own call.
            get { return string.IsNullOrEmpty(_cribBin) ? null : STATION.Get(_cribBin); }
        }

        public string ItemNumber
        {
            get { STATION bin = BinObject; return bin == null ? null : bin.Item; }
        }

        public string ItemDescription
        {
            get { STATION bin = BinObject; INVENTRY item = bin == null ? null : bin.InventoryItem; return item == null ? null : item.Description1; }
        }

        public int? PendingRework
        {
            get { STATION bin = BinObject; return bin == null ? null : bin.PendingRework; }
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
            ValidationRules.AddRule<PendingToBin>(QuantityInPendingRework, "Quantity");
            // Reruns the Quantity rule whenever CribBin changes, because the allowed range depends
            // on the bin.
            ValidationRules.AddDependentProperty("CribBin", "Quantity");
        }

        /// <summary>A bin must be named and the quantity lie between 1 and its pending rework.</summary>
        private static bool QuantityInPendingRework(PendingToBin target, RuleArgs e)
        {
            if (target.BinObject == null)
            {
                e.Description = "Choose a crib-bin with pending rework.";
                return false;
            }
            // A missing value counts as 0, so a null quantity fails as below 1. With 5 pending, 6
            // fails and 5 passes.
            int pending = target.PendingRework.GetValueOrDefault();
            int quantity = target.Quantity.GetValueOrDefault();
            if (quantity < 1 || quantity > pending)
            {
                e.Description = string.Format("The quantity must be between 1 and the pending rework ({0}).", pending);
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
            // Both columns change in one statement, and COALESCE treats nulls as 0. With 5
            // pending, a bin quantity of 10 and a quantity of 3, the bin ends at 2 pending and 13
            // in stock.
            transaction.ExecuteCommand("UPDATE STATION SET PendingRework = COALESCE(PendingRework, 0) - {0}, BinQuantity = COALESCE(BinQuantity, 0) + {0} WHERE CribBin = {1}", quantity, bin.CribBin);
            CribStock.Record(transaction, bin, Rework.ReworkType, quantity, new CribStock.Entry { EmployeeID = EMPLOYEE.GetCurrentUserId() });
        }
    }
}
