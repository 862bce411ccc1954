/*
 * Runs part of an RF-terminal screen state machine on RFMgr: a return-new flow and a bin-count
 * adjust flow. In the return-new flow the operator scans an employee, item, crib bin or crib-bin
 * prefix. In the adjust flow the operator picks a bin, a sign and a quantity, then optionally a
 * lot, a reason and a usage flag, and the new quantity is saved. Each static handler takes the
 * manager and fOut: when fOut is true it shows its prompt, otherwise it reads the operator input
 * in mgr.RX and picks the next screen with SetCurrentAction. Handlers share state through mgr.Hot,
 * which earlier screens fill and AdjustRecordBinCount reads at the end. Several handlers rewrite
 * RX into a prefixed form such as "/B" plus a bin and call RetNewScanItem or AdjustCribBin again,
 * so derived input goes through the same parsing as a real scan.
 */
using System;
using System.Collections.Generic;
using Csla;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        #region Delegate Action Functions (63)

        /// <summary>
        /// Handles the screen where the operator names a bin for the current item. Input can be a
        /// cancel, a crib-bin prefix resolved to a bin, or a raw bin ID looked up inside the master
        /// crib.
        /// </summary>
        static private bool RetNewEnterNewBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The action's stored prompt is a format string, and {0} is filled with
                // Hot.MasterCrib so the operator sees which crib the bin must belong to.
                String prompt = String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt,
                    mgr.Hot.MasterCrib);
                mgr.SetDisplay(prompt);
            }
            else
            {
                // "*4" is the key these prompts label F4=Cancel; it drops the item and returns to
                // item scanning.
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotItem();
                    mgr.SetCurrentAction(RF_RETNEWSCANITEM);
                }
                else
                {
                    if (mgr.LikeCribBinPrefixID(mgr.RX))
                    {
                        // Drops the three-character marker that LikeCribBinPrefixID matched,
                        // leaving only the prefix text.
                        String p = mgr.RX.Substring(3);
                        if (mgr.GenericIsValidCribBinPrefix(p))
                        {
                            // The prefix is stored in Hot before it is resolved, so
                            // RetNewScanItem's count logic can fall back on it when the item has
                            // no bins.
                            mgr.Hot.CribBinPrefix = p;
                            String s = mgr.RetNewPrefixToCribBin(p, mgr.Hot.ItemID);

                            if (!String.IsNullOrEmpty(s))
                            {
                                // Feeds a synthetic bin scan back into RetNewScanItem, so scope,
                                // expendable and FOD checks run exactly as for a bin the operator
                                // scanned.
                                mgr.RX = "/B" + s;
                                RetNewScanItem(mgr, false);
                            }
                            else
                            {
                                // The prefix gave no bin, so a second lookup is tried with the
                                // item. Its result is either one of two marker strings, compared
                                // case-insensitively below, or a bin ID.
                                String r2 = mgr.LocatePrefixToCribBinExcludeOneCribBin(p, "X", mgr.Hot.ItemID);
                                // NOPERMISSION leads to the cannot-create screen and
                                // CANNOTCREATECRIBBIN to the no-primary screen; any other text is
                                // taken as a bin.
                                if (r2.Equals(mgr.NOPERMISSION, StringComparison.OrdinalIgnoreCase))
                                {
                                    mgr.SetCurrentAction(RF_RETNEWCANNOTCREATE);
                                }
                                else if (r2.Equals(mgr.CANNOTCREATECRIBBIN, StringComparison.OrdinalIgnoreCase))
                                {
                                    mgr.SetCurrentAction(RF_RETNEWNOPRIMARY);
                                }
                                else
                                {
                                    mgr.RX = "/B" + r2;
                                    RetNewScanItem(mgr, false);
                                }
                            }
                        }
                        else
                        {
                            mgr.NotItem();
                            mgr.SetCurrentAction(RF_RETNEWBADCRIB);
                        }
                        // Returning here keeps prefix input out of the raw-bin lookup below.
                        return true;
                    }

                    // Input that is not a prefix is resolved as a bin inside the master crib and
                    // handed to RetNewAddCribBin.
                    String r = STATION.GetCribBin(mgr.Hot.MasterCrib, mgr.RX);
                    r.ToUpperInvariant();
                    mgr.RetNewAddCribBin(r);
                }
            }
            return true;
        }

        /// <summary>
        /// Shown after a used return: "*1" leaves return-new for the check menu in mode 2, and any
        /// other input, empty included, goes back to item scanning.
        /// </summary>
        static private bool RetNewReturnUsed(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    mgr.CurrentMode = 2;
                    mgr.SetCurrentAction(RF_CHECKMENU1);
                }
                else
                {
                    mgr.SetCurrentAction(RF_RETNEWSCANITEM);
                }
            }
            return true;
        }

        /// <summary>
        /// Acknowledge-only error screen: whatever is entered returns to item scanning.
        /// </summary>
        static private bool RetNewBadItem(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
            }
            return true;
        }

        /// <summary>
        /// Main parser of the return-new flow. The display side picks one of three prompts by
        /// state. The input side sorts RX as cancel, employee, prefix, bin, item, user-defined
        /// field, or bare ID, in that order, and the first match wins.
        /// </summary>
        static private bool RetNewScanItem(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                String prompt = mgr.FindAction(mgr.CurrentAction).pPrompt;
                String pPrompt;

                // The two next-item states differ only in the leading "^" of the display string;
                // the default state says SCAN instead of NEXT.
                if (mgr.StateIs(RF_RETNEWNEXTITEM))
                {
                    // With an employee set, the first line shows the name cut by Fit and
                    // left-padded to 20 columns by {0,-20}, e.g. "ANN" plus 17 spaces. Without
                    // one, the prompt also invites an employee scan.
                    if (!String.IsNullOrEmpty(mgr.Hot.EmployeeID))
                        pPrompt = String.Format("^4!{0,-20}\r\nNEXT ITEM OR CRIBBIN\r\nF4=Cancel", mgr.Fit(mgr.Hot.EmployeeName, 20));
                    else
                        pPrompt = "^4!NEXT EMPLOYEE OR\r\nITEM OR CRIBBIN\r\nF4=Cancel";

                }
                else if (mgr.StateIs(RF_RETNEWNEXTITEMDULL))
                {
                    if (!String.IsNullOrEmpty(mgr.Hot.EmployeeID))
                        pPrompt = String.Format("4!{0,-20}\r\nNEXT ITEM OR CRIBBIN\r\nF4=Cancel", mgr.Fit(mgr.Hot.EmployeeName, 20));
                    else
                        pPrompt = "4!NEXT EMPLOYEE OR\r\nITEM OR CRIBBIN\r\nF4=Cancel";

                }
                else
                {

                    if (!String.IsNullOrEmpty(mgr.Hot.EmployeeID))
                        pPrompt = String.Format("4!{0,-20}\r\nSCAN ITEM OR CRIBBIN\r\nF4=Cancel", mgr.Fit(mgr.Hot.EmployeeName, 20));
                    else
                        pPrompt = "4!SCAN EMPLOYEE OR\r\nITEM OR CRIBBIN\r\nF4=Cancel";
                }

                mgr.SetDisplay(pPrompt);
            }
            else
            {
                // Cancel clears item, employee and prefix together before jumping to action 6, so
                // no half-entered return carries over.
                if (mgr.RX.StartsWith("*4"))
                {   // new item cancel -
                    mgr.NotItem();
                    mgr.NotEmployee();
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(6);
                    return true;
                }

                // Employee-shaped input is handled before every other test, so it is never read as
                // an item or bin.
                if (mgr.LikeEmployeeID(mgr.RX))
                {
                    RetNewEmployee(mgr, false);
                    return true;
                }

                if (mgr.LikeCribBinPrefixID(mgr.RX))
                {
                    String p = mgr.RX.Substring(3);
                    if (mgr.GenericIsValidCribBinPrefix(p))
                    {
                        // A prefix only means something against an item, so with no item set it is
                        // cleared again and the operator is sent back to scan.
                        mgr.Hot.CribBinPrefix = mgr.RX.Substring(3);
                        if (String.IsNullOrEmpty(mgr.Hot.ItemID))
                        {
                            mgr.Hot.CribBinPrefix = string.Empty;
                            mgr.SetCurrentAction(RF_RETNEWSCANITEM);
                            return true;
                        }

                        int fCount;
                        // RetNewCountBins returns a bin in s and the item's bin count in fCount.
                        // With 0 bins the prefix is resolved, with 1 the returned bin is used, and
                        // with more a scroll list is offered.
                        String s = mgr.RetNewCountBins(mgr.Hot.ItemID, out fCount);
                        if (fCount == 0)
                        {
                            if (String.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
                            {
                                mgr.SetCurrentAction(RF_RETNEWNOCRIBBIN);
                                return true;
                            }

                            // The item has no bins, so one is derived from the prefix. If that
                            // fails the prefix is cleared, so it is not reused on the next scan.
                            s = mgr.RetNewPrefixToCribBin(mgr.Hot.CribBinPrefix, mgr.Hot.ItemID);
                            if (String.IsNullOrEmpty(s))
                            {
                                mgr.Hot.CribBinPrefix = string.Empty;
                                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
                                return true;
                            }

                            mgr.RX = "/B" + s;
                            RetNewScanItem(mgr, false);
                        }
                        else if (fCount == 1)
                        {
                            mgr.RX = "/B" + s;
                            RetNewScanItem(mgr, false);
                        }
                        else
                        {
                            // The scroll list holds the item's bins in the master crib when no
                            // prefix is set, otherwise the bins matching the prefix.
                            if (String.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
                                mgr.ScrollCribBinsInitSpecificCrib(mgr.Hot.ItemID, mgr.Hot.MasterCrib);
                            else
                                mgr.ScrollCribBinsInitLikePrefix(mgr.Hot.ItemID, mgr.Hot.CribBinPrefix);
                            mgr.SetCurrentAction(RF_RETNEWSCROLL);
                        }
                    }
                    else
                    {
                        mgr.NotItem();
                        mgr.SetCurrentAction(RF_RETNEWBADCRIB);
                    }
                    return true;
                }

                // Bin scan, the "/B" form that the rewrites above also produce. The current item
                // is cleared first, and the expendable check below reads Hot as left by
                // RetNewIsValidCribBin.
                if (mgr.LikeCribBinID(mgr.RX))
                {
                    mgr.NotItem();
                    String cb = mgr.RX.Substring(2);

                    if (mgr.RetNewIsValidCribBin(cb))
                    {
                        if (!mgr.RetNewCribBinWithinScope(cb))
                        {
                            // An out-of-scope bin is also wiped from Hot, so no later step acts on
                            // it.
                            mgr.Hot.CribBin = string.Empty;
                            mgr.SetCurrentAction(RF_RETNEWWRONGCRIB);
                        }
                        else if (!mgr.Hot.Expendable)
                        {
                            mgr.SetCurrentAction(RF_RETNEWNOTEXPENDABLE);
                        }
                        else
                        {
                            // The FOD check only applies when an employee is set; otherwise the
                            // flow moves straight to the next stop.
                            if (!String.IsNullOrEmpty(mgr.Hot.EmployeeID))
                            {
                                if (mgr.RetNewFOD())
                                {
                                    mgr.SetCurrentAction(RF_RETNEWFOD);
                                }
                                else
                                {
                                    mgr.RetNewNextStop();
                                }
                            }
                            else
                            {
                                mgr.RetNewNextStop();
                            }
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_RETNEWCRIBBINBAD);
                    }
                }
                else if (mgr.LikeItemID(mgr.RX))
                {
                    mgr.NotItem();
                    String iid = mgr.RX.Substring(2);


                    if (!mgr.RetNewIsValidItem(iid))
                    {
                        mgr.SetCurrentAction(RF_RETNEWNOSUCHITEM);
                    }
                    else if (!mgr.Hot.Expendable)
                    {
                        mgr.SetCurrentAction(RF_RETNEWNOTEXPENDABLE);
                    }
                    else
                    {
                        int fCount;
                        String s = mgr.RetNewCountBins(iid, out fCount);
                        if (fCount == 0)
                        {
                            if (String.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
                            {
                                mgr.SetCurrentAction(RF_RETNEWNOCRIBBIN);
                                return true;
                            }

                            s = mgr.RetNewPrefixToCribBin(mgr.Hot.CribBinPrefix, iid);
                            if (String.IsNullOrEmpty(s))
                            {
                                mgr.SetCurrentAction(RF_RETNEWSCANITEM);
                                return true;
                            }
                                
                            mgr.RX = "/B" + s;
                            RetNewScanItem(mgr, false);
                        }
                        else if (fCount == 1)
                        {
                            mgr.RX = "/B" + s;
                            RetNewScanItem(mgr, false);
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
                                mgr.ScrollCribBinsInitSpecificCrib(iid, mgr.Hot.MasterCrib);
                            else
                                mgr.ScrollCribBinsInitLikePrefix(iid, mgr.Hot.CribBinPrefix);
                            mgr.SetCurrentAction(RF_RETNEWSCROLL);
                        }
                    }
                }
                else if (mgr.LikeUDFID(mgr.RX) != 0)
                {
                    // LikeUDFID gives a 1-based table number, and ut - 1 is the index passed on.
                    // For example, 2 means table index 1. On failure that index is kept in Hot for
                    // the bad-UDF screen.
                    int ut = mgr.LikeUDFID(mgr.RX);
                    String uid = mgr.RX.Substring(2);

                    if (mgr.ValidateUserID(ut - 1, uid, false))
                    {
                        mgr.RetNewNextStop();
                    }
                    else
                    {
                        mgr.Hot.CurrentUserTable = ut - 1;
                        mgr.SetCurrentAction(RF_RETNEWBADUDF);
                    }
                }
                else
                {
                    // Input with no recognised prefix is tried as a bin, then an item, then an
                    // employee. The first two call this method again with "/B" or "/I" added,
                    // which the typed branches above then match.
                    String iid = mgr.RX;
                    if (mgr.GenericIsValidCribBin(iid))
                    {
                        mgr.RX = "/B" + iid;
                        RetNewScanItem(mgr, false);
                    }
                    else if (mgr.RetNewIsValidItem(iid))
                    {
                        mgr.RX = "/I" + iid;
                        RetNewScanItem(mgr, false);
                    }
                    else if (mgr.RetNewIsValidEmployee(iid))
                    {
                        if (mgr.RetNewFOD())
                        {
                            mgr.SetCurrentAction(RF_RETNEWFOD);
                        }
                        else
                        {
                            mgr.RetNewNextStop();
                        }
                    }
                    else
                    {
                        // Nothing matched, so the operator is forced onto the item screen.
                        mgr.SetCurrentAction(RF_RETNEWFORCEITEM);
                    }
                }
            }
            return true;
        }

        #endregion

        #region Private Methods (41)

        /// <summary>
        /// Adds "/B" to an ID that GenericNoSlashCribBin recognises and "/I" to one that
        /// GenericNoSlashInventry recognises. The bin test runs first, so an ID passing both
        /// becomes a bin; anything else is returned unchanged.
        /// </summary>
        private String GenericAdjustDetective(String ID)
        {
            String r = ID;
            if (GenericNoSlashCribBin(ID))
            {
                r = "/B" + ID;
            }
            else if (GenericNoSlashInventry(ID))
            {
                r = "/I" + ID;
            }

            return r;
        }


        #endregion

        #region Private Methods (38)

        /// <summary>
        /// Saves the adjusted count for Hot.CribBin. Hot.ItemQuantity already holds the absolute
        /// new bin quantity worked out in AdjustQuantity, not the delta. A missing station or any
        /// exception during the save leads to RF_ADJUSTPROBLEM.
        /// </summary>
        private void AdjustRecordBinCount()
        {
            STATION sta;
            sta = STATION.Get(Hot.CribBin);

            if (sta != null)
            {
                bool AdjustUsageFlg = false;

                // If the operator was asked, their answer in Hot.CountAdjustUsage is used;
                // otherwise the Purchasing/AdjustUsage setting, defaulting to false, decides
                // whether the change counts as usage.
                if (fAskAdjustUsage)
                    AdjustUsageFlg = Hot.CountAdjustUsage;
                else
                    AdjustUsageFlg = GlobalSettingsCache.Get("Purchasing", "AdjustUsage", false);

                bool bRetVal = false;

                try
                {
                    BinQuantityChanger bqc = BinQuantityChanger.Create(sta);
                    bqc.EmployeeId = Hot.LoginID;
                    bqc.NewBinQuantity = Hot.ItemQuantity;
                    bqc.ReasonCode = Hot.TransReasonCode;
                    bqc.Comment = Hot.TransReasonCodeDesc;
                    bqc.LotNumber = Hot.LotNumber;
                    // LotNumber is the text the operator gave, and LotNumberAuto is the LotNo key
                    // taken from the lot record in AdjustLotNumber or AdjustBadLotNumber.
                    bqc.LotNo = Hot.LotNumberAuto;
                    bqc.IncludeAdjustment = AdjustUsageFlg;

                    bqc.Save();
                    // The flag is set only after Save returns, so a failed save never adds an
                    // ADJUST line to the list.
                    bRetVal = true;
                }
                catch (Exception ex)
                {
                    // The innermost exception and the current action number are logged; the
                    // operator only sees the problem screen.
                    StaticLogger<Debug>.LogErrorException("Error processing action (AdjustRecordBinCount): #" + CurrentAction.ToString(), ExceptionHelper.GetInnermostException(ex));
                }

                if (bRetVal)
                {
                    AddToTheList("ADJUST", Hot.CribBin, Hot.ItemID, Hot.SerialId, Hot.ItemName, Hot.ItemQuantity);
                    SetCurrentAction(RF_ADJUSTCRIBBINOK);
                }
                else
                {
                    SetCurrentAction(RF_ADJUSTPROBLEM);
                }
            }
            else
            {
                SetCurrentAction(RF_ADJUSTPROBLEM);
            }

        }

        /// <summary>
        /// Clears the rejected code so AdjustReason does not offer it again as the ENTER default.
        /// </summary>
        static private bool AdjustBadReason(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.Hot.TransReasonCode = string.Empty;
                mgr.SetCurrentAction(RF_ADJUSTREASON);
            }

            return true;
        }

        /// <summary>
        /// Reason-code screen for adjustments. The stored prompt's {0} becomes
        /// "ENTER=&lt;code&gt;\r\n" when a default code exists, and is empty otherwise.
        /// </summary>
        static private bool AdjustReason(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                String s;

                String prompt = mgr.FindAction(mgr.CurrentAction).pPrompt;
                String pEnter;
                if (!String.IsNullOrEmpty(mgr.Hot.TransReasonCode))
                {
                    pEnter = String.Format("ENTER={0}\r\n", mgr.Hot.TransReasonCode);
                    s = String.Format(prompt, pEnter);
                }
                else
                {
                    pEnter = String.Empty;
                    s = String.Format(prompt, pEnter);
                }
                mgr.SetDisplay(s);
            }
            else
            {
                // Cancel returns to RF_COUNTCRIBBIN, not to the adjust bin screen.
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotItem();
                    mgr.SetCurrentAction(RF_COUNTCRIBBIN);
                }
                else
                {
                    // Pressing Enter with nothing typed accepts the default. For example, a
                    // default of "DMG" with empty input makes RX "DMG"; with no default either,
                    // the screen is shown again.
                    if (String.IsNullOrEmpty(mgr.RX))
                        mgr.RX = mgr.Hot.TransReasonCode;

                    if (String.IsNullOrEmpty(mgr.RX))
                    {
                        mgr.SetCurrentAction(RF_ADJUSTREASON);
                    }
                    else
                    {
                        string sHolder;
                        if (mgr.ValidateReasonCode(mgr.RX, out sHolder) == true)
                        {
                            // ValidateReasonCode returns the code in the form to store through
                            // sHolder, and that value, not the raw input, goes into Hot.
                            mgr.RX = sHolder;
                            mgr.Hot.TransReasonCode = mgr.RX;

                            if (mgr.fAskAdjustUsage)
                                mgr.SetCurrentAction(RF_ADJUSTUSAGE);
                            else
                                mgr.AdjustRecordBinCount();
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ADJUSTBADREASON);
                        }
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Shown when the entered lot does not exist for the item. F1 creates it; any other input
        /// clears the lot and restarts at the bin screen.
        /// </summary>
        static private bool AdjustBadLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                String prompt = String.Format("*_E14!{0,-20}\r\nUNKNOWN LOT NUMBER\r\nF1=CREATE\r\nF4=CANCEL", mgr.Fit(mgr.Hot.LotNumber, 20));
                mgr.SetDisplay(prompt);
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    LotNumber lot = LotNumber.Create();
                    lot.LotItemNumber = mgr.Hot.ItemID;
                    lot.LotNumberMember = mgr.Hot.LotNumber;
                    // The CSLA Save result is kept, because it is that returned object whose LotNo
                    // holds the saved key stored in LotNumberAuto.
                    lot = lot.Save();
                    mgr.Hot.LotNumberAuto = lot.LotNo;
                    mgr.SetCurrentAction(RF_ADJUSTQUANTITY);
                }
                else
                {
                    mgr.Hot.LotNumber = string.Empty;
                    mgr.SetCurrentAction(RF_ADJUSTCRIBBIN);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads a lot number for a lot-tracked item. The lot must exist for Hot.ItemID and not be
        /// marked inactive; otherwise the bad-lot screen follows.
        /// </summary>
        static private bool AdjustLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                // Cancel and empty input both go back to the bin screen.
                if (mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.SetCurrentAction(RF_ADJUSTCRIBBIN);
                }
                else
                {
                    // Strips a scanned "/L" or "/$L" marker. For example, "/LA12" and "/$LA12"
                    // both become "A12". The length tests stop a bare marker from being cut down
                    // to an empty lot.
                    if (mgr.RX.Length > 2
                        && mgr.RX[0] == '/' && mgr.RX[1] == 'L')
                    {
                        mgr.RX = mgr.RX.Substring(2);
                    }
                    if (mgr.RX.Length > 3
                        && mgr.RX[0] == '/' && mgr.RX[1] == '$' && mgr.RX[2] == 'L')
                    {
                        mgr.RX = mgr.RX.Substring(3);
                    }
                    // Stored before the lookup so the bad-lot screen can show what was entered.
                    mgr.Hot.LotNumber = mgr.RX;
                    LotNumber lot = LotNumber.GetFirst("LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", string.Empty, mgr.RX, mgr.Hot.ItemID);
                    //30.04.12 - "AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)" added to where condition to check valid Lot Number 
                    if (lot != null)
                    {
                        mgr.Hot.LotNumberAuto = lot.LotNo;
                        mgr.SetCurrentAction(RF_ADJUSTQUANTITY);
                    }
                    else
                        mgr.SetCurrentAction(RF_ADJUSTBADLOTNUMBER);
                }
            }
            return true;
        }

        /// <summary>
        /// Acknowledge-only error screen that restarts the adjust flow at the bin.
        /// </summary>
        static private bool AdjustProblem(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_ADJUSTCRIBBIN);
            }
            return true;
        }

        /// <summary>
        /// Reads the quantity to add or subtract and turns it into the bin's new absolute quantity.
        /// It then routes to the reason screen, the usage question, or the save.
        /// </summary>
        static private bool AdjustQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                String prompt;
                if (mgr.Hot.AdjustSign == 1)
                    prompt = String.Format("#4!Add {0}\r\nEnter Quantity\r\nF4=CANCEL", mgr.Hot.CribBin);
                else
                    prompt = String.Format("#4!Sub {0}\r\nEnter Quantity\r\nF4=CANCEL", mgr.Hot.CribBin);

                // Each time the prompt is shown for a known bin, a CMAX COUNT telegram is sent
                // with the current Hot.ItemQuantity.
                if (!String.IsNullOrEmpty(mgr.Hot.CribBin))
                {
                    // doing the cmax
                    CMAXTelegram tg = CMAXTelegram.Create();

                    tg.CribBin = mgr.Hot.CribBin;
                    tg.Action = "COUNT";
                    tg.Person = mgr.Hot.LoginID;
                    tg.Quantity = String.Format("{0}", mgr.Hot.ItemQuantity);
                    tg.Instructions = "CribMaster Radio";

                    CMaxManager.Global.DoCMAX(tg);
                }

                mgr.SetDisplay(prompt);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_ADJUSTCRIBBIN);
                }
                else
                {
                    // Removes a scanned "/Q" marker; the length test keeps a bare "/Q" from
                    // becoming empty.
                    if (mgr.RX.Length > 2 && mgr.RX[0] == '/' && mgr.RX[1] == 'Q')
                        mgr.RX = mgr.RX.Substring(2);

                    int Q;
                    bool b;
                    // Pre marks that a specific next screen has already been chosen, so the
                    // generic problem screen at the end does not replace it.
                    bool Pre = false;

                    b = true;
                    Q = 0;

                    if (!String.IsNullOrEmpty(mgr.RX))
                    {
                        if (!mgr.IsAllNumeric(mgr.RX))
                        {
                            b = false;
                        }
                        else if (mgr.RX.Length > 8)
                        {
                            b = false;
                        }
                        else
                        {
                            Q = mgr.atol(mgr.RX);
                            if (Q > mgr.ULONG_MAX || Q == 0 || Q < 0)
                            {
                                b = false;
                            }
                        }
                    }
                    else
                    {
                        // Empty input just shows the quantity prompt again and does not count as
                        // an error.
                        b = false;
                        Pre = true; 
                        mgr.SetCurrentAction(RF_ADJUSTQUANTITY);
                    }

                    if (b)
                    {
                        int X;
                        // Combines the current bin quantity X with the entered amount. For
                        // example, X = 10 with Add 3 gives 13 and Sub 3 gives 7, while Sub 12 goes
                        // to RF_ADJUSTBIGQUANTITY because the bin cannot go below zero.
                        X = mgr.GetCurrentQuantity(mgr.Hot.CribBin);
                        if (mgr.Hot.AdjustSign == 1)
                        {
                            Q = X + Q;
                        }
                        else if (mgr.Hot.AdjustSign == -1)
                        {
                            if (Q > X)
                            {
                                b = false;
                                Pre = true;
                                mgr.SetCurrentAction(RF_ADJUSTBIGQUANTITY);
                            }
                            else
                            {
                                Q = X - Q;
                            }
                        }
                    }


                    if (b)
                    {
                        mgr.Hot.ItemQuantity = Q;

                        
                        // A reason is asked only when both the manager flag and the
                        // Options/ReasonCode_ADJUST setting are on; ReasonCode_ADJUST_Def then
                        // becomes the ENTER default.
                        if (mgr.fCountGetReasonCode && GlobalSettingsCache.Get("Options", "ReasonCode_ADJUST", false) == true)
                        {
                            // By default, we don't have a reason code yet
                            mgr.Hot.TransReasonCode = string.Empty;
                            mgr.Hot.TransReasonCode = GlobalSettingsCache.Get("Options",
                                "ReasonCode_ADJUST_Def", "");
                            mgr.SetCurrentAction(RF_ADJUSTREASON);
                        }
                        else
                        {
                            if (mgr.fAskAdjustUsage)
                                mgr.SetCurrentAction(RF_ADJUSTUSAGE);
                            else
                                mgr.AdjustRecordBinCount();
                        }
                    }
                    else if (!Pre)
                    {
                        mgr.SetCurrentAction(RF_ADJUSTPROBLEM);
                    }

                }


            }
            return true;
        }

        /// <summary>
        /// Asks whether the adjustment counts as usage. ENTER picks the Purchasing/AdjustUsage
        /// setting's value and F1 the opposite.
        /// </summary>
        static private bool AdjustUsage(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                String qs;
                if (GlobalSettingsCache.Get("Purchasing", "AdjustUsage", false))
                {
                    qs = "@$14!INCLUDE IN USAGE?\r\nENTER=YES F1=NO\r\nF4=CANCEL";
                }
                else
                {
                    qs = "@$14!INCLUDE IN USAGE?\r\nENTER=NO F1=YES\r\nF4=CANCEL";
                }
                mgr.SetDisplay(qs);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_ADJUSTCRIBBIN);
                }
                else
                {

                    // Input other than empty or "*1" leaves the flag false whatever the setting
                    // says.
                    bool AdjustUsageFlg = false;

                    if (GlobalSettingsCache.Get("Purchasing", "AdjustUsage", false))
                    {
                        if (String.IsNullOrEmpty(mgr.RX))
                        {
                            AdjustUsageFlg = true;
                        }
                        else if (mgr.RX.StartsWith("*1"))
                        {
                            AdjustUsageFlg = false;
                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(mgr.RX))
                        {
                            AdjustUsageFlg = false;
                        }
                        else if (mgr.RX.StartsWith("*1"))
                        {
                            AdjustUsageFlg = true;
                        }
                    }

                    mgr.Hot.CountAdjustUsage = AdjustUsageFlg;

                    mgr.AdjustRecordBinCount();


                }


            }
            return true;
        }

        /// <summary>
        /// F1 sets a positive sign and F2 a negative one. A lot-tracked item with no lot yet goes
        /// to the lot screen before the quantity; other input shows the choice again.
        /// </summary>
        static private bool AdjustAddSubtract(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_ADJUSTCRIBBIN);
                }
                else if (mgr.RX.StartsWith("*1"))
                {
                    mgr.Hot.AdjustSign = 1;

                    if (mgr.Hot.ItemTrackLot && string.IsNullOrEmpty(mgr.Hot.LotNumber))
                    {
                        mgr.SetCurrentAction(RF_ADJUSTLOTNUMBER);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_ADJUSTQUANTITY);
                    }
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    mgr.Hot.AdjustSign = -1;

                    if (mgr.Hot.ItemTrackLot && string.IsNullOrEmpty(mgr.Hot.LotNumber))
                    {
                        mgr.SetCurrentAction(RF_ADJUSTLOTNUMBER);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_ADJUSTQUANTITY);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_ADJUSTADDSUBTRACT);
                }
            }
            return true;
        }

        /// <summary>
        /// Scroll list of the item's bins. F1 and F2 pick the first or second visible bin and
        /// replay it as a "/B" scan through AdjustCribBin. F3 re-enters the scroll action, F4
        /// returns to the bin screen, and anything else is parsed as a fresh scan.
        /// </summary>
        static private bool AdjustScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            }
            else
            {
                if (mgr.RX.StartsWith("*1") || mgr.RX.StartsWith("*2"))
                {
                    String cb;
                    if (mgr.RX.StartsWith("*1"))
                        cb = mgr.Scroll.CribBin[0];
                    else
                        cb = mgr.Scroll.CribBin[1];

                    mgr.RX = String.Format("/B{0}", cb);
                    AdjustCribBin(mgr, false);
                }
                else if (mgr.RX.StartsWith("*3"))
                {
                    mgr.SetCurrentAction(RF_ADJUSTSCROLL);
                }
                else if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_ADJUSTCRIBBIN);
                }
                else
                {
                    AdjustCribBin(mgr, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Entry screen of the adjust flow. Showing it clears any item left from an earlier
        /// adjustment.
        /// </summary>
        static private bool AdjustCribBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.NotItem();
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(6);
                }
                else
                {
                    if (String.IsNullOrEmpty(mgr.RX))
                    {
                        mgr.SetCurrentAction(RF_ADJUSTCRIBBIN);
                        return true;
                    }

                    // Bare IDs get a "/B" or "/I" marker from GenericAdjustDetective; input
                    // already starting with '/' is parsed as it is.
                    if (mgr.RX[0] != '/')
                        mgr.RX = mgr.GenericAdjustDetective(mgr.RX);
                    if (mgr.LikeCribBinID(mgr.RX))
                    {
                        mgr.NotItem();
                        String cb = mgr.RX.Substring(2);
                        // Serialized bins cannot be adjusted by count and get their own screen;
                        // other valid bins go on to the add/subtract choice.
                        if (mgr.LocateValidateSourceCribBin(cb))
                        {
                            if (mgr.Hot.Serialized)
                            {
                                mgr.SetCurrentAction(RF_ADJUSTNOTPOSSIBLE);
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_ADJUSTADDSUBTRACT);
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ADJUSTBADCRIBBIN);
                        }
                    }
                    else if (mgr.LikeItemID(mgr.RX))
                    {
                        mgr.NotItem();
                        int X;


                        String iid = mgr.RX.Substring(2);
                        String cb;

                        // Looks up the item's bins in the master crib. It returns one bin in cb
                        // and the number found in X, e.g. X = 1 uses cb directly, X = 3 opens the
                        // scroll list, and X = 0 is a bad bin.
                        cb = mgr.AlthoughItemScannedPretendCribBinScanned(iid, out X, mgr.Hot.MasterCrib);

                        if (X == 1 && !String.IsNullOrEmpty(cb))
                        {
                            if (mgr.LocateValidateSourceCribBin(cb))
                            {
                                if (mgr.Hot.Serialized)
                                {
                                    mgr.SetCurrentAction(RF_ADJUSTNOTPOSSIBLE);
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_ADJUSTADDSUBTRACT);
                                }
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_ADJUSTBADCRIBBIN);
                            }
                        }
                        else if (X > 1)
                        {
                            mgr.ScrollCribBinsInitSpecificCrib(iid, mgr.Hot.MasterCrib);
                            mgr.SetCurrentAction(RF_ADJUSTSCROLL);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ADJUSTBADCRIBBIN);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_ADJUSTBADCRIBBIN);
                    }

                }

            }
            return true;
        }

        /// <summary>
        /// Like GenericAdjustDetective but also accepts a bare crib, which gets "/$C". The tests
        /// run bin, item, crib, and the first match wins.
        /// </summary>
        private String GenericTransferDestinationDetective(String ID)
        {
            String r = ID;
            if (GenericNoSlashCribBin(ID))
            {
                r =  "/B" + ID;
            }
            else if (GenericNoSlashInventry(ID))
            {
                r =  "/I" + ID;
            }
            else if (GenericNoSlashCrib(ID))
            {
                r =  "/$C" + ID;
            }
            return r;
        }

        /// <summary>
        /// Accepts a destination bin without loading its item. Hot is changed only when the station
        /// exists and passes SecurityOK; the bin is then marked not serialized and to be assigned.
        /// </summary>
        private bool TransferValidateDestinationCribBinWithoutItemNumber(String CribBin)
        {
            bool b = false;
            STATION station = STATION.Get(CribBin);
            if (station != null && SecurityOK(station.CribBin))
            {
                Hot.CribBin = station.CribBin;
                Hot.Serialized = false;
                Hot.fCribBinToBeAssigned = true;
                b = true;
            }
            return b;
        }

        /// <summary>
        /// On success copies the station's bin, space IDs, item, type, name, lot tracking and
        /// serialization into Hot. Missing space values become 0, and Hot is left untouched when
        /// the station is missing or fails SecurityOK.
        /// </summary>
        private bool TransferValidateDestinationCribBin(String CribBin)
        {
            bool b = false;
            STATION station = STATION.Get(CribBin);
            if (station != null && SecurityOK(station.CribBin))
            {
                Hot.CribBin = station.CribBin;
                Hot.CribBinSpaceID = station.CribSpaceId.GetValueOrDefault(0);
                Hot.CribBinStorageSpaceDestination = station.StorageSpace.GetValueOrDefault(0);
                Hot.ItemID = station.Item;
                Hot.ItemType = station.InventoryItem.ItemType.GetValueOrDefault(0);
                Hot.ItemName = Trunc(XDesc(PickDescFromStat(station)));
                Hot.ItemTrackLot = station.InventoryItem.TrackLotNumber;
                Hot.Serialized = station.IsSerialized;
                b = true;
            }
            return b;
        }

        /// <summary>
        /// A transfer counts as a group transfer when either the group or the site-group ID is
        /// nonzero.
        /// </summary>
        private bool IsGroupTransfer()
        {
            if ((Hot.GroupTransferID != 0) || (Hot.SiteGroupTransferID != 0))
                return true;
            return false;
        }

        /// <summary>
        /// Expects a non-empty ID. It normalises the ID to the "/$" form, looks up an open transfer
        /// (status 0 or 1) for group, site-group or site IDs, and rewrites it to "/$T" plus the
        /// transfer's Counter. When nothing is found the normalised ID is returned unchanged.
        /// </summary>
        private String TransferValidateTransferID(string TID)
        {
            if (TID[0] != '/')
            {
                // A leading digit is read as a plain transfer number; for example, "123" becomes
                // "/$T123". Any other input not starting with '/' just gets "/$" in front.
                if (TID[0] >= '0' && TID[0] <= '9')
                {
                    TID = "/$T" + TID;
                }
                else if (TID[0] >= 'T' || TID[0] <= 'U')
                {
                    TID = "/$" + TID;
                }
            }

            TID = TID.ToUpperInvariant();

            // Character 2 picks the kind and character 3 marks a group. For example, "/$TG45"
            // looks up batch 45, and "/$T123" has no 'G' and is returned as it is.
            if (TID[2] == 'T')
            {
                if (TID[3] == 'G')
                {
                    String num = TID.Substring(4);
                    Transfers transfer = Transfers.GetFirst("TransferBatchID={0} and (TransferStatus=0 or TransferStatus=1)", "Counter", num);

                    if (transfer != null)
                    {
                        Hot.GroupTransferID = atol(num);
                        Hot.TransferID = transfer.Counter;
                        // GroupTransferStatusInit ends as 1 when the found transfer's status is
                        // null or 0, and as 0 when it is 1.
                        Hot.GroupTransferStatusInit = 0;
                        if (transfer.TransferStatus == null)
                            Hot.GroupTransferStatusInit = 1;
                        else
                        {
                            if ((int?)transfer.TransferStatus == 0)
                                Hot.GroupTransferStatusInit = 1;
                        }
                        
                        TID = String.Format("/$T{0}", Hot.TransferID);
                    }
                }
            }
            else if (TID[2] == 'U')
            {
                if (TID[3] == 'G')
                {
                    String num = TID.Substring(4);
                    Transfers transfer = Transfers.GetFirst("SiteTransferBatchID={0} and (TransferStatus=0 or TransferStatus=1)", "Counter", num);

                    if (transfer != null)
                    {
                        Hot.SiteGroupTransferID = atol(num);
                        Hot.TransferID = transfer.Counter;
                        TID = String.Format("/$T{0}", Hot.TransferID);
                    }
                    return TID;
                }
                else
                {
                    // Without 'G', the digits after "/$U" are a site transfer number. For example,
                    // "/$U77" with a found Counter of 900 becomes "/$T900".
                    String num = TID.Substring(3);
                    Transfers transfer = Transfers.GetFirst("SiteTransferNo={0} and (TransferStatus=0 or TransferStatus=1)", "Counter", num);
                    
                    if (transfer != null)
                    {
                        Hot.SiteTransferID = atol(num);
                        Hot.TransferID = transfer.Counter;
                        TID = String.Format("/$T{0}", Hot.TransferID);
                    }
                    return TID;
                }
            }

            return TID;
        }

        /// <summary>
        /// Reports whether input is shaped like a crib, bin, item or bin prefix, so a scan at this
        /// point can be taken as a new destination instead of other data.
        /// </summary>
        private bool TransferLooksLikeAnotherDestination(String RX)
        {
            bool b = false;

            if (LikeCribID(RX))
                b = true;
            else if (LikeCribBinID(RX))
                b = true;
            else if (LikeItemID(RX))
                b = true;
            else if (LikeCribBinPrefixID(RX))
                b = true;

            return b;
        }
        #endregion
    }
}
