using System;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.ATR;

namespace ValviVik.CribMaster.BOL.Managers.BinManager
{
    /// <summary>Creates bins for items.</summary>
    public static class BinManager
    {
        /// <summary>
        /// Counts the free places of a storage space again: its bins that hold no item
        /// (CribSpace.FreeSpace).
        /// </summary>
        public static void CalculateCribBinFreeSpace(int cribSpaceNo)
        {
            Csla.WORMapper.SQLCommandParams.Execute("UPDATE CribSpace SET FreeSpace = (SELECT COUNT(*) FROM STATION WHERE STATION.CribSpaceId = {0} AND (STATION.Item IS NULL OR STATION.Item = '')) WHERE CribSpaceNo = {0}",
                cribSpaceNo);
        }

        /// <summary>
        /// Moves the usage of one bin (this month's and its monthly history) onto another, e.g. a
        /// usage bin's onto its primary bin before the usage bin goes; clearSource false leaves
        /// the source's figures as they are.
        /// </summary>
        public static void TransferUsage(Csla.WORMapper.TransactionContext context, string fromCribBin, string toCribBin, bool clearSource)
        {
            context.ExecuteCommand("UPDATE STATION SET UsageThisMonth = COALESCE(UsageThisMonth, 0) + COALESCE((SELECT f.UsageThisMonth FROM STATION f WHERE f.CribBin = {0}), 0) WHERE CribBin = {1}", fromCribBin, toCribBin);
            if (context.ExecuteCommand("UPDATE StationHistory SET Prev1 = COALESCE(Prev1, 0) + COALESCE((SELECT f.Prev1 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev2 = COALESCE(Prev2, 0) + COALESCE((SELECT f.Prev2 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev3 = COALESCE(Prev3, 0) + COALESCE((SELECT f.Prev3 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev4 = COALESCE(Prev4, 0) + COALESCE((SELECT f.Prev4 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev5 = COALESCE(Prev5, 0) + COALESCE((SELECT f.Prev5 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev6 = COALESCE(Prev6, 0) + COALESCE((SELECT f.Prev6 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev7 = COALESCE(Prev7, 0) + COALESCE((SELECT f.Prev7 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev8 = COALESCE(Prev8, 0) + COALESCE((SELECT f.Prev8 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev9 = COALESCE(Prev9, 0) + COALESCE((SELECT f.Prev9 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev10 = COALESCE(Prev10, 0) + COALESCE((SELECT f.Prev10 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev11 = COALESCE(Prev11, 0) + COALESCE((SELECT f.Prev11 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev12 = COALESCE(Prev12, 0) + COALESCE((SELECT f.Prev12 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev13 = COALESCE(Prev13, 0) + COALESCE((SELECT f.Prev13 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev14 = COALESCE(Prev14, 0) + COALESCE((SELECT f.Prev14 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev15 = COALESCE(Prev15, 0) + COALESCE((SELECT f.Prev15 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev16 = COALESCE(Prev16, 0) + COALESCE((SELECT f.Prev16 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev17 = COALESCE(Prev17, 0) + COALESCE((SELECT f.Prev17 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev18 = COALESCE(Prev18, 0) + COALESCE((SELECT f.Prev18 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev19 = COALESCE(Prev19, 0) + COALESCE((SELECT f.Prev19 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev20 = COALESCE(Prev20, 0) + COALESCE((SELECT f.Prev20 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev21 = COALESCE(Prev21, 0) + COALESCE((SELECT f.Prev21 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev22 = COALESCE(Prev22, 0) + COALESCE((SELECT f.Prev22 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev23 = COALESCE(Prev23, 0) + COALESCE((SELECT f.Prev23 FROM StationHistory f WHERE f.CribBin = {0}), 0), Prev24 = COALESCE(Prev24, 0) + COALESCE((SELECT f.Prev24 FROM StationHistory f WHERE f.CribBin = {0}), 0) WHERE CribBin = {1}", fromCribBin, toCribBin) == 0)
                context.ExecuteCommand("INSERT INTO StationHistory (CribBin, Prev1, Prev2, Prev3, Prev4, Prev5, Prev6, Prev7, Prev8, Prev9, Prev10, Prev11, Prev12, Prev13, Prev14, Prev15, Prev16, Prev17, Prev18, Prev19, Prev20, Prev21, Prev22, Prev23, Prev24) SELECT {1}, Prev1, Prev2, Prev3, Prev4, Prev5, Prev6, Prev7, Prev8, Prev9, Prev10, Prev11, Prev12, Prev13, Prev14, Prev15, Prev16, Prev17, Prev18, Prev19, Prev20, Prev21, Prev22, Prev23, Prev24 FROM StationHistory WHERE CribBin = {0}", fromCribBin, toCribBin);
            if (clearSource)
            {
                context.ExecuteCommand("UPDATE STATION SET UsageThisMonth = 0 WHERE CribBin = {0}", fromCribBin);
                context.ExecuteCommand("DELETE FROM StationHistory WHERE CribBin = {0}", fromCribBin);
            }
        }

