/*
 * Hosts one screen at a time inside mainPanel and surrounds it with a toolbar of transition
 * buttons and a status bar. SwitchScreen swaps the panel content, re-applies captions and the
 * group title, then calls ShowButtons, which asks UIController which transitions the new state
 * allows and shows only the matching buttons. A click on a tagged button sends its transition,
 * with the state read from the panel through MyState, to UIController.TransitionState. Connection,
 * download, upload, cabinet and RFID events may arrive from other threads, so most UI changes go
 * through the SynchronizationContext captured in the constructor: Send blocks the caller until
 * applied, Post queues and returns.
 */
using CommonResources;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster.BOL.MqttMessaging;
using ValviVik.CribMaster.Localization;

namespace ValviVik.ATR.Controls
{
    public partial class MainControl : XtraUserControl, ISwitchScreens, IHaveState, IActiveScreen
    {
        /// <summary>
        /// Captured in the constructor from the constructing thread, so the control has to be
        /// created on the UI thread for the Send and Post calls below to reach it.
        /// </summary>
        private SynchronizationContext _context;
        /// <summary>
        /// Buttons whose Tag holds a UIController.Transitions value, filled by InitializeButtons.
        /// ShowButtons, HideAllButtons and SetAllButtonsEnabled act only on this list; the catalog
        /// navigation, scan tool, QR and indicator items are handled one by one elsewhere.
        /// </summary>
        private List<DevExpress.XtraBars.BarLargeButtonItem> _buttons = new List<DevExpress.XtraBars.BarLargeButtonItem>();
        /// <summary>
        /// Guards SetStatusText; it is taken with TryEnter, so a caller that finds it held skips
        /// its update instead of waiting.
        /// </summary>
        private object _statusTextLock = new object();
        public MainControl()
        {
            // Has to come first: every later line of the constructor touches fields that
            // InitializeComponent creates.
            InitializeComponent();

            // Records the thread's UI culture name as the system default before Translate decides
            // between plain and wrapped captions.
            BOL.ATRLiteManager.Global.SystemDefaultLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            Translate();

            imageItem.EditValue = Properties.Resources.CribMaster_ATR_Logo_White_318x60;

            Text = "CribMaster ATR11 Client";
            // Captured before the ConnectedChanged call below, which posts through it straight
            // away.
            _context = SynchronizationContext.Current;

            // Tags have to be on the buttons before the posted ShowButtons from the next call
            // runs, since ShowButtons unboxes every Tag in the list.
            InitializeButtons();

            // Applies the present connection state once, so the icon is right before the first
            // change event arrives.
            ATRLiteManager_ConnectedChanged(BOL.ATRLiteManager.Connected);
            BOL.ATRLiteManager.ConnectedStateChanged += ATRLiteManager_ConnectedChanged;

            BOL.DataDownloader.FreshDownload += DataDownloader_FreshDownload;

            BOL.DataUploader.FreshUpload += DataUploader_FreshUpload;

            BOL.ATRLiteManager.Global.CurrentlyDownloadingStateChanged += Global_CurrentlyDownloadingChanged;

            // Cabinet lock and door events are hooked only when the setting asks for cabinet
            // status; otherwise the status bar gets no cabinet messages from this control.
            if (BOL.Properties.Settings.Default.ShowCabinetStatus)
            {
                ValviVik.ATR.Hardware.MachineManager.GlobalManager.LockStateChanged += GlobalManager_LockStateChanged;
            }

            if (BOL.Properties.Settings.Default.ShowCabinetStatus)
            {
                ValviVik.ATR.Hardware.MachineManager.GlobalManager.DoorSwitch += GlobalManager_DoorSwitch;
            }

            BOL.ATRLiteRFID.GlobalManager.ItemsOut += GlobalManager_ItemsOut;
        }

        /// <summary>
        /// Static, so it is shared by every instance; holds the GUID encoded in the last QR code
        /// shown, and SetQRCode hands the old and new value to the MQTT handler.
        /// </summary>
        public static string QRGuid { get; set; }
        /// <summary>
        /// Set when SetQRState gets NoConnect; the next other status sees it and rebuilds the QR
        /// code once.
        /// </summary>
        private bool MQTTBrokerErrored { get; set; }

