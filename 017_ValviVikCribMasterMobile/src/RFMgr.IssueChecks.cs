/*
 * Checks permissions, runs pre-issue validation and carries out item issues and reservations for
 * the mobile transaction flow. Nearly all state is shared through Hot, the current transaction
 * record: helpers read its item, employee, crib-bin and quantity, and some write results back into
 * it, such as duplicate quantity, reservation status and checklist step. PreIssueTests runs the
 * checks in a fixed order. The first one that fails calls SetCurrentAction to move to a prompt and
 * stops, and the Hot "...OK" flags let a later pass skip a check that has already been accepted.
 * When every check passes, IssueItNow builds an issue bin in either the pre-loaded shared manager
 * or a fresh one, then saves a reservation or commits the issue. It then stores the batch and
 * reservation numbers in Hot and chooses the next action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Validation;
using Csla.WORMapper.Util;
using Microsoft.Win32;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.ATR;
using static ValviVik.CribMaster.BOL.Managers.TransferManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using static ValviVik.CribMaster.Data.Security.SecurityMgrProxy;
using ValviVik.CribMaster.Util;

using ValviVik.CribMaster.Crystal;
namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
    /// <summary>
    /// Builds the "Group:Function" security string, for example "Transaction:Issue Items", and
    /// checks it against the crib that STATION.CribOf takes from the crib-bin text.
    /// </summary>
    private bool SomethingPermittedWithCribBin(string pGroup, string pFunction, string TheCribBin)
    {
        string SecurityString = string.Format("{0}:{1}", pGroup, pFunction);
        return (SecurityMgr.CurrentUserHasAccessTo(SecurityString, STATION.CribOf(TheCribBin)));
    }

    /// <summary>
    /// Same check as the crib-bin overload, for callers that already hold the crib number.
    /// </summary>
    private bool SomethingPermittedWithCribBin(string pGroup, string pFunction, int Crib)
    {
        string SecurityString = string.Format("{0}:{1}", pGroup, pFunction);
        return (SecurityMgr.CurrentUserHasAccessTo(SecurityString, Crib));
    }

    /// <summary>
    /// Checks a permission that has no crib scope; the caller passes the full permission string
    /// unchanged.
    /// </summary>
    private bool SomethingPermittedCustomField(string CustomFieldPermissionString)
    {
        return (SecurityMgr.CurrentUserHasAccessTo(CustomFieldPermissionString));
    }


        #region Security
        /// <summary>
        /// Turns the crib number into a crib-bin string with a fixed bin argument, so crib-only
        /// callers follow the same per-mode rules as the string overload.
        /// </summary>
        private bool SecurityOK(int Crib)
        {
            string CribBin = STATION.GetCribBin(Crib, "Whatever");
            return(SecurityOK(CribBin));
        }

        /// <summary>
        /// Chooses the permission to test from CurrentMode. Item scan and mode 18 always pass, and
        /// any mode without a case keeps the initial true, so a new mode is allowed until a case is
        /// added here.
        /// </summary>
        private bool SecurityOK(string CribBin)
        {
            bool ReturnValue = true;
            int ThisCrib = STATION.CribOf(CribBin);
            switch (CurrentMode)
            {
                case RF_ITEMSCAN:
                    {
                        ReturnValue = true;
                        break;
                    }
                case RF_USERISSUE:
                    {
                        ReturnValue = SomethingPermittedWithCribBin("Transaction", "Issue Items", CribBin);
                        break;
                    }
                case RF_USERRETURN:
                case RF_USERRETURNEXISTING:
                    {
                        ReturnValue = SomethingPermittedWithCribBin("Transaction", "Return Items", CribBin);
                        break;
                    }
                case RF_USERRECEIVE:
                case RF_USERRECEIVEEXISTING:
                    {
                        ReturnValue = SomethingPermittedWithCribBin("Purchasing", "Receive Inventory", CribBin);
                        break;
                    }
                case RF_USERCOUNT:
                    {
                        ReturnValue = SomethingPermittedWithCribBin("Cycle Counting", "Count Bins", CribBin);
                        break;
                    }
                case RF_USERASSEMBLE:
                case RF_USERDISASSEMBLE:
                    {
                        ReturnValue = SomethingPermittedWithCribBin("Kit", "Assemble Kit", CribBin);
                        break;
                    }
                case RF_USERCERT:
                    {
                        ReturnValue = SomethingPermittedWithCribBin("Transaction", "Certify Gauges", CribBin);
                        break;
                    }
                case RF_USERXFER:
                case RF_USERXFERITEM:
                    {
                        // Either transfer permission is enough; the second is checked only when
                        // the first is denied.
                        ReturnValue = SomethingPermittedWithCribBin("Transfers", "Complete Transfers", CribBin);
                        if (!ReturnValue)
                        {
                            ReturnValue = SomethingPermittedWithCribBin("Transfers", "Transfer Items", CribBin);
                        }
                        break;
                    }
                case RF_USERADJUST:
                    {

                        // Either adjustment permission is enough; the stock adjustment permission
                        // is checked only when bin adjustment is denied.
                        ReturnValue = SomethingPermittedWithCribBin("Cycle Counting", "Adjust Bins", CribBin);
                        if (!ReturnValue)
                        {
                            ReturnValue = SomethingPermittedWithCribBin("Transaction", "Stock Adjustments", CribBin);
                        }
                        break;
                    }
                // Modes 16 and 17 need the same crib/bin edit permission.
                case 16:
                    {
                        ReturnValue = SomethingPermittedWithCribBin("Crib/Bin", "Edit Crib/Bin", CribBin);
                        break;
                    }
                case 17:
                    {
                        ReturnValue = SomethingPermittedWithCribBin("Crib/Bin", "Edit Crib/Bin", CribBin);
                        break;
                    }
                case 18:
                    {
                        ReturnValue = true;
                        break;
                    }

            }
            return (ReturnValue);
        }
        #endregion

        #region General Utilities
        /// <summary>
        /// Returns a serial ID only when exactly one serial is available in the bin, so it can be
        /// filled in without asking. An unknown bin, no serials or several serials give an empty
        /// string, which leaves the choice to the caller.
        /// </summary>
        private string GeneralAutoSelectSerialID(string CribBin)
        {
            string ReturnValue = string.Empty;
            STATION StatForBin = WORMapperBusinessBase<STATION>.Get((object)CribBin);
            if (StatForBin != null)
            {
                // A temporary IssueBin, not added to any manager, is used only to read the bin's
                // available serial list.
                IssueBin BinDummy = TransactionableObject<IssueBin>.Create();
                BinDummy.StationObject = StatForBin;
                IList<ItemSerial> I = BinDummy.AvailableSerialIDList;
                if (I.Count == 1)
                {
                    ReturnValue = I[0].SerialID;
                }
            }
            return ((ReturnValue));
        }

        /// <summary>
        /// Builds a display line by joining the optional item ID, crib-bin and alternate
        /// description with no separators, then a space and SIn. With item ID "A1", crib-bin
        /// "01-B", no alternate description and SIn "Qty", the result is "A101-B Qty". The result
        /// is cut to RF_CHECKBADID characters.
        /// </summary>
        private string XDesc(string SIn)
        {
            System.Text.StringBuilder S = new System.Text.StringBuilder();
            if (fShowItemNumber)
            {
                S.Append(Hot.ItemID);
            }
            if (fShowCribBin)
            {
                S.Append(Hot.CribBin);
            }
            if (!string.IsNullOrEmpty(Hot.AltUDFDescription))
            {
                S.Append(Hot.AltUDFDescription);
            }
            S.Append(" ");
            S.Append(SIn);
            // Setting StringBuilder.Length to a smaller value drops the trailing characters.
            if (S.Length > RF_CHECKBADID)
            {
                S.Length = RF_CHECKBADID;
            }
            return (S.ToString());
        }
    
        /// <summary>
        /// Uses Description2 when fUseDescription2 is set and Description1 otherwise, and falls
        /// back to Description1 when the chosen text is null or empty. Description2 is always
        /// copied into Hot as a side effect. The chosen text is returned through EIN.
        /// </summary>
        private string PickDescFromStat(STATION pStat)
        {
            string Result;
            if (fUseDescription2)
            {
                Result = pStat.Description2;
            }
            else
            {
                Result = pStat.Description1;
            }
            Hot.Description2 = pStat.Description2;
            if (string.IsNullOrEmpty(Result))
            {
                Result = pStat.Description1;
            }
            return EIN(Result);
        }

        /// <summary>
        /// Returns false only when Hot.MasterArea and the crib's area are both non-empty and equal
        /// ignoring case; for example "North" and "north" give false. A crib missing from the cache
        /// or an empty area on either side counts as a different area.
        /// </summary>
        private bool IssueDifferentAreas(string CribBin)
        {
            bool Result;
            Crib TheCrib = Crib.GetCachedCrib(ValviVik.CribMaster.Data.STATION.CribOf(CribBin));
            Result = true;
            if (!string.IsNullOrEmpty(Hot.MasterArea) && TheCrib != null && !string.IsNullOrEmpty(TheCrib.CribArea) && TheCrib.CribArea.Equals(Hot.MasterArea, StringComparison.OrdinalIgnoreCase))
            {
                Result = false;
            }
            return (Result);
        }

        /// <summary>
        /// Without extended codes, only the first character is checked by the char overload, so
        /// Code must be non-empty there. With extended codes, the employee's code list must contain
        /// the code wrapped in commas: with ",A,B12," the code "B12" passes but "B" does not. The
        /// codes "0" and any code starting with '-' pass.
        /// </summary>
        private bool IsABCDAccessOK(string Code)
        {
            if (!GlobalSettingsCache.UseExtendedItemAccessCodes)
            {
                return (IsABCDAccessOK(Code[0]));
            }
            // In extended mode, a null or empty employee code list denies every code, including
            // "0" and '-' codes.
            if (string.IsNullOrEmpty(Hot.EmployeeAccessCode))
            {
                return (false);
            }
            bool Result = true;
            if (Code != "0" && Code[0] != '-' && (Hot.EmployeeAccessCode.IndexOf("," + Code + ",") < 0))
            {
                Result = false;
            }
            return (Result);
        }

        /// <summary>
        /// A null employee code denies access. The characters '\0' and '-' always pass, and any
        /// other character must appear somewhere in the employee's code string: with "ABC", 'B'
        /// passes and 'D' fails. An empty but non-null string passes only '\0' and '-'.
        /// </summary>
        private bool IsABCDAccessOK(char Code)
        {
            if (Hot.EmployeeAccessCode == null)
            {
                return (false);
            }
            bool Result = true;
            switch (Code)
            {
                case '\u0000':
                    {
                        break;
                    }
                case '-':
                    {
                        break;
                    }
                default:
                    {
                        if (!(Hot.EmployeeAccessCode.IndexOf(Code) != -1))
                        {
                            Result = false;
                        }
                        break;
                    }
            }
            return (Result);
        }

        /// <summary>
        /// TableNumber is zero-based: 0 queries UserItem1 and 2 queries UserItem3. The table name
        /// is formatted into the SQL text, while the ID and item values go through the builder's
        /// AppendFormat and are sent with its Parameters.
        /// </summary>
        private bool IsItemIncluded(string UserID, string ItemID, int TableNumber)
        {
            bool Result = false;
            SQLFilterBuilder ItemFilter = new SQLFilterBuilder(string.Format("SELECT COUNT(*) FROM UserItem{0} ", TableNumber + 1));
            ItemFilter.AppendFormat(" WHERE ID={0} and ItemNumber={1}", UserID, ItemID);
            Int32 CountActual = SQLCommandScalarParamsEx<Int32>.ExecuteScalar(ItemFilter.GetFilterString(), ItemFilter.Parameters);
            if (CountActual > 0)
            {
                Result = true;
            }
            return (Result);
        }

        /// <summary>
        /// An item that is not found counts as unrestricted. A null Restricted value is read as 0.
        /// </summary>
        private bool IsItemRestricted(string ID)
        {
            bool Result = false;
            INVENTRY I = WORMapperBusinessBase<INVENTRY>.GetFirst("ItemNumber={0}", string.Empty, ID);
            if (I != null)
            {
                if (I.Restricted.GetValueOrDefault(0) != 0)
                {
                    Result = true;
                }
            }
            return (Result);
        }

        /// <summary>
        /// Looks for a checkout time limit at the station, then the crib, then the item, then the
        /// global settings, and stops at the first level whose value is non-null. A level that is
        /// set but not positive still ends the search. At the station level its own value is kept;
        /// at the crib and item levels Result stays 0.
        /// </summary>
        private short DefaultCheckOutTimeLimit(STATION pStat)
        {
            bool GotSomething = false;
            short Result = 0;
            // Seeds the result with the station value, so a station limit of zero or less is
            // returned unchanged.
            Result = pStat.StationCheckOutTimeLimit.GetValueOrDefault(0);
            if (pStat.StationCheckOutTimeLimit != null)
            {
                GotSomething = true;
                if (((pStat.StationCheckOutTimeLimit) ?? 0) > 0)
                {
                    Result = pStat.StationCheckOutTimeLimit.Value;
                }
            }
            if (!GotSomething)
            {
                // The crib is read from the cache and only when the station has no limit; a crib
                // missing from the cache passes the search on to the item.
                Crib TheCrib = Crib.GetCachedCrib(pStat.Crib);
                if (TheCrib != null)
                {
                    if (TheCrib.CribCheckOutTimeLimit != null)
                    {
                        GotSomething = true;
                        if (((TheCrib.CribCheckOutTimeLimit) ?? 0) > 0)
                        {
                            Result = TheCrib.CribCheckOutTimeLimit.Value;
                        }
                    }
                }
            }
            if ((!GotSomething) && (pStat.InventoryItem != null))
            {
                if (pStat.InventoryItem.CheckOutTimeLimit != null)
                {
                    GotSomething = true;
                    if (pStat.InventoryItem.CheckOutTimeLimit.GetValueOrDefault(0) > 0)
                    {
                        Result = pStat.InventoryItem.CheckOutTimeLimit.GetValueOrDefault(0);
                    }
                }
            }
            if (!GotSomething)
            {
                // Last fallback to the global overdue settings. With Days 2 and Hours 5, the total
                // of 2885 minutes is positive and Days (2) is returned; with both at 0 the result
                // is -1.
                int Days = GlobalSettingsCache.Get("Options", "OverdueLimit", 0);
                int Hours = GlobalSettingsCache.Get("Options", "OverdueLimitOffset", 0);
                int Minutes = Days * 1440 + Hours;
                if (Minutes > 0)
                {
                    Result = (short)Days;
                }
                else
                {
                    Result = -1;
                }
            }
            return (Result);
        }

        /// <summary>
        /// Uses the station override when it is nonzero, otherwise the item's DefaultQty when that
        /// is nonzero, otherwise 1. For example, override 0 and item default 5 give 5. A missing
        /// item also gives 1.
        /// </summary>
        private int RealDefaultQty(STATION pStat)
        {
            int Result = 1;

            if (pStat.OverrideDefaultQty.GetValueOrDefault(0) == 0)
            {
                if (pStat.InventoryItem != null)
                {
                    if (pStat.InventoryItem.DefaultQty.GetValueOrDefault(0) == 0)
                    {
                        Result = 1;
                    }
                    else
                    {
                        Result = pStat.InventoryItem.DefaultQty.GetValueOrDefault(0);
                    }
                }
            }
            else
            {
                Result = pStat.OverrideDefaultQty.GetValueOrDefault(0);
            }
            return Result;

        }

        /// <summary>
        /// Finds the reservation line to fill for this bin. It returns the detail number and,
        /// through the out parameters, the outstanding quantity and flags. The reservation must be
        /// NotExported or Exported. When its status differs from the one held in Hot, the status
        /// and its description are refreshed.
        /// </summary>
        private int IssuePullReservationQuantity(STATION pStat, out int pQuantity, out bool pRecordsExist, out bool pRecordsOK, out bool pReservationStatusOK)
        {
            bool ReservationStatusOK = false;
            bool RecordsExist = false;
            bool RecordsOK = false;
            int Quantity = 0;
            int Result = 0;
            Reservation R = WORMapperBusinessBase<Reservation>.Get((object)Hot.IssueReservationNo);
            if (R != null)
            {
                if (Hot.IssueReservationStatus != R.ReservationStatus)
                {
                    Hot.IssueReservationStatus = R.ReservationStatus;
                    Hot.IssueReservationStatusDesc = ReservationStatusList.GetDescription(R.ReservationStatus);
                }
                if (R.IsReservationStatus(ValviVik.CribMaster.Data.ReservationStatus.Statuses.NotExported) || R.IsReservationStatus(ValviVik.CribMaster.Data.ReservationStatus.Statuses.Exported))
                {
                    ReservationStatusOK = true;
                }
            }
            // The reservation number must be positive and the status accepted; ReservationStatusOK
            // is only set when the reservation was found.
            if (Hot.IssueReservationNo > 0 & ReservationStatusOK == true)
            {
                WORMapperBusinessListBase<ReservationDetail> RD;
                RD = WORMapperBusinessBase<ReservationDetail>.GetList("ReservationNo={0} and ReservationCribBin={1}", "ReservationDetailNo", Hot.IssueReservationNo, pStat.CribBin);
                // When no detail matches this crib-bin, details for the same item number are used
                // instead.
                if (RD.Count == 0)
                {
                    RD = WORMapperBusinessBase<ReservationDetail>.GetList("ReservationNo={0} and ReservationItemNumber={1}", "ReservationDetailNo", Hot.IssueReservationNo, pStat.Item);
                }
                if (RD.Count > 0)
                {
                    RecordsExist = true;

                    // Returns the first detail that still needs quantity. With details 10 (5
                    // reserved, 5 filled) and 11 (4 reserved, 1 filled), it returns 11 with
                    // quantity 3 and RecordsOK true. When every line is filled, the last detail
                    // number is returned with RecordsOK false.
                    foreach (ReservationDetail U in RD)
                    {
                        Result = U.ReservationDetailNo;
                        int Needed = 0;
                        Needed = U.ReservationQuantity - U.ReservationActualQuantity;
                        if (Needed > 0)
                        {
                            RecordsOK = true;
                            Quantity = Needed;
                            break;
                        }
                    }
                }
            }
            pQuantity = Quantity;
            pRecordsExist = RecordsExist;
            pRecordsOK = RecordsOK;
            pReservationStatusOK = ReservationStatusOK;
            return (Result);

        }


        /// <summary>
        /// True when IssueBin.CheckItemLimits rejects this employee, item and quantity; the limit
        /// message is discarded.
        /// </summary>
        private bool IssuedBeyondLimits()
        { 
            string Message = string.Empty;
            if (!IssueBin.CheckItemLimits(Hot.ItemID, Hot.EmployeeID, Hot.ItemQuantity, null, out Message, true))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Runs only when the duplicate-checkout option is on. It sums the quantity this employee
        /// already has checked out for this item, for example 1 + 2 = 3. A positive sum is stored
        /// in Hot.ItemDupeQuantity for the prompt and counts as a duplicate.
        /// </summary>
        private bool IssuedDuplicately()
        {
            bool DupeIt = false;
            if (this.bGlobalSettingsOptionsDuplicateCheckOut)
            {
                SQLFilterBuilder CheckOutFilter = new SQLFilterBuilder("SELECT SUM(QUANTITY) AS OUTCOUNT FROM CHECKOUT ");
                CheckOutFilter.AppendFormat(" WHERE ITEM = {0} AND EMPLOYEE = {1}", Hot.ItemID, Hot.EmployeeID);
                Int32 HowMany = SQLCommandScalarParamsEx<Int32>.ExecuteScalar(CheckOutFilter.GetFilterString(), CheckOutFilter.Parameters);
                if (HowMany > 0)
                {
                    Hot.ItemDupeQuantity = HowMany;
                    DupeIt = true;
                }
            }
            return (DupeIt);
        }

        /// <summary>
        /// Needs the similar-issue option, an employee and an item. It sums ISSUE and ISSRT
        /// quantities for the item since SimiliarDays days before the current date, with a default
        /// of 3. Each non-empty user field adds an equality test: if only UserID[0] is set, only
        /// USER1 is added. A positive sum counts as recent.
        /// </summary>
        private bool IssuedRecently(string ItemNumber)
        {
            bool Result = false;
            if (this.bGlobalSettingsOptionsSimiliarIssue && !string.IsNullOrEmpty(Hot.EmployeeID) && !string.IsNullOrEmpty(ItemNumber))
            {
                DateTime WhenTooRecent = (DateTimeHelper.CurrentDate).AddDays((double)(-GlobalSettingsCache.Get("Options", "SimiliarDays", 3)));
                SQLFilterBuilder TransFilter = new SQLFilterBuilder();
                TransFilter.AppendFormat("ITEM={0} AND (TypeDescription = 'ISSRT' OR TypeDescription = 'ISSUE') AND TransDate >= {1}", ItemNumber, WhenTooRecent);
                for (int j = 0; j < GlobalsConstant.NumUserFields; j++)
                {
                    if (!string.IsNullOrEmpty(Hot.UserID[j]))
                    {
                        string FieldName = string.Format("USER{0}", (j + 1));
                        TransFilter.Append(" AND ");
                        TransFilter.Append(FieldName);
                        TransFilter.AppendFormat("={0}", Hot.UserID[j]);
                    }
                }
                int HowMany = WORMapperBusinessBase<TRANS>.Sum<Int32>("Quantity", TransFilter.GetFilterString(), TransFilter.Parameters);
                if (HowMany > 0)
                    Result = true;
            }
            return (Result);
        }

        private bool IssueDroidFractionalPackage()
            {
            // Non-positive quantities give false, which also keeps the modulo below from dividing
            // by zero.
            if (Hot.ItemQuantity <= 0 || Hot.ItemDefaultQuantity <= 0)
                return false;

            bool Result = false;
            // Only bins that have a CMAX server configured are checked. For example, quantity 7
            // with default 5 leaves 2, so it is fractional; quantity 10 is not.
            if (!string.IsNullOrEmpty(CMaxManager.Global.GetCMAXServer(Hot.CribBin)))
                {
                if (Hot.ItemQuantity % Hot.ItemDefaultQuantity > 0)
                    Result = true;
                }
            return Result;
            }

            /// <summary>
            /// True when the item type is nonzero, or both FOD flags are set, and the bin has a
            /// time limit other than -1 that allows overrides, and the employee has the "Override
            /// Time Limits" permission.
            /// </summary>
            private bool IssueMightOverrideCheckoutTimeLimit()
        {
            bool Result = false;
            if (Hot.ItemType != 0 || (Hot.EmployeeFOD != 0 && Hot.ItemFOD != 0))
            {
                if (Hot.IssueCheckoutTimeLimit != -1 && Hot.IssueAllowOvrTimeLimit != 0)
                {
                    if (this.SomethingPermittedWithEmployeeID("Transaction", "Override Time Limits", Hot.EmployeeID))
                        Result = true;
                }
            }
            return (Result);

        }

        /// <summary>
        /// True when stock not held by open reservations cannot cover the issue. For example, 10 on
        /// hand minus 8 reserved leaves 2, which is less than a request of 3, so the result is
        /// true.
        /// </summary>
        private bool IssueReservationsPending(string TheCribBin, int IssueQuantity)
        {
            bool Result = false;
            int Open = Reservation.GetOpenQuantity(TheCribBin);
            int Here = GetCurrentQuantity(TheCribBin);
            if ((Here - Open) < IssueQuantity)
            {
                Result = true;
            }
            return (Result);
        }

        /// <summary>
        /// Loads the item's checklist steps for the given process mode into ScrollCL, ordered by
        /// sequence and then ID, and moves to the first step. It returns true only when enforcement
        /// is on, the item uses checklists and at least one step exists. When enforcement is off,
        /// ScrollCL is left untouched.
        /// </summary>
        private bool CheckListInitEx(string ItemNumber, int mode)
        {
            if (!fEnforceCheckLists)
                return false;

            INVENTRY pITEM = WORMapperBusinessBase<INVENTRY>.GetFirst("ItemNumber={0}", string.Empty, ItemNumber);
            if (pITEM != null)
            {
                if (pITEM.UseCheckList.GetValueOrDefault(false))
                    ScrollCL.fOK = true;
                else
                    ScrollCL.fOK = false;
            }
            else
            {
                ScrollCL.fOK = false;
            }

            if (ScrollCL.fOK)
            {
                ScrollCL.pCLList = WORMapperBusinessBase<CheckList>.GetList("ItemNumber={0} AND CheckListProcess={1}", "CheckListSequence, CheckListID", ItemNumber, mode);
                if (ScrollCL.pCLList.Count > 0)
                {
                    ScrollCL.pCL = ScrollCL.pCLList[0];
                    ScrollCL.cTotalItems = ScrollCL.pCLList.Count;
                    ScrollCL.CurrentIndex = 0;
                    if (ScrollCL.pCL != null)
                    {
                        return (true);
                    }
                }
            }
            return (false);
        }
        /// <summary>
        /// Copies the current checklist step into Hot and returns true while one is pending; false
        /// means the issue may go ahead. Called from PreIssueTests with mode 0.
        /// </summary>
        private bool CheckListPendingEx(string TheItemID, int mode)
        {
            bool Result = false;
            if (!fEnforceCheckLists)
                return false;

            // ScrollCL is loaded only when Hot has no checklist step yet; later calls keep using
            // the step ScrollCL already holds.
            if (string.IsNullOrEmpty(Hot.CheckListID))
            {
                CheckListInitEx(TheItemID, mode);
            }
            if (!ScrollCL.fOK)
            {
                return (false);
            }

            if (ScrollCL.pCL != null)
            {
                Hot.CheckListSequence = ScrollCL.pCL.CheckListSequence.GetValueOrDefault(0);
                Hot.CheckListInstruction = ScrollCL.pCL.CheckListInstruction;
                Hot.CheckListScanRequired = ScrollCL.pCL.CheckListScanRequired.GetValueOrDefault(false);
                Hot.CheckListID = ScrollCL.pCL.CheckListID;
                Result = true;
            }
            return (Result);

        }




        #endregion

        #region Issue Operations
        /// <summary>
        /// Adds an unfilled issue line for the current item, bin, serial and quantity to the
        /// existing reservation Hot.ReservationNo and saves it. Returns false when that reservation
        /// cannot be loaded.
        /// </summary>
        private bool IssueAddReservationDetail()
        {
            bool Result = false;
            Reservation pReservation = WORMapperBusinessBase<Reservation>.Get((object)Hot.ReservationNo);
            if (pReservation != null)
            {
                ReservationDetail D = pReservation.ReservationDetailList.AddNew();
                // The reservation crib is taken from the crib-bin text.
                D.ReservationCrib = (short)ValviVik.CribMaster.Data.STATION.CribOf(Hot.CribBin);
                D.ReservationCribBin = Hot.CribBin;
                D.ReservationItemNumber = Hot.ItemID;
                D.ReservationSerialID = Hot.SerialId;
                D.ReservationQuantity = Hot.ItemQuantity;
                D.UsageType = (byte) UsageType.Issue;
                D.ReservationDetailStatus = (byte)ReservationDetail.Statuses.Unfilled;

                pReservation.Save();
                Result = true;
            }

            return (Result);
        }

        /// <summary>
        /// Reads the station again by crib-bin after the issue; a null quantity counts as zero, and
        /// a station that is not found is reported as not empty.
        /// </summary>
        private bool IssueCribBinNowEmpty(string SomeCribBin)
        {
            bool Result = false;
            STATION pStat = WORMapperBusinessBase<STATION>.GetFirst("CribBin={0}", string.Empty, SomeCribBin);
            if (pStat != null)
            {
                if (pStat.BinQuantity.GetValueOrDefault(0) == 0)
                {
                    Result = true;
                }
            }
            return (Result);
        }

        /// <summary>
        /// Carries out the issue or reservation for Hot. A fresh manager and bin are always
        /// created. When fUsePreLoadedIssueManager is set and the shared manager exists, a bin is
        /// also added to the shared manager. Every later step branches on the same flag to pick the
        /// owner.
        /// </summary>
        private void IssueItNow()
        {
            IssueManager TheIssueManager = IssueManager.Create();
            IssueBin TheIssueBin = TheIssueManager.BinList.AddNew();
            // A bin is added to the shared manager only when the shared manager is used for this
            // issue.
            IssueBin TheIssueBinFromMaster = null;
            if (fUsePreLoadedIssueManager && TheGrandIssueManager != null)
            {
                TheIssueBinFromMaster = TheGrandIssueManager.BinList.AddNew();
            }
            bool OwnerOK = false;
            if(fUsePreLoadedIssueManager && TheGrandIssueManager != null && TheIssueBinFromMaster != null)
            {
                OwnerOK = true;
            }
            else if (TheIssueManager != null && TheIssueBin != null)
            {
                OwnerOK = true;
            }
            if (OwnerOK)
            {
                string ErrorMessage;
                bool TransOK = false;
                // The employee and user fields are set only on the fresh manager; on the shared
                // manager only the reservation and batch numbers are set here.
                if (fUsePreLoadedIssueManager)
                {
                    if (Hot.IssueReservationNo != 0)
                    {
                        TheGrandIssueManager.ReservationNo = Hot.IssueReservationNo;
                    }
                    TheGrandIssueManager.BatchId = Hot.IssueBatchID;
                }
                else
                {
                    if (Hot.IssueReservationNo != 0)
                    {
                        TheIssueManager.ReservationNo = Hot.IssueReservationNo;
                    }
                    TheIssueManager.BatchId = Hot.IssueBatchID;
                    TheIssueManager.EmployeeID = Hot.EmployeeID;
                    TheIssueManager.User1 = Hot.UserID[0];
                    TheIssueManager.User2 = Hot.UserID[1];
                    TheIssueManager.User3 = Hot.UserID[2];
                    TheIssueManager.User4 = Hot.UserID[3];
                    TheIssueManager.User5 = Hot.UserID[4];
                    TheIssueManager.User6 = Hot.UserID[5];
                }
                // In bulk mode the watermark quantity is used instead, both for the bin and for
                // the list entry added on success.
                int MyQuantity = Hot.ItemQuantity;
                if (IssueBulkMode)
                {
                    MyQuantity = Hot.ItemWaterMarkQuantity;
                }

                if (fUsePreLoadedIssueManager)
                {
                    // The station is loaded fresh by crib-bin. CheckListComplete is set true
                    // unconditionally here.
                    TheIssueBinFromMaster.Initialize(
                       WORMapperBusinessBase<STATION>.Get((object)Hot.CribBin), MyQuantity, IssueBinFlags.None, Actions.None);
                    TheIssueBinFromMaster.SerialID = Hot.SerialId;
                    TheIssueBinFromMaster.LotNo = Hot.LotNumberAuto;
                    TheIssueBinFromMaster.CheckListComplete = true;
                    if (Hot.IssueReservationDetailNo != 0)
                    {
                        TheIssueBinFromMaster.ReservationDetailNo = Hot.IssueReservationDetailNo;
                    }
                }
                else
                {
                    TheIssueBin.Initialize(
                        WORMapperBusinessBase<STATION>.Get((object)Hot.CribBin), MyQuantity, IssueBinFlags.None, Actions.None);
                    TheIssueBin.SerialID = Hot.SerialId;
                    TheIssueBin.LotNo = Hot.LotNumberAuto;
                    TheIssueBin.CheckListComplete = true;
                    if (Hot.IssueReservationDetailNo != 0)
                    {
                        TheIssueBin.ReservationDetailNo = Hot.IssueReservationDetailNo;
                    }
                }

                // A work order is applied only in the WorkOrder user context with a non-empty
                // number, after conversion by atol.
                if (Hot.UserContext == UserTableInfo.context.WorkOrder && !string.IsNullOrEmpty(Hot.WONo))
                {
                    if (fUsePreLoadedIssueManager)
                    {
                        TheGrandIssueManager.WONo = atol(Hot.WONo);
                    }
                    else
                    {
                        TheIssueManager.WONo = atol(Hot.WONo);
                    }
                }

                // A limit override is attached only when issuing (not reserving), after the
                // override prompt has been accepted with an employee named, and only if the bin
                // actually breaks the CheckItemLimits rule. RequirePassword is off for this
                // override.
                if (!fReserve && Hot.IssueOverLimitsOK > 0)
                {
                    if(!string.IsNullOrEmpty(Hot.IssueOverrideLimitsEmployee))
                    {
                        if (fUsePreLoadedIssueManager)
                        {
                            if (BrokenRulesAnalyzer.RuleIsBroken(TheIssueBinFromMaster.BrokenRulesCollection, "CheckItemLimits"))
                            {
                                ItemLimitOverride O = ItemLimitOverride.Create(TheIssueBinFromMaster);
                                O.RequirePassword = false;
                                O.OverrideEmployeeID = Hot.IssueOverrideLimitsEmployee;
                                TheIssueBinFromMaster.ItemLimitOverride = O;
                            }
                        }
                        else
                        {
                            if (BrokenRulesAnalyzer.RuleIsBroken(TheIssueBin.BrokenRulesCollection, "CheckItemLimits"))
                            {
                                ItemLimitOverride O = ItemLimitOverride.Create(TheIssueBin);
                                O.RequirePassword = false;
                                O.OverrideEmployeeID = Hot.IssueOverrideLimitsEmployee;
                                TheIssueBin.ItemLimitOverride = O;
                            }
                        }
                    }
                }
                // For reservations, a line is added to Hot.ReservationNo when one already exists;
                // otherwise the manager creates and saves a new reservation. Success means a
                // nonzero reservation number.
                if (fReserve)
                {
                    if (Hot.ReservationNo != 0)
                    {
                        TransOK = IssueAddReservationDetail();
                    }
                    else if (fUsePreLoadedIssueManager)
                    {
                        Reservation pReservation = TheGrandIssueManager.CreateReservation();
                        pReservation = TheGrandIssueManager.SaveReservation(pReservation);
                        if (pReservation.ReservationNo != 0)
                        {
                            TransOK = true;
                        }
                    }
                    else
                    {
                        Reservation pReservation = TheIssueManager.CreateReservation();
                        pReservation = TheIssueManager.SaveReservation(pReservation);
                        if (pReservation.ReservationNo != 0)
                        {
                            TransOK = true;
                        }
                    }
                }
                else
                {
                    if (fUsePreLoadedIssueManager)
                    {
                        // Any error-severity broken rule stops the issue: its text goes to
                        // Hot.IssueErrorText, the action becomes RF_COUNTREISSUEFAILED, and
                        // nothing is committed or added to the list.
                        if (BrokenRulesAnalyzer.GetFirstBrokenRule(TheGrandIssueManager, Csla.Validation.RuleSeverity.Error, out ErrorMessage))
                        {
                            Hot.IssueErrorText = ErrorMessage;
                            SetCurrentAction(RF_COUNTREISSUEFAILED);
                            return;
                        }
                        else
                        {
                            // IssueSingleBin returns the manager to use from here on, so the field
                            // is reassigned. Success requires a committed bin with a nonzero
                            // transaction number, after which the reservation is checked for
                            // completion.
                            TheGrandIssueManager = TheGrandIssueManager.IssueSingleBin(TheIssueBinFromMaster);
                            if (TheGrandIssueManager.SingleBin.IsCommitted)
                            {
                                if (TheGrandIssueManager.SingleBin.TransNumber != 0)
                                {
                                    TransOK = true;
                                }
                            }
                            if (TransOK)
                            {
                                Reservation IssueReservation = TheGrandIssueManager.GetReservation();
                                if (IssueReservation != null)
                                {
                                    IssueReservation.CheckReservationComplete();
                                }
                            }
                        }
                    }
                    else
                    {
                        if (BrokenRulesAnalyzer.GetFirstBrokenRule(TheIssueManager, Csla.Validation.RuleSeverity.Error, out ErrorMessage))
                        {
                            Hot.IssueErrorText = ErrorMessage;
                            SetCurrentAction(RF_COUNTREISSUEFAILED);
                            return;
                        }
                        else
                        {
                            // Same commit and success rule as the shared-manager path, applied to
                            // the fresh manager.
                            TheIssueManager = TheIssueManager.IssueSingleBin(TheIssueBin);
                            if (TheIssueManager.SingleBin.IsCommitted)
                            {
                                if (TheIssueManager.SingleBin.TransNumber != 0)
                                {
                                    TransOK = true;
                                }
                            }
                            if (TransOK)
                            {
                                Reservation IssueReservation = TheIssueManager.GetReservation();
                                if (IssueReservation != null)
                                {
                                    IssueReservation.CheckReservationComplete();
                                }
                            }
                        }
                    }
                }
                // The batch ID is stored in Hot, and the managers are given Hot.IssueBatchID
                // above, so later issues in this session join the same batch. A newly created
                // reservation's number is kept in the same way.
                if (TransOK)
                {
                    if (fUsePreLoadedIssueManager)
                    {
                        Hot.IssueBatchID = TheGrandIssueManager.BatchId.Value;
                        if (fReserve && Hot.ReservationNo == 0)
                        {
                            Hot.ReservationNo = TheGrandIssueManager.GetReservation().ReservationNo;
                        }
                    }
                    else
                    {
                        Hot.IssueBatchID = TheIssueManager.BatchId.Value;
                        if (fReserve && Hot.ReservationNo == 0)
                        {
                            Hot.ReservationNo = TheIssueManager.GetReservation().ReservationNo;
                        }
                    }
                    string Movewhat = "ISSUE";
                    if (fReserve)
                    {
                        Movewhat = "RESERVE";
                    }
                    // Records the move on the session list as "ISSUE" or "RESERVE" with the
                    // quantity actually used.
                    AddToTheList(Movewhat, Hot.CribBin, Hot.ItemID, Hot.SerialId, Hot.ItemName, MyQuantity);
                    if (fReserve)
                    {
                        SetCurrentAction(RF_ITEMCOMPLETE);
                    }
                    else
                    {
                        // The confirm-empty prompt appears only for non-serial issues when the
                        // option and count permission are on and the bin's quantity is now zero.
                        // Otherwise the order is: user-defined fields, a new certification date,
                        // then completion.
                        if (fConfirmEmpty && Perm.fCount
                            && bGlobalSettingsOptionsVerifyZeroCount
                            && string.IsNullOrEmpty(Hot.SerialId)
                            && IssueCribBinNowEmpty(Hot.CribBin))
                        {
                            SetCurrentAction(RF_ISSUECONFIRMEMPTY);
                        }
                        else
                        {
                            if (fInitUDF)
                            {
                                NotUserDefined();
                                SetCurrentAction(RF_USERNEXT);
                            }
                            else
                            {
                                if (GeneralGetNewCertDate(Hot.SerialId, Hot.SerialStatus, true))
                                {
                                    SetCurrentAction(RF_ISSUENEWCERTDATE);
                                }
                                else
                                {
                                    SetCurrentAction(RF_ITEMCOMPLETE);
                                }
                            }
                        }
                    }

                }
                // Issued bins are collected for labels only when labels are requested.
                if (TransOK && nIssueEmLabels > 0)
                {
                    if (fUsePreLoadedIssueManager)
                    {
                        MyIssueBins.Add(TheGrandIssueManager.SingleBin);
                    }
                    else
                    {
                        MyIssueBins.Add(TheIssueManager.SingleBin);
                    }
                }
            }
        }

        /// <summary>
        /// The order of checks decides which prompt the user sees first, and the first failure ends
        /// the pass. Reservations skip every check. Each prompt that can be accepted sets a Hot
        /// "...OK" flag, so calling this again moves on to the next check. The stop-issue,
        /// overdue-deny and fractional-package checks have no such flag here.
        /// </summary>
        private void PreIssueTests()
        {
            if (fReserve)
            {
                IssueItNow();
                return;
            }
            // The overdue result is read up front: 1 gives a warning that can be accepted, 2
            // denies the issue, and any other value passes.
            int i = IssueEmployeeOverdue(Hot.EmployeeID);
            // For item type 4 with a serial, an assembly status of transfers pending or
            // verification required blocks the issue unless IssueAssemblyIncompleteOK is set.
            if (!Hot.IssueAssemblyIncompleteOK && !string.IsNullOrEmpty(Hot.SerialId) && Hot.ItemType == 4 )
            {
                if (   Hot.SerialAssemblyStatus.Equals(ASS_STATUS_TRANSFERSPENDING, StringComparison.OrdinalIgnoreCase)
                    || Hot.SerialAssemblyStatus.Equals(ASS_STATUS_VERIFICATIONREQUIRED, StringComparison.OrdinalIgnoreCase))
                {
                    SetCurrentAction(RF_ISSUEKITSHORT);
                    return;
                }
            }
            if (Hot.CribBinStopIssue)
            {
                 SetCurrentAction(RF_ISSUESTOP);
            }
            else
            {
                if (i == 1 && !Hot.IssueOverdueOK)
                {
                    SetCurrentAction(RF_ISSUEODUEITEMWARN);
                }
                else
                {
                    if (i == 2)
                    {
                        SetCurrentAction(RF_ISSUEODUEITEMDENY);
                    }
                    else
                    {
                        // Once the limit override is accepted (IssueOverLimitsOK > 0), the check
                        // is skipped, and IssueItNow attaches the override.
                        if (Hot.IssueOverLimitsOK <= 0 && IssuedBeyondLimits())
                        {
                            SetCurrentAction(RF_ISSUELIMITOVERRIDE);
                        }
                        else
                        {
                            if (!Hot.IssueDupeOK && IssuedDuplicately())
                            {
                                SetCurrentAction(RF_ISSUEDUPE);
                            }
                            else
                            {

                                if (!Hot.IssueRecentOK && IssuedRecently(Hot.ItemID))
                                {
                                    SetCurrentAction(RF_ISSUERECENT);
                                }
                                else
                                {
                                    if (IssueDroidFractionalPackage())
                                        {
                                        SetCurrentAction(RF_ISSUEDROIDFRACTION);
                                        }
                                    else
                                    {
                                    if (!Hot.IssueOverrideCheckoutTimeLimitOK && IssueMightOverrideCheckoutTimeLimit())
                                        {
                                        SetCurrentAction(RF_ISSUETIMEOVERRIDE);
                                        }
                                    else
                                    {

                                        // Reservation shortage is checked only for issues that are
                                        // not drawn against a reservation.
                                        if (Hot.IssueReservationNo == 0 && !Hot.IssueWithReservationsOK && IssueReservationsPending(Hot.CribBin, Hot.ItemQuantity))
                                        {
                                            SetCurrentAction(RF_ISSUEWITHRESERVATIONS);
                                        }
                                        else
                                        {
                                            // Checklist steps are checked last, so they are only
                                            // shown for an issue that has passed every other
                                            // check.
                                            if (CheckListPendingEx(Hot.ItemID, 0))
                                            {
                                                SetCurrentAction(RF_ISSUECHECKLIST);
                                            }
                                            else
                                            {
                                                // Every check passed, so the issue is carried out.
                                                IssueItNow();
                                            }
                                        }

                                    }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
