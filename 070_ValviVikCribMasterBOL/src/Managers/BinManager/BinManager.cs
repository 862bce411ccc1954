using System;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.BinManager
{
    /// <summary>Creates bins for items.</summary>
    public static class BinManager
    {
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
    }
}
