#if DEVDEBUG
#define TESTALT
#endif
using System;
using System.ComponentModel;
using System.Windows.Forms;

using CPComp;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraEditors.Controls;
using Microsoft.Win32;

using Csla;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.AttributeMap;
using ValviVik.CribMaster.BOL.CustomAttributes;
using ValviVik.CribMaster.BOL.CustomTypes;
using ValviVik.CribMaster.BOL.PMModels;
using ValviVik.CribMaster.BOL.Security;
using ValviVik.CribMaster.BOL.Util;

using ValviVik.CribMaster.Data.DataObjects;
using ValviVik.CribMaster.Data.DataPortals;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Struct;

using ValviVik.CribMaster.Util;

using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Util.LicensingHelper;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Wizards;

using ValviVik.CPPNativeProxy;

namespace ValviVik.CribMaster.App
{
    public partial class RibbonFormAlt1 : RibbonForm, IBarCodeClient
    {
        #region Barcode
        private ValviVik.CPPNativeProxy.BarCodeParsingManager _BarCoder;
        private ValviVik.CribMaster.BOL.Util.BarCodeResolver _BarCoderResolver;
        private System.Windows.Forms.Timer _messageTimer;
        private LicensingHelper.AutoRefreshLicense _licenseRefresher;

        public string _initialSkinName;
        public string _initialCaption;

        private static RibbonFormAlt1 _mainForm;

