/*
 * Returns checked-out items from a handheld workflow and supplies the helpers and screen handlers
 * around that return. CheckoutReturn turns the checkout records in pCheck into one saved return
 * batch, splitting the entered quantity across those records. Helpers validate or create the
 * alternate crib bin the items go back to, check reason codes, and step through groups of checkout
 * records. Each static screen handler takes (mgr, fOut): with fOut true it sets the display text,
 * otherwise it acts on mgr.RX and picks the next action. State passes between them through
 * mgr.Hot; for example, Hot.RelocateDestinationCribBin set by CheckoutIsValidAlternateCribBin is
 * read later by CheckoutReturn.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using CoreBOL = ValviVik.CribMaster.BOL;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Returns 1 when the batch saves and 0 when the manager cannot be created or Save throws.
        /// The return mode picks the return code: 1 and 2 give Not_Usable, 3 gives
        /// Return_Calibration, and any other value gives Return_Standard. Hot.ItemQuantity is
        /// handed out over pCheck in list order, with each record taking up to its own quantity.
        /// For example, 5 items over records holding 3 and 4 gives bins of 3 and 2, and the loop
        /// stops once nothing is left.
        /// </summary>
        int CheckoutReturn(int mode)
        {
            int retv = 0;
            int max;
            int num;
            CoreBOL.Managers.IssueManager.ReturnBin bin;
            // If Create returns null, nothing is added or saved and the method returns 0.
            CoreBOL.Managers.IssueManager.ReturnManager returnMgr = CoreBOL.Managers.IssueManager.ReturnManager.Create();
            if (returnMgr != null)
            {
                // Reusing Hot.ReturnBatchID lets successive returns join the same batch. The id
                // that comes back from Save is written back to Hot at the end.
                returnMgr.BatchId = Hot.ReturnBatchID;
                returnMgr.EmployeeID = Hot.EmployeeID;
                returnMgr.User1 = Hot.UserID[0];
                returnMgr.User2 = Hot.UserID[1];
                returnMgr.User3 = Hot.UserID[2];
                returnMgr.User4 = Hot.UserID[3];
                returnMgr.User5 = Hot.UserID[4];
                returnMgr.User6 = Hot.UserID[5];
                // max counts the quantity still to be handed out. It can end above zero if the
                // records hold fewer items than were entered.
                max = Hot.ItemQuantity;
                if (pCheck != null && pCheck.Count != 0)
                {
                    foreach (var check in pCheck)
                    {
                        if (max <= 0)
                        {
                            break;
                        }
                        // Quantity is nullable. When it is null the lifted comparison is false, so
                        // the record takes all that remains and .Value is never read.
                        if (max >= check.Quantity)
                        {
                            num = check.Quantity.Value;
                        }
                        else
                        {
                            num = max;
                        }
                        max -= num;
                        //if power scan use user values from checkout
                        if (fPowerReturn)
                        {
                            // returnMgr holds a single set of employee and user fields. With
                            // several records, each one overwrites the blank-on-scanner fields, so
                            // the values from the last record processed are what remain at Save.
                            if (string.IsNullOrEmpty(Hot.EmployeeID))
                            {
                                returnMgr.EmployeeID = check.Employee;
                            }
                            if (string.IsNullOrEmpty(Hot.UserID[0]))
                            {
                                returnMgr.User1 = check.User1;
                            }
                            if (string.IsNullOrEmpty(Hot.UserID[1]))
                            {
                                returnMgr.User2 = check.User2;
                            }
                            if (string.IsNullOrEmpty(Hot.UserID[2]))
                            {
                                returnMgr.User3 = check.User3;
                            }
                            if (string.IsNullOrEmpty(Hot.UserID[3]))
                            {
                                returnMgr.User4 = check.User4;
                            }
                            if (string.IsNullOrEmpty(Hot.UserID[4]))
                            {
                                returnMgr.User5 = check.User5;
                            }
                            if (string.IsNullOrEmpty(Hot.UserID[5]))
                            {
                                returnMgr.User6 = check.User6;
                            }
                        }
                        /** setup the return bin with the correct returncode**/
                        CoreBOL.Managers.IssueManager.ReturnCodes returnCode;
                        // Modes 1 (scrap) and 2 are not usable, 3 is return to calibration,
                        // anything else is a standard return. The screen handlers pass 1 for scrap,
                        // 2 for not-usable returns, 3 for calibration returns and 0 otherwise.
                        if (mode == 1 || mode == 2)
                        {
                            returnCode = CoreBOL.Managers.IssueManager.ReturnCodes.Not_Usable;
                        }
                        else
                        {
                            if (mode == 3)
                            {
                                returnCode = CoreBOL.Managers.IssueManager.ReturnCodes.Return_Calibration;
                            }
                            else
                            {
                                returnCode = CoreBOL.Managers.IssueManager.ReturnCodes.Return_Standard;
                            }
                        }
                        // Each checkout record gets its own return bin carrying the code chosen
                        // above. The fields below are then set on that bin.
                        bin = returnMgr.ReturnList.Add(check, returnCode);
                        // An alternate destination chosen on the confirm screen replaces the crib
                        // bin the return bin would otherwise use.
                        if (!string.IsNullOrEmpty(Hot.RetAltDestinationCribBin))
                        {
                            bin.CribBin = Hot.RetAltDestinationCribBin;
                        }
                        bin.TransReasonCode = Hot.TransReasonCode;
                        bin.StatusChangeReasonCode = Hot.StatusChangeReasonCode;
                        // Stores this record's share of the quantity computed above.
                        bin.Quantity = num;
                        /***serial return stuff***/
                        //int SerialUsage
                        if (Hot.SerialUsage != -1)
                        {
                            bin.Usage = Hot.SerialUsage;
                        }
                        //string SerialId
                        if (!string.IsNullOrEmpty(Hot.SerialId))
                        {
                            // Serialized returns are tied to the master crib. A relocation bin is
                            // applied after the alternate bin, so when both are set the relocation
                            // bin wins.
                            bin.HomeCrib = Hot.MasterCrib;
                            if (!string.IsNullOrEmpty((Hot.RelocateDestinationCribBin)))
                            {
                                bin.CribBin = Hot.RelocateDestinationCribBin;
                            }
                        }
                    }
                    // Leftover quantity is handled only for non-serial standard returns, with
                    // express return on. It goes to the crib bin of the first checkout record. For
                    // example, 5 entered against records totalling 3 adds one more bin of 2.
                    // pCheck[0] exists because the list was checked to be non-empty.
                    if (string.IsNullOrEmpty(Hot.SerialId) && (mode != 1 && mode != 2 && mode != 3) && max > 0)
                    {
                        if (fReturnExpress)
                        {
                            var crib_bin = Data.STATION.Get(pCheck[0].CribBin);
                            if (crib_bin != null)
                            {
                                num = max;
                                bin = returnMgr.ReturnList.Add(crib_bin);
                                bin.Quantity = num;
                                if (Hot.LotNumberAuto != 0)
                                {
                                    // A LotNumberAuto of 0 means no automatic lot, so LotNo is
                                    // left alone.
                                    bin.LotNo = Hot.LotNumberAuto;
                                }
                            }
                        }
                    }
                }
                try
                {
                    // Save returns the manager to use from here on. Its BatchId is kept for the
                    // next return, and 0 is stored when it has none.
                    returnMgr = (CoreBOL.Managers.IssueManager.ReturnManager)returnMgr.Save();
                    Hot.ReturnBatchID = returnMgr.BatchId.GetValueOrDefault(0);
                    retv = 1;
                }
                catch (Exception exp)
                {
                    // Only the innermost exception is logged. retv stays 0, so the caller goes to
                    // its failure screen.
                    StaticLogger<RFMgr.Debug>.LogErrorException($"Error processing action (CheckoutReturn): #{CurrentAction}", ExceptionHelper.GetInnermostException(exp));
                    var message = ExceptionHelper.GetInnermostMessage(exp);

                }
            }
            return retv;
        }

        /// <summary>
        /// True only when a STATION record exists for the exact crib bin text.
        /// </summary>
        private bool GenericIsValidCribBin(string TheCribBin)
        {
            if (Data.STATION.Get(TheCribBin) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A prefix is valid when its crib is in the crib cache and SecurityOK allows it. The
        /// &amp;&amp; means SecurityOK is not asked about cribs that are not in the cache.
        /// </summary>
        private bool GenericIsValidCribBinPrefix(string Prefix)
        {
            var result = false;
            var tmpCrib = Data.STATION.CribOf(Prefix);
            if (ValviVik.CribMaster.Data.Crib.GetCachedCrib(tmpCrib) != null && SecurityOK(tmpCrib))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns the id of the crib space whose CribBinPrefix equals Prefix. If there is none, it
        /// creates one from the crib and bin parts of the prefix, with a Large box size, then reads
        /// it back by the same prefix to get its id. Returns 0 if that read finds nothing.
        /// </summary>
        private int GenericGetSpaceID(string Prefix)
        {
            var rv = 0;

            var cribSpace = Data.CribSpace.GetFirst("CribBinPrefix={0}", string.Empty, Prefix);
            if (cribSpace != null)
            {
                rv = cribSpace.CribSpaceId;
            }
            else
            {
                cribSpace = Data.CribSpace.Create();
                cribSpace.Crib = (short)Data.STATION.CribOf(Prefix);
                cribSpace.BinPrefix = Data.STATION.BinOf(Prefix);
                cribSpace.BoxSize = "Large";
                cribSpace.Description = "System Generated";
                cribSpace.Save();
                cribSpace = Data.CribSpace.GetFirst("CribBinPrefix={0}", string.Empty, Prefix);
                if (cribSpace != null)
                {
                    rv = cribSpace.CribSpaceId;
                }
            }
            return rv;
        }

        /// <summary>
        /// Returns a crib bin for the item under Prefix, either an existing one or a newly created
        /// one. On failure it returns one of the message strings instead, so callers must tell a
        /// bin from a message. The result is empty when the alternate-location option is neither
        /// Area nor AreaAllowingCreate. Sets Hot.CribBinPrefix, and on success may set
        /// Hot.fCribBinNewlyCreated.
        /// </summary>
        private string CheckoutNewPrefixToCribBin(string Prefix, string ItemNumber)
        {
            string st = string.Empty;

            // The option defaults to Area when no global setting exists.
            var option = Data.Util.GlobalSettingsCache.Get("Options", "ReturnToAltLocationOption", (int)Data.ReturnToAltLocationOption.Area);
            if (option == (int)Data.ReturnToAltLocationOption.Area
                || option == (int)Data.ReturnToAltLocationOption.AreaAllowingCreate)
            {
                int iRetryCount;
                string strCribBinWildCard;
                // With plain Area, a prefix whose crib fails InSameArea against the master crib
                // is rejected, and the area is kept for the message screen.
                if (option == (int)Data.ReturnToAltLocationOption.Area && !Data.Crib.InSameArea(Hot.MasterCrib, Data.STATION.CribOf(Prefix)))
                {
                    // Hot.WrongArea is what CheckoutCribSpaceNotInArea shows on its message
                    // screen.
                    var Crb = Data.Crib.GetCachedCrib(Data.STATION.CribOf(Prefix));
                    Hot.WrongArea = Crb.CribArea;
                    st = CoreBOL.Properties.Resources.IDS_SPACENOTINCURRENTAREA;
                    return st;
                }

                strCribBinWildCard = "%";
                Hot.CribBinPrefix = Prefix;
                var str = Prefix;
                // Builds a LIKE pattern under the prefix, whether or not it ends in a dash. For
                // example, "12-A-" and "12-A" both become "12-A-%". The filter also skips bins
                // whose BinType is 1.
                str = str.TrimEnd('-');
                var cribBinPattern = string.Format("{0}-{1}", str, strCribBinWildCard);
                var cribBinWildCard = "CribBin like {0} and Item={1} and (BinType IS NULL OR BinType <> 1) ";

                iRetryCount = 0;
                // The count decides between reusing an existing bin for this item (one or more
                // matches) and creating a new one (none).
                iRetryCount = Data.STATION.Count(cribBinWildCard, cribBinPattern, ItemNumber);
                if (iRetryCount == 0)
                {
                    //launch into create using wildcard
                    if (SomethingPermittedWithCribBin("Crib/Bin", "Add Crib/Bin", Data.STATION.CribOf(Prefix)))
                    {
                        bool succeed = false;
                        // If a crib space exists or can be made for the prefix, its id is passed
                        // on. Otherwise -1, -1 is passed. On success,
                        // CreateUniqueCribBinWithPrefix writes the new crib bin into st, trying at
                        // most MaxNewCribBinAttempts times.
                        int CribSpaceID = GenericGetSpaceID(Prefix);
                        if (CribSpaceID != 0)
                        {
                            succeed = CoreBOL.Managers.BinManager.BinManager.CreateUniqueCribBinWithPrefix(Prefix, ItemNumber, ref st, MaxNewCribBinAttempts, 0, CribSpaceID);
                        }
                        else
                        {
                            succeed = CoreBOL.Managers.BinManager.BinManager.CreateUniqueCribBinWithPrefix(Prefix, ItemNumber, ref st, MaxNewCribBinAttempts, -1, -1);
                        }

                        if (succeed == false)
                        {
                            // On failure the prefix is cleared and st becomes the cannot-create
                            // message, which replaces anything written into st.
                            Hot.CribBinPrefix = "";
                            st = CANNOTCREATECRIBBIN;
                        }
                        if (succeed == true)
                        {
                            Hot.fCribBinNewlyCreated = true;
                        }
                    }
                    else
                    {
                        st = NOPERMISSION;
                    }
                }
                else if (iRetryCount >= 1)
                {
                    // Reuses the first matching bin. If the read finds nothing, st stays empty.
                    var tmpStat = Data.STATION.GetFirst(cribBinWildCard, string.Empty, cribBinPattern, ItemNumber);
                    if (tmpStat != null)
                    {
                        st = tmpStat.CribBin;
                    }

                }
            }
            return st;
        }

        /// <summary>
        /// True when every character is a digit, an uppercase letter A-Z or '-'. The loop stops at
        /// the first other character. "12-AB" passes, "12-ab" fails, and an empty string passes.
        /// SomeID must not be null, because Length is read.
        /// </summary>
        private bool GeneralContainsLegalScanCharacters(string SomeID)
        {
            int i;
            bool bRetVal = true;
            int iMax = SomeID.Length;
            for (i = 0; ((i < iMax) && (bRetVal == true)); i++)
            {
                if ((SomeID[i] < '0') || (SomeID[i] > '9'))
                {
                    if ((SomeID[i] < 'A') || (SomeID[i] > 'Z'))
                    {
                        if (SomeID[i] != '-')
                        {
                            bRetVal = false;
                        }
                    }

                }

            }
            return bRetVal;
        }

        /// <summary>
        /// Allows lengths up to and including the crib bin size given by BinGenerator.
        /// </summary>
        private bool GeneralCribBinSizeOK(string SomeID)
        {
            var fResult = false;

            if (SomeID.Length <= Data.Util.BinGenerator.GetCribBinSize())
            {
                fResult = true;
            }

            return fResult;
        }

        /// <summary>
        /// Finds the crib space with the longest CribBinPrefix that is a leading part of CribBin,
        /// returning 0 when none matches. For crib 12 and "12-ABC", BinsPrefix is 3. The loop then
        /// tries "12-ABC", "12-AB" and "12-A", but never the bare "12-".
        /// </summary>
        private int GenericSpaceLocator(string CribBin)
        {
            //locate CribSpace
            Data.CribSpace CSpace = Data.CribSpace.Create();
            // This is the length of the crib number text plus one for the separator after it.
            int BinsPrefix = string.Format("{0}", Data.STATION.CribOf(CribBin)).Length + 1;
            int i;
            int TheReturnSpaceIndex = 0;
            for (i = CribBin.Length; ((i > BinsPrefix) && (TheReturnSpaceIndex == 0)); i--)
            {
                String TrimmedCribBin;
                TrimmedCribBin = CribBin.Substring(0, i); //less than 0 only an issue with ZERO chars
                CSpace = Data.CribSpace.GetFirst("CribBinPrefix={0}", string.Empty, TrimmedCribBin);
                if (CSpace != null)
                {
                    TheReturnSpaceIndex = CSpace.CribSpaceId;
                }
            }
            return TheReturnSpaceIndex;
        }

        /// <summary>
        /// Result codes: 1 means the bin is accepted and Hot.RelocateDestinationCribBin is set. 2
        /// means an empty bin exists but editing is not permitted, 3 means creating is not
        /// permitted, and 4 means the bin holds another item. 5 means illegal characters, 6 means
        /// too long, and 7 means the new bin could not be set up. Permissions are checked against
        /// Hot.MasterCrib, not the crib in CribBin, and a MasterCrib of 0 always yields 2 or 3.
        /// </summary>
        private int CheckoutIsValidAlternateCribBin(string CribBin, string ItemID)
        {
            int tmpRetv = 0;

            Data.STATION tmpRealStat = Data.STATION.GetFirst("CribBin={0}", string.Empty, CribBin);
            if (tmpRealStat != null)
            {
                //crib/bin exists
                //check to see if this item is empty
                if (String.IsNullOrEmpty(tmpRealStat.Item) == true)
                {
                    //occupy this bin
                    if (Hot.MasterCrib != 0 && SomethingPermittedWithCribBin("Crib/Bin", "Edit Crib/Bin", Hot.MasterCrib))
                    {
                        //save to real STATION
                        tmpRealStat.Item = ItemID;
                        // An existing bin with no item is claimed for this item and saved before
                        // the return is made.
                        tmpRealStat.Save();
                        Hot.RelocateDestinationCribBin = CribBin;
                        tmpRetv = 1;
                    }
                    else
                    {
                        tmpRetv = 2;//no permission to edit cribin
                    }
                }
                else
                {
                    //check to see if the item number is the same
                    if (tmpRealStat.Item.Equals(ItemID, StringComparison.OrdinalIgnoreCase) == true)
                    {
                        // Item numbers match ignoring case.
                        Hot.RelocateDestinationCribBin = CribBin;
                        tmpRetv = 1;
                    }
                    else
                    {
                        tmpRetv = 4;
                    }
                }
            }
            else
            { //see if it contains any funny characters or exceeds the max length
                // Characters are checked before length, so a long bin with illegal characters
                // reports 5, not 6.
                if (GeneralContainsLegalScanCharacters((CribBin)) == true)
                {
                    if (GeneralCribBinSizeOK((CribBin)) == true)
                    {

                        //create bin.
                        if (Hot.MasterCrib != 0 && SomethingPermittedWithCribBin("Crib/Bin", "Add Crib/Bin", Hot.MasterCrib))
                        {
                            //'need CribSpaceID
                            var NewQuest_CribSpace = GenericSpaceLocator(CribBin);

                            //'Established It.  Now Create The Bin
                            bool succeeded = false;
                            // The new bin takes its crib and bin parts from CribBin. Its crib
                            // space comes from the longest matching prefix, and it is left unset
                            // when none matches.
                            tmpRealStat = Data.STATION.Create();
                            tmpRealStat.CribBin = CribBin;
                            tmpRealStat.Crib = (short)Data.STATION.CribOf(CribBin);
                            tmpRealStat.Bin = Data.STATION.BinOf(CribBin);
                            tmpRealStat.Item = ItemID;
                            if (NewQuest_CribSpace != 0)
                            {
                                tmpRealStat.CribSpaceId = NewQuest_CribSpace;
                            }

                            tmpRealStat.Comments = "System Generated";
                            // New system-generated bins are created with StopOrdering on and
                            // CountType 1.
                            tmpRealStat.StopOrdering = true;
                            tmpRealStat.CountType = 1;
                            string PrimSecMessage;
                            var cache = Data.Crib.GetCachedCrib(tmpRealStat.Crib);
                            if (cache != null)
                            {
                                succeeded = false;
                                // The bin is saved only when its crib is cached and
                                // InitPrimarySecondaryBin succeeds. Otherwise nothing is written
                                // and the result is 7.
                                succeeded = Data.STATION.InitPrimarySecondaryBin(cache, tmpRealStat, out PrimSecMessage);
                                if (succeeded == true)
                                    tmpRealStat.Save();
                            }
                            if (succeeded == true)
                            {
                                Hot.RelocateDestinationCribBin = CribBin;
                                // fCribBinNewlyCreated marks that this return created the bin.
                                Hot.fCribBinNewlyCreated = true;
                                tmpRetv = 1; //CRIB SPACE will be updated in the Create Machine
                            }
                            else
                            {
                                tmpRetv = 7;
                            }


                        }
                        else
                        {
                            tmpRetv = 3;//'no permission to create.  Decline.
                        }
                    }
                    else
                    {
                        tmpRetv = 6;//too long
                    }
                }
                else
                {
                    tmpRetv = 5;//bad chars
                }
            }
            return tmpRetv;
        }

        /// <summary>
        /// Moves CheckScrollIndex to the first record of the next group. A group is a run of
        /// adjacent records sharing the field that Ambig names: employee, one of the six user ids,
        /// serial id or crib bin. The list is expected to keep equal values together. Always
        /// returns 0. For employees [A, A, B], starting at 0 the index ends at 2.
        /// </summary>
        int CheckoutMoveNext()
        {
            string str;

            if (pCheck != null)
            {
                if (Ambig == AMBIG_EMPLOYEE)
                {
                    str = pCheck[CheckScrollIndex].Employee;
                    // The first pass compares the record with itself, so the index always moves at
                    // least one step while a later record exists. If the group runs to the end of
                    // the list, the index stops on the last record. Employees are compared
                    // ignoring case.
                    while (((CheckScrollIndex + 1) < pCheck.Count) && str.Equals(pCheck[CheckScrollIndex].Employee, StringComparison.OrdinalIgnoreCase))
                        CheckScrollIndex++;
                    if (CheckScrollIndex >= pCheck.Count)
                        CheckScrollIndex = 0;
                }
                if ((Ambig >= AMBIG_USER1) && (Ambig < (AMBIG_USER1 + 6)))
                {
                    int user_index;
                    // Ambig values from AMBIG_USER1 to AMBIG_USER1 + 5 map to user fields 1 to 6.
                    user_index = Ambig - AMBIG_USER1;
                    switch (user_index)
                    {
                        case 0:
                            str = pCheck[CheckScrollIndex].User1;
                            break;
                        case 1:
                            str = pCheck[CheckScrollIndex].User2;
                            break;
                        case 2:
                            str = pCheck[CheckScrollIndex].User3;
                            break;
                        case 3:
                            str = pCheck[CheckScrollIndex].User4;
                            break;
                        case 4:
                            str = pCheck[CheckScrollIndex].User5;
                            break;
                        case 5:
                            str = pCheck[CheckScrollIndex].User6;
                            break;
                        default:
                            str = string.Empty;
                            break;
                    }

                    var loopStatus = true;
                    // Unlike the other kinds, the index moves before each compare. It stops on the
                    // first record whose user value differs. For [x, x, y] starting at 0, it stops
                    // at 2.
                    while ((loopStatus == true) && ((CheckScrollIndex + 1) < pCheck.Count))
                    {
                        CheckScrollIndex++;
                        string junk;
                        switch (user_index)
                        {
                            case 0:
                                junk = pCheck[CheckScrollIndex].User1;
                                break;
                            case 1:
                                junk = pCheck[CheckScrollIndex].User2;
                                break;
                            case 2:
                                junk = pCheck[CheckScrollIndex].User3;
                                break;
                            case 3:
                                junk = pCheck[CheckScrollIndex].User4;
                                break;
                            case 4:
                                junk = pCheck[CheckScrollIndex].User5;
                                break;
                            case 5:
                                junk = pCheck[CheckScrollIndex].User6;
                                break;
                            default:
                                junk = "NULLnullNULLnull";
                                break;
                        }
                        // Two nulls count as equal. A null next to a non-null value counts as
                        // different, and that ends the group.
                        if (str == null)
                        {
                            if (junk != null)
                            {
                                loopStatus = false;
                            }
                        }

                        else if (junk == null)
                        {
                            loopStatus = false;
                        }

                        else
                        {
                            if (!str.Equals(junk, StringComparison.OrdinalIgnoreCase))
                            {
                                //not equal
                                loopStatus = false;
                            }
                        }
                    }
                    // Unlike the other kinds, this wraps to 0 when no later record starts a new
                    // group.
                    if (loopStatus == true)
                        CheckScrollIndex = 0;
                }
                if (Ambig == AMBIG_SERIALID)
                {
                    str = pCheck[CheckScrollIndex].SerialID;
                    // The static string.Equals treats null serial ids as equal to each other.
                    while (((CheckScrollIndex + 1) < pCheck.Count) && (string.Equals(str, pCheck[CheckScrollIndex].SerialID, StringComparison.OrdinalIgnoreCase)))
                        CheckScrollIndex++;
                    if (CheckScrollIndex >= pCheck.Count)
                        CheckScrollIndex = 0;
                }
                if (Ambig == AMBIG_CRIBBIN)
                {
                    // Crib bins pass through EIN and are then compared case-sensitively.
                    str = EIN(pCheck[CheckScrollIndex].CribBin);
                    while (((CheckScrollIndex + 1) < pCheck.Count) && (str.Equals(EIN(pCheck[CheckScrollIndex].CribBin))))
                        CheckScrollIndex++;
                    if (CheckScrollIndex >= pCheck.Count)
                        CheckScrollIndex = 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// TableNumber indexes UserTableInfoList.GlobalList. If that slot has no table, the ID
        /// itself is returned. If the table is "Employee", the name of an active employee with that
        /// ID is returned. For any other table, the name of the active record in that user table is
        /// returned. Returns empty when no active record is found. The result always passes through
        /// EIN.
        /// </summary>
        string FetchUserName(string ID, int TableNumber)
        {
            string rs = string.Empty;
            var userInfoList = UserTableInfoList.GlobalList;
            if (!string.IsNullOrEmpty(userInfoList[TableNumber].Table))
            {
                if (userInfoList[TableNumber].Table.Equals("Employee", StringComparison.OrdinalIgnoreCase))
                {
                    var employee = Data.EMPLOYEE.GetFirst("ID={0} AND (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE=0)", string.Empty, ID);
                    if (employee != null)
                    {
                        rs = employee.Name;
                    }
                }
                else
                {
                    var userRecord = ValviVik.CribMaster.Data.Util.UserTableInfoList.GlobalList[TableNumber].GetFirst("ID={0} AND (USERINACTIVE IS NULL OR USERINACTIVE=0)", string.Empty, ID) as IUserTableData;
                    if (userRecord != null)
                    {
                        rs = userRecord.Name;
                    }
                }
            }
            else
            {
                rs = ID;
            }
            return EIN(rs);
        }

        /// <summary>
        /// Looks up the item in a crib bin. It returns the description from PickDescFromStat after
        /// Trunc, and sets pType to the item type and pSerialized to true when Serialized is 1.
        /// With no matching bin the outputs stay 0 and false and the text is empty before EIN.
        /// </summary>
        string FetchItemDescription(string CribBin, out int pType, out bool pSerialized)
        {
            string rs = string.Empty;
            pSerialized = false;
            pType = 0;
            var station = Data.STATION.GetFirst("CribBin={0}", string.Empty, CribBin);
            if (station != null)
            {
                rs = Trunc(PickDescFromStat(station));
                pType = station.ItemType.Value;
                pSerialized = (station.Serialized.GetValueOrDefault(0) == 1);
            }

            return EIN(rs);
        }

        /// <summary>
        /// Gives the review field that follows Index and has a value in Hot, or 0 when none is
        /// left. The order is employee, crib bin, then user ids 1 to 6. Index 0 starts the cycle,
        /// and passing CHECK_REVIEW_USER6 goes back to employee. Each later field is the first one
        /// tested whose id is greater than Index and whose Hot value is not empty.
        /// </summary>
        int CheckoutGetNextReview(int Index)
        {
            //  Return the reviewID of the checkout item.

            //  For no particular reason, the look is more easier to
            //  read if you do Employee first.
            if (((Index == 0) || (Index == CHECK_REVIEW_USER6)))
            {
                if (string.IsNullOrEmpty(Hot.EmployeeID) == false)
                    return CHECK_REVIEW_EMPLOYEE;
            }
            if ((Index < CHECK_REVIEW_CRIBBIN) &&
                (string.IsNullOrEmpty(Hot.CribBin) == false))
                return CHECK_REVIEW_CRIBBIN;
            if ((Index < CHECK_REVIEW_USER6))
            {
                for (int i = 0; i < 6; i++)
                {
                    if ((Index < (CHECK_REVIEW_USER1 + i)) &&
                        (string.IsNullOrEmpty(Hot.UserID[i]) == false))
                        return (CHECK_REVIEW_USER1 + i);
                }
            }

            return 0;
        }

        /// <summary>
        /// If LikeReasonCode matches, the first three characters are dropped. NewReason holds that
        /// shortened text even when the code turns out invalid. The code is valid only when a
        /// StatusReasonCodeExt row exists for it with the given status type.
        /// </summary>
        private bool ValidateStatusChangeReasonCode(string TReason, Data.GaugeStatuses Type, out string NewReason)
        {
            bool tmpRetv = false;
            NewReason = TReason;
            if (LikeReasonCode(TReason))
            {
                NewReason = TReason.Substring(3);
            }

            var statusReason = Data.StatusReasonCodeExt.GetFirst("StatusReasonCode={0} and SerialStatusNo={1}",
                string.Empty, NewReason, Type);
            if (statusReason != null)
            {
                tmpRetv = true;
            }
            return tmpRetv;
        }

        /// <summary>
        /// Uses the same three-character stripping as above. A found TransReason also stores its
        /// description in Hot.TransReasonCodeDesc for later screens.
        /// </summary>
        private bool ValidateReasonCode(string TReason, out string NewReason)
        {
            bool tmpRetv = false;
            NewReason = TReason;
            if (LikeReasonCode(TReason))
            {
                NewReason = TReason.Substring(3);
            }

            var transReason = Data.TransReason.Get(NewReason);

            //if parent table is not found: this mean the reason code in the transaction history must have been deleted.
            if (transReason != null)
            {
                Hot.TransReasonCodeDesc = transReason.TransReasonDescription;
                tmpRetv = true;
            }
            return tmpRetv;
        }

        /// <summary>
        /// Asks for the reason an item is unusable. F4 ("*4") clears the employee and goes to
        /// action 6. A valid reason is stored in Hot.StatusChangeReasonCode. The tests that follow
        /// run in a fixed order: the unusable-return reason setting first, then the general return
        /// reason setting, which preloads its default code, then a pending on-return checklist.
        /// Only when none applies is the return made here.
        /// </summary>
        private static bool CheckoutStatusReason(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay("@4!ENTER REASON FOR\r\nUNUSABLE STATUS\r\nF4=CANCEL");
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotEmployee();
                mgr.SetCurrentAction(6);
            }
            else
            {
                int t;
                string validReason;
                if (mgr.ValidateStatusChangeReasonCode(mgr.RX, Data.GaugeStatuses.Unusable, out validReason))
                {
                    mgr.RX = validReason;
                    mgr.Hot.StatusChangeReasonCode = mgr.RX;

                    if (Data.Util.GlobalSettingsCache.Get("Options","ReasonCode_RETNUNUSABLE", false))
                    {
                        mgr.Hot.TransReasonCode = string.Empty;
                        mgr.SetCurrentAction(RF_CHECKRETURNREASON);
                    }
                    else if (Data.Util.GlobalSettingsCache.Get("Options", "ReasonCode_RETN", false))
                    {
                        mgr.Hot.TransReasonCode = string.Empty;
                        mgr.Hot.TransReasonCode = Data.Util.GlobalSettingsCache.Get("Options", "ReasonCode_RETN_Def", "");
                        mgr.SetCurrentAction(RF_CHECKRETURNREASON);
                    }
                    else if (mgr.CheckListPendingEx(mgr.Hot.ItemID, (int)Data.CheckListStages.OnReturn))
                    {
                        mgr.SetCurrentAction(RF_CHECKOUTCHECKLIST);
                    }
                    else
                    {
                        // Not-usable returns use mode 2, and a positive
                        // CheckoutReturnToCalibration uses mode 3. Everything else is a standard
                        // return, mode 0.
                        if (mgr.Hot.CheckoutReturnNotUsable)
                        {
                            t = mgr.CheckoutReturn(2);
                        }
                        else if (mgr.Hot.CheckoutReturnToCalibration > 0)
                        {
                            t = mgr.CheckoutReturn(3);
                        }
                        else
                        {
                            t = mgr.CheckoutReturn(0);
                        }

                        // A result of 1 moves on to post-processing. Any other result goes to an
                        // error screen.
                        if (t == 1)
                        {
                            mgr.CheckoutPostProcessing();
                        }
                        else if (t == -1)
                        {
                            mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_CHECKFAILED);
                        }
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_CHECKBADSTATUSREASON);
                }
            }
            return true;
        }

        /// <summary>
        /// Any input after the failure message returns to menu 1.
        /// </summary>
        private static bool CheckoutFailed(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {

                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            return true;
        }

        /// <summary>
        /// Any input after the message returns to menu 3, where the prefix can be entered again.
        /// </summary>
        private static bool CheckoutInvalidCribBinPrefix(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {

                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_CHECKMENU3);
            }
            return true;
        }

        /// <summary>
        /// F1 ("*1") marks the return for calibration with 1 and replays "*6" into CheckoutMenu3.
        /// F2 or any other input sets -1 and replays "*1". F4 goes to action 6 without clearing the
        /// employee. CheckoutReturn later uses mode 3 only when this value is positive.
        /// </summary>
        private static bool CheckoutToCalibration(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {

                mgr.SetDisplay();
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.SetCurrentAction(6);
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                mgr.Hot.CheckoutReturnToCalibration = 1;
                mgr.RX = "*6";
                CheckoutMenu3(mgr, false);
            }
            else if (mgr.RX.StartsWith("*2"))
            {
                mgr.Hot.CheckoutReturnToCalibration = -1;
                mgr.RX = "*1";
                CheckoutMenu3(mgr, false);
            }
            else
            {
                mgr.Hot.CheckoutReturnToCalibration = -1;
                mgr.RX = "*1";
                CheckoutMenu3(mgr, false);
            }
            return true;
        }

        private static bool CheckoutCribSpaceNotInArea(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // Shows the area that CheckoutNewPrefixToCribBin stored in Hot.WrongArea. Any
                // input then clears it and goes back to menu 3.
                var s = string.Format("*_1234!CribSpace must be\r\nwithin Area\r\n{0}\r\nPress Enter Key", mgr.Hot.WrongArea);

                mgr.SetDisplay(s);
            }
            else
            {
                mgr.Hot.WrongArea = string.Empty;
                mgr.SetCurrentAction(RF_CHECKMENU3);
            }
            return true;
        }

        private static bool CheckoutCannotCreateCribBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The crib number shown is taken from the prefix held in Hot.CribBinPrefix.
                var s = string.Format("*_1234!You are not allowed\r\nTo Create CribBins\r\nfor Crib {0}\r\nPress Enter Key", Data.STATION.CribOf(mgr.Hot.CribBinPrefix));

                mgr.SetDisplay(s);
            }
            else
            {
                mgr.SetCurrentAction(RF_CHECKMENU3);
            }
            return true;
        }

        /// <summary>
        /// F1 confirms the alternate bin by copying it into Hot.CribBin. It then goes to a pending
        /// on-return checklist, or else makes the return with the same mode choice as the
        /// status-reason screen. F4 clears the employee and goes to action 6. Any other input shows
        /// this screen again.
        /// </summary>
        private static bool CheckoutConfirmAltReturnLocation(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var s = string.Format("@_E14!Return to Alt bin\r\n{0}\r\nF1=CONFIRM F4=CANCEL", mgr.Hot.RetAltDestinationCribBin);
                mgr.SetDisplay(s);
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                mgr.Hot.CribBin = mgr.Hot.RetAltDestinationCribBin;

                if (mgr.CheckListPendingEx(mgr.Hot.ItemID, (int)Data.CheckListStages.OnReturn))
                {
                    mgr.SetCurrentAction(RF_CHECKOUTCHECKLIST);
                }
                else
                {
                    int t;
                    if (mgr.Hot.CheckoutReturnNotUsable)
                    {
                        t = mgr.CheckoutReturn(2);
                    }
                    else if (mgr.Hot.CheckoutReturnToCalibration > 0)
                    {
                        t = mgr.CheckoutReturn(3);
                    }
                    else
                    {
                        t = mgr.CheckoutReturn(0);
                    }

                    if (t == 1)
                    {
                        mgr.CheckoutPostProcessing();
                    }
                    else if (t == -1)
                    {
                        mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_CHECKFAILED);
                    }
                }

            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotEmployee();
                mgr.SetCurrentAction(6);
            }
            else
            {
                mgr.SetCurrentAction(RF_CHECKCONFIRMALTRETURN);
            }
            return true;
        }

        /// <summary>
        /// Shows the part of Hot.SerialCertDate after the first ':' plus one more character, or the
        /// whole text when there is no ':'. For "Next: ABC" it shows "ABC". F1 prints a serial
        /// label for Hot.SerialId, and any input then finishes the checkout.
        /// </summary>
        private static bool CheckoutShowNewCertDate(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                int t;
                int g;
                string u = mgr.Hot.SerialCertDate;

                g = mgr.Hot.SerialCertDate.Length;
                t = mgr.Hot.SerialCertDate.IndexOf(':');
                if (t >= 0 && t < g)
                {
                    u = mgr.Hot.SerialCertDate.Substring(t + 2);
                }
                var s1 = string.Format("@$_14!NEW CERT DATE IS NOW\r\n{0}\r\nF1=PRINT F4=CANCEL", u);

                mgr.SetDisplay(s1);
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    Crystal.CmCrystal.PrintOneRecordReport("Label Serial.rpt", "ItemSerial.SerialID", mgr.Hot.SerialId, ValviVik.Crystal.Interface.PrintCode.Print);
                }
                mgr.SetCurrentAction(RF_CHECKCOMPLETE);
            }
            return true;
        }

        /// <summary>
        /// Any input clears the employee and returns to menu 1.
        /// </summary>
        private static bool CheckoutWarnFOD(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            return true;
        }
    }
}
