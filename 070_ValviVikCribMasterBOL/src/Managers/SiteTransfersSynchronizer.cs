/*
 * Runs three passes in a fixed order against two databases: send, then receive, then statuses. The
 * site's own Transfers table is reached through "Base" and the warehouse through WarehouseKey.
 * Sending gives local transfers their SiteTransferNo and receiving inserts with one, so the status
 * pass of the same run already covers both. Each row is written in a warehouse transaction and a
 * separate local one, never in one transaction over both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Keeps this site's transfers with other sites and the data warehouse's SiteTransfers in
    /// step: a transfer between sites made here and not yet in the warehouse is added there (and
    /// takes its SiteTransferNo); a warehouse transfer that another site asked of this one, not
    /// yet here, becomes an open transfer out of this site; and this site's side of each
    /// transfer (FromSiteTransferStatus or ToSiteTransferStatus) is written as it stands here.
    /// </summary>
    public static class SiteTransfersSynchronizer
    {
        private const string WarehouseKey = "WH";

        /// <summary>What was done, as one line for the status bar.</summary>
        public static string SynchronizeIntersiteTransfers()
        {
            int site = SiteProfile.GetCurrentSiteNo();
            // A site number of 0 or less means there is no warehouse site; nothing is read or
            // written then.
            if (site <= 0)
                return "Intersite transfers need the data warehouse.";
            DateTime now = DateTimeHelper.CurrentTime;
            int sent = SendNewTransfers(site, now);
            int received = ReceiveNewTransfers(site, now);
            int updated = UpdateStatuses(site, now);
            // The updated count covers only warehouse rows whose status actually changed.
            return string.Format("Intersite transfers: {0} sent, {1} received, {2} updated.", sent, received, updated);
        }

        private static int SendNewTransfers(int site, DateTime now)
        {
            int count = 0;
            // Only transfers between two different, known sites, one of them this site, that have
            // no warehouse number yet.
            foreach (object[] row in SQLDataListParams.Execute(
                "SELECT Counter, CINo, Quantity, FromSiteNo, CribFrom, CribBinFrom, ToSiteNo, CribTo, CribBinTo, TransferStatus, OrderingEmployee, SerialId FROM Transfers WHERE SiteTransferNo IS NULL AND FromSiteNo IS NOT NULL AND ToSiteNo IS NOT NULL AND FromSiteNo <> ToSiteNo AND (FromSiteNo = {0} OR ToSiteNo = {0})", site))
            {
                // fromHere decides which side gets the status and the sync time; the other side's
                // columns are written as null.
                byte status = SiteStatus(row[9]);
                bool fromHere = Convert.ToInt32(row[3]) == site;
                int siteTransferNo = 0;
                TransactionContext.ExecuteInTransaction(WarehouseKey, delegate(TransactionContext tx)
                {
                    // {2} fills both DateCreated and LastModifiedTime, and {9} records this site
                    // as OriginatingSiteNo, which keeps this site's own receive pass from taking
                    // the row back.
                    tx.ExecuteCommand("INSERT INTO SiteTransfers (CINo, QtyRequested, DateCreated, FromSiteNo, FromCrib, FromCribBin, ToSiteNo, ToCrib, ToCribBin, OriginatingSiteNo, FromSiteTransferStatus, ToSiteTransferStatus, RequestorID, SerialID, LastModifiedTime, FromSiteSyncTime, ToSiteSyncTime) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {2}, {14}, {15})",
                        Value(row[1]), Value(row[2]), now, Value(row[3]), Value(row[4]), Value(row[5]), Value(row[6]), Value(row[7]), Value(row[8]), site,
                        fromHere ? (object)status : null, fromHere ? null : (object)status, Value(row[10]), Value(row[11]),
                        fromHere ? (object)now : null, fromHere ? null : (object)now);
                    // The new number is read back as the table's largest SiteTransferNo, inside
                    // the same transaction as the insert.
                    siteTransferNo = Convert.ToInt32(tx.ExecuteScalar("SELECT MAX(SiteTransferNo) FROM SiteTransfers"));
                });
                TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
                {
                    // Storing the number takes this row out of the send query on later runs.
                    tx.ExecuteCommand("UPDATE Transfers SET SiteTransferNo = {0}, SiteTransferSyncTime = {1} WHERE Counter = {2}", siteTransferNo, now, Convert.ToInt32(row[0]));
                });
                count++;
            }
            return count;
        }

        private static int ReceiveNewTransfers(int site, DateTime now)
        {
            var asked = new List<object[]>();
            TransactionContext.ExecuteInTransaction(WarehouseKey, delegate(TransactionContext tx)
            {
                // Transfers out of this site that another site created.
                using (IDataReader reader = tx.GetDataReader("SELECT SiteTransferNo, CINo, QtyRequested, FromSiteNo, FromCrib, FromCribBin, ToSiteNo, ToCrib, ToCribBin, RequestorID, SerialID FROM SiteTransfers WHERE FromSiteNo = {0} AND OriginatingSiteNo <> {0}", site))
                {
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        // All rows are copied out and the reader is closed before any local write.
                        reader.GetValues(values);
                        asked.Add(values);
                    }
                }
            }, false);
            int count = 0;
            foreach (object[] row in asked)
            {
                int siteTransferNo = Convert.ToInt32(row[0]);
                // A warehouse row already linked to a local transfer is skipped, so it is received
                // only once.
                if (WORMapperBusinessBase<Transfers>.Count("SiteTransferNo = {0}", siteTransferNo) > 0)
                    continue;
                // The item is matched by CINo; when none matches, ItemNumber is written as null.
                INVENTRY item = WORMapperBusinessBase<INVENTRY>.GetFirst("CINo = {0}", string.Empty, Value(row[1]));
                TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
                {
                    // Warehouse FromCrib and FromCribBin (row[4], row[5]) become CribFrom and
                    // CribBinFrom, and ToCrib and ToCribBin (row[7], row[8]) become CribTo and
                    // CribBinTo. {0} fills DateOrdered and SiteTransferSyncTime. The transfer
                    // starts Open as OffSiteSurplus.
                    tx.ExecuteCommand("INSERT INTO Transfers (DateOrdered, TimeOrdered, ItemNumber, Quantity, CribBinFrom, CribBinTo, CribFrom, CribTo, SerialId, TransferStatus, TransferType, FromSiteNo, ToSiteNo, CINo, SiteTransferNo, SiteTransferSyncTime, OrderingEmployee) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {0}, {15})",
                        now, now.ToLongTimeString(), item == null ? null : item.ItemNumber, Value(row[2]), Value(row[5]), Value(row[8]), Value(row[4]), Value(row[7]), Value(row[10]),
                        (int)TransferStatus.TransferStatusValues.Open, (int)Transfers.TransferTypes.OffSiteSurplus, Value(row[3]), Value(row[6]), Value(row[1]), siteTransferNo, Value(row[9]));
                });
                count++;
            }
            return count;
        }

        private static int UpdateStatuses(int site, DateTime now)
        {
            int count = 0;
            foreach (object[] row in SQLDataListParams.Execute(
                "SELECT Counter, SiteTransferNo, FromSiteNo, TransferStatus FROM Transfers WHERE SiteTransferNo IS NOT NULL AND (FromSiteNo = {0} OR ToSiteNo = {0})", site))
            {
                // Only this site's side is written: the From columns when it ships, the To columns
                // when it receives.
                bool fromHere = Convert.ToInt32(row[2]) == site;
                byte status = SiteStatus(row[3]);
                int changed = 0;
                TransactionContext.ExecuteInTransaction(WarehouseKey, delegate(TransactionContext tx)
                {
                    // The WHERE clause skips a side that already holds the status, so changed is
                    // 0; for example, a local Complete against a warehouse Complete writes
                    // nothing.
                    changed = fromHere
                        ? tx.ExecuteCommand("UPDATE SiteTransfers SET FromSiteTransferStatus = {0}, FromSiteSyncTime = {1}, LastModifiedTime = {1} WHERE SiteTransferNo = {2} AND (FromSiteTransferStatus IS NULL OR FromSiteTransferStatus <> {0})", status, now, Convert.ToInt32(row[1]))
                        : tx.ExecuteCommand("UPDATE SiteTransfers SET ToSiteTransferStatus = {0}, ToSiteSyncTime = {1}, LastModifiedTime = {1} WHERE SiteTransferNo = {2} AND (ToSiteTransferStatus IS NULL OR ToSiteTransferStatus <> {0})", status, now, Convert.ToInt32(row[1]));
                });
                // The local sync time moves, and the row counts, only when the warehouse row
                // changed.
                if (changed > 0)
                {
                    TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
                    {
                        tx.ExecuteCommand("UPDATE Transfers SET SiteTransferSyncTime = {0} WHERE Counter = {1}", now, Convert.ToInt32(row[0]));
                    });
                    count++;
                }
            }
            return count;
        }

        /// <summary>A site's side of a SiteTransfers row, from a transfer's status here.</summary>
        private static byte SiteStatus(object transferStatus)
        {
            // Null and DBNull read as 0. Complete maps to Complete, Cancelled and Delete map to
            // Unsatisfied, and every other value maps to Initiated.
            int value = transferStatus == null || transferStatus is DBNull ? 0 : Convert.ToInt32(transferStatus);
            if (value == (int)TransferStatus.TransferStatusValues.Complete)
                return (byte)TransferStatuses.Complete;
            if (value == (int)TransferStatus.TransferStatusValues.Cancelled || value == (int)TransferStatus.TransferStatusValues.Delete)
                return (byte)TransferStatuses.Unsatisfied;
            return (byte)TransferStatuses.Initiated;
        }

        private static object Value(object value)
        {
            // Turns DBNull from a data row into null before it is passed as a command value; other
            // values pass unchanged.
            return value is DBNull ? null : value;
        }
    }
}
