/*
 * Holds the table of allowed purchase-order status changes, where each change carries flags and an
 * optional access right. POStatusTrans lists changes between different statuses, all with an empty
 * access string; NullPOStatusTrans lists same-status entries, each with an access string.
 * GetStatusTransition searches only POStatusTrans and returns the entry for a status pair only
 * when that entry carries every requested flag. HasAccess checks an entry's access string for a
 * crib through the security manager, and IsFlagSet tests a single entry's flags.
 */
using System;

namespace ValviVik.CribMaster.Data.Util
{
    public class POStatusTransition
    {
        /// <summary>
        /// Each from/to pair occurs once here, and a pair that is not listed, such as Partial to
        /// Approved, makes GetStatusTransition return null. Because every Access is empty,
        /// HasAccess on these entries returns true without consulting the security manager.
        /// </summary>
        public static readonly POStatusTransition[] POStatusTrans = 
        {
            new POStatusTransition(POStatuses.Ordered, POStatuses.Closed, POStatusTransitionFlags.RECALC_OPEN, string.Empty),
            new POStatusTransition(POStatuses.Ordered, POStatuses.Partial, POStatusTransitionFlags.RECEIPTS_PARTIAL, string.Empty),
            new POStatusTransition(POStatuses.Ordered, POStatuses.Approved, POStatusTransitionFlags.RECEIPTS_NONE, string.Empty),
            new POStatusTransition(POStatuses.Closed, POStatuses.Partial, POStatusTransitionFlags.RECEIPTS_PARTIAL | POStatusTransitionFlags.RECALC_OPEN, string.Empty),
            new POStatusTransition(POStatuses.Closed, POStatuses.Ordered, POStatusTransitionFlags.RECEIPTS_NONE | POStatusTransitionFlags.RECALC_OPEN | POStatusTransitionFlags.CHECKAPPROVALLIMIT, string.Empty),
            new POStatusTransition(POStatuses.Closed, POStatuses.Requested, POStatusTransitionFlags.RECEIPTS_NONE, string.Empty),
            new POStatusTransition(POStatuses.Closed, POStatuses.Approved, POStatusTransitionFlags.RECEIPTS_NONE | POStatusTransitionFlags.RECALC_OPEN | POStatusTransitionFlags.CHECKAPPROVALLIMIT, string.Empty),
            new POStatusTransition(POStatuses.Closed, POStatuses.Quote, POStatusTransitionFlags.RECEIPTS_NONE, string.Empty),
            new POStatusTransition(POStatuses.Partial, POStatuses.Closed, POStatusTransitionFlags.RECALC_OPEN, string.Empty),
            new POStatusTransition(POStatuses.Partial, POStatuses.Ordered, POStatusTransitionFlags.RECEIPTS_NONE, string.Empty),
            new POStatusTransition(POStatuses.Requested, POStatuses.Approved, POStatusTransitionFlags.RECALC_OPEN | POStatusTransitionFlags.CHECKAPPROVALLIMIT, string.Empty),
            new POStatusTransition(POStatuses.Requested, POStatuses.Quote, POStatusTransitionFlags.NONE, string.Empty),
            new POStatusTransition(POStatuses.Requested, POStatuses.Rejected, POStatusTransitionFlags.NONE, string.Empty),
            new POStatusTransition(POStatuses.Quote, POStatuses.Closed, POStatusTransitionFlags.NONE, string.Empty),
            new POStatusTransition(POStatuses.Quote, POStatuses.Approved, POStatusTransitionFlags.RECALC_OPEN | POStatusTransitionFlags.CHECKAPPROVALLIMIT, string.Empty),
            new POStatusTransition(POStatuses.Quote, POStatuses.Rejected, POStatusTransitionFlags.NONE, string.Empty),
            new POStatusTransition(POStatuses.Quote, POStatuses.Requested, POStatusTransitionFlags.NONE, string.Empty),
            new POStatusTransition(POStatuses.Approved, POStatuses.Ordered, POStatusTransitionFlags.RECALC_OPEN, string.Empty),
            new POStatusTransition(POStatuses.Approved, POStatuses.Requested, POStatusTransitionFlags.RECALC_OPEN, string.Empty),
            new POStatusTransition(POStatuses.Approved, POStatuses.Rejected, POStatusTransitionFlags.RECALC_OPEN, string.Empty),
            new POStatusTransition(POStatuses.Approved, POStatuses.Quote, POStatusTransitionFlags.RECALC_OPEN, string.Empty),
            new POStatusTransition(POStatuses.Rejected, POStatuses.Approved, POStatusTransitionFlags.RECALC_OPEN | POStatusTransitionFlags.CHECKAPPROVALLIMIT, string.Empty),
            new POStatusTransition(POStatuses.Rejected, POStatuses.Closed, POStatusTransitionFlags.NONE, string.Empty),
            new POStatusTransition(POStatuses.Error, POStatuses.Approved, POStatusTransitionFlags.RECEIPTS_NONE | POStatusTransitionFlags.RECALC_OPEN | POStatusTransitionFlags.CHECKAPPROVALLIMIT, string.Empty),
            new POStatusTransition(POStatuses.Error, POStatuses.Closed, POStatusTransitionFlags.RECALC_OPEN, string.Empty),
        };

