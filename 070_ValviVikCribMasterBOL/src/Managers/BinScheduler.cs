using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Schedules the bins of a crib for counting: each bin (with an item) gets a row of
    /// ItemInventory, the count list, holding what the bin held when it was scheduled.
    /// </summary>
    public class BinScheduler
    {
        /// <summary>Which bins Save schedules.</summary>
        public enum CountBins
        {
            /// <summary>The bins the scheduler was created for.</summary>
            ScheduleSpecified
        }

        private readonly int _crib;
        private readonly bool _allBins;

        private BinScheduler(int crib, bool allBins)
        {
            _crib = crib;
            _allBins = allBins;
        }

        /// <summary>A scheduler for the crib; allBins takes bins that are already on the count list again.</summary>
        public static BinScheduler Create(int crib, bool allBins)
        {
            return new BinScheduler(crib, allBins);
        }

        /// <summary>
        /// Moves each cycle-count cycle that has ended on to its current cycle: the end date goes
        /// forward by the cycle's length (CycleDuration days) until it is today or later.
        /// </summary>
        public static void AutoAdvanceCycleDate()
        {
            DateTime today = DateTimeHelper.Today;
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                foreach (CycleCountSettings settings in WORMapperBusinessBase<CycleCountSettings>.GetList("CycleEndDate < {0} AND CycleDuration > 0", string.Empty, today))
                {
                    DateTime end = settings.CycleEndDate.Value;
                    while (end < today)
                        end = end.AddDays(settings.CycleDuration.Value);
                    tx.ExecuteCommand("UPDATE CycleCountSettings SET CycleEndDate = {0} WHERE CycleCountSettingsNo = {1}", end, settings.CycleCountSettingsNo);
                }
            });
        }

        /// <summary>Schedules the bins of every crib whose cycle-count settings ask for automatic scheduling; the number of bins scheduled.</summary>
        public static int AutoScheduleAllCribs(bool allBins)
        {
            var cribs = new System.Collections.Generic.SortedSet<int>();
            foreach (CycleCountSettings settings in WORMapperBusinessBase<CycleCountSettings>.GetList("AutoScheduleOption = {0}", string.Empty, 1))
                cribs.Add(settings.Crib);
            int scheduled = 0;
            foreach (int crib in cribs)
                scheduled += Create(crib, allBins).Save(CountBins.ScheduleSpecified);
            return scheduled;
        }

        /// <summary>Writes the count list; the number of bins scheduled.</summary>
        public int Save(CountBins which)
        {
            int scheduled = 0;
            DateTime now = DateTimeHelper.CurrentTime;
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                foreach (STATION bin in STATION.GetList("Crib = {0} AND Item IS NOT NULL", "CribBin", _crib))
                {
                    if (_allBins)
                        tx.ExecuteCommand("DELETE FROM ItemInventory WHERE CribBin = {0}", bin.CribBin);
                    else if (WORMapperBusinessBase<ItemInventory>.Count("CribBin = {0}", bin.CribBin) > 0)
                        continue;
                    INVENTRY item = bin.InventoryItem;
                    tx.ExecuteCommand("INSERT INTO ItemInventory (CribBin, ItemNumber, DateRequested, BinQuantity, CurrentBinQuantity, Crib, Description1, Description2, ItemType, Serialized, DateLastCount) VALUES ({0}, {1}, {2}, {3}, {3}, {4}, {5}, {6}, {7}, {8}, {9})",
                        bin.CribBin, bin.Item, now, bin.BinQuantity ?? 0, _crib, item == null ? null : item.Description1, item == null ? null : item.Description2,
                        item == null ? null : item.ItemType, item == null ? null : item.Serialized, bin.DateLastCount);
                    scheduled++;
                }
            });
            return scheduled;
        }
    }
}
