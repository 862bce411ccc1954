using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Util
{
    public static class BinHelperFunctions
    {
        /// <summary>
        /// Records that a bin was found out of stock: an EventLog row (action OUTOFSTOCK, key the
        /// bin) naming the item, by the current user.
        /// </summary>
        /// <summary>Records that the bin was found out of stock (for the item it holds).</summary>
        public static void RecordOutOfStock(STATION bin)
        {
            INVENTRY item = bin.InventoryItem;
            RecordOutOfStock(bin.CribBin, bin.Item, item == null ? string.Empty : item.Description1);
        }

        public static void RecordOutOfStock(string cribBin, string itemNumber, string itemName)
        {
            string user = EMPLOYEE.GetCurrentUserId();
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                tx.ExecuteCommand("INSERT INTO EventLog (EventLogDate, EventLogType, EventLogMessage, EventLogComputerName, EventLogKey, EventLogAction, EventLogUserID) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6})",
                    DateTimeHelper.CurrentTime, (int)EventLogTypes.Warning, string.Format("Out of stock: {0} {1}", itemNumber, itemName),
                    System.Environment.MachineName, cribBin, "OUTOFSTOCK", user);
            });
        }
    }
}
