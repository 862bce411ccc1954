/*
 * Runs the handheld's return of checked-out items as a state machine, one static handler per
 * screen. Each handler is called with fOut true to build its prompt and with fOut false to read
 * the reply in mgr.RX, then picks the next state through SetCurrentAction. Handlers share the
 * in-progress return in mgr.Hot (item, crib, serial, employee, destination crib bin and several OK
 * flags), which later states read back. Most cancel or fall-through branches clear the employee
 * with NotEmployee and return to RF_CHECKMENU1. CheckoutMenu1 is the hub that classifies scans and
 * routes to the other screens. The helpers at the end query STATION and CHECKOUT rows to count
 * records and fill mgr.Hot.
 */
namespace ValviVik.CribMaster.Mobile {
    using System;

    using System.Runtime.InteropServices;



    using Csla.WORMapper;

    using ValviVik.CribMaster.BOL;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Util;
    using ValviVik.CribMaster.Util;

    using ValviVik.CribMaster.BOL.Properties;

    public partial class RFMgr
    {
        #region Checkout States

        /// <summary>
        /// Offers two crib bins from mgr.Scroll as the relocation destination; every shown branch
        /// sets a next state and the method always returns true, as do all handlers here.
        /// </summary>
        private static bool CheckoutScroll(RFMgr mgr, bool fOut) {
            // star one selects index 0, star two selects index 1
            // star three is PgDn
            if (fOut) {
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            } else if (mgr.RX.StartsWith("*1") || mgr.RX.StartsWith("*2")) {
                if (mgr.RX.StartsWith("*1")) { mgr.Hot.RelocateDestinationCribBin = mgr.Scroll.CribBin[0]; }
                if (mgr.RX.StartsWith("*2")) { mgr.Hot.RelocateDestinationCribBin = mgr.Scroll.CribBin[1]; }
                // With the return-to-all-protected option the chosen bin still needs a transfer
                // confirmation; otherwise CheckoutMenu1 re-runs its serialized checks, now with
                // RelocateDestinationCribBin set.
                if (mgr.Hot.SerialReturnOption == ItemSerial.ReturnOptions.SerializedReturnToAllProtected) {
                    mgr.SetCurrentAction(RF_CHECKCONFIRMTRANSFER);
                } else {
                    mgr.SetCurrentAction(RF_CHECKMENU1);
                }
            } else if (mgr.RX.StartsWith("*3")) {
                // Selecting this same state again causes the scroll prompt to be rebuilt on the
                // next display pass.
                mgr.SetCurrentAction(RF_CHECKSCROLL);
            } else if (mgr.RX.StartsWith("*4")) {
                // F4 and any unrecognized reply both cancel the same way, dropping the employee
                // before restarting at the first menu.
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_CHECKMENU1);
            } else {
                // turn off employee ID if one was being made
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            return true;
        }

        /// <summary>
        /// Reached when a typed bin was rejected as too big; the prompt's placeholder is filled
        /// with mgr.CribBinSize, and any reply goes back to the add-bin entry screen.
        /// </summary>
        private static bool CheckoutBigBin(RFMgr mgr, bool fOut) {
            if (fOut) {
                string p = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.CribBinSize);
                mgr.SetDisplay(p);
            } else {
                mgr.SetCurrentAction(RF_CHECKADDNEWBIN);
            }
            return true;
        }

        /// <summary>
        /// Uses the state's default prompt; any reply returns to the add-bin entry screen so
        /// another bin can be typed.
        /// </summary>
        private static bool CheckoutUglyBin(RFMgr mgr, bool fOut) {
            if (fOut) {
                mgr.SetDisplay();
            } else {
                mgr.SetCurrentAction(RF_CHECKADDNEWBIN);
            }
            return true;
        }

        /// <summary>
        /// Any reply abandons the return, clearing the employee and restarting at the first menu.
        /// </summary>
        private static bool CheckoutBadNewBin(RFMgr mgr, bool fOut) {
            if (fOut) {
                mgr.SetDisplay();
            } else {
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            return true;
        }

        /// <summary>
        /// Shown when adding a crib bin is not allowed or the master crib is 0; any reply cancels
        /// like CheckoutBadNewBin.
        /// </summary>
        private static bool CheckoutNewBinDenied(RFMgr mgr, bool fOut) {
            if (fOut) {
                mgr.SetDisplay();
            } else {
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            return true;
        }

        /// <summary>
        /// Lets the user type a new bin within the master crib, whose number fills the prompt's
        /// placeholder. An empty reply and any validation code outside 1 to 7 make no
        /// SetCurrentAction call, so the current action is left as it was.
        /// </summary>
        private static bool CheckoutAddNewBin(RFMgr mgr, bool fOut) {
            if (fOut) {
                string p = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.MasterCrib);
                mgr.SetDisplay(p);
            } else if (mgr.RX.StartsWith("*4")) {
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_CHECKMENU1);
            } else if (!string.IsNullOrEmpty(mgr.RX)) {
                // The typed text is combined with the master crib into a full crib bin ID before
                // validation against the current item.
                string NewCribBin = STATION.GetCribBin(mgr.Hot.MasterCrib, mgr.RX);
                int rc = mgr.CheckoutIsValidAlternateCribBin(NewCribBin, mgr.Hot.ItemID);

                // can't use station behaviors here, because if
                // SERSTAT.CribBin is blank, station validation will try to 
                // derive the masterCrib (even if it's greater than 1) from
                // the serstat row.
                if (rc == 1) {
                    // Code 1 is the only accepting result; the bin becomes the relocation
                    // destination and CheckoutMenu1 re-evaluates the return with it.
                    mgr.Hot.RelocateDestinationCribBin = NewCribBin;
                    mgr.SetCurrentAction(RF_CHECKMENU1);
                } else if (rc == 2) {
                    mgr.SetCurrentAction(RF_CHECKCANNOTEDIT);
                } else if (rc == 3) {
                    mgr.SetCurrentAction(RF_CHECKCANNOTADD);
                } else if (rc == 4) {
                    mgr.SetCurrentAction(RF_CHECKWRONGBIN);
                } else  if (rc == 5) {
                    mgr.SetCurrentAction(RF_CHECKUGLYBIN);
                } else  if (rc == 6) {
                    mgr.SetCurrentAction(RF_CHECKBIGBIN);
                } else if (rc == 7) {
                    mgr.SetCurrentAction(RF_CHECKNOPRIMARY);
                }
            }
            return true;
        }

