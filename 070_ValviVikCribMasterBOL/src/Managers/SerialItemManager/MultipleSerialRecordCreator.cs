using System;
using System.Collections.Generic;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers.SerialItemManager
{
    /// <summary>
    /// Creates serial ID records of one serialized item: one record per serial ID given, or, with
    /// none given, Count records whose serial IDs the key generation assigns.
    /// </summary>
    public class MultipleSerialRecordCreator
    {
        private MultipleSerialRecordCreator(INVENTRY item)
        {
            Item = item;
            Count = 1;
            SerialIds = new List<string>();
        }

        public static MultipleSerialRecordCreator Create(string itemNumber)
        {
            INVENTRY item = INVENTRY.Get(itemNumber);
            if (item == null)
                throw new InvalidOperationException(string.Format("Item {0} does not exist.", itemNumber));
            return new MultipleSerialRecordCreator(item);
        }

        public INVENTRY Item { get; private set; }

        /// <summary>The number of records to create when no serial IDs are given.</summary>
        public int Count { get; set; }

        /// <summary>The serial IDs of the records to create.</summary>
        public List<string> SerialIds { get; private set; }

        /// <summary>Creates and saves the records; the serial IDs of the records created.</summary>
        public List<string> CreateRecords()
        {
            var created = new List<string>();
            if (SerialIds.Count > 0)
            {
                foreach (string serialId in SerialIds)
                    created.Add(ItemSerial.CreateFromItem(Item, serialId).Save().SerialID);
            }
            else
            {
                for (int i = 0; i < Count; i++)
                    created.Add(ItemSerial.CreateFromItem(Item).Save().SerialID);
            }
            return created;
        }
    }
}
