/*
 * Drives the kit build and rebuild dialog as a set of screen handlers, plus one instance method
 * that resolves a scanned component item to a bin. Each static handler takes the manager and a
 * flag: when fOut is true it draws its prompt with SetDisplay; otherwise it reads the reply in
 * mgr.RX and picks the next screen with SetCurrentAction, and every handler returns true. Replies
 * starting "*1" to "*4" are function keys, and an empty reply is Enter. State moves between
 * screens in mgr.Hot, chiefly KitAddOrRemove, ItemQuantity, KitMoveCribBin and
 * KitMoveOfferTransfer. A typical rebuild runs add/remove menu, quantity entry, optional scrap
 * reason, KitPreTransfer, then the recorded or problem screen and back to RF_KITBUILD.
 */
using System;
using Csla;
using Csla.WORMapper;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Takes a lot number for the kit component, registers it as a LotNumber record, and only
        /// moves stock when the saved record comes back with a nonzero LotNo.
        /// </summary>
        private static bool KitLot(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
            if ((mgr.RX.StartsWith("*4")) || (string.IsNullOrEmpty(mgr.RX)))   // IF F4
            {
                // F4 or an empty reply abandons the lot entry and goes back to kit start, rather
                // than to the build screen.
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITSTART);
            }
            else
            {
                // Strips a scanned "/L" prefix, so "/L12345" becomes "12345"; the length check
                // leaves a bare "/L" as it is.
                if (mgr.RX.Length > 2 && mgr.RX[0] == '/' && mgr.RX[1] == 'L')
                {
                    mgr.RX = mgr.RX.Substring(2);
                }
                // Runs after the "/L" check, so both prefixes can be removed in turn: "/L/$LABC"
                // becomes "/$LABC" and then "ABC".
                if (mgr.RX.Length > 3 && mgr.RX[0] == '/' && mgr.RX[1] == '$' && mgr.RX[2] == 'L')
                {
                    mgr.RX = mgr.RX.Substring(3);
                }
                // The cleaned reply is kept as the lot number the user entered, and is copied into
                // the new record below.
                mgr.Hot.LotNumber = mgr.RX;
                // GET A NEXT LOT NUMBER
                LotNumber lNo = Csla.WORMapper.WORMapperBusinessBase<LotNumber>.Create();
                lNo.LotItemNumber = mgr.Hot.KitMoveItemID;
                lNo.LotNumberMember = mgr.Hot.LotNumber;
                // The CSLA Save returns the saved object, so the instance is replaced and LotNo is
                // read from the returned copy.
                lNo = lNo.Save();
                mgr.Hot.LotNumberAuto = lNo.LotNo;
                // A LotNo of zero means the save produced no lot number; the user gets the bad lot
                // number screen and no transfer is tried.
                if (lNo.LotNo != 0)
                {
                    mgr.Hot.LotNumberAuto = lNo.LotNo;
                    // KitTransfer reports success or failure; failure shows the problem screen,
                    // which tells the user to check the bin quantity.
                    if (mgr.KitTransfer())
                        mgr.SetCurrentAction(RF_KITITEMRECORDED);
                    else // QtyXRuleFailed
                        mgr.SetCurrentAction(RF_KITPROBLEM);
                }
                else
                    mgr.SetCurrentAction(RF_KITBADLOTNUMBER);
            }
            return true;
        }
        /// <summary>
        /// Asks whether a serialized item's home crib should change to the crib of the kit bin.
        /// Both answers record the choice in a flag and carry on with KitPreTransfer.
        /// </summary>
        private static bool KitAskHomeCrib(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // {0,-20} left-aligns the serial ID and pads it to 20 characters; the target crib
                // comes from STATION.CribOf applied to the kit move bin.
                string pBuffer = string.Format("$_E124!{0,-20}\r\nReassign Home Crib\r\nFrom {1} to {2}\r\nF1=YES F2=NO", mgr.Hot.KitMoveSerialID, mgr.Hot.SerialHomeCrib, STATION.CribOf(mgr.Hot.KitMoveCribBin));
                mgr.SetDisplay(pBuffer);
            }
            else
            if ((mgr.RX.StartsWith("*1")))   // IF YES
            {
                // F1 sets the accept flag; this screen never sets or clears the decline flag.
                mgr.Hot.SerialReturnAndAssignOK = true;
                mgr.KitPreTransfer();
            }
            else
            if ((mgr.RX.StartsWith("*2")))   // IF NO
            {
                // F2 sets the decline flag, and the transfer still goes ahead through
                // KitPreTransfer.
                mgr.Hot.SerialReturnAndAssignNoThanks = true;
                mgr.KitPreTransfer();
            }
            else
            {
                // Any other reply cancels the move and returns to the build screen.
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);
            }
            return true;
        }

        /// <summary>
        /// Shows a certification prompt for the serial being moved; any reply ends the move and
        /// goes back to the build screen.
        /// </summary>
        private static bool KitSerialCertify(RFMgr mgr, bool fOut)
        {
            if (fOut) // 422
            {
                // The current action's own prompt text is the format template, and the serial ID
                // fills {0}.
                string sTemp = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.KitMoveSerialID);
                mgr.SetDisplay(sTemp);   // must be big enough for user to READ it, should have pushed RF_KITBUILD before
            }
            else
            {
                // No reply is interpreted here; Enter, a function key or scanned text all lead
                // back to RF_KITBUILD.
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD); // done with GetInstructions();
            }
            return true;
        }

        /// <summary>
        /// Reports a rejected reason code; any reply clears the stored code and reopens the scrap
        /// reason prompt, so the user can try again.
        /// </summary>
        private static bool KitBadReason(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
            {
                // Cleared so that a rejected code is not kept as the reason when the prompt is
                // shown again.
                mgr.Hot.TransReasonCode = string.Empty;
                mgr.SetCurrentAction(RF_KITSCRAPREASON);
            }
            return true;
        }

        /// <summary>
        /// Collects the scrap reason before the transfer. F4 cancels the move; any other reply must
        /// pass ValidateReasonCode.
        /// </summary>
        private static bool KitScrapReason(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
            if ((mgr.RX.StartsWith("*4")))   // IF F4
            {
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD); // done with GetInstructions();
            }
            else // 150
            {
                string pDescrip;
                // On success, ValidateReasonCode supplies pDescrip; on failure the user goes to
                // the bad reason screen, which loops back here.
                if (mgr.ValidateReasonCode(mgr.RX, out pDescrip))
                {
                    // The value stored in TransReasonCode is pDescrip from the validator, not the
                    // raw text the user typed.
                    mgr.RX = pDescrip;
                    mgr.Hot.TransReasonCode = mgr.RX;
                    mgr.KitPreTransfer();
                }
                else
                    mgr.SetCurrentAction(RF_KITBADREASON);	 // bad reason code
            }
            return true;
        }

        /// <summary>
        /// Lets the user pick one of two listed bins to receive a serial being removed from the
        /// kit. Either pick marks the move as a removal (2) and asks for confirmation.
        /// </summary>
        private static bool KitSerialRemoveScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            else
            if ((mgr.RX.StartsWith("*1")))
            {
                // F1 takes the first listed bin and F2 the second; only indexes 0 and 1 are read
                // here.
                mgr.Hot.KitMoveCribBin = mgr.Scroll.CribBin[0];
                mgr.Hot.KitAddOrRemove = 2;
                mgr.SetCurrentAction(RF_KITCONFIRMSERIALREMOVE);
            }
            else
            if ((mgr.RX.StartsWith("*2")))
            {
                mgr.Hot.KitMoveCribBin = mgr.Scroll.CribBin[1];
                mgr.Hot.KitAddOrRemove = 2;
                mgr.SetCurrentAction(RF_KITCONFIRMSERIALREMOVE);
            }
            else
            if ((mgr.RX.StartsWith("*3")))
            {
                // F3 sets the same scroll action again, so this screen is entered anew.
                mgr.SetCurrentAction(RF_KITSERIALREMOVESCROLL);
            }
            else
            {
                // Any other reply calls NotItem and returns to kit start.
                mgr.NotItem();
                mgr.SetCurrentAction(RF_KITSTART);
            }
            return true;
        }

        /// <summary>
        /// Lets the user pick the source bin of a component from a scrolled list. The chosen bin is
        /// handled the same way as a scanned bin.
        /// </summary>
        private static bool KitSourceScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            else
            if ((mgr.RX.StartsWith("*1")))
            {
                // KitValidComponentBin
                mgr.RX = mgr.Scroll.CribBin[0];
                // The selected bin is written into RX before KitValidComponentBin is called, so
                // validation sees it as if the bin had been scanned.
                mgr.KitValidComponentBin();
            }
            else
            if ((mgr.RX.StartsWith("*2")))
            {
                mgr.RX = mgr.Scroll.CribBin[1];
                mgr.KitValidComponentBin();
            }
            else
            if ((mgr.RX.StartsWith("*3")))
            {
                // F3 sets this scroll action again.
                mgr.SetCurrentAction(RF_KITSOURCESCROLL);
            }
            else
            {
                mgr.NotItem();
                mgr.SetCurrentAction(RF_KITSTART);
            }
            return true;
        }

        /// <summary>
        /// Same as the source scroll, but the chosen bin is passed to KitValidKitBin as the kit's
        /// destination bin.
        /// </summary>
        private static bool KitDestinationScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            else
            if ((mgr.RX.StartsWith("*1")))
            {
                // RX is overwritten with the listed bin so KitValidKitBin reads it as scanned
                // input.
                mgr.RX = mgr.Scroll.CribBin[0];
                mgr.KitValidKitBin();
            }
            else
            if ((mgr.RX.StartsWith("*2")))
            {
                mgr.RX = mgr.Scroll.CribBin[1];
                mgr.KitValidKitBin();
            }
            else
            if ((mgr.RX.StartsWith("*3")))
            {
                mgr.SetCurrentAction(RF_KITDESTINATIONSCROLL);
            }
            else
            {
                mgr.NotItem();
                mgr.SetCurrentAction(RF_KITSTART);
            }
            return true;
        }

        /// <summary>
        /// Fixed message screen; any reply, Enter or not, goes back to the build screen without
        /// recording anything.
        /// </summary>
        private static bool KitEnoughAlready(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay("*$_1234!Kit Contains\r\nEnough of These\r\nAlready\r\nPress Enter Key");
            else
                mgr.SetCurrentAction(RF_KITBUILD);
            return true;
        }

        /// <summary>
        /// Fixed message for a rejected component; any reply returns to the build screen.
        /// </summary>
        private static bool KitComponentBad(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay("*$_1234!Invalid Component\r\nPress Enter Key");
            else
                mgr.SetCurrentAction(RF_KITBUILD);
            return true;
        }

        /// <summary>
        /// Fixed message for a serialized item offered to a non-serialized kit; any reply returns
        /// to the build screen.
        /// </summary>
        private static bool KitSerialDenied(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay("*$_1234!Can NOT Add\r\nSerialized Item To\r\nNon-Serialized Kit\r\nPress Enter Key");
            else
                mgr.SetCurrentAction(RF_KITBUILD);
            return true;
        }

        /// <summary>
        /// Fixed message for an item that is not part of the kit; any reply returns to the build
        /// screen.
        /// </summary>
        private static bool KitRebuildNotAllowed(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay("*$_1234!This Is Not Part\r\nOf The Kit\r\nPress Enter Key");
            else
                mgr.SetCurrentAction(RF_KITBUILD);
            return true;
        }

        /// <summary>
        /// Shown after an unexpected reply on the confirm screen; any reply goes back to the
        /// quantity confirmation.
        /// </summary>
        private static bool KitNoChange(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
            {
                // KitEnterQuantity
                mgr.SetCurrentAction(RF_KITCONFIRMQUANTITY);
            }
            return true;
        }

        /// <summary>
        /// Shows the current action's prompt with the item name fitted to 20 characters, then any
        /// reply returns to the quantity confirmation.
        /// </summary>
        private static bool KitXQuantityBad(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string sPrompt = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.KitMoveItemName, 20));
                mgr.SetDisplay(sPrompt);
            }
            else
            {
                // KitEnterQuantity
                mgr.SetCurrentAction(RF_KITCONFIRMQUANTITY);
            }
            return true;
        }

        /// <summary>
        /// Reports a failed transfer. Any reply ends the move and returns to the build screen.
        /// </summary>
        private static bool KitProblem(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay("*$_1234!Move Not Recorded\r\nCheck Bin Quantity\r\nPress Enter Key");
                // The transfer error text is cleared after the fixed message is drawn, so the
                // message never shows it and the next transfer starts with none.
                mgr.Hot.TransferError = string.Empty;
            }
            else
            {
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);
            }
            return true;
        }

        /// <summary>
        /// Confirms removing a serial into the chosen bin. Enter records the removal; any other
        /// reply, not only the F4 the prompt offers, cancels.
        /// </summary>
        private static bool KitConfirmSerialRemove(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The serial ID fills {0} and the target bin fills {1}.
                string sTemp = string.Format("$_4!Move {0}\r\nInto {1}\r\nAnd Press Enter\r\nF4=Cancel", mgr.Hot.KitMoveSerialID, mgr.Hot.KitMoveCribBin);
                mgr.SetDisplay(sTemp);
            }
            else
            if (string.IsNullOrEmpty(mgr.RX))
            {
                // The serialized return policy is worked out before the home crib question is
                // asked.
                mgr.GeneralDetermineSerializedReturnPolicy(mgr.Hot.KitMoveSerialID);
                // When KitRequiresHomeCribQuestion is true the transfer waits for the user's
                // answer on the home crib screen; otherwise it runs at once.
                if (mgr.KitRequiresHomeCribQuestion())
                {
                    mgr.SetCurrentAction(RF_KITASKHOMECRIB);
                }
                else
                if (mgr.KitTransfer())
                {
                    mgr.SetCurrentAction(RF_KITITEMRECORDED);
                }
                else // QtyXRuleFailed
                {
                    mgr.SetCurrentAction(RF_KITPROBLEM);  // problemo trans fail
                }
            }
            else
            {
                // Any non-empty reply cancels the removal and returns to the build screen.
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);  // not recorded
            }
            return true;
        }

        /// <summary>
        /// Confirms moving a serial from the chosen bin into the kit. Enter runs KitTransfer and F4
        /// cancels.
        /// </summary>
        private static bool KitConfirmSerialAdd(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string sTemp = string.Format("$_4!Move {0}\r\nFrom {1}\r\nAnd Press Enter\r\nF4=Cancel", mgr.Hot.KitMoveSerialID, mgr.Hot.KitMoveCribBin);
                mgr.SetDisplay(sTemp);
            }
            else
            if (string.IsNullOrEmpty(mgr.RX))
            {
                // KitTransfer runs straight away; unlike the removal path, no home crib question
                // is asked.
                if (mgr.KitTransfer())
                    mgr.SetCurrentAction(RF_KITITEMRECORDED);
                else // QtyXRuleFailed
                    mgr.SetCurrentAction(RF_KITPROBLEM);  // problemo trans fail
            }
            else // 247
            if ((mgr.RX.StartsWith("*4")))   // IF F4
            {
                // Any reply that is neither empty nor F4 sets no new action here.
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);  // not recorded
            }
            return true;
        }

        /// <summary>
        /// Handles the pending transfers screen. F1 builds text for the serialized assembly when
        /// Hot.SerialId is set, otherwise for the non-serialized bin, then returns to kit start; F2
        /// goes on to the build screen.
        /// </summary>
        private static bool KitTransfersPending(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
            if ((mgr.RX.StartsWith("*1")))
            {
                if (!string.IsNullOrEmpty(mgr.Hot.SerialId))
                {
                    // Doubled braces give literal braces, so SerialId "S1" formats to
                    // "{Transfers.KitSerialID}=S1".
                    string pBuffer = string.Format("{{Transfers.KitSerialID}}={0}", mgr.Hot.SerialId);
                    string pTransferError = string.Format("Printed For {0}   Serialized Assembly {1}", mgr.Hot.LoginName, mgr.Hot.SerialId);
                }
                else
                {
                    string pBuffer = string.Format("{{Transfers.CribBinTo}}={0}", mgr.Hot.CribBin);
                    string pTransferError = string.Format("Printed For {0}   Non-Serialized CribBin {1}", mgr.Hot.LoginName, mgr.Hot.CribBin);
                }
                mgr.NotItem();
                mgr.SetCurrentAction(RF_KITSTART);
            }
            else
            if ((mgr.RX.StartsWith("*2")))
            {
                // F2 goes to the build screen without calling NotItem, so the item stays selected.
                mgr.SetCurrentAction(RF_KITBUILD);
            }
            else
            {
                // Any other reply calls NotItem and returns to kit start.
                mgr.NotItem();
                mgr.SetCurrentAction(RF_KITSTART);
            }
            return true;
        }

        /// <summary>
        /// Any reply after this screen ends the move and returns to the build screen.
        /// </summary>
        private static bool KitScheduleEnded(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
            {
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);
            }
            return true;
        }

        /// <summary>
        /// Warns that transfers are already pending for the kit item. F2 rekits anyway by opening
        /// the add/remove menu that matches the item type; anything else cancels.
        /// </summary>
        private static bool KitWarnTransfers(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string pBuffer;
                // A nonzero inbound count is shown first; the outbound count is shown only when
                // the inbound one is zero, and the generic text only when both are zero.
                if (mgr.Hot.KitMovePendingTransfersIn != 0)
                {
                    pBuffer = string.Format("$_*24!PENDING TRANSFERS\r\nWILL ADD {0}\r\nF2=REKIT ANYWAY\r\nF4=CANCEL", mgr.Hot.KitMovePendingTransfersIn);
                }
                else if (mgr.Hot.KitMovePendingTransfersOut != 0)
                {
                    pBuffer = string.Format("$_*24!PENDING TRANSFERS\r\nWILL REMOVE {0}\r\nF2=REKIT ANYWAY\r\nF4=CANCEL", mgr.Hot.KitMovePendingTransfersOut);
                }
                else
                {
                    // The template has no placeholders, so the empty argument array changes
                    // nothing.
                    pBuffer = string.Format("$_*24!PENDING TRANSFERS\r\nALREADY EXIST\r\nF2=REKIT ANYWAY\r\nF4=CANCEL", new object[0]);
                }
                mgr.SetDisplay(pBuffer);
            }
            else
            if ((mgr.RX.StartsWith("*2")))
            {
                // Type 2 opens menu 1 (add, remove, scrap), type 1 opens menu 2 (which also has
                // rework), and every other type opens menu 3 (add or remove).
                if (mgr.Hot.KitMoveItemType == 2)
                    mgr.SetCurrentAction(RF_KITADDREMOVE1);
                else
                if (mgr.Hot.KitMoveItemType == 1)
                    mgr.SetCurrentAction(RF_KITADDREMOVE2);
                else
                    mgr.SetCurrentAction(RF_KITADDREMOVE3);
            }
            else
            {
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);
            }
            return true;
        }

        /// <summary>
        /// Offers to schedule a transfer for the quantity left in KitMoveOfferTransfer. F1 tries
        /// KitScheduleTransfer and reports the result; any other reply cancels.
        /// </summary>
        private static bool KitOfferTransfer(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // KitMoveOfferTransfer is set by the partial-move screen to the shortfall or to
                // the full request.
                string sTemp = string.Format("$_14!DO YOU WANT TO\r\nSCHEDULE A TRANSFER\r\nFOR {0}\r\nF1=YES F4=CANCEL", mgr.Hot.KitMoveOfferTransfer);
                mgr.SetDisplay(sTemp);
            }
            else
            if ((mgr.RX.StartsWith("*1")))   // IF YES
            {
                // Success and failure each get their own result screen.
                if (mgr.KitScheduleTransfer())
                    mgr.SetCurrentAction(RF_KITSCHEDULEGOOD);
                else
                    mgr.SetCurrentAction(RF_KITSCHEDULEBAD);
            }
            else
            {
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);
            }
            return true;
        }
        /// <summary>
        /// Handles a request larger than the bin holds. F1 moves what the bin has and keeps the
        /// rest as a transfer offer; any other reply may offer a transfer for the whole request.
        /// </summary>
        private static bool KitMovePartial(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string pBuffer;
                // When the bin quantity is zero the F1 choice is not shown, and the prompt asks
                // for Enter.
                if (mgr.Hot.KitMoveCribBinQuantity != 0)
                {
                    pBuffer = string.Format("$_*14!Requested {0}\r\nBin Holds {1}\r\nF1=MOVE {2}\r\nF4=CANCEL", mgr.Hot.KitMoveRequestedQuantity, mgr.Hot.KitMoveCribBinQuantity, mgr.Hot.KitMoveCribBinQuantity);
                }
                else
                {
                    pBuffer = string.Format("*$_4!Requested {0}\r\nBin Is Empty\r\nPRESS ENTER KEY", mgr.Hot.KitMoveRequestedQuantity);
                }
                mgr.SetDisplay(pBuffer);
            }
            else
            if ((mgr.RX.StartsWith("*1")))   // IF YES
            {
                // Only the bin's contents move: with 10 requested and 6 in the bin, ItemQuantity
                // becomes 6 and KitMoveOfferTransfer becomes 4.
                mgr.Hot.ItemQuantity = mgr.Hot.KitMoveCribBinQuantity;
                mgr.Hot.KitMoveOfferTransfer = mgr.Hot.KitMoveRequestedQuantity - mgr.Hot.KitMoveCribBinQuantity;
                // Maps the move kind to a rebuild transfer type: add 1 to 3, remove 2 to 4, scrap
                // 3 to 5, rework 4 to 6; any other value leaves the earlier type in place.
                if (mgr.Hot.KitAddOrRemove == 1)
                    mgr.Hot.KitRebuildTransferType = 3;
                else
                if (mgr.Hot.KitAddOrRemove == 2)
                    mgr.Hot.KitRebuildTransferType = 4;
                else
                if (mgr.Hot.KitAddOrRemove == 3)
                    mgr.Hot.KitRebuildTransferType = 5;
                else
                if (mgr.Hot.KitAddOrRemove == 4)
                    mgr.Hot.KitRebuildTransferType = 6;
                // Scrap asks for a reason first only when the Options setting ReasonCode_SCRPR is
                // on; when the setting is absent the default is false.
                if ((mgr.Hot.KitAddOrRemove == 3) && GlobalSettingsCache.Get("Options", "ReasonCode_SCRPR", false))
                {
                    mgr.Hot.TransReasonCode = string.Empty;
                    mgr.SetCurrentAction(RF_KITSCRAPREASON);  // scrap reason!
                }
                else
                    mgr.KitPreTransfer();
            }
            else
            {
                // Both the kit move bin and Hot.CribBin must permit "Transfer Items" before a
                // transfer is offered; otherwise the move is dropped and the build screen returns.
                bool f1 = mgr.SomethingPermittedWithCribBin("Transfers", "Transfer Items", mgr.Hot.KitMoveCribBin);
                bool f2 = mgr.SomethingPermittedWithCribBin("Transfers", "Transfer Items", mgr.Hot.CribBin);
                if (f1 && f2)
                {
                    // The offer covers the full requested quantity, because nothing was moved.
                    mgr.Hot.KitMoveOfferTransfer = mgr.Hot.KitMoveRequestedQuantity;
                    mgr.SetCurrentAction(RF_KITOFFERTRANSFER);
                }
                else
                    mgr.SetCurrentAction(RF_KITBUILD);
            }
            return true;
        }
        /// <summary>
        /// Reads the quantity for a rebuild move. It checks the number, checks upper limits for
        /// add, scrap and rework, maps the move kind to a transfer type, then asks for a scrap
        /// reason or calls KitPreTransfer.
        /// </summary>
        private static bool KitEnterRebuildQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The item name passed through Fit with width 20 fills {0}; {1} shows ItemQuantity
                // as it stands before this entry.
                string sTemp = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.KitMoveItemName, 20), mgr.Hot.ItemQuantity);
                mgr.SetDisplay(sTemp);
            }
            else
            if ((mgr.RX.StartsWith("*4")))   // IF F4
            {
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);  // not recorded
            }
            else
            if (!string.IsNullOrEmpty(mgr.RX))
            {
                int j;
                bool fGood = true;
                j = 0;
                // Replies longer than 8 characters are rejected before parsing, so at most
                // 99999999 can get through.
                if (mgr.RX.Length > 8)
                    fGood = false;
                else
                {
                    // The text is parsed with atol; zero and negative results are rejected and go
                    // to RF_KITREBUILDQTYBAD1.
                    j = mgr.atol(mgr.RX);
                    if (j > mgr.ULONG_MAX || j == 0 || j < 0)
                        fGood = false;
                }
                if (fGood)
                {
                    // The requested quantity is saved even when a limit check below rejects it.
                    mgr.Hot.KitMoveRequestedQuantity = j;
                    // For add, scrap and rework the entry may not exceed the prior ItemQuantity;
                    // removals (2) skip both upper limits.
                    if (((mgr.Hot.KitAddOrRemove == 1) || (mgr.Hot.KitAddOrRemove == 3) || (mgr.Hot.KitAddOrRemove == 4)) && (j > mgr.Hot.ItemQuantity))
                    {
                        mgr.SetCurrentAction(RF_KITREBUILDQTYBAD2);  // bad new quantity
                    }
                    else
                    if (((mgr.Hot.KitAddOrRemove == 1) || (mgr.Hot.KitAddOrRemove == 3) || (mgr.Hot.KitAddOrRemove == 4)) && (j > mgr.Hot.KitMoveCribBinQuantity))
                    {
                        // The bin limit is checked second: with ItemQuantity 5 and 3 in the bin,
                        // an entry of 4 passes the first check and fails here.
                        mgr.SetCurrentAction(RF_KITREBUILDQTYBAD3);  // bad new quantity
                    }
                    else
                    {
                        // ItemQuantity holds the upper limit until this point and is only now
                        // replaced by the accepted entry.
                        mgr.Hot.ItemQuantity = j;
                        if (mgr.Hot.KitAddOrRemove == 1)
                            mgr.Hot.KitRebuildTransferType = 3;
                        else
                        if (mgr.Hot.KitAddOrRemove == 2)
                            mgr.Hot.KitRebuildTransferType = 4;
                        else
                        if (mgr.Hot.KitAddOrRemove == 3)
                            mgr.Hot.KitRebuildTransferType = 5;
                        else
                        if (mgr.Hot.KitAddOrRemove == 4)
                            mgr.Hot.KitRebuildTransferType = 6;
                        // Same scrap reason rule as on the partial-move screen: it applies only to
                        // scrap when ReasonCode_SCRPR is on.
                        if ((mgr.Hot.KitAddOrRemove == 3) && GlobalSettingsCache.Get("Options", "ReasonCode_SCRPR", false))
                        {
                            mgr.Hot.TransReasonCode = string.Empty;
                            mgr.SetCurrentAction(RF_KITSCRAPREASON);  // scrap reason!
                        }
                        else
                        {
                            mgr.KitPreTransfer();
                        }
                    }
                }
                else
                    mgr.SetCurrentAction(RF_KITREBUILDQTYBAD1);	// bad quantity
            }
            else
                mgr.SetCurrentAction(RF_KITENTERREBUILDQTY);		// enter quantity
            return true;
        }
        /// <summary>
        /// Reads the component quantity for a kit build. A valid entry is saved as a KIT definition
        /// row unless rebuilding, then either ends as definition-only or starts an add move.
        /// </summary>
        private static bool KitEnterQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The item name is fitted with RF_CHECKBADID as the width, and ItemQuantity fills
                // {1}.
                string sTemp = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.KitMoveItemName, RF_CHECKBADID), mgr.Hot.ItemQuantity);
                mgr.SetDisplay(sTemp);
            }
            else
            if ((mgr.RX.StartsWith("*4")))   // IF F4
            {
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);  // not recorded
            }
            else
            if (!string.IsNullOrEmpty(mgr.RX))
            {
                int j;
                bool fGood = true;
                j = 0;
                // Same checks as the rebuild entry: more than 8 characters, zero or negative all
                // go to RF_KITQUANTITYBAD.
                if (mgr.RX.Length > 8)
                    fGood = false;
                else
                {
                    j = mgr.atol(mgr.RX);
                    if (j > mgr.ULONG_MAX || j == 0 || j < 0)
                        fGood = false;
                }
                if (fGood)
                {
                    mgr.Hot.ItemQuantity = j;
                    // When not rebuilding, the kit definition row is created and saved before any
                    // stock moves, linking kit Hot.ItemID to component KitMoveItemID.
                    if (!mgr.fRebuild)
                    {
                        KIT kit = Csla.WORMapper.WORMapperBusinessBase<KIT>.Create();
                        kit.KitNumber = mgr.Hot.ItemID;
                        kit.ItemNumber = mgr.Hot.KitMoveItemID;
                        // The quantity is stored as a short in the KIT record.
                        kit.Quantity = (short)mgr.Hot.ItemQuantity;
                        kit.Save();
                    }

                    // Definition-only mode, when not rebuilding, stops after the definition row
                    // and goes straight to the recorded screen without moving stock.
                    if (mgr.fCreateKitDefinitionOnly && !mgr.fRebuild)
                    {
                        mgr.SetCurrentAction(RF_KITITEMRECORDED);  // Kit Added Msg
                    }
                    else
                    {
                        // Every other valid entry is treated as an add (1) before KitPreTransfer.
                        mgr.Hot.KitAddOrRemove = 1;
                        mgr.KitPreTransfer();
                    }
                }
                else
                    mgr.SetCurrentAction(RF_KITQUANTITYBAD);			// bad quantity
            }
            else
                mgr.SetCurrentAction(RF_KITENTERQUANTITY);		// enter quantity
            return true;
        }
        /// <summary>
        /// Menu with only add and remove: F1 adds, F2 removes, both go to rebuild quantity entry,
        /// and any other reply cancels to the build screen.
        /// </summary>
        private static bool KitAddRemove3(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string sTemp = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.KitMoveItemName);
                mgr.SetDisplay(sTemp);
            }
            else
            if ((mgr.RX.StartsWith("*1")))   // IF YES, ADD
            {
                mgr.Hot.KitAddOrRemove = 1;
                mgr.SetCurrentAction(RF_KITENTERREBUILDQTY);
            }
            else
            if ((mgr.RX.StartsWith("*2")))   // IF NO, REMOVE
            {
                mgr.Hot.KitAddOrRemove = 2;
                mgr.SetCurrentAction(RF_KITENTERREBUILDQTY);
            }
            else
            {
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);  // not recorded
            }
            return true;
        }

        /// <summary>
        /// Menu with add, remove, scrap and rework. F1 to F3 choose 1 to 3, and any other reply,
        /// including Enter or F4, chooses rework (4); this menu has no cancel.
        /// </summary>
        private static bool KitAddRemove2(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string sTemp = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.KitMoveItemName);
                mgr.SetDisplay(sTemp);
            }
            else
            if ((mgr.RX.StartsWith("*1")))   // IF YES, ADD
            {
                mgr.Hot.KitAddOrRemove = 1;
                mgr.SetCurrentAction(RF_KITENTERREBUILDQTY);
            }
            else
            if ((mgr.RX.StartsWith("*2")))   // IF NO, REMOVE
            {
                mgr.Hot.KitAddOrRemove = 2;
                mgr.SetCurrentAction(RF_KITENTERREBUILDQTY);
            }
            else
            if ((mgr.RX.StartsWith("*3")))   // IF scrap
            {
                mgr.Hot.KitAddOrRemove = 3;
                mgr.SetCurrentAction(RF_KITENTERREBUILDQTY);
            }
            else // Rework
            {
                // Falls through to rework for any reply not matched above.
                mgr.Hot.KitAddOrRemove = 4;
                mgr.SetCurrentAction(RF_KITENTERREBUILDQTY);
            }
            return true;
        }

        /// <summary>
        /// Menu with add, remove and scrap: F1 to F3 choose codes 1 to 3, and any other reply
        /// cancels to the build screen.
        /// </summary>
        private static bool KitAddRemove1(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string sTemp = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.KitMoveItemName);
                mgr.SetDisplay(sTemp);
            }
            else
            if ((mgr.RX.StartsWith("*1")))   // IF YES, ADD
            {
                mgr.Hot.KitAddOrRemove = 1;
                mgr.SetCurrentAction(RF_KITENTERREBUILDQTY);
            }
            else
            if ((mgr.RX.StartsWith("*2")))   // IF NO, REMOVE
            {
                mgr.Hot.KitAddOrRemove = 2;
                mgr.SetCurrentAction(RF_KITENTERREBUILDQTY);
            }
            else
            if ((mgr.RX.StartsWith("*3")))   // IF scrap
            {

                mgr.Hot.KitAddOrRemove = 3;
                mgr.SetCurrentAction(RF_KITENTERREBUILDQTY);
            }
            else
            {
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);  // not recorded
            }

            return true;
        }

        /// <summary>
        /// On display it logs the finished move with AddToTheList and shows a summary; on the next
        /// reply it offers a transfer for any shortfall, or returns to the build screen.
        /// </summary>
        private static bool KitItemRecorded(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string pBuffer;
                if (mgr.fRebuild)
                {
                    // Serialized moves log a quantity of 1; non-serialized moves log ItemQuantity.
                    if (string.IsNullOrEmpty(mgr.Hot.KitMoveSerialID))
                        mgr.AddToTheList("KIT REBUILD", mgr.Hot.KitMoveCribBin, mgr.Hot.KitMoveItemID, mgr.Hot.KitMoveSerialID, mgr.Hot.KitMoveItemName, mgr.Hot.ItemQuantity);
                    else
                        mgr.AddToTheList("KIT REBUILD", mgr.Hot.KitMoveCribBin, mgr.Hot.KitMoveItemID, mgr.Hot.KitMoveSerialID, mgr.Hot.KitMoveItemName, 1);
                    // The message follows the move kind: 1 moved into the assembly, 2 moved out, 3
                    // scrap replacement, anything else rework.
                    if (mgr.Hot.KitAddOrRemove == 1)
                        pBuffer = string.Format("^$_1234!Moved To Assembly\r\nFrom {0}\r\nPress Enter Key", mgr.Hot.KitMoveCribBin);
                    else
                    if (mgr.Hot.KitAddOrRemove == 2)
                        pBuffer = string.Format("^$_1234!Moved From Assembly\r\nTo {0}\r\nPress Enter Key", mgr.Hot.KitMoveCribBin);
                    else
                    if (mgr.Hot.KitAddOrRemove == 3)
                        pBuffer = string.Format("^$_1234!Replaced (Scrap)\r\nFrom {0}\r\nPress Enter Key", mgr.Hot.KitMoveCribBin);
                    else
                        pBuffer = string.Format("^$_1234!Replaced (Rework)\r\nFrom {0}\r\nPress Enter Key", mgr.Hot.KitMoveCribBin);
                }
                else
                {
                    // Definition-only entries are logged with an empty bin and serial, since no
                    // stock moved.
                    if (mgr.fCreateKitDefinitionOnly && !mgr.fRebuild)
                    {
                        mgr.AddToTheList("KIT BUILD", "", mgr.Hot.KitMoveItemID, "", mgr.Hot.KitMoveItemName, mgr.Hot.ItemQuantity);
                    }
                    else
                    if (string.IsNullOrEmpty(mgr.Hot.KitMoveSerialID))
                        mgr.AddToTheList("KIT BUILD", mgr.Hot.KitMoveCribBin, mgr.Hot.KitMoveItemID, mgr.Hot.KitMoveSerialID, mgr.Hot.KitMoveItemName, mgr.Hot.ItemQuantity);
                    else
                        mgr.AddToTheList("KIT BUILD", mgr.Hot.KitMoveCribBin, mgr.Hot.KitMoveItemID, mgr.Hot.KitMoveSerialID, mgr.Hot.KitMoveItemName, 1);

                    if (mgr.fCreateKitDefinitionOnly && !mgr.fRebuild)
                    {
                        pBuffer = string.Format("^$_1234!{0} Established\r\nPress Enter Key", mgr.Hot.ItemQuantity);
                    }
                    else
                    if (string.IsNullOrEmpty(mgr.Hot.KitMoveSerialID))
                        pBuffer = string.Format("^$_1234!{0} Established\r\n{1} Moved\r\nPress Enter Key", mgr.Hot.ItemQuantity, mgr.Hot.ItemQuantity);
                    else
                    {
                        int iJ = 0;
                        // KitSerialsNeeded gives the count still missing for the assembly: with 2
                        // it shows "2 Still Needed", with 0 it shows "No More Needed".
                        iJ = mgr.KitSerialsNeeded(mgr.Hot.SerialId, mgr.Hot.KitMoveItemID, mgr.Hot.ItemQuantity);
                        if (iJ != 0)
                            pBuffer = string.Format("^$_1234!{0} Established\r\n1 Moved\r\n{1} Still Needed\r\nPress Enter Key", mgr.Hot.ItemQuantity, iJ);
                        else
                            pBuffer = string.Format("^$_1234!{0} Established\r\n1 Moved\r\nNo More Needed\r\nPress Enter Key", mgr.Hot.ItemQuantity);
                    }
                }
                mgr.SetDisplay(pBuffer);
            }
            else
            if (mgr.Hot.KitMoveOfferTransfer != 0)
            {
                // A leftover quantity from a partial move is offered as a transfer only when both
                // bins permit "Transfer Items".
                bool f1 = mgr.SomethingPermittedWithCribBin("Transfers", "Transfer Items", mgr.Hot.KitMoveCribBin);
                bool f2 = mgr.SomethingPermittedWithCribBin("Transfers", "Transfer Items", mgr.Hot.CribBin);
                if (f1 && f2)
                    mgr.SetCurrentAction(RF_KITOFFERTRANSFER);
                else
                    mgr.SetCurrentAction(RF_KITBUILD);
            }
            else
                mgr.SetCurrentAction(RF_KITBUILD);
            return true;
        }
        /// <summary>
        /// Confirms moving ItemQuantity from the kit move bin. Enter records it as an add, F4
        /// cancels, and any other reply goes to the no-change screen.
        /// </summary>
        private static bool KitConfirmQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string sTemp = string.Format("$_4!Move Quantity {0}\r\nFrom {1}\r\nAnd Press Enter\r\nF4=Cancel", mgr.Hot.ItemQuantity, mgr.Hot.KitMoveCribBin);
                mgr.SetDisplay(sTemp);
            }
            else
            if (string.IsNullOrEmpty(mgr.RX))
            {
                // A confirmed move always counts as an add (1) before KitPreTransfer.
                mgr.Hot.KitAddOrRemove = 1;
                mgr.KitPreTransfer();
            }
            else // 247
            if ((mgr.RX.StartsWith("*4")))   // IF F4
            {
                mgr.NotKitMove();
                mgr.SetCurrentAction(RF_KITBUILD);  // not recorded
            }
            else
                mgr.SetCurrentAction(RF_KITNOCHANGE);  // no change

            return true;
        }
        /// <summary>
        /// Resolves a scanned component item to a bin in the master crib, then treats that bin as
        /// if it had been scanned. It always returns 1.
        /// </summary>
        private int KitValidComponentItem()
        {
            // Returns a bin for the item and sets count to the number of matching bins in
            // Hot.MasterCrib.
            string sTemp = AlthoughItemScannedPretendCribBinScanned(RX, out int count, Hot.MasterCrib);
            // When no bin matches, only an error prompt is drawn, so the current action stays the
            // same; the prompt mentions Serial only when Hot.SerialId is set.
            if (count == 0)
            {
                if (string.IsNullOrEmpty(Hot.SerialId))
                    SetDisplay("*_4!Item Has No CribBin\r\nScan Component\r\nItem/CribBin");
                else
                    SetDisplay("*_4!Item Has No CribBin\r\nScan Component\r\nItem/CribBin/Serial");
            }
            else
            if (count == 1)
            {
                // Exactly one match: RX becomes that bin and bin validation runs as for a bin
                // scan.
                RX = sTemp;
                KitValidComponentBin();
            }
            else
            {
                // Several matches: the scroll list is loaded for this item and crib, and the
                // source scroll screen lets the user pick one.
                ScrollCribBinsInitSpecificCrib(RX, Hot.MasterCrib);
                SetCurrentAction(RF_KITSOURCESCROLL);
            }
            return 1;
        }
    }
}
