/*
 * Turns a batch collector file into posted stock transactions in two steps. ImportBatchFile parses
 * every non-blank line into a BatchLine and parks the lines in the in-memory _pending under a new
 * batch number. CheckBatchLog removes that batch and posts each line through Post, which finds the
 * bin and writes a count or an issue through CribStock. A batch imported but never checked lives
 * only in this process. PurgeReconciledTransactions works on the BatchLog table, not on _pending.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Offline batch files (.BCH, as the batch collector writes them): one tab-separated line a
    /// transaction, "sequence, date, employee, COUNT|ISSUE, I(item or crib bin), Q(quantity)" and,
    /// for an issue, E(issued to) and 1..6 (user fields). ImportBatchFile reads a file as one batch;
    /// CheckBatchLog posts the batch's lines, each in its own transaction.
    /// </summary>
    public static class BatchManager
    {
        private class BatchLine
        {
            /// <summary>
            /// One-based position in the file, with blank lines counted.
            /// </summary>
            public int LineNumber;
            public DateTime Date;
            public string EmployeeID;
            public string Type;
            public string ItemOrCribBin;
            public int Quantity;
            public string IssuedTo;
            /// <summary>
            /// Index 0-5 holds the fields tagged '1'-'6'.
            /// </summary>
            public readonly string[] User = new string[6];
        }

        /// <summary>
        /// Shared by all callers and touched only under a lock on itself.
        /// </summary>
        private static readonly Dictionary<int, List<BatchLine>> _pending = new Dictionary<int, List<BatchLine>>();

        /// <summary>
        /// Reads the file as a new batch and returns its number (0 for a file with no lines);
        /// needToCheckDB tells that lines wait to be posted.
        /// </summary>
        public static int ImportBatchFile(string fileName, bool fromAgent, out bool needToCheckDB, out int batchNumber)
        {
            var lines = new List<BatchLine>();
            int lineNumber = 0;
            foreach (string raw in File.ReadAllLines(fileName))
            {
                lineNumber++;
                if (raw.Trim().Length == 0)
                    continue;
                string[] f = raw.Split('\t');
                // One short line aborts the whole import, and nothing is queued.
                if (f.Length < 6)
                    throw new InvalidDataException(string.Format("{0} line {1}: too few fields", Path.GetFileName(fileName), lineNumber));
                // Field 0, the sequence, is not read. The type is trimmed and upper-cased before
                // it is compared in Post.
                var line = new BatchLine { LineNumber = lineNumber, EmployeeID = f[2], Type = f[3].Trim().ToUpperInvariant() };
                // The parse result is ignored. A bad or missing date leaves DateTime.MinValue,
                // which Post treats as no date.
                DateTime.TryParseExact(f[1], "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out line.Date);
                // From field 4 on, each field is tagged by its first character. Order is free,
                // unknown tags are ignored, and a repeated tag keeps its last value. Example:
                // "Q12" gives Quantity 12; with no Q field the quantity stays 0.
                for (int i = 4; i < f.Length; i++)
                {
                    if (f[i].Length == 0)
                        continue;
                    char tag = f[i][0];
                    string value = f[i].Substring(1);
                    if (tag == 'I')
                        line.ItemOrCribBin = value;
                    else if (tag == 'Q')
                        line.Quantity = int.Parse(value, CultureInfo.InvariantCulture);
                    else if (tag == 'E')
                        line.IssuedTo = value;
                    else if (tag >= '1' && tag <= '6')
                        line.User[tag - '1'] = value;
                }
                lines.Add(line);
            }
            needToCheckDB = lines.Count > 0;
            batchNumber = 0;
            if (lines.Count == 0)
                return 0;
            lock (_pending)
            {
                int next = 0;
                // Starts from the database's next batch id and is then raised past every queued
                // batch, so two imports not yet checked never share a number. Example: the next id
                // is 40 and 40 and 41 are queued, so the result is 42.
                TransactionContext.ExecuteInTransaction("Base", tx => next = CribStock.NextBatchId(tx));
                foreach (int key in _pending.Keys)
                    next = Math.Max(next, key + 1);
                _pending[next] = lines;
                batchNumber = next;
            }
            return batchNumber;
        }

        /// <summary>Posts the batch's lines; returns how many were posted, itemsFailed how many were not.</summary>
        public static int CheckBatchLog(int batchNumber, out int itemsFailed)
        {
            List<BatchLine> lines;
            itemsFailed = 0;
            lock (_pending)
            {
                // An unknown or already-checked number returns 0 with no failures.
                if (!_pending.TryGetValue(batchNumber, out lines))
                    return 0;
                // The batch is removed before posting, so lines that fail are not kept for another
                // try.
                _pending.Remove(batchNumber);
            }
            int completed = 0;
            foreach (BatchLine line in lines)
            {
                try
                {
                    // Each line gets its own transaction. An exception counts as a failure and the
                    // loop goes on, so lines already posted stay posted. The exception's message
                    // is not kept.
                    TransactionContext.ExecuteInTransaction("Base", tx => Post(tx, batchNumber, line));
                    completed++;
                }
                catch (Exception)
                {
                    itemsFailed++;
                }
            }
            return completed;
        }

        private static void Post(TransactionContext tx, int batchNumber, BatchLine line)
        {
            STATION bin = STATION.Get(line.ItemOrCribBin)
                ?? STATION.GetFirst("Item = {0}", "CribBin", line.ItemOrCribBin);
            if (bin == null)
                throw new InvalidDataException(string.Format("No bin holds {0}", line.ItemOrCribBin));
            var entry = new CribStock.Entry
            {
                EmployeeID = line.EmployeeID,
                IssuedTo = line.IssuedTo,
                BatchId = batchNumber,
                User1 = line.User[0], User2 = line.User[1], User3 = line.User[2],
                User4 = line.User[3], User5 = line.User[4], User6 = line.User[5],
            };
            // MinValue means no parsable date, so the entry keeps its own default time.
            if (line.Date != DateTime.MinValue)
                entry.TransDate = line.Date;
            // A count sets the bin to the counted quantity itself and records that quantity, not a
            // difference.
            if (line.Type == CribStock.CountType)
            {
                tx.ExecuteCommand("UPDATE STATION SET BinQuantity = {0} WHERE CribBin = {1}", line.Quantity, bin.CribBin);
                CribStock.Record(tx, bin, CribStock.CountType, line.Quantity, entry);
            }
            else if (line.Type == CribStock.IssueType)
            {
                CribStock.Issue(tx, bin, line.Quantity, entry);
            }
            else
            {
                // An unknown type throws, and CheckBatchLog counts the line as failed.
                throw new InvalidDataException(string.Format("Unknown batch transaction {0}", line.Type));
            }
        }

        /// <summary>
        /// Deletes the batch lines that have been posted (status Completed).
        /// </summary>
        public static void PurgeReconciledTransactions()
        {
            // Only rows marked Completed are deleted; rows still pending are kept.
            TransactionContext.ExecuteInTransaction("Base", tx => tx.ExecuteCommand("DELETE FROM BatchLog WHERE BatchStatusCode = {0}", (int)BatchStatusCode.Completed));
        }
    }
}
