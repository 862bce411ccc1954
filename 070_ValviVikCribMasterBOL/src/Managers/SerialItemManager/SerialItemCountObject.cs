/*
 * Counts the serial IDs in one bin for cycle counting. Create finds or opens the bin's open
 * ItemInventory row straight away, outside any save. The caller then adds or removes serials, and
 * saving runs Update, which stamps those serials and writes the count onto the bin's rows that are
 * still open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.SerialItemManager
{
    /// <summary>
    /// The serial count of one bin: the serial IDs in the bin (ItemSerialList) and those counted
    /// as present (CountedItems). Made for a bin, it opens the bin's cycle-count record unless
    /// one is open (AutoCreatedRecord). Saving stamps the counted serials, records the count on
    /// the cycle-count record and, when MarkVerified, closes it.
    /// </summary>
    [Serializable]
    public class SerialItemCountObject : TransactionableObject<SerialItemCountObject>
    {
        private string _cribBin;
        private readonly List<ItemSerial> _counted = new List<ItemSerial>();
        /// <summary>
        /// Defaults to true, so a save closes the open row unless the caller turns this off.
        /// </summary>
        private bool _markVerified = true;

        private SerialItemCountObject()
        {
        }

        public static SerialItemCountObject Create(string cribBin)
        {
            SerialItemCountObject result = Create();
            result._cribBin = cribBin;
            // An open row is one with no DATECOUNTED; if several are open, the first one returned
            // is reused and no new row is made.
            ItemInventory open = WORMapperBusinessBase<ItemInventory>.GetList("CRIBBIN = {0} AND DATECOUNTED IS NULL", "", cribBin).FirstOrDefault();
            if (open == null)
            {
                STATION bin = STATION.Get(cribBin);
                open = WORMapperBusinessBase<ItemInventory>.Create();
                open.CribBin = cribBin;
                // An unknown bin still gets a row, with a null ItemNumber.
                open.ItemNumber = bin == null ? null : bin.Item;
                open.DateRequested = DateTimeHelper.CurrentTime;
                // Saved at once and on its own, so the row exists even if this count is never
                // saved.
                open.Save();
                result.AutoCreatedRecord = true;
            }
            return result;
        }

        public string CribBin { get { return _cribBin; } }

        /// <summary>Whether making this count opened the bin's cycle-count record.</summary>
        public bool AutoCreatedRecord { get; private set; }

        public IList<ItemSerial> ItemSerialList
        {
            // Read again on every get and not filtered by status, so it lists every serial whose
            // CRIBBIN is this bin.
            get { return ItemSerial.GetList("CRIBBIN={0}", "SERIALID", _cribBin); }
        }

        public IEnumerable<ItemSerial> CountedItems { get { return _counted; } }

        public bool MarkVerified
        {
            get { return _markVerified; }
            set { if (_markVerified != value) { _markVerified = value; PropertyHasChanged("MarkVerified"); } }
        }

        public void AddSerialId(ItemSerial serial)
        {
            // Serials match by SerialID with an ordinal, case-sensitive compare; a duplicate is
            // dropped without raising a change.
            if (_counted.Any(s => string.Equals(s.SerialID, serial.SerialID))) return;
            _counted.Add(serial);
            PropertyHasChanged("CountedItems");
        }

        public void RemoveSerialId(ItemSerial serial)
        {
            // Removes every entry with that SerialID and raises the change even when none was
            // there.
            _counted.RemoveAll(s => string.Equals(s.SerialID, serial.SerialID));
            PropertyHasChanged("CountedItems");
        }

        /// <summary>Drops the cycle-count record this count opened.</summary>
        public void RemoveFromCycleCounting()
        {
            // Runs only when Create opened a row, but then deletes all open rows of the bin; the
            // flag is reset, so a second call does nothing.
            if (AutoCreatedRecord)
                foreach (ItemInventory open in WORMapperBusinessBase<ItemInventory>.GetList("CRIBBIN = {0} AND DATECOUNTED IS NULL", "", _cribBin))
                {
                    open.Delete();
                    open.Save();
                }
            AutoCreatedRecord = false;
        }

        public override void Update(TransactionContext transaction)
        {
            DateTime now = DateTimeHelper.CurrentTime;
            foreach (ItemSerial serial in _counted)
                transaction.ExecuteCommand("UPDATE ItemSerial SET DateLastCount = {0} WHERE SerialID = {1}", now, serial.SerialID);
            // BinCount is the number counted (3 added, 1 removed gives 2); setting DateCounted
            // closes the row, so the next Create opens a new one.
            if (_markVerified)
                transaction.ExecuteCommand("UPDATE ItemInventory SET BinCount = {0}, DateCounted = {1} WHERE CribBin = {2} AND DateCounted IS NULL", _counted.Count, now, _cribBin);
            else
                transaction.ExecuteCommand("UPDATE ItemInventory SET BinCount = {0} WHERE CribBin = {1} AND DateCounted IS NULL", _counted.Count, _cribBin);
        }
    }
}
