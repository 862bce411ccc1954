using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>Commands of a serialized bin count.</summary>
    public static class InventryManager
    {
        /// <summary>
        /// Checks a counted serialized bin: Count is how many serial IDs checked in to the bin
        /// were not counted since ReferenceDate (0: the bin checks out).
        /// </summary>
        [Serializable]
        public class SerializedBinCountValidator : TransactionableObject<SerializedBinCountValidator>
        {
            public string CribBin { get; set; }
            public DateTime ReferenceDate { get; set; }
            public int Count { get; private set; }

            public override bool ForceUpdate
            {
                get { return true; }
            }

            public override void Update(TransactionContext transaction)
            {
                Count = WORMapperBusinessBase<ItemSerial>.Count("CribBin = {0} AND Status = {1} AND (DateLastCount IS NULL OR DateLastCount < {2})",
                    CribBin, (int)GaugeStatuses.CheckedIn, ReferenceDate);
            }
        }

        /// <summary>
        /// A serial ID found in another bin than its own during a count: it moves (with its unit)
        /// into the bin where it was found, by the employee counting.
        /// </summary>
        [Serializable]
        public class MarkSerialIDMisplaced : TransactionableObject<MarkSerialIDMisplaced>
        {
            public string SerialID { get; set; }
            public string CribBin { get; set; }
            public string EmployeeID { get; set; }

            public override bool ForceUpdate
            {
                get { return true; }
            }

            public override void Update(TransactionContext transaction)
            {
                ItemSerial serial = WORMapperBusinessBase<ItemSerial>.Get(SerialID);
                if (serial == null || string.IsNullOrEmpty(CribBin) || string.Equals(serial.CribBin, CribBin, StringComparison.OrdinalIgnoreCase))
                    return;
                if (string.IsNullOrEmpty(serial.CribBin))
                    transaction.ExecuteCommand("UPDATE ItemSerial SET CribBin = {0} WHERE SerialID = {1}", CribBin, SerialID);
                else
                    CribStock.Transfer(transaction, serial.CribBin, CribBin, 1, SerialID, null);
            }
        }
    }
}
