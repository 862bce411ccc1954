/*
 * Runs the RF locate screens, which move stock or a serial from a source crib/bin to a destination
 * crib/bin, plus a quick variant that moves single serials. Each static (RFMgr, bool) handler is
 * called with fOut true to build its screen through SetDisplay. With fOut false it reads the
 * scanned or keyed reply in mgr.RX and picks the next screen with SetCurrentAction. Each of these
 * handlers returns true. State passes between screens in mgr.Hot: LocateSource fills the item,
 * source crib/bin and lot, LocateQuantity sets ItemQuantity, and LocateDestination chooses the
 * destination. LocateConfirm then builds a TransferRequest, runs it through
 * TransferManager.CompleteOneTransfer and applies any pending storage-space or full-mark change to
 * the source. Replies beginning "*4" cancel, and a new source scanned mid-flow is handed back to
 * LocateSource.
 */
using System;

using Csla.WORMapper.Util;

using ValviVik;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {

        /// <summary>
        /// Confirm screen. On display it formats the action prompt with quantity, source crib/bin
        /// and destination crib/bin as arguments 0, 1 and 2. On input, "*1" or a bare ENTER runs
        /// the transfer, and the result leads to RF_LOCATECOMPLETE or RF_LOCATEFAILED. When
        /// fTransferInitiate is set, the first branch also flags the request fRFTransfer and writes
        /// an in-process Transfers row. Otherwise the second branch runs the same request without
        /// them.
        /// </summary>
        private static bool LocateConfirm(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The prompt may reference only placeholders 0 to 2; String.Format throws a
                // FormatException for any higher index.
                string szDisplay = String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.ItemQuantity, mgr.Hot.CribBin, mgr.Hot.RelocateDestinationCribBin);
                mgr.SetDisplay(szDisplay);
                return true;
            }
            // Cancel drops the destination just chosen, clears the prefix filter and returns to
            // the source screen. The item itself is cleared when LocateSource redraws, since its
            // display step calls NotItem.
            if (mgr.RX.StartsWith("*4"))		// CANCEL?
            {
                // The destination is handed over while Hot still names it, before the action
                // changes.
                mgr.GeneralRemoveNewlyCreatedButUselessCribBin(mgr.Hot.RelocateDestinationCribBin);
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_LOCATESOURCE);
                return true;
            }
            // fOkay is true only for "*1" or an empty reply; any other non-cancel reply falls
            // through to the final else branch at the end.
            bool fOkay = false;
            if (mgr.RX.StartsWith("*1"))		// OK?
                fOkay = true;
            if (String.IsNullOrEmpty(mgr.RX))			// just ENTER?
                fOkay = true;

            // Only with fTransferInitiate is the transfer logged. Without it, an OK reply skips
            // this block and reaches the matching block at the later "*1" test.
            if (fOkay && mgr.fTransferInitiate)
            {
                bool transferSuccessful = false;
                ValviVik.CribMaster.BOL.Managers.TransferRequest req2 = ValviVik.CribMaster.BOL.Managers.TransferRequest.Create();

                // Flags is combined with |= so that the fSerialReturnAndAssign bit added below can
                // sit beside fRFTransfer.
                req2.Flags |= ValviVik.CribMaster.BOL.Managers.TransferFlags.fRFTransfer;
                req2.LotNo = mgr.Hot.LotNumberAuto;


                req2.ItemNumber = mgr.Hot.ItemID;
                req2.DateOrdered = DateTimeHelper.Now;
                // ItemType is narrowed to Int16 before it is converted to the ItemTypes enum.
                req2.ItemType = (ValviVik.CribMaster.Data.ItemTypes)(Int16)mgr.Hot.ItemType;
                req2.Serialized = mgr.Hot.Serialized;
                req2.TransferType = ValviVik.CribMaster.Data.Transfers.TransferTypes.Standard;

                req2.SerialId = mgr.Hot.SerialId;
                req2.Quantity = mgr.Hot.ItemQuantity;
                req2.TsfQuantity = mgr.Hot.ItemQuantity;
                // A serial caps Quantity at 1 while TsfQuantity keeps the entered count. For
                // example, ItemQuantity 5 with SerialId "A1" gives Quantity 1 and TsfQuantity 5,
                // while an empty SerialId leaves both at 5.
                if (!(String.IsNullOrEmpty(mgr.Hot.SerialId)))
                {
                    req2.Quantity = 1;
                }

                req2.CribBinFrom = mgr.Hot.CribBin;
                req2.CribBinTo = mgr.Hot.RelocateDestinationCribBin;
                // SerialReturnAndAssignOK sets the return-and-assign flag and makes the
                // destination's crib the new home crib. SerialReturnAndAssignNoThanks sets the
                // flag with no NewHomeCrib, and with neither set the flag stays off.
                if (mgr.Hot.SerialReturnAndAssignOK)
                {
                    req2.Flags |= ValviVik.CribMaster.BOL.Managers.TransferFlags.fSerialReturnAndAssign;
                    req2.NewHomeCrib = STATION.CribOf(mgr.Hot.RelocateDestinationCribBin);
                }
                else if (mgr.Hot.SerialReturnAndAssignNoThanks)
                {
                    req2.Flags |= ValviVik.CribMaster.BOL.Managers.TransferFlags.fSerialReturnAndAssign;
                }

                // Log the transfer.
                ValviVik.CribMaster.Data.Transfers log = ValviVik.CribMaster.Data.Transfers.Create();
                // The row is saved with status InProcess before the transfer runs, so it exists
                // even when CompleteOneTransfer then reports failure.
                log.TransferStatus = (Byte)ValviVik.CribMaster.Data.Transfers.TransferStatuses.InProcess;
                log.LotNo = mgr.Hot.LotNumberAuto;
                log.ItemNumber = mgr.Hot.ItemID;
                log.DateOrdered = DateTimeHelper.Now;
                // Now is read again here, so DateOrdered and TimeOrdered come from separate reads
                // of the clock.
                log.TimeOrdered = DateTimeHelper.Now.ToLongTimeString();
                log.TransferType = (Int32)ValviVik.CribMaster.Data.Transfers.TransferTypes.Standard;

                log.SerialId = mgr.Hot.SerialId;
                log.Quantity = mgr.Hot.ItemQuantity;
                if (!(String.IsNullOrEmpty(mgr.Hot.SerialId)))
                {
                    log.Quantity = 1;
                }
                // Both crib numbers are derived from the crib/bin strings through STATION.CribOf
                // and narrowed to Int16 for the log fields.
                log.CribFrom = (Int16)STATION.CribOf(mgr.Hot.CribBin);
                log.CribBinFrom = mgr.Hot.CribBin;
                log.CribTo = (Int16)STATION.CribOf(mgr.Hot.RelocateDestinationCribBin);
                log.CribBinTo = mgr.Hot.RelocateDestinationCribBin;
                log.OrderingEmployee = mgr.Hot.LoginID;
                // Save returns the persisted object, and that result replaces log.
                log = log.Save();

                // Do the transfer.
                req2 = ValviVik.CribMaster.BOL.Managers.TransferManager.CompleteOneTransfer(req2).TransferList[0];

                // Note whether the transfer succeeded.
                if (req2.IsFlagSet(ValviVik.CribMaster.BOL.Managers.TransferFlags.fTransferSuccess))
                    transferSuccessful = true;
                else
                {
                    // The first request in CompleteOneTransfer's TransferList has replaced req2,
                    // and success is read from its fTransferSuccess flag. On failure, broken rules
                    // are turned into text in TransferError; if the request is still valid,
                    // TransferError keeps whatever it held before.
                    if (!req2.IsValid)
                    {
                        mgr.Hot.TransferError = "" + req2.BrokenRulesCollection;
                    }
                }
                // After a successful move, the source crib/bin gets the follow-up changes Hot
                // carries: RelocateNewSourceSpace, where zero means none, and
                // RelocateMarkSourceFull.
                if (transferSuccessful)
                {
                    // TRANSFER

                    // Add to the list the trans that we just did.
                    mgr.AddToTheList("TRANSFER", mgr.Hot.CribBin, mgr.Hot.ItemID, mgr.Hot.SerialId, mgr.Hot.ItemName, mgr.Hot.ItemQuantity);

                    // Also set storage space and mark bin full if that's what was desired

                    if (mgr.Hot.RelocateNewSourceSpace != 0 && mgr.Hot.RelocateMarkSourceFull)
                    {
                        // Both need to happen at once:
                        bool fOK = mgr.GenericSetStorageSpaceAndMarkFull(mgr.Hot.CribBin, mgr.Hot.RelocateNewSourceSpace);
                        // When both changes are pending, they go through one
                        // GenericSetStorageSpaceAndMarkFull call. For example, space 3 with
                        // mark-full true gives one call, and on success Hot records space 3 and
                        // clears both pending values. On failure both stay pending.
                        if (fOK)
                        {
                            mgr.Hot.CribBinStorageSpace = mgr.Hot.RelocateNewSourceSpace;
                            mgr.Hot.RelocateMarkSourceFull = false;
                            mgr.Hot.RelocateNewSourceSpace = 0;
                        }
                    }
                    else
                    {
                        // Otherwise each pending change is applied by its own call, and each is
                        // cleared in Hot only when its own call reports success.
                        if (mgr.Hot.RelocateNewSourceSpace != 0)
                        {
                            bool fOK = mgr.GenericSetStorageSpace(mgr.Hot.CribBin, mgr.Hot.RelocateNewSourceSpace);
                            if (fOK)
                            {
                                mgr.Hot.CribBinStorageSpace = mgr.Hot.RelocateNewSourceSpace;
                                mgr.Hot.RelocateNewSourceSpace = 0;
                            }
                        }
                        if (mgr.Hot.RelocateMarkSourceFull)
                        {
                            if (mgr.GenericSetCribBinFull(mgr.Hot.CribBin))
                                mgr.Hot.RelocateMarkSourceFull = false;
                        }
                    }
                    // The next screen depends on the transfer result alone; the storage-space and
                    // full-mark outcomes do not change it.
                    mgr.SetCurrentAction(RF_LOCATECOMPLETE);
                }
                else
                {
                    mgr.SetCurrentAction(RF_LOCATEFAILED);
                }
                // Returning here keeps the non-logging branch below from running a second transfer
                // for the same reply.
                return true;
            }

            // Reached on OK or ENTER only when fTransferInitiate is false, because the branch
            // above returns for every OK when it is set. This request has no fRFTransfer flag and
            // no Transfers row is written; otherwise it is built and checked the same way.
            if (mgr.RX.StartsWith("*1") || String.IsNullOrEmpty(mgr.RX))		// OK?
            {
                bool fSuccess = false;

                ValviVik.CribMaster.BOL.Managers.TransferRequest req2 = ValviVik.CribMaster.BOL.Managers.TransferRequest.Create();

                req2.LotNo = mgr.Hot.LotNumberAuto;
                req2.ItemNumber = mgr.Hot.ItemID;
                req2.DateOrdered = DateTimeHelper.Now;
                req2.ItemType = (ValviVik.CribMaster.Data.ItemTypes)(Int16)mgr.Hot.ItemType;
                req2.Serialized = mgr.Hot.Serialized;
                req2.TransferType = ValviVik.CribMaster.Data.Transfers.TransferTypes.Standard;

                req2.SerialId = mgr.Hot.SerialId;
                req2.Quantity = mgr.Hot.ItemQuantity;
                req2.TsfQuantity = mgr.Hot.ItemQuantity;
                // Same rule as above: a serial caps Quantity at 1 while TsfQuantity keeps
                // ItemQuantity.
                if (!(String.IsNullOrEmpty(mgr.Hot.SerialId)))
                {
                    req2.Quantity = 1;
                }

                req2.CribBinFrom = mgr.Hot.CribBin;
                req2.CribBinTo = mgr.Hot.RelocateDestinationCribBin;
                // Home-crib assignment follows the same two Hot flags as the logging branch.
                if (mgr.Hot.SerialReturnAndAssignOK)
                {
                    req2.Flags |= ValviVik.CribMaster.BOL.Managers.TransferFlags.fSerialReturnAndAssign;
                    req2.NewHomeCrib = STATION.CribOf(mgr.Hot.RelocateDestinationCribBin);
                }
                else if (mgr.Hot.SerialReturnAndAssignNoThanks)
                {
                    req2.Flags |= ValviVik.CribMaster.BOL.Managers.TransferFlags.fSerialReturnAndAssign;
                }

                // Do the transfer.
                req2 = ValviVik.CribMaster.BOL.Managers.TransferManager.CompleteOneTransfer(req2).TransferList[0];

                // Note whether the transfer succeeded.
                if (req2.IsFlagSet(ValviVik.CribMaster.BOL.Managers.TransferFlags.fTransferSuccess))
                    fSuccess = true;
                else
                {
                    // Failure text is captured only when the returned request has broken rules.
                    if (!req2.IsValid)
                    {
                        mgr.Hot.TransferError = "" + req2.BrokenRulesCollection;
                    }
                }
                if (fSuccess)
                {
                    // TRANSFER

                    // Add to the list the trans that we just did.
                    mgr.AddToTheList("TRANSFER", mgr.Hot.CribBin, mgr.Hot.ItemID, mgr.Hot.SerialId, mgr.Hot.ItemName, mgr.Hot.ItemQuantity);

                    // Also set storage space and mark bin full if that's what was desired

                    if (mgr.Hot.RelocateNewSourceSpace != 0 && mgr.Hot.RelocateMarkSourceFull)
                    {
                        // Both need to happen at once:
                        bool fOK = mgr.GenericSetStorageSpaceAndMarkFull(mgr.Hot.CribBin, mgr.Hot.RelocateNewSourceSpace);
                        // Same follow-up as the logging branch: one combined update when both
                        // changes are pending, and separate updates otherwise.
                        if (fOK)
                        {
                            mgr.Hot.CribBinStorageSpace = mgr.Hot.RelocateNewSourceSpace;
                            mgr.Hot.RelocateMarkSourceFull = false;
                            mgr.Hot.RelocateNewSourceSpace = 0;
                        }
                    }
                    else
                    {
                        if (mgr.Hot.RelocateNewSourceSpace != 0)
                        {
                            bool fOK = mgr.GenericSetStorageSpace(mgr.Hot.CribBin, mgr.Hot.RelocateNewSourceSpace);
                            if (fOK)
                            {
                                mgr.Hot.CribBinStorageSpace = mgr.Hot.RelocateNewSourceSpace;
                                mgr.Hot.RelocateNewSourceSpace = 0;
                            }
                        }
                        if (mgr.Hot.RelocateMarkSourceFull)
                        {
                            if (mgr.GenericSetCribBinFull(mgr.Hot.CribBin))
                                mgr.Hot.RelocateMarkSourceFull = false;
                        }
                    }
                    mgr.SetCurrentAction(RF_LOCATECOMPLETE);
                }
                else
                {
                    mgr.SetCurrentAction(RF_LOCATEFAILED);
                }
            }
            else
            {
                // So it's not clear out for you, but are you relocating the remaining
                // components of a Serial Number Scan? In this case, no crib/bin at all
                // is specified on the screen, so you may require the query about where,
                // exactly, you want to locate it now.

                if (mgr.LocateRequiresHomeCribQuestion())
                {
                    // Any reply other than cancel, "*1" or ENTER lands here. If
                    // LocateRequiresHomeCribQuestion holds, the home-crib question is asked;
                    // otherwise the confirm screen is shown again.
                    mgr.SetCurrentAction(RF_LOCATEASKHOMECRIB);
                    return true;
                }
                mgr.SetCurrentAction(RF_LOCATECONFIRM);
            }

            return true;
        }

        /// <summary>
        /// Destination screen. The reply may be a crib/bin, a crib/bin prefix, a serial, an item ID
        /// or a crib ID, and each kind is routed to a follow-up screen. "*1" asks for a new bin,
        /// and a serial is passed with RX unchanged to LocateSource as a new source. A scan not
        /// starting with '/' is first rewritten by GenericItemIDDetective before the Like tests.
        /// </summary>
        private static bool LocateDestination(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string szDisplay;
                RFAction pA = mgr.FindAction(mgr.CurrentAction);
                szDisplay = pA.pPrompt;

                // An action with no prompt gets a built-in text. F1=NEW BIN appears only when a
                // master crib is set and "Add Crib/Bin" is permitted there, and the two texts also
                // begin with different markers.
                if (String.IsNullOrEmpty(szDisplay))
                {
                    // F1=NEW BIN is offered only where adding crib/bins is permitted.
                    if (mgr.Hot.MasterCrib != 0 && mgr.SomethingPermittedWithCribBin("Crib/Bin", "Add Crib/Bin", mgr.Hot.MasterCrib))
                        szDisplay =
                                  "14!SCAN DESTINATION BIN\r\n" +
                                  "F1=NEW BIN\r\n" +
                                  "F4=Cancel";
                    else
                        szDisplay =
                                  "4!SCAN DESTINATION BIN\r\n" +
                                  "F4=Cancel";
                }
                mgr.SetDisplay(szDisplay);
                return true;
            }
            // Cancel clears the item and the prefix filter and returns to the source screen.
            if (mgr.RX.StartsWith("*4"))		// CANCEL?
            {
                mgr.NotItem();
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_LOCATESOURCE);
                return true;
            }
            // Can I get you some new bins?
            if (mgr.RX.StartsWith("*1"))
            {
                // The new-bin screen starts with the master crib as RelocateDestinationCrib.
                mgr.Hot.RelocateDestinationCrib = mgr.Hot.MasterCrib;
                mgr.SetCurrentAction(RF_LOCATEENTERNEWBIN);
                return true;
            }
            // An empty reply shows this screen again.
            if (String.IsNullOrEmpty(mgr.RX))
            {
                mgr.SetCurrentAction(RF_LOCATEDESTINATION);
                return true;
            }
            // RX[0] can be read here because empty replies have already returned.
            if (mgr.RX[0] != '/')
            {
                mgr.RX = mgr.GenericItemIDDetective(mgr.RX);
            }
            // A prefix scan loses its first three characters and is resolved to a concrete
            // crib/bin, with the source crib/bin excluded. The result may instead be the
            // NOPERMISSION or CANNOTCREATECRIBBIN sentinel tested next.
            if (mgr.LikeCribBinPrefixID(mgr.RX))
            {
                string szPrefix = mgr.RX.Substring(3);

                mgr.RX = mgr.LocatePrefixToCribBinExcludeOneCribBin(szPrefix, mgr.Hot.CribBin, mgr.Hot.ItemID);
            }
            // Sentinel comparisons ignore case. CANNOTCREATECRIBBIN also presets the master crib
            // as the destination crib before RF_LOCATENOPRIMARY.
            if (mgr.RX.Equals(mgr.NOPERMISSION, StringComparison.OrdinalIgnoreCase))
            {
                mgr.SetCurrentAction(RF_LOCATECANNOTCREATE);
            }
            else if (mgr.RX.Equals(mgr.CANNOTCREATECRIBBIN, StringComparison.OrdinalIgnoreCase))
            {
                mgr.Hot.RelocateDestinationCrib = mgr.Hot.MasterCrib;
                mgr.SetCurrentAction(RF_LOCATENOPRIMARY);
            }
            // Just trying to decide here:
            else if (mgr.LikeCribBinID(mgr.RX))
            {
                int status;
                // The first two characters are dropped to leave the crib/bin text for validation.
                string szCribBinToTest = mgr.RX.Substring(2);
                                
                status = mgr.LocateValidateDestinationCribBin(szCribBinToTest);
                // The status code picks the screen: 0 goes to bad, 1 to nowhere, 2 to fishy, 4 to
                // denied and 5 to unassigned, while 3 proceeds. Any other value only trips a debug
                // assertion and leaves the current action unchanged.
                if (status == 0) mgr.SetCurrentAction(RF_LOCATEBADDESTINATION);
                else if (status == 1) mgr.SetCurrentAction(RF_LOCATENOWHERE);
                else if (status == 2) mgr.SetCurrentAction(RF_LOCATEFISHYDESTINATION);
                else if (status == 3)
                {
                    // Some things here immediately answer the question of where the
                    // serials numbers (usually just the first one, the only that scanned
                    // as a real bar code) really belong.

                    if (mgr.LocateRequiresHomeCribQuestion())
                    {
                        // As on the confirm screen, a needed home-crib question comes before
                        // confirmation.
                        mgr.SetCurrentAction(RF_LOCATEASKHOMECRIB);
                        return true;
                    }
                    mgr.SetCurrentAction(RF_LOCATECONFIRM);
                }
                else if (status == 4) mgr.SetCurrentAction(RF_LOCATEDESTDENIED);
                else if (status == 5) mgr.SetCurrentAction(RF_LOCATEDESTUNASSIGNED);
                else System.Diagnostics.Debug.Assert(false);
            }
            else if (mgr.LikeSerialID(mgr.RX))
            {
                // Insert the current Serial ID into the query about source
                // and you're off.
                LocateSource(mgr, false);
            }
            else if (mgr.LikeItemID(mgr.RX))
            {
                // Here's the tricky part. Let's get *some* Item ID.
                string szItemID = mgr.RX.Substring(2);

                // Must be the same item as the source.
                if (!(szItemID.Equals(mgr.Hot.ItemID, StringComparison.OrdinalIgnoreCase)))
                {
                    // Scanning an item at the destination only works for the source item, compared
                    // ignoring case. Any other item is treated as a fishy destination.
                    mgr.SetCurrentAction(RF_LOCATEFISHYDESTINATION);
                    return true;
                }

                // Both are filled by the lookup below, and only the count decides the next screen.
                string szCribBin;
                int nCribBinsFound;

                // We need *some* crib to limit scanning, so:
                // (Usually it's a home crib for an item, but you can
                //  overridden it to whatever you want, by the way.)
                int limitToCrib = 0;
                // The crib limit prefers a destination crib already chosen, then the master crib,
                // which is also stored as the destination crib. With neither set, it stays 0.
                if (mgr.Hot.RelocateDestinationCrib != 0)
                    limitToCrib = mgr.Hot.RelocateDestinationCrib;
                else if (mgr.Hot.MasterCrib != 0)
                {
                    limitToCrib = mgr.Hot.MasterCrib;
                    mgr.Hot.RelocateDestinationCrib = mgr.Hot.MasterCrib;
                }
                
                // The source crib/bin is left out of the search, and the number of matches comes
                // back through nCribBinsFound.
                szCribBin = mgr.AlthoughItemScannedPretendCribBinScannedExcludeOneCribBin(szItemID, mgr.Hot.CribBin,
                    out nCribBinsFound, limitToCrib);

                // What if you produced more than one crib/bin? We push that onto
                // a queue and deal with it intelligently. From this query you
                // do *not* want to go on to CribBinStatus queries.
                if (nCribBinsFound > 0)
                {
                    // Any positive count, even 1, goes to the scroll screen. Without a prefix
                    // filter, the list is limited to limitToCrib; with one, it is built from the
                    // prefix and limitToCrib is not passed.
                    if (String.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
                    {
                        mgr.ScrollCribBinsInitExcludeOneCribBin(szItemID, mgr.Hot.CribBin, limitToCrib);
                    }
                    else
                    {
                        mgr.ScrollCribBinsInitExcludeOneCribBinLikePrefix(szItemID, mgr.Hot.CribBin,
                            mgr.Hot.CribBinPrefix);
                    }

                    mgr.SetCurrentAction(RF_LOCATEDESTSCROLL);
                    return true;
                }

                // None found:
                mgr.SetCurrentAction(RF_LOCATEIFNEW);
            }
            // Not a prefix.
            else if (mgr.LikeCribID(mgr.RX))
            {
                // Unlike shift transaction, certain crib prefixes don't work,
                // because we then look for and require an item crib/bin combination..
                if (mgr.SomethingPermittedWithCribBin("Transfers", "Complete Transfers", mgr.atol(mgr.RX.Substring(3))))
                {
                    // The crib number is parsed from the text after the first three characters,
                    // the same text the permission test above used.
                    mgr.Hot.RelocateDestinationCrib = mgr.atol(mgr.RX.Substring(3));
                    // An invalid crib goes to RF_LOCATEBADCRIB, with RelocateDestinationCrib
                    // already set to it.
                    if (mgr.GenericIsValidCrib(mgr.Hot.RelocateDestinationCrib))
                    {
                        int count;
                        // Counts the item's crib/bins in that crib, leaving out the source
                        // crib/bin. A count of 0 leads to the new-bin offer and a positive count
                        // to the new-or-existing choice; any other value returns with the action
                        // unchanged.
                        count = mgr.GenericCountCribBinsForACribItem(mgr.Hot.RelocateDestinationCrib, mgr.Hot.ItemID, mgr.Hot.CribBin);
                        if (count == 0)
                        {
                            mgr.SetCurrentAction(RF_LOCATEIFNEW);
                            return true;
                        }
                        else if (count > 0)
                        {
                            mgr.SetCurrentAction(RF_LOCATEIFNEWOREXISTING);
                            return true;
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_LOCATEBADCRIB);
                        return true;
                    }
                }
                else
                {
                    // Without "Complete Transfers" permission on that crib, the destination is
                    // denied.
                    mgr.SetCurrentAction(RF_LOCATEDESTDENIED);
                    return true;
                }
            }
            else mgr.SetCurrentAction(RF_LOCATEBADDESTINATION);

            return true;
        }

        /// <summary>
        /// Quantity screen, which also formats the prompts of the other actions routed to it.
        /// Replies are tested in order: "*2" jumps to the source storage-space screen and "*4"
        /// cancels. ENTER keeps a positive quantity already in Hot, and a new-source scan restarts
        /// LocateSource. Anything else is parsed as the quantity.
        /// </summary>
        private static bool LocateQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string szDisplay = string.Empty;
                RFAction pA = mgr.FindAction(mgr.CurrentAction);
                // The F2=SPACE text appears only for RF_LOCATEQUANTITY when storage-space
                // prompting is on and the source has a nonzero CribBinSpaceID; {0,-20} left-aligns
                // the name in a 20-character field. RF_LOCATEOUTOFRANGE prompts receive only the
                // name.
                if (mgr.CurrentAction == RF_LOCATEQUANTITY && mgr.fPromptForStorageSpace && mgr.Hot.CribBinSpaceID != 0)
                    szDisplay = String.Format("$#24!{0,-20}\r\nF2=SPACE F4=CANCEL\r\nQuantity Is {1}", mgr.Fit(mgr.Hot.ItemName, 20), mgr.Hot.ItemQuantity);
                else if (mgr.CurrentAction == RF_LOCATEQUANTITY)
                    szDisplay = String.Format(pA.pPrompt, mgr.Fit(mgr.Hot.ItemName, RF_CHECKBADID), mgr.Hot.ItemQuantity);
                else if (mgr.CurrentAction == RF_LOCATEOUTOFRANGE)
                    szDisplay = String.Format(pA.pPrompt, mgr.Fit(mgr.Hot.ItemName, 20));
                else
                    szDisplay = String.Format(pA.pPrompt, mgr.Fit(mgr.Hot.ItemName, 20), mgr.Hot.ItemQuantity);
                mgr.SetDisplay(szDisplay);
                return true;
            }
            // "*2" and "*4" are checked before ENTER and number parsing, so they never reach the
            // quantity checks.
            if (mgr.RX.StartsWith("*2"))
            {
                mgr.SetCurrentAction(RF_LOCATESPACESOURCE);
                return true;
            }
            if (mgr.RX.StartsWith("*4"))		// CANCEL?
            {
                mgr.NotItem();
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_LOCATESOURCE);
                return true;
            }
            // ENTER with a positive quantity in Hot clears the prefix filter and moves on to the
            // destination; with zero or less it shows the out-of-range screen.
            if (String.IsNullOrEmpty(mgr.RX) && mgr.Hot.ItemQuantity > 0)		// ENTER?
            {
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_LOCATEDESTINATION);
                return true;
            }
            if (String.IsNullOrEmpty(mgr.RX) && mgr.Hot.ItemQuantity <= 0)		// ENTER?
            {
                mgr.SetCurrentAction(RF_LOCATEOUTOFRANGE);
                return true;
            }
            // When LocateNewSource accepts the reply, the same RX is handled as on the source
            // screen.
            if (mgr.LocateNewSource(mgr.RX))			// for new item!
            {
                LocateSource(mgr, false);
                return true;
            }

            // Might be re-entry of the same crib/bin.
            if (mgr.RX.Length > 2 && mgr.RX[0] == '/' && mgr.RX[1] == 'Q')
            {
                // A "/Q" marker is stripped only when text follows it, so "/Q12" becomes "12" and
                // a bare "/Q" is left as it is.
                mgr.RX = mgr.RX.Substring(2);
            }
            // qValid starts true and any failing check clears it; ItemQuantity changes only when
            // the value passes.
            bool qValid = true;

            if (String.IsNullOrEmpty(mgr.RX))
                qValid = false;
            else if (mgr.RX.Length > 8)
                qValid = false;
            else
            {
                // More than eight characters is rejected before atol runs. atol's result must be
                // positive and not above ULONG_MAX, so a result of 12 sets ItemQuantity 12 and a
                // result of 0 is rejected, while "123456789" fails on length alone.
                int nQual = mgr.atol(mgr.RX);

                if (nQual > mgr.ULONG_MAX || nQual == 0 || nQual < 0)
                {
                    qValid = false;
                }
                else
                {
                    mgr.Hot.ItemQuantity = nQual;
                }
            }
            if (qValid)
            {
                // ItemQuantity has already taken the new value when this compares it with
                // GetCurrentQuantity for the source crib/bin. For example, 7 against a reported 5
                // goes to RF_LOCATEQUANTITYBIG, while 5 passes.
                if (mgr.GetCurrentQuantity(mgr.Hot.CribBin) < mgr.Hot.ItemQuantity)
                {
                    mgr.SetCurrentAction(RF_LOCATEQUANTITYBIG);
                    return true;
                }
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_LOCATEDESTINATION);
            }
            else
            {
                mgr.SetCurrentAction(RF_LOCATEOUTOFRANGE);
            }
            return true;		// whatever

        }

        /// <summary>
        /// Source screen and start of the locate flow; its display clears the current item first. A
        /// reply may be a crib/bin, a crib/bin prefix, a serial or an item ID. Each path validates
        /// the source and leads to the empty, serial, lot-number, quantity or scroll screen. Other
        /// handlers call it with fOut false to reprocess a reply as a new source.
        /// </summary>
        private static bool LocateSource(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.NotItem();
                mgr.SetDisplay();
                return true;
            }
            // Cancel clears the prefix filter and switches to action 6.
            if (mgr.RX.StartsWith("*4"))		// CANCEL?
            {
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(6);
                return true;
            }
            if (String.IsNullOrEmpty(mgr.RX))
            {
                mgr.SetCurrentAction(RF_LOCATESOURCE);
                return true;
            }

            // CribBin must lie in Fields 2 and 3.
            // We'll have to extract that first.
            if (mgr.RX[0] != '/')
            {
                mgr.RX = mgr.GenericItemIDDetective(mgr.RX);
            }
            if (mgr.LikeCribBinPrefixID(mgr.RX))
            {
                string szPrefix = mgr.RX.Substring(3);

                // The prefix loses its first three characters and is resolved through
                // LocateDetermineSourceFromSpace with the current ItemID. The result may be empty,
                // and the next check sends that back to this screen.
                mgr.RX = mgr.LocateDetermineSourceFromSpace(szPrefix, mgr.Hot.ItemID);
            }
            if (String.IsNullOrEmpty(mgr.RX))
            {
                mgr.SetCurrentAction(RF_LOCATESOURCE);
                return true;
            }
            if (mgr.LikeCribBinID(mgr.RX))		// Crib/bin
            {
                // A crib/bin scan clears the item before validation, so the checks below read Hot
                // as left by LocateValidateSourceCribBin.
                mgr.NotItem();
                string szCribBinToTest = mgr.RX.Substring(2);

                // After a successful validation, the checks run in order: zero quantity goes to
                // RF_LOCATESOURCEEMPTY and a serialized item to RF_LOCATESOURCESERIAL. A
                // still-missing lot goes to RF_LOCATELOTNUMBER, and anything else to
                // RF_LOCATEQUANTITY, so serialized items never reach the lot checks.
                if (mgr.LocateValidateSourceCribBin(szCribBinToTest))
                {
                    // Not Available
                    if (mgr.Hot.ItemQuantity == 0)
                    {
                        mgr.SetCurrentAction(RF_LOCATESOURCEEMPTY);
                        return true;
                    }

                    // Serial numbers:
                    if (mgr.Hot.Serialized)
                    {
                        mgr.SetCurrentAction(RF_LOCATESOURCESERIAL);
                        return true;
                    }

                    // With fAssumeLotNumber, a lot-tracked item with no lot number takes
                    // LotNumberAuto and LotNumber from the manager when GetSingletonLotNo returns
                    // nonzero. If it returns zero, the lot screen follows.
                    if (mgr.fAssumeLotNumber)
                    {
                        // Drill out the most recent (and only) Lot Number if one exists for a
                        // lot-tracked item.
                        if (mgr.Hot.ItemTrackLot && string.IsNullOrEmpty(mgr.Hot.LotNumber))
                        {
                            LotNumberManager man = ValviVik.CribMaster.Data.Util.TransactionableObject<LotNumberManager>.Create();
                            if (man.GetSingletonLotNo(mgr.Hot.ItemID) != 0)
                            {
                                mgr.Hot.LotNumberAuto = man.GetCurrentLotNo();
                                mgr.Hot.LotNumber = man.GetCurrentLotNumber();
                            }
                        }
                    }
                    // Lot numbers -- cannot proceed until you provide one.
                    if (mgr.Hot.ItemTrackLot && string.IsNullOrEmpty(mgr.Hot.LotNumber))
                    {
                        mgr.SetCurrentAction(RF_LOCATELOTNUMBER);
                        return true;
                    }
                    mgr.SetCurrentAction(RF_LOCATEQUANTITY);
                }
                else
                {
                    mgr.SetCurrentAction(RF_LOCATEBADSOURCE);
                }
                return true;
            }
            if (mgr.LikeSerialID(mgr.RX))		// Serial ID (copied from Query)
            {
                mgr.NotItem();
                string szSerial = mgr.RX.Substring(2);		// Tag off the Serial prefix.

                // Let's see what we know about that.
                int status;
                // Status 0 goes to RF_LOCATEBADSERIAL and 1 to RF_LOCATESERIALNOTIN, while 2
                // continues. Any other value returns to this screen.
                status = mgr.LocateValidateSourceSerialID(szSerial);
                if (status == 0)						// Serial Not Found or possibly not available
                {
                    mgr.SetCurrentAction(RF_LOCATEBADSERIAL);
                    return true;
                }
                if (status == 1)						// Serial found but location unknown
                {
                    mgr.SetCurrentAction(RF_LOCATESERIALNOTIN);
                    return true;
                }
                if (status == 2)						// In a Crib available to this station
                {
                    // A serial moves as one unit, so quantity is fixed at 1 and the quantity
                    // screen is skipped. Hot.CribBin must still pass source validation before the
                    // destination screen.
                    mgr.Hot.ItemQuantity = 1;
                    // Check that it's a Serial that allows transactions there.
                    if (mgr.LocateValidateSourceCribBin(mgr.Hot.CribBin))
                    {
                        mgr.SetCurrentAction(RF_LOCATEDESTINATION);
                        return true;
                    }
                    mgr.SetCurrentAction(RF_LOCATEBADSOURCE);
                    return true;
                }
                // whatever else has happened:
                mgr.SetCurrentAction(RF_LOCATESOURCE);
                return true;
            }
            // Maybe an Item ID	-- with the time now we also scroll in Spaces here.
            if (mgr.LikeItemID(mgr.RX))
            {
                // The item path clears Hot's item first; a serial-tracked item then goes straight
                // to the serial source screen.
                mgr.NotItem();
                string szItemID = mgr.RX.Substring(2);
                // Now see whether it's a serial-tracked item.
                if (mgr.GeneralIsItemSerialized(szItemID))
                {
                    mgr.SetCurrentAction(RF_LOCATESOURCESERIAL);
                    return true;
                }

                string szCribBin;
                int nCribBinsFound;
                // First try.
                if (String.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
                    szCribBin = mgr.AlthoughItemScannedPretendCribBinScanned(szItemID, out nCribBinsFound, mgr.Hot.MasterCrib);
                else
                    szCribBin = mgr.AlthoughItemScannedPretendCribBinScannedWithinSpace(szItemID, out nCribBinsFound, mgr.Hot.CribBinPrefix);
                // Exactly one match with a non-empty crib/bin is used directly as the source. The
                // search covers the master crib, or the prefix space when a prefix is set, and any
                // other count falls to Plan B.
                if (nCribBinsFound == 1 && !(String.IsNullOrEmpty(szCribBin)))
                {
                    // Hot.CribBin is set before validation, so it holds this crib/bin even when
                    // validation fails.
                    mgr.Hot.CribBin = szCribBin;
                    if (mgr.LocateValidateSourceCribBin(szCribBin))
                    {
                        // Not Available
                        if (mgr.Hot.ItemQuantity == 0)
                        {
                            mgr.SetCurrentAction(RF_LOCATESOURCEEMPTY);
                            return true;
                        }

                        // Serial numbers:
                        if (mgr.Hot.Serialized)
                        {
                            mgr.SetCurrentAction(RF_LOCATESOURCESERIAL);
                            return true;
                        }

                        // Same lot-number handling as on the crib/bin path.
                        if (mgr.fAssumeLotNumber)
                        {
                            // Drill out the most recent (and only) Lot Number if one exists for a
                            // lot-tracked item.
                            if (mgr.Hot.ItemTrackLot && string.IsNullOrEmpty(mgr.Hot.LotNumber))
                            {
                                LotNumberManager man = ValviVik.CribMaster.Data.Util.TransactionableObject<LotNumberManager>.Create();
                                if (man.GetSingletonLotNo(mgr.Hot.ItemID) != 0)
                                {
                                    mgr.Hot.LotNumberAuto = man.GetCurrentLotNo();
                                    mgr.Hot.LotNumber = man.GetCurrentLotNumber();
                                }
                            }
                        }
                        // Lot numbers -- cannot proceed until you provide one.
                        if (mgr.Hot.ItemTrackLot && string.IsNullOrEmpty(mgr.Hot.LotNumber))
                        {
                            mgr.SetCurrentAction(RF_LOCATELOTNUMBER);
                            return true;
                        }
                        mgr.SetCurrentAction(RF_LOCATEQUANTITY);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_LOCATEBADSOURCE);
                    }
                    return true;
                }
                // Plan B
                if (String.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
                    mgr.ScrollCribBinsInitSpecificCrib(szItemID, mgr.Hot.MasterCrib);
                else
                    mgr.ScrollCribBinsInitLikePrefix(szItemID, mgr.Hot.CribBinPrefix);

                // Plan B lists the item's crib/bins in the master crib, or in the prefix space
                // when one is set, for a pick on the scroll screen.
                mgr.SetCurrentAction(RF_LOCATESOURCESCROLL);
                return true;
            }
            // A reply that matches none of the scan kinds is a bad source.
            mgr.SetCurrentAction(RF_LOCATEBADSOURCE);
            return true;
        }

        /// <summary>
        /// Error screen of the quick flow; RX is not read. Any reply returns to the quick
        /// destination screen while no destination crib/bin is known, and otherwise to the
        /// more-serials screen.
        /// </summary>
        private static bool LocateQuikBad(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
                return true;
            }

            if (String.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
            {
                mgr.SetCurrentAction(RF_LOCATEQUIKDEST);
                return true;
            }

            mgr.SetCurrentAction(RF_LOCATEQUIKMORE);
            return true;
        }

        /// <summary>
        /// Quick relocate screen. It takes a destination crib/bin and then serials, each moved by
        /// its own transfer. Cancel clears the prefix filter and switches to action 6, and empty
        /// replies redisplay the screen.
        /// </summary>
        private static bool LocateQuikDest(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
                return true;
            }
            if (mgr.RX.StartsWith("*4"))		// CANCEL?
            {
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(6);
                return true;
            }

            // What did you scan in, and does it make any sense:
            if (String.IsNullOrEmpty(mgr.RX))
            {
                mgr.SetCurrentAction(RF_LOCATEQUIKDEST);
                return true;
            }
            if (mgr.LikeCribBinID(mgr.RX))
            {
                mgr.NotItem();
                string szCribBinToTest = mgr.RX.Substring(2);

                // A crib/bin that passes LocateQuickValidateDestinationCribBin moves on to the
                // more-serials screen; otherwise it goes to the quick error screen.
                if (mgr.LocateQuickValidateDestinationCribBin(szCribBinToTest))
                {
                    mgr.SetCurrentAction(RF_LOCATEQUIKMORE);
                }
                else
                {
                    mgr.SetCurrentAction(RF_LOCATEQUIKBAD);
                }
                return true;
            }
            if (mgr.LikeSerialID(mgr.RX))
            {
                string szSerial = mgr.RX.Substring(2);		// Tag off the Serial prefix.
                // A serial scanned while no destination crib/bin is known goes to the error
                // screen.
                if (String.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
                {
                    mgr.SetCurrentAction(RF_LOCATEQUIKBAD);
                    return true;
                }

                // Let's see what we know about that.
                if (mgr.LocateQuickValidateSourceSerialID(szSerial))	// That is, found and availble here.
                {
                    bool transferSuccessful = false;

                    // This request is serialized with Quantity 1 and always carries
                    // fSerialReturnAndAssign. It sets no lot number, NewHomeCrib or TsfQuantity,
                    // and no Transfers row is written.
                    ValviVik.CribMaster.BOL.Managers.TransferRequest req2 = ValviVik.CribMaster.BOL.Managers.TransferRequest.Create();

                    req2.ItemNumber = mgr.Hot.ItemID;
                    req2.DateOrdered = DateTimeHelper.Now;
                    req2.ItemType = (ValviVik.CribMaster.Data.ItemTypes)(Int16)mgr.Hot.ItemType;
                    req2.Serialized = true;
                    req2.TransferType = ValviVik.CribMaster.Data.Transfers.TransferTypes.Standard;
                    req2.SerialId = mgr.Hot.SerialId;
                    req2.Quantity = 1;
                    req2.CribBinTo = mgr.Hot.RelocateDestinationCribBin;
                    req2.CribBinFrom = mgr.Hot.CribBin;

                    req2.Flags |= ValviVik.CribMaster.BOL.Managers.TransferFlags.fSerialReturnAndAssign;

                    // Do the transfer.
                    req2 = ValviVik.CribMaster.BOL.Managers.TransferManager.CompleteOneTransfer(req2).TransferList[0];

                    // Note whether the transfer succeeded.
                    if (req2.IsFlagSet(ValviVik.CribMaster.BOL.Managers.TransferFlags.fTransferSuccess))
                        transferSuccessful = true;
                    else
                    {
                        // Failure text is captured only when the returned request has broken
                        // rules.
                        if (!req2.IsValid)
                        {
                            mgr.Hot.TransferError = "" + req2.BrokenRulesCollection;
                        }
                    }
                    // Each success adds to the list and increments RelocateQuickCounter, the
                    // running count of quick moves held in Hot.
                    if (transferSuccessful)
                    {
                        // TRANSFER

                        // Add to the list the trans that we just did.
                        mgr.AddToTheList("TRANSFER", mgr.Hot.CribBin, mgr.Hot.ItemID, mgr.Hot.SerialId, mgr.Hot.ItemName, mgr.Hot.ItemQuantity);

                        // Count the moves made so far.
                        mgr.Hot.RelocateQuickCounter++;

                        mgr.SetCurrentAction(RF_LOCATEQUIKCOMPLETE);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_LOCATEQUICKFAILED);
                    }
                }
                else							// Not available here.
                {
                    mgr.SetCurrentAction(RF_LOCATEQUIKBAD);
                }

                return true;
            }
            // Anything other than an empty reply, cancel, a crib/bin or a serial goes to the quick
            // error screen.
            mgr.SetCurrentAction(RF_LOCATEQUIKBAD);
            return true;
        }

        /// <summary>
        /// Checks whether the number in ID names an existing crib: atol converts it, and the result
        /// is true only when Crib.Get returns a non-null Crib. Unlike the screen handlers, it is an
        /// instance method.
        /// </summary>
        private bool GenericNoSlashCrib(string ID)
        {
            bool found = false;
            int id = atol(ID);

            ValviVik.CribMaster.Data.Crib c = Crib.Get(id);
            if (c != null) found = true;
            return found;
        }

    }
}
