/*
 * Posts logged batch transactions one BatchLog row at a time. CompleteOneTrans runs Post and the
 * log's own update in one transaction. Post splits the qualifier through BatchAssistant, resolves
 * the bin, and writes a count or an issue through CribStock. On failure the log object is set back
 * to pending with the exception message. The method returns this so calls can chain.
 */
using System;
using System.IO;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Completes logged batch transactions one at a time (CompleteOneTrans): a COUNT or ISSUE line
    /// is posted as BatchManager posts a batch file line, and the line is marked Completed in the
    /// same transaction. A line that cannot be posted stays pending with the error in its message.
    /// </summary>
    [Serializable]
    public class BatchTransactionSet
    {
        private BatchTransactionSet()
        {
        }

        public static BatchTransactionSet Create()
        {
            return new BatchTransactionSet();
        }

        /// <summary>The line CompleteOneTrans handled last.</summary>
        public BatchLog SingleTransaction { get; private set; }

        public BatchTransactionSet CompleteOneTrans(BatchLog log)
        {
            SingleTransaction = log;
            // The time stamp is taken once, before the transaction starts.
            DateTime now = DateTimeHelper.CurrentTime;
            try
            {
                TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
                {
                    Post(tx, log);
                    // The status is changed only after Post has returned, inside the same
                    // transaction as the posting.
                    log.BatchStatusCode = (int)BatchStatusCode.Completed;
                    log.BatchStatusDate = now;
                    log.BatchLogMsg = null;
                    log.Update(tx);
                });
            }
            catch (Exception ex)
            {
                // Set only on the object in memory; this method does not save it, so the caller
                // has to save the log to keep the message.
                log.BatchStatusCode = (int)BatchStatusCode.Pending;
                log.BatchLogMsg = ex.Message;
            }
            return this;
        }

        private static void Post(TransactionContext tx, BatchLog log)
        {
            BatchAssistant fields = BatchAssistant.Create(log);
            // A "/B" qualifier is looked up only as a bin, and "/I" takes the item's first bin by
            // name. A serial-only qualifier, or none at all, finds no bin and throws below.
            STATION bin = !string.IsNullOrEmpty(fields.CribBin) ? STATION.Get(fields.CribBin)
                : !string.IsNullOrEmpty(fields.ItemNumber) ? STATION.GetFirst("Item = {0}", "CribBin", fields.ItemNumber)
                : null;
            if (bin == null)
                throw new InvalidDataException(string.Format("No bin holds {0}", log.BatchItemQualifier));
            var entry = new CribStock.Entry
            {
                EmployeeID = log.BatchEmployee,
                IssuedTo = log.BatchIssuedTo,
                SerialID = fields.SerialID,
                BatchId = log.BatchLogBatchId,
                ReasonCode = log.BatchReasonCode,
                User1 = log.BatchUser1, User2 = log.BatchUser2, User3 = log.BatchUser3,
                User4 = log.BatchUser4, User5 = log.BatchUser5, User6 = log.BatchUser6,
            };
            if (log.BatchTransDate.HasValue)
                entry.TransDate = log.BatchTransDate.Value;
            // A NULL quantity posts as 0.
            int quantity = log.BatchQuantity ?? 0;
            if (log.BatchMode == BatchLog.TRANS_COUNT)
            {
                // The count overwrites the bin's quantity and records the counted value.
                tx.ExecuteCommand("UPDATE STATION SET BinQuantity = {0} WHERE CribBin = {1}", quantity, bin.CribBin);
                CribStock.Record(tx, bin, CribStock.CountType, quantity, entry);
            }
            else if (log.BatchMode == BatchLog.TRANS_ISSUE)
            {
                CribStock.Issue(tx, bin, quantity, entry);
            }
            else
            {
                // An unknown mode throws, so the line stays pending with this message.
                throw new InvalidDataException(string.Format("Unknown batch transaction {0}", log.BatchMode));
            }
        }
    }
}
