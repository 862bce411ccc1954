/*
 * Runs the main ribbon window's startup and keeps its status bar and ribbon in step with the
 * session. OnLoad builds the skin items, reads the client registration file, hooks the
 * user-manager and data-source events, and wires the data and business layers before calling
 * Initialize. Initialize loads the data source and checks the minimum allowed version. It then
 * builds menus from database settings and signs on, either automatically from the Windows account
 * or through a timer-driven dialog. Later handlers react to user switches, crib changes, custom
 * grid views, save errors and idle passes, reusing the profile and global settings read here.
 */
namespace ValviVik.CribMaster.App
{
    #region using
    using System;
    using System.Windows.Forms;
    using System.Data;
    using System.IO;
    using System.Security.Principal;
    using System.Security.Permissions;
    using System.Threading;
    using System.ComponentModel;
    using System.Configuration;
    using System.Reflection;
    using DevExpress.Utils;
    using DevExpress.Skins;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon.Helpers;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars.Ribbon.ViewInfo;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTab;
    using DevExpress.XtraBars.Docking;
    using ValviVik.CribMaster.App.Properties;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.Utils.Menu;

    using ValviVik.CPPNativeProxy;
    using ValviVik.CribMaster.Util;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Util;
    using ValviVik.CribMaster.BOL;
    using ValviVik.CribMaster.BOL.Properties;
    using ValviVik.CribMaster.UI;
    using ValviVik.CribMaster.UI.Commands;
    using ValviVik.CribMaster.UI.Controls;
    using ValviVik.CribMaster.UI.Mdi;
    using ValviVik.CribMaster.BOL.WxUser;
    using WxUser = ValviVik.CribMaster.BOL.WxUser;
    using ValviVik.CribMaster.BOL.Managers;
    using ValviVik.CribMaster.BOL.Managers.ReportDesigner;
    using WORMapper = Csla.WORMapper;
    using Timer = System.Windows.Forms.Timer;
    #endregion

    public partial class RibbonFormAlt1 : DevExpress.XtraBars.Ribbon.RibbonForm, IBarCodeClient
    {
        /// <summary>
        /// Raised through OnTabHeaderLocationChanged once a signed-on user's profile has set the
        /// MDI tab header location.
        /// </summary>
        public event EventHandler TabHeaderLocationChanged;

        #region CurrentUpdater
        /// <summary>
        /// Ends the application as soon as the updater reports that downloads have finished;
        /// nothing else in this window runs afterwards.
        /// </summary>
        private void CurrentUpdater_DownloadUpdatesComplete(object sender, ValviVik.CribMaster.Util.AutoUpdaterEventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// The return code is shown as eight lowercase hex digits, so a code of 26 appears as
        /// 0000001a.
        /// </summary>
        private void CurrentUpdater_ApplyingUpdatesComplete(object sender, ValviVik.CribMaster.Util.AutoUpdaterEventArgs e)
        {
            ValviVik.CribMaster.UI.WxMessageBox.Show(string.Format("Applying Updates return code: {0}",
                                                    e.ReturnCode.ToString("x8")));
        }
        #endregion //CurrentUpdater

        #region Application
        /// <summary>
        /// Only refreshes the two lock-key indicators, which is cheap enough to repeat on every
        /// idle notification.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            ShowNumLock();
            ShowCapsLock();
        }
        #endregion //Application

        #region ShowCapsLock/ShowNumLock
        /// <summary>
        /// When Caps Lock is off the caption is cleared rather than the item hidden, so the status
        /// bar layout does not shift.
        /// </summary>
        private void ShowCapsLock()
        {
            if (Control.IsKeyLocked(Keys.Capital))
            {
                bsiSBCapsLock.Caption = "CAP";
            }
            else
            {
                bsiSBCapsLock.Caption = string.Empty;
            }
        }

        /// <summary>
        /// Same pattern as ShowCapsLock: "NUM" while Num Lock is on, an empty caption otherwise.
        /// </summary>
        private void ShowNumLock()
        {
            if (Control.IsKeyLocked(Keys.NumLock))
            {
                bsiSBNumLock.Caption = "NUM";
            }
            else
            {
                bsiSBNumLock.Caption = string.Empty;
            }
        }
        #endregion //ShowCapsLock/ShowNumLock

