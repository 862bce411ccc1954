/*
 * Hosts the remote client's main tabbed window around one permanent Issue Items control. On load
 * it sets up security, the data source, licensing, the barcode scanner hook and status bar panes,
 * then enables the command dispatcher. An employee ID entered in the issue control starts a logon
 * through the SignOnNewUser command, and clearing it logs everyone off. User logon and logoff
 * events then enable or disable the toolbar, close the other tabs and release the license cookie.
 * Toolbar and popup-menu items route clicks through the command dispatcher by name, and the status
 * bar shows the build, user, crib, site, database and a scrolling broadcast message.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;


using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CPPNativeProxy;

using DevExpress.XtraEditors;
using DevExpress.XtraTabbedMdi;
using DevExpress.Data.Filtering;

using UI = ValviVik.CribMaster.UI;
using BOL = ValviVik.CribMaster.BOL;
using Data = ValviVik.CribMaster.Data;

namespace CribMaster.Remote
{
    public partial class MDIForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set from the form text at load, then trimmed after its last space and suffixed with the
        /// executing assembly's major.minor version.
        /// </summary>
        public string        _initialCaption;
        private LicensingHelper.AutoRefreshLicense  _licenseRefresher;
        private BarCodeParsingManager _BarCoder;
        private BarCodeResolver     _BarCoderResolver;
        private IssueItemControl    issueItemControl1;
        /// <summary>
        /// Employee ID of the last processed logon, compared with the issue control's employee ID
        /// so that re-entering the same ID does not start a second logon. It is cleared on logoff.
        /// </summary>
        private string _lastEmployeeId = string.Empty;
        /// <summary>
        /// Re-entrancy guard for LoginTimer_Tick, so a logon already running cannot be started
        /// again by another tick or a nested call.
        /// </summary>
        private bool    _loggingIn = false;

        DevExpress.XtraBars.BarLargeButtonItem configureButton;
        DevExpress.XtraBars.PopupMenu popupMenu1;
        DevExpress.XtraBars.BarButtonItem barItemDataSource;
        DevExpress.XtraBars.BarButtonItem barItemOptions;
        private System.Windows.Forms.Timer _messageTimer;

        public MDIForm()
        {
            // The application role is set before InitializeComponent and before the UI controller
            // is attached.
            ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.Remote;

            this.InitializeComponent();

            // Attach the Main form to the UI controller...
            UIController.Attach(this, this.xtraTabbedMdiManager1);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            GridViewManager.IsAutoPopulate = true;
            // Subscribed before LoadDataSource is called below, so an AfterLoadDataSource raised
            // during the first load also updates the database pane and runs the version check.
            WxSystem.AfterLoadDataSource += new ValviVik.CribMaster.UI.WxSystem.SystemEventHandler(WxSystem_AfterLoadDataSource);

            #region Splash - moved these statement up before security manager load

            if (!BOL.Managers.CommandLineManager.Global.HasSwitch("-NOSPLASH"))
            {
                Splash.ShowSplashScreen();
            }

            #endregion

            // The security manager and quantity-change factory are installed before the data
            // source loads, so the data layer has both from the start.
            Data.Security.SecurityMgrProxy.SecurityMgr = (Data.Security.ICurrentUserPermissions)BOL.WxUser.SecurityManager.Global;
            Data.STATION.SetQuantityChangeFactory(new Data.QuantityChangeFactory(BOL.Managers.BinQuantityChanger.Create));

            // If the data source cannot be loaded, the form closes and none of the later setup
            // runs.
            if (!UI.WxSystem.LoadDataSource())
            {
                this.Close();
                return;
            }

            ContextHelper.InitializeCurrentCrib();
            // Check dog...
            LicensingHelper.CheckLicensing();


            // The issue control must exist before the barcode hook, user events and
            // ShowCurrentCrib, because each of these uses issueItemControl1.
            CreateIssueControl();
            
            _initialCaption = this.Text;


            // Set up the BarCode Parser...
            _BarCoder = new BarCodeParsingManager();            // Create new instance of the barCode parser
            
            // Default vendor mappings are loaded before the hook is installed, so the first scan
            // can already be parsed.
            BOL.Util.BarCodeMappingList.LoadDefaultMappings(_BarCoder);  // Load all the known scanner vendor mapping.
            
            // The hook is bound to this form's window handle and the current thread ID.
            _BarCoder.SetHook(this.Handle, AppDomain.GetCurrentThreadId()); // Hook barcode scanner to the issueControl.
            _BarCoderResolver = new BarCodeResolver();
            _BarCoderResolver.Reset();

            //Set Properties for barcode accquisition from Options form which in not part of issue control
            BarCodeParsingManager._nTimeOut = LocalSettingsCache.Get("Settings", "BarcodeTimeOut", 500);
            // The remaining parser settings are read from the local Settings section, falling back
            // to the defaults shown when no value is stored.
            BarCodeParsingManager._bUnmappedBarCodeOption = LocalSettingsCache.Get("Settings", "BarCodeUnmappedOption", false);
            BarCodeParsingManager._bRFIDAlert = LocalSettingsCache.Get("Settings", "BarCodeEnableRFID", true);
            BarCodeParsingManager._bVK_PacketIsTrigger = LocalSettingsCache.Get("Settings", "BarCodeEnableUnicode", false);

            // Set the external barcode event handler...
            BarCodeParsingManager.OnSendAsKeyboard += new BarCodeEventHandler(OnSendAsKeyBoard_EventHandler);
            // Mapped and default send-as-keyboard events use the same handler, which types the
            // data into the focused editor.
            BarCodeParsingManager.OnSendAsKeyboardDefault += new BarCodeEventHandler(OnSendAsKeyBoard_EventHandler);
            
            // Subscribe to the UserManagerEvents...
            WxSystem.UserManager.UserLogOn += new UserManager.UserManagerEventHandler(UserManager_UserLogOn);
            WxSystem.UserManager.UserLogOff += new UserManager.UserManagerEventHandler(UserManager_UserLogOff);
            WxSystem.UserManager.CurrentUserChanged += new UserManager.UserManagerEventHandler(UserManager_CurrentUserChanged);
            // Crib changes re-run ShowCurrentCrib, so the crib and site panes and the bin list
            // follow the current crib.
            ContextHelper.CribChanged += new EventHandler(ContextHelper_CribChanged);

            //Now that everything has (hopefully) been successfully prepared, enable the dispatcher to process commands.
            ValviVik.CribMaster.UI.Commands.Dispatcher.Enabled = true;
           
            CheckBroadcastMessage();
            ShowAssemblyVersion();
            ShowCurrentCrib();
            // The splash is closed only after the status panes are filled.
            Splash.CloseSplashScreen();

            // Initialize this last after the form has been loaded.  This will enable the license 
            this._licenseRefresher = new LicensingHelper.AutoRefreshLicense(this);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The license cookie is released after the base closing logic, but only while
            // licensed.
            base.OnClosing(e);
            // Remove our cookie..
            if (LicensingHelper.IsLicensed == true)
            {
                LicensingHelper.FailSafeReleaseCookie();
            }
        }
        #region Version Display
        private void ShowAssemblyVersion()
        {
            System.Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string s = v.ToString();
            // With nIndex > 0, everything after the last space is dropped and the space itself is
            // kept. A caption with no space, or one starting with a space, is left whole before
            // the version is appended.
            int nIndex = _initialCaption.LastIndexOf(' ');
            if (nIndex > 0)
            {   //found a space...
                _initialCaption = _initialCaption.Substring(0, nIndex + 1);    // clip out the old version (nt the space)
            }
            _initialCaption = String.Format("{0} {1}.{2}", _initialCaption, v.Major, v.Minor);

            // The status message shows the full four-part version, while the caption holds only
            // major.minor.
            bsiStatusMsg.Caption = "Build " + s;
        }
        #endregion

        #region Main IssueItemControl creation
        private void CreateIssueControl()
        {
            this.issueItemControl1 = new ValviVik.CribMaster.UI.Controls.IssueItemControl();

            // The toolbar is customized before the control is added as a tab, so the Configure
            // button is already in its bar manager.
            CustomizeToolbar();
            UIController.AddTabbedControl(issueItemControl1, "Issue Items", "Issue Items", true);
            issueItemControl1.EmployeeChanging += new UI.Controls.IssueItemControl.EmployeeChangingEventHandler(issueItemControl1_EmployeeChanging);
            issueItemControl1.ReservationCreated += new UI.Controls.IssueItemControl.ReservationCreatedEventHandler(issueItemControl1_ReservationCreated);
            // This relies on the newly added Issue Items page being the selected page. A close
            // button set to False marks the page that CloseAllTabs keeps open.
            UIController.MdiMgr.SelectedPage.ShowCloseButton = DevExpress.Utils.DefaultBoolean.False;

            // Toolbar buttons start disabled until a user logs on.
            EnableToolBarButtons(false);
        }

        private void issueItemControl1_ReservationCreated(object sender, UI.Controls.IssueItemControl.ReservationCreatedEventArgs args)
        {
            Reservation newRes = args.Reservation;
            ReservationForm dlg = new ReservationForm()
            {
                Reservation = newRes,
                StartPosition = FormStartPosition.CenterParent
            };
#pragma warning disable IDISP001  // Dispose created
            using (dlg)
            {
                if (dlg.ShowDialog() == DialogResult.Cancel)
                {
                    // Only a Yes answer deletes the reservation. Closing the dialog any other way
                    // keeps it.
                    if (WxMessageBox.Show(BOL.Properties.Resources.IDS_MSG_CONFIRMCANCELRESERVATION, MessageBoxButtons.YesNo, newRes.ReservationNo) == DialogResult.Yes)
                    {
                        newRes.Delete();
                        // Delete is followed by Save, and the object returned by Save replaces
                        // args.Reservation. Handled is set so the issue control knows the
                        // cancellation was processed here.
                        args.Reservation = newRes.Save();
                        issueItemControl1.ShowStatusMessage(string.Format(BOL.Properties.Resources.IDS_MSG_CONFIRMCANCELRESERVATION, newRes.ReservationNo));
                        args.Handled = true;
                    }
                }
            }
#pragma warning restore IDISP001
        }
        #endregion


        #region BarCodeParsingManager Callback
        // This function is to handle the callback function from external thread
        // NOTE: Remote does not handle the new RF tag characteristics, therefore RF tags
        // will show up as scanned barcodes rather than fit bin interface primary/secondary swaps
        public int OnSendAsKeyBoard_EventHandler(object sender, BarCodeEventArgs e)
        {
            // FromHandle returns null when the target window is not a managed control, and then
            // nothing is typed.
            Control ctrl = Control.FromHandle(BarCodeParsingManager.GetTargetWnd());

            if (ctrl != null && ctrl.Enabled)
            {
                TextEdit targetText = null;

                if (ctrl is TextEdit)
                {
                    targetText = (TextEdit)ctrl;
                }
                else if (ctrl.Parent is TextEdit)
                {
                    targetText = (TextEdit)ctrl.Parent;
                }

                if (targetText != null && !targetText.Properties.ReadOnly)
                {
                    if (e.Scanned == true)
                    {
                        // Scanned data goes through ExtractBarCode first. Other data is inserted
                        // unchanged, replacing any selection at the caret.
                        targetText.SelectedText = BarCodeResolver.ExtractBarCode(e.Data);
                    }
                    else
                    {
                        targetText.SelectedText = e.Data;
                    }
                }

            }

            // Returns 1 whether or not any text was inserted.
            return 1;   // return OK to send default event...
        }


        private void UserManager_UserLogOff(object sender, UI.UserManager.UserManagerEventArgs e)
        {
            _lastEmployeeId = string.Empty;
            EnableToolBarButtons(false);
            // The Issue Items page has no close button, so it survives CloseAllTabs.
            CloseAllTabs();
            //
            // Log off, deassigned...
            // Note... Event is always subscribed so cookie should always be released.
            //
            if (LicensingHelper.IsLicensed == true)
            {
                LicensingHelper.FailSafeReleaseCookie();
            }
        }
        private void UserManager_UserLogOn(object sender, UI.UserManager.UserManagerEventArgs e)
        {
            _lastEmployeeId = e.EventUser.ID;
            // Syncing the issue control's employee ID with the logged-on user means a later
            // EmployeeChanging with the same ID does not call DoLogin again.
            if (!string.Equals(_lastEmployeeId, issueItemControl1.IssueManager.EmployeeID))
            {
                issueItemControl1.IssueManager.EmployeeID = _lastEmployeeId;
            }

            LicensingHelper.CheckLicensing();

            EnableToolBarButtons(true);
            issueItemControl1.ShowStatusMessage(BOL.Properties.Resources.IDS_READY);
        }
        private void UserManager_CurrentUserChanged(object sender, UI.UserManager.UserManagerEventArgs e)
        {
            UserManager.User newUser = e.EventUser;
            // A null user clears the user pane.
            bsiUser.Caption = newUser == null ? "" : newUser.Name;
        }

        private void issueItemControl1_EmployeeChanging(object sender, UI.Controls.IssueItemControl.EmployeeChangingEventArgs args)
        {
            // A non-empty ID that differs from the last logon starts a login. An empty ID logs off
            // all users.
            if (!String.IsNullOrEmpty(issueItemControl1.IssueManager.EmployeeID))
            {
                if (!string.Equals(_lastEmployeeId,issueItemControl1.IssueManager.EmployeeID))
                {
                    this.DoLogin();
                }
            }
            else
            {
                // auto log out...
                WxSystem.UserManager.LogOffAll(true);
            }
        }
        private void DoLogin()
        {
            // SQLite has very wonky multithreading support.  This is a workaround.
            if (this.InvokeRequired)
            {
                // Off the UI thread, the logon is marshalled to the UI thread and delayed by a 50
                // ms timer. On the UI thread it runs at once, with sender set to this.
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    Timer t = new Timer();
                    t.Interval = 50;
                    t.Tick += new EventHandler(LoginTimer_Tick);
                    t.Start();
                }));
            }
            else
            {
                LoginTimer_Tick(this, EventArgs.Empty);
            }

        }
        private void LoginTimer_Tick(object sender, EventArgs e)
        {
            if (!_loggingIn)
            {
                try
                {
                    _loggingIn = true;
                    // The timer is stopped so each one fires once. On a direct call the sender is
                    // the form, so the cast gives null.
                    Timer t = sender as Timer;
                    if (t != null)
                    {
                        t.Stop();
                    }

                    UI.Commands.Dispatcher.ExecuteCommand("SignOnNewUser", this, issueItemControl1.IssueManager.EmployeeID);

                    // A null current user after the command means sign-on failed, so the issue
                    // control is reset and its entry is discarded.
                    if (WxSystem.UserManager.CurrentUser == null)
                    {
                        // login failed so reset item control...
                        issueItemControl1.Reset();
                    }
                }
                finally
                {
                    // The guard is cleared in finally, so an exception from the command does not
                    // block later logons.
                    _loggingIn = false;
                }
            }
        }

        private void CloseAllTabs()
        {
            // The loop runs backwards because closing an MDI child removes its page from the
            // collection. Pages whose close button is False, such as Issue Items, are skipped.
            for (int i = UIController.MdiMgr.Pages.Count - 1; i >= 0; i--)
            {
                XtraMdiTabPage page = UIController.MdiMgr.Pages[i];
                if (page.ShowCloseButton != DevExpress.Utils.DefaultBoolean.False)
                {
                    page.MdiChild.Close();
                }
            }
        }

        private void EnableToolBarButtons(bool bEnable)
        {
            // Only large buttons are toggled. The Configure button is matched by the name set in
            // CustomizeToolbar, so it stays usable when no one is logged on.
            foreach (DevExpress.XtraBars.BarItem barItem in issueItemControl1.BarManager.Items)
            {
                DevExpress.XtraBars.BarLargeButtonItem button = barItem as DevExpress.XtraBars.BarLargeButtonItem;

                if (button != null && !button.Name.Equals("configureBarButton"))
                {
                    button.Enabled = bEnable;
                }
            }
            issueItemControl1.UserFieldControl.Enabled = bEnable;
        }
        #endregion

        #region Menu stuff

        private void CustomizeToolbar()
        {
            this.configureButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.barItemDataSource = new DevExpress.XtraBars.BarButtonItem();
            this.barItemOptions = new DevExpress.XtraBars.BarButtonItem();

            // The new IDs follow the bar manager's current maximum. For example, with MaxItemId at
            // 40 they become 41, 42 and 43, and MaxItemId is then raised to 43 so later items do
            // not collide.
            int nBarItem = issueItemControl1.BarManager.MaxItemId;

            this.configureButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.configureButton.Caption = "Configure";
            this.configureButton.DropDownControl = this.popupMenu1;
            this.configureButton.Glyph = CribMaster.Remote.Properties.Resources.report_write_32;
            this.configureButton.Id = nBarItem + 1;
            this.configureButton.Name = "configureBarButton";
            this.configureButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // Clicking the main part of the drop-down button runs ConfigurationOptions, the same
            // as the Configuration Options menu item.
            this.configureButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemOptions_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
											new DevExpress.XtraBars.LinkPersistInfo(this.barItemDataSource),
											new DevExpress.XtraBars.LinkPersistInfo(this.barItemOptions)});
            this.popupMenu1.Manager = issueItemControl1.BarManager;
            this.popupMenu1.Name = "popupMenuConfiguration";
            this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(popupMenu1_BeforePopup);
            //
            //barItemDataSource
            //
            this.barItemDataSource.Caption = "Data Source...";
            this.barItemDataSource.Id = nBarItem + 2;
            this.barItemDataSource.Name = "barItemDataSource";
            this.barItemDataSource.Tag = "0";
            this.barItemDataSource.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDataSource_ItemClick);
            //
            //barItemOptions
            //
            this.barItemOptions.Caption = "Configuration Options...";
            this.barItemOptions.Id = nBarItem + 3;
            this.barItemOptions.Name = "barItemOptions";
            this.barItemOptions.Tag = "3";
            this.barItemOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemOptions_ItemClick);

            
            //
            //Connect new barItems to Tool bar toolbar
            //
            issueItemControl1.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {this.configureButton,
                    this.barItemDataSource, this.barItemOptions });
            issueItemControl1.BarManager.MaxItemId = this.barItemOptions.Id;
            // The Tools bar is expected in the issue control's bar manager. The true argument
            // starts a new link group for the Configure button.
            DevExpress.XtraBars.Bar barCommand = issueItemControl1.BarManager.Bars["Tools"];
            barCommand.OptionsBar.MultiLine = true;
            barCommand.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(configureButton, true));

        }

        void popupMenu1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Menu item states are re-queried from the dispatcher each time the popup opens, so
            // they reflect the current user and context.
            this.barItemOptions.Enabled = UI.Commands.Dispatcher.IsEnabled("ConfigurationOptions", this);
            this.barItemDataSource.Enabled = UI.Commands.Dispatcher.IsEnabled("DataSourceChange", this);
        }

        private void CustomizeStatusBar()
        {
        }

        private void barItemOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UI.Commands.Dispatcher.ExecuteCommand("ConfigurationOptions", this);
        }

        private void barItemDataSource_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UI.Commands.Dispatcher.ExecuteCommand("DataSourceChange", this);
        }


        private void CheckBroadcastMessage()
        {
            string sMessage = GlobalSettingsCache.Get("Options", "BroadcastMsg", string.Empty);

            // A message made only of whitespace hides the pane and stops any running scroll.
            if (!String.IsNullOrEmpty(sMessage) && sMessage.Trim().Length > 0)
            {
                bsiBroadCastMessage.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                if (_messageTimer == null)
                {
                    // The timer is created once and reused by later calls, which just restart it.
                    _messageTimer = new System.Windows.Forms.Timer();
                    _messageTimer.Tick += new EventHandler(_messageTimer_Tick);
                    _messageTimer.Interval = 200;
                }
                // The trailing spaces separate the end of the message from its start as it wraps.
                // The caption is then always at least five characters long, so the rotation below
                // never sees an empty string.
                bsiBroadCastMessage.Caption = sMessage + "    ";
                _messageTimer.Start();
            }
            else
            {
                bsiBroadCastMessage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                if (_messageTimer != null)
                {
                    _messageTimer.Stop();
                }
            }
        }

        // A better way would be to create a UserControl that just
        // scrolls an input string in preparation for where CribMaster uses a skinned status.
        // Also, the BSI will continue to stretch and change item positions which is not great.
        private void _messageTimer_Tick(object sender, EventArgs e)
        {
            string strMsg = bsiBroadCastMessage.Caption;
            // Moves the first character to the end on each 200 ms tick. For example, "Hi    "
            // becomes "i    H".
            strMsg = strMsg.Substring(1, strMsg.Length - 1) + strMsg.Substring(0, 1);
            bsiBroadCastMessage.Caption = strMsg;
        }


        #region Context stuff   // These are separate, so they really do need to be co-located into the button bar
        //
        // Hand crib context and server
        // 
        private void ContextHelper_CribChanged(object sender, EventArgs e)
        {
            ShowCurrentCrib();
        }

        private void ShowCurrentCrib()
        {
            bsiSBCrib.Caption = String.Format("Crib {0}", BOL.ContextHelper.CurrentCrib);

            // The site pane is hidden when there is no current crib or its site is "DEFAULT".
            string sSite = Crib.CurrentCrib == null ? "DEFAULT" : Crib.CurrentCrib.SiteID;

            if (!"DEFAULT".Equals(sSite))
            {
                bsiSite.Caption = sSite;
                bsiSite.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                bsiSite.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            // The bin list is refreshed so the issue control shows the new crib's bins.
            issueItemControl1.RefreshBinList();
        }
        //
        // Handle the data source change 
        //
        private void WxSystem_AfterLoadDataSource(object sender, EventArgs e)
        {
            string sDb;
            Data.SchemaCategory cat = SchemaCategory.Base;
            // The pane shows the database name configured for the Base schema category and is
            // hidden when that name is empty.
            sDb = Csla.WORMapper.Cfg.GetDatabaseName(cat.ToString());
            if (!string.IsNullOrEmpty(sDb))
            {
                bsiSBDatabase.Caption = sDb;
                bsiSBDatabase.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                bsiSBDatabase.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            // The version check runs unless the SuppressRemoteVersionCheck app setting is exactly
            // "true". On a mismatch, the returned message is shown as a warning and then the About
            // box opens.
            if (ConfigurationManager.AppSettings["SuppressRemoteVersionCheck"] != "true")
            {
                string msg;
                if (!BOL.Util.RemoteAssemblyVersionList.CheckDataPortalVersion(out msg))
                {
                    WxMessageBox.Show(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    UI.Commands.Dispatcher.ExecuteCommand("AboutBox", this);
                }
            }
        }

        #endregion
        #endregion
    }
}
