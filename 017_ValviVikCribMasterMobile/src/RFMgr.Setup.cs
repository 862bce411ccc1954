/*
 * Sets up a manager for one connected mobile client: the constructor binds the device, starts it
 * in the login action and idle mode, and hooks the device's closing event. Each option flag, count
 * and prompt string is read into an instance field as the instance is built, from the global
 * settings cache or the radio INI file. InitActions must run before AddAction, because AddAction
 * locks on the action list that InitActions creates. The license manager, the tag map and the
 * barcode parser are built lazily on first use; the parser is kept in a static that all instances
 * share.
 */
using System;
using System.Collections.Generic;
using ValviVik.CribMaster.Data;
using Csla;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using BarCodeMappingList = ValviVik.CribMaster.BOL.Util.BarCodeMappingList;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// this class is the core of the various RF devices as well as the RFID.
    /// It manages the actions, as well as the preferences.
    /// 
    /// </summary>
    public partial class RFMgr
    {
        /// <summary>
        /// Created on first read, so callers never get null and need no setup call; the map lives
        /// for the life of this manager.
        /// </summary>
        Dictionary<String, COpenTag> TagMapPerm
        {
            get
            {
                if (_TagMapPerm == null)
                {
                    _TagMapPerm = new Dictionary<string, COpenTag>();
                }
                return _TagMapPerm;
            }
        }

        /// <summary>
        /// Public so other code can build up grid filter clauses on this instance; it starts empty.
        /// </summary>
        public Csla.WORMapper.SQLFilterBuilder GridFilterBuilder = new Csla.WORMapper.SQLFilterBuilder();
        private string MemFileName = string.Empty;

        /// <summary>
        /// Read once from the global settings cache when the instance is built, so a setting
        /// changed later is not seen until a new manager is created; the flags below work the same
        /// way.
        /// </summary>
        private int nGlobalSettingsOptionsOverdueItems = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "OverdueItems", 0);
        bool bGlobalSettingsOptionsDuplicateCheckOut = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "DuplicateCheckOut", false);
        bool bGlobalSettingsOptionsSimiliarIssue = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "SimiliarIssue", false);
        /// <summary>
        /// Unlike its neighbours, this one defaults to true when the setting is absent.
        /// </summary>
        bool bGlobalSettingsOptionsVerifyZeroCount = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "VerifyZeroCount", true);

        public string GridTableName = string.Empty;
        public string GridColumnNames = string.Empty;
        public string ImageSpecification = string.Empty;
        /// <summary>
        /// Starts as an empty list rather than null, so it can be enumerated or appended to without
        /// a check.
        /// </summary>
        private List<IssueBin> MyIssueBins = new List<IssueBin>();


        private string CheckFilter = string.Empty;
        private string CheckSort = string.Empty;

        private SQLFilterBuilder POFilterBuilder = new SQLFilterBuilder();
        private string POSort = string.Empty;

        /// <summary>
        /// Each scroll helper is created eagerly and belongs to this manager alone, so two devices
        /// never share scroll state.
        /// </summary>
        private CheckListScroll ScrollCL = new CheckListScroll();
        private CribBinScroll Scroll = new CribBinScroll();
        private ScrollCraft ScrollEmployeeCraft = new ScrollCraft();
        private DataDictScroll DDScroll = new DataDictScroll();
        private TransfersScroll pTScroll = new TransfersScroll();
        private LinksScroll ScrollLink = new LinksScroll();
        private CheckoutNoAmbigStruct CheckoutNoAmbig = new CheckoutNoAmbigStruct();
        private ReceiveNoAmbigStruct ReceiveNoAmbig = new ReceiveNoAmbigStruct();
        /// <summary>
        /// Fixed status text held as instance fields; code that compares against a status must use
        /// the exact spelling and case shown here.
        /// </summary>
        private string ASS_STATUS_COMPLETE = "Complete";
        private string ASS_STATUS_TRANSFERSPENDING = "Transfers Pending";
        private string ASS_STATUS_VERIFICATIONREQUIRED = "Verification Needed";

        private int ASNITEMNOTEXIST = -1;
        public LeftNav MyLeftNav = new LeftNav();

        /// <summary>
        /// Codes 1 through 14 pick which ambiguity is being resolved; each value is distinct within
        /// this set.
        /// </summary>
        private int AMBIG_EMPLOYEE = 1;
        private int AMBIG_USER1 = 2;
        private int AMBIG_USER2 = 3;
        private int AMBIG_USER3 = 4;
        private int AMBIG_USER4 = 5;
        private int AMBIG_USER5 = 6;
        private int AMBIG_USER6 = 7;
        private int AMBIG_CRIBBIN = 8;
        private int AMBIG_VENDORPONUMBER = 9;
        private int AMBIG_PONUMBER = 10;
        private int AMBIG_VENDORID = 11;
        private int AMBIG_ITEMNAME = 12;
        private int AMBIG_CONFIRM = 13;
        private int AMBIG_SERIALID = 14;

        /// <summary>
        /// This set reuses the numbers 1 through 8 in a different order from the AMBIG codes (for
        /// example, crib-bin is 2 here and 8 there), so a value from one set must never be tested
        /// against the other.
        /// </summary>
        private int CHECK_REVIEW_EMPLOYEE = 1;
        private int CHECK_REVIEW_CRIBBIN = 2;
        private int CHECK_REVIEW_USER1 = 3;
        private int CHECK_REVIEW_USER2 = 4;
        private int CHECK_REVIEW_USER3 = 5;
        private int CHECK_REVIEW_USER4 = 6;
        private int CHECK_REVIEW_USER5 = 7;
        private int CHECK_REVIEW_USER6 = 8;

        private int ULONG_MAX = 99999999;
        /// <summary>
        /// The number of display lines the screen logic works with; it starts at 4 for every
        /// device.
        /// </summary>
        int MyDisplayLines = 4;
        private string RFIDLastIgnoredTag = string.Empty;
        private string ReceiveFilter = string.Empty;

        /// <summary>
        /// The crib-bin size is fetched and cast to int once per instance, during field
        /// initialization.
        /// </summary>
        private int CribBinSize = (int)BinGenerator.GetCribBinSize();
        /// <summary>
        /// In C#, field initializers run before this body, so every setting field is already loaded
        /// here; none of them can use the device, which is only stored below.
        /// </summary>
        public RFMgr(IMobileClient device)
        {
            // A new session always starts in the login action with the mode idle, whatever state
            // an earlier connection left behind.
            _currentAction = (int)RFAction.RFActionType.MODE_LOGIN;
            _currentMode = (int)RFAction.RFModeType.MODE_IDLE;
            _device = device;
            _hot = new HotStruct();
            _perm = new PermStruct();
            // The ID starts as this marker and can only be changed from this class or a derived
            // one.
            ID = "[~]";

            // The device version starts at 0 until a caller sets DeviceVersion.
            MyVersion = 0;
            // The handler stays attached for as long as the device raises events, so closing the
            // device will call back into this manager.
            device.OnClosing += new EventHandler(device_OnClosing);
            
        }
        /// <summary>
        /// Sends a closing notice to the device so the other end learns the connection is gone.
        /// </summary>
        void device_OnClosing(object sender, EventArgs e)
        {
            try
            {
                // The message is tab-separated and ends in CRLF, which matches how the device
                // reads its messages.
                _device.SendMessage("RBEBATCH\tRADIO PDT connection closed\r\n");
            }
            catch (Exception err)
            {
                // Any failure while sending is logged and swallowed, so a device that is already
                // gone cannot raise an error out of its own closing event.
                StaticLogger<Debug>.LogErrorException("Error closing", err);
            }
        }


        #region "Member Variables"
        /// <summary>
        /// Replaces any earlier action list with a new one holding only the login actions, so
        /// calling this again drops every action added since.
        /// </summary>
        public void InitActions()
        {
            _listOfActions = new List<RFAction>();
            _listOfActions.AddRange(ModeLogin);
            // Bulk ordering is on only when IssueBulk is exactly 1; a value of 0, 2 or a missing
            // setting (default 0) all leave it off.
            fBulkOrder = (GlobalSettingsCache.Get("Options", "IssueBulk", 0) == 1);
        }


        /// <summary>
        /// Comes from the global settings cache, not the INI file, and defaults to requiring the
        /// scan when the setting is absent.
        /// </summary>
        private bool fRequireFODBadgeScan = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "RequireFODBadgeScan", true);
        /// <summary>
        /// These three custom-employee values are read from the RF section of the INI file; an
        /// empty prefix and zero offset and length are the defaults.
        /// </summary>
        string CustomEmployeePrefix = GetPrivateProfileString("RF", "CustomEmployeePrefix", "");
        int CustomEmployeeOffset = GetPrivateProfileInt("RF", "CustomEmployeeOffset", 0);
        int CustomEmployeeLength = GetPrivateProfileInt("RF", "CustomEmployeeLength", 0);
        /// <summary>
        /// Holds up to 32 menu entries; an index of 32 or more throws IndexOutOfRangeException.
        /// </summary>
        String[] MenuChoice = new String[32];
        string CANNOTCREATECRIBBIN = "Can Not Create CribBin Because of Item-centric settings";
        string NOPERMISSION = "No Permission";
        /// <summary>
        /// Passing false picks the bool overload of GetPrivateProfileInt, so each f-prefixed field
        /// below gets a true or false value; the last argument is the default used when the key is
        /// missing.
        /// </summary>
        bool fEnableUPC = GetPrivateProfileInt("RF", "EnableUPC", false);

        bool fTrimTrailingSpaces = GetPrivateProfileInt("RF", "TrimTrailingSpaces", true);
        bool fAllowDataThroughKeyboardWedge = GetPrivateProfileInt("RF", "AllowDataThroughKeyboardWedge", true);
        bool fAddForwardSlash = GetPrivateProfileInt("RF", "AddForwardSlash", false);
        bool fUser1ContextSensitive = GetPrivateProfileInt("RF", "User1ContextSensitive", false);
        bool fUser2ContextSensitive = GetPrivateProfileInt("RF", "User2ContextSensitive", false);
        bool fUser3ContextSensitive = GetPrivateProfileInt("RF", "User3ContextSensitive", false);
        bool fUser4ContextSensitive = GetPrivateProfileInt("RF", "User4ContextSensitive", false);
        bool fUser5ContextSensitive = GetPrivateProfileInt("RF", "User5ContextSensitive", false);
        bool fUser6ContextSensitive = GetPrivateProfileInt("RF", "User6ContextSensitive", false);
        bool fAllowKeyingReservationNumber = GetPrivateProfileInt("RF", "AllowKeyingReservationNumber", false);
        bool fReceiveAllowPlainQuantityBarcode = GetPrivateProfileInt("RF", "ReceiveAllowPlainQuantityBarcode", false);
        bool fUseBarCodeMasks = GetPrivateProfileInt("RF", "UseBarCodeMasks", true);
        bool fAllowAltScanSerial = GetPrivateProfileInt("RF", "AllowAltScanSerial", true);
        bool fAllowNoSlashSerial = GetPrivateProfileInt("RF", "AllowNoSlashSerial", false);
        bool fAllowWO = GetPrivateProfileInt("RF", "AllowWO", true);
        bool fAllowWOAssignment = GetPrivateProfileInt("RF", "AllowWOAssignment", true);
        bool fRawBarCode = GetPrivateProfileInt("RF", "RawBarCode", false);
        bool fOptionContextPrefersSerialID = GetPrivateProfileInt("RF", "OptionContextPrefersSerialID", false);
        bool fPowerReturn = GetPrivateProfileInt("RF", "PowerReturn", false);
        /// <summary>
        /// This count comes from the global settings cache even though it sits among INI-backed
        /// flags, so it is changed in global options, not in the radio INI.
        /// </summary>
        int nIssueEmLabels = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "IssueLabels", 0);
        bool fFullASCII = GetPrivateProfileInt("RF", "FullASCII", true);
        bool fCheckCombinedBarcodes = GetPrivateProfileInt("RF", "CheckCombinedBarcodes", false);
        bool fAlwaysGetPIN = GetPrivateProfileInt("RF", "AlwaysGetPIN", false);
        bool fReportLoginHistory = GetPrivateProfileInt("RF", "ReportLoginHistory", true);
        bool fLocalPrintReceiving = GetPrivateProfileInt("RF", "LocalPrintReceiving", false);
        bool fGetMasterCrib = GetPrivateProfileInt("RF", "GetMasterCrib", false);
        bool fIssueMirror = GetPrivateProfileInt("RF", "IssueMirror", true);
        bool fWOAcceptUnassignedEmployees = GetPrivateProfileInt("RF", "WOAcceptUnassignedEmployees", false);
        bool fReceiveDirect = GetPrivateProfileInt("RF", "ReceiveDirect", true);
        bool fAllowReservations = GetPrivateProfileInt("RF", "AllowReservations", false);
        bool fAllowReturnNew = GetPrivateProfileInt("RF", "AllowReturnNew", false);
        bool fAllowInspect = GetPrivateProfileInt("RF", "AllowInspect", false);
        bool fKitBuilder = GetPrivateProfileInt("RF", "KitBuilder", false);
        bool fKitRebuilder = GetPrivateProfileInt("RF", "KitRebuilder", true);
        bool fGetKit = GetPrivateProfileInt("RF", "GetKit", false);
        bool fAllowCalibration = GetPrivateProfileInt("RF", "AllowCalibration", false);
        bool fAllowRelocation = GetPrivateProfileInt("RF", "AllowRelocation", false);
        bool fAllowTransfer = GetPrivateProfileInt("RF", "AllowTransfer", false);
        bool fAllowAdjust = GetPrivateProfileInt("RF", "AllowAdjust", false);
        bool fAllowWOWork = GetPrivateProfileInt("RF", "AllowWOWork", false);
        bool fAllowScrapMode = GetPrivateProfileInt("RF", "AllowScrapMode", false);
        bool fAllowAssignMode = GetPrivateProfileInt("RF", "AllowAssignMode", false);
        bool fAllowAssignQty = GetPrivateProfileInt("RF", "AllowAssignQty", false);
        bool fAllowLinks = GetPrivateProfileInt("RF", "AllowLinks", false);
        bool fAllowRFID = GetPrivateProfileInt("RF", "AllowRFID", true);
        bool fAllowForceOrder = GetPrivateProfileInt("RF", "AllowForceOrder", false);
        bool fBumpNextCalibration = GetPrivateProfileInt("RF", "BumpNextCalibration", false);
        bool fAddGaugeCertify = GetPrivateProfileInt("RF", "AddGaugeCertify", false);
        /// <summary>
        /// Passing an int default picks the int overload, so this is a day count that defaults to
        /// 90.
        /// </summary>
        int cGaugeCertifyToleranceDays = GetPrivateProfileInt("RF", "GaugeCertifyToleranceDays", 90);
        bool fWOIDFirst = GetPrivateProfileInt("RF", "WOIDFirst", false);
        bool fMustScanIssueToEmployee = GetPrivateProfileInt("RF", "MustScanIssueToEmployee", false);
        bool fAlwaysPromptForUserValues = GetPrivateProfileInt("RF", "AlwaysPromptForUserValues", false);
        bool fUseDescription2 = GetPrivateProfileInt("RF", "UseDescription2", false);
        bool fShowItemNumber = GetPrivateProfileInt("RF", "ShowItemNumber", false);
        bool fShowCribBin = GetPrivateProfileInt("RF", "ShowCribBin", false);
        bool fHonorCribAreaOption = GetPrivateProfileInt("RF", "HonorCribAreaOption", true);
        bool fIssueShowBinQuantity = GetPrivateProfileInt("RF", "IssueShowBinQuantity", false);

        bool fIssueShowOnOrder = GetPrivateProfileInt("RF", "IssueShowOnOrder", false);
        bool fToggleIssueReturn = GetPrivateProfileInt("RF", "ToggleIssueReturn", true);
        bool fEngageCMAXPriorToIssue = GetPrivateProfileInt("RF", "EngageCMAXPriorToIssue", false);
        bool fConfirmIssueQuantity = GetPrivateProfileInt("RF", "ConfirmIssueQuantity", false);
        bool fEnforceCheckLists = GetPrivateProfileInt("RF", "EnforceCheckLists", true);
        bool fConfirmEmpty = GetPrivateProfileInt("RF", "ConfirmEmpty", true);
        bool fInitUDF = GetPrivateProfileInt("RF", "InitUDF", false);
        bool fSearchCribAreaForBins = GetPrivateProfileInt("RF", "SearchCribAreaForBins", false);
        bool fCountSerialDirect = GetPrivateProfileInt("RF", "CountSerialDirect", false);
        bool fPullCribBinFromItem = GetPrivateProfileInt("RF", "PullCribBinFromItem", true);
        bool fSkipUserTableConfirmation = GetPrivateProfileInt("RF", "SkipUserTableConfirmation", false);
        bool fSkipDefaultedNonRequiredUDF = GetPrivateProfileInt("RF", "SkipDefaultedNonRequiredUDF", false);
        bool fShowDescription2 = GetPrivateProfileInt("RF", "ShowDescription2", false);
        bool fIssueShowMinMax = GetPrivateProfileInt("RF", "IssueShowMinMax", false);
        bool fCountShowMinMax = GetPrivateProfileInt("RF", "CountShowMinMax", false);
        bool fPromptForStorageSpace = GetPrivateProfileInt("RF", "PromptForStorageSpace", false);
        bool fCreateKitDefinitionOnly = GetPrivateProfileInt("RF", "CreateKitDefinitionOnly", false);
        bool fQuickLocate = GetPrivateProfileInt("RF", "QuickLocate", false);
        bool fRFIDCountOneBin = GetPrivateProfileInt("RF", "RFIDCountOneBin", false);
        bool fRFIDCountSerial = GetPrivateProfileInt("RF", "RFIDCountSerial", false);
        bool fReturnExpress = GetPrivateProfileInt("RF", "ReturnExpress", false);
        bool fAllowKitsReturned = GetPrivateProfileInt("RF", "AllowKitsReturned", true);
        bool fRapidReturn = GetPrivateProfileInt("RF", "RapidReturn", false);
        bool fReturnSerialIDAnywhere = GetPrivateProfileInt("RF", "ReturnSerialIDAnywhere", false);
        bool fAllowReturnToCalibration = GetPrivateProfileInt("RF", "AllowReturnToCalibration", false);
        bool fReturnNewReviewAllUDF = GetPrivateProfileInt("RF", "ReturnNewReviewAllUDF", false);
        bool fCheckStatusChangeReason = GetPrivateProfileInt("RF", "CheckStatusChangeReason", true);
        /// <summary>
        /// An int setting that defaults to 5.
        /// </summary>
        int MaxNewCribBinAttempts = GetPrivateProfileInt("RF", "MaxNewCribBinAttempts", 5);
        bool fReturnExpressRequireSerialID = GetPrivateProfileInt("RF", "ReturnExpressRequireSerialID", true);
        bool fAlwaysCountZero = GetPrivateProfileInt("RF", "AlwaysCountZero", false);
        bool fCountBlind = GetPrivateProfileInt("RF", "CountBlind", false);
        /// <summary>
        /// Both count-tolerance settings default to 0.
        /// </summary>
        int cCountTolerancePct = GetPrivateProfileInt("RF", "CountTolerancePct", 0);
        int cCountToleranceThreshold = GetPrivateProfileInt("RF", "CountToleranceThreshold", 0);
        bool fCountGetReasonCode = GetPrivateProfileInt("RF", "CountGetReasonCode", true);
        bool fAskAdjustUsage = GetPrivateProfileInt("RF", "AskAdjustUsage", false);
        bool fCountSerializedBookAdjustments = GetPrivateProfileInt("RF", "CountSerializedBookAdjustments", false);
        bool fCountSerializedCheckOutUpdateDLC = GetPrivateProfileInt("RF", "CountSerializedCheckOutUpdateDLC", false);
        bool fQuickReceive = GetPrivateProfileInt("RF", "QuickReceive", true);
        bool fAllowAllPO = GetPrivateProfileInt("RF", "AllowAllPO", false);
        bool fAllowKeyOnReceive = GetPrivateProfileInt("RF", "AllowKeyOnReceive", false);
        bool fAllowReceiveInspectAll = GetPrivateProfileInt("RF", "AllowReceiveInspectAll", false);
        bool fShowDescriptionWhenReceiving = GetPrivateProfileInt("RF", "ShowDescriptionWhenReceiving", true);
        bool fAskSendToInspection = GetPrivateProfileInt("RF", "AskSendToInspection", true);
        bool fAllowForceSerialSeed = GetPrivateProfileInt("RF", "AllowForceSerialSeed", true);
        bool fReceiveConfirmOver = GetPrivateProfileInt("RF", "ReceiveConfirmOver", false);
        bool fAskMarkReceiveComplete = GetPrivateProfileInt("RF", "AskMarkReceiveComplete", false);
        bool fReceiveSpotPurchases = GetPrivateProfileInt("RF", "ReceiveSpotPurchases", false);
        bool fCheckUPCCode = GetPrivateProfileInt("RF", "CheckUPCCode", false);
        bool fKeepEmployeeOnReturn = GetPrivateProfileInt("RF", "KeepEmployeeOnReturn", false);
        bool fKeepEmployeeOnReturnExpress = GetPrivateProfileInt("RF", "KeepEmployeeOnReturnExpress", false);
        bool fGetKitBrokenBar = GetPrivateProfileInt("RF", "GetKitBrokenBar", false);
        bool fGetKitPrintReport = GetPrivateProfileInt("RF", "GetKitPrintReport", true);
        bool fGetKitPrintSetupReport = GetPrivateProfileInt("RF", "GetKitPrintSetupReport", true);
        bool fAskGroupTransferConfirmation = GetPrivateProfileInt("RF", "AskGroupTransferConfirmation", true);
        bool fTransferAllowUnassignedCribBinDestination = GetPrivateProfileInt("RF", "TransferAllowUnassignedCribBinDestination", false);
        bool fAcceptSerialIDForTransferID = GetPrivateProfileInt("RF", "AcceptSerialIDForTransferID", false);
        bool fAllowAlternateSourceForTransfers = GetPrivateProfileInt("RF", "AllowAlternateSourceForTransfers", true);
        bool fDeleteTransfersOnZeroQty = GetPrivateProfileInt("RF", "DeleteTransfersOnZeroQty", false);
        bool fSkipTransferConfirmation = GetPrivateProfileInt("RF", "SkipTransferConfirmation", false);
        bool fSkipTransferConfirmationAllCases = GetPrivateProfileInt("RF", "SkipTransferConfirmationAllCases", false);
        bool fEditCustomFieldsOnInspectFail = GetPrivateProfileInt("RF", "EditCustomFieldsOnInspectFail", false);
        bool fDynamicallyAddLotNumbers = GetPrivateProfileInt("RF", "DynamicallyAddLotNumbers", false);
        bool fDisplayCraftDollars = GetPrivateProfileInt("RF", "DisplayCraftDollars", false);
        bool fAssignItemTriggersCMAX = GetPrivateProfileInt("RF", "AssignItemTriggersCMAX", false);
        bool fISSUELotNumberExpectTriggerL = GetPrivateProfileInt("RF", "ISSUELotNumberExpectTriggerL", false);
        bool fAllowRFIDAssignCribBin = GetPrivateProfileInt("RF", "AllowRFIDAssignCribBin", false);
        bool fAllowRFIDAssignCribBinMultipleTags = GetPrivateProfileInt("RF", "AllowRFIDAssignCribBinMultipleTags", false);
        bool fRFIDIgnoreEmployeeTagOnAssignment = GetPrivateProfileInt("RF", "RFIDIgnoreEmployeeTagOnAssignment", true);
        bool fIssueReport = GetPrivateProfileInt("RF", "IssueReport", true);
        bool fReturnReport = GetPrivateProfileInt("RF", "ReturnReport", true);
        bool fCountShowOnOrder = GetPrivateProfileInt("RF", "CountShowOnOrder", false);

        bool fRFIDCountAllowDupeCribBins = GetPrivateProfileInt("RF", "RFIDCountAllowDupeCribBins", true);
        bool fAllowServiceMode = GetPrivateProfileInt("RF", "AllowServiceMode", true);
        bool fAllowOuts = GetPrivateProfileInt("RF", "AllowOuts", true);
        bool fTransferInitiate = GetPrivateProfileInt("RF", "TransferInitiate", false);
        bool fHideReturnMode = GetPrivateProfileInt("RF", "HideReturnMode", false);
        bool fLotNumberExpirationRequired = GetPrivateProfileInt("RF", "LotNumberExpirationRequired", false);
        bool fLotDayFirst = GetPrivateProfileInt("RF", "LotDayFirst", false);
        bool fSerialReturnOneBinExpedite = GetPrivateProfileInt("RF", "SerialReturnOneBinExpedite", false);
        bool fAssumeLotNumber = GetPrivateProfileInt("RF", "AssumeLotNumber", false);
        bool fUsePreLoadedIssueManager = GetPrivateProfileInt("RF", "UsePreLoadedIssueManager", false);
        bool fCalCollectNotes = GetPrivateProfileInt("RF", "CalCollectNotes", false);

        /// <summary>
        /// String settings default to the empty string when the key is missing.
        /// </summary>
        string UDFColumn = GetPrivateProfileString("RF", "UDFColumn", "");
        string GetKitTruncate = GetPrivateProfileString("RF", "GetKitTruncate", "");
        string CalLabelReport = GetPrivateProfileString("RF", "CalLabelReport", "");

        String _RX = String.Empty;

        #endregion


        #region Action Methods

        // the action list holds all the possible actions that can
        // be taken. This is shifted around based on what mode we
        // are in, the options, and what license we have
        // Very important! order does matter in this list
        // some of the wilder actions have to be up top so they
        // take precidence of all other scans

        public void AddAction(RFMgr.RFAction someaction)
        {
            // Locks the list while adding, so two threads calling AddAction at once cannot corrupt
            // it; if InitActions has not run, the list is null and lock throws
            // ArgumentNullException.
            lock (_listOfActions)
            {
                // Appended to the end, so the new action is placed after every action already in
                // the list.
                _listOfActions.Add(someaction);
            }
        }

        /// <summary>
        /// Plain read and write with no checks; any int is accepted, so callers must pass values
        /// from the RFAction enums.
        /// </summary>
        public int CurrentMode
        {
            get { return _currentMode; }
            set { _currentMode = value; }
        }
        public int CurrentAction
        {
            get { return _currentAction; }
            set { _currentAction = value; }
        }
        /// <summary>
        /// Only this class or a derived one can set this; it is never assigned in the constructor.
        /// </summary>
        public int LastAction
        {
            get;
            protected set;
        }

        /// <summary>
        /// Built on first read from the device's client ID and then initialized, so the first
        /// caller pays the setup cost.
        /// </summary>
        public ValviVik.CribMaster.Mobile.MobileLicenseMgr TheLicense
        {
            get
            {
                if (_theLicense == null)
                {
                    _theLicense = new MobileLicenseMgr(_device.ClientID);
                    _theLicense.Initialize();
                }
                return _theLicense;
            }
            // A caller can replace the manager, for example with one that has already been
            // initialized.
            set { _theLicense = value; }
        }

        /// <summary>
        /// Always returns true, so the result cannot be used to learn whether licensing passed.
        /// </summary>
        public bool CheckLicensing(bool bForceRegister)
        {
            // The single & does not short-circuit, so the license check always runs even when
            // bForceRegister is false; registration happens only when the check and the flag are
            // both true.
            if (TheLicense.CheckLicensing() & bForceRegister)
            {
                TheLicense.RegisterLicense();
            }
            return true;
        }


        #endregion

        #region Prompts

        /// <summary>
        /// Set only from inside the class hierarchy, and null until first set.
        /// </summary>
        public string CurrentPrompt
        {
            get;
            protected set;
        }
        public string LastPrompt
        {
            get;
            protected set;
        }
        #endregion

        #region SETTINGS

        public string ID
        {
            get;
            protected set;
        }
        /// <summary>
        /// Reads and writes MyVersion directly, which the constructor sets to 0.
        /// </summary>
        public int DeviceVersion
        {
            get { return MyVersion; }
            set
            {
                MyVersion = value;
            }
        }
        /// <summary>
        /// Only the value 1 is accepted; setting 0 or 2, for example, throws ArgumentException and
        /// leaves the stored value as it was.
        /// </summary>
        public int LicenseRequired
        {
            get { return MyLicenseRequired; }
            set
            {
                if (value == 1)
                {
                    MyLicenseRequired = value;
                    return;
                }
                else
                    throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// A plain wrapper over fSendExtraInfo with no checks.
        /// </summary>
        public bool SendExtraInfo
        {
            get { return fSendExtraInfo; }
            set { fSendExtraInfo = value; }
        }
        #endregion

        #region Global Settings

        /// <summary>
        /// Despite its name, this overload returns a bool; which overload runs depends on the type
        /// of the default passed in.
        /// </summary>
        static bool GetPrivateProfileInt(string section, string key, bool fDefault)
        {
            // All three helpers read from the same static INI object, so every manager sees the
            // same file values at the time it is built.
            return MobileMgr.CMRadio_INI.Get(section, key, fDefault);
        }
        /// <summary>
        /// Returns an int read from the INI, or iDefault when the key is missing.
        /// </summary>
        static int GetPrivateProfileInt(string section, string key, int iDefault)
        {
            return MobileMgr.CMRadio_INI.Get(section, key, iDefault);
        }
        /// <summary>
        /// These helpers are static because instance field initializers can only call static
        /// members.
        /// </summary>
        static string GetPrivateProfileString(string section, string key, string sDefault)
        {
            return MobileMgr.CMRadio_INI.Get(section, key, sDefault);
        }
        #endregion

        #region Device Control
        /// <summary>
        /// An auto-property that starts false and has no side effects when set.
        /// </summary>
        public bool fMobilePlusFilter
        {
            get;
            set;
        }
        /// <summary>
        /// The same client ID that the license manager is built from.
        /// </summary>
        public string Serial
        {
            get { return _device.ClientID; }
        }

        public IMobileClient Device
        {
            get { return _device; }
        }

        /// <summary>
        /// The setter swaps in a whole new value and does no checks.
        /// </summary>
        public PermStruct Perm
        {
            get { return _perm; }
            set { _perm = value; }

        }
        public HotStruct Hot
        {
            get { return _hot; }
            set { _hot = value; }
        }
        #endregion

        #region Barcode Stuff

        /// <summary>
        /// Builds the shared parser only while the static GlobalParser is null; after that, every
        /// manager reuses it.
        /// </summary>
        private ValviVik.CPPNativeProxy.BarCodeParsingManager MyBarcodeMapper
        {
            get
            {
                if (BarCodeParsingManager.GlobalParser == null)
                {
                    // let's map the barcodes!
                    BarCodeParsingManager oBarcodeMap = new BarCodeParsingManager();

                    try
                    {
                        // Depends on Hot.MasterCrib already being set; a missing crib or site
                        // profile falls through to the default mappings.
                        Crib oCrib = Crib.Get(Hot.MasterCrib);
                        if (oCrib != null && oCrib.SiteProfile != null)
                        {
                            // A null mapping option counts as 0, so only an explicit 1 loads
                            // mappings for this crib's site.
                            if (oCrib.SiteProfile.BarCodeMappingOption.GetValueOrDefault() == 1)
                            {
                                BarCodeMappingList.LoadDefaultMappings(oBarcodeMap, oCrib.SiteID);
                            }
                            else
                            {
                                BarCodeMappingList.LoadDefaultMappings(oBarcodeMap);
                            }
                        }
                        else
                        {
                            BarCodeMappingList.LoadDefaultMappings(oBarcodeMap);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any error while looking up the crib or loading the site mappings falls
                        // back to the default mappings, so the parser still gets mappings.
                        BarCodeMappingList.LoadDefaultMappings(oBarcodeMap);
                    }
                }
                // The result is read from the static GlobalParser, not from the local oBarcodeMap
                // instance built above.
                return BarCodeParsingManager.GlobalParser;
            }
        }
        #endregion
    }
}
