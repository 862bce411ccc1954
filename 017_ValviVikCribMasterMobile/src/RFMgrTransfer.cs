/*
 * Drives the transfer workflow on the RF handheld: it loads a transfer record into the shared Hot
 * session state, picks a source bin and lot, and settles on a destination bin that is existing,
 * scrolled to, or newly created. The instance helpers read and fill Hot, and later steps depend on
 * the fields that TransferPullTransferIDInfo sets. The static handlers take (mgr, fOut). When fOut
 * is true they render the prompt with SetDisplay; when it is false they read the operator's input
 * in mgr.RX (function keys arrive as "*1" to "*4") and choose the next screen with
 * SetCurrentAction. Several destination handlers end the same way: they save CribBinTo on the
 * Transfers record, rewrite RX to "/$T{id}", and call TransferScanID so the scan path runs again
 * as if the transfer ID had been scanned.
 */
using System;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.BinManager;
using Csla;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Builds the displayed description by prepending prefixes, so the last prefix added ends
        /// up first. With description "DRILL", ItemID "A1", CribBin "1-2" and no AltUDFDescription,
        /// the result is "1-2 A1 DRILL". It reads Hot.ItemID and Hot.CribBin, not the transfer
        /// fields.
        /// </summary>
        private string  XDescTransfer( string S)        /* put some info in front of the description */
        {
            if (fShowItemNumber)
                if (!string.IsNullOrEmpty(Hot.ItemID)) S = Hot.ItemID + " " + S;
            if (fShowCribBin)
                if (!string.IsNullOrEmpty(Hot.CribBin)) S = Hot.CribBin + " " + S;
            if (!string.IsNullOrEmpty( Hot.AltUDFDescription))
                S = Hot.AltUDFDescription + " " + S;
            // Cutting keeps the leftmost RF_CHECKBADID characters, so the prepended prefixes
            // survive and the tail of the description is lost first.
            if (S.Length > RF_CHECKBADID)
            {
                S = S.Substring(0,RF_CHECKBADID);
            }
            return S;
        }

        /// <summary>
        /// Copies a transfer into Hot only when its status is null, 0 (ready) or 1 (pending). Any
        /// other status returns false and leaves Hot untouched. A missing inventory item still
        /// returns true; only the item name, lot tracking and serialized fields are then left
        /// unset.
        /// </summary>
        private bool TransferPullTransferIDInfo(Transfers pTransfer)
        {
            bool fSuccess = false;

            if ((pTransfer.TransferStatus == null)
                    || (pTransfer.TransferStatus == 0 /* 0==TRANSFERSTATUS_READY */)
                    || (pTransfer.TransferStatus == 1 /* 1==TRANSFERSTATUS_PENDING */))
            {
                INVENTRY CurrentItem;
                
                fSuccess = true;
                Hot.TransferID = pTransfer.Counter;
                Hot.TransferItemNumber = pTransfer.ItemNumber;
                Hot.TransferCribBinTo = pTransfer.CribBinTo;
                Hot.TransferCribBinFrom = pTransfer.CribBinFrom;
                // Unlike the nullable fields below, which fall back with ?? 0, CribTo is cast
                // directly, so it must hold a value at this point.
                Hot.TransferCribTo = (int)pTransfer.CribTo;
                // The current crib comes from TrackingCribBin through STATION.CribOf, not from
                // CribFrom.
                Hot.TransferCurrentCrib = STATION.CribOf(pTransfer.TrackingCribBin);
                Hot.SerialId = pTransfer.SerialId;
                Hot.SerialCertDate = GeneralGetCertDate(Hot.SerialId);
                // A null TransferType becomes 1, and any stored value is kept as it is. For
                // example, null gives 1 and a stored 0 stays 0.
                Hot.TransferType = 0;
                if (pTransfer.TransferType != null)
                    Hot.TransferType = pTransfer.TransferType ?? 0;
                else
                    Hot.TransferType = 1;
                Hot.TransferQuantity = pTransfer.Quantity ?? 0;
                // A null status is stored as 0 (ready), matching the acceptance test above.
                // TransferDetermineNextStep and TransferOtherGoodChoicesForSource then treat it as
                // ready.
                Hot.TransferStatus = pTransfer.TransferStatus ?? 0 /* 0==TRANSFERSTATUS_READY */;
                Hot.TransferPODetailID = pTransfer.PODetailID ?? 0;
                Hot.GroupTransferIDPotential = pTransfer.TransferBatchId ?? 0;

                // The flag is reset first so a value from an earlier transfer does not carry over.
                // It becomes true only when a PO detail exists and its Received field is null.
                Hot.TransferPONotReceived = false;
                if (Hot.TransferPODetailID != 0)
                {
                    PODETAIL Detail = WORMapperBusinessBase<PODETAIL>.Get(Hot.TransferPODetailID);
                    if (Detail != null)
                    {
                        if (null == Detail.Received)
                        {
                            Hot.TransferPONotReceived = true;
                        }
                    }
                }

                // This method sets Hot.Serialized only to true; it does not reset it for a
                // non-serialized item.
                CurrentItem = WORMapperBusinessBase<INVENTRY>.Get(Hot.TransferItemNumber);
                if (CurrentItem != null)
                {
                    Hot.TransferItemName = Trunc(XDescTransfer(PickDescFromInv(CurrentItem)));
                    Hot.ItemTrackLot = CurrentItem.TrackLotNumber;
                    /* Item Serialized */
                    if (CurrentItem.IsSerialized)
                    {
                        Hot.Serialized = true;
                    }
                }
            }
            return fSuccess;
        }

        /// <summary>
        /// TID must be at least three characters long, because the first three are dropped and the
        /// rest is parsed with atol. For example, "/$T1234" becomes "1234" and loads transfer 1234.
        /// This matches the "/$T{id}" strings the handlers below build.
        /// </summary>
        private bool TransferPullTransferIDInfo(string TID)
        {
            bool fSuccess = false;

            TID = TID.Substring(3);

            Transfers pTransfer = WORMapperBusinessBase<Transfers>.Get(atol(TID));
            if (pTransfer != null) 
            {
                fSuccess = TransferPullTransferIDInfo(pTransfer);
            }

            return fSuccess;
        }

        /// <summary>
        /// Returns the bin's StorageSpace. The result is 0 when the station does not exist or the
        /// field is null.
        /// </summary>
        private int GeneralGetStorageSpace( string CribBin)  /* Look up data for Cribbin */
        {
            int Result = 0;

            STATION station = WORMapperBusinessBase<STATION>.Get(CribBin);
            if (station != null)
            {
                Result = station.StorageSpace ?? 0;
            }

            return Result;
        }

        /// <summary>
        /// Returns true only when all of these hold: a PO detail exists, no crib-level relocate
        /// destination is set (RelocateDestinationCrib is 0), a destination crib bin is set, and
        /// the item is serialized. On top of that, the quantity must exceed 1, or equal 1 with no
        /// SerialId yet. With PODetailID 55, crib 0, bin "2-A", serialized and quantity 3, the
        /// result is true. Quantity 1 with SerialId "S9" gives false, and quantity 0 gives false.
        /// </summary>
        private bool TransferShouldHaveSerialID()
        {
            /* no po, no serial ID (this is new) */
            if (Hot.TransferPODetailID == 0) return false;

            /* we don't want a serial ID if it's relocate */
            if (Hot.RelocateDestinationCrib != 0)
                return false;

            if (!string.IsNullOrEmpty(Hot.RelocateDestinationCribBin)) 
            {
                if ( Hot.Serialized )       /* Item Serialized */
                {
                    if (Hot.TransferQuantity > 1)
                    {
                        return true;
                    }
                    else if (Hot.TransferQuantity == 1)
                    {
                        if (String.IsNullOrEmpty(Hot.SerialId))
                        {
                            return true;
                        }
                        else return false;
                    }
                    else return false;
                }
                else return false;
            }
            else return false;
        }

        /// <summary>
        /// When the bin exists, its IsSerialized flag is copied into Hot.TransferSerialized, which
        /// TransferDetermineNextStep uses to decide on the serial ID screen. A missing bin returns
        /// false and leaves the flag unchanged.
        /// </summary>
        private bool TransferValidateSourceCribBin(string CribBin)
        {
            bool Result = false;

            STATION station = WORMapperBusinessBase<STATION>.Get(CribBin);
            if (station != null)
            {
                Hot.TransferSerialized = station.IsSerialized;
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Offers other source bins only when alternate sources are allowed and the transfer is
        /// ready. Without a fixed CribBinFrom, it lists every bin for the item in CribFrom. With
        /// one, it lists the item's bins in that bin's crib except the fixed bin. It returns true
        /// when at least one candidate exists, and by then the scroll state for
        /// RF_TRANSFERCHANGESOURCE is already set up.
        /// </summary>
        private bool TransferOtherGoodChoicesForSource(Int32 TransferID)
        {
            bool result = false;


            if ((fAllowAlternateSourceForTransfers) && (Hot.TransferStatus == 0 /* 0==ready */))
            {
                Transfers transfer = WORMapperBusinessBase<Transfers>.Get(TransferID);
                if (transfer != null)
                {
                    int crib;
                    string cribbin = string.Empty;

                    if (string.IsNullOrEmpty(transfer.CribBinFrom))
                    {
                        crib = transfer.CribFrom ?? 0;
                    }
                    else
                    {
                        // Setting Hot.CribBin also changes the prefix that XDescTransfer puts on
                        // descriptions.
                        Hot.CribBin = transfer.CribBinFrom;
                        cribbin = transfer.CribBinFrom;
                        crib = STATION.CribOf(transfer.CribBinFrom);
                    }
                    string item = transfer.ItemNumber;
                    int count;

                    if (string.IsNullOrEmpty(cribbin))
                    {
                        /* we don't have a specific cribbin forced upon us.
                 otherwise, this may simply return with numcribbins = 0;
                 if not, it'll (typically) show the lot; if only 1, it'll
                 just be a context change */
                        AlthoughItemScannedPretendCribBinScanned(item, out count, crib);

                        ScrollCribBinsInitSpecificCrib(item, crib);   /* setup scrolling by cribbin */
                    }
                    else
                    {
                        AlthoughItemScannedPretendCribBinScannedExcludeOneCribBin(item, cribbin, out count, crib);

                        ScrollCribBinsInitExcludeOneCribBin(item, cribbin, crib);  /* setup just this one cribbin */
                    }

                    // count comes from the out parameter of the pretend-scan helper; 0 means there
                    // is nothing to offer, so the caller continues with the normal flow.
                    if (count > 0)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Routes to the next transfer screen, and the order of checks matters. A pending transfer
        /// goes straight to confirm. An alternate source, when requested, wins over everything
        /// else. A serialized source bin goes to serial ID entry or to confirm. Lot-tracked items
        /// may get a lot filled in automatically or go to lot entry. Everything else goes to
        /// quantity. TransferScrollSourceCribBins passes false so a chosen source does not reopen
        /// the change-source screen.
        /// </summary>
        private void TransferDetermineNextStep(bool fAlternateBin)
        {
            if (Hot.TransferStatus == 1 /* PENDING */)
            {
                SetCurrentAction(RF_TRANSFERCONFIRM);
                return;
            }

            if (fAlternateBin)
            {
                if (TransferOtherGoodChoicesForSource(Hot.TransferID))
                {
                    SetCurrentAction(RF_TRANSFERCHANGESOURCE);
                    return;
                }
            }

            // Serialized source bins never reach the lot or quantity checks below; a known
            // SerialId goes directly to confirm.
            if (Hot.TransferSerialized)
            {
                if (String.IsNullOrEmpty(Hot.SerialId))
                {
                    SetCurrentAction(RF_TRANSFERSERIALID);
                    return;
                }
                else
                {
                    SetCurrentAction(RF_TRANSFERCONFIRM);
                    return;
                }
            }

            // When GetSingletonLotNo returns nonzero, the manager's current lot fills both the lot
            // key (LotNumberAuto) and the lot text. The operator then skips the lot prompt.
            if (fAssumeLotNumber && Hot.ItemTrackLot && String.IsNullOrEmpty(Hot.LotNumber))
            {
                LotNumberManager lotNumberManager = LotNumberManager.Create();
                if (lotNumberManager.GetSingletonLotNo(Hot.ItemID) != 0)
                {
                    Hot.LotNumberAuto = lotNumberManager.GetCurrentLotNo();
                    Hot.LotNumber = lotNumberManager.GetCurrentLotNumber();
                }
            }

            // Reached only if automatic filling did not supply a lot, or was not attempted.
            if (Hot.ItemTrackLot && (String.IsNullOrEmpty(Hot.LotNumber)))
            {
                SetCurrentAction(RF_TRANSFERLOTNUMBER);
                return;
            }


            SetCurrentAction(RF_TRANSFERQUANTITY);
        }

        /// <summary>
        /// Turns a typed prefix into a bin for the item. Bins with BinType 1 are ignored. The LIKE
        /// pattern Prefix + "-%" means prefix "12" matches "12-A3" but not "123-A". When nothing
        /// matches, a unique bin is created. Failure returns CANNOTCREATECRIBBIN for callers to
        /// compare against.
        /// </summary>
        private string TransferPrefixToCribBin(string Prefix, string TransferItemNumber)    /* this exchanges a prefix entered by user for a cribbin, IF one already matches. CribBins negated by spaces */
        {
            int count;
            string CribBin = string.Empty;

            /* isithere */
            count = 0;
            count = WORMapperBusinessBase<STATION>.Count("Item={0} and CribBin Like {1} and (BinType IS NULL OR BinType <> 1) ",TransferItemNumber,(Prefix + "-%"));

            if (count == 0)
            {
                bool fSuccess = false;
                int SpaceID = GenericGetSpaceID(Prefix);
                if (SpaceID != 0)
                {
                    // When the prefix maps to a space, its SpaceID is passed along with 0;
                    // otherwise both trailing arguments are -1.
                    fSuccess = BinManager.CreateUniqueCribBinWithPrefix(Prefix,TransferItemNumber,ref CribBin,MaxNewCribBinAttempts,0,SpaceID);
                }
                else
                {
                    fSuccess = BinManager.CreateUniqueCribBinWithPrefix(Prefix,TransferItemNumber,ref CribBin,MaxNewCribBinAttempts, -1, -1);
                }
                if (fSuccess == false)
                {
                    CribBin = CANNOTCREATECRIBBIN;
                }

                if (fSuccess == true)
                {
                    // Marking the bin as newly created lets the cancel paths remove it again
                    // through GeneralRemoveNewlyCreatedButUselessCribBin.
                    Hot.fCribBinNewlyCreated = true;
                }
            }
            else if (count >= 1)
            {
                // When several bins match, the first one GetFirst returns is used.
                STATION station = WORMapperBusinessBase<STATION>.GetFirst("Item={0} and CribBin Like {1} and (BinType IS NULL OR BinType <> 1) ", string.Empty, TransferItemNumber, (Prefix + "-%"));
                if (station != null)
                {
                    CribBin = station.CribBin;
                }
            }
            return CribBin;
        }

        /// <summary>
        /// Returns the first bin assigned to the item in the given crib, or an empty string when
        /// none exists. TransferIfNewCribBin treats an empty result as "no bin".
        /// </summary>
        private string TransferGetOneCribBinCandidate( string Item, int Crib)
        {
            string CribBin = string.Empty;
            STATION station = WORMapperBusinessBase<STATION>.GetFirst("Item={0} and Station.Crib={1}", string.Empty, Item, Crib);
            if (station != null)
            {
                CribBin = station.CribBin;
            }
            return CribBin;
        }

        /// <summary>
        /// Output lays out the unknown-lot screen with the lot text left-aligned in a 20-character
        /// field. On input, "*1" creates and saves a new lot record for the transfer's item and
        /// goes to quantity. Any other input clears the lot and returns to the destination screen.
        /// </summary>
        private static bool TransferBadLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string X1 = string.Format("*_E14!{0,-20}\r\nUNKNOWN LOT NUMBER\r\nF1=CREATE\r\nF4=CANCEL", mgr.Fit(mgr.Hot.LotNumber, 20));
                mgr.SetDisplay(X1);
                return true;
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    LotNumber aLotNumber = WORMapperBusinessBase<LotNumber>.Create();

                    aLotNumber.LotItemNumber = mgr.Hot.TransferItemNumber;
                    aLotNumber.LotNumberMember = mgr.Hot.LotNumber;
                    // Save returns a new object, so the result is reassigned before LotNo, which
                    // is only known once the record is saved, is read.
                    aLotNumber = aLotNumber.Save();
                    mgr.Hot.LotNumberAuto = aLotNumber.LotNo;
                    mgr.SetCurrentAction(RF_TRANSFERQUANTITY);
                }
                else
                {
                    mgr.Hot.LotNumber = string.Empty;
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                return true;
            }
        }

        /// <summary>
        /// "*4" or empty input skips lot entry and returns to the destination screen. Otherwise the
        /// scanned text is stripped of a "/L" or "/$L" prefix and looked up as an active lot of the
        /// transfer item.
        /// </summary>
        private static bool TransferLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if ((mgr.RX.StartsWith("*4")) || (String.IsNullOrEmpty(mgr.RX)))
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                else
                {
                    // "/LABC123" becomes "ABC123". "/$LABC" fails this check, since its second
                    // character is '$', and is handled by the next one. Input of just "/L" is not
                    // stripped, because the length must exceed 2.
                    if (mgr.RX.Length > 2)      /* /L is a "short-hand" */
                    {
                        if ((mgr.RX[0] == '/') && (mgr.RX[1] == 'L'))
                        {
                            mgr.RX = mgr.RX.Substring(2);
                        }
                    }

                    if (mgr.RX.Length > 3)      /* /$L is a "short-hand" */
                    {
                        if ((mgr.RX[0] == '/') && (mgr.RX[1] == '$') && (mgr.RX[2] == 'L'))
                        {
                            mgr.RX = mgr.RX.Substring(3);
                        }
                    }

                    // The lot is stored before it is validated so the bad-lot screen can display
                    // it and, on "*1", create it.
                    mgr.Hot.LotNumber = mgr.RX;

                    LotNumber aLotNumber = WORMapperBusinessBase<LotNumber>.GetFirst("LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)",string.Empty,mgr.RX,mgr.Hot.TransferItemNumber);
                    if ( aLotNumber != null)
                    {
                        mgr.Hot.LotNumberAuto = aLotNumber.LotNo;
                        mgr.SetCurrentAction(RF_TRANSFERQUANTITY);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_TRANSFERBADLOTNUMBER);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the mismatch prompt with the chosen destination bin filled in. Any key sends the
        /// operator back to destination entry.
        /// </summary>
        private static bool TransferBadMatch(RFMgr mgr,  bool fOut)
        {
            if (fOut)
            {
                string X1 = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.RelocateDestinationCribBin);
                mgr.SetDisplay(X1);
            }
            else
            {
                mgr.SetCurrentAction(RF_TRANSFERDESTINATION); // try again...
            }
            return true;
        }

        /// <summary>
        /// "*1" and "*2" pick the first or second bin currently shown in the scroll. The source is
        /// then validated, which sets TransferSerialized, and its on-hand quantity is read before
        /// the next step is chosen. "*3" reissues the scroll screen. "*4" and any other input
        /// return to the destination screen.
        /// </summary>
        private static bool TransferScrollSourceCribBins(RFMgr mgr, bool fOut)
        {
            /* New for Bin Changing */

            if (fOut)   /* output */
            {
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            }
            else    /* input */
            {
                if ((mgr.RX.StartsWith("*1")) || (mgr.RX.StartsWith("*2")))
                {
                    if (mgr.RX.StartsWith("*1"))
                    {
                        mgr.Hot.TransferCribBinFrom = mgr.Scroll.CribBin[0];
                    }
                    else
                    {
                        mgr.Hot.TransferCribBinFrom = mgr.Scroll.CribBin[1];
                    }

                    mgr.TransferValidateSourceCribBin(mgr.Hot.TransferCribBinFrom);
                    mgr.Hot.TransferCribBinFromQuantity = mgr.GetCurrentQuantity(mgr.Hot.TransferCribBinFrom);
                    mgr.TransferDetermineNextStep(false);

                }
                else if (mgr.RX.StartsWith("*3"))
                {
                    mgr.SetCurrentAction(RF_TRANSFERSOURCESCROLL);
                }
                else if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                else
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION); /* user didn't scroll, so come back to destination */
                }
            }
            return true;
        }

        /// <summary>
        /// A chosen bin is turned into scan input: if Scroll.CribBin[1] is "3-B07", RX becomes
        /// "/B3-B07" and TransferDestination handles it as a bin scan. For "*4", the raw "*4" is
        /// passed through to TransferDestination.
        /// </summary>
        private static bool TransferScrollDestinationCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)   /* output */
            {
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            }
            else    /* input */
            {
                if ((mgr.RX.StartsWith("*1")) || (mgr.RX.StartsWith("*2")))   /* user selects on or off scrolling cribbin */
                {
                    string CribBinSelected;
                    if (mgr.RX.StartsWith("*1"))
                    {
                        CribBinSelected = mgr.Scroll.CribBin[0];
                    }
                    else
                    {
                        CribBinSelected = mgr.Scroll.CribBin[1];
                    }

                    mgr.RX = string.Format("/B{0}", CribBinSelected);
                    TransferDestination(mgr, false);
                }
                else if (mgr.RX.StartsWith("*3"))
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTSCROLL);
                }
                else if (mgr.RX.StartsWith("*4"))
                {
                    TransferDestination(mgr, false);
                }
                else
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION); /* nope, he didn't select on or off, so come back to destination */
                }
            }
            return true;
        }

        /// <summary>
        /// Picking "*1" or "*2" makes that bin the destination and saves it as the transfer's
        /// CribBinTo. The transfer ID scan is then replayed. Any input other than "*1" to "*4" is
        /// handed to TransferDestination as a destination scan.
        /// </summary>
        private static bool TransferScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)   /* output */
            {
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            }
            else    /* input */
            {
                /* User Choose a Sub Location? */
                if ((mgr.RX.StartsWith("*1")) || (mgr.RX.StartsWith("*2")))
                {
                    if (mgr.RX.StartsWith("*1"))
                    {
                        mgr.Hot.RelocateDestinationCribBin = mgr.Scroll.CribBin[0];
                    }
                    else
                    {
                        mgr.Hot.RelocateDestinationCribBin = mgr.Scroll.CribBin[1];
                    }

                    // Setting the crib to 0 marks the destination as a specific bin rather than a
                    // whole crib, which TransferShouldHaveSerialID tests.
                    mgr.Hot.RelocateDestinationCrib = 0;
                    Transfers transfer = WORMapperBusinessBase<Transfers>.Get(mgr.Hot.TransferID);
                    if (transfer != null)
                    {
                        transfer.CribBinTo = mgr.Hot.RelocateDestinationCribBin;
                        transfer = transfer.Save();
                    }

                    // The "/$T" prefix is three characters, which is what
                    // TransferPullTransferIDInfo(string) strips before parsing the ID.
                    mgr.RX = string.Format ("/$T{0}",mgr.Hot.TransferID);
                    TransferScanID(mgr, false);
                }
                else if (mgr.RX.StartsWith("*3")) /* yeek! she wants a lot more on the screen */
                {
                    mgr.SetCurrentAction(RF_TRANSFERSCROLL);
                }
                else if (mgr.RX.StartsWith("*4")) /* alternate bin */
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                else    /* someone scanned or pressed something else */
                {
                    TransferDestination(mgr, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Error screen for failing to set up primary and secondary bins during early bin entry;
        /// any key returns to RF_TRANSFERNEWBINEARLY.
        /// </summary>
        private static bool TransferNoPrimary(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {

                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_TRANSFERNEWBINEARLY);
            }
            return true;
        }

        /// <summary>
        /// Error screen for bin text with characters that cannot be scanned; any key returns to
        /// early bin entry.
        /// </summary>
        private static bool TransferUglyBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_TRANSFERNEWBINEARLY);
            }
            return true;
        }

        /// <summary>
        /// Shows the oversize-bin error with mgr.CribBinSize substituted into the prompt; any key
        /// returns to early bin entry.
        /// </summary>
        private static bool TransferBigBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string X1 = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.CribBinSize);
                mgr.SetDisplay(X1);
            }
            else
            {
                mgr.SetCurrentAction(RF_TRANSFERNEWBINEARLY);
            }
            return true;
        }

        /// <summary>
        /// Same as TransferNoPrimary, but it returns to RF_TRANSFERENTERNEWBIN, the screen that
        /// fails to reach here.
        /// </summary>
        private static bool TransferNoPrimary1(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_TRANSFERENTERNEWBIN);
            }
            return true;
        }

        /// <summary>
        /// Same as TransferUglyBin, but it returns to RF_TRANSFERENTERNEWBIN.
        /// </summary>
        private static bool TransferUglyBin1(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_TRANSFERENTERNEWBIN);
            }
            return true;
        }

        /// <summary>
        /// Same as TransferBigBin, but it returns to RF_TRANSFERENTERNEWBIN.
        /// </summary>
        private static bool TransferBigBin1(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string X1 = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.CribBinSize);
                mgr.SetDisplay(X1);
            }
            else
            {
                mgr.SetCurrentAction(RF_TRANSFERENTERNEWBIN);
            }
            return true;
        }

        /// <summary>
        /// Asks the operator to accept TransferCribBinToCandidate. "*4" removes a bin created
        /// during this flow and returns to destination entry. "*1" saves the candidate as the
        /// transfer's CribBinTo and replays the ID scan. Any other input shows this screen again.
        /// </summary>
        private static bool TransferConfirmNewBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string X1 = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.TransferCribBinToCandidate);
                mgr.SetDisplay(X1);
            }
            else
            {
                /* user cancels */
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.GeneralRemoveNewlyCreatedButUselessCribBin(mgr.Hot.RelocateDestinationCribBin);
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                /* thumbs up, apply new cribbin to this transfer */
                else if (mgr.RX.StartsWith("*1"))
                {
                    Transfers transfer = WORMapperBusinessBase<Transfers>.Get(mgr.Hot.TransferID);
                    if (transfer != null)
                    {
                        transfer.CribBinTo = mgr.Hot.TransferCribBinToCandidate;
                        transfer = transfer.Save();
                    }

                    mgr.Hot.RelocateDestinationCribBin = mgr.Hot.TransferCribBinToCandidate;
                    mgr.Hot.RelocateDestinationCrib = 0;
                    mgr.RX = string.Format("/$T{0}",mgr.Hot.TransferID);
                    TransferScanID(mgr, false);
                }
                /* hmm, perhaps user scanned OK bin ID, start at beginning */
                else
                {
                    mgr.SetCurrentAction(RF_TRANSFERCONFIRMNEWBIN);
                }
            }
            return true;
        }


        /// <summary>
        /// Builds a full bin name from RelocateDestinationCrib and the typed text, then uppercases
        /// it. A valid bin goes straight to the scan-ID screen. Text that cannot be scanned goes to
        /// the ugly-bin screen, and an oversize name to the big-bin screen. Otherwise a new station
        /// is created in the crib with no item assigned. Empty input sets no new action.
        /// </summary>
        private static bool TransferEnterNewBinEarly(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string X1 = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.RelocateDestinationCrib);
                mgr.SetDisplay(X1);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                else if (!String.IsNullOrEmpty(mgr.RX))
                {
                    string CribBinToCandidate = STATION.GetCribBin(mgr.Hot.RelocateDestinationCrib, mgr.RX);
                    CribBinToCandidate = CribBinToCandidate.ToUpperInvariant();

                    /* cribbin? */
                    if (mgr.GenericIsValidCribBin(CribBinToCandidate))
                    {
                        /* they scanned a valid cribbin  */
                        mgr.Hot.RelocateDestinationCribBin = CribBinToCandidate;
                        mgr.Hot.RelocateDestinationCrib = 0;
                        mgr.SetCurrentAction(RF_TRANSFERSCANID);
                    }
                    else
                    {
                        if (!mgr.GeneralContainsLegalScanCharacters(CribBinToCandidate))    /* else just junk */
                        {
                            mgr.SetCurrentAction(RF_TRANSFERUGLYBIN);
                        }
                        else
                        {
                            // If a station with this name already exists, fSuccess stays false and
                            // the flow goes to RF_TRANSFERNOPRIMARY.
                            if (mgr.GeneralCribBinSizeOK(CribBinToCandidate))
                            {
                                bool fSuccess = false;
                                STATION station = WORMapperBusinessBase<STATION>.Get(CribBinToCandidate);
                                if (station == null)
                                {
                                    int SpaceID = mgr.GenericSpaceLocator(CribBinToCandidate);

                                    station = WORMapperBusinessBase<STATION>.Create();
                                    station.CribBin = CribBinToCandidate;
                                    station.Crib = (short)STATION.CribOf(CribBinToCandidate);
                                    station.Bin = STATION.BinOf(CribBinToCandidate);
                                    if (SpaceID != 0)
                                        station.CribSpaceId = SpaceID;
                                    // New bins are marked system generated, with ordering stopped
                                    // and count type 1. They are tied to a space only when
                                    // GenericSpaceLocator finds one.
                                    station.Comments = "System Generated";
                                    station.StopOrdering = true;
                                    station.CountType = 1;

                                    Crib crib = Crib.GetCachedCrib(station.Crib);
                                    if (crib != null)
                                    {
                                        fSuccess = false;
                                        string ErrorMessages;

                                        // The station is saved only when InitPrimarySecondaryBin
                                        // succeeds, so a failure persists nothing. A crib missing
                                        // from the cache also leaves fSuccess false. ErrorMessages
                                        // is not shown to the operator.
                                        fSuccess = STATION.InitPrimarySecondaryBin ( crib, station, out ErrorMessages);
                                        if (fSuccess)
                                        {
                                            station.Save();
                                        }
                                    }
                                }

                                if (fSuccess)
                                {
                                    mgr.Hot.fCribBinNewlyCreated = true;
                                    mgr.Hot.RelocateDestinationCribBin = CribBinToCandidate;
                                    mgr.Hot.RelocateDestinationCrib = 0;
                                    mgr.SetCurrentAction(RF_TRANSFERSCANID);
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_TRANSFERNOPRIMARY);
                                }
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_TRANSFERBIGBIN);
                            }
                        }
                    }
                }          
            }
            return true;
        }


        /// <summary>
        /// Like early entry, but the bin name is built from the transfer's own destination crib,
        /// TransferCribTo. Each success path saves CribBinTo on the transfer, sets the bin as the
        /// relocate destination, and replays the ID scan. Empty input sets no new action.
        /// </summary>
        private static bool TransferEnterNewBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string X1 = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.RelocateDestinationCrib);
                mgr.SetDisplay(X1);
            }

            else
            {
                STATION station = null;
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                else if (!String.IsNullOrEmpty(mgr.RX))
                {
                    string CribBinToCandidate = STATION.GetCribBin(mgr.Hot.TransferCribTo, mgr.RX);
                    CribBinToCandidate = CribBinToCandidate.ToUpperInvariant();

                    /* cribbin? */
                    station = WORMapperBusinessBase<STATION>.Get(CribBinToCandidate);
                    if (station != null)
                    {
                        /* they scanned a valid cribbin */
                        if (string.IsNullOrEmpty(station.Item))
                        {
                            bool fSuccess = false;
                            station.Item = mgr.Hot.TransferItemNumber;

                            Crib crib = Crib.GetCachedCrib(station.Crib);
                            if (crib != null)
                            {
                                fSuccess = false;
                                string ErrorMessages;

                                fSuccess = STATION.InitPrimarySecondaryBin ( crib, station, out ErrorMessages);
                                if (fSuccess)
                                {
                                    station.Save();
                                }
                            }

                            if (fSuccess)
                            {
                                Transfers transfer = WORMapperBusinessBase<Transfers>.Get(mgr.Hot.TransferID);
                                if (transfer != null)
                                {
                                    transfer.CribBinTo = CribBinToCandidate;
                                    transfer = transfer.Save();
                                }

                                mgr.Hot.RelocateDestinationCribBin = CribBinToCandidate;
                                mgr.Hot.RelocateDestinationCrib = 0;
                                mgr.RX = string.Format("/$T{0}",mgr.Hot.TransferID);
                                TransferScanID(mgr, false);
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_TRANSFERNOPRIMARY1);
                            }
                        }
                        else if (station.Item.Equals(mgr.Hot.TransferItemNumber, StringComparison.OrdinalIgnoreCase) == false)   /* ok from rollout, this is a 3.5 behavior */
                        {
                            mgr.SetCurrentAction(RF_TRANSFERBADMATCH);
                        }
                        else
                        {
                            Transfers transfer = WORMapperBusinessBase<Transfers>.Get(mgr.Hot.TransferID);
                            if (transfer != null)
                            {
                                transfer.CribBinTo = CribBinToCandidate;
                                transfer = transfer.Save();
                            }

                            mgr.Hot.RelocateDestinationCribBin = CribBinToCandidate;
                            mgr.Hot.RelocateDestinationCrib = 0;

                            /* don't rescan, just do what scan wd do*/
                            mgr.RX = string.Format("/$T{0}",mgr.Hot.TransferID);
                            TransferScanID(mgr, false);
                        }
                    }
                    else
                    {
                        if (!mgr.GeneralContainsLegalScanCharacters(CribBinToCandidate))    /* else just junk */
                        {
                            mgr.SetCurrentAction(RF_TRANSFERUGLYBIN1);
                        }
                        else
                        {
                            if (mgr.GeneralCribBinSizeOK(CribBinToCandidate))
                            {
                                bool fSuccess = false;

                                station = WORMapperBusinessBase<STATION>.Get(CribBinToCandidate);
                                if (station == null)
                                {
                                    int SpaceID = mgr.GenericSpaceLocator(CribBinToCandidate);

                                    station = WORMapperBusinessBase<STATION>.Create();
                                    station.CribBin = CribBinToCandidate;
                                    station.Crib = (short)STATION.CribOf(CribBinToCandidate);
                                    station.Bin = STATION.BinOf(CribBinToCandidate);
                                    // Unlike early entry, the new station is created already
                                    // assigned to the transfer item.
                                    station.Item = mgr.Hot.TransferItemNumber;
                                    if (SpaceID != 0)
                                        station.CribSpaceId = SpaceID;
                                    station.Comments = "System Generated";
                                    station.StopOrdering = true;
                                    station.CountType = 1;

                                    Crib crib = Crib.GetCachedCrib(station.Crib);
                                    if (crib != null)
                                    {
                                        fSuccess = false;
                                        string ErrorMessages;

                                        fSuccess = STATION.InitPrimarySecondaryBin ( crib, station, out ErrorMessages);
                                        if (fSuccess)
                                        {
                                            station.Save();
                                        }
                                    }
                                }
                                if (fSuccess)
                                {
                                    Transfers transfer = WORMapperBusinessBase<Transfers>.Get(mgr.Hot.TransferID);
                                    if (transfer != null)
                                    {
                                        transfer.CribBinTo = CribBinToCandidate;
                                        transfer = transfer.Save();
                                    }


                                    mgr.Hot.RelocateDestinationCribBin = CribBinToCandidate;
                                    mgr.Hot.RelocateDestinationCrib = 0;
                                    mgr.RX = string.Format("/$T{0}",mgr.Hot.TransferID);
                                    TransferScanID(mgr, false);
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_TRANSFERNOPRIMARY1);
                                }

                            }
                            else
                                mgr.SetCurrentAction(RF_TRANSFERBIGBIN1);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// "*4" declines and returns to destination entry. "*1" goes to new-bin entry. "*2" looks
        /// for existing bins in the destination crib: with exactly one target it offers that bin
        /// for confirmation, or the no-bin screen if none is found; otherwise it opens a scroll of
        /// that crib's bins. Any other input shows this screen again.
        /// </summary>
        private static bool TransferIfNewCribBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*4")) /* no */
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                else if (mgr.RX.StartsWith("*1"))    /* yes */
                {
                    mgr.SetCurrentAction(RF_TRANSFERENTERNEWBIN);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    if (mgr.Hot.TransferCribBinToTargets == 1)  /* ok to just obey */
                    {
                        mgr.Hot.TransferCribBinToCandidate = mgr.TransferGetOneCribBinCandidate(mgr.Hot.TransferItemNumber, mgr.Hot.TransferCribTo);
                        if (String.IsNullOrEmpty(mgr.Hot.TransferCribBinToCandidate))
                        {
                            /* No cribbins exist */
                            mgr.SetCurrentAction(RF_TRANSFERNOBIN);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_TRANSFERCONFIRMNEWBIN);
                        }
                    }
                    else
                    {
                        mgr.ScrollCribBinsInitSpecificCrib(mgr.Hot.TransferItemNumber, mgr.Hot.TransferCribTo);   /* setup scrolling by cribbin */
                        mgr.SetCurrentAction(RF_TRANSFERSCROLL);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_TRANSFERIFNEWBIN);
                }
            }
            return true;
        }

        /// <summary>
        /// Confirms RelocateDestinationCribBin as the new destination. "*4" removes it if it was
        /// newly created and returns to destination entry. "*1" saves it as the transfer's
        /// CribBinTo, clears the crib and replays the ID scan. Any other input shows the screen
        /// again.
        /// </summary>
        private static bool TransferChangeBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string X1 = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.RelocateDestinationCribBin);
                mgr.SetDisplay(X1);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.GeneralRemoveNewlyCreatedButUselessCribBin(mgr.Hot.RelocateDestinationCribBin);
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                else if (mgr.RX.StartsWith("*1"))
                {
                    Transfers transfer = WORMapperBusinessBase<Transfers>.Get(mgr.Hot.TransferID);
                    if (transfer != null)
                    {
                        transfer.CribBinTo = mgr.Hot.RelocateDestinationCribBin;
                        transfer = transfer.Save();
                    }

                    mgr.Hot.RelocateDestinationCribBin = mgr.Hot.RelocateDestinationCribBin;
                    mgr.Hot.RelocateDestinationCrib = 0;

                    mgr.RX = string.Format("/$T{0}",mgr.Hot.TransferID);
                    TransferScanID(mgr, false);
                }
                else
                {
                    mgr.SetCurrentAction(RF_TRANSFERCHANGEBIN);
                }
            }
            return true;
        }
    }
}