        /// <summary>
        /// Makes a fresh lowercase GUID on each call and builds the QR image on the UI thread with
        /// Send, so the caller waits until it is shown. When remote vending is off the QR item is
        /// hidden; when the MQTT handler is not connected the disabled image is shown and QRGuid
        /// keeps its old value.
        /// </summary>
        public void SetQRCode()
        {
            var guid = Guid.NewGuid().ToString().ToLower();

            BOL.ATRLiteManager.Logger.Debug($"QRCode: {guid}");

            _context.Send((state) =>
            {
                if (BOL.Properties.Settings.IsRemoteVendingEnabled())
                {
                    if (!MqttMessageHandler.Global.Connected)
                    {
                        SetQRState(Messenger.MQTTConnectionStatus.NoConnect);
                        return;
                    }

                    //"/-CRIB;CRIB_ID;SITE_ID;MES_GUID;LOGIN_URL"
                    var qrGenerator = new QRCoder.QRCodeGenerator();
                    // Five semicolon-separated fields in the order of the template above: the
                    // prefix, client crib, site id, the new GUID and the mobile API URL.
                    var content = $"/-CRIB;{BOL.ATRLiteManager.Global.ClientCrib};{BOL.Properties.Settings.Default.MySiteId};{guid};{BOL.Properties.Settings.Default.CMMobileApiUrl}";
                    // ECC level L is the lowest error-correction level QRCoder offers, which keeps
                    // the symbol as small as possible for this content.
                    var qrCodeData = qrGenerator.CreateQrCode(content, QRCoder.QRCodeGenerator.ECCLevel.L);
                    var qrCode = new QRCoder.QRCode(qrCodeData);

                    // GetGraphic(2) draws each QR module as 2 by 2 pixels; the bar item shows it
                    // in a 90 by 90 edit area.
                    qrEditItem.EditValue = qrCode.GetGraphic(2);

                    // The previous GUID is kept so the handler can move its subscription; it is
                    // null unless QRGuid was set before.
                    var oldGuid = QRGuid;
                    QRGuid = guid;

                    MqttMessageHandler.Global.Resubscribe(oldGuid, guid);

                    qrEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    qrEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }, null);
        }

        /// <summary>
        /// NoConnect sets the error flag and shows the disabled image. Any other status rebuilds
        /// the code only if the flag was set, then clears it. Example: NoConnect, then Connected,
        /// then Connected again gives disabled image, one rebuild, then nothing.
        /// </summary>
        public void SetQRState(Messenger.MQTTConnectionStatus status)
        {
            if (status == Messenger.MQTTConnectionStatus.NoConnect)
            {
                _context.Send((state) =>
                {
                    MQTTBrokerErrored = true;
                    qrEditItem.EditValue = ValviVik.ATR.Controls.Properties.Resources.QRCode_disabled;
                }, null);
            }
            else
            {
                if (MQTTBrokerErrored)
                {
                    SetQRCode();
                }

                MQTTBrokerErrored = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread through Send, with this passed as the state. The red items-out and
        /// green all-in buttons are toggled against each other only when ShowRFIDItemsOut is on;
        /// the glyphs are reassigned in every case. ShowButtons also calls this directly for RFID
        /// machines.
        /// </summary>
        private void GlobalManager_ItemsOut(object sender, ValviVik.ATR.BOL.ATRLiteRFID.ItemsOutEventArgs e)
        {
            _context.Send((state) =>
            {
                var parentScreen = state as MainControl;

                if (BOL.Properties.Settings.Default.ShowRFIDItemsOut)
                {
                    if (e.ItemsOutExist)
                    {
                        parentScreen.itemsOutButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        parentScreen.allItemsInButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    }
                    else
                    {
                        parentScreen.itemsOutButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        parentScreen.allItemsInButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    }
                }

                parentScreen.allItemsInButton.LargeGlyph = Properties.Resources.items_in;
                parentScreen.itemsOutButton.LargeGlyph = Properties.Resources.items_out;
            }, this);
        }

        /// <summary>
        /// A closed door sends an empty action message; any other switch state sends the
        /// cabinet-opened keyword.
        /// </summary>
        private void GlobalManager_DoorSwitch(ValviVik.ATR.MachineManagement.Hardware.SwitchState obj)
        {
            BOL.ATRLiteManager.Global.OnActionMessage(obj == SwitchState.Closed ? string.Empty : Keywords.CabinetOpened);
        }

        /// <summary>
        /// Picks one message in order of priority: unlocked first, then locked but door still open,
        /// and only then the locked keyword.
        /// </summary>
        private void GlobalManager_LockStateChanged(ValviVik.ATR.MachineManagement.Hardware.LockState obj)
        {
            if (obj.Equals(ValviVik.ATR.MachineManagement.Hardware.LockState.Unlocked))
            {
                BOL.ATRLiteManager.Global.OnActionMessage(UiUtilities.CabinetUnlockMessage());
            }
            else if (ValviVik.ATR.Hardware.MachineManager.GlobalManager.IsDoorOpen())
            {
                BOL.ATRLiteManager.Global.OnActionMessage(UiUtilities.CabinetOpenMessage());
            }
            else
            {
                BOL.ATRLiteManager.Global.OnActionMessage(Keywords.CabinetLocked);
            }
        }

        /// <summary>
        /// Only machines with an IShowCheckoutItems interface refresh after an upload. Post keeps
        /// the uploading thread from waiting, and MyState is read inside the callback, on the UI
        /// thread.
        /// </summary>
        private void DataUploader_FreshUpload()
        {
            if (ValviVik.ATR.Hardware.MachineManager.GlobalManager.HaveMachineInterfaceType(nameof(IShowCheckoutItems)))
            {
                _context.Post((p) =>
                {
                    MainControl screen = p as MainControl;
                    screen.ShowButtons(MyState);
                }, this);
            }
        }

        /// <summary>
        /// Skipped in the designer. Repairs the saved fonts, then sets every toolbar caption from
        /// Keywords. Because SwitchScreen calls it on each switch, the return button caption, which
        /// depends on the hardware, is worked out again each time.
        /// </summary>
        private void Translate()
        {
            if (!DesignMode)
            {
                // A missing font or one larger than 60 is treated as invalid and replaced; a saved
                // list font of 72, for example, becomes 15.75.
                if (BOL.Properties.Settings.Default.ListFont == null || BOL.Properties.Settings.Default.ListFont.Size > 60)
                {
                    BOL.Properties.Settings.Default.ListFont = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
                }

                if (BOL.Properties.Settings.Default.ApplicationFont == null || BOL.Properties.Settings.Default.ApplicationFont.Size > 60)
                {
                    BOL.Properties.Settings.Default.ApplicationFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
                }

                // US English captions are used as they are; every other culture passes through
                // MultiLanguageHelper.Wrap with the same width.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals(MultiLanguageHelper.ENGLISH_US_LOCALE, StringComparison.InvariantCultureIgnoreCase))
                {
                    pinPasswordChangeButton.Caption = Keywords.ButtonPasswordChange;
                    findItemsButton.Caption = Keywords.ButtonFindItem;
                    transHistoryButton.Caption = Keywords.ButtonTransHistory;
                    reviewButton.Caption = Keywords.ButtonCostCenters;
                    issueButton.Caption = Keywords.ButtonIssueMode;
                    rfidDetailsButton.Caption = Keywords.ButtonRFIDDetails;
                    activeEmployeesButton.Caption = Keywords.ButtonActiveEmployee;
                    // With a port or a weigh station the return button carries the items-out text
                    // instead of the return text.
                    returnButton.Caption = (ValviVik.ATR.Hardware.MachineManager.GlobalManager.HavePort() || ValviVik.ATR.Hardware.MachineManager.GlobalManager.HaveMachineInterfaceType(nameof(IWeighStation))) ? Keywords.ItemsOut : Keywords.ButtonReturn;
                    catalogButton.Caption = Keywords.ButtonWebCatalog;
                    backButton.Caption = Keywords.ButtonBack;
                    forwardButton.Caption = Keywords.ButtonForward;
                    adminModeButton.Caption = Keywords.ButtonAdmin;
                    optionsButton.Caption = Keywords.ButtonOptions;
                    logoutButton.Caption = Keywords.ButtonLogout;
                    reissueItemsButton.Caption = Keywords.ButtonReissueItems;
                    itemsOutButton.Caption = Keywords.ButtonItemsOut;
                    allItemsInButton.Caption = Keywords.ButtonAllItemsIn;
                    returnItemsButton.Caption = Keywords.ButtonReturnItems;

                    homeButton.Caption = Keywords.ButtonCatalogHome;
                    assignTagsButton.Caption = Keywords.ButtonAssignTags;
                    reassignButton.Caption = Keywords.ButtonReassignItem;
                    notesButton.Caption = Keywords.ButtonNotes;
                    registerFingerprintButton.Caption = Keywords.RegisterFingerprint;

                    qrEditItem.Caption = Keywords.QRCodeTooltip;
                }
                else
                {
                    // Width passed to Wrap for every caption in this branch.
                    var charCount = 9;
                    pinPasswordChangeButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonPasswordChange, charCount);
                    findItemsButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonFindItem, charCount);
                    transHistoryButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonTransHistory, charCount);
                    reviewButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonCostCenters, charCount);
                    issueButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonIssueMode, charCount);
                    rfidDetailsButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonRFIDDetails, charCount);
                    activeEmployeesButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonActiveEmployee, charCount);
                    returnButton.Caption = MultiLanguageHelper.Wrap((ValviVik.ATR.Hardware.MachineManager.GlobalManager.HavePort() || ValviVik.ATR.Hardware.MachineManager.GlobalManager.HaveMachineInterfaceType(nameof(IWeighStation))) ? Keywords.ItemsOut : Keywords.ButtonReturn, charCount);
                    catalogButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonWebCatalog, charCount);
                    backButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonBack, charCount);
                    forwardButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonForward, charCount);
                    adminModeButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonAdmin, charCount);
                    optionsButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonOptions, charCount);
                    logoutButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonLogout, charCount);
                    reissueItemsButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonReissueItems, charCount);
                    itemsOutButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonItemsOut, charCount);
                    allItemsInButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonAllItemsIn, charCount);
                    returnItemsButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonReturnItems, charCount);

                    homeButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonCatalogHome, charCount);
                    assignTagsButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonAssignTags, charCount);
                    reassignButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonReassignItem, charCount);
                    notesButton.Caption = MultiLanguageHelper.Wrap(Keywords.ButtonNotes, charCount);
                    registerFingerprintButton.Caption = MultiLanguageHelper.Wrap(Keywords.RegisterFingerprint, charCount);

                    qrEditItem.Caption = MultiLanguageHelper.Wrap(Keywords.QRCodeTooltip, charCount);
                }

                // The item glyphs are applied again only if either of the pair is currently
                // visible.
                if (allItemsInButton.Visibility == DevExpress.XtraBars.BarItemVisibility.Always ||
                    itemsOutButton.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    allItemsInButton.LargeGlyph = Properties.Resources.items_in;
                    itemsOutButton.LargeGlyph = Properties.Resources.items_out;
                }
            }
        }

        /// <summary>
        /// The setter posts, so it can be called from any thread but takes effect later; a get
        /// right after a set may still return the old cursor. The panel gets the cursor too, so the
        /// hosted screen shows it.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                _context.Post(new SendOrPostCallback((state) =>
                {
                    Cursor c = state as Cursor;

                    if (this.mainPanel != null)
                    {
                        this.mainPanel.Cursor = c;
                    }

                    base.Cursor = c;
                }), value);
            }
        }

        /// <summary>
        /// While data is downloading the connection button is disabled, so a manual sync cannot
        /// start on top of it. The control and flag travel together in the state array.
        /// </summary>
        private void Global_CurrentlyDownloadingChanged(bool downloading)
        {
            object[] parms = new object[2] { this, downloading };
            _context.Post(new SendOrPostCallback((state) =>
            {
                object[] args = state as object[];
                MainControl mainControl = (MainControl)args[0];
                bool downloadingBar = (bool)args[1];

                mainControl.connectedButton.Enabled = !downloadingBar;
            }), parms);
        }

        /// <summary>
        /// Retitles the client and, only when the executable folder holds exactly one .bmp file,
        /// uses it as the logo; with none or several the current logo stays. Either way the issue
        /// screen gets whatever logo is now shown as its filler image.
        /// </summary>
        public void SetAdvantageState()
        {
            var newText = "CribMaster ATR10 Client";
            var pictures = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "*.bmp", System.IO.SearchOption.TopDirectoryOnly);

            if (pictures.Length == 1)
            {
                imageItem.EditValue = System.Drawing.Image.FromFile(pictures[0]);
            }

            IssueScreen.FillerImage = (System.Drawing.Image)imageItem.EditValue;
            Text = newText;
        }

        private void DataDownloader_FreshDownload()
        {
            // Counts employee rows with a non-null ID; any such row hides the options button.
            if (Csla.WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.Employee>.Count("ID IS NOT NULL") > 0)
            {
                optionsButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                optionsButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }

            // The posted ShowButtons that this triggers sets the options button again from the
            // available transitions, so its visibility in the end follows ShowButtons.
            ATRLiteManager_ConnectedChanged(BOL.ATRLiteManager.Connected);
        }

        private void ATRLiteManager_ConnectedChanged(bool connected)
        {
            // The site-deactivated setting is read here on the calling thread; a deactivated site
            // shows as not connected even with a live connection.
            object[] args = new object[] { this, connected && !BOL.Properties.Settings.Default.SiteDeactivated };

            _context.Post(new SendOrPostCallback((state) =>
            {
                object[] arr = state as object[];
                MainControl mainControl = (MainControl)arr[0];
                bool isConnected = (bool)arr[1];

                if (isConnected)
                {
                    mainControl.connectedButton.Caption = Keywords.Connected;
                    mainControl.connectedButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.connected_32;
                }
                else
                {
                    // When not connected the button is captioned for diagnostics and shows the
                    // disconnected image.
                    mainControl.connectedButton.Caption = Keywords.Diagnostics;
                    mainControl.connectedButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.disconnected_32;
                }

                // Buttons are recomputed after every connection change, since the available
                // transitions can differ.
                mainControl.ShowButtons(mainControl.MyState);
            }), args);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Hooked at load rather than in the constructor; the handler writes to the status item
            // directly, without going through _context.
            BOL.ATRLiteManager.Global.CurrentEmployeeValueChanged += Global_CurrentEmployeeChanged;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// A non-empty value shows the text in the status bar; null or empty hides the item and
        /// clears its caption.
        /// </summary>
        private void Global_CurrentEmployeeChanged(string obj)
        {
            if (!string.IsNullOrEmpty(obj))
            {
                string notesMessage = obj;
                employeeStatusTextItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                employeeStatusTextItem.Caption = notesMessage;
            }
            else
            {
                employeeStatusTextItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                employeeStatusTextItem.Caption = string.Empty;
            }
        }

        private void InitializeButtons()
        {
            // Clearing first lets the method run again without adding a button twice.
            _buttons.Clear();

            logoutButton.Tag = UIController.Transitions.Logout;
            _buttons.Add(logoutButton);

            issueButton.Tag = UIController.Transitions.ShowIssue;
            _buttons.Add(issueButton);

            reissueItemsButton.Tag = UIController.Transitions.ReissueItems;
            _buttons.Add(reissueItemsButton);

            returnButton.Tag = UIController.Transitions.ShowReturn;
            _buttons.Add(returnButton);

            adminModeButton.Tag = UIController.Transitions.ShowAdminMode;
            _buttons.Add(adminModeButton);

            returnItemsButton.Tag = UIController.Transitions.ReturnItems;
            _buttons.Add(returnItemsButton);

            reviewButton.Tag = UIController.Transitions.ReviewCostCenters;
            _buttons.Add(reviewButton);

            // Both items-out buttons share one transition, so ShowButtons shows both and its
            // items-out block then keeps only one visible.
            itemsOutButton.Tag = UIController.Transitions.ShowItemsOut;
            allItemsInButton.Tag = UIController.Transitions.ShowItemsOut;

            itemsOutButton.Appearance.BackColor = System.Drawing.Color.Red;
            allItemsInButton.Appearance.BackColor = System.Drawing.Color.Green;

            _buttons.Add(itemsOutButton);
            _buttons.Add(allItemsInButton);

            rfidDetailsButton.Tag = UIController.Transitions.ShowRFIDDetails;
            _buttons.Add(rfidDetailsButton);

            catalogButton.Tag = UIController.Transitions.ShowCatalog;
            _buttons.Add(catalogButton);

            // These two are hidden and never added to the list, so ShowButtons never shows them.
            reassignButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            assignTagsButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            optionsButton.Tag = UIController.Transitions.ShowOptions;
            _buttons.Add(optionsButton);

            pinPasswordChangeButton.Tag = UIController.Transitions.ShowPinChange;
            _buttons.Add(pinPasswordChangeButton);

            registerFingerprintButton.Tag = UIController.Transitions.RegisterFingerprint;
            _buttons.Add(registerFingerprintButton);

            transHistoryButton.Tag = UIController.Transitions.ShowTransHistory;
            _buttons.Add(transHistoryButton);

            activeEmployeesButton.Tag = UIController.Transitions.ShowPortEmployees;
            _buttons.Add(activeEmployeesButton);

            findItemsButton.Tag = UIController.Transitions.ShowFindItems;
            _buttons.Add(findItemsButton);

            notesButton.Tag = UIController.Transitions.ShowNotes;
            _buttons.Add(notesButton);

            foreignTagsButton.Tag = UIController.Transitions.ShowForeignTags;
            _buttons.Add(foreignTagsButton);

            // Centres the caption of each listed button in both directions.
            foreach (var button in _buttons)
            {
                button.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                button.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                button.Appearance.Options.UseTextOptions = true;
            }
        }

        /// <summary>
        /// Sets the group title from the active screen's translated Text, blocking until done.
        /// ActiveScreen has to be set, which the first SwitchScreen does. An empty title also hides
        /// the caption.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            _context.Send((state) =>
            {
                var screen = state as MainControl;

                string groupText = MultiLanguageHelper.Translate(screen.ActiveScreen.Text);

                if (String.IsNullOrEmpty(groupText))
                {
                    screen.layoutControlGroup2.TextVisible = false;
                }
                else
                {
                    screen.layoutControlGroup2.TextVisible = true;
                }

                screen.layoutControlGroup2.Text = groupText;
            }, this);
        }

        /// <summary>
        /// Order matters: ActiveScreen is set first, the old screen is disposed and removed,
        /// captions are translated, the title is set, all buttons are hidden, and only then are the
        /// new screen's buttons shown. This runs on the calling thread with no marshaling.
        /// </summary>
        public void SwitchScreen(Control newScreen, string itemText, bool disposeCurrent = true)
        {
            ActiveScreen = newScreen;

            BOL.ATRLiteManager.Logger.InfoFormat("Switching screens: {0}", newScreen.GetType().Name);

            newScreen.Dock = DockStyle.Fill;

            if (disposeCurrent)
            {
                foreach (Control c in this.mainPanel.Controls)
                {
                    try
                    {
                        c.Dispose();
                    }
                    catch { /* Ignore unless it's a big problem - something else could already be disposed */ }
                }
            }

            // Also empties the panel when disposeCurrent is false; the old screen is then removed
            // but left alive for the caller.
            this.mainPanel.Controls.Clear();
            this.mainPanel.Controls.Add(newScreen);

            Translate();

            // A given itemText wins over the screen's own Text; TextVisible is changed only on the
            // fallback path, so with itemText it keeps its previous value.
            string groupText = itemText;
            if (String.IsNullOrEmpty(groupText))
            {
                groupText = newScreen.Text;

                if (String.IsNullOrEmpty(groupText))
                {
                    layoutControlGroup2.TextVisible = false;
                }
                else
                {
                    layoutControlGroup2.TextVisible = true;
                }
            }

            layoutControlGroup2.Text = MultiLanguageHelper.Translate(groupText);

            HideAllButtons();

            // Machine user interfaces count as the options state; other screens must implement
            // IHaveState to get any buttons, and any other screen leaves them all hidden.
            if (newScreen is ValviVik.ATR.Hardware.IMachineUserInterface)
            {
                ShowButtons(UIController.States.Options);
            }
            else if (newScreen is IHaveState)
            {
                var t = (newScreen as IHaveState).MyState;
                ShowButtons(t);
            }

            // Each catalog screen shown is hooked so the back and forward buttons follow its
            // browser history.
            if (newScreen is CatalogScreen)
            {
                ((CatalogScreen)newScreen).DocumentCompleted += this.MainControl_DocumentCompleted;
            }
        }

        private void MainControl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Enables back and forward only as far as the browser history allows while the catalog
            // is active; any other sender or screen enables both.
            if (sender is WebBrowser w && this.ActiveScreen is CatalogScreen)
            {
                backButton.Enabled = w.CanGoBack;
                forwardButton.Enabled = w.CanGoForward;
            }
            else
            {
                backButton.Enabled = true;
                forwardButton.Enabled = true;
            }
        }

        /// <summary>
        /// Recomputes the toolbar for a state. QR and scan-tool items appear only in the pre-login
        /// and options states. Listed buttons follow the available transitions, then overrides are
        /// applied for options, items out, catalog navigation and the count indicator.
        /// </summary>
        public void ShowButtons(UIController.States state)
        {
            qrEditItem.Visibility = (state == UIController.States.PreLogin || state == UIController.States.Options) && BOL.Properties.Settings.IsRemoteVendingEnabled() ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;

            scanToolButton.Visibility = (state == UIController.States.PreLogin || state == UIController.States.Options) && BOL.Properties.Settings.Default.EnableToolScan ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            // The scan button is enabled only if it is visible and a tag reader exists and reports
            // itself ready.
            scanToolButton.Enabled = scanToolButton.Visibility == DevExpress.XtraBars.BarItemVisibility.Always && ToolHomeScan.TagReader != null && ToolHomeScan.TagReader.ReaderOk;


            var possibleTransitions = UIController.Global.GetAvailableTransitions(state);

            // Show_HideButtons
            foreach (var button in _buttons)
            {
                // Unboxes the Tag set in InitializeButtons.
                var transition = (UIController.Transitions)button.Tag;

                if (possibleTransitions.Contains(transition))
                {
                    button.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    button.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }

            // Options is kept to the pre-login state even if the controller allows it elsewhere.
            if (state != UIController.States.PreLogin)
            {
                optionsButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            if (possibleTransitions.Contains(UIController.Transitions.ShowItemsOut))
            {
                // Machines without RFID ask the manager; RFID machines reuse the event handler
                // with the current flag. There, with ShowRFIDItemsOut off, both buttons stay
                // visible as the loop left them.
                if (!ValviVik.ATR.Hardware.MachineManager.GlobalManager.HaveRFIDMachine())
                {
                    if (BOL.ATRLiteManager.Global.ItemsOutExist())
                    {
                        itemsOutButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        allItemsInButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    }
                    else
                    {
                        itemsOutButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        allItemsInButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    }
                }
                else
                {
                    GlobalManager_ItemsOut(this, new ValviVik.ATR.BOL.ATRLiteRFID.ItemsOutEventArgs() { ItemsOutExist = ATR.BOL.ATRLiteRFID.GlobalManager.ItemsCurrentlyOut });
                }
            }

            // Catalog navigation is shown only in the catalog state; HideAllButtons hides it again
            // on the next switch.
            if (state == UIController.States.Catalog)
            {
                backButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                forwardButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                homeButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }

            // The count indicator needs both the setting and at least one bin due to be counted.
            if (BOL.Properties.Settings.Default.ShowCountIndicator && BOL.ATRLiteManager.Global.BinsToBeCounted())
            {
                countIndicatorButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                countIndicatorButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Hides the listed buttons and catalog navigation; the QR, scan, indicator and status
        /// items keep their visibility.
        /// </summary>
        private void HideAllButtons()
        {
            foreach (DevExpress.XtraBars.BarLargeButtonItem button in _buttons)
            {
                button.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            backButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            forwardButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            homeButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        /// <summary>
        /// Logs the call stack at debug level to trace who toggled the button; the "en"/"dis"
        /// prefix makes the word "enabled" or "disabled". Send blocks until the button is changed.
        /// </summary>
        public void SetIssueModeEnabled(bool enabled)
        {
            BOL.ATRLiteManager.Logger.DebugFormat("Setting issue {0}abled: {1}", enabled ? "en" : "dis", new System.Diagnostics.StackTrace().ToString());

            object[] args = new object[] { this, enabled };
            _context.Send(new SendOrPostCallback((state) =>
            {
                object[] arr = state as object[];
                MainControl mc = (MainControl)arr[0];
                bool enab = (bool)arr[1];

                mc.issueButton.Enabled = enab;
            }), args);
        }

        public void SetLogoutEnabled(bool enabled)
        {
            // Same pattern as issue mode: the caller's stack is logged and Send waits until the
            // logout button is changed.
            BOL.ATRLiteManager.Logger.DebugFormat("Setting logout {0} at {1}", enabled ? "enabled" : "disabled", new System.Diagnostics.StackTrace());

            object[] args = new object[] { this, enabled };
            _context.Send(new SendOrPostCallback((state) =>
            {
                object[] arr = state as object[];
                MainControl mc = (MainControl)arr[0];
                bool enab = (bool)arr[1];

                mc.logoutButton.Enabled = enab;
            }), args);
        }

        /// <summary>
        /// Posts instead of sending, so the caller does not wait; both items-out buttons get the
        /// same value.
        /// </summary>
        public void SetItemsOutEnabled(bool enabled)
        {
            object[] args = new object[] { this, enabled };
            _context.Post(new SendOrPostCallback((state) =>
            {
                object[] arr = state as object[];
                MainControl mc = (MainControl)arr[0];
                bool enab = (bool)arr[1];

                mc.itemsOutButton.Enabled = mc.allItemsInButton.Enabled = enab;

            }), args);
        }

        /// <summary>
        /// The state of the first panel child that is a machine user interface (options) or has a
        /// state; with no such child, pre-login. SwitchScreen leaves one child, so this is the
        /// active screen's state.
        /// </summary>
        public UIController.States MyState
        {
            get
            {
                foreach (Control c in mainPanel.Controls)
                {
                    if (c is ValviVik.ATR.Hardware.IMachineUserInterface)
                    {
                        return UIController.States.Options;
                    }
                    else if (c is IHaveState)
                    {
                        return (c as IHaveState).MyState;
                    }
                }

                return UIController.States.PreLogin;
            }
        }

        /// <summary>
        /// Every tagged button lands here; the transition is taken from the item's Tag and applied
        /// from the current state.
        /// </summary>
        private void Button_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var button = e.Item as DevExpress.XtraBars.BarLargeButtonItem;
            var transition = (UIController.Transitions)button.Tag;

            UIController.Global.TransitionState(MyState, transition);
        }

        /// <summary>
        /// Shows the MQTT connection status to the user with a single OK button.
        /// </summary>
        private void qrEditItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UIController.Global.UserInteractionRequest(MqttMessageHandler.Global.ConnectionStatus, "", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Set by SwitchScreen before the panel changes; read by Text, Refresh and the catalog
        /// handlers.
        /// </summary>
        public Control ActiveScreen
        {
            get;set;
        }

        /// <summary>
        /// The lock is held only while posting, not while the caption changes; a caller that finds
        /// it held drops its text.
        /// </summary>
        public void SetStatusText(string text)
        {
            if (System.Threading.Monitor.TryEnter(_statusTextLock))
            {
                try
                {
                    _context.Post(new SendOrPostCallback((state) =>
                    {
                        var parentScreen = state as MainControl;
                        parentScreen.statusTextItem.Caption = text;
                        parentScreen.statusTextItem.Refresh();
                    }), this);
                }
                finally
                {
                    System.Threading.Monitor.Exit(_statusTextLock);
                }
            }
        }

        public void SetVersionNumber(string text)
        {
            // Unlike SetStatusText, these three setters write to the bar items directly without
            // going through _context.
            this.versionText.Caption = text;
        }

        public void SetCribNumber(string text)
        {
            this.cribText.Caption = text;
        }

        public void SetBatteryLevel(string text)
        {
            this.batteryLevelText.Caption = text;
        }

        /// <summary>
        /// Only exact values pick an icon: 100, 80, 60, 40, 20 or 0. Anything else, such as 75,
        /// shows the empty icon, so callers must pass a multiple of 20.
        /// </summary>
        public void SetBatteryIcon(int battteryLevel)
        {
            switch (battteryLevel)
            {
                case 100:
                    this.batteryLevelButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Battery_100;
                    break;

                case 80:
                    this.batteryLevelButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Battery_80;
                    break;

                case 60:
                    this.batteryLevelButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Battery_60;
                    break;

                case 40:
                    this.batteryLevelButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Battery_40;
                    break;

                case 20:
                    this.batteryLevelButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Battery_20;
                    break;

                case 0:
                    this.batteryLevelButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Battery_00;
                    break;

                default:
                    this.batteryLevelButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Battery_00;   // N/A
                    break;
            }
        }

        /// <summary>
        /// Shows or hides the battery icon and text together; each is changed only when it is in
        /// the opposite state.
        /// </summary>
        public void ToggleBatteryInfo(bool bShow)
        {
            if (bShow)
            {
                if (this.batteryLevelButton.Visibility == DevExpress.XtraBars.BarItemVisibility.Never)
                {
                    this.batteryLevelButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }

                if (this.batteryLevelText.Visibility == DevExpress.XtraBars.BarItemVisibility.Never)
                {
                    this.batteryLevelText.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
            }
            else
            {
                if (this.batteryLevelButton.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    this.batteryLevelButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                if (this.batteryLevelText.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    this.batteryLevelText.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }
        }

        /// <summary>
        /// The logout button is in the button list, so the next ShowButtons may show it again.
        /// </summary>
        public void HideLogoutButton()
        {
            this.logoutButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        private void connectedButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs on a thread-pool thread. Resets the change-tracking version to 0 and calls
            // DoFullSyncAsync without awaiting its result, so the finally block runs as soon as
            // that call returns and posts a refresh of the active screen and buttons.
            ThreadPool.QueueUserWorkItem(new WaitCallback((state) =>
            {
                var screen = state as MainControl;

                try
                {
                    BOL.Properties.Settings.Default.ChangeTrackingVersion = 0;

                    BOL.ATRLiteManager.Global.DoFullSyncAsync();
                }
                finally
                {
                    screen._context.Post(new SendOrPostCallback((o) =>
                    {
                        var parent = (o as MainControl);
                        parent.ActiveScreen.Refresh();
                        parent.ShowButtons(parent.MyState);
                    }), screen);
                }
            }), this);
        }

        /// <summary>
        /// Touches only the listed buttons and blocks until done; navigation, scan and QR items
        /// keep their state.
        /// </summary>
        public void SetAllButtonsEnabled(bool enabled)
        {
            _context.Send(new SendOrPostCallback((state) =>
            {
                object[] args = state as object[];
                MainControl screen = args[0] as MainControl;
                bool ena = (bool)args[1];
                foreach (DevExpress.XtraBars.BarLargeButtonItem button in screen._buttons)
                {
                    button.Enabled = ena;
                }
            }), new object[] { this, enabled });
        }

        /// <summary>
        /// Home, back and forward do nothing unless the active screen is a catalog screen.
        /// </summary>
        private void homeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveScreen is CatalogScreen)
            {
                ((CatalogScreen)ActiveScreen).Home();
            }
        }

        private void backButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveScreen is CatalogScreen)
            {
                ((CatalogScreen)ActiveScreen).Back();
            }
        }

        private void forwardButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ActiveScreen is CatalogScreen)
            {
                ((CatalogScreen)ActiveScreen).Forward();
            }
        }

        /// <summary>
        /// The getter returns the active screen's Text, or null before the first switch, while the
        /// setter writes base.Text; a value set through Text is therefore not what the getter
        /// returns.
        /// </summary>
        public override string Text
        {
            get
            {
                if (ActiveScreen != null)
                {
                    return ActiveScreen.Text;
                }

                return null;
            }
            set { base.Text = value; }
        }

        public System.Drawing.Size MainPanelSize
        {
            // Size of the panel that hosts the screens.
            get { return mainPanel.Size; }
        }

        /// <summary>
        /// A call with two arguments binds to this overload, so it always disposes the current
        /// screen.
        /// </summary>
        public void SwitchScreen(Control newScreen, string itemText)
        {
            SwitchScreen(newScreen, itemText, true);
        }

        private void scanToolButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The button is enabled by ShowButtons only while a reader is present and ready.
            ToolHomeScan.Scan();
        }
    }
}