        #region ContextHelper_CribChanged
        /// <summary>
        /// The crib caption comes from ContextHelper, while the site comes from Crib.CurrentCrib; a
        /// null crib is treated as the "DEFAULT" site.
        /// </summary>
        private void ContextHelper_CribChanged(object sender, EventArgs e)
        {
            bsiSBCrib.Caption = String.Format("Crib {0}", ContextHelper.CurrentCrib);
            string siteID = Crib.CurrentCrib == null ? "DEFAULT" : Crib.CurrentCrib.SiteID;
            // The comparison starts from the literal, so a null SiteID does not throw; the site
            // item appears for any value other than "DEFAULT".
            if (!"DEFAULT".Equals(siteID))
            {
                bsiSite.Caption = siteID;
                bsiSite.Visibility = BarItemVisibility.Always;
            }
            else
            {
                bsiSite.Visibility = BarItemVisibility.Never;
            }
        }
        #endregion //ContextHelper_CribChanged

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs before the splash so the status bar already shows the build number.
            ShowAssemblyVersion();

            // The splash appears unless the command line carries -NOSPLASH; it is closed later in
            // Initialize, after automatic sign-on has been tried.
            if (!CommandLineManager.Global.HasSwitch("-NOSPLASH"))
            {
                Splash.ShowSplashScreen();
            }

            #region Skins
            // Adds one unchecked check item to the ribbon for each registered skin, with the skin
            // name in Tag so a click handler can apply it.
            foreach (DevExpress.Skins.SkinContainer cnt in DevExpress.Skins.SkinManager.Default.Skins)
            {
                BarItem bi = ribbon.Items.CreateCheckItem(cnt.SkinName, false);
                bi.Tag = cnt.SkinName;
            }
            #endregion //Skins

            // Must come before CheckRemoteContext, which only acts when this call has put an "RDC"
            // entry into the client context.
            LoadClientRegistration();

            // Captures the skin in effect before any user signs on; UserManager_AfterSwitchUser
            // restores it when no authenticated user is left.
            _initialSkinName = UserLookAndFeel.Default.ActiveSkinName;

            #region Hook Events
            // These handlers are attached before Initialize because Initialize loads the data
            // source and logs a user in, and both raise these events.
            ValviVik.CribMaster.UI.WxSystem.UserManager.UserLogOn += new ValviVik.CribMaster.UI.UserManager.UserManagerEventHandler(UserManager_UserLogOn);
            ValviVik.CribMaster.UI.WxSystem.UserManager.CurrentUserChanging += new ValviVik.CribMaster.UI.UserManager.UserManagerEventHandler(UserManager_BeforeSwitchUser);
            ValviVik.CribMaster.UI.WxSystem.UserManager.CurrentUserChanged += new ValviVik.CribMaster.UI.UserManager.UserManagerEventHandler(UserManager_AfterSwitchUser);
            ValviVik.CribMaster.UI.WxSystem.UserManager.UserLogOff += new ValviVik.CribMaster.UI.UserManager.UserManagerEventHandler(UserManager_UserLogOff);
            ValviVik.CribMaster.UI.WxSystem.AfterLoadDataSource += new ValviVik.CribMaster.UI.WxSystem.SystemEventHandler(WxSystem_AfterLoadDataSource);
            #endregion //Hook Events

            #region Initialize Settings
            // The role, schema-upgrade hook and managers are set up here so they exist before
            // WxSystem.LoadDataSource runs inside Initialize.
            ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.CribMaster;
            ValviVik.CribMaster.Data.Schema.SchemaChangeMgr.SchemaUpgradeInterface = ValviVik.CribMaster.UI.Forms.DatabaseUpgrade.SchemaUpgradeEngine;

            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize();
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            ValviVik.CribMaster.BOL.Ranger.RangerBO.Initialize();

            CMLicenseManager.InitSiteProfileCountProxy();

            // Gives the data layer's security proxy the same global security manager the UI uses
            // for access checks.
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = WxUser.SecurityManager.Global;
            // The data layer's current user (a new report schedule's employee, ...) is the signed-on employee.
            EMPLOYEE.CurrentUserIDProvider = () => WxSystem.UserManager.CurrentUser == null ? string.Empty : WxSystem.UserManager.CurrentUser.ID;
            // Bin quantity changes in the data layer are created through
            // BinQuantityChanger.Create.
            ValviVik.CribMaster.Data.STATION.SetQuantityChangeFactory(BinQuantityChanger.Create);

            #endregion //Initialize Settings

            // Runs after LoadClientRegistration so the "RDC" entry, if the file existed, is
            // already present.
            CheckRemoteContext();

            Initialize();
        }

