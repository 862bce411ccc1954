using System;
using System.Linq;
using System.Threading.Tasks;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// Mutable session state shared across the handheld's task screens. Fields are public and
    /// unguarded, so any screen can read or overwrite what another left behind; a scenario should
    /// reset the fields it relies on before use.
    /// </summary>
    public class HotStruct
    {
        // Reservation Stuff
        public int ReservationNo;
        public int IssueReservationNo;
        public int IssueReservationDetailNo;
        public int IssueReservationStatus;
        public string IssueReservationStatusDesc;

        //  Issue Struct Stuff
        public char SuccessNoise;
        public string DeviceID;
        public bool CancelMasterCrib;
        public string MasterArea;

        // RFID
        public string CheckoutCribArea;     // set from UserContext.Area
        /// <summary>
        /// Starts at zero for each new instance; nothing in this class resets it afterwards, so
        /// code that reuses the instance must clear it itself.
        /// </summary>
        public int CheckoutMatchingRecords = 0;

        // CountStruct
        public System.DateTime TheDateTime;
        public string IssueErrorText;
        public string strTheDateTime;

        public string LoginID;
        public string LoginName;
        public string LoginHistory;
        public string LoginPassword;
        public bool LoginPasswordExpired;

        public bool LoginSupplier;

        /// <summary>
        /// The per-user arrays below all hold six slots and are read by the same index, so a slot
        /// number must stay below six and the arrays must keep the same length.
        /// </summary>
        public bool[] TakeEmptyUserID = new bool[6];
        public string[] UserID = new string[6];
        public string[] UserName = new string[6];
        public bool[] UserExcludeUnrestricted = new bool[6];

        public string TentativeEmployeeID;
        public bool EmployeeIDScanned;
        public string EmployeeID;
        public string LastEmployeeID;
        public int EmployeeFOD;
        public int LastEmployeeFOD;
        public string EmployeeName;
        public string EmployeeAccessCode;

        /// <summary>
        /// Not stored here: reading or writing this goes straight to ContextHelper.CurrentCrib, so
        /// a change is seen by everything else that reads the current crib, not just this instance.
        /// </summary>
        public int MasterCrib 
        {
            get { return ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib; }
            set { ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = value; }
        }


        public int CurrentUserTable;
        public string CribBin;
        public int BinQty;
        public string CribBinPrefix;
        public int CribBinCountType;
        public bool CribBinStopIssue;
        public int CribBinSpaceID;
        public int CribBinSpaceFree;
        public int CribBinStorageSpace;
        public int CribBinStorageSpaceDestination;
        public bool fCribBinNewlyCreated;       // May need to be part of Transfer or transaction
        public bool fCribBinToBeAssigned;

        public string WrongArea;
        /// <summary>
        /// These three flags are marked deprecated; IssueOverLimitsOK takes over the quantity-limit
        /// override as an int, so new checks should read that field.
        /// </summary>
        public bool IssueDupeOK;                // *** Deprecated
        public bool IssueRecentOK;              // *** Deprecated
        public bool IssueOverdueOK;             // *** Deprecated
        public int IssueOverLimitsOK;           // * Replacement for quantity limits OK checkboxes
        public string IssueOverrideLimitsEmployee;
        public bool IssueOverrideCheckoutTimeLimitOK;
        public bool IssueWithReservationsOK;
        public bool IssueAssemblyIncompleteOK;

        //  Calibrate Stuff
        public int IssueCheckoutTimeLimit;
        public int IssueAllowOvrTimeLimit;
        public string CalibrateCribBin;
        public string CalibrateSerialId;
        public string CalibrateSerialCertDate;

        //  Item Stuff
        public int CheckoutFOD;
        public int ItemFOD;
        public string ItemID;
        public string ItemName;
        public string ItemClass;    // for issue kit scenario
        public string AltUDFDescription;
        public string Description2;

        public bool HasTransfers;               // Might be obselete, but don't trust
        public bool CountAdjustUsage;
        public int ItemOnOrder;
        public int ItemQuantity;
        public int ItemDefaultQuantity;
        public int ItemWaterMarkQuantity;
        public int ItemOrderPoint;
        public int ItemFillToMax;
        public int ItemDupeQuantity;
        public bool ItemTrackUsage;
        public bool ItemTrackLot;
        public int ItemType;
        public bool Serialized;  // item level
        public int SerialStatus; // item level
        public int CalibrateSerialStatus;
        public int SerialUsage;
        public int CheckoutReturnToCalibration;
        public string SerialStatusText;
        public string SerialCheckOutEmployee;
        public string SerialCheckOutEmployeeName;
        public string SerialAssignedCribBin;

        public string SerialAssemblyStatus;

        //  Receive Stuff
        public string[] ReIssueUserID = new string[6];
        public string VendorPONumber;
        public int PONumber;
        public int PODetailID;
        public string VendorID;
        public string UPC;
        public string ConfirmNumber;
        public string ASN;
        public int ASNDetailCount;
        public int POType;
        public bool MarkReceiveComplete;
        public bool CountToleranceOK;
        public int CountToleranceQuantity;
        public bool ReceiveToleranceOK;
        public int ReceiveQuantityDifference;
        public int ReceiveQuantityPercentDifference;
        public int ReceiveOriginalQuantity;
        public bool ReceiveRequiresInspection;
        public string ReceiveOriginalCribBin;
        public int ReceiveOriginalCrib;

        public bool CountSerialIDSkipped;
        public string SerialIDSkippedMessage;

        // RFIDTAG STRUCT STUFF
        public string RFIDTag;
        public string RFIDDisplayTagValue;
        public bool RFIDTaggingCribBin;
        public int RFIDTagsAssigned;
        public int RFIDTagsReassigned;
        public int RFIDTagsFailed;


        // RFIDCOUNT STRUCT STUFF
        public int RFIDCountCrib;
        public int RFIDCountSessionNo;
        /// <summary>
        /// By the existing note, 1 means one more keypad scan is needed and 2 or more means further
        /// scans follow that.
        /// </summary>
        public int RFIDVagueItems;      // Used to say how many more keypad scans needed (would be 1) or more after that (2+)

        public int RFIDTagCount;        // Answered
        public DateTime RFIDScheduledTime;  // In case we want to offer to start later
        /// <summary>
        /// Per the existing note, counts tags found during an RFID count that go with the FOD value
        /// when no other tags apply.
        /// </summary>
        public int RFIDFODTags;         // In case there are no tags at all, and yet tags were found and should go with FOD

        // Kit Move Struct Stuff
        public string KitMoveItemID;
        public string KitMoveItemName;
        public string KitMoveCribBin;
        public string KitMoveSerialID;
        public string KitMoveParentID;
        public string KitMoveSerialCertDate;
        public int KitMoveRequestedQuantity;
        public int KitMovePendingTransfersIn;
        public int KitMovePendingTransfersOut;
        public int KitMovePendingTransfersCount;
        public int KitMoveOfferTransfer;
        public int KitMoveCribBinQuantity;
        public int KitMoveItemType;
        public bool KitMoveTrackLot;
        public int KitMoveSerialStatus;

        // Issue/ScrapReturn Kits
        public int IssueBatchID;
        public int ReturnBatchID;
        public string KitScrappedID;

        // Add/Remove Kits
        public int KitAddOrRemove;

        // KitRebuild
        public int KitRebuildTransferType;
        public string ReIssueEmployeeID;
        public string ReIssueEmployeeName;
        public string ReIssueCribBin;
        public string ReIssueItemID;

        public string SerialId;
        public string SerialCertDate;
        public string SerialHomeArea;
        public bool SerialIssueIfNearCalibration;
        public int SerialHomeCrib;
        public int SerialHardHomeCrib;
        /// <summary>
        /// Holds the serial's chosen return option; the three flags below record the operator's
        /// answers to the transfer and assign prompts offered on return.
        /// </summary>
        public ItemSerial.ReturnOptions SerialReturnOption;
        public bool SerialReturnAndTransferOK;
        public bool SerialReturnAndAssignOK;
        public bool SerialReturnAndAssignNoThanks;

        public string AltSerialId;

        public string LotNumber;
        /// <summary>
        /// Expiry is kept as separate day, month and year ints rather than a DateTime, so each part
        /// must be checked before a date is built; a zero or out-of-range part makes the DateTime
        /// constructor throw.
        /// </summary>
        public int LotExpireDay;
        public int LotExpireMonth;
        public int LotExpireYear;
        public bool PORequiresLotNumber;
        public int LotNumberAuto;


        public bool TakeEmptySerialId;

        public string RetAltDestinationCribBin;

        public string GetKit;

        public string TransReasonCode;
        public string TransReasonCodeDesc;
        public string StatusChangeReasonCode;

        public string  CalGeneralNotes;
        /// <summary>
        /// Next calibration date is split the same way as lot expiry; validate all three parts
        /// together before combining them.
        /// </summary>
        public int NextCalibrationMonth;
        public int NextCalibrationDay;
        public int NextCalibrationYear;
        public string CalByWho;
        public int CalibrationReferenceID;
        public string CalibrationSetPoint;
        public string SerialNumber;
        /// <summary>
        /// CalMin and CalMax bound the accepted measurement; CalMeasure is the reading taken for
        /// that range.
        /// </summary>
        public decimal CalMin;
        public decimal CalMax;
        public decimal CalMeasure;
        public int CalGaugeMeasureID;
        public int CalStatus;

        public string TransferStorageCribBin;

        /// <summary>
        /// Tracks which step of a relocation scenario comes next, so it must be reset when a
        /// relocation starts or a new one will pick up mid-way.
        /// </summary>
        public int RelocateQuickCounter;  // a counter which tracks relocation scenarios to know what to do next
        public string RelocateDestinationCribBin;
        public int RelocateDestinationCrib;
        public bool RelocateMarkSourceFull;
        public int RelocateNewSourceSpace;

        public int TransferID;
        public string strTransferID;
        public int GroupTransferStatusInit;
         
        public int GroupTransferID;
        public int GroupTransferIDPotential;
        /// <summary>
        /// Id in the transfer master table, kept apart from TransferID; the two must not be
        /// swapped.
        /// </summary>
        public int SiteTransferID;      // New ID of Transfer Master table
        public int SiteGroupTransferID;
        public int LastTransferIDProcessedInGroup;

        public int TransferType;
        public string TransferItemNumber;
        public string TransferCribBinTo;
        public string TransferCribBinToCandidate;
        public string TransferCribBinFrom;
        public int TransferCurrentCrib;
        public int TransferCribTo;
        public int TransferCribBinToTargets;
        public string TransferItemName;
        public int TransferQuantity;
        public bool TransferOverrideQuantity;       // In Transfer but specific validation might be hot
        public int TransferCribBinFromQuantity;
        public int TransferStatus;
        public bool TransferSerialized;
        public int TransferRequiresLotNumber;
        public int TransferPODetailID;
        public bool TransferPONotReceived;
        public string TransferError;

        public int AdjustSign;
 


        public bool CheckoutReturnNotUsable;

        public int CheckListSequence;
        public string CheckListInstruction;
        public bool CheckListScanRequired;
        public string CheckListID;
        public bool CheckListBadScan;

        public bool fTracking;
        public int TransferDetails;
        public string ErrorMessage;

        public bool Expendable;

        public int CMAXDone;

        public string LinkID;               // Id of the asset that user scanned in the Work Order Assignment View
        public int LinkType;                // Whether the User assigned a Work Order to an Item, Tool, or Asset

        public string WONo;                 // LaborID / WorkOrderNo
        public string WOID;                 // TaskNo
        public string WOEmployee;
        public string WOEmployeeName;
        public string WOEmployeeCraft;
        public string WOPreferredCraft;
        public int TaskNo;                 // TaskNo
        public bool WOTaskComplete;
        public int WOTaskNo;           // Development aid
        public int WOLaborNo;          // Development aid
        public bool WOLaborGeneral;    // Development aid
        /// <summary>
        /// Decides whether the flow goes to assignment or to labour tracking, so it must be set
        /// before that branch is taken.
        /// </summary>
        public bool WOLaborExists;     // Determines whether to redirect to Assignment or Labor tracking
        public string WOTaskID;             // Task Assignment
        public string WOTaskDescription;    // TaskID
        public string WOStatus;
        public string WOAssigned;
        public string WOLocationCurrent;
        public string WOLocationNew;
        public string WOLocationDescCurrent;
        public string WOLocationDescNew;
        public bool WOLogLabor;
        /// <summary>
        /// Labour time is split into hours and minutes; minutes are expected to stay below 60 so
        /// the total is not counted twice.
        /// </summary>
        public int WOLaborHours;
        public int WOLaborMinutes;
        public int WOAssetNo;              // ID of the Asset the User scanned  
        public string WOAssetID;            // TagNumber of the Asset the User scanned     
        public string WOAssetDescription;   // Description of the Asset the User scanned 
        public string WOAssetLocation;      // Location of the asset the user scanned

        // InspectUDF - start
        public UserTableInfo.context UserContext;
        // these variable's fields are used in at least two places per app 
        // 0a. set in iReceive.StartScenario and in method Mobiles_DB_ItemSerialLookupOrCheckForNewOrCranky
        public ValviVik.CribMaster.Data.PODETAIL pInspectPODetail;   // static/persistence pvt var
        // 0b. set in iReceive.FinishScenario in both sub hotspots
        public bool InspectCustomFieldsAreProcessed;     // redundant - for readability
        public string InspectColumnLabel;
        public string InspectColumnName;
        public string InspectJoinedTable;
        public string InspectDataSrcTable;
        public string InspectDataSrcField;
        public string InspectCustomValue;
        public string InspectNewValue;
        // 1. set in iReceive.StartScenario, other two in iMasterCrib.Mobiles_MC_ValidatedScenarios
        public int InspectPIDForCustomFields;
        // 2. fake-static, set in method Mobiles_DB_ItemSerialLookupOrCheckForNewOrCranky
        public int InspectReturnPONumber;
        // InspectUDF - end

        // ForceOrder       
        public bool ForceOrderAltPrimary;
        public int ForceOrderQuantity;
       
        // KitBuilding
        public ValviVik.CribMaster.BOL.Managers.KitManager.KitBOM KM;
        public ValviVik.CribMaster.BOL.Managers.KitManager.KitBOM KMX;
    }                                                
}