        /// <summary>
        /// F1 goes to adding a bin, F2 to scrolling existing bins, and anything else cancels the
        /// return.
        /// </summary>
        private static bool CheckoutChangeCribBin(RFMgr mgr, bool fOut) {
            if (fOut) {
                mgr.SetDisplay();
            } else if (mgr.RX.StartsWith("*1")) {
                // A master crib of 0 short-circuits the test, so the permission check is not made
                // and the denial screen is shown.
                if ((mgr.Hot.MasterCrib != 0) && mgr.SomethingPermittedWithCribBin("Crib/Bin","Add Crib/Bin", mgr.Hot.MasterCrib)) {
                    mgr.SetCurrentAction(RF_CHECKADDNEWBIN);
                } else {
                    mgr.SetCurrentAction(RF_CHECKNEWBINDENIED);
                }
            } else if (mgr.RX.StartsWith("*2")) {
                // The scroll covers the whole master area only for the two protected return
                // options and only when CheckoutReturnToSameArea agrees; every other case scrolls
                // bins of the master crib.
                if (mgr.Hot.SerialReturnOption == ItemSerial.ReturnOptions.SerializedReturnToSpecificCribArea || 
                    mgr.Hot.SerialReturnOption == ItemSerial.ReturnOptions.SerializedReturnToAllProtected) {
                    if (mgr.CheckoutReturnToSameArea()) {
                        mgr.ScrollCribBinsInitSpecificCribArea(mgr.Hot.ItemID, mgr.Hot.MasterArea);
                    } else {
                        mgr.ScrollCribBinsInitSpecificCrib(mgr.Hot.ItemID, mgr.Hot.MasterCrib);
                    }
                } else {
                    mgr.ScrollCribBinsInitSpecificCrib(mgr.Hot.ItemID, mgr.Hot.MasterCrib);
                }
                mgr.SetCurrentAction(RF_CHECKSCROLL);
            } else {
                // turn off employee ID
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            return true;
        }

        // *1 is yes, *2 is no
        private static bool CheckoutChangeSerialHome(RFMgr mgr, bool fOut) {
            // The prompt varies on whether the serial has a home crib (0 means none); both
            // versions offer the master crib as the new home.
            if (fOut) {
                string p;

                if (mgr.Hot.SerialHomeCrib == 0) {
                    p = string.Format("*_124!HAS NO HOME CRIB\r\nF1=CHANGE TO {0}\r\nF2=NO CHANGE\r\nF4=CANCEL", mgr.Hot.MasterCrib);
                } else {
                    p = string.Format("*_124!Serial Home = {0}\r\nF1=CHANGE TO {1}\r\nF2=NO CHANGE\r\nF4=CANCEL", mgr.Hot.SerialHomeCrib, mgr.Hot.MasterCrib);
                }
                mgr.SetDisplay(p);
            } else if (mgr.RX.StartsWith("*1")) {
                // Accepting reassignment marks the return as assign-OK, then asks how many bins of
                // this item exist in the master crib; the returned bin ID is not used here, only
                // the count.
                mgr.Hot.SerialReturnAndAssignOK = true;
                int NumBins = 0;
                mgr.AlthoughItemScannedPretendCribBinScanned(mgr.Hot.ItemID, out NumBins, mgr.Hot.MasterCrib);
                // Existing bins are offered for selection first; a new bin is offered only when
                // none exist and adding is permitted.
                if (NumBins > 0) {
                    mgr.SetCurrentAction(RF_CHECKCHANGECRIBBIN);
                } else if ((mgr.Hot.MasterCrib != 0) && mgr.SomethingPermittedWithCribBin("Crib/Bin", "Add Crib/Bin", mgr.Hot.MasterCrib)) {
                    mgr.SetCurrentAction(RF_CHECKADDNEWBIN);
                } else {
                    mgr.SetCurrentAction(RF_CHECKNEWBINDENIED);
                }
            } else if (mgr.RX.StartsWith("*2")) {
                // Declining reassignment sets the no-thanks flag, which keeps CheckoutMenu1 from
                // asking again, and moves to the transfer confirmation.
                mgr.Hot.SerialReturnAndAssignNoThanks = true;
                mgr.SetCurrentAction(RF_CHECKCONFIRMTRANSFER);
            } else {
                // turn off employee ID
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            return true;
        }

        /// <summary>
        /// The confirmation names mgr.Hot.CribBin as the transfer target.
        /// </summary>
        private static bool CheckoutConfirmTransfer(RFMgr mgr, bool fOut) {
            if (fOut) {
                string p = string.Format("*_14!Must Transfer To\r\nCribBin {0}\r\nF1=CONTINUE\r\nF4=CANCEL", mgr.Hot.CribBin);
                mgr.SetDisplay(p);
            } else {
                // Both answers return to CheckoutMenu1; F1 sets the transfer-OK flag so the return
                // proceeds, while cancelling clears the employee so the flow restarts.
                if (mgr.RX.StartsWith("*1")) {
                    mgr.Hot.SerialReturnAndTransferOK = true;
                } else {
                    // turn off employee ID
                    mgr.NotEmployee();
                }
                mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            return true;
        }

        private static bool CheckoutBadHome(RFMgr mgr, bool fOut) {
            if (fOut) {
                // Shows the serial's home crib next to the master crib so the user sees where the
                // item belongs.
                string p = string.Format("*_1234!Must Return To\r\nCrib {0}\r\nNot Crib {1}\r\nPress Enter Key", mgr.Hot.SerialHomeCrib, mgr.Hot.MasterCrib);
                mgr.SetDisplay(p);
            } else {
                // turn off employee ID
                mgr.NotEmployee();
                mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            return true;
        }

        /// <summary>
        /// Unlike the other error screens, this one does not clear the employee before going back
        /// to the first menu.
        /// </summary>
        private static bool CheckoutBadID(RFMgr mgr, bool fOut) {
            // return to employee ID / item ID scan if something bad
            // for example serialized item wrong CribBin
            if (fOut) {
                mgr.SetDisplay();
            } else {
                mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            return true;
        }

        private static bool CheckoutMenu3(RFMgr mgr, bool fOut) {
            // if serialized, display F1=RETURN F2=DONTUSE F4=CANCEL
            // else display F1=RETURN F4=CANCEL, plus F2=REWORK depending on user permission
            // F3=SCRAP depending on user permission
            // F4=CANCEL

            if (fOut) {
                string disp;
                bool HasPermRework = false;

                // Only item type 1 is considered for rework, and the permission alone is not
                // enough: without a rework bin for this crib bin and item, rework stays hidden.
                if (mgr.Hot.ItemType == 1) {
                    // you have to be able to rework, plus you need a
                    // rework bin set up for the item/crib

                    HasPermRework = mgr.SomethingPermitted("Transaction", "Rework Items");
                    if (HasPermRework && 
                        string.IsNullOrEmpty(mgr.CheckoutGetReworkBin(mgr.Hot.CribBin, mgr.Hot.ItemID))) {
                        HasPermRework = false;
                    }
                }
                bool HasPermScrap = mgr.SomethingPermitted("Transaction", "Scrap Items");
                bool HasPermScrapFOD = mgr.SomethingPermitted("Transaction", "Scrap FOD Items");
                bool HasPermScrapAny;
                
                // A checkout with a nonzero FOD value is checked against the FOD scrap permission
                // instead of the normal one; item types 3 and 4 can never be scrapped from this
                // menu.
                if (mgr.Hot.CheckoutFOD != 0) {
                    HasPermScrapAny = HasPermScrapFOD &&
                                      (mgr.Hot.ItemType != 3) &&
                                      (mgr.Hot.ItemType != 4);
                } else {
                    HasPermScrapAny = HasPermScrap &&
                                      (mgr.Hot.ItemType != 3) &&
                                      (mgr.Hot.ItemType != 4);
                }

                // f2 and f3 fill two key slots in the prompt prefix, holding the digit only when
                // the matching F2 or F3 text is shown, and a blank otherwise.
                char f2 = ' '; // quotes blank
                char f3 = ' ';
                if (HasPermRework || mgr.Hot.Serialized) { f2 = '2'; }
                if (HasPermScrapAny) { f3 = '3'; }

                // The option defaults to 2 when unset. For example, a serialized item without
                // scrap permission under the default builds "@$_E12 4!F1=RETURN
                // F2=DONTUSE\r\nF4=CANCEL "; options 0 and 1 drop the '$' and add the alternate
                // crib bin prefix line.
                int nOption = GlobalSettingsCache.Get("Options", "ReturnToAltLocationOption", 2);
                if (nOption == 0 || nOption == 1) {
                    disp = string.Format("@_E1{0}{1}4!F1=RETURN ", f2, f3);
                } else {
                    disp = string.Format("@$_E1{0}{1}4!F1=RETURN ", f2, f3);
                }
                if (mgr.Hot.Serialized) {
                    disp += "F2=DONTUSE\r\n"; }
                else if (HasPermRework) {
                    disp += "F2=REWORK\r\n"; }
                if (HasPermScrapAny) {
                    disp += "F3=SCRAP  "; }
                disp += "F4=CANCEL ";
                if (nOption == 0 || nOption == 1) {
                    disp += "\r\nOR SCAN ALTERNATE\r\nCRIBBIN PREFIX";
                }

                mgr.SetDisplay(disp);
            } else if (mgr.RX.StartsWith("*1") || (mgr.RX.StartsWith("*2") && mgr.Hot.Serialized) || (mgr.RX.StartsWith("*6") && mgr.Hot.Serialized)) {
                // current checkout record has been tagged for return or don't use
                int subroc;

                // This branch is entered for F1 on any item and for *2 or *6 only on serialized
                // items; these two setting keys resolve to "PromptForStatusRC11" and
                // "PromptForStatusRC7".
                string statusReasonInTransID = string.Format("PromptForStatusRC{0}", 11);
                string statusReasonInCAL = string.Format("PromptForStatusRC{0}", 7);

                // ReturnNotUsable is NOT the same as the serstat status change
                // since we are lazily operating on the checkout record only 
                if (mgr.RX.StartsWith("*2") && mgr.Hot.Serialized) {
                    // The flag is set before any reason prompt, so it is already in place when the
                    // return itself is performed.
                    mgr.Hot.CheckoutReturnNotUsable = true;
                }

                // Order of precedence: status-change reason prompts, then the unusable-return
                // reason, then the general return reason, then a pending checklist, and only then
                // the return itself.
                if (mgr.fCheckStatusChangeReason && 
                    mgr.RX.StartsWith("*2") && mgr.Hot.Serialized && 
                    GlobalSettingsCache.Get("Options", statusReasonInTransID, false)) {

                    mgr.Hot.StatusChangeReasonCode = string.Empty;
                    mgr.SetCurrentAction(RF_CHECKSTATUSREASON);
                } else if (mgr.fCheckStatusChangeReason &&
                           mgr.RX.StartsWith("*6") && mgr.Hot.Serialized && 
                           GlobalSettingsCache.Get("Options", statusReasonInCAL, false)) {

                    mgr.Hot.StatusChangeReasonCode = string.Empty;
                    mgr.SetCurrentAction(RF_CHECKSTATUSREASONINCAL);
                } else if (mgr.RX.StartsWith("*2") && mgr.Hot.Serialized &&
                    GlobalSettingsCache.Get("Options", "ReasonCode_RETNUNUSABLE", false)) {

                    mgr.Hot.TransReasonCode = string.Empty;
                    mgr.SetCurrentAction(RF_CHECKRETURNREASON);
                } else if (GlobalSettingsCache.Get("Options", "ReasonCode_RETN", false)) {
                    mgr.Hot.TransReasonCode = string.Empty;

                    // The reason code is prefilled from the configured default, or an empty string
                    // when no default is set, before the reason prompt is shown.
                    mgr.Hot.TransReasonCode = GlobalSettingsCache.Get("Options", "ReasonCode_RETN_Def", "");

                    mgr.SetCurrentAction(RF_CHECKRETURNREASON);
                }

                else if (mgr.CheckListPendingEx(mgr.Hot.ItemID, 1)) {
                    // A pending checklist for the item (called with 1) diverts to the checklist
                    // screen before any return is posted.
                    mgr.SetCurrentAction(RF_CHECKOUTCHECKLIST);
                } else {
                    // Return mode 2 is used for not-usable returns and mode 3 for returns to
                    // calibration, otherwise mode 0; not-usable wins when both flags are set.
                    if (mgr.Hot.CheckoutReturnNotUsable) {
                        subroc = mgr.CheckoutReturn(2);
                    } else if (mgr.Hot.CheckoutReturnToCalibration > 0) {
                        subroc = mgr.CheckoutReturn(3);
                    } else {
                        subroc = mgr.CheckoutReturn(0);
                    }
                    // CheckoutReturn results: 1 is success and runs post-processing, -1 goes to
                    // the database exception screen, and any other value goes to the failure
                    // screen.
                    if (subroc == 1) {
                        mgr.CheckoutPostProcessing();
                    } else if (subroc == -1) {
                        mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                    } else {
                        mgr.SetCurrentAction(RF_CHECKFAILED);
                    }
                }
            } else if (mgr.RX.StartsWith("*2")) {
                // current checkout record has been tagged for rework
                // (item by item, not batch rework)
                if (!mgr.CheckoutRework()) {
                    // Only non-serialized items reach this F2 branch, since serialized F2 is taken
                    // above; a false result from CheckoutRework moves on to RF_CHECKREWORK and
                    // true goes to the database exception screen.
                    mgr.SetCurrentAction(RF_CHECKREWORK);
                } else {
                    mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                }
            } else if (mgr.RX.StartsWith("*3")) {
                // current checkout record has been tagged for scrap
                int subroc;

                string FODFailureID = string.Format("PromptForStatusRC{0}", 5);

                // A scrap reason prompt takes priority over the serialized status-reason prompt;
                // with neither configured, the item is returned at once in mode 1 and the scrap
                // screen follows on success.
                if (GlobalSettingsCache.Get("Options", "ReasonCode_SCRPR", false)) {
                    mgr.Hot.TransReasonCode = string.Empty;
                    mgr.SetCurrentAction(RF_CHECKSCRAPREASON);
                } else if (mgr.fCheckStatusChangeReason &&
                    mgr.Hot.Serialized && 
                    GlobalSettingsCache.Get("Options", FODFailureID, false)) {

                    mgr.Hot.TransReasonCode = string.Empty;
                    mgr.SetCurrentAction(RF_CHECKSCRAPREASONSTAT);
                } else {
                    subroc = mgr.CheckoutReturn(1);
                    if (subroc == 1) {
                        mgr.SetCurrentAction(RF_CHECKSCRAP);
                    } else if (subroc == -1) {
                        mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                    } else {
                        mgr.SetCurrentAction(RF_CHECKFAILED);
                    }
                }
            } else if (mgr.RX.StartsWith("*4")) {
                // Cancelling deletes a crib bin created earlier in this flow so it does not linger
                // without a use, then clears the employee and goes to action 6.
                if (mgr.Hot.fCribBinNewlyCreated && !string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin)) {
                    mgr.GeneralRemoveNewlyCreatedButUselessCribBin(mgr.Hot.RelocateDestinationCribBin);
                }

                // turn off employee ID if one was being made
                mgr.NotEmployee();
                mgr.SetCurrentAction(6);
            }
            else {
                // Other input is first passed through GenericItemIDDetective unless it starts with
                // NonMobile.SLASH, then tested as a crib bin prefix scan.
                if ((mgr.RX.Length > 0) && (mgr.RX[0] != NonMobile.SLASH)) {
                    mgr.RX = mgr.GenericItemIDDetective(mgr.RX);
                }

                if ((mgr.RX.Length >= 4) && mgr.LikeCribBinPrefixID(mgr.RX)) {
                    // The prefix is everything from the fourth character on; a 7-character scan
                    // therefore yields a 4-character prefix.
                    string prefix = mgr.RX.Substring(3);
                    if (mgr.GenericIsValidCribBinPrefix(prefix)) {

                        string NewCribBin =  mgr.CheckoutNewPrefixToCribBin(prefix, mgr.Hot.ItemID);
                        // CheckoutNewPrefixToCribBin reports failures as sentinel strings; the
                        // first two are matched case-insensitively and the resource text with the
                        // default ordinal comparison.
                        if (NewCribBin.Equals(mgr.NOPERMISSION, StringComparison.OrdinalIgnoreCase)) {
                            mgr.SetCurrentAction(RF_CHECKCANNOTCREATE);
                        } else if (NewCribBin.Equals(mgr.CANNOTCREATECRIBBIN, StringComparison.OrdinalIgnoreCase)) {
                            mgr.SetCurrentAction(RF_CHECKFAILEDBINCREATION);
                        } else if (NewCribBin.Equals(Resources.IDS_SPACENOTINCURRENTAREA)) {
                            mgr.SetCurrentAction(RF_CHECKCRIBSPACENOTINAREA);
                        } else {
                            // A usable bin is stored as the alternate return destination, separate
                            // from RelocateDestinationCribBin, and the user is asked to confirm
                            // it.
                            mgr.Hot.RetAltDestinationCribBin = NewCribBin;
                            mgr.SetCurrentAction(RF_CHECKCONFIRMALTRETURN);
                        }
                    } else {
                        // use only an error message and return to this proc
                        // this means an invalid prefix, like a crib - O01-03 - 
                        // because the '0' digit will not match anything
                        mgr.SetCurrentAction(RF_INVALIDCRIBBINPREFIX);
                    }
                } else {
                    // Input that is not a crib bin prefix scan just redisplays this menu.
                    mgr.SetCurrentAction(RF_CHECKMENU3);
                }
            }
            return true;
        }

        // THIS IS ONLY FOR THE QUANTITY PROMPT that appears in the 
        // return & choose mode, when the UI can't find the checkout
        // to return - so the user can just select an item and a 
        // quantity to return and the minimal checkout will be made
        // before the normal return procedure (very much like the 
        // normal return with a missing checkout, which is embedded in 
        // the return procedure)
        private static bool CheckoutMenu2(RFMgr mgr, bool fOut) {
            // The quantity returned by CheckoutGetQuantity is both shown and kept as the upper
            // limit for the typed value.
            if (fOut) {
                mgr.Hot.ItemQuantity = mgr.CheckoutGetQuantity();
                string p = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.ItemQuantity);
                mgr.SetDisplay(p);
            } else if (string.IsNullOrEmpty(mgr.RX)) {
                // An empty reply accepts the displayed quantity unchanged and moves to the return
                // menu.
                mgr.SetCurrentAction(RF_CHECKMENU3);
            } else if (mgr.RX.StartsWith("*1")) {
                // review
                mgr.ReviewIndex = 0;
                mgr.SetCurrentAction(RF_CHECKFILTER);
            } else if (mgr.RX.StartsWith("*4")) {
                mgr.SetCurrentAction(6);
            } else {
                int Q;
                bool OK = true;
                Q = 0;
                // Replies longer than 8 characters are rejected before parsing, which keeps the
                // value within 99,999,999.
                if (mgr.RX.Length > 8) {
                    OK = false;
                } else {
                    int l = mgr.atol(mgr.RX);
                    // Zero and negative results are rejected along with values above ULONG_MAX, so
                    // the later Q == 0 test is reached only with Q already nonzero.
                    if (l > mgr.ULONG_MAX || l == 0 || l < 0) { //atol doesn't detect this
                        OK = false;
                    } else {
                        Q = l;
                    }
                }
                if (OK) {
                    if (Q == 0) {
                        mgr.SetCurrentAction(RF_CHECKMENU2BAD);
                    } else if (Q > mgr.Hot.ItemQuantity) {
                        mgr.SetCurrentAction(RF_CHECKMENU2BAD);
                    } else {
                        mgr.Hot.ItemQuantity = Q;
                        mgr.SetCurrentAction(RF_CHECKMENU3);
                    }
                } else {
                    mgr.SetCurrentAction(RF_CHECKMENU2BAD);
                }
            }
            return true;
        }

        private static bool CheckoutMenu1(RFMgr mgr, bool fOut) {
            if (fOut) {
                // Each display pass first clears the previous ambiguity state and rebuilds the
                // checkout filter from what has been scanned so far.
                mgr.ClearCheckoutAmbiguity();

                mgr.CheckoutBuildFilter();
                // In rapid return mode, with neither an employee nor an item scanned yet, only the
                // scan prompt is shown and no checkouts are counted.
                if (mgr.fRapidReturn && 
                    string.IsNullOrEmpty(mgr.Hot.EmployeeID) && 
                    string.IsNullOrEmpty(mgr.Hot.ItemID)) {
                    mgr.SetDisplay("4!RETURN MODE\r\nSCAN EMPLOYEE\r\nCRIBBIN OR SERIAL ID");
                } else {
                    string p;

                    int n = mgr.CheckoutCountItems();
                    int n2;

                    // A checkout is taken as chosen when exactly one matches, or when several
                    // match but no further ambiguity remains; the checks below run in order and
                    // the first that applies picks the next screen during this display pass.
                    if (n == 1 || (n != 0 && (!mgr.CheckoutNextAmbiguity()))) {
                        mgr.CheckoutPullChoices();
                        if (mgr.IsCheckoutWrongArea()) {
                            // Serial status 2 is the only status accepted as checked out; any
                            // other status goes to the not-out screen.
                            mgr.SetCurrentAction(RF_CHECKWRONGAREA);
                        } else if (mgr.Hot.Serialized && mgr.Hot.SerialStatus != 2) {
                            // the serial is not checked out, so there is
                            // nothing to return
                            mgr.SetCurrentAction(RF_CHECKNOTOUT);
                        } else if (mgr.Hot.Serialized && 
                            !mgr.CheckoutGoingBackToHomeCrib() && 
                            !mgr.CheckoutHomeOnlyCribOK() &&
                            string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin)) {
                            // not home crib and only the home crib is allowed

                            if (mgr.CheckoutReturnToSameArea()) {
                                // option 2 is serialized return to specific area
                                mgr.SetCurrentAction(RF_CHECKCHANGECRIBBIN);
                            } else {
                                // When the return cannot stay in the same area, the user is only
                                // told which crib the item must go back to.
                                mgr.SetCurrentAction(RF_CHECKBADHOME);
                            }
                        } else if (mgr.Hot.Serialized && 
                            !mgr.CheckoutGoingBackToHomeCrib() && 
                            !mgr.CheckoutHomeTransferOK() &&
                            !mgr.Hot.SerialReturnAndAssignNoThanks &&
                            !mgr.Hot.SerialReturnAndAssignOK) {
                            // not going back to home crib, so the
                            // return has to be confirmed as a transfer
                            if (mgr.CheckoutReturnToSameArea() && string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin)) {
                                // Within the same area with no destination chosen yet, the user
                                // first picks a bin; otherwise the transfer is confirmed.
                                mgr.SetCurrentAction(RF_CHECKCHANGECRIBBIN);
                            } else {
                                mgr.SetCurrentAction(RF_CHECKCONFIRMTRANSFER);
                            }
                        } else if (mgr.Hot.Serialized && 
                            !mgr.CheckoutGoingBackToHomeCrib() && 
                            !mgr.CheckoutHomeReassignOK()) {

                            // fDo becomes true only when expediting is enabled and the master crib
                            // holds exactly one bin for the item.
                            bool fDo = false;
                            string c = string.Empty;

                            if (mgr.fSerialReturnOneBinExpedite) {
                                // expedition in one crib bin cases
                                int NumBins;
                                
                                c = mgr.AlthoughItemScannedPretendCribBinScanned(mgr.Hot.ItemID, out NumBins, mgr.Hot.MasterCrib);
                                if (NumBins == 1) {
                                    fDo = true;
                                }
                            }

                            // With a single candidate bin the reassignment is accepted
                            // automatically and CheckoutMenu1 runs again with that destination;
                            // otherwise the user is asked about changing the serial's home.
                            if (fDo && !string.IsNullOrEmpty(c)) {
                                // it's serialized and they don't want to go home
                                mgr.Hot.SerialReturnAndAssignOK = true;
                                mgr.Hot.RelocateDestinationCribBin = c;
                                mgr.SetCurrentAction(RF_CHECKMENU1);
                            } else {
                                mgr.SetCurrentAction(RF_CHECKCHANGESERIALHOME);
                            }
                        } else if (mgr.GeneralSerialRequiresUsage()) {
                            // Serialized usage and the calibration and serialized routes below
                            // force the quantity to 1, since one serial is one unit.
                            mgr.Hot.ItemQuantity = 1;
                            mgr.SetCurrentAction(RF_CHECKUSAGE);
                        } else if (!mgr.Hot.Serialized && mgr.Hot.ItemTrackUsage) {
                            // track usage for non serialized items
                            mgr.SetCurrentAction(RF_CHECKDURABLEUSAGE);
                        } else if (mgr.fRequireFODBadgeScan && mgr.CheckoutIsFOD()) {
                            mgr.SetCurrentAction(RF_CHECKWARNFOD);
                        } else if (mgr.fAllowReturnToCalibration && 
                            mgr.Hot.Serialized &&
                            mgr.Hot.CheckoutReturnToCalibration == 0 && 
                            mgr.MyIsDueForCalibration(mgr.Hot.SerialId) != Gauge.CalibrationReason.Current) {

                            mgr.Hot.ItemQuantity = 1;
                            mgr.SetCurrentAction(RF_CHECKTOCAL);
                        } else if (mgr.Hot.Serialized) {
                            mgr.Hot.ItemQuantity = 1;
                            mgr.SetCurrentAction(RF_CHECKMENU3);
                        } else {
                            // NON SERIALIZED
                            mgr.SetCurrentAction(RF_CHECKMENU2);
                        }
                    } else {
                        // When no single checkout is chosen, the choice count decides whether
                        // review is offered in the prompt.
                        n2 = mgr.CheckoutCountChoices();

                        if (n == 0) {
                            // With no matches, kit results 1 and 2 explain that the kit must be
                            // returned online and clear the scanned item.
                            int KitSelectionRC = 
                                mgr.CheckoutSelectedKitWithVerifyOption();
                            if (KitSelectionRC == 1) {
                                mgr.NotItem();
                                p = string.Format("*$_!RADIO OPTION DOES\r\nNOT ALLOW KIT RETURN\r\nMUST RETURN ON-LINE\r\nPRESS ENTER KEY");
                            } else if (KitSelectionRC == 2) {
                                mgr.NotItem();
                                p = string.Format("*$_!KIT MUST BE VERIFIED\r\nKIT MUST BE RETURNED\r\nON-LINE\r\nPRESS ENTER KEY");
                            } else if (n2 == 0) {
                                p = string.Format("*4!No Items Match\r\nF4=Cancel");
                            } else {
                                p = string.Format("*24!No Items Match\r\nF2=Review Choices\r\nF4=Cancel");
                            }

                        } else if (n2 == 0) {
                            // n is the number of matching checkouts shown to the user.
                            p = string.Format("14!Choosing From {0}\r\nF1=Choose Item\r\nF4=Cancel", n);
                        } else {
                            p = string.Format("124!Choosing From {0}\r\nF1=Choose Item\r\nF2=Review Choices", n);
                        }
                        mgr.SetDisplay(p);
                    }
                }
            } else if (string.IsNullOrEmpty(mgr.RX)) {
                // An empty reply simply redisplays the menu with the same filter.
                mgr.SetCurrentAction(RF_CHECKMENU1);
            } else if (mgr.RX.StartsWith("*1")) {
                mgr.SetCurrentAction(RF_CHECKCHOOSE);
            } else if (mgr.RX.StartsWith("*2")) {
                // review
                mgr.ReviewIndex = 0;
                // Review always starts from the first choice.
                mgr.SetCurrentAction(RF_CHECKFILTER);
            } else if (mgr.RX.StartsWith("*4")) {
                mgr.SetCurrentAction(6);
            } else {
                string sn = string.Empty;
                // Scans are classified in fixed order, serial, employee, crib bin, then item, and
                // the first match wins, so a value valid as both crib bin and item is handled as a
                // crib bin.
                if (mgr.GenericNoSlashSerial(mgr.RX, out sn)) {
                    mgr.NotCheckList();
                    mgr.NotSerial();

                    // these two lines ensure we can
                    //     scan emp
                    //     scan serial
                    //     scan emp
                    //     scan item
                    // successfully, without a loop back to DB itemid prompt
                    // we know it's OK to restore the employee

                    bool OldScanned = mgr.Hot.EmployeeIDScanned;
                    // The employee is captured before NotEmployee clears it so it can be compared
                    // with the serial's checkout employee.
                    string OldEmployee = mgr.Hot.EmployeeID;

                    mgr.NotEmployee();

                    // The serial scan is replaced by its crib bin so the crib bin path below
                    // handles it.
                    mgr.RX = mgr.GeneralConvertSerialToBin(mgr.RX);

                    // Only the scanned flag is restored, and only when the serial was checked out
                    // to that same employee, compared case-insensitively.
                    if (OldScanned && !string.IsNullOrEmpty(mgr.Hot.SerialCheckOutEmployee) &&
                        mgr.Hot.SerialCheckOutEmployee.Equals(OldEmployee, StringComparison.OrdinalIgnoreCase)) {
                        mgr.Hot.EmployeeIDScanned = true;
                    }

                    mgr.CheckoutCribBinID();
                } else if (mgr.GenericNoSlashEmployee(mgr.RX)) {
                    // turn off serial id and item id if one was being made
                    mgr.NotEmployee();
                    mgr.NotCheckList();
                    // Clearing the employee first drops any half-built employee, serial or item
                    // selection before the new employee ID is applied.
                    mgr.CheckoutEmployeeID();
                } else if (mgr.GenericNoSlashCribBin(mgr.RX)) {
                    // ambiguity - alphanumeric cribbin if exists overruns
                    // cribbin number
                    mgr.NotCheckList();
                    mgr.NotSerial();
                    mgr.CheckoutCribBinID();
                } else if (mgr.GenericNoSlashInventry(mgr.RX)) {
                    mgr.NotCheckList();
                    mgr.NotSerial();
                    mgr.CheckoutItemID();
                } else {
                    mgr.SetCurrentAction(RF_CHECKMENU1);
                }
            }
            return true;
        }

        #endregion
        #region Helper Functions

        /// <summary>
        /// Compares the manager's current action with the given state number.
        /// </summary>
        private bool StateIs(int State) {
            return CurrentAction == State;
        }

        /// <summary>
        /// Counts STATION rows for the master crib and item; when exactly one exists its crib bin
        /// is returned through PossibleCribBin. For counts of 0 or above 1 the out value stays
        /// empty, and a failed fetch of the single row reports 0.
        /// </summary>
        private int ReturnExGetCribBinFromItem(string SomeItem, out string PossibleCribBin) {
            int HowMany = 0;
            PossibleCribBin = string.Empty;

            SQLFilterBuilder f = new SQLFilterBuilder("SELECT COUNT(*) AS HOWMANY FROM STATION WHERE ");
            f.AppendFormat("CRIB={0} AND ITEM={1}", Hot.MasterCrib, SomeItem);

            HowMany = SQLCommandScalarParamsEx<int>.ExecuteScalar(f.GetFilterString(), f.Parameters);

            if (HowMany == 1) {
                STATION s = WORMapperBusinessBase<STATION>.GetFirst("CRIB={0} AND ITEM={1}", string.Empty, Hot.MasterCrib, SomeItem);
                if (s != null) {
                    PossibleCribBin = s.CribBin;
                } else {
                    HowMany = 0;
                }
            }
            return HowMany;
        }

        /// <summary>
        /// Accepts a crib bin only when its STATION row exists and has an item, then copies that
        /// row's item, FOD, usage, lot, space and serial details into mgr.Hot.
        /// </summary>
        private bool RetNewIsValidCribBin(string CribBin) {
            bool rc = false;
            STATION s = WORMapperBusinessBase<STATION>.Get(CribBin);
            // instead of StationValidate

            if (s != null && s.Item != null) {
                rc = true;
                Hot.CribBin = s.CribBin;
                Hot.ItemID = s.Item;
                if (s.InventoryItem != null) {
                    Hot.ItemFOD = s.InventoryItem.ItemFODControl.GetValueOrDefault((byte)0);
                    Hot.ItemTrackUsage = s.InventoryItem.TrackUsage.GetValueOrDefault(false);
                    Hot.ItemTrackLot = s.InventoryItem.TrackLotNumber;
                    // Expendable is only ever set to true here; when neither condition holds its
                    // earlier value is kept.
                    if (s.InventoryItem.ItemType == 0 ||
                        (s.ItemType == 4 && s.Serialized.GetValueOrDefault(0) == 0)) {
                        Hot.Expendable = true;
                    }
                }
                Hot.ItemName = Trunc(XDesc(PickDescFromStat(s)));
                Hot.CribBinStorageSpace = s.StorageSpace.GetValueOrDefault((short)0);
                Hot.CribBinSpaceID = s.CribSpaceId.GetValueOrDefault(0);
                Hot.Serialized = s.IsSerialized;
            }

            return rc;
        }

        /// <summary>
        /// Lookup precedence is serial, then employee with crib bin, then employee alone, and each
        /// lookup replaces pCheck. Q is 1 for a found serial, the summed checkout quantity for
        /// employee plus crib bin, and stays 0 for employee alone; with neither ID given, 0 is
        /// returned and pCheck is left untouched.
        /// </summary>
        private int ReturnExCountCheckOutRecords(string EmployeeID, string CribBin, string SerialID, out int Q) {
            int HowMany = 0;
            Q = 0;

            if (!string.IsNullOrEmpty(SerialID))  {
                pCheck = GetCheckoutList("CheckOut.SerialID={0}", "Checkout.ID", SerialID);
                if (pCheck.Count > 0) {
                    HowMany = 1;
                    Q = 1;
                }
            } else if (!string.IsNullOrEmpty(EmployeeID)) {
                if (!string.IsNullOrEmpty(CribBin))  {
                    pCheck = GetCheckoutList("CheckOut.Employee={0} and Checkout.CribBin={1}", "Checkout.ID", EmployeeID, CribBin);
                    if (pCheck.Count > 0) {
                        SQLFilterBuilder f = new SQLFilterBuilder("SELECT SUM(QUANTITY) AS OUTCOUNT FROM CHECKOUT WHERE ");
                        f.AppendFormat("CRIBBIN={0} AND EMPLOYEE = {1}", CribBin, EmployeeID);

                        // Two checkout rows of 3 and 2 for this employee and bin return 2 with Q
                        // set to 5.
                        Q = SQLCommandScalarParamsEx<int>.ExecuteScalar(f.GetFilterString(), f.Parameters);

                        HowMany = pCheck.Count;
                    }
                } else {
                    pCheck = GetCheckoutList("CheckOut.Employee={0}", "Checkout.ID", EmployeeID);
                    if (pCheck.Count > 0) {
                        HowMany = pCheck.Count;
                    }
                }
            }
            return HowMany;
        }

        /// <summary>
        /// Any reply clears both the employee and the item and restarts the flow at
        /// RF_RETURNEXSTART.
        /// </summary>
        private static bool ReturnExDBException(RFMgr mgr, bool fOut) {
            // already did our own transactional rollback, so
            // nothing changed for return, so reset
            if (fOut) {
                mgr.SetDisplay();
            } else {
                mgr.NotEmployee();
                mgr.NotItem();
                    mgr.SetCurrentAction(RF_RETURNEXSTART);
            }
            return true;
        }

        #endregion
     }
}
