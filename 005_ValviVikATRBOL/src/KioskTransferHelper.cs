/*
 * Turns pending kiosk RFID transactions into crib records, then drops each one from the manager's
 * pending queue. For each transaction it resolves the RFID number, reads the serial's status view
 * and picks a destination bin in the client crib. Issued serials are re-homed and re-binned,
 * logged as an RFID Enter transaction, and their tag is marked In. Other serials are first made
 * Available if Ordered, then moved by an existing transfer request or, when none exists, by a new
 * immediate transfer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValviVik.CribMaster.Data;
using ValviVik.ATR.Data;
using Csla.WORMapper;

using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers;

using CommonResources;
using STATION = ValviVik.ATR.Data.STATION;

namespace ValviVik.ATR.BOL
{
    public class KioskTransferHelper
    {
        public static void TransferHere(IEnumerable<AtrLiteTrans> transes)
        {
            // Iterates a copy, so removing pending transactions inside the loop cannot break the
            // enumeration if the caller passed the manager's own pending collection.
            foreach (AtrLiteTrans tran in new List<AtrLiteTrans>(transes))
            {
                ConvertTransToTransfer(tran);
                // Runs even when conversion found no RFID or serial and did nothing, but not when
                // conversion throws; an exception ends the loop and leaves the remaining
                // transactions pending.
                ATRLiteManager.Global.RemovePendingTransaction(tran);
            }
        }

        private static void ConvertTransToTransfer(AtrLiteTrans t)
        {
            // A transaction whose RFID number cannot be resolved is skipped here, yet the caller
            // still removes it.
            if (t.TryToFindRFIDNo())
            {
                VRFIDSTATUS status = WORMapperBusinessBase<VRFIDSTATUS>.GetFirst("RFIDNO = {0}", "RFIDNO", (t.RFIDNo ?? 0));

                if (status != null && !String.IsNullOrEmpty(status.SERIALID))
                {
                    // Chosen before branching so both paths use the same bin; it throws when the
                    // crib has no other bin for the item, which aborts the whole batch.
                    string cribBinTo = GetABinTo(status);
                    string serialId = status.SERIALID;

                    if (status.SERIALSTATUS == (int)GaugeStatuses.Issued)
                    {
                        ItemSerial itemSerial = WORMapperBusinessBase<ItemSerial>.Get(status.SERIALID);
                        // Only overwrites a home crib that is set and differs; a null home crib
                        // stays null.
                        if (itemSerial.HomeCrib != null && itemSerial.HomeCrib.Value != ATRLiteManager.Global.ClientCrib)
                            itemSerial.HomeCrib = ATRLiteManager.Global.ClientCrib;
                        itemSerial.CribBin = cribBinTo;
                        itemSerial = itemSerial.Save();

                        RFIDTransactionSet set = ValviVik.CribMaster.Data.Util.TransactionableObject<RFIDTransactionSet>.Create();
                        RFIDTransaction tx = RFIDTransaction.Create();
                        tx.Crib = ATRLiteManager.Global.ClientCrib;
                        // A blank employee on the kiosk transaction falls back to the default
                        // employee.
                        string employeeId = String.IsNullOrEmpty(t.EmployeeID) ? ATRLiteManager.DefaultEmployee : t.EmployeeID;
                        tx.EmployeeID = employeeId;
                        tx.User1 = t.User1;
                        tx.User2 = t.User2;
                        tx.User3 = t.User3;
                        tx.User4 = t.User4;
                        tx.User5 = t.User5;
                        tx.User6 = t.User6;
                        tx.RFIDNo = t.RFIDNo.Value;
                        tx.TransDate = t.TransTime ?? LocalDateTimeHelper.CurrentTime;
                        tx.TransType = RFIDTransType.Enter;
                        tx.DeviceID = DataUploader.GetDeviceId();
                        // Ties the RFID record back to the kiosk transaction's id for this device.
                        tx.DeviceSequenceNo = t.Id;

                        set.TransactionList.Add(tx);

                        // Save returns the persisted set through the out parameter, replacing the
                        // local reference.
                        set.Save(out set);

                        var rfid = WORMapperBusinessBase<RFID>.Get(status.RFIDNO);

                        // Falls back to the kiosk's own RFID number when the status view's number
                        // finds no RFID record.
                        if (rfid == null && t.RFIDNo != null)
                            rfid = WORMapperBusinessBase<RFID>.Get(t.RFIDNo.Value);

                        if (rfid != null)
                        {
                            rfid.LastTransaction = t.TransTime;
                            rfid.Status = (int)RFID.RFIDStatus.In;
                            rfid = rfid.Save();
                        }
                    }
                    else
                    {
                        if (status.SERIALSTATUS == (int)GaugeStatuses.Ordered)
                        {
                            // Ordered serials are set Available before any transfer is attempted.
                            CribMaster.BOL.Managers.SerialItemManager.StatusSetter setter = CribMaster.BOL.Managers.SerialItemManager.StatusSetter.Create(status.SERIALID, GaugeStatuses.Available);
                            setter.Save();
                        }

                        ValviVik.CribMaster.BOL.Managers.TransferRequestList transfers = TransferRequestList.GetList("SERIALID = {0}", "", serialId);

                        if (transfers.Count > 0)
                        {
                            TransferRequest tsfRequest;

                            // With several requests, prefer one whose destination is this crib;
                            // otherwise take the first.
                            if (transfers.Count > 1)
                            {
                                tsfRequest = transfers.Where((transfer) =>
                                {
                                    return transfer.CribTo == ATRLiteManager.Global.ClientCrib;
                                }).FirstOrDefault()
                                ?? transfers.FirstOrDefault();
                            }
                            else
                                tsfRequest = transfers.FirstOrDefault();

                            // A request aimed at another crib keeps its CribTo but is given the
                            // bin chosen here.
                            if (tsfRequest.CribTo != ATRLiteManager.Global.ClientCrib)
                                tsfRequest.CribBinTo = cribBinTo; 

                            // Transfers the full requested quantity.
                            tsfRequest.TsfQuantity = tsfRequest.Quantity;

                            try
                            {
                                {
                                    TransferManager manager = TransferManager.Create();
                                    manager.AddTransfer(tsfRequest);
                                    manager.Save();
                                }
                            }
                            catch (Exception ex)
                            {
                                // The error is reported rather than rethrown, so the transaction
                                // is still removed from the pending queue afterward.
                                ATRLiteManager.Global.OnErrorMessage(ATRMessage.Error_saving_one_transfer, ex.Message, ex);
                            }
                        }
                        else
                        {
                            // With no request on file, moves the serial straight from its current
                            // bin to the chosen bin.
                            TransferBuilder builder = TransferBuilder.Create();
                            builder.SerialId = status.SERIALID;
                            builder.CribBinFrom = status.SERIALIDCRIBBIN;
                            builder.CribBinTo = cribBinTo;
                            builder.TransferNow();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds bins in the client crib that stock the serial's item, excluding its current bin.
        /// One match is returned directly; several are handed to the manager's StationChooser; none
        /// raises an exception.
        /// </summary>
        static string GetABinTo(VRFIDSTATUS rfid)
        {
            WORMapperBusinessListBase<STATION> stations = WORMapperBusinessBase<STATION>.GetList("ITEM = {0} AND CRIBBIN <> {1} AND CRIB = {2}", "", rfid.ITEMNUMBER, rfid.SERIALIDCRIBBIN, ATRLiteManager.Global.ClientCrib);

            if (stations == null || stations.Count == 0)
                throw new Exception(String.Format("No bin exists for item {0} in this crib.", rfid.ITEMNUMBER));

            if (stations.Count == 1)
                return stations[0].CribBin;
            else if (stations.Count > 1)
                return ATRLiteManager.Global.StationChooser(stations);
            else
                return string.Empty;
        }
    }
}
