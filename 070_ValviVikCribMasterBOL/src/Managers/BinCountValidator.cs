using System;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// A bin found to hold a given quantity (none given: the bin is empty): saved, the bin takes
    /// that quantity as counted now, and a COUNT transaction records the difference.
    /// </summary>
    [Serializable]
    public class BinCountValidator : TransactionableObject<BinCountValidator>
    {
        public BinCountValidator()
        {
        }

        public static BinCountValidator Create(string cribBin, int? countedQuantity)
        {
            BinCountValidator result = Create();
            result.CribBin = cribBin;
            result.CountedQuantity = countedQuantity ?? 0;
            result.MarkDirty();
            result.ValidationRules.CheckRules();
            return result;
        }

        /// <summary>The bin verified to hold the quantity it records.</summary>
        public static BinCountValidator Create(string cribBin)
        {
            STATION bin = STATION.Get(cribBin);
            return Create(cribBin, bin == null ? (int?)null : bin.BinQuantity);
        }

        public string CribBin { get; private set; }
        public int CountedQuantity { get; private set; }

        /// <summary>The quantity changes the counts ask for: one for each counted bin whose count differs from its quantity.</summary>
        public static System.Collections.Generic.List<BinQuantityChangerArgs> ValidateBinCounts(System.Collections.Generic.IEnumerable<ItemInventory> counts)
        {
            var result = new System.Collections.Generic.List<BinQuantityChangerArgs>();
            foreach (ItemInventory count in ATR.BinCountValidator.ValidateBinCounts(counts))
                result.Add(new BinQuantityChangerArgs(count.CribBin, count.BinCount.Value));
            return result;
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<BinCountValidator>(BinExists, "CribBin");
        }

        private static bool BinExists(BinCountValidator target, RuleArgs e)
        {
            if (!string.IsNullOrEmpty(target.CribBin) && STATION.Get(target.CribBin) != null)
                return true;
            e.Description = string.Format("Bin '{0}' does not exist.", target.CribBin);
            return false;
        }

        public override void Update(TransactionContext transaction)
        {
            STATION bin = STATION.Get(CribBin);
            DateTime now = DateTimeHelper.CurrentTime;
            int difference = CountedQuantity - (bin.BinQuantity ?? 0);
            transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = {0}, DateLastCount = {1} WHERE CribBin = {2}", CountedQuantity, now, CribBin);
            CribStock.Record(transaction, bin, CribStock.CountType, difference, new CribStock.Entry { EmployeeID = EMPLOYEE.GetCurrentUserId(), TransDate = now });
        }
    }
}
