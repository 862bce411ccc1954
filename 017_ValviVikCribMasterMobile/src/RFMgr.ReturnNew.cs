/*
 * Runs the "return new" flow of the RF handheld as a set of states. Each static handler takes
 * (mgr, fOut). When fOut is true it draws that state's prompt; otherwise it reads the scanned or
 * keyed reply in mgr.RX and moves on with SetCurrentAction or RetNewNextStop. Values gathered
 * along the way (employee, item, bin, lot, quantity, user-defined fields) are kept in mgr.Hot.
 * Instance helpers check items, find or create crib bins and resolve lots. A valid quantity leads
 * to RetNewReturnIt, which saves the return and then asks for storage space or the next item.
 * Replies such as "*1" and "*4" stand for the F1 and F4 keys the prompts offer.
 */
using System;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Employee step. Cancel clears the employee and the bin prefix and goes back to item scan.
        /// An employee barcode is checked once its prefix is removed. Bin and item barcodes are
        /// handed to RetNewScanItem, so the user can scan them out of order. Anything else is taken
        /// as a typed employee number.
        /// </summary>
        private static bool RetNewEmployee(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else    /* if in data entry */
            {
                if (mgr.RX.StartsWith("*4"))   /* if cancel */
                {
                    mgr.NotEmployee();
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_RETNEWSCANITEM);
                }
                else if (mgr.LikeEmployeeID(mgr.RX))
                {
                    // Drops the two-character barcode prefix that LikeEmployeeID recognised, so a
                    // scan of prefix plus "1234" checks "1234".
                    var EmployeeID = mgr.RX.Substring(2);
                    if (mgr.RetNewIsValidEmployee(EmployeeID))
                    {
                        // The scan flag is set only on this barcode path; the typed-entry branch
                        // below validates without touching it.
                        mgr.Hot.EmployeeIDScanned = true;
                        // The FOD check runs only once an item is known; without one,
                        // RetNewNextStop decides what to prompt next.
                        if (string.IsNullOrEmpty(mgr.Hot.ItemID))
                            mgr.RetNewNextStop();
                        else
                        {
                            if (mgr.RetNewFOD())
                                mgr.SetCurrentAction(RF_RETNEWFOD);
                            else
                                mgr.RetNewNextStop();
                        }
                    }
                    else
                        mgr.SetCurrentAction(RF_RETNEWBADEMPLOYEE);
                }
                else if (mgr.LikeCribBinID(mgr.RX))
                    RetNewScanItem(mgr, false);
                else if (mgr.LikeItemID(mgr.RX))
                    RetNewScanItem(mgr, false);
                else    /* raw data entry of employee # */
                {
                    // Typed entry has no prefix, so RX is validated exactly as received.
                    var Employee = mgr.RX;
                    if (mgr.RetNewIsValidEmployee(Employee))
                    {
                        if (mgr.RetNewFOD())
                            mgr.SetCurrentAction(RF_RETNEWFOD);
                        else
                            mgr.RetNewNextStop();
                    }
                    else
                        mgr.SetCurrentAction(RF_RETNEWBADEMPLOYEE);
                }
            }
            // Every handler in this flow returns true, whichever branch ran.
            return true;
        }

        /// <summary>
        /// Picks the bin to return TheItem into. With no bin prefix it searches by master crib;
        /// with a prefix it searches within that space. pcBins starts at 0 and then receives the
        /// count reported by whichever helper ran.
        /// </summary>
        private string RetNewCountBins(string TheItem, out int pcBins)
        {
            pcBins = 0;
            var ReturnedBin = string.Empty;
            if (string.IsNullOrEmpty(Hot.CribBinPrefix))
                ReturnedBin = AlthoughItemScannedPretendCribBinScanned(TheItem, out pcBins, Hot.MasterCrib);
            else
                ReturnedBin = AlthoughItemScannedPretendCribBinScannedWithinSpace(TheItem, out pcBins, Hot.CribBinPrefix);
            return ReturnedBin;
        }
        /// <summary>
        /// Turns a bin prefix into a real bin for ItemNumber. Prefix "12" matches bins named like
        /// "12-%" that hold the item and whose BinType is null or not 1. With no match, BinManager
        /// is asked to create a unique bin; with one or more matches, the first is returned. An
        /// empty string comes back when creation fails or no row is read.
        /// </summary>
        private string RetNewPrefixToCribBin(string Prefix, string ItemNumber)
        {
            var NewCribBin = string.Empty;
            var Count = ValviVik.CribMaster.Data.STATION.Count("CribBin like {0} and Item={1} and (BinType IS NULL OR BinType <> 1) ", Prefix + "-%", ItemNumber);
            if (Count == 0)
            {
                bool Success = false;
                // A nonzero space id is passed to the new bin; with zero, -1 is passed for both
                // trailing arguments instead.
                int SpaceId = GenericGetSpaceID(Prefix);
                if (SpaceId != 0)
                    Success = ValviVik.CribMaster.BOL.Managers.BinManager.BinManager.CreateUniqueCribBinWithPrefix(Prefix, ItemNumber, ref NewCribBin, MaxNewCribBinAttempts, 0, SpaceId);
                else
                    Success = ValviVik.CribMaster.BOL.Managers.BinManager.BinManager.CreateUniqueCribBinWithPrefix(Prefix, ItemNumber, ref NewCribBin, MaxNewCribBinAttempts, -1, -1);
                // A failed create clears the name so callers see an empty result. A successful one
                // raises fCribBinNewlyCreated.
                if (!Success)
                    NewCribBin = string.Empty;
                if (Success == true)
                    Hot.fCribBinNewlyCreated = true;
            }
            else if (Count >= 1)
            {
                // Uses the same filter as the count. cw can still be null, in which case the
                // result stays empty.
                var cw = ValviVik.CribMaster.Data.STATION.GetFirst("CribBin like {0} and Item={1} and (BinType IS NULL OR BinType <> 1) ", string.Empty, Prefix + "-%", ItemNumber);
                if (cw != null)
                    NewCribBin = cw.CribBin;
            }
            return NewCribBin;
        }
        /// <summary>
        /// Decides whether CribBin may be used from this station. MasterCrib 0 accepts any bin.
        /// Otherwise the bin's crib must equal MasterCrib, or, when area search is on and
        /// MasterArea is set, that crib's area must equal MasterArea, ignoring case.
        /// </summary>
        private bool RetNewCribBinWithinScope(string CribBin)
        {
            var Succeed = false;
            if (Hot.MasterCrib == 0)
                Succeed = true;
            else if (Hot.MasterCrib == ValviVik.CribMaster.Data.STATION.CribOf(CribBin))
                Succeed = true;
            else if (fSearchCribAreaForBins && string.IsNullOrEmpty(Hot.MasterArea) == false) /* only if there is a master crib area specified */
            {
                // A crib that cannot be loaded leaves the result false.
                var crib = ValviVik.CribMaster.Data.Crib.Get(ValviVik.CribMaster.Data.STATION.CribOf(CribBin));
                if (crib != null && crib.CribArea.Equals(Hot.MasterArea, StringComparison.OrdinalIgnoreCase))
                    Succeed = true;
            }
            return Succeed;
        }
        /// <summary>
        /// Looks up the item and copies its details into Hot. FOD control becomes 0 when null and
        /// usage tracking false when null; the description is truncated. Expendable is only ever
        /// set to true here, never back to false. For example, ItemType 4 with Serialized null
        /// counts as unserialized, so it is expendable.
        /// </summary>
        private bool RetNewIsValidItem(string TheItem)
        {
            var Succeed = false;
            var i = ValviVik.CribMaster.Data.INVENTRY.Get(TheItem);
            if (i != null)
            {
                Succeed = true;
                Hot.ItemID = i.ItemNumber;
                Hot.ItemFOD = i.ItemFODControl ?? 0;
                Hot.ItemTrackUsage = i.TrackUsage ?? false;
                Hot.ItemTrackLot = i.TrackLotNumber;
                Hot.ItemName = Trunc(XDesc(PickDescFromInv(i)));
                if (i.ItemType == 0 || (i.ItemType == 4 && (i.Serialized ?? 0) == 0))
                    Hot.Expendable = true;
            }
            return Succeed;
        }
        /// <summary>
        /// Returns the 1-based index of the user-defined field whose barcode character follows a
        /// leading "/", or 0 when none matches. Only the first six fields are checked, and the loop
        /// stops at the first used match. So "/X42", with field index 2 in use and using 'X',
        /// returns 3. Input shorter than three characters, such as "/X", returns 0.
        /// </summary>
        private Int32 LikeUDFID(string RX)
        {
            int i;
            int rc = 0;
            var UDFList = ValviVik.CribMaster.Data.Util.UserTableInfoList.GlobalList;
            if (RX.Length >= 3 && RX[0] == '/')
                for (i = 0; i < 6 && rc == 0; i++)
                    if (UDFList[i].IsUsed(Hot.UserContext) && RX[1] == UDFList[i].BarCodeCharacter)
                        rc = i + 1;
            return rc;
        }

        /// <summary>
        /// No bin is available. "*1" sends the user to change the bin; any other reply drops the
        /// item and restarts at item scan.
        /// </summary>
        private static bool RetNewNoCribBinAvailable(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else if (mgr.RX.StartsWith("*1"))
                mgr.SetCurrentAction(RF_RETNEWCHANGECRIBBIN);
            else
            {
                mgr.NotItem();
                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
            }
            return true;
        }
        /// <summary>
        /// Reached when RetNewAddCribBin could not create and initialise the bin; any reply moves
        /// to the change-bin prompt.
        /// </summary>
        private static bool RetNewNoPrimary(RFMgr mgr, bool fOut)   // Failure
        {
            if (fOut)
                mgr.SetDisplay();
            else
                mgr.SetCurrentAction(RF_RETNEWCHANGECRIBBIN);
            return true;
        }

        /// <summary>
        /// Reached when a typed bin name fails the size check in RetNewAddCribBin; any reply moves
        /// to the change-bin prompt.
        /// </summary>
        private static bool RetNewBigBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
                mgr.SetCurrentAction(RF_RETNEWCHANGECRIBBIN);
            return true;
        }
        /// <summary>
        /// Reached when a typed bin name fails the legal scan character check; any reply moves to
        /// the change-bin prompt.
        /// </summary>
        private static bool RetNewUglyBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
                mgr.SetCurrentAction(RF_RETNEWCHANGECRIBBIN);
            return true;
        }

        /// <summary>
        /// The checks run in order: scan characters (else UGLYBIN), then size (else BIGBIN), then
        /// creation. The new record takes its crib and bin from the name and holds the current
        /// item. It gets StopOrdering true and CountType 1, and is saved only if
        /// InitPrimarySecondaryBin succeeds for its crib.
        /// </summary>
        private void RetNewAddCribBin(string NewCribBin)
        {
            // Should be a valid add
            if (GeneralContainsLegalScanCharacters(NewCribBin))
            {
                if (GeneralCribBinSizeOK(NewCribBin))
                {
                    var success = false;
                    var cw = ValviVik.CribMaster.Data.STATION.Get(NewCribBin);
                    if (cw == null)
                    {
                        // The space is found before the record is built so its id can be applied;
                        // 0 means no space, and the field is then left unset.
                        var SpaceId = GenericSpaceLocator(NewCribBin);
                        cw = ValviVik.CribMaster.Data.STATION.Create();
                        cw.CribBin = NewCribBin;
                        cw.Crib = (short)ValviVik.CribMaster.Data.STATION.CribOf(NewCribBin);
                        cw.Bin = ValviVik.CribMaster.Data.STATION.BinOf(NewCribBin);
                        cw.Item = Hot.ItemID;
                        if (SpaceId != 0)
                            cw.CribSpaceId = SpaceId;
                        cw.Comments = "System Generated";
                        cw.StopOrdering = true;
                        cw.CountType = 1;

                        // A crib missing from the cache leaves success false, which leads to the
                        // no-primary state.
                        var TheCrib = ValviVik.CribMaster.Data.Crib.GetCachedCrib(cw.Crib);
                        if (TheCrib != null)
                        {
                            success = false;
                            var strErr = string.Empty;
                            success = ValviVik.CribMaster.Data.STATION.InitPrimarySecondaryBin(TheCrib, cw , out strErr);
                            if (success == true)
                                cw.Save();
                        }
                    }
                    if (success)
                    {
                        // Rewrites the input as a bin barcode, for example "/B12-0005", so
                        // RetNewScanItem goes on as if that bin had been scanned.
                        RX = "/B" + NewCribBin;
                        RetNewScanItem(this, false);
                    }
                    else
                        SetCurrentAction(RF_RETNEWNOPRIMARY);
                }
                else
                    SetCurrentAction(RF_RETNEWBIGBIN);
            }
            else
                SetCurrentAction(RF_RETNEWUGLYBIN);
        }

        /// <summary>
        /// Builds and saves one return line. Success 1 leads to the space prompt or the next item.
        /// An exception leads to the database error state, with the innermost message kept. With no
        /// bin, or a bin record that cannot be loaded, Success stays 0 and the user sees "Return
        /// New Failed". When Create returns null, no state changes.
        /// </summary>
        private void RetNewReturnIt()
        {
            int Success = 0;
            var Dead = false;
            var inv = ValviVik.CribMaster.BOL.Managers.IssueManager.ReturnManager.Create();
            if (inv != null)
            {
                // The batch id read back after each save is passed in here, so returns in one
                // session share the same batch.
                inv.BatchId = Hot.ReturnBatchID;
                inv.EmployeeID = Hot.EmployeeID;
                // The user-defined values are copied by position, so Hot.UserID must hold at least
                // six entries.
                inv.User1 = Hot.UserID[0];
                inv.User2 = Hot.UserID[1];
                inv.User3 = Hot.UserID[2];
                inv.User4 = Hot.UserID[3];
                inv.User5 = Hot.UserID[4];
                inv.User6 = Hot.UserID[5];

                if (string.IsNullOrEmpty(Hot.CribBin) == false)
                {
                    ValviVik.CribMaster.BOL.Managers.IssueManager.ReturnBin BinToReturn;
                    var cw = ValviVik.CribMaster.Data.STATION.Get(Hot.CribBin);
                    if (cw != null)
                    {
                        BinToReturn = inv.ReturnList.Add(cw);
                        BinToReturn.Quantity = Hot.ItemQuantity;
                        // A lot is attached only when a lot handler has resolved it to a nonzero
                        // lot record number.
                        if (Hot.LotNumberAuto != 0)
                            BinToReturn.LotNo = Hot.LotNumberAuto;
                        try
                        {
                            // Save hands back the stored object, and it is kept so the assigned
                            // BatchId can be read; a null BatchId is stored as 0.
                            inv = inv.Save();
                            Hot.ReturnBatchID = inv.BatchId ?? 0;
                            Success = 1;
                            // The line is added to the session list only after the save succeeds.
                            AddToTheList("RETNEW", Hot.CribBin, Hot.ItemID, Hot.SerialId, Hot.ItemName, Hot.ItemQuantity);
                        }
                        catch (Exception ex)
                        {
                            ValviVik.CribMaster.Util.StaticLogger<RFMgr.Debug>.LogErrorException(
                                "Error processing action (RetNewReturnIt): #" + CurrentAction, ValviVik.CribMaster.Util.ExceptionHelper.GetInnermostException(ex));
                            Dead = true;
                            Hot.IssueErrorText = ValviVik.CribMaster.Util.ExceptionHelper.GetInnermostMessage(ex);
                            Success = -1;
                        }
                    }
                }
                if (Success != 0 && Dead == false)
                {
                    // The storage-space prompt appears only when that setting is on and the bin
                    // has a space. '^' is set as the leading character of that prompt, and
                    // RetNewSpace blanks it after use.
                    if (fPromptForStorageSpace && Hot.CribBinSpaceID != 0)
                    {
                        Hot.SuccessNoise = '^';
                        SetCurrentAction(RF_RETNEWSPACE);
                    }
                    else
                    {
                        // Item and bin prefix are cleared so the next item starts fresh; the
                        // employee and batch are kept.
                        NotItem();
                        NotCribBinPrefix();
                        SetCurrentAction(RF_RETNEWNEXTITEM);
                    }
                }
                else
                {
                    if (Dead)
                        SetCurrentAction(RF_RETNEWDBEXCEPTION);
                    else
                    {
                        Hot.IssueErrorText = "Return New Failed";
                        SetCurrentAction(RF_RETNEWFAILED);
                    }
                }
            }
        }
        /// <summary>
        /// Follows an attempt to mark the bin full. After the full-ok state, any reply goes back to
        /// the space prompt with a blank leading character. From any other state it goes to the
        /// next-item state.
        /// </summary>
        private static bool RetNewSpaceStatus(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else if (mgr.StateIs(RF_RETNEWFULLOK))
            {
                mgr.Hot.SuccessNoise = ' ';
                mgr.SetCurrentAction(RF_RETNEWSPACE);
            }
            else
                mgr.SetCurrentAction(RF_RETNEWNEXTITEMDULL);
            return true;
        }
        /// <summary>
        /// Storage space step. The prompt shows the current space. "*4" cancels to item scan, "*2"
        /// marks the bin full, and any other reply must be a number. Up to eight digits and no
        /// negative values are accepted. "250" stores 250 and records it as the destination; "12a"
        /// or "123456789" goes to SPACEBAD.
        /// </summary>
        private static bool RetNewSpace(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var prompt = string.Format("{0}#$24!Space Is {1}\r\nEnter New Space\r\nF2=Full F4=Cancel", mgr.Hot.SuccessNoise, mgr.Hot.CribBinStorageSpace);
                // The leading character is blanked after formatting so it shows in only one
                // prompt.
                mgr.Hot.SuccessNoise = ' ';
                mgr.SetDisplay(prompt);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotItem();
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
            }
            else if (mgr.RX.StartsWith("*2"))
            {
                if (mgr.GenericSetCribBinFull(mgr.Hot.CribBin))
                    mgr.SetCurrentAction(RF_RETNEWFULLOK);
                else
                    mgr.SetCurrentAction(RF_RETNEWFULLBAD);
            }
            else
            {
                var Success = true;
                var LongValue = (Int32)0;
                // An empty reply skips the checks, so Enter alone sets the space to 0.
                if (string.IsNullOrEmpty(mgr.RX) == false)
                {
                    if (mgr.IsAllNumeric(mgr.RX) == false)
                        Success = false;
                    else if (mgr.RX.Length > 8)
                        Success = false;
                    else
                    {
                        LongValue = mgr.atol(mgr.RX);
                        if (LongValue > mgr.ULONG_MAX || LongValue < 0)
                            Success = false;
                    }
                }
                if (Success)
                {
                    if (mgr.GenericSetStorageSpace(mgr.Hot.CribBin, LongValue))
                    {
                        mgr.Hot.CribBinStorageSpaceDestination = LongValue;
                        mgr.SetCurrentAction(RF_RETNEWSPACEOK);
                    }
                    else
                        mgr.SetCurrentAction(RF_RETNEWSPACEBAD);
                }
                else
                    mgr.SetCurrentAction(RF_RETNEWSPACEBAD);
            }
            return true;
        }

        /// <summary>
        /// Inactive lot. "*4" or an empty reply drops the lot and continues without one; "*1" looks
        /// the lot up for this item. A lot that cannot be found leads to the bad lot state.
        /// </summary>
        private static bool RetNewLotInactive(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var prompt = string.Format("*$_14!{0,-20}\r\nLOT INACTIVE\r\nF1=USE ANYWAY\r\nF4=CANCEL", mgr.Fit(mgr.Hot.LotNumber, 20));
                mgr.SetDisplay(prompt);
            }
            else if (mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
            {
                mgr.Hot.LotNumber = string.Empty;
                mgr.RetNewNextStop();
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                // Choosing "use anyway" looks up the lot whether or not it is inactive, so an
                // inactive lot of this item resolves and is used.
                var LN = ValviVik.CribMaster.Data.LotNumber.GetFirst(@"LotNumber={0} AND LotItemNumber = {1}", string.Empty, mgr.Hot.LotNumber, mgr.Hot.ItemID);
                if (LN != null)
                {
                    mgr.Hot.LotNumberAuto = LN.LotNo;
                    mgr.RetNewNextStop();
                }
                else
                    mgr.SetCurrentAction(RF_RETNEWBADLOTNUMBER);
            }
            return true;
        }
        /// <summary>
        /// Expired lot. "*1" finds only lots not marked inactive, so an expired lot that is also
        /// inactive still goes to the bad lot state.
        /// </summary>
        private static bool RetNewLotExpired(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var prompt = string.Format("*$_14!{0,-20}\r\nLOT EXPIRED\r\nF1=USE ANYWAY\r\nF4=CANCEL", mgr.Fit(mgr.Hot.LotNumber, 20));
                mgr.SetDisplay(prompt);
            }
            else if (mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
            {
                mgr.Hot.LotNumber = string.Empty;
                mgr.RetNewNextStop();
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                var LN = ValviVik.CribMaster.Data.LotNumber.GetFirst(@"LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", string.Empty, mgr.Hot.LotNumber, mgr.Hot.ItemID);
                if (LN != null)
                {
                    mgr.Hot.LotNumberAuto = LN.LotNo;
                    mgr.RetNewNextStop();
                }
                else
                    mgr.SetCurrentAction(RF_RETNEWBADLOTNUMBER);
            }
            return true;
        }

        /// <summary>
        /// Any reply clears the lot and lets RetNewNextStop prompt again.
        /// </summary>
        private static bool RetNewBadLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var prompt = string.Format("*$_1234!{0,-20}\r\nUNKNOWN LOT NUMBER\r\nF4=CANCEL", mgr.Fit(mgr.Hot.LotNumber, 20));
                mgr.SetDisplay(prompt);
            }
            else
            {
                mgr.Hot.LotNumber = string.Empty;
                mgr.RetNewNextStop();
            }
            return true;
        }

        /// <summary>
        /// Prompts for the field at CurrentUserTable and reads the reply. With no value, the prompt
        /// shows "ENTER &lt;name&gt;"; otherwise it shows the name with the id, plus the user name
        /// when there is one. An empty required field offers F4 cancel, an empty optional field
        /// offers F1 skip, and a field with a value offers ENTER to keep it.
        /// </summary>
        private static bool RetNewGetUserValue(RFMgr mgr, bool fOut)
        {
            int HeType;
            var UDFList = ValviVik.CribMaster.Data.Util.UserTableInfoList.GlobalList;
            if (fOut)
            {
                string Xn;
                string disp;
                if (string.IsNullOrEmpty(mgr.Hot.UserID[mgr.Hot.CurrentUserTable]) && string.IsNullOrEmpty(mgr.Hot.UserName[mgr.Hot.CurrentUserTable]))
                    disp = string.Format("ENTER {0}", UDFList[mgr.Hot.CurrentUserTable].Name);
                else
                {
                    if (string.IsNullOrEmpty(mgr.Hot.UserName[mgr.Hot.CurrentUserTable]))
                        Xn = mgr.Hot.UserID[mgr.Hot.CurrentUserTable];
                    else
                        Xn = string.Format("{0}: {1}", mgr.Hot.UserID[mgr.Hot.CurrentUserTable], mgr.Hot.UserName[mgr.Hot.CurrentUserTable]);
                    disp = string.Format("{0}: {1}", UDFList[mgr.Hot.CurrentUserTable].Name, Xn);
                }
                if (string.IsNullOrEmpty(mgr.Hot.UserID[mgr.Hot.CurrentUserTable]))
                {
                    if (UDFList[mgr.Hot.CurrentUserTable].IsRequired(mgr.Hot.UserContext))
                        Xn = string.Format("4!{0,-20}\r\nF4=CANCEL", mgr.Fit(disp, 20));
                    else
                        Xn = string.Format("14!{0,-20}\r\nF1=SKIP", mgr.Fit(disp, 20));
                }
                else /* Actual value is already present */
                    Xn = string.Format("14!{0,-20}\r\nSCAN DESIRED VALUE\r\nENTER=KEEP", mgr.Fit(disp, 20));
                mgr.SetDisplay(Xn);
            }
            else if (string.IsNullOrEmpty(mgr.RX) && string.IsNullOrEmpty(mgr.Hot.UserID[mgr.Hot.CurrentUserTable])) /* empty and there was no prompted value */
                mgr.SetCurrentAction(RF_RETNEWBADUDF);
            else if (string.IsNullOrEmpty(mgr.RX) && string.IsNullOrEmpty(mgr.Hot.UserID[mgr.Hot.CurrentUserTable]) == false) /* no keys and there was a prompted value */
            {
                // TakeEmptyUserID is set for this slot when Enter keeps the present value, when F1
                // skips, and when a typed value is valid.
                mgr.Hot.TakeEmptyUserID[mgr.Hot.CurrentUserTable] = true;
                mgr.RetNewNextStop();
            }
            else if (mgr.RX.StartsWith("*1")) /* skip key, value of F1 scan event or F1 key press */
            {
                mgr.Hot.TakeEmptyUserID[mgr.Hot.CurrentUserTable] = true;
                mgr.RetNewNextStop();
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                // Cancel clears the employee and returns to item scan.
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
            }
            else if (mgr.LikeEmployeeID(mgr.RX))
                RetNewEmployee(mgr, false);
            else if (mgr.LikeCribBinID(mgr.RX))
                RetNewScanItem(mgr, false);
            else if (mgr.LikeItemID(mgr.RX))
                RetNewScanItem(mgr, false);
            else if (mgr.LikeUDFID(mgr.RX) != 0)
            {
                // The 1-based index from LikeUDFID picks the slot, so "/X42" matching index 3
                // validates "42" against slot 2.
                HeType = mgr.LikeUDFID(mgr.RX);
                var X = mgr.RX.Substring(2);
                if (mgr.ValidateUserID(HeType - 1, X, false))
                    mgr.RetNewNextStop();
                else
                {
                    // CurrentUserTable is pointed at the failing field so RetNewBadUDF can name
                    // it.
                    mgr.Hot.CurrentUserTable = HeType - 1;
                    mgr.SetCurrentAction(RF_RETNEWBADUDF);
                }
            }
            else
            {
                var RecvdValue = mgr.RX;
                // Adding one and then subtracting one keeps the current slot; a typed value is
                // always checked against the field being prompted.
                HeType = mgr.Hot.CurrentUserTable + 1;
                if (mgr.ValidateUserID(HeType - 1, RecvdValue , false))
                {
                    mgr.Hot.TakeEmptyUserID[mgr.Hot.CurrentUserTable] = true;
                    mgr.RetNewNextStop();
                }
                else
                {
                    mgr.Hot.CurrentUserTable = HeType - 1;
                    mgr.SetCurrentAction(RF_RETNEWBADUDF);
                }
            }
            return true;
        }

        /// <summary>
        /// Lot step. "*4" or empty returns to item scan. A raw lot, "/L" plus lot, or "/$L" plus
        /// lot is accepted: "/LABC" and "/$LABC" both give "ABC". The lot is then checked for
        /// expiry, then for being inactive, then looked up among active lots, and finally created
        /// when allowed.
        /// </summary>
        private static bool RetNewLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else if (mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
            else
            {
                mgr.Hot.LotNumber = mgr.RX;
                if (mgr.RX.Length > 2 && mgr.RX[0] == '/' && mgr.RX[1] == 'L')
                    mgr.Hot.LotNumber = mgr.RX.Substring(2);
                // "/$L" does not match the "/L" test above, because its second character is '$'.
                if (mgr.RX.Length > 3 && mgr.RX[0] == '/' && mgr.RX[1] == '$' && mgr.RX[2] == 'L')
                    mgr.Hot.LotNumber = mgr.RX.Substring(3);
                if (mgr.GenericIsLotExpired(mgr.Hot.ItemID, mgr.Hot.LotNumber))
                    mgr.SetCurrentAction(RF_RETNEWLOTEXPIRED);
                else if (mgr.GenericIsLotInactive(mgr.Hot.ItemID, mgr.Hot.LotNumber))
                    mgr.SetCurrentAction(RF_RETNEWLOTINACTIVE);
                else
                {
                    var LN = ValviVik.CribMaster.Data.LotNumber.GetFirst(@"LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", string.Empty, mgr.Hot.LotNumber, mgr.Hot.ItemID);
                    if (LN != null)
                    {
                        mgr.Hot.LotNumberAuto = LN.LotNo;
                        mgr.RetNewNextStop();
                    }
                    else if (mgr.fDynamicallyAddLotNumbers)
                    {
                        // When dynamic lots are enabled, an unknown lot is created for this item,
                        // and the saved copy supplies the lot record number.
                        LN = ValviVik.CribMaster.Data.LotNumber.Create();
                        LN.LotItemNumber = mgr.Hot.ItemID;
                        LN.LotNumberMember = mgr.Hot.LotNumber;
                        LN = LN.Save();
                        mgr.Hot.LotNumberAuto = LN.LotNo;
                        mgr.RetNewNextStop();
                    }
                    else
                        mgr.SetCurrentAction(RF_RETNEWBADLOTNUMBER);
                }
            }
            return true;
        }

        private static bool RetNewFailed(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The error text is fitted to 20 characters and placed in this action's own prompt
                // template.
                var p = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.IssueErrorText, 20));
                mgr.SetDisplay(p);
            }
            else
            {
                // Any reply clears the employee and restarts at item scan.
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
            }
            return true;
        }
        /// <summary>
        /// Shown after RetNewReturnIt caught an exception; any reply clears the employee and
        /// returns to item scan.
        /// </summary>
        private static bool RetNewDBException(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
            {
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
            }
            return true;
        }

        /// <summary>
        /// Any reply lets RetNewNextStop ask again.
        /// </summary>
        private static bool RetNewBadEmployee(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
                mgr.RetNewNextStop();
            return true;
        }

        /// <summary>
        /// Any reply lets RetNewNextStop ask for the quantity or whatever step is due.
        /// </summary>
        private static bool RetNewBadQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
                mgr.RetNewNextStop();
            return true;
        }

        private static bool RetNewBadUDF(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string prompt;
                var UDFList = ValviVik.CribMaster.Data.Util.UserTableInfoList.GlobalList;
                // An index of -1, or 6 or more, is outside the six fields, so generic text is
                // shown instead of a field name.
                if (mgr.Hot.CurrentUserTable == -1 || mgr.Hot.CurrentUserTable >= 6)
                    prompt = "*$_1234!INVALID\r\nUSER DEFINED VALUE\r\nPress Enter Key";
                else
                    prompt = string.Format("*$_1234!INVALID\r\n{0,-20}\r\nPress Enter Key", mgr.Fit(UDFList[mgr.Hot.CurrentUserTable].Name, 20));
                mgr.SetDisplay(prompt);
            }
            else
                mgr.RetNewNextStop();
            return true;
        }
        /// <summary>
        /// Quantity step. Empty is rejected, "*4" drops the item, and barcodes for employee, bin,
        /// bin prefix, item or user field are routed to their handlers. A "/Q" prefix is removed,
        /// and the value must be one to eight digits and above zero. "/Q12" sets ItemQuantity 12
        /// and saves the return; "0" goes to BADQUANTITY.
        /// </summary>
        private static bool RetNewQuantity(RFMgr mgr, bool fOut)
        {
            int HeType;
            if (fOut)
            {
                var p = string.Format("#4!{0,-40}\r\nEnter Quantity", mgr.Fit(mgr.Hot.ItemName, RF_CHECKBADID));
                mgr.SetDisplay(p);
            }
            else if (string.IsNullOrEmpty(mgr.RX))
                mgr.SetCurrentAction(RF_RETNEWBADQUANTITY);
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotItem();
                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
            }
            else if (mgr.LikeEmployeeID(mgr.RX))
                RetNewEmployee(mgr, false);
            else if (mgr.LikeCribBinID(mgr.RX))
                RetNewScanItem(mgr, false);
            else if (mgr.LikeCribBinPrefixID(mgr.RX))
                RetNewScanItem(mgr, false);
            else if (mgr.LikeItemID(mgr.RX))
                RetNewScanItem(mgr, false);
            else if (mgr.LikeUDFID(mgr.RX) != 0)
            {
                HeType = mgr.LikeUDFID(mgr.RX);
                var X = mgr.RX.Substring(2);
                if (mgr.ValidateUserID(HeType - 1, X, false))
                    mgr.RetNewNextStop();
                else
                {
                    mgr.Hot.CurrentUserTable = HeType - 1;
                    mgr.SetCurrentAction(RF_RETNEWBADUDF);
                }
            }
            else
            {
                // The prefix is removed from mgr.RX itself. "/Q" alone is not stripped, because it
                // is only two characters, and it then fails the numeric check.
                if (mgr.RX.Length > 2 && mgr.RX[0] == '/' && mgr.RX[1] == 'Q') /* Friendly quantity */
                    mgr.RX = mgr.RX.Substring(2);
                var LongValue = (Int32)0;
                var Success = true;
                if (string.IsNullOrEmpty(mgr.RX) == false)
                {
                    if (mgr.IsAllNumeric(mgr.RX) == false)
                        Success = false;
                    else if (mgr.RX.Length > 8)
                        Success = false;
                    else
                    {
                        LongValue = mgr.atol(mgr.RX);
                        if (LongValue > mgr.ULONG_MAX || LongValue <= 0)
                            Success = false;
                    }
                }
                if (Success)
                {
                    mgr.Hot.ItemQuantity = LongValue;
                    mgr.RetNewReturnIt();
                }
                else
                    mgr.SetCurrentAction(RF_RETNEWBADQUANTITY);
            }
            return true;
        }
        /// <summary>
        /// Bin list. "*1" or "*2" chooses the first or second bin shown and rescans it as "/B" plus
        /// that bin. "*3" sets the scroll state, "*4" returns to item scan, and any other input is
        /// treated as a scan.
        /// </summary>
        private static bool RetNewScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            else if (mgr.RX.StartsWith("*1") || mgr.RX.StartsWith("*2"))
            {
                string NewCribBin;
                if (mgr.RX.StartsWith("*1"))
                    NewCribBin = mgr.Scroll.CribBin[0];
                else
                    NewCribBin = mgr.Scroll.CribBin[1];
                mgr.RX = string.Format("/B{0}", NewCribBin);
                RetNewScanItem(mgr, false);
            }
            else if (mgr.RX.StartsWith("*3"))
                mgr.SetCurrentAction(RF_RETNEWSCROLL);
            else if (mgr.RX.StartsWith("*4"))
                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
            else
                RetNewScanItem(mgr, false);
            return true;
        }
    }
}
