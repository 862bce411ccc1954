/*
 * MainForm is the full-screen kiosk window: a borderless, topmost form whose only content is a
 * MainControl that hosts the active screen. The constructor registers the form with UIController,
 * captures the UI thread's SynchronizationContext, sets the global fonts and installs a click
 * filter and a speech hook. OnLoad shows a startup screen, wires the barcode parser's events to
 * this form and ATRBarCodeManager, then runs Initialize on a BackgroundWorker. When the worker
 * completes, a home screen is chosen from the settings. Work that starts on other threads reaches
 * the UI only through _context.Post or Send.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using CCHandling;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using static ValviVik.ATR.Hardware.MachineManager;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL.MqttMessaging;
using static ValviVik.CribMaster.BOL.MqttMessaging.Messenger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using static CommonResources.ATRMessage;

using ATRSettings = ValviVik.ATR.BOL.Properties.Settings;
using UIController = ValviVik.ATR.Controls.UIController;
using BarCodeMappingList = ValviVik.CribMaster.Data.Util.BarCodeMappingList;

namespace ATRLite
{
    public class MainForm : XtraForm, ISwitchScreens, IActiveScreen
    {

        /// <summary>
        /// Captured in the constructor from SynchronizationContext.Current, so the form must be
        /// built on the UI thread; if it were null, every Post and Send below would throw
        /// NullReferenceException.
        /// </summary>
        private SynchronizationContext _context;
        private BarCodeResolver _BarCoderResolver;
        /// <summary>
        /// Created lazily on the UI thread the first time speech is requested.
        /// </summary>
        private System.Speech.Synthesis.SpeechSynthesizer _speaker;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private MainControl mainControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Cleared after the first speech failure, so later requests are dropped without posting
        /// and the warning appears once.
        /// </summary>
        private bool _speechWorks = true;
        private object _speechSync = new object();
        /// <summary>
        /// Replaced in the constructor by a Container holding ATRLiteManager.Global, so Dispose
        /// releases that manager along with the form.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Fonts and the DevExpress default appearance font are set before InitializeComponent
        /// builds the controls, and the form is registered with UIController before anything else
        /// runs.
        /// </summary>
        public MainForm()
        {
            UIController.Global.MainForm = this;
            _context = SynchronizationContext.Current;
            // Gives other code a way to ask for the UI context on demand, whatever thread it runs
            // on.
            UIController.Global.RequestSynchronizationContext = new Func<SynchronizationContext>(GetSyncContext);

            ATRSettings.Default.ApplicationFont = new Font("Microsoft Sans Serif", 14.25F, GraphicsUnit.Point);
            ATRSettings.Default.ListFont = new Font("Microsoft Sans Serif", 15.75F, GraphicsUnit.Point);

            DevExpress.Utils.AppearanceObject.DefaultFont = ATRSettings.Default.ApplicationFont;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));

            InitializeComponent();
            this.Icon = (Icon)(resources.GetObject("CM_ATR_Icon"));
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(4);

            // InitializeComponent never assigns components, so the container is created here.
            components = new Container();
            components.Add(ATRLiteManager.Global);

            this.Text = mainControl1.Text;

            // Crib_0_ is a format string that takes the client crib number as its single argument.
            mainControl1.SetCribNumber(String.Format(Crib_0_, ATRLiteManager.Global.ClientCrib));
            mainControl1.SetVersionNumber(UIController.Global.GetVersionString(GetVersion()));

            // The filter sees every message dispatched by this thread's message loop, whichever
            // control is the target.
            GlobalMouseHandler gmh = new GlobalMouseHandler();
            Application.AddMessageFilter(gmh);


            Speecher.OnSpeech += Speecher_OnSpeech;
        }

        private string GetVersion()
        {
            Version entry = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            return entry.ToString();
        }

        /// <summary>
        /// Every left button press anywhere in the application counts as activity: it resets the
        /// timeout timer and hides tooltips. Returning false lets the click reach its control as
        /// usual.
        /// </summary>
        private class GlobalMouseHandler : IMessageFilter
        {
            private const int WM_LBUTTONDOWN = 0x0201;

            #region IMessageFilter Members

            public bool PreFilterMessage(ref System.Windows.Forms.Message m)
            {
                // Check for the Mouse Click Down message
                if (m.Msg == WM_LBUTTONDOWN)
                {
                    // Update the System to show activity when there is a click
                    UIController.Global.ResetTimeoutTimer(ATRSettings.Default.CaptureImages, "SCREENACTIVITY");
                    UIController.Global.HideToolTips();
                }

                return false;
            }
            #endregion
        }

        /// <summary>
        /// The setter posts the change to the UI thread so any thread may set the cursor. Because
        /// the change happens later, reading Cursor right after setting it can still return the old
        /// value.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                _context.Post(new SendOrPostCallback(delegate (object state)
                {
                    Cursor c = state as Cursor;
                    // The posted callback checks mainControl1 for null before using it.
                    if (mainControl1 != null)
                        mainControl1.Cursor = c;
                    base.Cursor = c;
                }), value);
            }
        }

        /// <summary>
        /// Requests may come from any thread. Each one is posted to the UI thread with the form as
        /// its state. The lock serializes creating and using the synthesizer, and SpeakAsync queues
        /// the text without blocking.
        /// </summary>
        private void Speecher_OnSpeech(string obj)
        {
            if (_speechWorks)
            {
                _context.Post(new SendOrPostCallback(delegate (object state)
                {
                    MainForm mf = (MainForm)state;
                    lock (_speechSync)
                    {
                        try
                        {
                            if (mf._speaker == null)
                                mf._speaker = new System.Speech.Synthesis.SpeechSynthesizer();
                            mf._speaker.SpeakAsync(obj);
                        }
                        catch
                        {
                            // Any exception turns speech off for the rest of the session after one
                            // warning; requests already posted still make their own attempt.
                            ATRLiteManager.Global.OnWarningMessage(One_time_warning_Speech_is_disabled_on_this_device, MessageBoxButtons.OK);
                            mf._speechWorks = false;
                        }
                    };
                }), this);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Mono's X11 driver maximizes a window only through a window manager (Xvfb has none), so
            // the maximized kiosk takes the screen's bounds itself.
            this.Bounds = Screen.PrimaryScreen.Bounds;
            // SwitchScreen below posts Cursors.Default, which runs after this wait cursor in the
            // posting order.
            this.Cursor = Cursors.WaitCursor;
            GridViewManager.IsAutoPopulate = true;

            StartupScreen q = new StartupScreen();
            // Subscribed before the background initialization starts, so its status messages
            // appear on the startup screen.
            ATRLiteManager.Global.ActionMessage += new Action<string>(mainControl1.SetStatusText);
            SwitchScreen(q, "");

            // BarCoder must be set before the Syncing handler runs, because that handler loads
            // mappings into ATRBarCodeManager.BarCoder.
            ATRBarCodeManager.BarCoder = new BarCodeParsingManager();
            BarCodeParsingManager ParserManager = ATRBarCodeManager.BarCoder;
            _BarCoderResolver = new BarCodeResolver();
            _BarCoderResolver.Reset();

            // These static options are set before SetHook starts capturing. Both
            // keyboard-forwarding events go to the same handler.
            BarCodeParsingManager._nTimeOut = Settings.Default.BarCodeDelay;
            BarCodeParsingManager._bUnmappedBarCodeOption = false;
            BarCodeParsingManager.OnSendAsKeyboardDefault += BarCodeParsingManager_OnSendAsKeyboardDefault;
            BarCodeParsingManager.OnSendAsKeyboard += BarCodeParsingManager_OnSendAsKeyboardDefault;
            BarCodeParsingManager._bDisabledWindowOption = true;
            BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode += new BarCodeEventHandler(BarCodeParsingManager_OnBarCode);
            ParserManager.SetHook(this.Handle, AppDomain.GetCurrentThreadId());

            // Subscribed before Initialize, so a sync triggered during initialization already
            // reloads the barcode mappings.
            ATRLiteManager.Global.Syncing += new Func<ATRLiteManager, ATRLiteManager.SyncState, Action>(Global_Syncing);
            BackgroundWorker initApplication = new BackgroundWorker();
            initApplication.WorkerReportsProgress = true;
            initApplication.WorkerSupportsCancellation = true;
            // Initialize runs on a thread-pool thread so the startup screen stays responsive. It
            // catches its own exceptions, so a failure still reaches RunWorkerCompleted.
            initApplication.DoWork += new DoWorkEventHandler(
                (s, args) =>
                {
                    Initialize(null);
                });
            // RunWorkerAsync is called on the UI thread, so BackgroundWorker raises this event
            // there, and the Send runs its callback at once. An empty SkinStyle falls back to
            // "Foggy".
            initApplication.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (s, args) =>
                {
                    _context.Send(new SendOrPostCallback(
                        delegate (object state)
                        {
                            UserLookAndFeel.Default.SetSkinStyle(String.IsNullOrEmpty(Settings.Default.SkinStyle) ? "Foggy" : Settings.Default.SkinStyle);
                        }), null);

                    // PaymentKiosk takes priority. Otherwise a false ItemsOutHomeScreen gives the
                    // pre-login screen. Otherwise the RFID check decides: for example,
                    // PaymentKiosk false, ItemsOutHomeScreen true and no RFID machine gives
                    // NonRFIDItemsOut.
                    Control c;
                    if (Settings.Default.PaymentKiosk)
                        c = new ScanCardControl();
                    else if (!Settings.Default.ItemsOutHomeScreen)
                        c = new InitialScreen(UIController.States.PreLogin);
                    else if (!ValviVik.ATR.Hardware.MachineManager.GlobalManager.HaveRFIDMachine())
                        c = new NonRFIDItemsOut();
                    else
                        c = new ItemsOutScreen();

                    // Card handling is initialized before the first home screen is shown, and only
                    // on payment kiosks.
                    if (Settings.Default.PaymentKiosk)
                    {
                        //Initlialize Global Credit Card Handling
                        CCScanHandler.Global.Initialize(Settings.Default.CurrencySymbol);
                    }
                    SwitchScreen(c, null);
                    // Items-out buttons follow ItemsOutHomeScreen alone, so a payment kiosk with
                    // that flag set also shows them.
                    if (Settings.Default.ItemsOutHomeScreen)
                        mainControl1.ShowButtons(UIController.States.ItemsOut);
                });
            initApplication.RunWorkerAsync();
        }

        /// <summary>
        /// Forwards to ATRBarCodeManager and returns its result unchanged.
        /// </summary>
        private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
        {
            return ATRBarCodeManager.BarCodeParsingManager_OnBarCode(sender, e);
        }

        /// <summary>
        /// Forwards to ATRBarCodeManager and returns its result unchanged.
        /// </summary>
        private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
        {
            return ATRBarCodeManager.BarCodeParsingManager_OnQueryBarCode(sender, e);
        }

        /// <summary>
        /// Acts only in the Syncing state. It shows a status message, loads the current mappings
        /// into the shared parser (skipped when there are none) and clears the message. Returning
        /// null means no follow-up action.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Action Global_Syncing(ATRLiteManager mgr, ATRLiteManager.SyncState state)
        {
            if (state == ATRLiteManager.SyncState.Syncing)
            {
                ATRLiteManager.Global.OnActionMessage(Syncing_Barcode_Mappings);
                BarCodeMappingList bcm = ATRBarCodeManager.GetBarCodeMappings();
                if (bcm != null)
                {
                    bcm.LoadMappings(ATRBarCodeManager.BarCoder);
                }
                ATRLiteManager.Global.OnActionMessage("");
            }
            return null;
        }

        public override bool PreProcessMessage(ref System.Windows.Forms.Message msg)
        {
            return base.PreProcessMessage(ref msg);
        }

        /// <summary>
        /// Types a scanned code into the window the parser targets. Control.FromHandle gives null
        /// for handles that are not controls of this application. A focused inner editor is a child
        /// of its TextEdit, so the parent is checked too. SelectedText replaces the selection, or
        /// inserts at the caret. The method returns 1 whether or not anything was inserted.
        /// </summary>
        private int BarCodeParsingManager_OnSendAsKeyboardDefault(object sender, BarCodeEventArgs e)
        {
            nint h = BarCodeParsingManager.GetTargetWnd();
            Control c = Control.FromHandle(h);
            if (c != null && c.Enabled)
            {
                TextEdit te = null;
                if (c is TextEdit)
                    te = (TextEdit)c;
                else if (c.Parent is TextEdit)
                    te = (TextEdit)c.Parent;
                if (te != null)
                {
                    if (!te.Properties.ReadOnly)
                    {
                        te.SelectedText = e.Data;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Runs on the worker thread. The OptionsRequired and SyncContextGetter callbacks are set
        /// before ATRLiteManager.Global.Initialize, which may call them.
        /// </summary>
        private void Initialize(Object o)
        {

            try
            {
                ATRLiteManager.Global.OptionsRequired += new Func<ATRSettings>(GlobalManager_OptionsRequired);
                ATRLiteManager.Global.SyncContextGetter = new Func<SynchronizationContext>(GetSyncContext);
                ATRLiteManager.Global.Initialize();
                if (Settings.Default.RemoteVending)
                {
                    // Subscribed before the MQTT handler initializes, so the first connection
                    // status also reaches the QR indicator.
                    MqttMessageHandler.Global.MQTTConnectionUpdated += new MqttMessageHandler.MQTTBrokerConnectionHandler(Global_MQTTConnectionUpdated);
                    MqttMessageHandler.Global.Initialize();
                }
                // The QR and advantage state are UI updates, so they are posted to the UI thread
                // instead of running on the worker.
                _context.Post(new SendOrPostCallback(
                    delegate (object state)
                    {
                        MainForm mf = (MainForm)state;
                        mf.mainControl1.SetQRCode();
                        mf.mainControl1.SetAdvantageState();
                    }), this);

                if (Settings.Default.EnableToolScan)
                {
                    ToolHomeScan.Initialize();
                }
            }
            catch (DoorOpenOnInitException ex)
            {
                // Retry restarts the application and Cancel exits it; either way, startup ends
                // here.
                DialogResult dr = UIController.Global.UserInteractionRequest(String.Format("{0}\r\nPress Retry to restart the application or Cancel to Exit", ex.Message), ex.Message, MessageBoxButtons.RetryCancel, false);
                if (dr == DialogResult.Retry)
                {
                    Application.Restart();
                }
                else
                    Application.Exit();
            }

            catch (ApplicationRestartRequiredException arx)
            {
                ATRLiteManager.Global.OnErrorMessage(arx.Message, arx);
                // Kill ends the current process at once, so Dispose and pending finally blocks do
                // not run after the new instance is started.
                System.Diagnostics.Process.Start(Application.ExecutablePath); // to start new instance of application
                System.Diagnostics.Process.GetCurrentProcess().Kill(); //to kill current instance of application
            }
            catch (Exception ex)
            {
                // Other failures are reported and logged, and startup continues, so a home screen
                // is still shown.
                ATRLiteManager.Global.OnErrorMessage(ex.Message, ex);
                ATRLiteManager.Logger.Error(String.Format("{0}\n{1}",ex.Message,ex.StackTrace));
            }


        }

        private void Global_MQTTConnectionUpdated(MQTTConnectionStatus status)
        {
            mainControl1.SetQRState(status);
        }

        private SynchronizationContext GetSyncContext()
        {
            return _context;
        }

        /// <summary>
        /// Called by ATRLiteManager to get the settings. If at least one crib is configured, it
        /// returns the settings at once. Otherwise it opens the options screen, hides logout, stops
        /// the timeout and polls every 250 ms until the options are saved, then returns null. If
        /// the switch fails and no OptionsScreen is active, it returns null immediately.
        /// </summary>
        private ATRSettings GlobalManager_OptionsRequired()
        {
            ATRLiteOptions.Global.Save();
            if (ATRSettings.Default.MyCribs != null && ATRSettings.Default.MyCribs.Count > 0)
            {
                return ATRSettings.Default;
            }
            else
            {
                try
                {
                    UIController.Global.SwitchScreens(typeof(OptionsScreen));
                } catch { }
                mainControl1.HideLogoutButton();
                UIController.Global.UseTimeout = false;
                OptionsScreen os = UIController.Global.ActiveScreen as OptionsScreen;
                while (os != null && !os.OptionsSaved)
                    Thread.Sleep(250);
                return null;
            }
        }

        /// <summary>
        /// After the screen changes, a default cursor is posted, which ends any wait cursor.
        /// </summary>
        public void SwitchScreen(Control newScreen,string itemText)
        {
            mainControl1.SwitchScreen(newScreen,itemText);
            this.Cursor = Cursors.Default;
        }

        public override void Refresh()
        {
            mainControl1.Refresh();
            base.Refresh();
        }

        /// <summary>
        /// The setter uses the new screen's Text as the item text, so the value must not be null.
        /// </summary>
        public Control ActiveScreen
        {
            get
            {
                return mainControl1.ActiveScreen;
            }
            set
            {
                SwitchScreen(value, value.Text);
            }
        }

        public MainControl MainControl
        {
            get
            {
                return mainControl1;
            }
        }

        /// <summary>
        /// KeyPreview lets the form see Esc (27) before the focused control. It clears
        /// RequireRestart, disposes the form and exits.
        /// </summary>
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == 27)
            {
                e.Handled = true;
                ATRLiteOptions.Global.RequireRestart = false;
                Dispose(true);
                Application.Exit();
            }
        }

        public Size MainPanelSize
        {
            get
            {
                return mainControl1.MainPanelSize;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a single layout item fills the form with mainControl1. The form is
        /// borderless, topmost, maximized and previews keys, and other properties come from the
        /// form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.mainControl1 = new ValviVik.ATR.Controls.MainControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.mainControl1);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // mainControl1
            // 
            this.mainControl1.ActiveScreen = null;
            resources.ApplyResources(this.mainControl1, "mainControl1");
            this.mainControl1.LookAndFeel.SkinName = "Black";
            this.mainControl1.Name = "mainControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowCustomizeChildren = false;
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(664, 407);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.mainControl1;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(644, 387);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
