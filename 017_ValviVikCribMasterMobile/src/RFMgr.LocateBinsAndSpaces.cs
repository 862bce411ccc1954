/*
 * Resolves the source, destination, lot number and storage space for the RF locate (relocate)
 * workflow by querying STATION, INVENTRY, LotNumber and Crib records and recording the choices on
 * the shared mgr.Hot state. Each static handler takes (mgr, fOut): with fOut true it draws a
 * prompt, and with fOut false it reads the scanned or keyed input in mgr.RX and picks the next
 * action with SetCurrentAction. Function keys arrive in RX as "*1" to "*4". Several handlers
 * rewrite RX as "/B<bin>" or "/I<item>" and call LocateDestination or LocateSource directly, so
 * one input step can chain into the next. The instance helpers validate bins, serials and
 * home-crib rules and return small status codes that the handlers branch on.
 */
using System;
using CMBOL = ValviVik.CribMaster.Data;
using System.IO;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using System.Linq;
using System.Threading; // Used for GMCostInquiryByInvoice & ExchangePairCountCompareAndUpdateCountStatus
using Csla.WORMapper;


//Edit Section
namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Turns a crib/bin prefix into a source selector. It returns the prefix unchanged when no
        /// bin matches, "/B&lt;bin&gt;" for exactly one match, "/I&lt;item&gt;" when several bins
        /// all hold one item, and an empty string otherwise. When SourceItemNumber is non-empty,
        /// only bins holding that item count. Bins of type PendingReturn are never considered.
        /// </summary>
        private string LocateDetermineSourceFromSpace(string Prefix, string SourceItemNumber)
        {
            int nMatches;
            string CribBin = string.Empty;
            string Quote = "%";
            string newString;

            // The untrimmed prefix is recorded on Hot before any query runs, so it is set whatever
            // the outcome.
            this.Hot.CribBinPrefix = Prefix;

            string tempPrefix = Prefix;
            // TrimEnd strips every trailing dash, then the pattern adds one back. For example,
            // "A-" and "A--" both become "A", and the filter becomes CribBin like 'A-%'.
            tempPrefix = tempPrefix.TrimEnd('-');
            // Single quotes are doubled because the prefix and item are spliced into a SQL literal
            // instead of passed as parameters.
            tempPrefix = tempPrefix.Replace("'", "''");
            if (String.IsNullOrEmpty(SourceItemNumber))
            {
                // A NULL BinType has to be allowed explicitly; otherwise the <> comparison would
                // drop bins that have no type set.
                newString = string.Format("CribBin like '{0}-{1}' and (BinType IS NULL OR BinType <> {2}) ", tempPrefix, Quote,(int)CribBinType.PendingReturn);
            }
            else
            {
                newString = string.Format("CribBin like '{0}-{1}' and Item='{2}' and (BinType IS NULL OR BinType <> {3}) ", tempPrefix, Quote, SourceItemNumber.Replace("'", "''"), (int)CribBinType.PendingReturn);
            }
            nMatches = STATION.Count(newString);
            if (nMatches == 0)
            {
                CribBin = Prefix;
            }
            else if (nMatches == 1)
            {
                // GetFirst is called after a count of one, so a null result (the row gone in
                // between) leaves CribBin empty rather than falling back to the prefix.
                STATION tStation = STATION.GetFirst(newString);
                if (tStation != null)
                {
                    CribBin = string.Format("/B{0}", tStation.CribBin);

                }

            }
            else
            {
                string firstItem = string.Empty;
                // Despite its name, this flag turns true as soon as a bin with a different item is
                // found, and that ends the loop.
                bool fIdentical = false; // presume more than one
                var tStations = STATION.GetList(newString);

                if (tStations.Count > 0)
                {
                    foreach (var tstn in tStations)
                    {
                        if (fIdentical)
                        {
                            break;
                        }

                        // Leading bins with an empty item are skipped until one with an item sets
                        // firstItem. An empty or null item seen after that counts as different,
                        // because Equals returns false.
                        if (string.IsNullOrEmpty(firstItem))
                        {
                            firstItem = tstn.Item;
                        }
                        else
                        {
                            if (!firstItem.Equals(tstn.Item, StringComparison.OrdinalIgnoreCase))
                            {
                                fIdentical = true; // done !
                            }
                        }
                    }

                    // Example: bins holding "X1" and "x1" return "/IX1", because the comparison
                    // ignores case. Bins holding "X1" and "Y2" return an empty string.
                    if (!String.IsNullOrEmpty(firstItem) && !fIdentical)
                    {
                        CribBin = string.Format("/I{0}", firstItem);
                    }
                }
            }
            return CribBin;
        }

        /// <summary>
        /// Returns 0 when the serial maps to no bin, 1 when Hot.SerialStatus is not InInventory,
        /// PendingBilling, Pending or Reserved, and 2 when the serial is usable. Only the usable
        /// case stores the bin in Hot.CribBin.
        /// </summary>
        private int LocateValidateSourceSerialID(string SerialID)
        {
            int nRet = 0;
            string CribBin = GeneralConvertSerialToBin(SerialID);

            if (!string.IsNullOrEmpty(CribBin))
            {
                // This reads Hot.SerialStatus, which this method does not set itself, so it
                // depends on state present on Hot once GeneralConvertSerialToBin has run.
                if (Hot.SerialStatus != (int)SerialStatuses.InInventory && Hot.SerialStatus != (int)SerialStatuses.PendingBilling && Hot.SerialStatus != (int)SerialStatuses.Pending
                    && Hot.SerialStatus != (int)SerialStatuses.Reserved ) 
                {
                    nRet = 1; // wrong data. lost or billed or assigned
                }
                else
                {
                    this.Hot.CribBin = CribBin;
                    nRet = 2;
                }

            }


            return nRet;
        }

        /// <summary>
        /// Looks only at the item's IsSerialized flag. A missing item counts as not serialized.
        /// </summary>
        private bool GeneralIsItemSerialized(string TheItemID)
        {
            INVENTRY TheItem = CMBOL.INVENTRY.Get(TheItemID);
            bool fRet = false;
            if (TheItem != null && TheItem.IsSerialized)
            {
                fRet = true; // doesn't check crib manual overrule
            }
            return fRet;
        }

        private bool LocateNewSource(string SomeData)
        {
            // The checks short-circuit in this order, so input that looks like a crib/bin never
            // reaches the serial or item tests.
            return LikeCribBinID(SomeData) || LikeSerialID(SomeData) || LikeItemID(SomeData);
        }

        /// <summary>
        /// Status codes: 0 unknown bin, 4 security refused, 5 empty bin (or one whose item has no
        /// inventory record), 1 same as the source bin, 2 holds a different item, 3 holds the same
        /// item. Only codes 5 and 3 record the destination bin and its storage space on Hot.
        /// </summary>
        private int LocateValidateDestinationCribBin(string CribBin)
        {
            int nRet = 0;
            STATION TheStation = STATION.Get(CribBin);

            if (TheStation != null)
            {
                if (SecurityOK(CribBin))
                {
                    // A bin whose Item is set but whose InventoryItem is null is treated like an
                    // empty bin, so it can be reused for this item.
                    if (string.IsNullOrEmpty(TheStation.Item) || TheStation.InventoryItem == null)
                    {
                        this.Hot.RelocateDestinationCribBin = CribBin;
                        // A null StorageSpace is stored as 0.
                        this.Hot.CribBinStorageSpaceDestination = TheStation.StorageSpace ?? 0;
                        nRet = 5; // newly created, will be a primary/secondary bin
                    }
                    else
                    {
                        // This compares against the source bin already held in Hot.CribBin, so the
                        // source must be resolved before the destination is validated.
                        if (Hot.CribBin.Equals(TheStation.CribBin, StringComparison.OrdinalIgnoreCase))
                        {
                            nRet = 1; // Not OK same bin
                        }
                        else
                        {
                            if (!Hot.ItemID.Equals(TheStation.Item, StringComparison.OrdinalIgnoreCase))
                            {
                                nRet = 2; // Not OK different item 
                            }
                            else
                            {
                                this.Hot.RelocateDestinationCribBin = CribBin;
                                this.Hot.CribBinStorageSpaceDestination = TheStation.StorageSpace ?? 0;
                                nRet = 3; // OK
                            }
                        }
                    }
                }
                else
                {
                    nRet = 4; // not secure
                }
            }

            return nRet;
        }

        /// <summary>
        /// Returns true only when the user must be asked whether to move the serial's home crib.
        /// The question applies only when the destination crib differs from Hot.SerialHomeCrib and
        /// the serial's return option is one of the two checked below.
        /// </summary>
        private bool LocateRequiresHomeCribQuestion()
        {
            bool fRet = false;

            // locating a serialized item where
            // destination is a different crib than
            // the serial's home crib

            if (STATION.CribOf(Hot.RelocateDestinationCribBin) != Hot.SerialHomeCrib)
            {
                // Dealer Stock is related to Project

                if (Hot.SerialReturnOption == ValviVik.CribMaster.Data.ItemSerial.ReturnOptions.QtyToStockDecrementAccountableQtyEx ||
                    Hot.SerialReturnOption == ValviVik.CribMaster.Data.ItemSerial.ReturnOptions.QtyToStockProject)
                {
                    // Setting 1 prompts unless an answer is already on Hot, 0 silently accepts the
                    // reassignment, and any other value silently declines it. The last two cases
                    // set a Hot flag as a side effect but return false.
                    int nOption = GlobalSettingsCache.Get("Options", "TransferReassignHomeCrib", 0);

                    if (nOption == 1)
                    {
                        //  Promptforreaasign
                        if (!Hot.SerialReturnAndAssignOK && !Hot.SerialReturnAndAssignNoThanks)
                        {
                            fRet = true;
                        }
                    }
                    else if (nOption == 0)
                    {
                        Hot.SerialReturnAndAssignOK = true;
                    }
                    else
                    {
                        Hot.SerialReturnAndAssignNoThanks = true;
                    }
                }
            }
            return fRet;
        }

        #region Stash


        /// <summary>
        /// Counts the other bins in the same crib that hold the item, leaving out the given bin and
        /// bins of type 1. The values are passed as format arguments to STATION.Count instead of
        /// being spliced into the text.
        /// </summary>
        private int GenericCountCribBinsForACribItem(
            int Crib,
            string ItemID,
            string CribBin)
        {
            return STATION.Count(
                "Crib = {0} AND Item = {1} AND CribBin <> {2} and (BinType IS NULL OR BinType <> 1) ", Crib,
                ItemID, CribBin);
        }

        #endregion

        #region Location Action

        /// <summary>
        /// Shows the illegal-characters message. Any input then returns to new-bin entry.
        /// </summary>
        private static bool LocateUglyBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_LOCATEENTERNEWBIN);
            }
            return true;
        }

        /// <summary>
        /// Sets up an existing bin as a primary or secondary bin for its own crib and saves it only
        /// on success. It returns false if the bin, its crib or the initialization is missing or
        /// fails.
        /// </summary>
        private bool LocateAssignmentOK(string Item, string CribBin)
        {
            bool fRet = false;
            STATION station = STATION.Get(CribBin);
            if (station != null)
            {
                Crib crib = Crib.Get(station.Crib);
                if (crib != null)
                {
                    string error;
                    fRet = STATION.InitPrimarySecondaryBin(crib, station, out error);
                    if (fRet)
                    {
                        station.Save();
                    }
                }
            }
            return fRet;
        }

        /// <summary>
        /// F4 cancels back to the source step. F2 is the only key that declines. Any other input,
        /// including an empty one, accepts the reassignment.
        /// </summary>
        private static bool LocateAskHomeCrib(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The serial is left-aligned in a 20-character field. The "To" crib is worked out
                // from the destination bin rather than read from Hot.
                string newString = string.Format("$_E124!{0,-20}\r\nReassign Home Crib\r\nFrom {1} to {2}\r\nF1=YES F2=NO",
                    mgr.Hot.SerialId, mgr.Hot.SerialHomeCrib, STATION.CribOf(mgr.Hot.RelocateDestinationCribBin));
                mgr.SetDisplay(newString);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    // F4 - cancel
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_LOCATESOURCE);
                }
                else if (!mgr.RX.StartsWith("*2"))
                {
                    mgr.Hot.SerialReturnAndAssignOK = true;
                    mgr.SetCurrentAction(RF_LOCATECONFIRM);
                }
                else
                {
                    mgr.Hot.SerialReturnAndAssignNoThanks = true;
                    mgr.SetCurrentAction(RF_LOCATECONFIRM);
                }
            }
            return true;
        }

        /// <summary>
        /// Shared status screen after a destination space or Full update. Input after a successful
        /// Full mark goes back to the space prompt; any other state goes on to the completion
        /// screen.
        /// </summary>
        private static bool LocateSpaceStatusDestination(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.StateIs(RF_LOCATEFULLOKDEST))
                {
                    // came here from Full disposition pathway, so Prompt for storage space
                    mgr.SetCurrentAction(RF_LOCATESPACEDEST);
                }
                else
                {
                    mgr.SetCurrentAction(RF_LOCATESPACECOMPLETE);
                }
            }
            return true;
        }

        /// <summary>
        /// Destination storage space prompt. F4 finishes, F2 marks the bin Full, and any other
        /// input is taken as a new space value. Unlike the source side, changes here are written at
        /// once through the Generic setters.
        /// </summary>
        private static bool LocateSpaceDestination(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string newString = String.Format("#$24!Space Is {0}\r\nEnter New Space\r\nF2=Full F4=Cancel",
                    mgr.Hot.CribBinStorageSpaceDestination);
                mgr.SetDisplay(newString);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    // F4 - done, check if we need to also ask other questions
                    if (mgr.LocateRequiresHomeCribQuestion())
                    {
                        mgr.SetCurrentAction(RF_LOCATEASKHOMECRIB);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_LOCATECONFIRM);
                    }
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    // Full Status
                    if (mgr.GenericSetCribBinFull(mgr.Hot.RelocateDestinationCribBin))
                    {
                        mgr.SetCurrentAction(RF_LOCATEFULLOKDEST);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_LOCATEFULLBADDEST);
                    }
                }
                else
                {
                    // Validate New Storage Space
                    int nSpace;
                    bool fOK = true;

                    nSpace = 0;

                    // Empty input skips validation and keeps nSpace at 0, so pressing Enter sets
                    // the space to zero.
                    if (!string.IsNullOrEmpty(mgr.RX))
                    {
                        if (!mgr.IsAllNumeric(mgr.RX))
                        {
                            fOK = false;
                        }
                        else if (mgr.RX.Length > 8)
                        {
                            fOK = false;
                        }
                        else
                        {
                            nSpace = mgr.atol(mgr.RX);
                            if ((nSpace > mgr.ULONG_MAX) || (nSpace < 0))
                            {
                                fOK = false;
                            }
                        }
                    }
                    if (fOK)
                    {
                        if (mgr.GenericSetStorageSpace(mgr.Hot.RelocateDestinationCribBin, nSpace))
                        {
                            // Hot is updated only after the database write succeeds, so the next
                            // prompt shows the stored value.
                            mgr.Hot.CribBinStorageSpaceDestination = nSpace;
                            mgr.SetCurrentAction(RF_LOCATESPACEOKDEST);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_LOCATESPACEBADDEST);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_LOCATESPACEBADDEST);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shared status screen after a source space or Full choice. After a Full mark it
        /// re-prompts for space; in every other state it moves on to quantity entry.
        /// </summary>
        private static bool LocateSpaceStatusSource(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.StateIs(RF_LOCATEFULLOKSOURCE))
                {
                    // came here from Full disposition pathway, so Prompt for storage space
                    mgr.SetCurrentAction(RF_LOCATESPACESOURCE);
                }
                else
                {
                    mgr.SetCurrentAction(RF_LOCATEQUANTITY);
                }
            }
            return true;
        }

        /// <summary>
        /// Source storage space prompt. F2 and a new value are only recorded on Hot
        /// (RelocateMarkSourceFull, RelocateNewSourceSpace) and are not written here. F4 skips to
        /// quantity.
        /// </summary>
        private static bool LocateSpaceSource(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string newString = string.Format("#$24!Space Is {0}\r\nEnter New Space\r\nF2=Full F4=Cancel", mgr.Hot.CribBinStorageSpace);
                mgr.SetDisplay(newString);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_LOCATEQUANTITY); // F4 - done, now for Quantity   
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    mgr.Hot.RelocateMarkSourceFull = true;
                    mgr.SetCurrentAction(RF_LOCATEFULLOKSOURCE); // Full Status
                }
                else
                {
                    // Validate New Storage Space
                    int nSpace;
                    bool fOK = true;

                    nSpace = 0;

                    // These are the same rules as the destination prompt: empty input gives 0, and
                    // at most 8 digits within 0..ULONG_MAX are accepted.
                    if (!string.IsNullOrEmpty(mgr.RX))
                    {
                        if (!mgr.IsAllNumeric(mgr.RX))
                        {
                            fOK = false;
                        }
                        else if (mgr.RX.Length > 8)
                        {
                            fOK = false;
                        }
                        else
                        {
                            nSpace = mgr.atol(mgr.RX);
                            if ((nSpace > mgr.ULONG_MAX) || (nSpace < 0))
                            {
                                fOK = false;
                            }
                        }
                    }
                    if (fOK)
                    {
                        mgr.Hot.RelocateNewSourceSpace = nSpace;
                        mgr.SetCurrentAction(RF_LOCATESPACEOKSOURCE);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_LOCATESPACEBADSOURCE);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// F1 asks for Edit Crib/Bin permission on the destination bin, initializes it as a primary
        /// or secondary bin, and then replays it as a "/B" scan. Any other key drops the prefix and
        /// returns to source entry.
        /// </summary>
        private static bool LocateAssign(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    if (mgr.SomethingPermittedWithCribBin("Crib/Bin", "Edit Crib/Bin", mgr.Hot.RelocateDestinationCribBin))
                    {
                        if (mgr.LocateAssignmentOK(mgr.Hot.ItemID, mgr.Hot.RelocateDestinationCribBin))
                        {
                            //  Attach Bin
                            mgr.RX = "/B" + mgr.Hot.RelocateDestinationCribBin;
                            // Calling the destination input handler directly lets the newly
                            // assigned bin go through the normal destination checks without
                            // another scan.
                            LocateDestination(mgr, false); // this should now work
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_LOCATENOPRIMARY);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_LOCATENOASSIGN);
                    }
                }
                else
                {
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_LOCATESOURCE);
                }
            }
            return true;
        }

        /// <summary>
        /// F1 creates the missing lot for the current item and continues to quantity. Any other key
        /// clears the lot and restarts at source entry.
        /// </summary>
        private static bool LocateBadLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string newString = string.Format("*_E14!{0,-20}\r\nUNKNOWN LOT NUMBER\r\nF1=CREATE\r\nF4=CANCEL", mgr.Fit(mgr.Hot.LotNumber, 20));
                mgr.SetDisplay(newString);
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    LotNumber lotNumber = LotNumber.Create();
                    lotNumber.LotItemNumber = mgr.Hot.ItemID;
                    lotNumber.LotNumberMember = mgr.Hot.LotNumber;
                    // The object returned by Save is kept, and LotNo is read from it, because
                    // CSLA's Save returns the saved instance.
                    lotNumber = lotNumber.Save();
                    mgr.Hot.LotNumberAuto = lotNumber.LotNo;
                    mgr.SetCurrentAction(RF_LOCATEQUANTITY); // resuming normal sequence
                }
                else
                {
                    mgr.Hot.LotNumber = string.Empty;
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_LOCATESOURCE);
                }
            }
            return true;
        }

        /// <summary>
        /// Takes a lot number scan. F4 or empty input cancels to source entry. A known active lot
        /// for the current item continues to quantity, and an unknown one goes to the create-lot
        /// screen.
        /// </summary>
        private static bool LocateLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
                {
                    // F4=Cancel, momentary !
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_LOCATESOURCE);
                }
                else
                {
                    // strip /L if it was there (preview)
                    // strip $/L if it was there with CrLf termination

                    if ((mgr.RX.Length > 2) && (mgr.RX[0] == '/') && (mgr.RX[1] == 'L'))
                    {
                        mgr.RX = mgr.RX.Substring(2);
                    }
                    // Strips a leading "/$L" (slash first) when more follows. For example,
                    // "/$LABC" becomes "ABC".
                    if ((mgr.RX.Length > 3) && (mgr.RX[0] == '/') && (mgr.RX[1] == '$') && (mgr.RX[2] == 'L'))
                    {
                        mgr.RX = mgr.RX.Substring(3);
                    }
                    mgr.Hot.LotNumber = mgr.RX; // stash shipped value
                    // Only lots that are not flagged inactive match. A NULL LOTINACTIVE counts as
                    // active.
                    LotNumber lotNumber = LotNumber.GetFirst(
                        "LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", "",
                        mgr.Hot.LotNumber, mgr.Hot.ItemID);

                    if (lotNumber != null)
                    {
                        mgr.Hot.LotNumberAuto = lotNumber.LotNo;
                        // RX is overwritten with the source bin before the quantity step.
                        mgr.RX = mgr.Hot.CribBin; // lie to myself assume location, press quantity after navigation
                        mgr.SetCurrentAction(RF_LOCATEQUANTITY);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_LOCATEBADLOTNUMBER);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the bin-too-long message, filling this action's prompt template with
        /// mgr.CribBinSize. Any input returns to new-bin entry.
        /// </summary>
        private static bool LocateBigBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string newString = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.CribBinSize);
                mgr.SetDisplay(newString);
            }
            else
            {
                mgr.SetCurrentAction(RF_LOCATEENTERNEWBIN);
            }
            return true;
        }

        /// <summary>
        /// Shown when a bin could not be set up as a primary or secondary bin. Any input returns to
        /// new-bin entry.
        /// </summary>
        private static bool LocateNoPrimary(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_LOCATEENTERNEWBIN); // try again
            }
            return true;
        }

        /// <summary>
        /// Takes a bin name inside the destination crib. An existing bin is routed as a "/B" scan.
        /// A new name is checked for legal characters, then for size, and then a STATION record is
        /// created for the current item.
        /// </summary>
        private static bool LocateEnterNewBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string newString = String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.RelocateDestinationCrib);
                mgr.SetDisplay(newString);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_LOCATESOURCE);
                    // F4=Cancel 
                }
                else
                {
                    if (string.IsNullOrEmpty(mgr.RX))
                    {
                        mgr.NotCribBinPrefix();
                        mgr.SetCurrentAction(RF_LOCATESOURCE);
                    }
                    else if (!string.IsNullOrEmpty(mgr.RX))
                    {
                        // The crib/bin string is built from Hot.RelocateDestinationCrib and the
                        // typed bin, then upper-cased so that lookups and the new record use one
                        // case.
                        string CribBin = STATION.GetCribBin(mgr.Hot.RelocateDestinationCrib, mgr.RX); // this seems wrong was, but that's what it looked like
                        CribBin = CribBin.ToUpperInvariant();

                        if (mgr.GenericIsValidCribBin(CribBin)) // hits the database, fine for a human interface
                        {
                            // CribBin exists, go to the route trough it
                            mgr.RX = "/B" + CribBin;
                            LocateDestination(mgr, false);
                        }
                        else
                        {
                            // Character legality is checked before size, so a bin that is both too
                            // long and badly formed shows the illegal-characters message.
                            if (mgr.GeneralContainsLegalScanCharacters(CribBin))
                            {
                                if (mgr.GeneralCribBinSizeOK(CribBin))
                                {
                                    bool fOK = false;
                                    // Create a new Crib/Bin ...
                                    STATION station = STATION.Get(CribBin);
                                    // If a station with this name already exists at this point,
                                    // fOK stays false and the user lands on the no-primary screen
                                    // instead of reusing it.
                                    if (station == null)
                                    {
                                        int nSpaceID = mgr.GenericSpaceLocator(CribBin);

                                        station = STATION.Create();
                                        station.CribBin = CribBin;
                                        station.Crib = (short)STATION.CribOf(CribBin);
                                        station.Bin = STATION.BinOf(CribBin);
                                        station.Item = mgr.Hot.ItemID;
                                        // A space id of 0 means none was found, so CribSpaceId is
                                        // left unset.
                                        if (nSpaceID != 0)
                                        {
                                            station.CribSpaceId = nSpaceID;
                                        }
                                        station.Comments = "System Generated";
                                        // The generated bin is marked "System Generated" with
                                        // ordering stopped, and it takes the count type currently
                                        // held on Hot.
                                        station.StopOrdering = true;
                                        station.CountType = mgr.Hot.CribBinCountType;
                                        Crib crib = Crib.GetCachedCrib(station.Crib);
                                        if (crib != null)
                                        {
                                            string error;
                                            // The station is saved only if InitPrimarySecondaryBin
                                            // succeeds, so a failed setup leaves no new record.
                                            fOK = STATION.InitPrimarySecondaryBin(crib, station, out error);
                                            if (fOK)
                                            {
                                                station.Save();
                                            }
                                        }
                                    }

                                    if (fOK)
                                    {
                                        //  Attach Bin
                                        mgr.RX = "/B" + CribBin;
                                        LocateDestination(mgr, false); // this should now work
                                    }
                                    else
                                    {
                                        mgr.SetCurrentAction(RF_LOCATENOPRIMARY);
                                    }
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_LOCATEBIGBIN);
                                }
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_LOCATEUGLYBIN);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Offers to create a new bin. F1 needs Add Crib/Bin permission on the destination crib. F2
        /// locates by item ("/I"), F4 cancels, and any other input is handled as a destination
        /// scan.
        /// </summary>
        private static bool LocateIfNewCribBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    if (mgr.SomethingPermittedWithCribBin("Crib/Bin", "Add Crib/Bin", mgr.Hot.RelocateDestinationCrib))
                    {
                        mgr.SetCurrentAction(RF_LOCATEENTERNEWBIN);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_LOCATENOCREATEBIN);
                    }
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    mgr.RX = "/I" + mgr.Hot.ItemID;
                    LocateDestination(mgr, false);
                }
                else if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_LOCATESOURCE);
                }
                else
                {
                    LocateDestination(mgr, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Picks a destination from the scroll list. F1 and F2 choose the first and second listed
        /// bin, and F3 re-enters the scroll action. Other input goes to destination handling.
        /// </summary>
        private static bool LocateDestinationScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    // Scroll.CribBin is indexed directly, so this relies on GenericScrollPrompt
                    // having filled that slot.
                    mgr.RX = "/B" + mgr.Scroll.CribBin[0];
                    LocateDestination(mgr, false);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    mgr.RX = "/B" + mgr.Scroll.CribBin[1];
                    LocateDestination(mgr, false);
                }
                else if (mgr.RX.StartsWith("*3"))
                {
                    mgr.SetCurrentAction(RF_LOCATEDESTSCROLL);
                }
                else if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_LOCATESOURCE);
                }
                else
                {
                    // we assume a new item #
                    LocateDestination(mgr, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Same scroll selection as the destination list, but the chosen bin or other input is fed
        /// to LocateSource.
        /// </summary>
        private static bool LocateSourceScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    mgr.RX = "/B" + mgr.Scroll.CribBin[0];
                    LocateSource(mgr, false);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    mgr.RX = "/B" + mgr.Scroll.CribBin[1];
                    LocateSource(mgr, false);
                }
                else if (mgr.RX.StartsWith("*3"))
                {
                    mgr.SetCurrentAction(RF_LOCATESOURCESCROLL);
                }
                else if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_LOCATESOURCE);
                }
                else
                {
                    // we assume a new item #
                    LocateSource(mgr, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Final screen. The RF_LOCATECOMPLETE and RF_LOCATESPACECOMPLETE states both show success,
        /// and any other state shows Transfer Failed. The F2=SPACE option is offered only when
        /// storage space prompting is on and Hot.CribBinSpaceID is non-zero.
        /// </summary>
        private static bool LocateComplete(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string newString;

                if (mgr.StateIs(RF_LOCATECOMPLETE))
                {
                    if (mgr.fPromptForStorageSpace)
                    {
                        if (mgr.Hot.CribBinSpaceID != 0)
                        {
                            newString = "^_124!Transfer Completed\r\nF1=Locate More\r\nF2=SPACE F4=Cancel";
                        }
                        else
                        {
                            // user can press 2 but we will state the !obvious
                            newString = "^_14!Transfer Completed\r\nF1=Locate More\r\nF4=Cancel";
                        }
                    }
                    else
                    {
                        // user can press 2 but we will state the !obvious
                        newString = "^_14!Transfer Completed\r\nF1=Locate More\r\nF4=Cancel";
                    }
                }
                else if (mgr.StateIs(RF_LOCATESPACECOMPLETE))
                {
                    if (mgr.fPromptForStorageSpace)
                    {
                        if (mgr.Hot.CribBinSpaceID != 0)
                        {
                            newString = "^_124!Transfer Completed\r\nF1=Locate More\r\nF2=SPACE F4=Cancel";
                        }
                        else
                        {
                            // user can press 2 but we will state the !obvious
                            newString = "^_14!Transfer Completed\r\nF1=Locate More\r\nF4=Cancel";
                        }
                    }
                    else
                    {
                        // user can press 2 but we will state the !obvious
                        newString = "^_14!Transfer Completed\r\nF1=Locate More\r\nF4=Cancel";
                    }
                }
                else
                {
                    newString = "*_14!Transfer Failed\r\nF1=Locate More\r\nF4=Cancel";
                }
                mgr.SetDisplay(newString);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    // F4=Cancel, momentary !
                    mgr.NotCribBinPrefix();
                    // F4 leaves the locate steps for action 6 rather than returning to source
                    // entry.
                    mgr.SetCurrentAction(6);
                }
                else if (mgr.RX.StartsWith("*1"))
                {
                    // F1=Locate More, if ok to here repeat transfer the same way
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_LOCATESOURCE);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    // F2=to instead enter a space (anyway)
                    mgr.SetCurrentAction(RF_LOCATESPACEDEST);
                }
                else if (!string.IsNullOrEmpty(mgr.RX))
                {
                    // New Serial, Item ? loop back
                    LocateSource(mgr, false);
                }
                else
                {
                    // empty barcode (?button) with Crib, Bin prefix already active, return to source

                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_LOCATESOURCE);
                }
            }
            return true;
        }



        #endregion
    }
}