        private System.Windows.Forms.Timer _inactiveTimer;
        private System.Windows.Forms.IMessageFilter _filter;
        private int _nMaxTickCount;
        private int _nTick;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpHome;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu appMainMenu;
        private DevExpress.XtraBars.BarButtonItem bbiExit;
        private DevExpress.XtraBars.BarButtonItem bbiChangeUser;
        private DevExpress.XtraBars.PopupMenu pMnuUserDefTables;
        private DevExpress.XtraBars.BarLinkContainerItem blciActions;
        private DevExpress.XtraBars.BarLinkContainerItem blciMaintenance;
        private DevExpress.XtraBars.BarLinkContainerItem blciReports;
        private DevExpress.XtraBars.BarLinkContainerItem blciHelp;
        private DevExpress.XtraBars.BarButtonItem bbiSignOnNew;
        private DevExpress.XtraBars.BarButtonItem bbiSignOff;
        private DevExpress.XtraBars.BarButtonItem bbiChgPasswd;
        private DevExpress.XtraBars.BarButtonItem bbiLocalOpts;
        private DevExpress.XtraBars.BarButtonItem bbiDataSrc;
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
        private DevExpress.XtraBars.BarButtonItem bbiCameraDefinitions;
        private DevExpress.XtraBars.BarButtonItem bbiBackupDB;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem bbiReImpRptSched;
        private DevExpress.XtraBars.BarButtonItem bbiSysStatus;
        private DevExpress.XtraBars.BarButtonItem bbiAtrStatus;
        private DevExpress.XtraBars.BarButtonItem bbiBroadcastMsg;
        private DevExpress.XtraBars.BarButtonItem bbiSendFaxEmail;
        private DevExpress.XtraBars.BarButtonItem bbiPrtSetup;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpSystem;
        private DevExpress.XtraBars.Ribbon.RibbonPage rbActions;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpPM;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpPurchasing;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpReports;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpHelp;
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
        private DevExpress.XtraBars.BarButtonItem bbiCraftCodes;
        private DevExpress.XtraBars.BarButtonItem bbiStatusCodes;
        private DevExpress.XtraBars.BarButtonItem bbiPoDetCodes;
        private DevExpress.XtraBars.BarButtonItem cribGroups;
        private DevExpress.XtraBars.BarSubItem bsiCustFieldCodes;
        private DevExpress.XtraBars.BarButtonItem bbiXRefCodes;
        private DevExpress.XtraBars.BarButtonItem bbiAlerts;
        private DevExpress.XtraBars.BarButtonItem bbiCMSvrLog;
        private DevExpress.XtraBars.BarButtonItem bbiIssueItem;
        private DevExpress.XtraBars.BarButtonItem bbiRetItem;
        private DevExpress.XtraBars.BarButtonItem bbiFindItem;
        private DevExpress.XtraBars.BarButtonItem bbiReservtns;
        private DevExpress.XtraBars.BarButtonItem bbiPickItem;
        private DevExpress.XtraBars.BarButtonItem bbiBinToPRwk;
        private DevExpress.XtraBars.BarButtonItem bbiPRwkToBin;
        private DevExpress.XtraBars.BarButtonItem bbiPRwkToSup;
        private DevExpress.XtraBars.BarButtonItem bbiCycleCount;
        private DevExpress.XtraBars.BarButtonItem bbiGaugeToCal;
        private DevExpress.XtraBars.BarSubItem bsiActAdvanced;
        private DevExpress.XtraBars.BarButtonItem bbiGaugesFromCal;
        private DevExpress.XtraBars.BarButtonItem bbiImpBatchTrans;
        private DevExpress.XtraBars.BarButtonItem bbiRecalcAllBins;
        private DevExpress.XtraBars.BarButtonItem bbiCancelBinRecalc;
        private DevExpress.XtraBars.BarButtonItem bbiRecalcAllGuageDates;
        private DevExpress.XtraBars.BarButtonItem bbiSyncIntersiteXfers;
        private DevExpress.XtraBars.BarButtonItem bbiRebldWOResvs;
        private DevExpress.XtraBars.BarButtonItem bbiRecBatchTrans;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgUser;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFileDatabase;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgGeneral;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgItems;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgWO;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgHelp;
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
        private DevExpress.XtraBars.BarButtonItem bbiCMHelp;
        private DevExpress.XtraBars.BarButtonItem bbiUsingHelp;
        private DevExpress.XtraBars.BarButtonItem bbiLicensing;
        private DevExpress.XtraBars.BarButtonItem bbiAbout;
        private DevExpress.XtraBars.BarButtonItem bbiValviVikHome;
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
        private DevExpress.XtraBars.BarButtonItem bbiAddtlRpts;
        private DevExpress.XtraBars.BarSubItem bsiMoreRpts;
        private DevExpress.XtraBars.BarButtonItem bbiSchedRpts;
        private DevExpress.XtraBars.BarButtonItem bbiRptAnalyzer;
        private DevExpress.XtraBars.BarButtonItem bbiPrtPOs;
        private DevExpress.XtraBars.BarButtonItem bbiPODetRpts;
        private DevExpress.XtraBars.BarButtonItem bbiPORpts;
        private DevExpress.XtraBars.BarButtonItem bbiRptPrtXfer;
        private DevExpress.XtraBars.BarButtonItem bbiRptLotNum;
        private DevExpress.XtraBars.BarButtonItem bbiRptEvtLog;
        private DevExpress.XtraBars.BarButtonItem bbiItemsRwk;
        private DevExpress.XtraBars.BarButtonItem bbiItemsChkdOut;
        private DevExpress.XtraBars.BarButtonItem bbiSerialItem;
        private DevExpress.XtraBars.BarButtonItem bbiRptBinLbl;
        private DevExpress.XtraBars.BarButtonItem bbiRptEmplCard;
        private DevExpress.XtraBars.BarButtonItem bbiRptSerLbl;
        private DevExpress.XtraBars.BarButtonItem bbiRptTrans;
        private DevExpress.XtraBars.BarButtonItem bbiRptRcpt;
        private DevExpress.XtraBars.BarButtonItem bbiRptRedFlag;
        private DevExpress.XtraBars.BarButtonItem bbiRptCyCnt;
        private DevExpress.XtraBars.BarButtonItem bbiRptExp;
        private DevExpress.XtraBars.BarButtonItem bbiRptResv;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFileExit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgLocations;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgGauges;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOther;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgCodes;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPMMore;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupPM;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgProcData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgProcXfer;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgXMLEDI;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraBars.BarButtonGroup bbgCurrentUsers;
        private DevExpress.XtraBars.PopupMenu ppmFile;
        private DevExpress.Utils.ImageCollection imgColSm;
        private DevExpress.Utils.ImageCollection imgColLg;
        private DevExpress.XtraBars.BarAndDockingController CMBarAndDockCntrl;
        private DevExpress.XtraBars.Docking.DockManager CMDockMgr;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private BackgroundMDIMgr CMTabbedMdiMgr;
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiSkins;
        private System.Windows.Forms.TreeView treeView1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgProcReports;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAppearance;
        private DevExpress.XtraBars.BarSubItem blciViewLogs;
        private DevExpress.XtraBars.BarEditItem beiBrdcstMsg;
        private DevExpress.XtraBars.BarButtonItem bbiForceGlobalMsg;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.PopupMenu pMnuBrdcstMsg;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgUserDefRpts;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.PopupMenu pMnuChgUsers;
        private DevExpress.XtraBars.BarButtonGroup bbpCribOptions;
        private DevExpress.XtraBars.BarLinkContainerItem blciWORpts;
        private DevExpress.XtraBars.BarEditItem beiShowInactive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRpts;
        private DevExpress.XtraBars.BarLinkContainerItem blciLabels;
        private DevExpress.XtraBars.BarStaticItem bsiStatusMsg;
        private DevExpress.XtraBars.BarStaticItem bsiSBCrib;
        private DevExpress.XtraBars.BarStaticItem bsiSBDatabase;
        private DevExpress.XtraBars.BarStaticItem bsiSBCapsLock;
        private DevExpress.XtraBars.BarStaticItem bsiSBNumLock;
        private ValviVik.CribMaster.UI.Explorer explorer1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar3;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar4;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraBars.BarStaticItem bsiUser;
        private DevExpress.XtraBars.BarEditItem barSignOffList;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarSubItem bsiTest;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarButtonItem barButtonReportInventory;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup reportsPage2;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.PopupMenu popupMenu2;
        public DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem barButtonItem37;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPMReports;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup reportsGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup reportsGroup4;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCraftCodes;
        private DevExpress.XtraBars.BarButtonItem barButtonItemActionCodes;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReasonCodes;
        private DevExpress.XtraBars.BarButtonItem barButtonItemWOLocationCodes;
        private DevExpress.XtraBars.BarButtonItem barButtonItem28;
        private DevExpress.XtraBars.BarButtonItem barButtonItem29;
        private DevExpress.XtraBars.BarButtonItem barButtonItem32;
        private DevExpress.XtraBars.BarButtonItem barButtonItem35;
        private DevExpress.XtraBars.BarButtonItem bbiTransReasonCodes;
        private DevExpress.XtraBars.BarButtonItem bbiPODetailReasonCodes;
        private DevExpress.XtraBars.BarSubItem bsiOtherCodes;
        private DevExpress.XtraBars.BarButtonItem bbiItemStatusCodes;
        private DevExpress.XtraBars.BarButtonItem bbiStatusReasonCodes;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgWOObjects;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgWOs;
        private DevExpress.XtraBars.BarSubItem bsiOptions;
        private DevExpress.XtraBars.BarButtonItem bbiConfigurationOptions;
        private DevExpress.XtraBars.BarButtonItem bbiPMOptions;
        private DevExpress.XtraBars.BarButtonItem bbiSiteOptions;
        private DevExpress.XtraBars.BarButtonItem bbiOrderingOptions;
        private DevExpress.XtraBars.BarButtonItem bbiUserDefinedFieldOptions;
        private DevExpress.XtraBars.BarButtonItem bbiPerformanceOptions;
        private DevExpress.XtraBars.BarButtonItem bbiInventoryGroupsOptions;
        private DevExpress.XtraBars.BarSubItem bsiCustomFieldCodes;
        private DevExpress.XtraBars.BarButtonItem JimTest;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup reportsGroup5;
        private DevExpress.XtraBars.BarButtonItem bbiScheduledReports;
        private DevExpress.XtraBars.BarButtonItem bbiResetColumns;
        private DevExpress.XtraBars.PopupMenu popupMenu3;
        private DevExpress.XtraBars.BarSubItem bsiPreferences;
        private DevExpress.XtraBars.BarStaticItem bsiBroadCastMessage;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarEditItem bciVirtualGridMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraBars.BarEditItem beiShowStartPage;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarButtonItem bbiBarCodeMapping;
        private DevExpress.XtraBars.BarButtonItem barButtonItem26;
        private DevExpress.XtraBars.BarButtonItem barButtonItem30;
        private DevExpress.XtraBars.BarButtonItem bbiCycleCounting;
        private DevExpress.XtraBars.BarButtonItem bbiMailConfiguration;
        private DevExpress.XtraBars.BarButtonItem bbiRFIDUnassign;
        private DevExpress.XtraBars.BarButtonItem bbiRFIDRetagging;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRecoveryBilling;
        private DevExpress.XtraBars.BarButtonItem bbiEditRecBill;
        private DevExpress.XtraBars.BarButtonItem bbiForceGC;
        private DevExpress.XtraBars.BarButtonItem bbiRegisterDataPortalClient;
        private DevExpress.XtraBars.BarButtonItem bbiCheckForUpdates;
        private DevExpress.XtraBars.BarButtonItem bbiNewServiceRequest;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPurchActions;
        private DevExpress.XtraBars.BarButtonItem bbiPODetails;
        private DevExpress.XtraBars.BarButtonItem bbiItemSupplierDetails;
        private DevExpress.XtraBars.BarButtonItem bbiRFIDTagStatus;
        private DevExpress.XtraBars.BarButtonItem bbiRFIDDeviceStatus;
        private DevExpress.XtraBars.BarButtonItem bbiRequests;
        private DevExpress.XtraBars.BarButtonItem bbiApproveRequests;
        private DevExpress.XtraBars.BarButtonItem bbiUploadFile;
        private DevExpress.XtraBars.BarButtonItem bbiRequestNotifications;
        private DevExpress.XtraBars.BarButtonItem bbiRequestReports;
        private DevExpress.XtraBars.BarButtonItem bbiRequestReasonCodes;
        private DevExpress.XtraBars.BarButtonItem bbiRequestsExternal;
        private DevExpress.XtraBars.BarButtonItem bbiProstockManager;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupHomeActions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRequests;
        private DevExpress.XtraBars.BarButtonItem bbiRequestDetails;
        private DevExpress.XtraBars.BarButtonItem bbiCNSOptions;
        private DevExpress.XtraBars.BarStaticItem bsiSite;
        private DevExpress.XtraBars.BarEditItem beiEnableGridAutoFilter;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarButtonItem bbiRptCommonNumber;
        private DevExpress.XtraBars.BarButtonItem bbiSecurityAuditHistory;
        private DevExpress.XtraBars.BarButtonItem bbiATROptionMetadata;
        private DevExpress.XtraBars.BarButtonItem bbiATROptionTemplate;
        private DevExpress.XtraBars.BarButtonItem bbiLimitGroups;
        private DevExpress.XtraBars.BarButtonItem bbiItemLimits;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgItemLimits;
        private DevExpress.XtraBars.BarButtonItem bbiRFIDRptLabel;
        private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerLeft;
        private DevExpress.XtraBars.BarButtonItem bbiOffsiteNeeds;
        private DevExpress.XtraBars.BarButtonItem bbiIntersiteTransfers;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgDW;
        private DevExpress.XtraBars.BarButtonItem bbiToolBag;
        private DevExpress.XtraBars.BarButtonItem bbiKeywordManagement;
        private DevExpress.XtraBars.BarEditItem beiEnableGridFindPanel;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraBars.BarButtonItem bbiDeviceStatus;
        private DevExpress.XtraBars.BarButtonItem bbiAPISessions;

