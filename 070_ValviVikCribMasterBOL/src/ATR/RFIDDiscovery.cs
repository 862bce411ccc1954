/*
 * Matches the tags read in a kiosk drawer against the item, bin and serial tables, then writes the
 * ones that matched. VerifyTagList only reads: it classifies each tag, raises VerificationEvent as
 * it goes and returns the full list. ProcessTagList takes that list back and skips UnknownItem and
 * NoBin results. Within one Base transaction it creates the flagged bins, adds or moves the serial
 * record, and inserts or updates the tag row. The CreateBin flag is internal, so only results
 * built by VerifyTagList can ask for a bin to be created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.ATR.RFIDDiscovery
{
    /// <summary>
    /// Discovery of tagged serialized tools placed in a kiosk drawer: each tag carries a serial ID
    /// and part (item) number. VerifyTagList says of each tag what is known (item, serial ID,
    /// bin of the item in the crib; the drawer's bin is crib-drawer label); ProcessTagList
    /// writes what verified: the bin where it may be created, the serial ID in it and the tag.
    /// </summary>
    public class RFIDDiscovery
    {
        /// <summary>Whether discovery may create the drawer's bin for an item with none.</summary>
        public enum BinCreationOption
        {
            None,
            CreateBin
        }

        /// <summary>What verification found for a tag.</summary>
        public enum VerificationStatus
        {
            Verified,
            NewSerialID,
            NoBin,
            UnknownItem
        }

        /// <summary>The data read from a tag.</summary>
        public class TagInfo
        {
            public string EPC { get; set; }
            public string PartNumber { get; set; }
            public string SerialId { get; set; }
        }

        /// <summary>The verification of one tag.</summary>
        public class VerificationEventArgs : EventArgs
        {
            public TagInfo Tag { get; internal set; }
            public VerificationStatus Status { get; internal set; }
            public string CribBin { get; internal set; }
            public string Message { get; internal set; }
            /// <summary>
            /// Set only when the drawer bin is proposed rather than found. ProcessTagList reads it
            /// to decide whether to insert a STATION row.
            /// </summary>
            internal bool CreateBin { get; set; }
        }

        /// <summary>Raised for each tag verified.</summary>
        public event EventHandler<VerificationEventArgs> VerificationEvent;

        public IEnumerable<VerificationEventArgs> VerifyTagList(IEnumerable<TagInfo> tags, int crib, string drawerLabel, BinCreationOption creationOption)
        {
            // Results are gathered into a list rather than yielded, so every event fires during
            // the call, even if the caller never enumerates the result.
            var results = new List<VerificationEventArgs>();
            foreach (TagInfo tag in tags)
            {
                var result = new VerificationEventArgs { Tag = tag };
                // A part number with no INVENTRY row stops here, and no bin or serial lookup is
                // done.
                if (WORMapperBusinessBase<INVENTRY>.Count("ItemNumber = {0}", tag.PartNumber) == 0)
                {
                    result.Status = VerificationStatus.UnknownItem;
                    result.Message = string.Format("Item {0} does not exist.", tag.PartNumber);
                }
                else
                {
                    // The drawer bin name is the crib number, a dash and the label: crib 3 with
                    // label A2 gives 3-A2. With no label there is no drawer bin, so no bin can be
                    // created.
                    string drawerBin = string.IsNullOrEmpty(drawerLabel) ? null : string.Format("{0}-{1}", crib, drawerLabel);
                    // A drawer bin already holding the item comes first. Otherwise the item's
                    // first bin in the crib, in CribBin order, is used wherever it lies.
                    STATION bin = (drawerBin == null ? null : WORMapperBusinessBase<STATION>.GetList("CribBin = {0} AND Item = {1}", "", drawerBin, tag.PartNumber).FirstOrDefault())
                        ?? WORMapperBusinessBase<STATION>.GetList("Item = {0} AND Crib = {1}", "CribBin", tag.PartNumber, crib).FirstOrDefault();
                    if (bin != null)
                        result.CribBin = bin.CribBin;
                    else if (creationOption == BinCreationOption.CreateBin && drawerBin != null)
                    {
                        // The tag points at a drawer bin that does not exist yet only when no bin
                        // was found and creation is allowed.
                        result.CribBin = drawerBin;
                        result.CreateBin = true;
                    }
                    // Serial IDs are counted across all items, so a serial already on record under
                    // another item still counts as known.
                    bool serialKnown = WORMapperBusinessBase<ItemSerial>.Count("SerialID = {0}", tag.SerialId) > 0;
                    // NoBin takes precedence over the serial check, since the serial only decides
                    // the status once a bin is settled.
                    if (result.CribBin == null)
                    {
                        result.Status = VerificationStatus.NoBin;
                        result.Message = string.Format("Item {0} has no bin in crib {1}.", tag.PartNumber, crib);
                    }
                    else
                        result.Status = serialKnown ? VerificationStatus.Verified : VerificationStatus.NewSerialID;
                }
                results.Add(result);
                // Handlers run synchronously after the result is added, one call per tag in input
                // order.
                if (VerificationEvent != null)
                    VerificationEvent(this, result);
            }
            return results;
        }

        /// <summary>Writes the verified tags; returns how many were written.</summary>
        public int ProcessTagList(List<VerificationEventArgs> results)
        {
            int written = 0;
            DateTime now = DateTimeHelper.CurrentTime;
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                // Only Verified and NewSerialID results are written, and the rest are passed over
                // without error.
                foreach (VerificationEventArgs result in results.Where(r => r.Status == VerificationStatus.Verified || r.Status == VerificationStatus.NewSerialID))
                {
                    // The bin part is everything after the first dash, so 3-A2 gives A2 and 3-A-2
                    // gives A-2. A new bin starts with quantity 0, and no row is inserted if that
                    // CribBin already exists.
                    if (result.CreateBin && WORMapperBusinessBase<STATION>.Count("CribBin = {0}", result.CribBin) == 0)
                        tx.ExecuteCommand("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ({0}, {1}, {2}, {3}, 0)",
                            result.CribBin, STATION.CribOf(result.CribBin), result.CribBin.Substring(result.CribBin.IndexOf('-') + 1), result.Tag.PartNumber);
                    // A new serial is inserted as checked in at the bin. A known serial keeps its
                    // row, and only its CribBin moves.
                    if (result.Status == VerificationStatus.NewSerialID)
                        tx.ExecuteCommand("INSERT INTO ItemSerial (SerialID, ItemNumber, CribBin, Status, StatusDate) VALUES ({0}, {1}, {2}, {3}, {4})",
                            result.Tag.SerialId, result.Tag.PartNumber, result.CribBin, (int)GaugeStatuses.CheckedIn, now);
                    else
                        tx.ExecuteCommand("UPDATE ItemSerial SET CribBin = {0} WHERE SerialID = {1}", result.CribBin, result.Tag.SerialId);
                    // The tag row is keyed by EPC. The update runs first, and the insert follows
                    // only when the update touched no row, so a re-read tag is moved rather than
                    // duplicated.
                    if (tx.ExecuteCommand("UPDATE RFID SET ItemNumber = {0}, CribBin = {1}, SerialID = {2}, Status = {3} WHERE RFID = {4}",
                            result.Tag.PartNumber, result.CribBin, result.Tag.SerialId, (int)RFIDStatus.Stock, result.Tag.EPC) == 0)
                        tx.ExecuteCommand("INSERT INTO RFID (RFID, ItemNumber, CribBin, SerialID, Status, RfidAdddate) VALUES ({0}, {1}, {2}, {3}, {4}, {5})",
                            result.Tag.EPC, result.Tag.PartNumber, result.CribBin, result.Tag.SerialId, (int)RFIDStatus.Stock, now);
                    // This counts results, not rows; one result can write up to four rows.
                    written++;
                }
            });
            // Reached only if the transaction delegate returns without throwing.
            return written;
        }
    }
}
