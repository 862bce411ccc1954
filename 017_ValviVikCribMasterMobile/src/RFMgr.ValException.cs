/*
 * Screen handlers for a handheld RF workflow: each static handler runs once with fOut true to
 * paint its screen, then again with fOut false to read the operator's input from RX and usually
 * pick the next screen through SetCurrentAction; every one returns true. The return-express path
 * starts in ReturnExStart, which sorts a scan into item, crib bin, serial or employee and fills
 * the shared Hot state. ReturnExQuantity then reads Hot.CheckoutMatchingRecords and
 * Hot.ItemQuantity to either return against checkout records or save a new return through
 * ReturnExReturnIt. The count path records bin counts with reason codes, edits storage space or
 * marks bins full, and reissues a checked-out serial once CountIssueToNewEmployee has checked the
 * new employee and staged the ReIssue fields. ValidationException and GrandException show a
 * message and then resume at an earlier step or at action 1.
 */
using System;
using System.Collections.Generic;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using IssueManager = ValviVik.CribMaster.BOL.Managers.IssueManager.IssueManager;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Painting shows the action's own prompt. On input the item is cleared, then the flow
        /// resumes: CurrentMode 3 goes to RF_RECEIVEMENU1, and any other mode goes back to the
        /// first step of the sequence that LastAction belongs to.
        /// </summary>
        private static bool ValidationException(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.NotItem();
                if (mgr.CurrentMode == 3)
                {
                    mgr.SetCurrentAction(RF_RECEIVEMENU1);
                }
                else
                {
                    // FindIndex returns -1 when no entry in _listOfActions has LastAction; then
                    // nothing below runs and the current action is left as it was.
                    int index = mgr._listOfActions.FindIndex((RFMgr.RFAction x) => x.Action == mgr.LastAction);
                    if (index >= 0)
                    {
                        // Walks backward to the nearest entry flagged FirstStep. Index 0 is taken
                        // without checking its flag, because the loop stops there. Example:
                        // entries [A, B, C] with only A flagged and LastAction C: index 2 and 1
                        // are not flagged, index 0 ends the loop, and A is resumed.
                        while (index > 0)
                        {
                            if (mgr._listOfActions[index].FirstStep)
                            {
                                break;
                            }

                            index--;
                        }

                        if (index >= 0)
                        {
                            mgr.SetCurrentAction(mgr._listOfActions[index].Action);
                        }
                        else
                        {
                            // Full reset: mode 0, Hot state cleared by NotHot, and action 1, the
                            // same reset GrandException uses.
                            mgr.CurrentMode = 0;
                            mgr.NotHot();
                            mgr.SetCurrentAction(1);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Shows the text in Hot.ErrorMessage once and clears it. Any key then drops the operator
        /// back to action 1 with mode 0 and cleared Hot state, whatever screen raised the error.
        /// </summary>
        private static bool GrandException(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string message;
                // ErrorMessage must not be null here, because StartsWith is called on it directly.
                // A concurrency message of this form is swapped for a fixed four-line notice,
                // since its full text would not fit the screen.
                if (mgr.Hot.ErrorMessage.StartsWith("Another process modified data"))
                {
                    message = $"*$_1234!Another Process\r\nModified Data First\r\nFull Message Below\r\nPress Enter Key";
                }
                else
                {
                    // The {…,-60} format left-aligns Fit's result in a 60-character field, padding
                    // it with spaces when shorter.
                    message = $"*$_1234!{mgr.Fit(mgr.Hot.ErrorMessage, 60),-60}\r\nPress Enter Key";
                }

                mgr.SetDisplay(message);
                // Cleared right after being shown, so a later error starts from an empty message.
                // Only the painting pass clears it.
                mgr.Hot.ErrorMessage = string.Empty;
            }
            else
            {
                mgr.CurrentMode = 0;
                mgr.NotHot();
                mgr.SetCurrentAction(1);
            }

            return true;
        }

        /// <summary>
        /// Saves one return of Hot.ItemQuantity from Hot.CribBin for Hot.EmployeeID. Returns 1 when
        /// saved, -1 when the save throws (message left in Hot.IssueErrorText), and 0 when no
        /// manager is created, CribBin is empty or no station matches it. ReturnExQuantity maps
        /// these three results to the next, exception and failed screens.
        /// </summary>
        private int ReturnExReturnIt()
        {
            int result = 0;
            var returnManager = ReturnManager.Create();
            if (returnManager != null)
            {
                // The batch id written back after each successful save is passed in here on the
                // next call, so successive returns carry the same batch id until it is reset
                // elsewhere.
                returnManager.BatchId = new int?(this.Hot.ReturnBatchID);
                returnManager.EmployeeID = this.Hot.EmployeeID;
                // Hot.UserID must hold at least six entries; indexes 0 to 5 are read without a
                // length check.
                returnManager.User1 = this.Hot.UserID[0];
                returnManager.User2 = this.Hot.UserID[1];
                returnManager.User3 = this.Hot.UserID[2];
                returnManager.User4 = this.Hot.UserID[3];
                returnManager.User5 = this.Hot.UserID[4];
                returnManager.User6 = this.Hot.UserID[5];
                if (!string.IsNullOrEmpty(this.Hot.CribBin))
                {
                    var stations = WORMapperBusinessBase<STATION>.Get(this.Hot.CribBin);
                    if (stations != null)
                    {
                        // Exactly one return line is added per call, for the station found from
                        // Hot.CribBin.
                        var returnBin = returnManager.ReturnList.Add(stations);
                        returnBin.Quantity = this.Hot.ItemQuantity;
                        // A LotNumberAuto of 0 means no lot, and LotNo is then left unset on the
                        // return line.
                        if (this.Hot.LotNumberAuto != 0)
                        {
                            returnBin.LotNo = new int?(this.Hot.LotNumberAuto);
                        }

                        try
                        {
                            // Save returns a new object, so the result is reassigned before
                            // BatchId is read. GetValueOrDefault stores 0 when the saved batch has
                            // no id.
                            returnManager = returnManager.Save();
                            this.Hot.ReturnBatchID = returnManager.BatchId.GetValueOrDefault(0);
                            result = 1;

                            // The transaction list is updated only after Save succeeds. An
                            // exception skips this and leaves result at -1.
                            AddToTheList("RETURN", this.Hot.CribBin, this.Hot.ItemID,
                                    this.Hot.SerialId, this.Hot.ItemName, this.Hot.ItemQuantity);
                        }
                        catch (Exception ex)
                        {
                            // The innermost exception is logged together with the current action
                            // number. Its message is kept in IssueErrorText for the failure screen
                            // to show.
                            StaticLogger<Debug>.LogErrorException("Error processing action (ReturnExReturnIt): #" + CurrentAction, ExceptionHelper.GetInnermostException(ex));
                            this.Hot.IssueErrorText = ExceptionHelper.GetInnermostMessage(ex);
                            result = -1;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Asks for the return quantity, offering Hot.ItemQuantity as the default. ReturnExStart
        /// sets that value to the checked-out quantity or 1.
        /// </summary>
        private static bool ReturnExQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The action's prompt must contain a {0} placeholder; the current quantity is
                // formatted into it.
                var setDisplay = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.ItemQuantity);
                mgr.SetDisplay(setDisplay);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                // The "*4" key input leaves this flow for action 6, and no quantity is taken.
                mgr.SetCurrentAction(6);
            }
            else
            {
                // Pressing Enter with no text accepts the default quantity shown in the prompt.
                if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.RX = $"{mgr.Hot.ItemQuantity}";
                }

                var quantity = 0;
                var valid = true;
                quantity = 0;
                // Input longer than 8 characters is rejected before conversion. Accepted values
                // must be positive and within ULONG_MAX. Examples: "12" gives 12; "0" and "-3" go
                // to RF_RETURNEXBADQUANTITY; "123456789", at 9 characters, is rejected without
                // parsing.
                if (mgr.RX.Length > 8)
                {
                    valid = false;
                }
                else
                {
                    var value = mgr.atol(mgr.RX);
                    if (value > mgr.ULONG_MAX || value == 0 || value < 0)
                    {
                        valid = false;
                    }
                    else
                    {
                        quantity = value;
                    }
                }

                if (valid)
                {
                    // CheckoutMatchingRecords was counted by ReturnExStart for this employee and
                    // bin. When it is above 0, the quantity goes back against the open checkouts
                    // through CheckoutReturn. At 0, a plain return is saved through
                    // ReturnExReturnIt.
                    if (mgr.Hot.CheckoutMatchingRecords > 0)
                    {
                        mgr.Hot.ItemQuantity = quantity;
                        // Both branches map their result the same way: 1 goes to the next screen,
                        // -1 to the exception screen, and anything else to the failed screen.
                        var checkoutResult = mgr.CheckoutReturn(0);
                        if (checkoutResult == 1)
                        {
                            mgr.SetCurrentAction(RF_RETURNEXNEXT);
                        }
                        else if (checkoutResult == -1)
                        {
                            mgr.SetCurrentAction(RF_RETURNEXEXCEPTION);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RETURNEXFAILED);
                        }
                    }
                    else
                    {
                        mgr.Hot.ItemQuantity = quantity;
                        var returnResult = mgr.ReturnExReturnIt();
                        if (returnResult == 1)
                        {
                            mgr.SetCurrentAction(RF_RETURNEXNEXT);
                        }
                        else if (returnResult == -1)
                        {
                            mgr.SetCurrentAction(RF_RETURNEXEXCEPTION);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RETURNEXFAILED);
                        }
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_RETURNEXBADQUANTITY);
                }
            }

            return true;
        }

        /// <summary>
        /// Any key after a failed return clears both employee and item and restarts at
        /// RF_RETURNEXSTART, so the operator begins a new return from an empty scan.
        /// </summary>
        private static bool ReturnExFailed(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.NotEmployee();
                mgr.NotItem();
                mgr.SetCurrentAction(RF_RETURNEXSTART);
            }

            return true;
        }

        /// <summary>
        /// Entry screen of return express. It accepts one scan per pass, in any order: item, crib
        /// bin, serial or employee. Each pass adds to the Hot state, and the handler moves on to
        /// the quantity screen once both employee and bin are known, or returns a serial directly.
        /// </summary>
        private static bool ReturnExStart(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // After a finished return (state RF_RETURNEXNEXT), the employee is cleared for the
                // next return. When fKeepEmployeeOnReturnExpress is set, only EmployeeID is put
                // back after NotEmployee; anything else NotEmployee clears stays cleared.
                if (mgr.StateIs(RF_RETURNEXNEXT))
                {
                    var empID = string.Empty;
                    if (mgr.fKeepEmployeeOnReturnExpress)
                    {
                        empID = mgr.Hot.EmployeeID;
                    }

                    mgr.NotEmployee();
                    if (mgr.fKeepEmployeeOnReturnExpress)
                    {
                        mgr.Hot.EmployeeID = empID;
                    }
                }

                mgr.SetDisplay();
            }
            else
            {
                var itemProblem = 0;
                if (mgr.RX.StartsWith("*4"))
                {
                    // The "*4" key input leaves return express for action 6.
                    mgr.SetCurrentAction(6);
                }
                else
                {
                    var cribBin = string.Empty;
                    var employeeId = string.Empty;
                    var serialId = string.Empty;
                    // A scan without a leading '/' is given a type prefix. The checks run in this
                    // order: serial, crib bin, inventory item, employee, and the first match wins.
                    // A value that passes none keeps its raw form and usually ends at
                    // RF_RETURNEXINVALIDID. The serial check can also replace the text with the
                    // serial it outputs.
                    if (!string.IsNullOrEmpty(mgr.RX) && mgr.RX[0] != '/')
                    {
                        if (mgr.GenericNoSlashSerial(mgr.RX, out var serial))
                        {
                            mgr.RX = "/S" + serial;
                        }
                        else if (mgr.GenericNoSlashCribBin(mgr.RX))
                        {
                            mgr.RX = "/B" + mgr.RX;
                        }
                        else if (mgr.GenericNoSlashInventry(mgr.RX))
                        {
                            mgr.RX = "/I" + mgr.RX;
                        }
                        else if (mgr.GenericNoSlashEmployee(mgr.RX))
                        {
                            mgr.RX = "/E" + mgr.RX;
                        }
                    }

                    // An item scan is resolved to its single bin. If the item has exactly one bin,
                    // RX is rewritten as a "/B" bin scan and handled by the crib bin branch below.
                    // No item, no bins, or several bins set itemProblem to 1, 2 or 3, which is
                    // acted on at the end.
                    if (mgr.LikeItemID(mgr.RX))
                    {
                        var name = mgr.RX.Substring(2);
                        if (WORMapperBusinessBase<INVENTRY>.Get(name) != null)
                        {
                            var binCount = mgr.ReturnExGetCribBinFromItem(name, out var foundCribBin);
                            if (binCount == 0)
                            {
                                itemProblem = 2;
                            }
                            else if (binCount > 1)
                            {
                                itemProblem = 3;
                            }
                            else
                            {
                                mgr.RX = "/B" + foundCribBin;
                            }
                        }
                        else
                        {
                            itemProblem = 1;
                        }
                    }

                    // Only one id type is taken per scan, tested in the order employee, serial,
                    // crib bin. Substring(2) strips the two-character type prefix.
                    if (mgr.LikeEmployeeID(mgr.RX))
                    {
                        employeeId = mgr.RX.Substring(2);
                    }
                    else if (mgr.LikeSerialID(mgr.RX))
                    {
                        serialId = mgr.RX.Substring(2);
                    }
                    else if (mgr.LikeCribBinID(mgr.RX))
                    {
                        cribBin = mgr.RX.Substring(2);
                    }

                    // Bin branch. The bin must pass RetNewIsValidCribBin, and its crib must equal
                    // Hot.MasterCrib. The following checks read Hot.Serialized, Hot.EmployeeID and
                    // Hot.CribBin rather than the local cribBin, so they use whatever state holds
                    // after that validation call.
                    if (!string.IsNullOrEmpty(cribBin))
                    {
                        mgr.NotItem();
                        if (mgr.RetNewIsValidCribBin(cribBin))
                        {
                            var crib = STATION.CribOf(cribBin);
                            if (mgr.Hot.MasterCrib == crib)
                            {
                                // Serialized items need a serial scan when
                                // fReturnExpressRequireSerialID is set. Otherwise the flow asks
                                // for the employee if none is known yet.
                                if (mgr.Hot.Serialized && mgr.fReturnExpressRequireSerialID)
                                {
                                    mgr.SetCurrentAction(RF_RETURNEXSERIALID);
                                }
                                else if (string.IsNullOrEmpty(mgr.Hot.EmployeeID))
                                {
                                    mgr.SetCurrentAction(RF_RETURNEXEMPLOYEE);
                                }
                                else
                                {
                                    // Counts this employee's checkout records for the bin and
                                    // prefills the quantity. Example: two matching records
                                    // totalling 5 give CheckoutMatchingRecords 2 and ItemQuantity
                                    // 5. No records give 0 and 1, which sends ReturnExQuantity
                                    // down the plain return path.
                                    var matchingRecords = 0;
                                    var checkedOutQuantity = 0;
                                    matchingRecords = mgr.ReturnExCountCheckOutRecords(mgr.Hot.EmployeeID, mgr.Hot.CribBin,
                                        string.Empty, out checkedOutQuantity);
                                    mgr.Hot.CheckoutMatchingRecords = matchingRecords;
                                    mgr.Hot.ItemQuantity = 1;
                                    if (matchingRecords > 0 && checkedOutQuantity > 0)
                                    {
                                        mgr.Hot.ItemQuantity = checkedOutQuantity;
                                    }

                                    mgr.SetCurrentAction(RF_RETURNEXQUANTITY);
                                }
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_RETURNEXWRONGCRIB);
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RETURNEXNOCRIBBIN);
                        }
                    }
                    else if (!string.IsNullOrEmpty(employeeId))
                    {
                        // Employee branch. A valid employee plus an already scanned serial goes to
                        // RF_RETURNEXNOTIMPLEMENTED. A valid employee plus a known bin repeats the
                        // bin branch's count-and-prefill step. A valid employee with nothing else
                        // asks for an item.
                        mgr.AlmostNotEmployee();
                        if (mgr.RetNewIsValidEmployee(employeeId))
                        {
                            if (!string.IsNullOrEmpty(mgr.Hot.SerialId))
                            {
                                mgr.SetCurrentAction(RF_RETURNEXNOTIMPLEMENTED);
                            }
                            else if (!string.IsNullOrEmpty(mgr.Hot.CribBin))
                            {
                                var matchingRecords = 0;
                                var checkedOutQuantity = 0;
                                matchingRecords = mgr.ReturnExCountCheckOutRecords(mgr.Hot.EmployeeID, mgr.Hot.CribBin,
                                    string.Empty, out checkedOutQuantity);
                                mgr.Hot.CheckoutMatchingRecords = matchingRecords;
                                mgr.Hot.ItemQuantity = 1;
                                if (matchingRecords > 0 && checkedOutQuantity > 0)
                                {
                                    mgr.Hot.ItemQuantity = checkedOutQuantity;
                                }

                                mgr.SetCurrentAction(RF_RETURNEXQUANTITY);
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_RETURNEXITEM);
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RETURNEXNOEMPLOYEE);
                        }
                    }
                    else if (!string.IsNullOrEmpty(serialId))
                    {
                        // Serial branch. The serial's record fills item, bin, cert date, status
                        // text and checkout employee into Hot, with quantity fixed at 1. The
                        // description defaults to "No Description" when no inventory row matches
                        // the item number.
                        mgr.NotItem();
                        var itemSerial = WORMapperBusinessBase<ItemSerial>.Get(serialId);
                        if (itemSerial != null)
                        {
                            mgr.Hot.ItemQuantity = 1;
                            mgr.Hot.SerialId = serialId;
                            mgr.Hot.AltSerialId = itemSerial.AltScanCode;
                            mgr.Hot.ItemID = itemSerial.ItemNumber;
                            mgr.Hot.CribBin = itemSerial.CribBin;
                            mgr.Hot.SerialCertDate = mgr.GeneralGetCertDate(serialId);
                            mgr.Hot.SerialStatusText = mgr.GetSerialStatusText(itemSerial.Status);
                            mgr.FetchSerialCheckoutEmployee(itemSerial);
                            mgr.Hot.ItemName = "No Description";
                            var inventory = WORMapperBusinessBase<INVENTRY>.Get(itemSerial.ItemNumber);
                            if (inventory != null)
                            {
                                mgr.Hot.ItemName = mgr.Trunc(inventory.Description1);
                                mgr.Hot.ItemType = inventory.ItemType.GetValueOrDefault(0);
                            }

                            // A serial with no bin, or whose bin lies in a crib other than
                            // Hot.MasterCrib, is refused before any checkout lookup.
                            if (string.IsNullOrEmpty(mgr.Hot.CribBin))
                            {
                                mgr.SetCurrentAction(RF_RETURNEXSERIALNOTASSIGNED);
                            }
                            else
                            {
                                var serialCrib = STATION.CribOf(mgr.Hot.CribBin);
                                if (mgr.Hot.MasterCrib != serialCrib)
                                {
                                    mgr.SetCurrentAction(RF_RETURNEXSERIALNOTMYCRIB);
                                }
                                else
                                {
                                    int? status = itemSerial.Status;
                                    var checkedOutStatus = 2;
                                    // A null status gives GetValueOrDefault 0 and HasValue false,
                                    // so only a stored status of 2, the value named
                                    // checkedOutStatus, counts as checked out.
                                    if (status.GetValueOrDefault() == checkedOutStatus && status.HasValue)
                                    {
                                        // The checkout rows for this serial are loaded into
                                        // mgr.pCheck before CheckoutReturn is called. A serial
                                        // return skips the quantity screen and goes straight to
                                        // next, exception or failed.
                                        mgr.pCheck =
                                            WORMapperBusinessBase<CHECKOUT>.GetReadOnlyList("CheckOut.SerialID={0}",
                                                string.Empty, new object[] { mgr.Hot.SerialId });
                                        if (mgr.pCheck.Count > 0)
                                        {
                                            var checkoutResult = mgr.CheckoutReturn(0);
                                            if (checkoutResult == 1)
                                            {
                                                mgr.SetCurrentAction(RF_RETURNEXNEXT);
                                            }
                                            else if (checkoutResult == -1)
                                            {
                                                mgr.SetCurrentAction(RF_RETURNEXEXCEPTION);
                                            }
                                            else
                                            {
                                                mgr.SetCurrentAction(RF_RETURNEXFAILED);
                                            }
                                        }
                                        else
                                        {
                                            mgr.SetCurrentAction(RF_RETURNEXNOCHECKOUTREC);
                                        }
                                    }
                                    else
                                    {
                                        mgr.SetCurrentAction(RF_RETURNEXNOTCHECKOUTSTAT);
                                    }
                                }
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RETURNEXNOSERIAL);
                        }
                    }

                    // Item problems are tested last, so they replace any action chosen above. When
                    // no id was recognized at all, including an empty scan, the result is
                    // RF_RETURNEXINVALIDID.
                    if (itemProblem == 1)
                    {
                        mgr.SetCurrentAction(RF_RETURNEXNOITEM);
                    }
                    else if (itemProblem == 2)
                    {
                        mgr.SetCurrentAction(RF_RETURNEXNOBINSEXIST);
                    }
                    else if (itemProblem == 3)
                    {
                        mgr.SetCurrentAction(RF_RETURNEXTOOMANYBINS);
                    }
                    else if (string.IsNullOrEmpty(cribBin) && string.IsNullOrEmpty(serialId) && string.IsNullOrEmpty(employeeId))
                    {
                        mgr.SetCurrentAction(RF_RETURNEXINVALIDID);
                    }
                }
            }

            return true;
        }
    }
}

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Returns true when a counted quantity looks suspicious. With a non-zero tolerance, a
        /// count is flagged only when NewQuantity exceeds the threshold and the percentage
        /// difference from RealQuantity exceeds the tolerance. With a tolerance of 0, any count
        /// above the threshold is flagged.
        /// </summary>
        private bool CountToleranceSuspicious(int TheTolerance, int TheThreshold, int RealQuantity, int NewQuantity)
        {
            var result = false;
            if (TheTolerance != 0)
            {
                if (NewQuantity > TheThreshold)
                {
                    var difference = 0;
                    // The difference is always non-negative, so counts above and below the real
                    // quantity are judged alike.
                    difference = RealQuantity < NewQuantity ? NewQuantity - RealQuantity : RealQuantity - NewQuantity;
                    // Integer percentage, truncated. Example: tolerance 10, threshold 5, real 50,
                    // new 56 gives 600/50 = 12, which exceeds 10, so the count is flagged. New 55
                    // gives 10, which is not over, so it is not flagged. A RealQuantity of 0 is
                    // never flagged here, which also avoids dividing by zero.
                    if (RealQuantity != 0 && difference * 100 / RealQuantity > TheTolerance)
                    {
                        result = true;
                    }
                }
            }
            else if (NewQuantity > TheThreshold)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Saves Hot.ItemQuantity as the counted quantity of Hot.CribBin. It moves to
        /// RF_COUNTCRIBBINOK on success, and to RF_COUNTPROBLEM when the bin is missing or the save
        /// throws.
        /// </summary>
        private void CountRecordBinCount()
        {
            var stat = WORMapperBusinessBase<STATION>.Get(this.Hot.CribBin);
            if (stat != null)
            {
                bool adjustUsage;
                // The operator's own answer, Hot.CountAdjustUsage, is used only when the usage
                // question was asked (fAskAdjustUsage). Otherwise the Purchasing/AdjustUsage
                // global setting decides, and it defaults to false when unset.
                if (this.fAskAdjustUsage)
                {
                    adjustUsage = this.Hot.CountAdjustUsage;
                }
                else
                {
                    adjustUsage = GlobalSettingsCache.Get("Purchasing", "AdjustUsage", false);
                }

                var result = false;
                try
                {
                    var binQuantityChanger = BinQuantityChanger.Create(stat, this.Hot.ItemQuantity);
                    // The count is credited to the logged-in user (Hot.LoginID), not to any
                    // employee chosen in a return or reissue flow.
                    binQuantityChanger.EmployeeId = this.Hot.LoginID;
                    binQuantityChanger.CountDateTime = DateTimeHelper.Now;
                    if (adjustUsage)
                    {
                        binQuantityChanger.CountOptions = InventoryManager.CountFlags.Count |
                                                          InventoryManager.CountFlags.AdjustUsage;
                    }
                    else
                    {
                        binQuantityChanger.CountOptions = InventoryManager.CountFlags.Count;
                    }

                    binQuantityChanger.ReasonCode = this.Hot.TransReasonCode;
                    binQuantityChanger.Comment = this.Hot.TransReasonCodeDesc;
                    // LotNo is set even when LotNumberAuto is 0, unlike the return path, which
                    // leaves it unset in that case.
                    binQuantityChanger.LotNo = new int?(this.Hot.LotNumberAuto);
                    binQuantityChanger.LotNumber = this.Hot.LotNumber;
                    // Any exception from Create or Save is caught below; it is logged, and result
                    // stays false.
                    binQuantityChanger = binQuantityChanger.Save();
                    result = true;
                }
                catch (Exception ex)
                {
                    StaticLogger<Debug>.LogErrorException("Error processing action (CountRecordBinCount): #" +
                                                          CurrentAction, ExceptionHelper.GetInnermostException(ex));
                }

                if (result)
                {
                    AddToTheList("COUNT", this.Hot.CribBin, this.Hot.ItemID, this.Hot.SerialId, this.Hot.ItemName,
                        this.Hot.ItemQuantity);
                    // The lot fields are cleared only after a successful count, so a failed count
                    // keeps them for a retry.
                    this.Hot.LotNumberAuto = 0;
                    this.Hot.LotNumber = string.Empty;
                    this.SetCurrentAction(RF_COUNTCRIBBINOK);
                }
                else
                {
                    this.SetCurrentAction(RF_COUNTPROBLEM);
                }
            }
            else
            {
                this.SetCurrentAction(RF_COUNTPROBLEM);
            }
        }

        /// <summary>
        /// Marks a bin full by setting its capacity to its current quantity and saving. It returns
        /// false only when no station matches; exceptions from Save are not caught here and reach
        /// the caller.
        /// </summary>
        private bool GenericSetCribBinFull(string TheCribBin)
        {
            var result = false;
            var crb = WORMapperBusinessBase<STATION>.Get(TheCribBin);
            if (crb != null)
            {
                crb.BinCapacity = crb.BinQuantity;
                crb.Save();
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Sets the storage space and marks the bin full in one save. It returns false, saving
        /// nothing, when the bin is missing or the space does not fit a short.
        /// </summary>
        private bool GenericSetStorageSpaceAndMarkFull(string TheCribBin, int TheSpace)
        {
            var result = false;
            var crb = WORMapperBusinessBase<STATION>.Get(TheCribBin);
            if (crb != null && TheSpace <= short.MaxValue)
            {
                // Values above 32767 do not fit the short column and are not saved; the callers
                // check only against ULONG_MAX.
                crb.StorageSpace = new short?((short)TheSpace);
                crb.BinCapacity = crb.BinQuantity;
                crb.Save();
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Sets only the storage space. Example: 40000 is over short.MaxValue, so nothing is saved
        /// and false is returned, which CountSpace shows as RF_COUNTSPACEBAD.
        /// </summary>
        private bool GenericSetStorageSpace(string TheCribBin, int TheSpace)
        {
            var result = false;
            var crb = WORMapperBusinessBase<STATION>.Get(TheCribBin);
            if (crb != null && TheSpace <= short.MaxValue)
            {
                crb.StorageSpace = new short?((short)TheSpace);
                crb.Save();
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Storage space screen. It shows the current space, and its prompt labels F2 as Full and
        /// F4 as Cancel.
        /// </summary>
        private static bool CountSpace(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var setDisplay = $"#$24!Space Is {mgr.Hot.CribBinStorageSpace}\r\nEnter New Space\r\nF2=Full F4=Cancel";
                mgr.SetDisplay(setDisplay);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                // Cancel returns to the count quantity screen without changing the bin.
                mgr.SetCurrentAction(RF_COUNTQUANTITY);
            }
            else if (mgr.RX.StartsWith("*2"))
            {
                // F2 marks the bin full through GenericSetCribBinFull, leaving the storage space
                // unchanged.
                if (mgr.GenericSetCribBinFull(mgr.Hot.CribBin))
                {
                    mgr.SetCurrentAction(RF_COUNTFULLOK);
                }
                else
                {
                    mgr.SetCurrentAction(RF_COUNTFULLBAD);
                }
            }
            else
            {
                var space = 0;
                var valid = true;
                space = 0;
                // Empty input stays valid with space 0, so pressing Enter alone sets the space to
                // 0. Non-digit text, more than 8 characters, a negative value or one above
                // ULONG_MAX are rejected. Example: "150" is saved and moves to RF_COUNTSPACEOK.
                if (!string.IsNullOrEmpty(mgr.RX))
                {
                    if (!mgr.IsAllNumeric(mgr.RX))
                    {
                        valid = false;
                    }
                    else if (mgr.RX.Length > 8)
                    {
                        valid = false;
                    }
                    else
                    {
                        space = mgr.atol(mgr.RX);
                        if (space > mgr.ULONG_MAX || space < 0)
                        {
                            valid = false;
                        }
                    }
                }

                if (valid)
                {
                    if (mgr.GenericSetStorageSpace(mgr.Hot.CribBin, space))
                    {
                        // Hot is updated only after the save succeeds, so the next prompt shows
                        // the stored value.
                        mgr.Hot.CribBinStorageSpace = space;
                        mgr.SetCurrentAction(RF_COUNTSPACEOK);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_COUNTSPACEBAD);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_COUNTSPACEBAD);
                }
            }

            return true;
        }

        /// <summary>
        /// Reissues the serial in Hot.SerialId, quantity 1, from Hot.ReIssueCribBin to the employee
        /// staged by CountIssueToNewEmployee. The ReIssue fields must be filled before this runs.
        /// </summary>
        private void CountReIssueItNow()
        {
            var issueManager = ValviVik.CribMaster.BOL.Managers.IssueManager.IssueManager.Create();
            var issueBin = issueManager.BinList.AddNew();
            if (issueManager != null && issueBin != null)
            {
                issueManager.EmployeeID = this.Hot.ReIssueEmployeeID;
                // Hot.ReIssueUserID must hold at least six entries, read by index 0 to 5.
                issueManager.User1 = this.Hot.ReIssueUserID[0];
                issueManager.User2 = this.Hot.ReIssueUserID[1];
                issueManager.User3 = this.Hot.ReIssueUserID[2];
                issueManager.User4 = this.Hot.ReIssueUserID[3];
                issueManager.User5 = this.Hot.ReIssueUserID[4];
                issueManager.User6 = this.Hot.ReIssueUserID[5];
                issueBin.Initialize(WORMapperBusinessBase<STATION>.Get(Hot.ReIssueCribBin), 1,
                    ValviVik.CribMaster.BOL.Managers.IssueManager.IssueBinFlags.None, ValviVik.CribMaster.BOL.Managers.IssueManager.Actions.Reissue);
                issueBin.SerialID = this.Hot.SerialId;
                // Here result true means the issue failed, the opposite of its meaning in
                // CountRecordBinCount.
                var result = false;
                try
                {
                    issueManager = issueManager.IssueSingleBin(issueBin);
                }
                catch (Exception ex)
                {
                    StaticLogger<Debug>.LogErrorException("Error processing action (CountReIssueItNow): #" +
                                                          CurrentAction, ExceptionHelper.GetInnermostException(ex));
                    // The message goes to Hot.ErrorMessage, the field GrandException shows and
                    // clears, not to IssueErrorText.
                    this.Hot.ErrorMessage = ExceptionHelper.GetInnermostMessage(ex);
                    result = true;
                }

                if (!result)
                {
                    this.AddToTheList("REISSUE", this.Hot.ReIssueCribBin, this.Hot.ReIssueItemID,
                        this.Hot.SerialId, this.Hot.ItemName, 1);
                    // After a successful reissue, the serial's shown checkout employee becomes the
                    // new employee, so later screens in this session show the new holder.
                    this.Hot.SerialCheckOutEmployeeName = this.Hot.ReIssueEmployeeName;
                    this.SetCurrentAction(RF_COUNTREISSUECOMPLETE);
                }
                else if (result)
                {
                    this.SetCurrentAction(RF_COUNTREISSUEDBEXCEPTION);
                }
            }
        }

        /// <summary>
        /// Shows the failure prompt with Hot.IssueErrorText passed through Fit, using RF_CHECKBADID
        /// as the length. Any key clears the item and returns to the crib bin scan.
        /// </summary>
        private static bool CountReIssueFailed(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var setDisplay = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt,
                    mgr.Fit(mgr.Hot.IssueErrorText, RF_CHECKBADID));
                mgr.SetDisplay(setDisplay);
            }
            else
            {
                mgr.NotItem();
                mgr.SetCurrentAction(RF_COUNTCRIBBIN);
            }

            return true;
        }

        /// <summary>
        /// Checks, in a fixed order, whether the counted serial may be reissued to TheEmployee: the
        /// serial's status is 2, the user holds fReIssue, the Options/EnableSerialIDReissue setting
        /// is on, the employee resolves, is active, and is not already the holder. The first
        /// failing check picks its own error action; passing all stages the ReIssue fields and asks
        /// for confirmation.
        /// </summary>
        private void CountIssueToNewEmployee(string TheEmployee)
        {
            if (this.Hot.SerialStatus == 2)
            {
                if (this.Perm.fReIssue)
                {
                    if (GlobalSettingsCache.Get("Options", "EnableSerialIDReissue", false))
                    {
                        EMPLOYEE employee = null;
                        EMPLOYEE.ResolveEmployee(out employee, TheEmployee);
                        if (employee != null)
                        {
                            // A null EmployeeInactive counts as active; any non-zero value is
                            // refused.
                            if (employee.EmployeeInactive.GetValueOrDefault(0) == 0)
                            {
                                // Compares ids ignoring case, so "ab12" and "AB12" count as the
                                // same holder and lead to RF_COUNTALREADYOWNED.
                                if (employee.Id.Equals(this.Hot.SerialCheckOutEmployee, StringComparison.OrdinalIgnoreCase))
                                {
                                    this.SetCurrentAction(RF_COUNTALREADYOWNED);
                                    return;
                                }

                                this.Hot.ReIssueEmployeeID = employee.Id;
                                this.Hot.ReIssueEmployeeName = employee.Name;
                                // Each user field is copied only when the employee's value is
                                // non-empty. A slot whose value is empty keeps whatever
                                // ReIssueUserID already held.
                                if (!string.IsNullOrEmpty(employee.User1))
                                {
                                    this.Hot.ReIssueUserID[0] = employee.User1;
                                }

                                if (!string.IsNullOrEmpty(employee.User2))
                                {
                                    this.Hot.ReIssueUserID[1] = employee.User2;
                                }

                                if (!string.IsNullOrEmpty(employee.User3))
                                {
                                    this.Hot.ReIssueUserID[2] = employee.User3;
                                }

                                if (!string.IsNullOrEmpty(employee.User4))
                                {
                                    this.Hot.ReIssueUserID[3] = employee.User4;
                                }

                                if (!string.IsNullOrEmpty(employee.User5))
                                {
                                    this.Hot.ReIssueUserID[4] = employee.User5;
                                }

                                if (!string.IsNullOrEmpty(employee.User6))
                                {
                                    this.Hot.ReIssueUserID[5] = employee.User6;
                                }

                                this.SetCurrentAction(RF_COUNTREISSUE);
                                return;
                            }

                            this.SetCurrentAction(RF_COUNTINACTIVEEMPLOYEE);
                            return;
                        }

                        this.SetCurrentAction(RF_COUNTINVALIDEMPLOYEE);
                        return;
                    }

                    this.SetCurrentAction(RF_COUNTNOREISSUEOPTION);
                    return;
                }

                this.SetCurrentAction(RF_COUNTREISSUEDENIED);
                return;
            }

            this.SetCurrentAction(RF_COUNTREISSUENOTOUT);
        }

        /// <summary>
        /// Generic problem screen for reissue. Any key clears the item and returns to the crib bin
        /// scan.
        /// </summary>
        private static bool CountReIssueProblem(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.NotItem();
                mgr.SetCurrentAction(RF_COUNTCRIBBIN);
            }

            return true;
        }

        /// <summary>
        /// Confirmation screen, with the new employee's name in a 20-character field. F1 performs
        /// the reissue and F4 cancels to the crib bin scan; any other input sets no new action.
        /// </summary>
        private static bool CountReIssue(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var setDisplay =
                    $"@$_14!DO YOU WANT TO\r\nISSUE TO\r\n{mgr.Fit(mgr.Hot.ReIssueEmployeeName, 20),-20}\r\nF1=YES F4=CANCEL";
                mgr.SetDisplay(setDisplay);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotItem();
                mgr.SetCurrentAction(RF_COUNTCRIBBIN);
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                mgr.CountReIssueItNow();
            }

            return true;
        }

        /// <summary>
        /// Clears the rejected reason code, so the reason prompt shows no default line, then asks
        /// again.
        /// </summary>
        private static bool CountBadReason(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.Hot.TransReasonCode = string.Empty;
                mgr.SetCurrentAction(RF_COUNTREASON);
            }

            return true;
        }

        /// <summary>
        /// Asks for a count reason code, offering the previous code as the Enter default.
        /// </summary>
        private static bool CountReason(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var prompt = mgr.FindAction(mgr.CurrentAction).pPrompt;
                if (!string.IsNullOrEmpty(mgr.Hot.TransReasonCode))
                {
                    var defaultLine = $"ENTER={mgr.Hot.TransReasonCode}\r\n";
                    // The action's prompt must contain a {0} placeholder. It is filled with an
                    // "ENTER=code" line when a previous code exists, or with an empty string
                    // otherwise.
                    prompt = string.Format(prompt, defaultLine);
                }
                else
                {
                    var defaultLine = string.Empty;
                    prompt = string.Format(prompt, defaultLine);
                }

                mgr.SetDisplay(prompt);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotItem();
                mgr.SetCurrentAction(RF_COUNTCRIBBIN);
            }
            else
            {
                // Enter alone reuses the previous code. With no previous code, the same screen is
                // shown again rather than an error.
                if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.RX = mgr.Hot.TransReasonCode;
                }

                if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.SetCurrentAction(RF_COUNTREASON);
                }
                else
                {
                    var reasonCode = string.Empty;
                    // The value returned by ValidateReasonCode replaces the typed text and is kept
                    // as the code for later counts. The count is then recorded at once, unless the
                    // usage question must be asked first.
                    if (mgr.ValidateReasonCode(mgr.RX, out reasonCode))
                    {
                        mgr.RX = reasonCode;
                        mgr.Hot.TransReasonCode = mgr.RX;
                        if (mgr.fAskAdjustUsage)
                        {
                            mgr.SetCurrentAction(RF_COUNTUSAGE);
                        }
                        else
                        {
                            mgr.CountRecordBinCount();
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_COUNTBADREASON);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Picks a bin from the scroll list and passes it to CountCribBin as if it had been typed,
        /// calling it with fOut false. F1 and F2 take Scroll.CribBin[0] and [1], so the list must
        /// hold at least two entries.
        /// </summary>
        private static bool CountScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                mgr.RX = mgr.Scroll.CribBin[0];
                CountCribBin(mgr, false);
            }
            else if (mgr.RX.StartsWith("*2"))
            {
                mgr.RX = mgr.Scroll.CribBin[1];
                CountCribBin(mgr, false);
            }
            else if (mgr.RX.StartsWith("*3"))
            {
                // F3 sets this same action again, and no bin is chosen.
                mgr.SetCurrentAction(RF_COUNTSCROLLCRIBBINS);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                // F4 and any other input both pass an empty entry to CountCribBin.
                mgr.RX = string.Empty;
                CountCribBin(mgr, false);
            }
            else
            {
                mgr.RX = string.Empty;
                CountCribBin(mgr, false);
            }

            return true;
        }

        /// <summary>
        /// Shows the item name with a not-serialized notice; any key returns to the crib bin scan.
        /// </summary>
        private static bool CountNotSerialized(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var setDisplay =
                    $"*_1234!{mgr.Hot.ItemName}\r\nIs Not Serialized\r\nPress Enter Key";
                mgr.SetDisplay(setDisplay);
            }
            else
            {
                mgr.SetCurrentAction(RF_COUNTCRIBBIN);
            }

            return true;
        }

        /// <summary>
        /// Shows that serial creation failed; any key returns to the crib bin scan.
        /// </summary>
        private static bool CountCreateFailed(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var setDisplay =
                    $"*_1234!Creation of Serial\r\nFailed\r\nPress Enter Key";
                mgr.SetDisplay(setDisplay);
            }
            else
            {
                mgr.SetCurrentAction(RF_COUNTCRIBBIN);
            }

            return true;
        }

        /// <summary>
        /// Tells the operator to put the new serial into its bin, then moves on to
        /// RF_COUNTSERIALIZED on any key.
        /// </summary>
        private static bool CountCreateComplete(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                var setDisplay = $"^_1234!Put {mgr.Hot.SerialId}\r\nIn {mgr.Hot.CribBin}\r\nAnd Press Enter Key";
                mgr.SetDisplay(setDisplay);
            }
            else
            {
                mgr.SetCurrentAction(RF_COUNTSERIALIZED);
            }

            return true;
        }
    }
}