        public static RibbonFormAlt1 MainForm
        {
            get { return _mainForm; }
        }

        public RibbonFormAlt1()
        {
            _mainForm = this;

            InitializeComponent();

            UIController.Attach(this, this.CMTabbedMdiMgr);
            UIController.DockMgr = this.CMDockMgr;

            
            InitSkinGallery();
            SetCurrentSkin("Office 2013 Light Gray");
            this.CMTabbedMdiMgr.ClosePageButtonShowMode = ClosePageButtonShowMode.InActiveTabPageHeaderAndOnMouseHover;

            /// BAR CODE CODE
            _BarCoder = new BarCodeParsingManager();

            _BarCoderResolver = new ValviVik.CribMaster.BOL.Util.BarCodeResolver();
            _BarCoderResolver.Reset();
            BarCodeParsingManager._nTimeOut = ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Settings", "BarcodeTimeOut", 500);
            BarCodeParsingManager._bUnmappedBarCodeOption = ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Settings", "BarCodeUnmappedOption", false);
            BarCodeParsingManager._bRFIDAlert = ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Settings", "BarCodeEnableRFID", true);
            BarCodeParsingManager._bVK_PacketIsTrigger = ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Settings", "BarCodeEnableUnicode", false);
            _BarCoder.SetHook(this.Handle, AppDomain.GetCurrentThreadId());
            BarCodeParsingManager.OnBarCode += OnBarCode_EventHandler;
            BarCodeParsingManager.OnPreprocessBarCode += OnPreprocessBarCode_EventHandler;
            BarCodeParsingManager.OnQueryBarCode += OnQueryBarCode_EventHandler;
            BarCodeParsingManager.OnSendAsKeyboard += OnSendAsKeyBoard_EventHandler;
            BarCodeParsingManager.OnSendAsKeyboardDefault += OnSendAsKeyBoard_EventHandler;

            bbiItemSupplierDetails.Visibility = BarItemVisibility.Never;

            ContextHelper.CribChanged += new EventHandler(ContextHelper_CribChanged);

            Application.Idle += new EventHandler(Application_Idle);
            GridViewManager.IsAutoPopulate = true;

            _initialCaption = this.Text;
            if ("TRUE".Equals(System.Configuration.ConfigurationManager.AppSettings["EnableLogging"], StringComparison.CurrentCultureIgnoreCase))
            {
                log4net.Config.XmlConfigurator.Configure();
            }
        }// ctor

        public void SuspendBarcodeHook()
        {
            BarCodeParsingManager.DetachHook();
        }
        public void ResumeBarcodeHook()
        {
            _BarCoder.SetHook(this.Handle, AppDomain.GetCurrentThreadId());
        }
        #endregion Barcode
    }
}