        /// <summary>
        /// One entry with the same from and to status for each of the eight statuses used above,
        /// each tied to an access right. GetStatusTransition never looks in this array, so these
        /// entries are reached only by code that reads it directly.
        /// </summary>
        public static readonly POStatusTransition[] NullPOStatusTrans =
        {
            new POStatusTransition(POStatuses.Ordered, POStatuses.Ordered, POStatusTransitionFlags.CHECKAPPROVALLIMIT, "Purchasing:Edit Purchase Orders"),
            new POStatusTransition(POStatuses.Closed, POStatuses.Closed, POStatusTransitionFlags.NONE, "Purchasing:Edit Purchase Orders"),
            new POStatusTransition(POStatuses.Partial, POStatuses.Partial, POStatusTransitionFlags.CHECKAPPROVALLIMIT, "Purchasing:Edit Purchase Orders"),
            new POStatusTransition(POStatuses.Requested, POStatuses.Requested, POStatusTransitionFlags.NONE, "Purchasing:Approve Purchase Orders"),
            new POStatusTransition(POStatuses.Quote, POStatuses.Quote, POStatusTransitionFlags.NONE, "Purchasing:Approve Purchase Orders"),
            new POStatusTransition(POStatuses.Approved, POStatuses.Approved, POStatusTransitionFlags.CHECKAPPROVALLIMIT, "Purchasing:Approve Purchase Orders"),
            new POStatusTransition(POStatuses.Rejected, POStatuses.Rejected, POStatusTransitionFlags.NONE, "Purchasing:Approve Purchase Orders"),
            new POStatusTransition(POStatuses.Error, POStatuses.Error, POStatusTransitionFlags.NONE, "Purchasing:Edit Purchase Orders"),
        };

		/// <summary>
		/// Properties have private setters, so an entry cannot change after construction.
		/// </summary>
		public POStatusTransition(POStatuses fromStatus, POStatuses toStatus, POStatusTransitionFlags flags, string access)
        {
            FromStatus = fromStatus;
            ToStatus = toStatus;
            Flags = flags;
            Access = access;
        }

        public POStatuses FromStatus { get; private set; }
        public POStatuses ToStatus { get; private set; }

        public POStatusTransitionFlags Flags { get; private set; }
        public string Access { get; private set; }

        /// <summary>
        /// A null or empty Access grants access outright; otherwise the current user's right to
        /// that access string is checked for the given crib.
        /// </summary>
        public bool HasAccess(int nCrib)
        {
            bool bAccess = true;
            if (!string.IsNullOrEmpty(this.Access))
            {
                bAccess = Security.SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(this.Access, nCrib);
            }
            else
                bAccess = true;

            return bAccess;
        }

        /// <summary>
        /// With a combined flag argument this returns true when any one of its bits is set, not
        /// only when all of them are.
        /// </summary>
        public bool IsFlagSet(POStatusTransitionFlags flag)
        {
            return (Flags & flag) != 0;
        }

        /// <summary>
        /// The first entry whose pair matches decides the result. Example: Closed to Ordered
        /// carries RECEIPTS_NONE, RECALC_OPEN and CHECKAPPROVALLIMIT, so asking with RECEIPTS_NONE
        /// returns that entry, while asking with RECEIPTS_PARTIAL returns null.
        /// </summary>
        public static POStatusTransition GetStatusTransition(POStatuses nFromStatus, POStatuses nToStatus, POStatusTransitionFlags nFlags)
        {
            foreach (var tran in POStatusTrans)
            {
                if (nFromStatus == tran.FromStatus && nToStatus == tran.ToStatus)
                {
                    // The requested flags must be a subset of the entry's flags; a mismatch
                    // returns null at once instead of continuing the scan.
                    if (((nFlags & tran.Flags) != nFlags))
                        return null;
                    return tran;
                }
            }
            // Reached when no entry matches the pair, which includes every same-status pair.
            return null;
        }
    }
}
