using System;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Purges a bin location: its stock is zeroed (an ADJUST row records what left), and then,
    /// by BinOption, the bin keeps its item (0), is emptied of its item (1) or is removed (2).
    /// A nonzero PrimaryBinOption also clears the primary bin of the bins that name this one.
    /// </summary>
    [Serializable]
    public class PurgeBin : TransactionableObject<PurgeBin>
    {
        public const int KeepItem = 0;
        public const int ClearItem = 1;
        public const int RemoveBin = 2;

        public PurgeBin()
        {
        }

        private string _cribBin;

        public string CribBin
        {
            get { return _cribBin; }
            set
            {
                _cribBin = value;
                ValidationRules.CheckRules();
            }
        }

        public int BinOption { get; set; }

        public int PrimaryBinOption { get; set; }

        public STATION BinObject
        {
            get { return string.IsNullOrEmpty(CribBin) ? null : STATION.Get(CribBin); }
        }

        /// <summary>The number of bins that name this bin as their primary bin.</summary>
        public int SecondaryBinCount
        {
            get { return string.IsNullOrEmpty(CribBin) ? 0 : WORMapperBusinessBase<STATION>.Count("PrimaryCribBin = {0}", CribBin); }
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<PurgeBin>(BinExists, "CribBin");
        }

        private static bool BinExists(PurgeBin target, RuleArgs e)
        {
            if (target.BinObject == null)
            {
                e.Description = "Choose a crib-bin.";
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
            int quantity = bin.BinQuantity.GetValueOrDefault();
            if (quantity != 0)
            {
                transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = 0 WHERE CribBin = {0}", bin.CribBin);
                CribStock.Record(transaction, bin, CribStock.AdjustType, -quantity, new CribStock.Entry { EmployeeID = EMPLOYEE.GetCurrentUserId() });
            }
            if (PrimaryBinOption != 0)
            {
                transaction.ExecuteCommand("UPDATE STATION SET PrimaryCribBin = NULL WHERE PrimaryCribBin = {0}", bin.CribBin);
            }
            if (BinOption == ClearItem)
            {
                transaction.ExecuteCommand("UPDATE STATION SET Item = NULL WHERE CribBin = {0}", bin.CribBin);
            }
            else if (BinOption == RemoveBin)
            {
                STATION.Get(bin.CribBin).Delete(transaction);
            }
        }
    }
}
