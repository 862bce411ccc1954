/*
 * Builds the alternate-skin main form's ribbon, menus, status bar and docking objects.
 * InitializeComponent first constructs every component held in the fields below. It then calls
 * BeginInit on each ISupportInitialize component and suspends layout on the form and dock
 * containers, and only then sets properties. Every bar item is registered in the ribbon's Items
 * list and tagged with one of nine category GUIDs. A clicked item either routes its Tag string to
 * a shared handler or goes to its own handler. After the first action buttons, setup continues
 * through InitializeComponentPart2 to Part6, called in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using ValviVik.CribMaster.App.Properties;
namespace ValviVik.CribMaster.App {
    /// <summary>
    /// Class that represents CM's main form for the alternate skin.  
    /// </summary>
    public partial class RibbonFormAlt1 : DevExpress.XtraBars.Ribbon.RibbonForm, ValviVik.CPPNativeProxy.IBarCodeClient {
        /// <summary>
        /// Container passed to the constructors of appMainMenu, CMBarAndDockCntrl, the image
        /// collections, the popup menus, CMDockMgr and CMTabbedMdiMgr, so those components are
        /// tracked by it rather than by the form's control tree.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hub of the form. Every bar item must appear in its Items list and every editor in its
        /// RepositoryItems list. Each item's Id must be unique, and MaxItemId (373) stays above
        /// every Id assigned here, such as 150 for bbiValviVikHome. Its nine categories are keyed
        /// by GUID. For example, bbiDataSrc carries 94827eab-..., which is the "System" category,
        /// while bbiLicensing carries cb29472e-..., the "Help" category. Changing a category GUID
        /// on one side without the other leaves the item in no registered category.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        /// <summary>
        /// Shared look for the ribbon, which uses it as its Controller. It sets a 14-pixel Tahoma
        /// item font and the "Glass Oceans" skin. It also sets default glyph sizes of 16×16 and
        /// 32×32, matching the _16 and _32 images assigned to small and large item images.
        /// </summary>
        private DevExpress.XtraBars.BarAndDockingController CMBarAndDockCntrl;
        /// <summary>
        /// Drop-down style button whose arrow opens pMnuChgUsers. A click on the button face still
        /// runs BarItemClick_ExecuteTagCommand with Tag "ChangeUser". Its large image comes from
        /// index 10 of the ribbon's LargeImages collection rather than from Resources.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bbiChangeUser;
        /// <summary>
        /// Captioned "Recent CM Users" drop-down for bbiChangeUser. Its contents are not set here;
        /// its Popup event runs pMnuChgUsers_Popup each time it opens, so the list can be filled at
        /// that moment.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu pMnuChgUsers;
        /// <summary>
        /// Container listing the action buttons in display order. A LinkPersistInfo built with true
        /// starts a new group, so separators fall before bbiBinToPRwk, bbiCycleCount,
        /// bsiActAdvanced, bbiGaugeToCal and bbiImpBatchTrans. Reordering the array reorders the
        /// menu.
        /// </summary>
        private DevExpress.XtraBars.BarLinkContainerItem blciActions;
        private DevExpress.XtraBars.BarLinkContainerItem blciMaintenance;
        private DevExpress.XtraBars.BarLinkContainerItem blciReports;
        private DevExpress.XtraBars.BarLinkContainerItem blciHelp;
        /// <summary>
        /// Its RibbonStyle combines Large and SmallWithText, which lets the ribbon choose either
        /// size depending on the room a page group has. Most other action buttons here allow
        /// SmallWithText only.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bbiIssueItem;
        private DevExpress.XtraBars.BarButtonItem bbiRetItem;
        private DevExpress.XtraBars.BarButtonItem bbiFindItem;
        private DevExpress.XtraBars.BarButtonItem bbiReservtns;
        private DevExpress.XtraBars.BarButtonItem bbiPickItem;
        /// <summary>
        /// Clicking it sends the Tag "BinToRework" through BarItemClick_ExecuteTagCommand. Renaming
        /// the Tag changes which command runs, not just a label.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bbiBinToPRwk;
        /// <summary>
        /// Only its caption and category are assigned before control moves on to
        /// InitializeComponentPart2.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bbiPRwkToBin;
        private DevExpress.XtraBars.BarButtonItem bbiPRwkToSup;
        private DevExpress.XtraBars.BarButtonItem bbiCycleCount;
        /// <summary>
        /// Sub-menu item placed inside blciActions as the start of its own group.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem bsiActAdvanced;
        private DevExpress.XtraBars.BarButtonItem bbiRecalcAllBins;
        private DevExpress.XtraBars.BarButtonItem bbiCancelBinRecalc;
        private DevExpress.XtraBars.BarButtonItem bbiRecalcAllGuageDates;
        private DevExpress.XtraBars.BarButtonItem bbiSyncIntersiteXfers;
        private DevExpress.XtraBars.BarButtonItem bbiRebldWOResvs;
        /// <summary>
        /// Begins a new group in blciActions, so it and bbiGaugesFromCal appear together after the
        /// advanced sub-menu.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bbiGaugeToCal;
        private DevExpress.XtraBars.BarButtonItem bbiGaugesFromCal;
        private DevExpress.XtraBars.BarButtonItem bbiImpBatchTrans;
        private DevExpress.XtraBars.BarButtonItem bbiRecBatchTrans;
        private DevExpress.XtraBars.BarSubItem bsiNew;
        private DevExpress.XtraBars.BarButtonItem bbiNewWOTask;
        private DevExpress.XtraBars.BarButtonItem bbiNewWOTemplate;
        private DevExpress.XtraBars.BarButtonItem bbiNewWO;
        private DevExpress.XtraBars.BarButtonItem bbiNewWOSched;
        private DevExpress.XtraBars.BarButtonItem bbiEditOTask;
        private DevExpress.XtraBars.BarButtonItem bbiEditWOTemplate;
        private DevExpress.XtraBars.BarButtonItem bbiEditWOs;
        private DevExpress.XtraBars.BarButtonItem bbiEditWOSched;
        private DevExpress.XtraBars.BarButtonItem bbiEmplAssignToWO;
        private DevExpress.XtraBars.BarButtonItem bbiWOReasCodes;
        private DevExpress.XtraBars.BarButtonItem bbiCraftCodes;
        private DevExpress.XtraBars.BarButtonItem bbiActionCodes;
        private DevExpress.XtraBars.BarButtonItem bbiWOLocs;
        private DevExpress.XtraBars.BarButtonItem bbiCreateWOs;
        private DevExpress.XtraBars.BarButtonItem bbiPrtWOs;
        private DevExpress.XtraBars.BarButtonItem bbiPrtTasks;
        private DevExpress.XtraBars.BarButtonItem bbiPrtWOTmpls;
        private DevExpress.XtraBars.BarButtonItem bbiPrtWOScheds;
        private DevExpress.XtraBars.BarButtonItem bbiPrtWOTrans;
        private DevExpress.XtraBars.BarButtonItem bbiPrtLabor;
        private DevExpress.XtraBars.BarButtonItem bbiPrtAssets;
        private DevExpress.XtraBars.BarButtonItem bbiAssets;
        private DevExpress.XtraBars.BarButtonItem bbiRptBin;
        private DevExpress.XtraBars.BarButtonItem bbiRptEmpl;
        private DevExpress.XtraBars.BarButtonItem bbiRptinv;
        private DevExpress.XtraBars.BarButtonItem bbiRptKit;
        private DevExpress.XtraBars.BarButtonItem bbiRptSupplier;
        private DevExpress.XtraBars.BarButtonItem bbiRptUserDef1;
        private DevExpress.XtraBars.BarButtonItem bbiRptUserDef2;
        private DevExpress.XtraBars.BarButtonItem bbiRptUserDef3;
        private DevExpress.XtraBars.BarButtonItem bbiRptUserDef4;
        private DevExpress.XtraBars.BarButtonItem bbiRptUserDef5;
        private DevExpress.XtraBars.BarButtonItem bbiRptUserDef6;
        private DevExpress.XtraBars.BarButtonItem bbiRptTrans;
        private DevExpress.XtraBars.BarButtonItem bbiRptRcpt;
        private DevExpress.XtraBars.BarButtonItem bbiRptRedFlag;
        private DevExpress.XtraBars.BarButtonItem bbiRptCyCnt;
        private DevExpress.XtraBars.BarButtonItem bbiRptExp;
        private DevExpress.XtraBars.BarButtonItem bbiRptResv;
        private DevExpress.XtraBars.BarButtonItem bbiRptBinLbl;
        private DevExpress.XtraBars.BarButtonItem bbiRptEmplCard;
        private DevExpress.XtraBars.BarButtonItem bbiRptSerLbl;
        private DevExpress.XtraBars.BarButtonItem bbiItemsRwk;
        private DevExpress.XtraBars.BarButtonItem bbiItemsChkdOut;
        private DevExpress.XtraBars.BarButtonItem bbiSerialItem;
        private DevExpress.XtraBars.BarButtonItem bbiAddtlRpts;
        private DevExpress.XtraBars.BarSubItem bsiMoreRpts;
        private DevExpress.XtraBars.BarButtonItem bbiRptAnalyzer;
        private DevExpress.XtraBars.BarButtonItem bbiPrtPOs;
        private DevExpress.XtraBars.BarButtonItem bbiPODetRpts;
        private DevExpress.XtraBars.BarButtonItem bbiPORpts;
        private DevExpress.XtraBars.BarButtonItem bbiRptPrtXfer;
        private DevExpress.XtraBars.BarButtonItem bbiRptLotNum;
        private DevExpress.XtraBars.BarButtonItem bbiRptEvtLog;
        private DevExpress.XtraBars.BarButtonItem bbiSchedRpts;
        private DevExpress.XtraBars.BarButtonItem bbiUsingHelp;
        private DevExpress.XtraBars.BarButtonItem bbiChgPasswd;
        private DevExpress.XtraBars.BarButtonItem bbiLocalOpts;
        private DevExpress.XtraBars.BarSubItem bsiDbUtils;
        private DevExpress.XtraBars.BarButtonItem importMenuItem;
        private DevExpress.XtraBars.BarButtonItem findReplaceButton;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem bbiRFIDUnassign;
        private DevExpress.XtraBars.BarButtonItem bbiRFIDRetagging;
        private DevExpress.XtraBars.BarButtonItem bbiCameraDefinitions;
        private DevExpress.XtraBars.BarButtonItem bbiBackupDB;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem bbiReImpRptSched;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarButtonItem barButtonItem37;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.BarButtonItem barButtonItem35;
        private DevExpress.XtraBars.BarButtonItem bbiForceGC;
        private DevExpress.XtraBars.BarButtonItem bbiATROptionMetadata;
        private DevExpress.XtraBars.BarButtonItem bbiRegisterDataPortalClient;
        private DevExpress.XtraBars.BarButtonItem bbiUploadFile;
        private DevExpress.XtraBars.BarButtonItem bbiProstockManager;
        private DevExpress.XtraBars.BarButtonItem bbiSysStatus;
        private DevExpress.XtraBars.BarButtonItem bbiAtrStatus;
        private DevExpress.XtraBars.BarButtonItem bbiBroadcastMsg;
        /// <summary>
        /// Popup menu constructed with the components container and put into begin-init alongside
        /// the other popup menus; beiBrdcstMsg and repositoryItemMemoEdit1 are created next to it.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu pMnuBrdcstMsg;
        private DevExpress.XtraBars.BarEditItem beiBrdcstMsg;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraBars.BarButtonItem bbiForceGlobalMsg;
        private DevExpress.XtraBars.BarButtonItem bbiSendFaxEmail;
        private DevExpress.XtraBars.BarButtonItem bbiPrtSetup;
        private DevExpress.XtraBars.BarButtonItem bbiUsrDef1;
        private DevExpress.XtraBars.BarButtonItem bbiUsrDef2;
        private DevExpress.XtraBars.BarButtonItem bbiUsrDef3;
        private DevExpress.XtraBars.BarButtonItem bbiUsrDef4;
        private DevExpress.XtraBars.BarButtonItem bbiUsrDef5;
        private DevExpress.XtraBars.BarButtonItem bbiUsrDef6;
        private DevExpress.XtraBars.BarButtonItem bbiBin;
        private DevExpress.XtraBars.BarButtonItem bbiItemInv;
        private DevExpress.XtraBars.BarButtonItem bbiEmployee;
        private DevExpress.XtraBars.BarButtonItem bbiSerialId;
        private DevExpress.XtraBars.BarButtonItem bbiSupplier;
        private DevExpress.XtraBars.BarButtonItem bbiTrans;
        private DevExpress.XtraBars.BarButtonItem bbiItemAccCodes;
        private DevExpress.XtraBars.BarButtonItem bbiSecAccCode;
        private DevExpress.XtraBars.BarButtonItem bbiEventLog;
        private DevExpress.XtraBars.BarSubItem bsiReasStatCodes;
        private DevExpress.XtraBars.BarButtonItem bbiTransCodes;
        private DevExpress.XtraBars.BarButtonItem bbiItemCodes;
        private DevExpress.XtraBars.BarButtonItem bbiStatusCodes;
        private DevExpress.XtraBars.BarButtonItem bbiPoDetCodes;
        private DevExpress.XtraBars.BarButtonItem cribGroups;
        private DevExpress.XtraBars.BarSubItem bsiCustFieldCodes;
        private DevExpress.XtraBars.BarButtonItem bbiXRefCodes;
        private DevExpress.XtraBars.BarButtonItem bbiAlerts;
        private DevExpress.XtraBars.BarButtonItem bbiCMSvrLog;
        private DevExpress.XtraBars.BarButtonItem bbiAuthPO;
        private DevExpress.XtraBars.BarButtonItem bbiReqPO;
        private DevExpress.XtraBars.BarButtonItem bbiEditPOs;
        private DevExpress.XtraBars.BarButtonItem bbiRcvOrdRewk;
        private DevExpress.XtraBars.BarButtonItem bbiInspRcpts;
        private DevExpress.XtraBars.BarButtonItem bbiRetPurchases;
        private DevExpress.XtraBars.BarButtonItem bbiRvwOrdReqs;
        private DevExpress.XtraBars.BarButtonItem bbiBuyerGrps;
        private DevExpress.XtraBars.BarButtonItem bbiSiteProfs;
        private DevExpress.XtraBars.BarButtonItem bbiLotNums;
        private DevExpress.XtraBars.BarButtonItem bbiXferItems;
        private DevExpress.XtraBars.BarButtonItem bbiStkSatBins;
        private DevExpress.XtraBars.BarButtonItem bbiCompXfers;
        private DevExpress.XtraBars.BarButtonItem bbiRestkXfers;
        private DevExpress.XtraBars.BarButtonItem bbiPushPOs;
        private DevExpress.XtraBars.BarButtonItem bbiPullFromFTP;
        private DevExpress.XtraBars.BarButtonItem bbiImpXMLFiles;
        private DevExpress.XtraBars.BarButtonItem bbiViewRcvASN;
        /// <summary>
        /// Button group registered in the ribbon's Items list.
        /// </summary>
        private DevExpress.XtraBars.BarButtonGroup bbgCurrentUsers;
        /// <summary>
        /// Gallery item registered in the ribbon's Items list; none of its own properties are
        /// assigned in this method.
        /// </summary>
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiSkins;
        private DevExpress.XtraBars.BarSubItem blciViewLogs;
        private DevExpress.XtraBars.BarButtonItem bbiDeviceStatus;
        private DevExpress.XtraBars.BarButtonItem bbiRFIDTagStatus;
        private DevExpress.XtraBars.BarButtonItem bbiRFIDDeviceStatus;
        private DevExpress.XtraBars.BarButtonItem bbiSecurityAuditHistory;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarButtonGroup bbpCribOptions;
        private DevExpress.XtraBars.BarLinkContainerItem blciWORpts;
        private DevExpress.XtraBars.BarEditItem beiShowInactive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraBars.BarLinkContainerItem blciLabels;
        private DevExpress.XtraBars.BarStaticItem bsiStatusMsg;
        private DevExpress.XtraBars.BarStaticItem bsiSBCrib;
        private DevExpress.XtraBars.BarStaticItem bsiSBDatabase;
        private DevExpress.XtraBars.BarStaticItem bsiSBCapsLock;
        private DevExpress.XtraBars.BarStaticItem bsiSBNumLock;
        private DevExpress.XtraBars.BarStaticItem bsiUser;
        private DevExpress.XtraBars.BarEditItem barSignOffList;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarSubItem bsiTest;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarButtonItem barButtonItem28;
        private DevExpress.XtraBars.BarButtonItem barButtonItem29;
        private DevExpress.XtraBars.BarButtonItem barButtonItem32;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarButtonItem barButtonItem30;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonReportInventory;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCraftCodes;
        private DevExpress.XtraBars.BarButtonItem barButtonItemActionCodes;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReasonCodes;
        private DevExpress.XtraBars.BarButtonItem barButtonItemWOLocationCodes;
        private DevExpress.XtraBars.BarButtonItem bbiTransReasonCodes;
        private DevExpress.XtraBars.BarButtonItem bbiPODetailReasonCodes;
        private DevExpress.XtraBars.BarSubItem bsiOtherCodes;
        private DevExpress.XtraBars.BarButtonItem bbiItemStatusCodes;
        private DevExpress.XtraBars.BarButtonItem bbiRequestReasonCodes;
        private DevExpress.XtraBars.BarButtonItem bbiStatusReasonCodes;
        private DevExpress.XtraBars.BarSubItem bsiOptions;
        private DevExpress.XtraBars.BarButtonItem bbiConfigurationOptions;
        private DevExpress.XtraBars.BarButtonItem bbiPMOptions;
        private DevExpress.XtraBars.BarButtonItem bbiSiteOptions;
        private DevExpress.XtraBars.BarButtonItem bbiCycleCounting;
        private DevExpress.XtraBars.BarButtonItem bbiInventoryGroupsOptions;
        private DevExpress.XtraBars.BarButtonItem bbiKeywordManagement;
        private DevExpress.XtraBars.BarButtonItem bbiToolBag;
        private DevExpress.XtraBars.BarButtonItem bbiOrderingOptions;
        private DevExpress.XtraBars.BarButtonItem bbiUserDefinedFieldOptions;
        private DevExpress.XtraBars.BarButtonItem bbiPerformanceOptions;
        private DevExpress.XtraBars.BarButtonItem bbiBarCodeMapping;
        private DevExpress.XtraBars.BarButtonItem bbiMailConfiguration;
        private DevExpress.XtraBars.BarButtonItem bbiCNSOptions;
        private DevExpress.XtraBars.BarButtonItem bbiATROptionTemplate;
        private DevExpress.XtraBars.BarSubItem bsiCustomFieldCodes;
        private DevExpress.XtraBars.BarButtonItem bbiScheduledReports;
        private DevExpress.XtraBars.BarButtonItem bbiResetColumns;
        private DevExpress.XtraBars.BarSubItem bsiPreferences;
        private DevExpress.XtraBars.BarEditItem bciVirtualGridMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraBars.BarEditItem beiShowStartPage;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraBars.BarButtonItem bbiRequestNotifications;
        private DevExpress.XtraBars.BarEditItem beiEnableGridAutoFilter;
        private DevExpress.XtraBars.BarEditItem beiEnableGridFindPanel;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraBars.BarStaticItem bsiBroadCastMessage;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem26;
        private DevExpress.XtraBars.BarButtonItem bbiEditRecBill;
        private DevExpress.XtraBars.BarButtonItem bbiCheckForUpdates;
        private DevExpress.XtraBars.BarButtonItem bbiNewServiceRequest;
        private DevExpress.XtraBars.BarButtonItem bbiPODetails;
        private DevExpress.XtraBars.BarButtonItem bbiItemSupplierDetails;
        private DevExpress.XtraBars.BarButtonItem bbiRequests;
        private DevExpress.XtraBars.BarButtonItem bbiApproveRequests;
        private DevExpress.XtraBars.BarButtonItem bbiRequestReports;
        private DevExpress.XtraBars.BarButtonItem bbiRequestsExternal;
        private DevExpress.XtraBars.BarButtonItem bbiRequestDetails;
        private DevExpress.XtraBars.BarStaticItem bsiSite;
        private DevExpress.XtraBars.BarButtonItem bbiRptCommonNumber;
        private DevExpress.XtraBars.BarButtonItem bbiLimitGroups;
        private DevExpress.XtraBars.BarButtonItem bbiItemLimits;
        private DevExpress.XtraBars.BarButtonItem bbiRFIDRptLabel;
        private DevExpress.XtraBars.BarButtonItem bbiOffsiteNeeds;
        private DevExpress.XtraBars.BarButtonItem bbiIntersiteTransfers;
        /// <summary>
        /// Assigned to the ribbon's LargeImages. An item's ImageOptions.LargeImageIndex indexes
        /// into it: bbiExit uses index 1 and bbiChangeUser index 10, so reordering this
        /// collection's images changes which picture those buttons show.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection1;
        /// <summary>
        /// First of seven pages added to the ribbon. The order of the Pages array (Home, System,
        /// Actions, PM, Purchasing, Reports, Help) is the tab order, and
        /// ribbon_SelectedPageChanging runs when the user switches between them.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPage rpHome;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgItemLimits;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupHomeActions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupPM;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpSystem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgUser;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFileDatabase;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgGeneral;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgCodes;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAppearance;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFileExit;
        private DevExpress.XtraBars.Ribbon.RibbonPage rbActions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgItems;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgLocations;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgGauges;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOther;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpPM;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgWOObjects;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgWOs;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgWO;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPMMore;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPMReports;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpPurchasing;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPurchActions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgProcData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgProcXfer;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRequests;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgXMLEDI;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRecoveryBilling;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgDW;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpReports;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRpts;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup reportsPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgUserDefRpts;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup reportsGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup reportsGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgProcReports;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup reportsGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgHelp;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar3;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        /// <summary>
        /// Assigned as the ribbon's StatusBar.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.PopupMenu pMnuUserDefTables;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraBars.PopupMenu ppmFile;
        /// <summary>
        /// Assigned to the ribbon's Images, its small-image collection. Its images are loaded from
        /// the form's ComponentResourceManager stream "imgColSm.ImageStream", not from the typed
        /// Resources class.
        /// </summary>
        private DevExpress.Utils.ImageCollection imgColSm;
        /// <summary>
        /// Large-image collection constructed with the components container and put into begin-init
        /// like the others.
        /// </summary>
        private DevExpress.Utils.ImageCollection imgColLg;
        private DevExpress.XtraBars.Docking.DockManager CMDockMgr;
        private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerLeft;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        /// <summary>
        /// Explorer control created here alongside dockPanel1 and its container; dockPanel1,
        /// dockPanel1_Container and dockPanel2 have layout suspended before any property is set.
        /// </summary>
        private UI.Explorer explorer1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private System.Windows.Forms.TreeView treeView1;
        /// <summary>
        /// BackgroundMDIMgr constructed with the components container; it is one of the
        /// ISupportInitialize components put into begin-init before properties are assigned.
        /// </summary>
        private BackgroundMDIMgr CMTabbedMdiMgr;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.PopupMenu popupMenu2;
        private DevExpress.XtraBars.BarButtonItem AlviriaTest;
        private DevExpress.XtraBars.PopupMenu popupMenu3;
        private DevExpress.XtraBars.BarButtonItem bbiAPISessions;
        /// <summary>
        /// Constructs every component before BeginInit and SuspendLayout, so no property runs
        /// against a half-built object. Typed Resources properties (such as database_16) look up
        /// the image each call. Each lookup returns null when the resource manifest is missing,
        /// because GetImage catches MissingManifestResourceException, so the item shows its caption
        /// alone. bbiValviVikHome reads home_32 twice, once for Image and once for LargeImage.
        /// appMainMenu links with true start groups before bbiValviVikHome and bbiExit. Its Popup
        /// runs bsiFile_Popup. bbiCMHelp also answers F1. The remaining properties are set by
        /// InitializeComponentPart2 through Part6, which run last.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonFormAlt1));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.appMainMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.bbiDataSrc = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLicensing = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSignOff = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSignOnNew = new DevExpress.XtraBars.BarButtonItem();
            this.bbiValviVikHome = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCMHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAbout = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExit = new DevExpress.XtraBars.BarButtonItem();
            this.CMBarAndDockCntrl = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.imgColSm = new DevExpress.Utils.ImageCollection(this.components);
            this.bbiChangeUser = new DevExpress.XtraBars.BarButtonItem();
            this.pMnuChgUsers = new DevExpress.XtraBars.PopupMenu(this.components);
            this.blciActions = new DevExpress.XtraBars.BarLinkContainerItem();
            this.bbiIssueItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRetItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFindItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReservtns = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPickItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBinToPRwk = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPRwkToBin = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPRwkToSup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCycleCount = new DevExpress.XtraBars.BarButtonItem();
            this.bsiActAdvanced = new DevExpress.XtraBars.BarSubItem();
            this.bbiRecalcAllBins = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCancelBinRecalc = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRecalcAllGuageDates = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSyncIntersiteXfers = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRebldWOResvs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGaugeToCal = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGaugesFromCal = new DevExpress.XtraBars.BarButtonItem();
            this.bbiImpBatchTrans = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRecBatchTrans = new DevExpress.XtraBars.BarButtonItem();
            this.blciMaintenance = new DevExpress.XtraBars.BarLinkContainerItem();
            this.bsiNew = new DevExpress.XtraBars.BarSubItem();
            this.bbiNewWOTask = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNewWOTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNewWO = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNewWOSched = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditOTask = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditWOTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditWOs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditWOSched = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEmplAssignToWO = new DevExpress.XtraBars.BarButtonItem();
            this.bbiWOReasCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCraftCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiActionCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiWOLocs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCreateWOs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrtWOs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrtTasks = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrtWOTmpls = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrtWOScheds = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrtWOTrans = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrtLabor = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrtAssets = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAssets = new DevExpress.XtraBars.BarButtonItem();
            this.blciReports = new DevExpress.XtraBars.BarLinkContainerItem();
            this.bbiRptBin = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptEmpl = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptinv = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptKit = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptSupplier = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptUserDef1 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptUserDef2 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptUserDef3 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptUserDef4 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptUserDef5 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptUserDef6 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptTrans = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptRcpt = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptRedFlag = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptCyCnt = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptExp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptResv = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptBinLbl = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptEmplCard = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptSerLbl = new DevExpress.XtraBars.BarButtonItem();
            this.bbiItemsRwk = new DevExpress.XtraBars.BarButtonItem();
            this.bbiItemsChkdOut = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSerialItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddtlRpts = new DevExpress.XtraBars.BarButtonItem();
            this.bsiMoreRpts = new DevExpress.XtraBars.BarSubItem();
            this.bbiRptAnalyzer = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrtPOs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPODetRpts = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPORpts = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptPrtXfer = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptLotNum = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRptEvtLog = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSchedRpts = new DevExpress.XtraBars.BarButtonItem();
            this.blciHelp = new DevExpress.XtraBars.BarLinkContainerItem();
            this.bbiUsingHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiChgPasswd = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLocalOpts = new DevExpress.XtraBars.BarButtonItem();
            this.bsiDbUtils = new DevExpress.XtraBars.BarSubItem();
            this.importMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.findReplaceButton = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRFIDUnassign = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRFIDRetagging = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCameraDefinitions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBackupDB = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem16 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReImpRptSched = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem24 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem37 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem23 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem35 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiForceGC = new DevExpress.XtraBars.BarButtonItem();
            this.bbiATROptionMetadata = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRegisterDataPortalClient = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUploadFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProstockManager = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSysStatus = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAtrStatus = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBroadcastMsg = new DevExpress.XtraBars.BarButtonItem();
            this.pMnuBrdcstMsg = new DevExpress.XtraBars.PopupMenu(this.components);
            this.beiBrdcstMsg = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.bbiForceGlobalMsg = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSendFaxEmail = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrtSetup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUsrDef1 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUsrDef2 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUsrDef3 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUsrDef4 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUsrDef5 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUsrDef6 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBin = new DevExpress.XtraBars.BarButtonItem();
            this.bbiItemInv = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEmployee = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSerialId = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSupplier = new DevExpress.XtraBars.BarButtonItem();
            this.bbiTrans = new DevExpress.XtraBars.BarButtonItem();
            this.bbiItemAccCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSecAccCode = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEventLog = new DevExpress.XtraBars.BarButtonItem();
            this.bsiReasStatCodes = new DevExpress.XtraBars.BarSubItem();
            this.bbiTransCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiItemCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiStatusCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPoDetCodes = new DevExpress.XtraBars.BarButtonItem();
            this.cribGroups = new DevExpress.XtraBars.BarButtonItem();
            this.bsiCustFieldCodes = new DevExpress.XtraBars.BarSubItem();
            this.bbiXRefCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAlerts = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCMSvrLog = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAuthPO = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReqPO = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditPOs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRcvOrdRewk = new DevExpress.XtraBars.BarButtonItem();
            this.bbiInspRcpts = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRetPurchases = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRvwOrdReqs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBuyerGrps = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSiteProfs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLotNums = new DevExpress.XtraBars.BarButtonItem();
            this.bbiXferItems = new DevExpress.XtraBars.BarButtonItem();
            this.bbiStkSatBins = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCompXfers = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRestkXfers = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPushPOs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPullFromFTP = new DevExpress.XtraBars.BarButtonItem();
            this.bbiImpXMLFiles = new DevExpress.XtraBars.BarButtonItem();
            this.bbiViewRcvASN = new DevExpress.XtraBars.BarButtonItem();
            this.bbgCurrentUsers = new DevExpress.XtraBars.BarButtonGroup();
            this.rgbiSkins = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.blciViewLogs = new DevExpress.XtraBars.BarSubItem();
            this.bbiDeviceStatus = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRFIDTagStatus = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRFIDDeviceStatus = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSecurityAuditHistory = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.bbpCribOptions = new DevExpress.XtraBars.BarButtonGroup();
            this.blciWORpts = new DevExpress.XtraBars.BarLinkContainerItem();
            this.beiShowInactive = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.blciLabels = new DevExpress.XtraBars.BarLinkContainerItem();
            this.bsiStatusMsg = new DevExpress.XtraBars.BarStaticItem();
            this.bsiSBCrib = new DevExpress.XtraBars.BarStaticItem();
            this.bsiSBDatabase = new DevExpress.XtraBars.BarStaticItem();
            this.bsiSBCapsLock = new DevExpress.XtraBars.BarStaticItem();
            this.bsiSBNumLock = new DevExpress.XtraBars.BarStaticItem();
            this.bsiUser = new DevExpress.XtraBars.BarStaticItem();
            this.barSignOffList = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bsiTest = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem28 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem29 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem32 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem25 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem30 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonReportInventory = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCraftCodes = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemActionCodes = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReasonCodes = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWOLocationCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiTransReasonCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPODetailReasonCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bsiOtherCodes = new DevExpress.XtraBars.BarSubItem();
            this.bbiItemStatusCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRequestReasonCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiStatusReasonCodes = new DevExpress.XtraBars.BarButtonItem();
            this.bsiOptions = new DevExpress.XtraBars.BarSubItem();
            this.bbiConfigurationOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPMOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSiteOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCycleCounting = new DevExpress.XtraBars.BarButtonItem();
            this.bbiInventoryGroupsOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiKeywordManagement = new DevExpress.XtraBars.BarButtonItem();
            this.bbiToolBag = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOrderingOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUserDefinedFieldOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPerformanceOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBarCodeMapping = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMailConfiguration = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCNSOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiATROptionTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.bsiCustomFieldCodes = new DevExpress.XtraBars.BarSubItem();
            this.bbiScheduledReports = new DevExpress.XtraBars.BarButtonItem();
            this.bbiResetColumns = new DevExpress.XtraBars.BarButtonItem();
            this.bsiPreferences = new DevExpress.XtraBars.BarSubItem();
            this.bciVirtualGridMode = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.beiShowStartPage = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.bbiRequestNotifications = new DevExpress.XtraBars.BarButtonItem();
            this.beiEnableGridAutoFilter = new DevExpress.XtraBars.BarEditItem();
            this.beiEnableGridFindPanel = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.bsiBroadCastMessage = new DevExpress.XtraBars.BarStaticItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem26 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditRecBill = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCheckForUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNewServiceRequest = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPODetails = new DevExpress.XtraBars.BarButtonItem();
            this.bbiItemSupplierDetails = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRequests = new DevExpress.XtraBars.BarButtonItem();
            this.bbiApproveRequests = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRequestReports = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRequestsExternal = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRequestDetails = new DevExpress.XtraBars.BarButtonItem();
            this.bsiSite = new DevExpress.XtraBars.BarStaticItem();
            this.bbiRptCommonNumber = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLimitGroups = new DevExpress.XtraBars.BarButtonItem();
            this.bbiItemLimits = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRFIDRptLabel = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOffsiteNeeds = new DevExpress.XtraBars.BarButtonItem();
            this.bbiIntersiteTransfers = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.rpHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgItemLimits = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupHomeActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupPM = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpSystem = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgUser = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgFileDatabase = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgGeneral = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgCodes = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgAppearance = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgFileExit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbActions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgItems = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgLocations = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgGauges = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgOther = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpPM = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgWOObjects = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgWOs = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgWO = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgPMMore = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgPMReports = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpPurchasing = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgPurchActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgProcData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgProcXfer = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgRequests = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgXMLEDI = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgRecoveryBilling = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgDW = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpReports = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgRpts = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.reportsPage2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgUserDefRpts = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.reportsGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.reportsGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgProcReports = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.reportsGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpHelp = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgHelp = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemProgressBar3 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemProgressBar4 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.pMnuUserDefTables = new DevExpress.XtraBars.PopupMenu(this.components);
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.ppmFile = new DevExpress.XtraBars.PopupMenu(this.components);
            this.imgColLg = new DevExpress.Utils.ImageCollection(this.components);
            this.CMDockMgr = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.hideContainerLeft = new DevExpress.XtraBars.Docking.AutoHideContainer();
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.explorer1 = new ValviVik.CribMaster.UI.Explorer();
            this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.CMTabbedMdiMgr = new BackgroundMDIMgr(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.AlviriaTest = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu3 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAPISessions = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMainMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CMBarAndDockCntrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgColSm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMnuChgUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMnuBrdcstMsg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMnuUserDefTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppmFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgColLg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CMDockMgr)).BeginInit();
            this.hideContainerLeft.SuspendLayout();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.dockPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CMTabbedMdiMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu3)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.appMainMenu;
            this.ribbon.ApplicationCaption = "CribMaster 11.0";
            this.ribbon.ApplicationIcon = global::ValviVik.CribMaster.App.Properties.Resources.CM_Icon_44x42;
            this.ribbon.AutoSizeItems = true;
            this.ribbon.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("File", new System.Guid("5833614c-7abe-4b2b-a773-b65e6d67eba1")),
            new DevExpress.XtraBars.BarManagerCategory("View", new System.Guid("49646e23-9c4e-4317-bf5a-effa1e1b2c4d")),
            new DevExpress.XtraBars.BarManagerCategory("Actions", new System.Guid("e2e45d05-1f55-4b57-86fd-239560e95d86")),
            new DevExpress.XtraBars.BarManagerCategory("Maintenance", new System.Guid("626880df-d592-4ce3-a75f-e7d79b4426b2")),
            new DevExpress.XtraBars.BarManagerCategory("Purchasing", new System.Guid("3a5f84c5-8b43-42f4-9253-5729b667e797")),
            new DevExpress.XtraBars.BarManagerCategory("PM", new System.Guid("cd418512-5bea-4b5f-829b-8976614a5983")),
            new DevExpress.XtraBars.BarManagerCategory("Reports", new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1")),
            new DevExpress.XtraBars.BarManagerCategory("Help", new System.Guid("cb29472e-a93e-469e-a0ab-7e0ef63c30f5")),
            new DevExpress.XtraBars.BarManagerCategory("System", new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602"))});
            this.ribbon.Controller = this.CMBarAndDockCntrl;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Images = this.imgColSm;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbiExit,
            this.bbiChangeUser,
            this.blciActions,
            this.blciMaintenance,
            this.blciReports,
            this.blciHelp,
            this.bbiSignOnNew,
            this.bbiSignOff,
            this.bbiChgPasswd,
            this.bbiLocalOpts,
            this.bbiDataSrc,
            this.bsiDbUtils,
            this.importMenuItem,
            this.findReplaceButton,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem8,
            this.barButtonItem9,
            this.barButtonItem10,
            this.barButtonItem11,
            this.barButtonItem12,
            this.barButtonItem13,
            this.bbiCameraDefinitions,
            this.bbiBackupDB,
            this.barButtonItem16,
            this.bbiReImpRptSched,
            this.bbiSysStatus,
            this.bbiAtrStatus,
            this.bbiBroadcastMsg,
            this.bbiSendFaxEmail,
            this.bbiPrtSetup,
            this.bbiUsrDef1,
            this.bbiUsrDef2,
            this.bbiUsrDef3,
            this.bbiUsrDef4,
            this.bbiUsrDef5,
            this.bbiUsrDef6,
            this.bbiBin,
            this.bbiItemInv,
            this.bbiEmployee,
            this.bbiSerialId,
            this.bbiSupplier,
            this.bbiTrans,
            this.bbiItemAccCodes,
            this.bbiSecAccCode,
            this.bbiEventLog,
            this.bsiReasStatCodes,
            this.bbiTransCodes,
            this.bbiItemCodes,
            this.bbiCraftCodes,
            this.bbiStatusCodes,
            this.bbiPoDetCodes,
            this.bsiCustFieldCodes,
            this.bbiXRefCodes,
            this.bbiAlerts,
            this.bbiCMSvrLog,
            this.bbiIssueItem,
            this.bbiRetItem,
            this.bbiFindItem,
            this.bbiReservtns,
            this.bbiPickItem,
            this.bbiBinToPRwk,
            this.bbiPRwkToBin,
            this.bbiPRwkToSup,
            this.bbiCycleCount,
            this.bbiGaugeToCal,
            this.bbiGaugesFromCal,
            this.bsiActAdvanced,
            this.bbiImpBatchTrans,
            this.bbiRecBatchTrans,
            this.bbiRecalcAllBins,
            this.bbiCancelBinRecalc,
            this.bbiRecalcAllGuageDates,
            this.bbiSyncIntersiteXfers,
            this.bbiRebldWOResvs,
            this.bsiNew,
            this.bbiNewWOTask,
            this.bbiNewWOTemplate,
            this.bbiNewWO,
            this.bbiNewWOSched,
            this.bbiEditOTask,
            this.bbiEditWOTemplate,
            this.bbiEditWOs,
            this.bbiEditWOSched,
            this.bbiEmplAssignToWO,
            this.bbiWOReasCodes,
            this.bbiActionCodes,
            this.bbiWOLocs,
            this.bbiCreateWOs,
            this.bbiPrtWOs,
            this.bbiPrtTasks,
            this.bbiPrtWOTmpls,
            this.bbiPrtWOScheds,
            this.bbiPrtWOTrans,
            this.bbiPrtLabor,
            this.bbiPrtAssets,
            this.bbiAssets,
            this.bbiAuthPO,
            this.bbiReqPO,
            this.bbiEditPOs,
            this.bbiRcvOrdRewk,
            this.bbiInspRcpts,
            this.bbiRetPurchases,
            this.bbiRvwOrdReqs,
            this.bbiBuyerGrps,
            this.bbiSiteProfs,
            this.bbiLotNums,
            this.bbiXferItems,
            this.bbiStkSatBins,
            this.bbiCompXfers,
            this.bbiRestkXfers,
            this.bbiPushPOs,
            this.bbiPullFromFTP,
            this.bbiImpXMLFiles,
            this.bbiViewRcvASN,
            this.bbiCMHelp,
            this.bbiUsingHelp,
            this.bbiLicensing,
            this.bbiAbout,
            this.bbiValviVikHome,
            this.bbiRptBin,
            this.bbiRptEmpl,
            this.bbiRptinv,
            this.bbiRptKit,
            this.bbiRptSupplier,
            this.bbiRptUserDef1,
            this.bbiRptUserDef2,
            this.bbiRptUserDef3,
            this.bbiRptUserDef4,
            this.bbiRptUserDef5,
            this.bbiRptUserDef6,
            this.bbiAddtlRpts,
            this.bsiMoreRpts,
            this.bbiSchedRpts,
            this.bbiRptAnalyzer,
            this.bbiPrtPOs,
            this.bbiPODetRpts,
            this.bbiPORpts,
            this.bbiRptPrtXfer,
            this.bbiRptLotNum,
            this.bbiRptEvtLog,
            this.bbiItemsRwk,
            this.bbiItemsChkdOut,
            this.bbiSerialItem,
            this.bbiRptBinLbl,
            this.bbiRptEmplCard,
            this.bbiRptSerLbl,
            this.bbiRptTrans,
            this.bbiRptRcpt,
            this.bbiRptRedFlag,
            this.bbiRptCyCnt,
            this.bbiRptExp,
            this.bbiRptResv,
            this.bbgCurrentUsers,
            this.rgbiSkins,
            this.blciViewLogs,
            this.beiBrdcstMsg,
            this.bbiForceGlobalMsg,
            this.barEditItem1,
            this.bbpCribOptions,
            this.blciWORpts,
            this.beiShowInactive,
            this.blciLabels,
            this.bsiStatusMsg,
            this.bsiSBCrib,
            this.bsiSBDatabase,
            this.bsiSBCapsLock,
            this.bsiSBNumLock,
            this.bsiUser,
            this.barSignOffList,
            this.bsiTest,
            this.barButtonItem18,
            this.barStaticItem1,
            this.barStaticItem2,
            this.barStaticItem3,
            this.barStaticItem4,
            this.barSubItem2,
            this.barSubItem3,
            this.barButtonItem24,
            this.barButtonReportInventory,
            this.barButtonItem37,
            this.barButtonItem19,
            this.barButtonItem23,
            this.barButtonItemCraftCodes,
            this.barButtonItemActionCodes,
            this.barButtonItemReasonCodes,
            this.barButtonItemWOLocationCodes,
            this.barButtonItem28,
            this.barButtonItem29,
            this.barButtonItem32,
            this.barButtonItem35,
            this.bbiTransReasonCodes,
            this.bbiPODetailReasonCodes,
            this.cribGroups,
            this.bsiOtherCodes,
            this.bbiItemStatusCodes,
            this.bbiStatusReasonCodes,
            this.bsiOptions,
            this.bbiConfigurationOptions,
            this.bbiPMOptions,
            this.bbiSiteOptions,
            this.bbiOrderingOptions,
            this.bbiUserDefinedFieldOptions,
            this.bbiPerformanceOptions,
            this.bbiInventoryGroupsOptions,
            this.bsiCustomFieldCodes,
            this.bbiScheduledReports,
            this.bbiResetColumns,
            this.bsiPreferences,
            this.bsiBroadCastMessage,
            this.barButtonItem17,
            this.barCheckItem1,
            this.bciVirtualGridMode,
            this.beiShowStartPage,
            this.barButtonItem21,
            this.barButtonItem25,
            this.barButtonItem26,
            this.bbiBarCodeMapping,
            this.barButtonItem30,
            this.bbiCycleCounting,
            this.bbiMailConfiguration,
            this.bbiRFIDUnassign,
            this.bbiRFIDRetagging,
            this.bbiEditRecBill,
            this.bbiForceGC,
            this.bbiRegisterDataPortalClient,
            this.bbiCheckForUpdates,
            this.bbiNewServiceRequest,
            this.bbiPODetails,
            this.bbiItemSupplierDetails,
            this.bbiRFIDTagStatus,
            this.bbiRFIDDeviceStatus,
            this.bbiUploadFile,
            this.bbiRequests,
            this.bbiApproveRequests,
            this.bbiRequestNotifications,
            this.bbiRequestReports,
            this.bbiRequestReasonCodes,
            this.bbiRequestsExternal,
            this.bbiProstockManager,
            this.bbiRequestDetails,
            this.bbiCNSOptions,
            this.bsiSite,
            this.beiEnableGridAutoFilter,
            this.bbiRptCommonNumber,
            this.bbiSecurityAuditHistory,
            this.bbiATROptionMetadata,
            this.bbiATROptionTemplate,
            this.bbiLimitGroups,
            this.bbiItemLimits,
            this.bbiRFIDRptLabel,
            this.bbiOffsiteNeeds,
            this.bbiIntersiteTransfers,
            this.bbiToolBag,
            this.bbiKeywordManagement,
            this.beiEnableGridFindPanel,
            this.bbiDeviceStatus,
            this.bbiAPISessions});
            this.ribbon.LargeImages = this.imageCollection1;
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 373;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpHome,
            this.rpSystem,
            this.rbActions,
            this.rpPM,
            this.rpPurchasing,
            this.rpReports,
            this.rpHelp});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemProgressBar1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemProgressBar2,
            this.repositoryItemMemoEdit1,
            this.repositoryItemProgressBar3,
            this.repositoryItemProgressBar4,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemCheckEdit5,
            this.repositoryItemCheckEdit4,
            this.repositoryItemTextEdit2,
            this.repositoryItemCheckEdit3});
            this.ribbon.Size = new System.Drawing.Size(1271, 143);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.SelectedPageChanging += new DevExpress.XtraBars.Ribbon.RibbonPageChangingEventHandler(this.ribbon_SelectedPageChanging);
            // 
            // appMainMenu
            // 
            this.appMainMenu.ItemLinks.Add(this.bbiDataSrc);
            this.appMainMenu.ItemLinks.Add(this.bbiLicensing);
            this.appMainMenu.ItemLinks.Add(this.bbiSignOff);
            this.appMainMenu.ItemLinks.Add(this.bbiSignOnNew);
            this.appMainMenu.ItemLinks.Add(this.bbiValviVikHome, true);
            this.appMainMenu.ItemLinks.Add(this.bbiCMHelp);
            this.appMainMenu.ItemLinks.Add(this.bbiAbout);
            this.appMainMenu.ItemLinks.Add(this.bbiExit, true);
            this.appMainMenu.Name = "appMainMenu";
            this.appMainMenu.Ribbon = this.ribbon;
            this.appMainMenu.Popup += new System.EventHandler(this.bsiFile_Popup);
            // 
            // bbiDataSrc
            // 
            this.bbiDataSrc.Caption = "Data Source...";
            this.bbiDataSrc.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiDataSrc.Description = "Change current data source.";
            this.bbiDataSrc.Hint = "Change current data source.";
            this.bbiDataSrc.Id = 27;
            this.bbiDataSrc.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.database_16;
            this.bbiDataSrc.Name = "bbiDataSrc";
            this.bbiDataSrc.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            this.bbiDataSrc.Tag = "DataSourceChange";
            this.bbiDataSrc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiLicensing
            // 
            this.bbiLicensing.Caption = "Licensing...";
            this.bbiLicensing.CategoryGuid = new System.Guid("cb29472e-a93e-469e-a0ab-7e0ef63c30f5");
            this.bbiLicensing.Hint = "Licensing ";
            this.bbiLicensing.Id = 148;
            this.bbiLicensing.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiLicensing.ImageOptions.Image")));
            this.bbiLicensing.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiLicensing.ImageOptions.LargeImage")));
            this.bbiLicensing.Name = "bbiLicensing";
            this.bbiLicensing.Tag = "LicenseStatus";
            // 
            // bbiSignOff
            // 
            this.bbiSignOff.Caption = "Sign Off";
            this.bbiSignOff.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiSignOff.Description = "Sign current user off.";
            this.bbiSignOff.Hint = "Sign current user off.";
            this.bbiSignOff.Id = 23;
            this.bbiSignOff.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.user_id_close_16;
            this.bbiSignOff.Name = "bbiSignOff";
            this.bbiSignOff.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            this.bbiSignOff.Tag = "SignOffUser";
            this.bbiSignOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiSignOnNew
            // 
            this.bbiSignOnNew.Caption = "Sign On...";
            this.bbiSignOnNew.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiSignOnNew.Description = "Sign a new user on to CM.";
            this.bbiSignOnNew.Hint = "Sign a new user on to CM.";
            this.bbiSignOnNew.Id = 22;
            this.bbiSignOnNew.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.user_id_add_16;
            this.bbiSignOnNew.Name = "bbiSignOnNew";
            this.bbiSignOnNew.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            this.bbiSignOnNew.Tag = "SignOnNewUser";
            this.bbiSignOnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiValviVikHome
            // 
            this.bbiValviVikHome.Caption = "CribMaster Home Page...";
            this.bbiValviVikHome.CategoryGuid = new System.Guid("cb29472e-a93e-469e-a0ab-7e0ef63c30f5");
            this.bbiValviVikHome.Hint = "Go to CribMaster\'s Internet home page.";
            this.bbiValviVikHome.Id = 150;
            this.bbiValviVikHome.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.home_32;
            this.bbiValviVikHome.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.home_32;
            this.bbiValviVikHome.Name = "bbiValviVikHome";
            this.bbiValviVikHome.Tag = "";
            this.bbiValviVikHome.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ValviVikHomePage);
            // 
            // bbiCMHelp
            // 
            this.bbiCMHelp.Caption = "CribMaster Help";
            this.bbiCMHelp.CategoryGuid = new System.Guid("cb29472e-a93e-469e-a0ab-7e0ef63c30f5");
            this.bbiCMHelp.Hint = "CribMaster help";
            this.bbiCMHelp.Id = 146;
            this.bbiCMHelp.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.help_32;
            this.bbiCMHelp.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.help_32;
            this.bbiCMHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.bbiCMHelp.Name = "bbiCMHelp";
            this.bbiCMHelp.Tag = "CribMasterHelp";
            // 
            // bbiAbout
            // 
            this.bbiAbout.Caption = "About CribMaster...";
            this.bbiAbout.CategoryGuid = new System.Guid("cb29472e-a93e-469e-a0ab-7e0ef63c30f5");
            this.bbiAbout.Hint = "About CribMaster";
            this.bbiAbout.Id = 149;
            this.bbiAbout.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.info_32;
            this.bbiAbout.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.info_32;
            this.bbiAbout.Name = "bbiAbout";
            this.bbiAbout.Tag = "AboutBox";
            // 
            // bbiExit
            // 
            this.bbiExit.Caption = "Exit";
            this.bbiExit.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiExit.Description = "Exit CribMaster";
            this.bbiExit.Hint = "Exit CribMaster";
            this.bbiExit.Id = 6;
            this.bbiExit.ImageOptions.LargeImageIndex = 1;
            this.bbiExit.Name = "bbiExit";
            this.bbiExit.Tag = "ApplicationExit";
            this.bbiExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // CMBarAndDockCntrl
            // 
            this.CMBarAndDockCntrl.AppearancesBar.ItemsFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.CMBarAndDockCntrl.LookAndFeel.SkinName = "Glass Oceans";
            this.CMBarAndDockCntrl.PropertiesBar.AllowLinkLighting = false;
            this.CMBarAndDockCntrl.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.CMBarAndDockCntrl.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // imgColSm
            // 
            this.imgColSm.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgColSm.ImageStream")));
            // 
            // bbiChangeUser
            // 
            this.bbiChangeUser.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiChangeUser.Caption = "Change Users";
            this.bbiChangeUser.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiChangeUser.Description = "Logs the current CM user off and logs another user on";
            this.bbiChangeUser.DropDownControl = this.pMnuChgUsers;
            this.bbiChangeUser.Hint = "Switch to a different CM User";
            this.bbiChangeUser.Id = 13;
            this.bbiChangeUser.ImageOptions.LargeImageIndex = 10;
            this.bbiChangeUser.Name = "bbiChangeUser";
            this.bbiChangeUser.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiChangeUser.Tag = "ChangeUser";
            this.bbiChangeUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // pMnuChgUsers
            // 
            this.pMnuChgUsers.MenuCaption = "Recent CM Users";
            this.pMnuChgUsers.Name = "pMnuChgUsers";
            this.pMnuChgUsers.Ribbon = this.ribbon;
            this.pMnuChgUsers.ShowCaption = true;
            this.pMnuChgUsers.Popup += new System.EventHandler(this.pMnuChgUsers_Popup);
            // 
            // blciActions
            // 
            this.blciActions.Caption = "Actions";
            this.blciActions.CategoryGuid = new System.Guid("e2e45d05-1f55-4b57-86fd-239560e95d86");
            this.blciActions.Id = 17;
            this.blciActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiIssueItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRetItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiFindItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiReservtns),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPickItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiBinToPRwk, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPRwkToBin),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPRwkToSup),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCycleCount, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiActAdvanced, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiGaugeToCal, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiGaugesFromCal),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiImpBatchTrans, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRecBatchTrans)});
            this.blciActions.Name = "blciActions";
            // 
            // bbiIssueItem
            // 
            this.bbiIssueItem.Caption = "Issue Item...";
            this.bbiIssueItem.CategoryGuid = new System.Guid("e2e45d05-1f55-4b57-86fd-239560e95d86");
            this.bbiIssueItem.Hint = "Issue Items";
            this.bbiIssueItem.Id = 86;
            this.bbiIssueItem.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.Issue_Items_16;
            this.bbiIssueItem.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.Issue_Items_32;
            this.bbiIssueItem.Name = "bbiIssueItem";
            this.bbiIssueItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiIssueItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText)));
            this.bbiIssueItem.Tag = "IssueItems";
            this.bbiIssueItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiRetItem
            // 
            this.bbiRetItem.Caption = "Return Item...";
            this.bbiRetItem.CategoryGuid = new System.Guid("e2e45d05-1f55-4b57-86fd-239560e95d86");
            this.bbiRetItem.Hint = "Return Items";
            this.bbiRetItem.Id = 87;
            this.bbiRetItem.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.return_items_16;
            this.bbiRetItem.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.return_items_32;
            this.bbiRetItem.Name = "bbiRetItem";
            this.bbiRetItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            this.bbiRetItem.Tag = "ReturnItems";
            this.bbiRetItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiFindItem
            // 
            this.bbiFindItem.Caption = "Find Item...";
            this.bbiFindItem.CategoryGuid = new System.Guid("e2e45d05-1f55-4b57-86fd-239560e95d86");
            this.bbiFindItem.Hint = "Find Item";
            this.bbiFindItem.Id = 88;
            this.bbiFindItem.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.find_item_16;
            this.bbiFindItem.Name = "bbiFindItem";
            this.bbiFindItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            this.bbiFindItem.Tag = "ShowItemLocation";
            // 
            // bbiReservtns
            // 
            this.bbiReservtns.Caption = "Reservations...";
            this.bbiReservtns.CategoryGuid = new System.Guid("e2e45d05-1f55-4b57-86fd-239560e95d86");
            this.bbiReservtns.Hint = "Reservations";
            this.bbiReservtns.Id = 89;
            this.bbiReservtns.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.reservations_16;
            this.bbiReservtns.Name = "bbiReservtns";
            this.bbiReservtns.Tag = "ReservationList";
            // 
            // bbiPickItem
            // 
            this.bbiPickItem.Caption = "Pick Item...";
            this.bbiPickItem.CategoryGuid = new System.Guid("e2e45d05-1f55-4b57-86fd-239560e95d86");
            this.bbiPickItem.Hint = "Pick item";
            this.bbiPickItem.Id = 90;
            this.bbiPickItem.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.picker_16;
            this.bbiPickItem.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.picker_32;
            this.bbiPickItem.Name = "bbiPickItem";
            this.bbiPickItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            this.bbiPickItem.Tag = "PickItem";
            // 
            // bbiBinToPRwk
            // 
            this.bbiBinToPRwk.Caption = "Bin To Pending Rework...";
            this.bbiBinToPRwk.CategoryGuid = new System.Guid("e2e45d05-1f55-4b57-86fd-239560e95d86");
            this.bbiBinToPRwk.Hint = "Move bin quantity to pending rework";
            this.bbiBinToPRwk.Id = 91;
            this.bbiBinToPRwk.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.bin_to_rework_16;
            this.bbiBinToPRwk.Name = "bbiBinToPRwk";
            this.bbiBinToPRwk.Tag = "BinToRework";
            this.bbiBinToPRwk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiPRwkToBin
            // 
            this.bbiPRwkToBin.Caption = "Pending Rework Back To Bin...";
            this.bbiPRwkToBin.CategoryGuid = new System.Guid("e2e45d05-1f55-4b57-86fd-239560e95d86");
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
    }
}
