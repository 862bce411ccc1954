using System;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Counts and adjustments of bin quantities.
    /// </summary>
    public static class InventoryManager
    {
        /// <summary>
        /// How a bin quantity change is recorded: as a count (OverrideIsAdjustCountInbound, TRANS
        /// type COUNT) or an adjustment (ADJUST); UseAdjustUsageOption records a drop as usage.
        /// </summary>
        [Flags]
        public enum CountFlags
        {
            None = 0,
            OverrideIsAdjustCountInbound = 0x01,
            UseAdjustUsageOption = 0x02,
            // the names the handheld server uses
            Count = OverrideIsAdjustCountInbound,
            Counted = OverrideIsAdjustCountInbound,
            Adjust = UseAdjustUsageOption,
            Adjusted = UseAdjustUsageOption,
            AdjustUsage = UseAdjustUsageOption,
            IsAdjustment = UseAdjustUsageOption,
            NoAdjust = None,
            // New values.
            PerformingCountOrIssue = 0x04,
        }

        /// <summary>
        /// Brings the crib's count list (its uncounted ItemInventory rows) up to date with what
        /// the bins hold now (CurrentBinQuantity).
        /// </summary>
        public static void InitBinData(int crib)
        {
            Csla.WORMapper.TransactionContext.ExecuteInTransaction("Base", delegate(Csla.WORMapper.TransactionContext tx)
            {
                tx.ExecuteCommand("UPDATE ItemInventory SET CurrentBinQuantity = (SELECT S.BinQuantity FROM STATION S WHERE S.CribBin = ItemInventory.CribBin) WHERE Crib = {0} AND DateCounted IS NULL", crib);
            });
        }
    }
}