        /// <summary>
        /// Creates a bin of the item under the prefix ("crib-prefix"), named with a free suffix
        /// (up to maxAttempts tries). binType 0 or more sets the bin type, a storageSpace above 0
        /// the storage space; -1 leaves them. The bin name comes back in cribBin; false when no
        /// free name was found.
        /// </summary>
        public static bool CreateUniqueCribBinWithPrefix(string prefix, string itemNumber, ref string cribBin, int maxAttempts, int binType, int storageSpace)
        {
            string newCribBin;
            if (!BinGenerator.GenerateUniqueCribBinWithPrefix(prefix, out newCribBin, maxAttempts))
                return false;
            STATION bin = STATION.Create();
            bin.CribBin = newCribBin;
            bin.Crib = (short)STATION.CribOf(newCribBin);
            bin.Item = itemNumber;
            if (binType >= 0)
                bin.BinType = (byte)binType;
            if (storageSpace > 0)
                bin.StorageSpace = (short)storageSpace;
            bin.Save();
            cribBin = newCribBin;
            return true;
        }

        /// <summary>
        /// Creates a bin of the item under the prefix, named with a free suffix (up to
        /// maxAttempts tries), taking the storage space given and, for a crib space id above 0,
        /// belonging to that crib space (tray). False when no free name was found.
        /// </summary>
        public static bool CreateUniqueCribBinWithPrefixEx(string prefix, string itemNumber, out string cribBin, int maxAttempts, int storageSpace, int cribSpaceId)
        {
            cribBin = null;
            string newCribBin = null;
            if (!CreateUniqueCribBinWithPrefix(prefix, itemNumber, ref newCribBin, maxAttempts, -1, storageSpace))
                return false;
            if (cribSpaceId > 0)
            {
                STATION bin = STATION.Get(newCribBin);
                bin.CribSpaceId = cribSpaceId;
                bin.Save();
            }
            cribBin = newCribBin;
            return true;
        }

        /// <summary>Marks the bin full: its capacity becomes what it holds now.</summary>
        public static void SetCribBinToFull(string cribBin)
        {
            STATION bin = STATION.Get(cribBin);
            if (bin == null)
                throw new InvalidOperationException(string.Format("Bin {0} does not exist.", cribBin));
            bin.BinCapacity = bin.BinQuantity ?? 0;
            bin.Save();
        }

        /// <summary>A free bin name under the prefix (up to maxAttempts tries); false when none was found.</summary>
        public static bool GenerateUniqueCribBinWithPrefix(string prefix, out string cribBin, int maxAttempts)
        {
            return BinGenerator.GenerateUniqueCribBinWithPrefix(prefix, out cribBin, maxAttempts);
        }

        /// <summary>The longest bin name a crib bin may have.</summary>
        public static int GetCribBinSize()
        {
            return BinGenerator.GetCribBinSize();
        }

        /// <summary>
        /// The bin of the crib that usage of the item is charged to: the item's bin in the crib
        /// (the first by name); false when the crib has no bin of the item.
        /// </summary>
        public static bool GetDefaultUsageBin(int crib, string itemNumber, out STATION station)
        {
            station = STATION.GetFirst("Crib = {0} AND Item = {1}", "CribBin", crib, itemNumber);
            return station != null;
        }

        /// <summary>Has the storage system of the bin's crib bring the bin (or tray) out.</summary>
        public static void RetrieveBin(string cribBin)
        {
            RetrieveBin(cribBin, true);
        }

        /// <summary>
        /// Has the storage system bring the bin out: a RETRIEVE request for it to the crib's CMAX
        /// server; onlyWithServer false sends the request even where no server is set.
        /// </summary>
        public static void RetrieveBin(string cribBin, bool onlyWithServer)
        {
            if (string.IsNullOrEmpty(cribBin))
                return;
            if (onlyWithServer && string.IsNullOrEmpty(CMaxManager.Global.GetCMAXServer(cribBin)))
                return;
            CMAXTelegram telegram = CMAXTelegram.Create();
            telegram.Action = "RETRIEVE";
            telegram.CribBin = cribBin;
            telegram.Person = EMPLOYEE.GetCurrentUserId();
            telegram.Instructions = string.Format("RETRIEVE BIN {0}", cribBin);
            CMaxManager.Global.DoCMAX(telegram);
        }
    }
}