        #region Initialize
        /// <summary>
        /// Runs after OnLoad's wiring and may end the application early, either when the data
        /// source fails to load or when the running version is below the minimum set in the
        /// database.
        /// </summary>
        private void Initialize()
        {
            // Lets pending window messages run before the blocking data-source load.
            Application.DoEvents();

            #region Load Data Source
            // Application.Exit only posts the shutdown, so the return is what stops the rest of
            // the setup from running.
            if (!ValviVik.CribMaster.UI.WxSystem.LoadDataSource())
            {
                Application.Exit();
                return;
            }
            #endregion //Load Data Source

            // Command dispatching is switched on only once the data source is available.
            Dispatcher.Enabled = true;

            #region Do AppVerion Checks
            Version v1 = Assembly.GetExecutingAssembly().GetName().Version;

            var minVersion = GlobalSettingsCache.Get<string>("Options", "MinCMVersion", string.Empty);
            if (!string.IsNullOrEmpty(minVersion))
            {
                Version v2 = new Version(minVersion);
                if (v1 < v2)
                {
                    WxMessageBox.Show(string.Format("You are attempting to run a version of CribMaster that is not allowed.\r\n You must upgrade to at least version {0}.\r\n\r\nCribMaster will now shutdown.", v2),
                                      MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();
                    return;
                }
            }
            #endregion //Do AppVerion Checks
            // Kept in a field so the license refresher lives as long as the form.
            _licenseRefresher = new ValviVik.CribMaster.UI.Util.LicensingHelper.AutoRefreshLicense(this);
            ContextHelper.InitializeCurrentCrib();
            // A missing assigned crib only produces a warning; startup continues.
            if (Crib.GetCachedCrib(Crib.CurrentCribNo) == null)
            {
                WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MSG_ASSIGNEDCRIBDOESNOTEXIST,
                                  MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                  Crib.CurrentCribNo);
            }

            ValviVik.CribMaster.UI.WxSystem.Initialize();

            #region Custom Fields
            // Links are cleared first so repeated runs do not duplicate the submenu. Each unique
            // custom field code gets a command, registered only if its name is not already in the
            // dispatcher table, and a button whose Tag holds that command name.
            bsiCustomFieldCodes.ClearLinks();
            DataDictionary[] dds = ContextHelper.CustomFieldManager.GetUniqueSortedCustomFieldCodes();
            foreach (var dd in dds)
            {
                var cmd = new CustomFieldTableDataListCommand(dd);
                if (!ValviVik.CribMaster.UI.Commands.Dispatcher.CommandTable.ContainsKey(cmd.CommandName))
                {
                    ValviVik.CribMaster.UI.Commands.Dispatcher.AddCommand(cmd);
                }

                var bbi = new BarButtonItem();
                bbi.Caption = dd.ColumnLabel + "...";
                // Example: with a ribbon MaxItemId of 300, the button gets Id 301 and the name
                // bbiCustomFieldCode301.
                bbi.Id = ribbon.MaxItemId + 1;
                bbi.Name = "bbiCustomFieldCode" + bbi.Id.ToString();
                bbi.Tag = cmd.CommandName;
                bbi.ItemClick += new ItemClickEventHandler(BarItemClick_ExecuteTagCommand);
                bsiCustomFieldCodes.AddItem(bbi);
            }
            // With no custom field codes the submenu is left disabled rather than empty and
            // clickable.
            if (bsiCustomFieldCodes.ItemLinks.Count == 0)
            {
                bsiCustomFieldCodes.Enabled = false;
            }

            #endregion //Custom Fields

            // The default bar-code mappings are loaded into this form's _BarCoder.
            ValviVik.CribMaster.BOL.Util.BarCodeMappingList.LoadDefaultMappings(_BarCoder);

            #region Setup User Report-Master
            // Walks the six user-defined table slots; the switch pairs slot i with its data-list
            // button and its report button, and UserTableInfoList.GlobalList must hold at least
            // six entries.
            BarButtonItem bbiRptUser = bbiRptUserDef1;
            BarButtonItem bbiUsers = bbiUsrDef1;
            for (int i = 0; i < 6; i++)
            {
                switch (i)
                {
                    case 0:
                        bbiRptUser = bbiRptUserDef1;
                        bbiUsers = bbiUsrDef1;
                        break;
                    case 1:
                        bbiRptUser = bbiRptUserDef2;
                        bbiUsers = bbiUsrDef2;
                        break;
                    case 2:
                        bbiRptUser = bbiRptUserDef3;
                        bbiUsers = bbiUsrDef3;
                        break;
                    case 3:
                        bbiRptUser = bbiRptUserDef4;
                        bbiUsers = bbiUsrDef4;
                        break;
                    case 4:
                        bbiRptUser = bbiRptUserDef5;
                        bbiUsers = bbiUsrDef5;
                        break;
                    case 5:
                        bbiRptUser = bbiRptUserDef6;
                        bbiUsers = bbiUsrDef6;
                        break;
                }
                UserTableInfo ti = UserTableInfoList.GlobalList[i];
                // A slot shown as a menu item gives both buttons its text and a report tag of
                // FieldName plus "Reports", so a FieldName of F gives the tag "FReports". Other
                // slots are only hidden.
                if (ti.IsMenuItem)
                {
                    bbiUsers.Caption = bbiRptUser.Caption = ti.MenuItemText;
                    bbiUsers.Enabled = bbiRptUser.Enabled = true;
                    bbiUsers.Visibility = bbiRptUser.Visibility = BarItemVisibility.Always;
                    bbiRptUser.Tag = ti.FieldName + "Reports";
                }
                else
                {
                    bbiRptUser.Visibility = BarItemVisibility.Never;
                    bbiUsers.Visibility = BarItemVisibility.Never;
                }
            }
            #endregion //Setup User Report-Master

            #region Warehouse Enabled
            // Without the warehouse, its explorer node is removed and its ribbon group hidden.
            if (!GlobalSettingsCache.IsWarehouseEnabled)
            {
                explorer1.RemoveNode("Data Warehouse");
                rpgDW.Visible = false;
            }
            #endregion //Warehouse Enabled

            #region Common Number System
            // Without the common numbering system, its explorer nodes and options button are
            // hidden.
            if (!ContextHelper.IsCNSEnabled)
            {
                explorer1.SetNodeVisible("Common Item Numbers", false);
                explorer1.SetNodeVisible("Common Numbering System", false);
                bbiCNSOptions.Visibility = BarItemVisibility.Never;
            }
            #endregion //Common Number System

            CheckPurchaseRequestType();

            bsiTest.Visibility = BarItemVisibility.Never;


            #region Hook Events
            // Hooked here and not in OnLoad; the handler reloads the explorer's custom views for
            // the current user.
            GridViewManager.CustomViewChanged += new GridViewManager.GridManagerEventHandler(GridManager_CustomViewChanged);
            #endregion //Hook Events

            WindowsIdentity currIdentity = WindowsIdentity.GetCurrent();
            bool doManualLogin = true;
            try
            {
                EMPLOYEE curEmp = WORMapper.WORMapperBusinessBase<EMPLOYEE>.GetFirst("WINDOWSUSERNAME={0}", "ID", currIdentity.Name.ToUpperInvariant());
                if (curEmp != null)
                {
                    WxCredential credential = WxCredential.Create(curEmp, true); 
                    UserLoginControl.SetDefaultApplicationRole(credential);
                    if (WxSystem.UserManager.Login(credential) != null)
                    {
                        doManualLogin = false;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // The splash closes after the automatic attempt and before any sign-on dialog, so the
            // dialog is not hidden behind it.
            Splash.CloseSplashScreen();

            if (doManualLogin)
            {
                // The empty-credential login runs at once, and a 100 ms one-shot timer then runs
                // the SignOnNewUser command from the message loop, after OnLoad has returned.
                WxSystem.UserManager.Login(String.Empty, String.Empty);
                Timer t = new Timer() { Interval = 100 };
                t.Tick += new EventHandler(LoginTimer_Tick);
                t.Start();
            }

            // Runs after all ribbon items exist, including the skin items. Items that already have
            // click handlers, such as the custom field buttons, are left as they are.
            HookCommandsToBarButtons();

            EnableRibbonPageItems();
            // Save failures reported by the data layer are routed to
            // SaveErrorEventProxy_SaveErrorResult, which picks the recovery action.
            WORMapper.Util.SaveErrorEventProxy.SaveErrorResult += new WORMapper.Util.SaveErrorEventProxy.SaveErrorHandler(SaveErrorEventProxy_SaveErrorResult);

            bciVirtualGridMode.EditValue = ContextHelper.EnableGridServerMode;

            // Reads the broadcast message and starts the scrolling timer if one is set.
            CheckBroadcastMessage();

            this.bbiCheckForUpdates.Visibility = BarItemVisibility.Never;

            // Oracle databases need the Stimulsoft report setup adjusted.
            if (WORMapper.DatabaseHelper.GetProvider().IsOracleProvider)
            {
                CMReport.SetupStimulsoftForOracle();
            }

            // The -SAVECOMMANDS switch writes the dispatcher's command list to the path given with
            // it, or to commands.txt in the working directory when no argument follows.
            if (CommandLineManager.Global.HasSwitch("-SAVECOMMANDS"))
            {
                string path = CommandLineManager.Global.GetSafeArgument("-SAVECOMMANDS", 0, string.Empty);
                if (String.IsNullOrEmpty(path))
                {
                    path = "commands.txt";
                }
                ValviVik.CribMaster.UI.Commands.Dispatcher.DumpCommands(path);
            }
            // The crib group item shows only when the Options/EnableCribGroups setting is true; it
            // defaults to false.
            cribGroups.Visibility = GlobalSettingsCache.Get<bool>("Options", "EnableCribGroups", false)
                                        ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void CheckPurchaseRequestType()
        {
            //STANDARD = 1,
            //EXTERNALREQ = 2
            int purchasingRequestType = GlobalSettingsCache.Get<int>("Purchasing", "RequestType", 1);

            // A RequestType of 1 shows the PO request button, and 2 shows the request group,
            // reason codes and request explorer nodes. Any other value hides all of them.
            bool isPO = purchasingRequestType == 1;
            bool isExtReq = purchasingRequestType == 2;

            bbiReqPO.Visibility = isPO ? BarItemVisibility.Always : BarItemVisibility.Never;
            rpgRequests.Visible = isExtReq;
            bbiRequestReasonCodes.Visibility = isExtReq ? BarItemVisibility.Always : BarItemVisibility.Never;
            explorer1.SetNodeVisible("Requests", isExtReq);
            explorer1.SetNodeVisible("Request Details", isExtReq);
            explorer1.SetNodeVisible("Request Reason Codes", isExtReq);

        }
        /// <summary>
        /// The network adapter's default MAC address is added as "RDCA" only when a client
        /// registration was loaded.
        /// </summary>
        private static void CheckRemoteContext()
        {
            if (Csla.ApplicationContext.ClientContext.Contains("RDC"))
            {
                Csla.ApplicationContext.ClientContext["RDCA"] = ValviVik.CribMaster.Util.Network.GetDefaultMACAddress();
            }
        }

        private void LoadClientRegistration()
        {
            // Example: an executable App.exe looks for App.RDC in the startup folder; its whole
            // text becomes the "RDC" client context entry.
            string filename = Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".RDC");
            if (File.Exists(filename))
            {
                Csla.ApplicationContext.ClientContext["RDC"] = File.ReadAllText(filename);
            }
        }
        #endregion //Initialize

        #region Login Related Methods
        /// <summary>
        /// The timer is stopped before the command runs so the sign-on dialog is not reopened every
        /// 100 ms while it is showing.
        /// </summary>
        private void LoginTimer_Tick(object sender, EventArgs e)
        {
            Timer t = sender as Timer;
            if (t != null)
            {
                t.Stop();
                Dispatcher.ExecuteCommand("SignOnNewUser", this);
            }
        }
        #endregion //Login Related Methods

        #region CheckPMLicensing
        /// <summary>
        /// Nothing changes unless CheckLicensing succeeds. Then the PM page, group, explorer node,
        /// options button and PMOptions explorer nodes all follow IsPMLicensed together.
        /// </summary>
        private void CheckPMLicensing()
        {
            if (ValviVik.CribMaster.UI.Util.LicensingHelper.CheckLicensing())
            {
                bool show = ContextHelper.IsPMLicensed;
                rpPM.Visible = show;
                ribbonPageGroupPM.Visible = show;
                explorer1.ShowNode("Preventive Maintenance", show);
                bbiPMOptions.Visibility = show ? BarItemVisibility.Always : BarItemVisibility.Never;

                explorer1.ShowNodeEx(x => Explorer.NodeCaptionMatchesName(x, "PMOptions"), show);
            }
        }
        #endregion //CheckPMLicensing

        #region ShowAssemblyVersion
        private void ShowAssemblyVersion()
        {
            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string sver = v.ToString();

            int posLastSpace = _initialCaption.LastIndexOf(' ');
            if (posLastSpace > 0)
            {
                _initialCaption = _initialCaption.Substring(0, posLastSpace + 1);
            }
            _initialCaption = String.Format("{0} {1}.{2}", _initialCaption, v.Major, v.Minor);
            bsiStatusMsg.Caption = "Build " + sver;
        }
        #endregion ShowAssemblyVersion

        #region CheckBroadcastMessage
        private void CheckBroadcastMessage()
        {
            string msg = GlobalSettingsCache.Get<string>("Options", "BroadcastMsg", string.Empty);

            beiBrdcstMsg.EditValue = msg;
            // Whitespace-only messages count as empty; they hide the item and stop any running
            // timer.
            if (!string.IsNullOrEmpty(msg) && msg.Trim().Length > 0)
            {
                bsiBroadCastMessage.Visibility = BarItemVisibility.Always;
                // The timer is created once and reused, so calling this again does not add a
                // second Tick handler.
                if (_messageTimer == null)
                {
                    _messageTimer = new Timer();
                    _messageTimer.Tick += new EventHandler(_messageTimer_Tick);
                    _messageTimer.Interval = 200;
                }
                // The four trailing spaces put a gap between the end of the message and its start
                // as it scrolls.
                bsiBroadCastMessage.Caption = msg + "    ";
                _messageTimer.Start();
            }
            else
            {
                bsiBroadCastMessage.Visibility = BarItemVisibility.Never;
                if (_messageTimer != null)
                {
                    _messageTimer.Stop();
                }
            }
            // The force-global toggle mirrors the ForceGlobalBroadcastMsg setting every time the
            // message is checked.
            bbiForceGlobalMsg.Down = GlobalSettingsCache.Get<bool>("Options", "ForceGlobalBroadcastMsg", false);
        }

        private void _messageTimer_Tick(object sender, EventArgs e)
        {
            string s = bsiBroadCastMessage.Caption;
            // Moves the first character to the end every 200 ms, so "AB    " becomes "B    A"; the
            // padding keeps the caption non-empty while the timer runs.
            s = s.Substring(1, s.Length - 1) + s.Substring(0, 1);

            bsiBroadCastMessage.Caption = s;
        }
        #endregion //CheckBroadcastMessage

        #region EnableRibbonPageItems
        private void EnableRibbonPageItems()
        {
            // The shared UIController rules run first, then the per-page rules of this form.
            UIController.EnableRibbonPageItems(Ribbon.SelectedPage);
            EnableRibbonPageItemsEx(Ribbon.SelectedPage);
        }

        /// <summary>
        /// Only the System, Purchasing and Reports pages have extra rules; for any other page this
        /// method does nothing.
        /// </summary>
        private void EnableRibbonPageItemsEx(RibbonPage selectedPage)
        {
            if (selectedPage == rpSystem)
            {
                bbiBroadcastMsg.Enabled = WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Misc:Security");
            }
            else if (selectedPage == rpPurchasing)
            {
                rpgRecoveryBilling.Visible = GlobalSettingsCache.Get<bool>("Options", "EnableRecoveryBilling", false);
            }
            else if (selectedPage == rpReports)
            {
                bbiRptCommonNumber.Visibility = ContextHelper.IsCNSEnabled ? BarItemVisibility.Always : BarItemVisibility.Never;
            }

        }
        #endregion //EnableRibbonPageItems
    
        #region SaveErrorEventProxy_SaveErrorResult
        /// <summary>
        /// Only Csla.DataPortalException gets special handling. If the user cancels the friendly
        /// error dialog, the operation is cancelled; otherwise, when the innermost cause is a
        /// PersistenceException, the current values are kept. Every other case, including other
        /// exception types, keeps the default action.
        /// </summary>
        private void SaveErrorEventProxy_SaveErrorResult(object sender, WORMapper.Util.SaveErrorEventProxy.SaveErrorEventArgs e)
        {
            WORMapper.Util.SaveErrorEventProxy.Action action = WORMapper.Util.SaveErrorEventProxy.Action.Default;
            if(e.SaveException is Csla.DataPortalException)
            {
                if(UI.Util.ExceptionHelper.ShowFriendlyException(e.SaveException, "Error Saving object", MessageBoxIcon.Warning)==DialogResult.Cancel)
                    action = WORMapper.Util.SaveErrorEventProxy.Action.CancelOperation;
                else if (ValviVik.CribMaster.Util.ExceptionHelper.GetInnermostException(e.SaveException) is Wilson.ORMapper.PersistenceException)
                    action = WORMapper.Util.SaveErrorEventProxy.Action.UseCurrentValues;
            }
            e.ExceptionAction = action;
        }
        #endregion //SaveErrorEventProxy_SaveErrorResult

        #region HookCommandsToBarButtons
        private void HookCommandsToBarButtons()
        {
            // Reflection reads Component's non-public Events list and BarItem's private static
            // itemClick key, which tells whether an item already has ItemClick handlers. This ties
            // the method to those DevExpress internals.
            PropertyInfo p = typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
            FieldInfo field = typeof(BarItem).GetField("itemClick", BindingFlags.Static | BindingFlags.NonPublic);

            foreach (BarItem bi in ribbon.Items)
            {
                // Containers, edit, static and check items are skipped, as are check-style and
                // drop-down buttons, because their clicks do not run a tag command.
                if (bi is BarLinkContainerItem || bi is BarEditItem || bi is BarStaticItem || bi is BarCheckItem)
                    continue;

                if (bi is BarButtonItem)
                {
                    BarButtonItem bbi = (BarButtonItem)bi;
                    if (bbi.ButtonStyle == BarButtonStyle.Check || bbi.ButtonStyle == BarButtonStyle.DropDown)
                        continue;
                }

                EventHandlerList eventHandler = p.GetValue(bi, null) as EventHandlerList;
                object eventId = field.GetValue(bi);
                Delegate bar_ItemClick = eventHandler[eventId];
                // Only items with no click handler get the generic tag-command handler; an item
                // with no Tag is given "NotImplemented" so the click still dispatches something.
                if (bar_ItemClick == null || bar_ItemClick.GetInvocationList().Length == 0)
                {
                    bi.ItemClick += new ItemClickEventHandler(BarItemClick_ExecuteTagCommand);
                    if (bi.Tag == null)
                    {
                        bi.Tag = "NotImplemented";
                    }
                }

            }
        }
        #endregion //HookCommandsToBarButtons

        #region GridManager_CustomViewChanged
        private void GridManager_CustomViewChanged(object sender, GridViewManager.GridManagerEventArgs e)
        {
            if (ValviVik.CribMaster.UI.WxSystem.UserManager.CurrentUser != null)
                explorer1.LoadCustomViews(ValviVik.CribMaster.UI.WxSystem.UserManager.CurrentUser.ID);

            // Only grids hosted directly on an XtraForm get the saved view, looked up by user ID
            // and the event object's text. The form keeps the BinaryImage in Tag and shows its
            // description as its title.
            if (((Control)e.GridView.GridControl).Parent is XtraForm)
            {
                WORMapper.SQLFilterBuilder f = ValviVik.CribMaster.BOL.Util.BinaryImageHelper<BinaryImage>.GetFilter(BinaryImage.ImageSourceTypes.SavedColumnView, ValviVik.CribMaster.UI.WxSystem.UserManager.CurrentUser.ID, (e.EventObject).ToString());
                BinaryImage bi = WORMapper.WORMapperBusinessBase<BinaryImage>.GetFirst(f.GetFilterString(), string.Empty, f.Parameters);
                if (bi != null)
                {
                    ((Control)e.GridView.GridControl).Parent.Tag = bi;
                    ((Control)e.GridView.GridControl).Parent.Text = bi.ImageDescription;
                }
            }
        }
        #endregion GridManager_CustomViewChanged

        #region WxSystem_AfterLoadDataSource
        private void WxSystem_AfterLoadDataSource(object sender, EventArgs e)
        {
            SchemaCategory category = SchemaCategory.Base;
            #region Set Database Name/SiteID
            // The database name of the Base schema category fills the status bar; an empty name
            // hides the item.
            string dbName = WORMapper.Cfg.GetDatabaseName(category.ToString());
            if (!string.IsNullOrEmpty(dbName))
            {
                bsiSBDatabase.Caption = dbName;
                bsiSBDatabase.Visibility = BarItemVisibility.Always;
            }
            else
            {
                bsiSBDatabase.Visibility = BarItemVisibility.Never;
            }
            #endregion //Set Database Name/SiteID

            string errMessage;
            // The remote version check runs unless the SuppressRemoteVersionCheck app setting is
            // exactly "true". On a mismatch, a warning is followed by the About box.
            if ((ConfigurationManager.AppSettings["SuppressRemoteVersionCheck"] != "true") && (!ValviVik.CribMaster.BOL.Util.RemoteAssemblyVersionList.CheckDataPortalVersion(out errMessage)))
            {
                WxMessageBox.Show(errMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                ValviVik.CribMaster.UI.Commands.Dispatcher.ExecuteCommand("AboutBox", this);
            }
        }
        #endregion //WxSystem_AfterLoadDataSource

        #region EventHandlers - User/Skin/RibbonPage
        private void UserManager_AfterSwitchUser(object sender, UserManager.UserManagerEventArgs e)
        {
            ValviVik.CribMaster.UI.UserManager.User ud = e.EventUser;
            // Everything in this branch applies the new user's saved profile; the else branch
            // covers sign-off or an unauthenticated user.
            if (ud != null && ud.Identity.IsAuthenticated)
            {
                if (ud.Profile.Skin != null)
                {
                    SetCurrentSkin(ud.Profile.Skin);
                }

                ribbon.Minimized = ud.Profile.RibbonMinimized;
                string lastPage = ud.Profile.LastRibbonPage;
                if (!string.IsNullOrEmpty(lastPage))
                {
                    SetActiveRibbonPage(lastPage);
                }

                DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbar qat = ribbon.Toolbar;
                // The quick access toolbar is rebuilt from the profile's item keys; keys that no
                // longer match a ribbon item are skipped.
                qat.ItemLinks.Clear();
                
                string[] toolbarItems = ud.Profile.ToolbarItems;
                if (toolbarItems != null && toolbarItems.GetLength(0) > 0)
                {
                    foreach (string key in toolbarItems)
                    {
                        BarItem item = ribbon.Items[key];
                        if (item != null)
                        {
                            qat.ItemLinks.Add(item);
                        }
                    }
                }
                // The user's saved forms are re-parented to this window and shown from last to
                // first.
                for (int i = ud.Forms.Count - 1; i >= 0; i--)
                {
                    Form frm = ud.Forms[i];
                    frm.MdiParent = this;
                    frm.Show();
                }

                // The saved active form is activated only if it still has a tab page.
                if (ud.ActiveMDIForm != null && UIController.FindMdiTabPage(ud.ActiveMDIForm) != null)
                {
                    ud.ActiveMDIForm.Activate();
                }
                if (ud.DockPanelLayoutStream != null)
                {
                    CMDockMgr.RestoreLayoutFromStream(new MemoryStream(ud.DockPanelLayoutStream));
                }
                // The list is cleared once the forms are shown so a later switch does not show
                // them again.
                ud.Forms.Clear();
                explorer1.LoadCustomViews(ud.ID);
                explorer1.Show();
                explorer1.ApplyPermissions();
                dockPanel1.Visibility = ud.Profile.ExplorerMinimized ? DockVisibility.AutoHide : DockVisibility.Visible;
                // "Left" and "Right" set that side with horizontal headers; any other value,
                // including null, puts headers on top and leaves orientation unchanged.
                switch (ValviVik.CribMaster.UI.WxSystem.UserManager.CurrentUser.Profile.TabHeaderLocation)
                {
                    case "Left":
                        CMTabbedMdiMgr.HeaderLocation = TabHeaderLocation.Left;
                        CMTabbedMdiMgr.HeaderOrientation = TabOrientation.Horizontal;
                        break;
                    case "Right":
                        CMTabbedMdiMgr.HeaderLocation = TabHeaderLocation.Right;
                        CMTabbedMdiMgr.HeaderOrientation = TabOrientation.Horizontal;
                        break;
                    default:
                        CMTabbedMdiMgr.HeaderLocation = TabHeaderLocation.Top;
                        break;
                }
                OnTabHeaderLocationChanged();
            }
            else
            {
                // With no authenticated user, the skin captured in OnLoad is restored and the
                // quick access toolbar is emptied.
                SetCurrentSkin(_initialSkinName);
                explorer1.ApplyPermissions();
                ribbon.Toolbar.ItemLinks.Clear();
            }

            // Runs for both branches, so the user caption is cleared when no user remains.
            bsiUser.Caption = ud == null ? string.Empty : ud.Name;
            EnableRibbonPageItems();
        }

        /// <summary>
        /// Page names are compared with Equals, which is case-sensitive; with no match, the current
        /// selection stays.
        /// </summary>
        private void SetActiveRibbonPage(string lastPage)
        {
            foreach (RibbonPage page in ribbon.Pages)
            {
                if (lastPage.Equals(page.Name))
                {
                    ribbon.SelectedPage = page;
                    break;
                }
            }
        }
        #endregion //EventHandlers - User/Skin/RibbonPage
    }
}
