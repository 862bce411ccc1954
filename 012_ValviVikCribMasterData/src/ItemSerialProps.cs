using System;
using Csla;
using ValviVik.CribMaster.Data.Util;
using Csla.Validation;
using Csla.Core;

namespace ValviVik.CribMaster.Data
{
    public partial class ItemSerial : PersistBase<ItemSerial>
        , ISupportCustomFields
        , ISerialized
        , IStatusDate
        , ICribContext
        , IPrimaryDescription
        , ValviVik.CribMaster.Data.Util.IActiveRecord
        , ValviVik.CribMaster.Data.Util.ILinkToAsset
        , ValviVik.CribMaster.Data.Util.IAcceptRfidAssignment
        , Csla.WORMapper.Validation.ICheckDeleteConstraint
        , ValviVik.CribMaster.Data.Util.ILinkedFiles
        , Csla.WORMapper.ISimpleTransaction
        , Csla.Core.ITrackStatus
        , Wilson.ORMapper.IObjectHelper
        , IComparable<ItemSerial>
	{
        public enum ReturnOptions
        {
            /// <summary>
            /// Default must stay 0, because GetHomeCribReturnOption treats 0 and null as "defer to
            /// the next level".
            /// </summary>
            Default					= 0, // must be 0
            HomeCribOnly			= 1, // do not move
            TransferToHomeCrib		= 2, // move to home crib bin if stock
            ReassignHomeCrib		= 3, // move to currently assigned bin and modify home crib
            // the return policies the handheld server tells apart
            None,
            OnlytoHome,
            TransferHome,
            Reassign,
            TransferIfNeeded,
            AssignIfNeeded,
            ReturnToHouse,
            ReturnToCrib,
            ReturnToCribAndReassign,
            SerializedReturns,
            SerializedReturnsAndAssigns,
            SerializedAssigns,
            SerializedNoReturns,
            SerializedReturnToSpecificCribArea,
            SerializedReturnToAllProtected,
            QtyToStockProject,
            QtyToStockDecrementAccountableQtyEx,
        }

        public enum AssemblyStatuses : byte
        {
            /// <summary>
            /// Completed is 0, the same value IsAssemblyStatus uses for a null AssemblyStatus.
            /// </summary>
            Completed		= 0, // does not indicate the assembly went through completion process.  Just means it is not currently in transfer pending status
            TransferPending	= 1, // indicates the assembly went through completion process an involved a manual transfer
            VerifyRequired	= 2, // indicates the assembly was completed with verify during completion process
        };

        // These constants are used to more clearly identify intent in comparisons against 
        // the AssemblyStatus property, which is of type 'byte'
        public const AssemblyStatuses ASSEMBLY_STATUS_COMPLETED		= AssemblyStatuses.Completed;
        public const AssemblyStatuses ASSEMBLY_STATUS_TRFR_PENDING	= AssemblyStatuses.TransferPending;
        public const AssemblyStatuses ASSEMBLY_STATUS_VERIFY_REQUIRED = AssemblyStatuses.VerifyRequired;
	}
}
