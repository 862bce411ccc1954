/*
 * Holds one reservation header with its ReservationDetail lines, its status lifecycle and approval
 * stamping, and static queries that total outstanding reserved quantity or check reserved time
 * windows for a bin or a serial ID. Property setters report changes through OnPropertyChanging and
 * OnPropertyChanged. The ReservationStatus and ReservedForEmployee setters also run hooks: the
 * status hook sets the approver and status date, and the employee hook loads the employee's name
 * and user fields. Validation rules may auto-approve new self-reservations and warn when closing
 * with unfilled lines. Saving records status history and queues bin order-need recomputes. The
 * mapper reads and writes fields through the IObjectHelper indexer, keyed by the same field-name
 * strings that the setters and IsDirtyField use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data.SqlClient;

using Wilson.ORMapper;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;

using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Validation;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Definition of business class Reservation
    /// </summary>
    [Serializable]
    [Permission(PermissionType.Read, "Transaction:Approve Reservations")]
    [Permission(PermissionType.Write, "Transaction:Approve Reservations")]
    [Permission(PermissionType.Create, "Transaction:Approve Reservations")]
    [Permission(PermissionType.Delete, "Transaction:Approve Reservations")]
    [DefaultSort("ReservationNo", DefaultSortType.Descending)]
    [System.ComponentModel.DataObject(true)]
    public class Reservation : PersistBase<Reservation>, ISupportCustomFields, IUserValuePrefix, IUserTableDataCache, IActiveRecord, IObjectHelper, IComparable<Reservation>
    {
        // ************************************
        // Reservation specific methods
        // ************************************
        #region "Reservation Specific"
        #region "Type Defs"
        private UserTableDataCache _userTableDataCache;
        #endregion

        #region "Flags"
        /// <summary>
        /// GetOpenQuantity uses these as a bit mask: bit position n selects stored order option
        /// value n. Default (bit 0) stands for 0 and also NULL, Additional for 1, Minimum for 2 and
        /// None for 3. The OrderOption property maps only single values to and from the stored
        /// byte. Min is another name for Minimum.
        /// </summary>
        [Flags]
        public enum OrderOptionFlags : byte
        {
            Default = 0x01,
            Additional = 0x02,
            Minimum = 0x04,
            None = 0x08,
            Min = Minimum,
            AddInflight = 0x10,
            AddMinimum = 0x20,
            FillWithStock = 0x40
        }

        /// <summary>
        /// Stored in the nullable ReservationType byte. IsReservationType treats a null type as 0,
        /// which is Regular.
        /// </summary>
        public enum ReservationTypes : int
        {
            Regular = 0,
            WalkIn = 1,
            System = 2,
            Broker = 3,
            Issue = 4,
            RemoteReservation = 5,
            // New values.
            CustomerReservation = 6,
        }
        #endregion

        #region "FACTORY METHODS"
        /// <summary>
        /// Sets defaults for a new reservation before the base create runs. The creator is the
        /// current user, the created and required dates are both the current time, the status is
        /// Open and the type is Regular. Status is assigned through its setter, so OnStatusChanged
        /// runs if Open differs from the field's starting value.
        /// </summary>
        protected override void DataPortal_Create()
        {
            CreatedByEmployee = EMPLOYEE.GetCurrentUserId();
            DateCreated = DateTimeHelper.CurrentTime;
            DateRequired = DateCreated;
            ReservationStatus = (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Open;
            ReservationType = (byte)ReservationTypes.Regular;
            base.DataPortal_Create();
        }
        /// <summary>
        /// Builds a new reservation from this one and its details. The copy's created date is reset
        /// to now. A required date already in the past is moved up to now: required yesterday
        /// becomes now, while required next week stays as it is. The copy is reopened, and every
        /// detail is copied with its actual quantity cleared and its status set to Open.
        /// </summary>
        public Reservation CreateLike()
        {
            Reservation aReservation = CopyForCreate();
            aReservation.DateCreated = DateTimeHelper.CurrentTime;
            if (aReservation.DateRequired < aReservation.DateCreated)
            {
                aReservation.DateRequired = aReservation.DateCreated;
            }
            aReservation.ReservationStatus = (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Open;
            // Each detail copy is added to the new reservation's list, so this reservation's own
            // details are left unchanged.
            foreach (ReservationDetail aDetail in ReservationDetailList)
            {
                ReservationDetail aNewDetail = aDetail.CopyForCreate(true);
                aNewDetail.ReservationActualQuantity = 0;
                aNewDetail.ReservationDetailStatus = (byte)ReservationDetail.Statuses.Open;
                aReservation.ReservationDetailList.Add(aNewDetail);
            }
            return aReservation;
        }
        #endregion

        /// <summary>
        /// Takes the crib, item and bin from the station and casts the crib to int for the main
        /// overload.
        /// </summary>
        public ReservationDetail AddToReservation(STATION s, int nQuantity)
        {
            return AddToReservation((int)s.Crib, s.Item, s.CribBin, nQuantity);
        }
        /// <summary>
        /// Merges by item number and crib only. If a detail already has the same item and crib, the
        /// quantity is added to it and its bin is kept, whatever bin is passed. Example: a detail
        /// for item X in crib 1 with quantity 5, then AddToReservation(1, "X", anyBin, 3), leaves
        /// that detail at 8. Otherwise a new detail is created and initialised. The detail that was
        /// touched is returned.
        /// </summary>
        public ReservationDetail AddToReservation(int nCrib, string itemNumber, string CribBin, int nQuantity)
        {
            ReservationDetail existingDetail = null;
            foreach (ReservationDetail aDetail in ReservationDetailList)
            {
                // String Equals is ordinal and case-sensitive, so item numbers that differ only in
                // case produce separate details.
                if (aDetail.ReservationItemNumber.Equals(itemNumber) && nCrib == aDetail.ReservationCrib)
                {
                    existingDetail = aDetail;
                    break;
                }
            }

            if (existingDetail == null)
            {
                //Level 1 does not have to be requested on reservations in order to be completed
                existingDetail = ReservationDetailList.AddNew();
                existingDetail.Initialize(nCrib, itemNumber, CribBin, nQuantity);
            }
            else
            {
                // Only the requested quantity grows. Status and actual quantity of the existing
                // detail are left as they are.
                existingDetail.ReservationQuantity += nQuantity;
            }

            return existingDetail;
        }

        /// <summary>
        /// Auto-approves only a new reservation that is still Open. The global option
        /// Options/AutoApproveReservations must be on (it defaults to false), and the reserved-for
        /// and created-by employees must be the same person. Then either the reserved-for employee
        /// holds the self-only approve permission or the current user holds full approve access.
        /// Setting Approved goes through the status setter, so OnStatusChanged stamps the approver
        /// and the status date.
        /// </summary>
        private void CheckAutoApproval()
        {
            if (IsNew && ReservationStatus == (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Open)
            {
                if (GlobalSettingsCache.Get<bool>("Options", "AutoApproveReservations", false) && ReservedForEmployee == CreatedByEmployee)
                {
                    if (SecurityMgrProxy.SecurityMgr.UserHasPermission(ReservedForEmployee, "Transaction:Approve Reservations (self only)") ||
                        SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Transaction:Approve Reservations"))
                        ReservationStatus = (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Approved;
                }
            }
        }

        /// <summary>
        /// Does nothing when the employee id is empty or no employee is found, so the cached name
        /// and user fields keep their earlier values in those cases. When the employee is found,
        /// its name fills ReservedForEmployeeName and its user fields are copied onto this
        /// reservation.
        /// </summary>
        private void LoadReservedEmployeeUserFields()
        {
            if (!String.IsNullOrEmpty(ReservedForEmployee))
            {
                EMPLOYEE employee = EMPLOYEE.Get(ReservedForEmployee);
                if (employee != null)
                {
                    _reservedForEmployeeName = employee.Name;

                    UserTableInfo.CopyUserFields(employee, this);
                }
            }
        }

        /// <summary>
        /// Runs from the ReservedForEmployee setter after the change notification, only when the
        /// value actually changed.
        /// </summary>
        private void OnReservedForEmployeeChanged()
        {
            LoadReservedEmployeeUserFields();
        }

        /// <summary>
        /// Runs after each real change of ReservationStatus. statusChanged comes from IsDirtyField
        /// on the status field, not from this setter call. The approver is stamped with the current
        /// user, if empty, when the status is dirty and Approved, or whenever it is Rejected. In
        /// every other case a dirty approver is put back to the old value that IsDirtyField
        /// returns. The status date follows the same pattern.
        /// </summary>
        private void OnStatusChanged()
        {
            object oldStatus;
            bool statusChanged = IsDirtyField("_reservationStatus", out oldStatus);

            // Rejected needs no dirty check here, so each status change that leaves the status
            // Rejected keeps or fills the approver.
            if ((statusChanged && ReservationStatus == (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Approved) || ReservationStatus == (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Rejected)
            {
                if (String.IsNullOrEmpty(ApprovedByEmployee))
                    ApprovedByEmployee = EMPLOYEE.GetCurrentUserId();
            }
            else
            {
                object oldEmployee;
                // Example, if IsDirtyField reports differences from the loaded value: loaded as
                // Open with no approver, then set to Approved (the approver becomes the current
                // user), then set back to Open. The approver is restored to empty.
                if (IsDirtyField("_approvedByEmployee", out oldEmployee))
                    ApprovedByEmployee = (string)oldEmployee;
            }

            // The status date is only stamped when the status differs. Otherwise a stamp from
            // earlier in the same edit is reverted to its old value.
            if (statusChanged)
                ReservationStatusDate = DateTimeHelper.Now;
            else
            {
                object oldDate;
                if (IsDirtyField("_reservationStatusDate", out oldDate))
                    ReservationStatusDate = (DateTime?)oldDate;
            }
        }

        /// <summary>
        /// Add referential integrity rules
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            // Deleting a reservation cascades to its detail and history rows. WO and TRANS rows
            // that point at it keep existing, with ReservationNo set to null.
            IMPLEMENT_RELATEDTABLEEX("ReservationDetail", "ReservationNo", IntegrityRule.CascadeDelete);
            IMPLEMENT_RELATEDTABLEEX("WO", "ReservationNo", IntegrityRule.SetNull | IntegrityRule.ForceClear);
            IMPLEMENT_RELATEDTABLEEX("TRANS", "ReservationNo", IntegrityRule.SetNull | IntegrityRule.ForceClear);
            IMPLEMENT_RELATEDTABLEEX("ReservationHistory", "ReservationNo", IntegrityRule.CascadeDelete);
        }

        /// <summary>
        /// Uses the same rule set as the static helper.
        /// </summary>
        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }

        /// <summary>
        /// Validate business rules
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Base rules are added first. AutoApproveReservation is attached to both employee
            // properties, so changing either one re-runs the auto-approval check. The
            // unfilled-items check is tied to ReservationStatus.
            base.AddBusinessRules();
            ValidationRules.AddRule<Reservation>(AutoApproveReservation, "CreatedByEmployee");
            ValidationRules.AddRule<Reservation>(AutoApproveReservation, "ReservedForEmployee");
            ValidationRules.AddRule<Reservation>(CheckUnfilledItemsOnClose, "ReservationStatus");

            // OnChildChanged raises the pseudo-property NP:ReservationDetailList when the detail
            // list changes. This dependency makes the ReservationStatus rules run again after
            // detail edits, so the unfilled warning reflects the current lines.
            ValidationRules.AddDependentProperty("NP:ReservationDetailList", "ReservationStatus");

            // Adds rules for the user-defined fields, in any context, plus their dynamic filtering
            // rules with an empty filter argument.
            UserFieldRules.AddValidationRules(this, ValidationRules, UserTableInfo.context.fAny);
            UserFieldRules.AddDynamicFilteringValidationRules(this, ValidationRules, ValviVik.CribMaster.Data.Util.UserTableInfo.context.fAny, string.Empty);
        }
        /// <summary>
        /// Always returns true, so it never breaks validation. It is used for its side effect of
        /// calling CheckAutoApproval on a new reservation once either employee id is set.
        /// </summary>
        protected static bool AutoApproveReservation(Reservation target, RuleArgs e)
        {
            bool result = true;
            if (target.IsNew)
            {
                if (!String.IsNullOrEmpty(target.ReservedForEmployee) || !String.IsNullOrEmpty(target.CreatedByEmployee))
                {
                    target.CheckAutoApproval();
                }
            }
            return result;
        }

        /// <summary>
        /// Validate that the reservation is okay to close (no unfilled items)
        /// </summary>
        protected static bool CheckUnfilledItemsOnClose(Reservation target, RuleArgs e)
        {
            // Runs only at the client logical execution location and only when the status field is
            // dirty. The result is a Warning, which in CSLA does not make the object invalid, so
            // closing or rejecting still saves.
            bool result = true;
            if (Csla.ApplicationContext.LogicalExecutionLocation == Csla.ApplicationContext.LogicalExecutionLocations.Client &&
                target.IsDirtyField("_reservationStatus"))
            {
                // Only Closed and Rejected trigger the count. Reopening or approving never
                // produces this warning.
                if (target.IsReservationStatus(ValviVik.CribMaster.Data.ReservationStatus.Statuses.Closed) ||
                    target.IsReservationStatus(ValviVik.CribMaster.Data.ReservationStatus.Statuses.Rejected))
                {
                    int nUnfilled;
                    // Outstanding quantity is summed over in-memory details that are Partial or
                    // Unfilled, each clamped at zero. Example: Partial 10 ordered and 4 issued
                    // gives 6; Unfilled 3 ordered and 5 issued gives 0; a Filled line is skipped.
                    // The total is 6.
                    nUnfilled = target.ReservationDetailList.Sum(x => (x.IsDetailStatus(ReservationDetail.Statuses.Partial) || x.IsDetailStatus(ReservationDetail.Statuses.Unfilled)) ? Math.Max(x.ReservationQuantity - x.ReservationActualQuantity, 0) : 0);
                    if (nUnfilled > 0)
                    {
                        // The message shows the unfilled total. The status description is passed
                        // as an argument too.
                        e.Description = string.Format("Reservation still has {1} unfilled items", ReservationStatusList.GetDescription(target.ReservationStatus), nUnfilled);
                        e.Severity = RuleSeverity.Warning;
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Return prefix for custom fields
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string UserValuePrefix
        {
            // Prefix for this object's custom user fields.
            get
            {
                return "Reservation";
            }
        }

        /// <summary>
        /// Translates the stored nullable byte into a single flag. Null or 0 reads as Default, 1 as
        /// Additional, 2 as Minimum, and any other value as None. The setter writes 1, 2 or 3, and
        /// stores null for Default and for any other flag or combination. It assigns the backing
        /// field directly, so no change notification is raised as it would be through
        /// ReservationOrderOption.
        /// </summary>
        public OrderOptionFlags OrderOption
        {
            get
            {
                switch (_reservationOrderOption.GetValueOrDefault())
                {
                    case 0:
                        return OrderOptionFlags.Default;
                    case 1:
                        return OrderOptionFlags.Additional;
                    case 2:
                        return OrderOptionFlags.Minimum;
                    default:
                        return OrderOptionFlags.None;
                }
            }
            set
            {
                switch (value)
                {
                    case OrderOptionFlags.Additional:
                        _reservationOrderOption = 1;
                        break;
                    case OrderOptionFlags.Minimum:
                        _reservationOrderOption = 2;
                        break;
                    case OrderOptionFlags.None:
                        _reservationOrderOption = 3;
                        break;
                    default:    //OrderOptionFlags.Default
                        _reservationOrderOption = null;
                        break;
                }
            }
        }

        #region "Static Methods"
        /// <summary>
        /// Shortcut: counts Open, Approved and Filling reservations for this bin only, with no
        /// lead-time limit and no order-option filter, because a mask of exactly Default skips that
        /// filter.
        /// </summary>
        public static int GetOpenQuantity(string CribBin)
        {
            return GetOpenQuantity(CribBin, true, false, 0, OrderOptionFlags.Default);
        }
        /// <summary>
        /// Returns the total outstanding reserved quantity for a bin, summed over detail rows where
        /// quantity exceeds actual quantity. sb collects the status and order-option conditions. fb
        /// holds the SELECT text, which ends in AND so that sb can follow it. Lead-time and
        /// exclusion conditions are then appended to fb.
        /// </summary>
        public static int GetOpenQuantity(string cribBin, bool includeOpen, bool includeSecondaryBins, int leadTimeToUse, OrderOptionFlags orderOptionMask, int excludeReservationDetailNo = 0)
        {
            SQLFilterBuilder sb = new SQLFilterBuilder();
            SQLFilterBuilder fb = new SQLFilterBuilder();

            // statuses that potentially tie up inventory
            if (includeOpen)
            {
                // With includeOpen, reservations that are only Open also tie up stock. Without it,
                // only Approved and Filling reservations count. In both cases detail rows must
                // have a null status or one below CheckedIn.
                sb.AppendFormat("RESERVATIONSTATUS IN({0},{1},{2}) AND (RESERVATIONDETAILSTATUS IS NULL OR RESERVATIONDETAILSTATUS < {3})",
                                (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Open, (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Approved, (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Filling, (byte)ReservationDetail.Statuses.CheckedIn);
            }
            else
            {
                sb.AppendFormat("RESERVATIONSTATUS IN({0},{1}) AND (RESERVATIONDETAILSTATUS IS NULL OR RESERVATIONDETAILSTATUS < {2})",
                                (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Approved, (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Filling, (byte)ReservationDetail.Statuses.CheckedIn);
            }

            // The mask is turned into an IN list by walking its bits from the lowest. Example:
            // Default|Minimum (0x05) gives "AND (OVRORDEROPTION IS NULL OR OVRORDEROPTION IN
            // (0,2))". Additional alone (0x02) gives "AND (OVRORDEROPTION IN (1))".
            if (orderOptionMask != OrderOptionFlags.Default)
            {
                sb.Append(" AND (OVRORDEROPTION ");
                if ((orderOptionMask & OrderOptionFlags.Default) == OrderOptionFlags.Default)
                {
                    sb.Append(" IS NULL OR OVRORDEROPTION IN (");
                }
                else
                    sb += " IN (";
                int nTemp = (byte)orderOptionMask;

                //Convert orderOptionMask from bits to string
                int nCounter = 0;
                while (nTemp != 0)
                {
                    if ((nTemp & 0x01) != 0)
                    {
                        // A comma is written only when higher bits remain, so the last value has
                        // none. nCounter is the bit index, and that index is the stored option
                        // value.
                        if ((nTemp >> 1) != 0) sb.AppendFormat("{0},", nCounter);
                        else sb.AppendFormat("{0}", nCounter);
                    }
                    nTemp >>= 1;
                    nCounter++;
                }

                sb.Append("))");
            }

            // The Oracle path joins with a comma and WHERE, the other providers with INNER JOIN.
            // Both apply the same conditions. includeSecondaryBins also counts bins whose station
            // lists cribBin as their PrimaryCribBin.
            if (DatabaseHelper.GetProvider(DatabaseKey).IsOracleProvider)
            {
                if (includeSecondaryBins)
                {
                    fb.AppendFormat("SELECT SUM(RESERVATIONQUANTITY - RESERVATIONACTUALQUANTITY) FROM RESERVATION, RESERVATIONDETAIL " +
                                    "WHERE RESERVATION.RESERVATIONNO =  RESERVATIONDETAIL.RESERVATIONNO AND " +
                                    "(RESERVATIONCRIBBIN = {0} OR RESERVATIONCRIBBIN IN(Select CribBin FROM Station WHERE Station.PrimaryCribBin = {1})) AND RESERVATIONQUANTITY > RESERVATIONACTUALQUANTITY AND ", cribBin, cribBin);
                }
                else
                {
                    fb.AppendFormat("SELECT SUM(RESERVATIONQUANTITY - RESERVATIONACTUALQUANTITY) FROM RESERVATION, RESERVATIONDETAIL " +
                                    "WHERE RESERVATION.RESERVATIONNO =  RESERVATIONDETAIL.RESERVATIONNO AND " +
                                    "RESERVATIONCRIBBIN = {0} AND RESERVATIONQUANTITY > RESERVATIONACTUALQUANTITY AND ", cribBin);
                }
            }
            else if (includeSecondaryBins)
            {
                fb.AppendFormat("SELECT SUM(RESERVATIONQUANTITY - RESERVATIONACTUALQUANTITY) FROM RESERVATION INNER JOIN RESERVATIONDETAIL " +
                                "ON RESERVATION.RESERVATIONNO =  RESERVATIONDETAIL.RESERVATIONNO WHERE " +
                                "(RESERVATIONCRIBBIN = {0} OR RESERVATIONCRIBBIN IN(Select CribBin FROM Station WHERE Station.PrimaryCribBin = {1})) AND RESERVATIONQUANTITY > RESERVATIONACTUALQUANTITY AND ", cribBin, cribBin);
            }
            else
            {
                fb.AppendFormat("SELECT SUM(RESERVATIONQUANTITY - RESERVATIONACTUALQUANTITY) FROM RESERVATION INNER JOIN RESERVATIONDETAIL " +
                                "ON RESERVATION.RESERVATIONNO =  RESERVATIONDETAIL.RESERVATIONNO WHERE " +
                                "RESERVATIONCRIBBIN = {0} AND RESERVATIONQUANTITY > RESERVATIONACTUALQUANTITY AND ", cribBin);
            }

            fb.Append(sb);

            // The lead time is capped at 3650 days. Reservations are counted when required on or
            // before CurrentDate plus lead time plus one day. Example: a lead time of 5 compares
            // against CurrentDate plus 6 days. Any non-zero value applies, including a negative
            // one.
            if (leadTimeToUse != 0)
            {
                DateTime leadTimeDate = DateTimeHelper.CurrentDate;
                if (leadTimeToUse > 3650) leadTimeToUse = 3650;
                leadTimeDate = leadTimeDate.AddDays(leadTimeToUse + 1);
                fb.AppendFormat(" AND RESERVATION.DATEREQUIRED <= {0}", leadTimeDate);
            }

            // Lets a caller leave one detail out of the total, such as a line it is currently
            // editing.
            if (excludeReservationDetailNo > 0)
            {
                fb.AppendFormat(" AND RESERVATIONDETAILNO <> {0}", excludeReservationDetailNo);
            }

            // SUM over no rows yields no value, which GetValueOrDefault turns into 0.
            return SQLCommandScalarParamsEx<int>.Execute(fb.GetFilterString(), fb.Parameters).GetValueOrDefault();
        }

        /// <summary>
        /// Check to see whether the specifed quantity of the specified bin can be issued 
        /// according to reservations that have specific time limits
        /// </summary>
        /// <param name="cribBin"></param>
        /// <returns></returns>
        public static bool CheckReservationTimeLimits(string cribBin, int issueQty, out string message, int excludeReservationDetailNo = 0)
        {
            // Blocks issuing from a bin while reservations are active. It finds details for the
            // bin whose reserved window contains the current time and whose status is below 3, and
            // totals their quantities against the station's bin quantity, with null read as 0.
            SQLFilterBuilder fb;
            WORMapperBusinessListBase<ReservationDetail> reservations;
            STATION s;
            int resQty;

            message = string.Empty;

            fb = new SQLFilterBuilder();

            fb.AppendFormat("ReservationCribbin={0} AND {1} BETWEEN ReservedFromDate AND ReservedToDate AND ReservationDetailStatus < {2}",
                            cribBin, DateTimeHelper.CurrentTime, 3);

            if (excludeReservationDetailNo > 0)
            {
                fb.AppendWhereSQL("AND", "ReservationDetailNo <> {0}", excludeReservationDetailNo);
            }

            reservations = ReservationDetail.GetList(fb.GetFilterString(), string.Empty, fb.Parameters);
            resQty = reservations.Sum(x => x.ReservationQuantity);

            s = STATION.Get(cribBin);
            // Blocks if any reservation matches and either the issue exceeds |reserved - on hand|
            // or reserved is at least on hand. Example: 10 on hand and 4 reserved gives a limit of
            // 6, so issuing 7 is refused and 6 is allowed. With 3 on hand and 4 reserved, every
            // issue is refused.
            if (reservations.Count > 0 &&
                (issueQty > Math.Abs(resQty - s.BinQuantity.GetValueOrDefault(0)) ||
                resQty >= s.BinQuantity.GetValueOrDefault(0)))
            {
                // SQL BETWEEN is never true against a null date, so matched rows carry both dates.
                // The message spans the earliest from-date to the latest to-date.
                var resList = reservations.ToList();
                var firstdate = resList.Min(x => x.ReservedFromDate.Value);
                var lastdate = resList.Max(x => x.ReservedToDate.Value);
                message = string.Format(Properties.Resource.IDS_BIN_0_HASRESERVEDQUANTITYAQUANTITYOF_1_CANNOTBEISSUEDBETWEEN_2_AND_3,
                                cribBin, issueQty, firstdate, lastdate);
                return false;
            }

            // No active window, or enough stock beyond the reserved amount: issue allowed and the
            // message is left empty.
            return true;
        }
        /// <summary>
        /// Warns about reservations that have not started yet but whose warning period has begun.
        /// The database returns future-starting details (ReservedFromDate at or after now) with
        /// status below 3 and a positive WarnIfIssuedDays. resQty totals all of them, not only the
        /// ones in their warning period.
        /// </summary>
        public static bool CheckReservationTimeLimitWarnings(string cribBin, int issueQty, out string message, int excludeReservationDetailNo = 0)
        {
            SQLFilterBuilder fb;
            WORMapperBusinessListBase<ReservationDetail> reservations;
            STATION s;
            int resQty;

            message = string.Empty;

            fb = new SQLFilterBuilder();

            fb.AppendFormat("ReservationCribbin={0} AND {1} <= ReservedFromDate AND ReservationDetailStatus < {2} AND WARNIFISSUEDDAYS > 0",
                            cribBin, DateTimeHelper.CurrentTime, 3);

            if (excludeReservationDetailNo > 0)
            {
                fb.AppendWhereSQL("AND", "ReservationDetailNo <> {0}", excludeReservationDetailNo);
            }

            reservations = ReservationDetail.GetList(fb.GetFilterString(), string.Empty, fb.Parameters);
            resQty = reservations.Sum(x => x.ReservationQuantity);
            // A detail is in its warning period once ReservedFromDate minus WarnIfIssuedDays is at
            // or before now. Example: a start 10 days ahead with 14 warning days has been warned
            // for 4 days and matches. With 7 warning days it would not match until 3 days from
            // now.
            var query = reservations.Where(x => x.ReservedFromDate.Value.AddDays(-x.WarnIfIssuedDays.GetValueOrDefault(0)) <= DateTimeHelper.CurrentTime);

            if (query.Count() > 0)
            {
                s = STATION.Get(cribBin);

                // Uses the same quantity test as CheckReservationTimeLimits. The message gives the
                // start date of the first matching detail in list order.
                if (issueQty > Math.Abs(resQty - s.BinQuantity.GetValueOrDefault(0)) ||
                    resQty >= s.BinQuantity.GetValueOrDefault(0))
                {
                    message = string.Format(Properties.Resource.IDS_QTY_0_MUSTBERETURNEDTOBIN_1_BY_2, (object)issueQty, cribBin,
                                            (object)query.First().ReservedFromDate.Value);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check to see whether the specified serialized item can be issued
        /// according to reservations that have specific time limits
        /// </summary>
        /// <param name="serialID"></param>
        /// <returns></returns>
        public static bool CheckReservationTimeLimits(string serialID, out string message, int excludeReservationDetailNo = 0)
        {
            SQLFilterBuilder fb;
            ReservationDetail resDetail;

            message = string.Empty;

            fb = new SQLFilterBuilder();

            fb.AppendFormat("ReservationSerialID={0} AND {1} BETWEEN ReservedFromDate AND ReservedToDate AND ReservationDetailStatus < {2}",
                            serialID, DateTimeHelper.CurrentTime, 3);

            if (excludeReservationDetailNo > 0)
            {
                fb.AppendWhereSQL("AND", "ReservationDetailNo <> {0}", excludeReservationDetailNo);
            }

            resDetail = ReservationDetail.GetFirst(fb.GetFilterString(), string.Empty, fb.Parameters);
            if (resDetail != null)
            {
                message = string.Format(Properties.Resource.IDS_SERIALID_0_ISRESERVEDANDCANNOTBEISSUEDBETWEEN_1_AND_2,
                                serialID, resDetail.ReservedFromDate, resDetail.ReservedToDate);

                return false;
            }

            return true;
        }
        /// <summary>
        /// Serial-ID form of the warning check. Any detail in its warning period, counted the same
        /// way as for bins, returns false with that detail's start date, without looking at stock.
        /// </summary>
        public static bool CheckReservationTimeLimitWarnings(string serialID, out string message, int excludeReservationDetailNo = 0)
        {
            SQLFilterBuilder fb;
            WORMapperBusinessListBase<ReservationDetail> reservations;

            message = string.Empty;

            fb = new SQLFilterBuilder();

            fb.AppendFormat("ReservationSerialID={0} AND {1} <= ReservedFromDate AND ReservationDetailStatus < {2} AND WARNIFISSUEDDAYS > 0",
                            serialID, DateTimeHelper.CurrentTime, 3);

            if (excludeReservationDetailNo > 0)
            {
                fb.AppendWhereSQL("AND", "ReservationDetailNo <> {0}", excludeReservationDetailNo);
            }

            reservations = ReservationDetail.GetList(fb.GetFilterString(), string.Empty, fb.Parameters);

            var query = reservations.Where(x => x.ReservedFromDate.Value.AddDays(-x.WarnIfIssuedDays.GetValueOrDefault(0)) <= DateTimeHelper.CurrentTime);
            if (query.Count() > 0)
            {
                message = string.Format(Properties.Resource.IDS_SERIALID_0_MUSTBERETURNEDBY_1, serialID,
                                        query.First().ReservedFromDate.Value);
                
                return false;
            }

            return true;
        }


        #endregion "Static Methods"
        #region "Property Methods"
        /// <summary>
        /// Compares the enum, cast to byte, with the stored status byte.
        /// </summary>
        public bool IsReservationStatus(ReservationStatus.Statuses status)
        {
            return (byte)status == ReservationStatus;
        }
        /// <summary>
        /// A null reservation type matches only Regular, whose value is 0.
        /// </summary>
        public bool IsReservationType(ReservationTypes type)
        {
            return (byte)type == ReservationType.GetValueOrDefault(0);
        }

        /// <summary>
        /// A reservation stays active in every status except Closed and Rejected.
        /// </summary>
        bool IActiveRecord.IsActiveRecord
        {
            get
            {
                return (!IsReservationStatus(ValviVik.CribMaster.Data.ReservationStatus.Statuses.Closed) && !IsReservationStatus(ValviVik.CribMaster.Data.ReservationStatus.Statuses.Rejected));
            }
        }
        #endregion
        #endregion
        #region "Light Weight References"
        /// <summary>
        /// Creates the cache on first read. The field is assigned before LoadUserTableDataCache
        /// runs, so any read of this property during loading returns the same instance instead of
        /// starting a second load.
        /// </summary>
        ValviVik.CribMaster.Data.Util.UserTableDataCache IUserTableDataCache.UserTableDataCache
        {
            get
            {
                if (_userTableDataCache == null)
                {
                    _userTableDataCache = new ValviVik.CribMaster.Data.Util.UserTableDataCache();
                    ValviVik.CribMaster.Data.Util.UserTableInfo.LoadUserTableDataCache(this);
                }

                return _userTableDataCache;
            }
        }
        /// <summary>
        /// Becomes true only after the UserTableDataCache property has been read once.
        /// </summary>
        bool IUserTableDataCache.IsCacheLoaded
        {
            get { return (_userTableDataCache != null); }
        }
        /// <summary>
        /// Retrieve the reserved WO given our reservedWONo
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private SingleObjectCache<WO> _WO = null;
        /// <summary>
        /// Returns null when ReservationWONo is null or 0. The cache field is NonSerialized and
        /// NotUndoable, so after deserialization it is null again and gets recreated here on the
        /// next call.
        /// </summary>
        public WO GetWO()
        {
            if (ReservationWONo.GetValueOrDefault(0) == 0) return null;
            if (_WO == null) _WO = new SingleObjectCache<WO>();
            return _WO.GetObject(ReservationWONo);
        }
        /// <summary>
        /// Empty string when the reservation has no linked WO. GetWO is called twice, and both
        /// calls go through the same cache.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string WoId
        {
            get
            {
                if (GetWO() != null) return GetWO().WOID;
                else return string.Empty;
            }
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string WoDescription
        {
            get
            {
                if (GetWO() != null) return GetWO().WODescription;
                else return string.Empty;
            }
        }
        /// <summary>
        /// Retrieve the WO Schedule given our reservationWOScheduleNo
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private SingleObjectCache<WODefSchedule> _WOSchedule = null;
        /// <summary>
        /// Same pattern as GetWO, keyed by ReservationWODefScheduleNo, with null or 0 meaning no
        /// schedule.
        /// </summary>
        public WODefSchedule GetWOSchedule()
        {
            if (ReservationWODefScheduleNo.GetValueOrDefault(0) == 0) return null;
            if (_WOSchedule == null) _WOSchedule = new SingleObjectCache<WODefSchedule>();
            return _WOSchedule.GetObject(ReservationWODefScheduleNo);
        }
        /// <summary>
        /// Empty string when no schedule is linked.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string WODefScheduleID
        {
            get
            {
                if (GetWOSchedule() != null) return GetWOSchedule().WODefID;
                else return string.Empty;
            }
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string WOScheduleDescription
        {
            get
            {
                if (GetWOSchedule() != null) return GetWOSchedule().WODefDescription;
                else return string.Empty;
            }
        }
        #endregion
        #region "Computed Fields"

        /// <summary>
        /// Lazily built lookup that turns the created-by employee id into that employee's Name. It
        /// reads the backing field directly.
        /// </summary>
        private LightWeightDescription<EMPLOYEE> _createdByName;
        /// <summary>
        /// Creates display field for employee name from createdByEmployee 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string CreatedByName
        {
            get
            {
                if (_createdByName == null) _createdByName = new LightWeightDescription<EMPLOYEE>("Name");
                return _createdByName.GetDescription(_createdByEmployee);
            }
        }
        /// <summary>
        /// Same lookup as CreatedByName, keyed by the approver id.
        /// </summary>
        private LightWeightDescription<EMPLOYEE> _approvedByName;
        /// <summary>
        /// Creates display field for employee name from approvedByEmployee 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string ApprovedByName
        {
            get
            {
                if (_approvedByName == null) _approvedByName = new LightWeightDescription<EMPLOYEE>("Name");
                return _approvedByName.GetDescription(_approvedByEmployee);
            }
        }
        #endregion

        #region "Business Logic Methods"
        /// <summary>
        /// Passes this reservation as the command argument and returns the Reservation that Execute
        /// gives back. The status update then runs inside the command's transaction.
        /// </summary>
        public Reservation CheckReservationComplete()
        {
            return TransactionalCommand<Reservation.CheckReservationCompleteCommand, Reservation>.Execute(this);
        }

        /// <summary>
        /// Transactional wrapper whose Execute forwards the transaction context to the internal
        /// CheckReservationComplete on the argument reservation.
        /// </summary>
        [Serializable]
        class CheckReservationCompleteCommand : TransactionalCommand<Reservation.CheckReservationCompleteCommand, Reservation>
        {

            protected override void Execute(TransactionContext context)
            {
                _arg.CheckReservationComplete(context);
            }
        }

        /// <summary>
        /// Derives the header status from the detail totals in the database, saving only when a
        /// rule applies. With something unfilled and something filled, the status becomes Filling.
        /// With something unfilled, nothing filled and an old status of Filling, it becomes
        /// Approved. With nothing unfilled, it becomes Closed. Example: one line ordered 10 with 4
        /// issued and Partial gives unfilled 6 and filled 4, so Filling.
        /// </summary>
        internal void CheckReservationComplete(TransactionContext transaction)
        {
            int nUnfilled, nFilled;

            //Need old value to see if it actually changes
            byte nOldValue = ReservationStatus;

            nUnfilled = GetUnfilledQuantity();
            // Unfilled but nothing filled, and not previously Filling: no change is made and
            // nothing is saved.
            if (nUnfilled > 0)
            {
                nFilled = GetFilledQuantity();
                if (nFilled > 0)
                {
                    //If some are filled, need status to be partially filled
                    ReservationStatus = (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Filling;
                    Update(transaction);
                }
                else if (nFilled == 0 && nOldValue == (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Filling)
                {
                    //If none are filled, need status to be approved/open
                    ReservationStatus = (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Approved;
                    Update(transaction);
                }
            }
            else if (nUnfilled == 0)
            {
                //Update status to complete since no outstanding items
                ReservationStatus = (byte)ValviVik.CribMaster.Data.ReservationStatus.Statuses.Closed;
                Update(transaction);
            }
        }
        /// <summary>
        /// Queried from the database, so unsaved edits to the in-memory details are not counted. It
        /// sums quantity minus actual only for lines with a shortfall and a status that is null or
        /// below CheckedIn.
        /// </summary>
        public int GetUnfilledQuantity()
        {
            return WORMapperBusinessBase<ReservationDetail>.Sum<int>("RESERVATIONQUANTITY - RESERVATIONACTUALQUANTITY",
                            "RESERVATIONNO = {0} AND RESERVATIONQUANTITY > RESERVATIONACTUALQUANTITY AND (RESERVATIONDETAILSTATUS IS NULL OR RESERVATIONDETAILSTATUS < {1})", ReservationNo, (byte)ReservationDetail.Statuses.CheckedIn);
        }
        /// <summary>
        /// Sums issued quantity only for lines whose status is strictly between Open and Filled.
        /// Lines that are Open, null or already at Filled or above add nothing.
        /// </summary>
        public int GetFilledQuantity()
        {
            return WORMapperBusinessBase<ReservationDetail>.Sum<int>("RESERVATIONACTUALQUANTITY",
                            "RESERVATIONNO = {0} AND (RESERVATIONDETAILSTATUS IS NOT NULL AND RESERVATIONDETAILSTATUS > {1} AND RESERVATIONDETAILSTATUS < {2})", ReservationNo, (byte)ReservationDetail.Statuses.Open, (byte)ReservationDetail.Statuses.Filled);
        }
        /// <summary>
        /// Every bin on the reservation is queued for an order-need recompute, not only dirty
        /// details. The delete is logged with the reservation number before the base delete runs.
        /// </summary>
        public override void Delete(TransactionContext transaction)
        {
            //We update the bin quantity whenever there's an issue or return
            //out of a bin.  We do not do this when the reservation is changed to 
            //closed or another status due to numerous reason. 
            //So put the trigger back into play if the reservation is being deleted

            //Recalc all the reservation bins, not only the dirty ones
            RecomputeReservationBins(false);

            EventLog.LogAnEvent(Properties.Resource.IDS_RESERVATIONDDELETED, EventLogTypes.Deletes, Properties.Resource.IDS_DELETE, ReservationNo.ToString(), ReservationNo);

            base.Delete(transaction);
        }
        /// <summary>
        /// A history row is written when the reservation is new or its status is dirty. Bins are
        /// then queued only for details that are dirty.
        /// </summary>
        protected override void OnSelfSaved(TransactionContext transaction)
        {
            if (IsNew || IsDirtyField("_reservationStatus"))
                RecordStatusHistory(transaction);

            //Make sure all the bins containing the specified items are up to date after changes
            //are made to this reservation
            RecomputeReservationBins(true);
        }

        /// <summary>
        /// Called when one of our children has changed
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        protected override void OnChildChanged(object source, System.ComponentModel.PropertyChangedEventArgs propertyArgs, System.ComponentModel.ListChangedEventArgs listArgs)
        {
            // Raises the pseudo-property used by the dependency in AddBusinessRules, but not for
            // list Reset events. FieldExists is checked before the ReservationDetailList getter is
            // read, so the comparison only runs once the list field is registered.
            base.OnChildChanged(source, propertyArgs, listArgs);

            //Force rule to fire if ReservationDetail is modified
            if (listArgs != null && listArgs.ListChangedType != ListChangedType.Reset &&
                FieldManager.FieldExists(ReservationDetailListProperty) && source == ReservationDetailList)
            {
                PropertyHasChanged("NP:ReservationDetailList");
            }
        }

        /// <summary>
        /// Update any bins that indicate they have an order need for this bin
        /// </summary>
        private void RecomputeReservationBins(bool bDirtyOnly)
        {
            foreach (ReservationDetail aDetail in ReservationDetailList)
            {
                if (!string.IsNullOrEmpty(aDetail.ReservationCribBin))
                {
                    // Details without a bin are skipped, since there is no station to update.
                    if (!bDirtyOnly || aDetail.IsDirty)
                        STATION.DelayedUpdateBin(aDetail.ReservationCribBin, DelayedUpdateFlags.ComputeOrderNeed);
                }
                object oldValue;
                if (aDetail.IsDirty && aDetail.IsDirtyProperty("_reservationCribBin", out oldValue))
                {
                    if (oldValue != null && !string.IsNullOrEmpty((string)oldValue))
                    {
                        //We changed the bins on this reservation
                        //So one of the bins will have an excess need
                        //even if its not excess, it will be corrected when the item saves
                        STATION.DelayedUpdateBin((string)oldValue, DelayedUpdateFlags.ComputeOrderNeed);
                    }
                }
            }
        }

        /// <summary>
        /// Records the current status, the current user and the current time.
        /// </summary>
        public void RecordStatusHistory(TransactionContext transaction)
        {
            RecordStatusHistory(transaction, ReservationStatus, EMPLOYEE.GetCurrentUserId(), DateTimeHelper.CurrentTime);
        }
        /// <summary>
        /// Creates and saves the history row in the caller's transaction, then reloads the history
        /// child list so ReservationHistoryList includes the new row.
        /// </summary>
        public void RecordStatusHistory(TransactionContext transaction, byte status, string employeeId, DateTime date)
        {
            ReservationHistory rsh = ReservationHistory.Create();
            rsh.ReservationNo = ReservationNo;
            rsh.ReservationStatusNo = status;
            rsh.ReservationEmployeeId = employeeId;
            rsh.ReservationStatusDate = date;
            rsh.Update(transaction);

            ReloadChildProperty(ReservationHistoryListProperty.Name);
        }
        #endregion

        #region "Persisted Fields"

        /// <summary>
        /// Primary key, marked as key and identity for data binding. The setter is internal, so
        /// only this assembly assigns it.
        /// </summary>
        [CribMaster.Util.DisplayColumn("No.", 0)]
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        public Int32 ReservationNo
        {
            get
            {
                return _reservationNo;
            }
            // All persisted setters follow this pattern. Nothing happens when the value is
            // unchanged. Otherwise OnPropertyChanging receives the property name, the old value
            // and the backing-field name, the field is assigned, and OnPropertyChanged fires.
            internal set
            {
                if (_reservationNo != value)
                {
                    OnPropertyChanging("ReservationNo", _reservationNo, "_reservationNo");
                    _reservationNo = value;
                    OnPropertyChanged("ReservationNo");
                }
            }
        }

        /// <summary>
        /// Backing field for ExternalID. It is read-only to binding and set only inside this
        /// assembly or through the indexer.
        /// </summary>
        private String _externalID;

        [CribMaster.Util.DisplayColumn("External ID#", 21)]
        [ReadOnly(true)]
        public String ExternalID
        {
            get
            {
                return _externalID;
            }
            internal set
            {
                if (_externalID != value)
                {
                    OnPropertyChanging("ExternalID", _externalID, "_externalID");
                    _externalID = value;
                    OnPropertyChanged("ExternalID");
                }
            }
        }
        
        /// <summary>
        /// Compared with ReservedForEmployee when deciding whether to auto-approve.
        /// </summary>
        [CribMaster.Util.DisplayColumn("Created By", 8)]
        public String CreatedByEmployee
        {
            get
            {
                return _createdByEmployee;
            }
            set
            {
                if (_createdByEmployee != value)
                {
                    OnPropertyChanging("CreatedByEmployee", _createdByEmployee, "_createdByEmployee");
                    _createdByEmployee = value;
                    OnPropertyChanged("CreatedByEmployee");
                }
            }
        }
        /// <summary>
        /// Each change also reloads the employee's display name and user fields through
        /// OnReservedForEmployeeChanged.
        /// </summary>
        [CribMaster.Util.DisplayColumn("Reserved For", 3)]
        public String ReservedForEmployee
        {
            get
            {
                return _reservedForEmployee;
            }
            set
            {
                if (_reservedForEmployee != value)
                {
                    OnPropertyChanging("ReservedForEmployee", _reservedForEmployee, "_reservedForEmployee");
                    _reservedForEmployee = value;
                    OnPropertyChanged("ReservedForEmployee");
                    OnReservedForEmployeeChanged();
                }
            }
        }

        /// <summary>
        /// Not set through any public property. LoadReservedEmployeeUserFields and the
        /// IObjectHelper indexer fill it.
        /// </summary>
        private string _reservedForEmployeeName;

        [CribMaster.Util.DisplayColumn("Name", 4)]
        public string ReservedForEmployeeName
        {
            get
            {
                return _reservedForEmployeeName;
            }
        }
        /// <summary>
        /// Stamped or restored by OnStatusChanged, and can also be set directly.
        /// </summary>
        [CribMaster.Util.DisplayColumn("Approved By", 7)]
        public String ApprovedByEmployee
        {
            get
            {
                return _approvedByEmployee;
            }
            set
            {
                if (_approvedByEmployee != value)
                {
                    OnPropertyChanging("ApprovedByEmployee", _approvedByEmployee, "_approvedByEmployee");
                    _approvedByEmployee = value;
                    OnPropertyChanged("ApprovedByEmployee");
                }
            }
        }

        /// <summary>
        /// Set in DataPortal_Create and CreateLike, and read by CreateLike to keep DateRequired
        /// from falling behind it.
        /// </summary>
        DateTime _dateCreated;

        [CribMaster.Util.DisplayColumn("Created", 9)]
        [ReadOnly(true)]
        public DateTime DateCreated
        {
            get
            {
                return _dateCreated;
            }
            internal set
            {
                if (_dateCreated != value)
                {
                    OnPropertyChanging("DateCreated", _dateCreated, "_dateCreated");
                    _dateCreated = value;
                    // Milliseconds are dropped after assignment, so 10:15:30.250 is stored as
                    // 10:15:30. The inequality test above compares the unstripped value.
                    Utilities.StripMilliseconds(ref _dateCreated);
                    OnPropertyChanged("DateCreated");
                }
            }
        }
        DateTime _dateRequired;

        /// <summary>
        /// CreateLike moves this forward to the created time when it would otherwise lie before it.
        /// </summary>
        [CribMaster.Util.DisplayColumn("Required", 10)]
        public DateTime DateRequired
        {
            get
            {
                return _dateRequired;
            }
            set
            {
                if (_dateRequired != value)
                {
                    OnPropertyChanging("DateRequired", _dateRequired, "_dateRequired");
                    _dateRequired = value;
                    Utilities.StripMilliseconds(ref _dateRequired);
                    OnPropertyChanged("DateRequired");
                }
            }
        }

        /// <summary>
        /// Nullable, and stripped of milliseconds like the other dates.
        /// </summary>
        private DateTime? _expirationDate;
        [CribMaster.Util.DisplayColumn("Expiration Date", 12)]
        public DateTime? ExpirationDate
        {
            get
            {
                return _expirationDate;
            }
            set
            {
                if (_expirationDate != value)
                {
                    OnPropertyChanging("ExpirationDate", _expirationDate, "_expirationDate");
                    _expirationDate = value;
                    Utilities.StripMilliseconds(ref _expirationDate);
                    OnPropertyChanged("ExpirationDate");
                }
            }
        }

        /// <summary>
        /// Sync timestamp, settable only inside the assembly.
        /// </summary>
        private DateTime? _externalSyncDate;
        [ReadOnly(true)]
        public DateTime? ExternalSyncDate
        {
            get
            {
                return _externalSyncDate;
            }
            internal set
            {
                if (_externalSyncDate != value)
                {
                    OnPropertyChanging("ExternalSyncDate", _externalSyncDate, "_externalSyncDate");
                    _externalSyncDate = value;
                    Utilities.StripMilliseconds(ref _externalSyncDate);
                    OnPropertyChanged("ExternalSyncDate");
                }
            }
        }

        /// <summary>
        /// Holds ReservationTypes values as a byte. Null is read as Regular by IsReservationType.
        /// </summary>
        [CribMaster.Util.DisplayColumn("Type", 6)]
        public Byte? ReservationType
        {
            get
            {
                return _reservationType;
            }
            set
            {
                if (_reservationType != value)
                {
                    OnPropertyChanging("ReservationType", _reservationType, "_reservationType");
                    _reservationType = value;
                    OnPropertyChanged("ReservationType");
                }
            }
        }

        /// <summary>
        /// Holds ReservationStatus.Statuses values as a byte, and is the field the status rules and
        /// queries filter on.
        /// </summary>
        [CribMaster.Util.DisplayColumn("Status", 1)]
        public byte ReservationStatus
        {
            get
            {
                return _reservationStatus;
            }
            set
            {
                if (_reservationStatus != value)
                {
                    OnPropertyChanging("ReservationStatus", _reservationStatus, "_reservationStatus");
                    _reservationStatus = value;
                    OnPropertyChanged("ReservationStatus");
                    // Runs after the notification, so status changes from CheckAutoApproval and
                    // CheckReservationComplete get the same approver and date handling as user
                    // edits.
                    OnStatusChanged();
                }
            }
        }

        /// <summary>
        /// Maintained by OnStatusChanged, which sets it to now on a real status change and
        /// otherwise restores its old value.
        /// </summary>
        private DateTime? _reservationStatusDate;
        [ReadOnly(true)]
        public DateTime? ReservationStatusDate
        {
            get
            {
                return _reservationStatusDate;
            }
            internal set
            {
                if (_reservationStatusDate != value)
                {
                    OnPropertyChanging("ReservationStatusDate", _reservationStatusDate, "_reservationStatusDate");
                    _reservationStatusDate = value;
                    Utilities.StripMilliseconds(ref _reservationStatusDate);
                    OnPropertyChanged("ReservationStatusDate");
                }
            }
        }

        /// <summary>
        /// The six user fields are plain values. LoadReservedEmployeeUserFields may also fill them
        /// from the employee.
        /// </summary>
        [CribMaster.Util.DisplayColumn("User1", 13)]
        public String ReservationUser1
        {
            get
            {
                return _reservationUser1;
            }
            set
            {
                if (_reservationUser1 != value)
                {
                    OnPropertyChanging("ReservationUser1", _reservationUser1, "_reservationUser1");
                    _reservationUser1 = value;
                    OnPropertyChanged("ReservationUser1");
                }
            }
        }
        [CribMaster.Util.DisplayColumn("User3", 15)]
        public String ReservationUser3
        {
            get
            {
                return _reservationUser3;
            }
            set
            {
                if (_reservationUser3 != value)
                {
                    OnPropertyChanging("ReservationUser3", _reservationUser3, "_reservationUser3");
                    _reservationUser3 = value;
                    OnPropertyChanged("ReservationUser3");
                }
            }
        }
        [CribMaster.Util.DisplayColumn("User2", 14)]
        public String ReservationUser2
        {
            get
            {
                return _reservationUser2;
            }
            set
            {
                if (_reservationUser2 != value)
                {
                    OnPropertyChanging("ReservationUser2", _reservationUser2, "_reservationUser2");
                    _reservationUser2 = value;
                    OnPropertyChanged("ReservationUser2");
                }
            }
        }
        [CribMaster.Util.DisplayColumn("User4", 16)]
        public String ReservationUser4
        {
            get
            {
                return _reservationUser4;
            }
            set
            {
                if (_reservationUser4 != value)
                {
                    OnPropertyChanging("ReservationUser4", _reservationUser4, "_reservationUser4");
                    _reservationUser4 = value;
                    OnPropertyChanged("ReservationUser4");
                }
            }
        }
        [CribMaster.Util.DisplayColumn("User5", 17)]
        public String ReservationUser5
        {
            get
            {
                return _reservationUser5;
            }
            set
            {
                if (_reservationUser5 != value)
                {
                    OnPropertyChanging("ReservationUser5", _reservationUser5, "_reservationUser5");
                    _reservationUser5 = value;
                    OnPropertyChanged("ReservationUser5");
                }
            }
        }
        [CribMaster.Util.DisplayColumn("User6", 18)]
        public String ReservationUser6
        {
            get
            {
                return _reservationUser6;
            }
            set
            {
                if (_reservationUser6 != value)
                {
                    OnPropertyChanging("ReservationUser6", _reservationUser6, "_reservationUser6");
                    _reservationUser6 = value;
                    OnPropertyChanged("ReservationUser6");
                }
            }
        }
        /// <summary>
        /// Key that GetWO looks up, where null or 0 means no work order.
        /// </summary>
        [ReadOnly(true)]
        [CribMaster.Util.DisplayColumn("WO No.", 19)]
        public Int32? ReservationWONo
        {
            get
            {
                return _reservationWONo;
            }
            internal set
            {
                if (_reservationWONo != value)
                {
                    OnPropertyChanging("ReservationWONo", _reservationWONo, "_reservationWONo");
                    _reservationWONo = value;
                    OnPropertyChanged("ReservationWONo");
                }
            }
        }
        /// <summary>
        /// Nullable priority, passed through unchanged.
        /// </summary>
        [CribMaster.Util.DisplayColumn("Priority", 11)]
        public Byte? ReservationPriority
        {
            get
            {
                return _reservationPriority;
            }
            set
            {
                if (_reservationPriority != value)
                {
                    OnPropertyChanging("ReservationPriority", _reservationPriority, "_reservationPriority");
                    _reservationPriority = value;
                    OnPropertyChanged("ReservationPriority");
                }
            }
        }

        public String ReservationComments
        {
            get
            {
                return _reservationComments;
            }
            set
            {
                if (_reservationComments != value)
                {
                    OnPropertyChanging("ReservationComments", _reservationComments, "_reservationComments");
                    _reservationComments = value;
                    OnPropertyChanged("ReservationComments");
                }
            }
        }

        public String ReservationSpecialInstructions
        {
            get
            {
                return _reservationSpecialInstructions;
            }
            set
            {
                if (_reservationSpecialInstructions != value)
                {
                    OnPropertyChanging("ReservationSpecialInstructions", _reservationSpecialInstructions, "_reservationSpecialInstructions");
                    _reservationSpecialInstructions = value;
                    OnPropertyChanged("ReservationSpecialInstructions");
                }
            }
        }

        private Byte? _reservationWOCreateOption;
        /// <summary>
        /// Raw option byte with no wrapper or validation in this class.
        /// </summary>
        public Byte? ReservationWOCreateOption
        {
            get
            {
                return _reservationWOCreateOption;
            }
            set
            {
                if (_reservationWOCreateOption != value)
                {
                    OnPropertyChanging("ReservationWOCreateOption", _reservationWOCreateOption, "_reservationWOCreateOption");
                    _reservationWOCreateOption = value;
                    OnPropertyChanged("ReservationWOCreateOption");
                }
            }
        }

        private Byte? _reservationOrderOption;
        /// <summary>
        /// Raw stored order option. OrderOption presents it as a single OrderOptionFlags value,
        /// with null and 0 both meaning Default.
        /// </summary>
        public Byte? ReservationOrderOption
        {
            get
            {
                return _reservationOrderOption;
            }
            set
            {
                if (_reservationOrderOption != value)
                {
                    OnPropertyChanging("ReservationOrderOption", _reservationOrderOption, "_reservationOrderOption");
                    _reservationOrderOption = value;
                    OnPropertyChanged("ReservationOrderOption");
                }
            }
        }

        /// <summary>
        /// Key that GetWOSchedule looks up, where null or 0 means no schedule.
        /// </summary>
        [ReadOnly(true)]
        [CribMaster.Util.DisplayColumn("Schedule No.", 20)]
        public Int32? ReservationWODefScheduleNo
        {
            get
            {
                return _reservationWODefScheduleNo;
            }
            internal set
            {
                if (_reservationWODefScheduleNo != value)
                {
                    OnPropertyChanging("ReservationWODefScheduleNo", _reservationWODefScheduleNo, "_reservationWODefScheduleNo");
                    _reservationWODefScheduleNo = value;
                    OnPropertyChanged("ReservationWODefScheduleNo");
                }
            }
        }
        #endregion

        #region "Local Methods and Properties"

        #region Constructors
        /// <summary>
        /// Parameterless constructor used by the framework when materialising instances.
        /// </summary>
        protected Reservation()
        {

        }
        /// <summary>
        /// Passes startTracking through to the base.
        /// </summary>
        public Reservation(bool startTracking) : base(startTracking) { }
        #endregion

        #region "Basebusiness overrides"
        /// <summary>
        /// The key value is the reservation number.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _reservationNo;
        }
        /// <summary>
        /// Must match the "_reservationNo" key used by the IObjectHelper indexer.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_reservationNo";
        }

        /// <summary>
        /// Gives the mapper field access by name. The keys must match the strings passed to
        /// OnPropertyChanging and IsDirtyField. Unknown names go to IObjectHelperUnknownGet and
        /// IObjectHelperUnknownSet.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reservationNo":
                        return _reservationNo;
                    case "_createdByEmployee":
                        return _createdByEmployee;
                    case "_reservedForEmployee":
                        return _reservedForEmployee;
                    case "_approvedByEmployee":
                        return _approvedByEmployee;
                    case "_dateCreated":
                        return _dateCreated;
                    case "_dateRequired":
                        return _dateRequired;
                    case "_reservationType":
                        return _reservationType;
                    case "_reservationStatus":
                        return _reservationStatus;
                    case "_reservationUser1":
                        return _reservationUser1;
                    case "_reservationUser3":
                        return _reservationUser3;
                    case "_reservationUser2":
                        return _reservationUser2;
                    case "_reservationUser4":
                        return _reservationUser4;
                    case "_reservationUser5":
                        return _reservationUser5;
                    case "_reservationUser6":
                        return _reservationUser6;
                    case "_reservationWONo":
                        return _reservationWONo;
                    case "_reservationPriority":
                        return _reservationPriority;
                    case "_reservationComments":
                        return _reservationComments;
                    case "_reservationSpecialInstructions":
                        return _reservationSpecialInstructions;
                    case "_reservationWOCreateOption":
                        return _reservationWOCreateOption;
                    case "_reservationOrderOption":
                        return _reservationOrderOption;
                    case "_reservationWODefScheduleNo":
                        return _reservationWODefScheduleNo;
                    case "_expirationDate":
                        return _expirationDate;
                    case "_externalID":
                        return _externalID;
                    case "_externalSyncDate":
                        return _externalSyncDate;
                    case "_reservationStatusDate":
                        return _reservationStatusDate;
                    case "_reservedForEmployeeName":
                        return _reservedForEmployeeName;
                    default:
                        return this.IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // While loading, a null value is ignored and the field keeps its current value.
                if (value == null && IsLoading)
                {
                    //don't set the member to null, since the Get calls all the
                    //derived c-tors, and they will reset to their initial
                    //value anyway
                    return;
                }
                switch (memberName)
                {
                    case "_reservationNo":
                        // Casts here unbox the value, so value-type fields need a boxed value of
                        // exactly that type. Nullable fields such as _reservationType also accept
                        // null.
                        _reservationNo = (Int32)value;
                        break;
                    case "_createdByEmployee":
                        _createdByEmployee = (string)value;
                        break;
                    case "_reservedForEmployee":
                        _reservedForEmployee = (string)value;
                        break;
                    case "_approvedByEmployee":
                        _approvedByEmployee = (string)value;
                        break;
                    case "_dateCreated":
                        _dateCreated = (DateTime)value;
                        break;
                    case "_dateRequired":
                        _dateRequired = (DateTime)value;
                        break;
                    case "_reservationType":
                        _reservationType = (byte?)value;
                        break;
                    case "_reservationStatus":
                        _reservationStatus = (byte)value;
                        break;
                    case "_reservationUser1":
                        _reservationUser1 = (string)value;
                        break;
                    case "_reservationUser3":
                        _reservationUser3 = (string)value;
                        break;
                    case "_reservationUser2":
                        _reservationUser2 = (string)value;
                        break;
                    case "_reservationUser4":
                        _reservationUser4 = (string)value;
                        break;
                    case "_reservationUser5":
                        _reservationUser5 = (string)value;
                        break;
                    case "_reservationUser6":
                        _reservationUser6 = (string)value;
                        break;
                    case "_reservationWONo":
                        _reservationWONo = (Int32?)value;
                        break;
                    case "_reservationPriority":
                        _reservationPriority = (byte?)value;
                        break;
                    case "_reservationComments":
                        _reservationComments = (string)value;
                        break;
                    case "_reservationSpecialInstructions":
                        _reservationSpecialInstructions = (string)value;
                        break;
                    case "_reservationWOCreateOption":
                        _reservationWOCreateOption = (byte?)value;
                        break;
                    case "_reservationOrderOption":
                        _reservationOrderOption = (byte?)value;
                        break;
                    case "_reservationWODefScheduleNo":
                        _reservationWODefScheduleNo = (Int32?)value;
                        break;
                    case "_expirationDate":
                        _expirationDate = (System.DateTime?)value;
                        break;
                    case "_externalID":
                        _externalID = (string)value;
                        break;
                    case "_externalSyncDate":
                        _externalSyncDate = (System.DateTime?)value;
                        break;
                    case "_reservationStatusDate":
                        _reservationStatusDate = (System.DateTime?)value;
                        break;
                    // Lets the mapper fill the display name, which has no public setter.
                    case "_reservedForEmployeeName":
                        _reservedForEmployeeName = (string)value;
                        break;
                    default:
                        this.IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
        }
        #endregion


        /// <summary>
        /// Details come from the framework's related-child loader, registered below. Edits to this
        /// list reach OnChildChanged.
        /// </summary>
        [Browsable(false)]
        public WORMapperBusinessListBase<ReservationDetail> ReservationDetailList
        {
            get
            {
                return GetRelatedChildList<ReservationDetail>(ReservationDetailListProperty);
            }
        }
        /// <summary>
        /// Static registration that GetRelatedChildList and FieldManager.FieldExists use for the
        /// detail list.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<ReservationDetail>> ReservationDetailListProperty = RegisterProperty<WORMapperBusinessListBase<ReservationDetail>>(new PropertyInfo<WORMapperBusinessListBase<ReservationDetail>>("ReservationDetailList"));

        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<ReservationHistory> ReservationHistoryList
        {
            get
            {
                return GetRelatedChildList<ReservationHistory>(ReservationHistoryListProperty);
            }
        }
        /// <summary>
        /// Registration reused by RecordStatusHistory to reload the history list after a save.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<ReservationHistory>> ReservationHistoryListProperty = RegisterProperty<WORMapperBusinessListBase<ReservationHistory>>(new PropertyInfo<WORMapperBusinessListBase<ReservationHistory>>("ReservationHistoryList"));

        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<TRANS> TransactionList
        {
            get
            {
                return GetRelatedChildList<TRANS>(TransactionListProperty);
            }
        }
        private static PropertyInfo<WORMapperBusinessListBase<TRANS>> TransactionListProperty = RegisterProperty<WORMapperBusinessListBase<TRANS>>(new PropertyInfo<WORMapperBusinessListBase<TRANS>>("TransactionList"));

        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<WO> WoList
        {
            get
            {
                return GetRelatedChildList<WO>(WoListProperty);
            }
        }
        private static PropertyInfo<WORMapperBusinessListBase<WO>> WoListProperty = RegisterProperty<WORMapperBusinessListBase<WO>>(new PropertyInfo<WORMapperBusinessListBase<WO>>("WoList"));

        /// <summary>
        /// Backing fields for the persisted properties whose fields are not declared next to them.
        /// The indexer reads and writes these by name.
        /// </summary>
        string _createdByEmployee;
        string _reservedForEmployee; 
        string _approvedByEmployee;
        Int32 _reservationNo;
        Byte? _reservationType;
        byte _reservationStatus;
        string _reservationUser1; 
        string _reservationUser3; 
        string _reservationUser2; 
        string _reservationUser4; 
        string _reservationUser5; 
        string _reservationUser6; 
        Int32? _reservationWONo;
        Byte? _reservationPriority;
        string _reservationComments;
        string _reservationSpecialInstructions;
        Int32? _reservationWODefScheduleNo;

        #endregion

        #region IComparable<Reservation> Members

        /// <summary>
        /// Orders by reservation number ascending. A null argument throws when its field is read.
        /// The class's DefaultSort attribute sorts descending separately from this comparison.
        /// </summary>
        public int CompareTo(Reservation other)
        {
            int nResult;
            if (_reservationNo == other._reservationNo)
                nResult = 0;
            else if (_reservationNo > other._reservationNo)
                nResult = 1;
            else
                nResult = -1;

            return nResult;
        }

        #endregion
    }
}
