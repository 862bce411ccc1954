#if DEVDEBUG
#define TESTALT
#endif
using System;
using System.ComponentModel;
using System.Windows.Forms;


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
using ValviVik.CribMaster.BOL.Util;

using ValviVik.CribMaster.Data.Util;

using ValviVik.CribMaster.Util;

using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Util;
using static ValviVik.CribMaster.UI.Util.LicensingHelper;
using ValviVik.CribMaster.UI.Mdi;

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

        private DevExpress.XtraBars.Ribbon.ApplicationMenu appMainMenu;
        private DevExpress.XtraBars.BarButtonItem bbiExit;
        private DevExpress.XtraBars.BarButtonItem bbiSignOnNew;
        private DevExpress.XtraBars.BarButtonItem bbiSignOff;
        private DevExpress.XtraBars.BarButtonItem bbiDataSrc;
        private DevExpress.XtraBars.BarButtonItem bbiCMHelp;
        private DevExpress.XtraBars.BarButtonItem bbiLicensing;
        private DevExpress.XtraBars.BarButtonItem bbiAbout;
        private DevExpress.XtraBars.BarButtonItem bbiValviVikHome;
        private DevExpress.XtraBars.BarButtonItem JimTest;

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
