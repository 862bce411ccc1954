using System;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// A quantity change asked for a bin (by its crib-bin) before the bin is loaded: the new
    /// quantity, and whether the change is saved without asking. Its crib is the bin's crib.
    /// </summary>
    [Serializable]
    public class BinQuantityChangerArgs : ICribContext
    {
        public BinQuantityChangerArgs(string cribBin, int newQuantity)
            : this(cribBin, newQuantity, false)
        {
        }

        public BinQuantityChangerArgs(string cribBin, int newQuantity, bool autoSave)
        {
            CribBin = cribBin;
            NewQuantity = newQuantity;
            AutoSave = autoSave;
        }

        public string CribBin { get; private set; }

        public int NewQuantity { get; private set; }

        public bool AutoSave { get; private set; }

        public int GetCrib()
        {
            return STATION.CribOf(CribBin);
        }
    }
}
