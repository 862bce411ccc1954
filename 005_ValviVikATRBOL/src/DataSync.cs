/*
 * Keeps local RFID data in line with CribMaster. Synchronize runs an RFID sync only when an RFID
 * machine is present, then always runs the download with the caller's downloader.
 * MergeDbStatusLocally merges statuses, deletes fully unassigned local tags, reloads the cache and
 * then drops pending transactions that no longer match a local item.
 */
using System;
using System.Linq;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;

namespace ValviVik.ATR.BOL
{
    public class DataSync
    {
        public void Synchronize(Action customDownloader)
        {
            if (MachineManager.GlobalManager.HaveRFIDMachine())
            {
                ATRLiteRFID.GlobalManager.SyncRFID();
            }
            DataDownloader.Download(customDownloader);
        }

        /// <summary>
        /// Matches transactions with no RFID number, or those in status {0} whose local tag has no
        /// crib or no bin, item and serial.
        /// </summary>
        private static readonly string UnassignedTransFilter = String.Intern(
            "RFIDNO IS NULL OR (UPDATESTATUS = {0} AND EXISTS(" +
            "SELECT * FROM LOCALRFID WHERE LOCALRFID.RFIDNO = ATRLITETRANS.RFIDNO AND " +
            "(ASSIGNEDCRIB IS NULL OR (CRIBBIN IS NULL AND ITEMNUMBER IS NULL AND SERIALID IS NULL))))");

        public static void MergeDbStatusLocally(ListMergeEngine<LocalRFID, VRFIDSTATUS> merger)
        {
            merger.DoMerge();
            LocalRFID.DeleteAllDirect("CRIBBIN IS NULL AND ITEMNUMBER IS NULL AND SERIALID IS NULL AND EMPLOYEEID IS NULL");
            LocalRFID.GlobalCache.LoadCache(true);
            // We're out of sync with CribMaster RFID statuses.  Trans can no longer be applied to local items.
            AtrLiteTrans.DeleteAllDirect(UnassignedTransFilter, (byte) AtrLiteTrans.StatusTypes.ReadyToProcess);
        }

        public static void MergeHarvestListToLocalRfid()
        {
            // Every reader must report OK before merging; with no RFID machines, All returns true,
            // so the merge still runs.
            if (MachineManager.GlobalManager.GetRfidMachines().All(m => m.TagReader.ReaderOk))
            {
                var harvestMerge = new HarvestLocalMerger();
                harvestMerge.DoMerge();
            }
        }
    }
}
