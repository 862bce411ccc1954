/*
 * Runs the login screen of a machine that issues tools. An employee identifies by scanning an
 * employee or work-order barcode, by fingerprint, by typing an ID on a touch keyboard, or by
 * picking a row in an employee grid; a successful login moves the global UI controller to its next
 * state. The constructor reads application settings to choose which layout items show, and
 * subscribes to download, upload, connection, RFID items-out and fingerprint events; the Disposed
 * handler removes those subscriptions. Refresh rebuilds either the employee grid or the badge
 * panel, depending on ShowLoginList. OnLoad, the data events, FilterEmployees and its timer all
 * call Refresh, and the data, connection, RFID and fingerprint handlers reach the UI through the
 * captured SynchronizationContext.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Biometrics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using static ValviVik.ATR.Hardware.MachineManager;
using ValviVik.ATR.Hardware;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Localization;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.BOL;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Represents the initial user control.
    /// </summary>
    public partial class InitialScreen : XtraUserControl, IHaveState, IHandleBarcodes, ISearchBar, Interfaces.IInitialScreen
    {
        /// <summary>
        /// Captured here and again in the constructor. Send on this context runs a delegate
        /// synchronously on the thread that built the control, so handlers raised by global
        /// managers can change controls.
        /// </summary>
        private SynchronizationContext _context = SynchronizationContext.Current;
        /// <summary>
        /// Stays PreLogin unless the state constructor sets it. PreAuthenticate changes the button
        /// caption, the Text, the grid query and the transitions used after a login.
        /// </summary>
        private UIController.States _myState = UIController.States.PreLogin;
        private FingerPrintReader _fingerReader;
        /// <summary>
        /// Re-entry guard for Refresh. While it is set, a nested Refresh skips the rebuild and only
        /// repaints.
        /// </summary>
        private bool _downloading;
        private System.Windows.Forms.Timer _messageTimer;
        /// <summary>
        /// Optional predicate that narrows the employee list in Refresh. FilterEmployees sets it
        /// and t_Tick clears it.
        /// </summary>
        private Func<Employee, bool> _filter;
        /// <summary>
        /// One-shot timer that lifts _filter after SafeTimeout seconds. FilterEmployees replaces it
        /// on each call.
        /// </summary>
        private System.Windows.Forms.Timer _filterTimer;
        /// <summary>
        /// Copied from the engine on each Refresh. Both login paths read it to decide whether to
        /// ask for a password.
        /// </summary>
        private bool _passwordRequired = true;
        /// <summary>
        /// A relative path, so it resolves against the process working directory. It is read in the
        /// constructor and rewritten on every grid layout change unless layouts are locked down.
        /// </summary>
        internal static readonly string layoutFile = "InitialScreenLayout.xml";
        public InitialScreen()
        {
            _context = SynchronizationContext.Current;
            InitializeComponent();
            // An unset font, or one above 60 points, is replaced with a default size, so the grid
            // and application text stay readable whatever the stored settings hold.
            if (BOL.Properties.Settings.Default.ListFont == null || BOL.Properties.Settings.Default.ListFont.Size > 60)
            {
                BOL.Properties.Settings.Default.ListFont = new Font("Microsoft Sans Serif", 15.75F);
            }
            if (BOL.Properties.Settings.Default.ApplicationFont == null || BOL.Properties.Settings.Default.ApplicationFont.Size > 60)
            {
                BOL.Properties.Settings.Default.ApplicationFont = new Font("Microsoft Sans Serif", 14.25F);
            }
            // With high visibility, no login list and a machine that reports checked-out items,
            // the items-out indicator is refreshed through upload events, which call Refresh.
            // Otherwise it is set once here.
            if (BOL.Properties.Settings.Default.HighVisibility && !BOL.Properties.Settings.Default.ShowLoginList &&
                MachineManager.GlobalManager.HaveMachineInterfaceType("IShowCheckoutItems"))
            {
                DataUploader.FreshUpload += DataUploader_FreshUpload;
            }
            else
            {
                HighVisibility_ItemsOut();
            }
            // The last-login panel has content only when at least one of the three "last" settings
            // is on, so with all three off it is hidden.
            if (!BOL.Properties.Settings.Default.ShowLastLogin && !BOL.Properties.Settings.Default.ShowLastNote &&
                !BOL.Properties.Settings.Default.ShowLastCount)
            {
                LastLoginItem.HideToCustomization();
            }
            UiUtilities.GridViewDrag(gridView1);
            if (!BOL.Properties.Settings.Default.LightBarOnBadgeScreen)
            {
                layoutControlItem1.HideToCustomization();
            }
            // A saved column layout is restored if one exists. A file that fails to load is
            // ignored, and the designer layout stays in effect.
            if (System.IO.File.Exists(layoutFile))
            {
                try
                {
                    gridView1.RestoreLayoutFromXml(layoutFile);
                }
                catch
                {
                }
            }
            // ClearSearch runs after the layout restore, so its site filter is what the grid
            // starts with.
            ClearSearch();

            // Unless layouts are locked down, every grid layout change is saved at once to
            // layoutFile, so the next instance of the screen restores it.
            if (!ATRLiteOptions.LockDownColumnLayouts())
            {
                gridView1.Layout += (s, e) =>
                {
                    gridView1.SaveLayoutToXml(layoutFile);
                };
            }
            DataDownloader.FreshDownload += new Action(DataDownloader_FreshDownload);
            // Badge mode only: a half-second timer shows the current date and time in the
            // culture's general short format ("g").
            if (!BOL.Properties.Settings.Default.ShowLoginList)
            {
                _theTimer.Interval = 500;
                _theTimer.Tick += (sender, e) =>
                {
                    _context.Send(state => timeSpaceItem.Text = String.Format("{0:g}", DateTime.Now), null);
                };
                _theTimer.Start();
                UpdateLastLoginItem();
            }
            // Each global subscription made in this constructor is removed in
            // InitialScreen_Disposed. Events on static or global objects would otherwise keep a
            // reference to this control after it is gone.
            Disposed += InitialScreen_Disposed;
            // Applies the current connection state once before subscribing to changes. With
            // StopLoginOnDisconnect set on an offline machine, the screen therefore starts
            // disabled.
            CheckStopLoginOnDisconnect(this, ATRLiteManager.Connected);
            ATRLiteManager.ConnectedStateChanged += new Action<bool>(ATRLiteManager_ConnectedChanged);
            gridControl1.DataSource = employeeBindingSource;

            textIdEntryBox.Click += new EventHandler(textIdEntryBox_Click);
            // The inactivity timeout is switched off on machines that have an RFID reader.
            UIController.Global.UseTimeout = !MachineManager.GlobalManager.HaveRFIDMachine();

            if (BOL.Properties.Settings.Default.HighVisibility)
            {
                // Only high-visibility mode follows RFID items-out changes. The handler recolours
                // the panel on every event.
                ATRLiteRFID.GlobalManager.ItemsOut += new EventHandler<ATRLiteRFID.ItemsOutEventArgs>(GlobalManager_ItemsOut);
            }

            // The stopwatch times reader start-up for the log. A failure while starting the reader
            // is logged, and the screen still loads, so other login methods keep working.
            if (ATRLiteManager.Global.FingerPrintReader != null)
            {
                try
                {
                    var sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    _fingerReader = ATRLiteManager.Global.FingerPrintReader;
                    _fingerReader.FingerScanCaptured += _fingerReader_FingerScanCaptured;
                    _fingerReader.StartListening();
                    ATRLiteManager.Logger.Info(String.Format("Initialized Fingerprint reader {0} in {1}ms", _fingerReader.ActiveReaderName, sw.ElapsedMilliseconds));
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Error("Failed to load FingerPrintReader!", ex);
                }
            }
        }

        /// <summary>
        /// Matches a captured scan against every cached employee template. The reader returns the
        /// position of the match in the list it was given. A match is passed on as an "E" barcode,
        /// so fingerprint and badge logins share one path.
        /// </summary>
        private void _fingerReader_FingerScanCaptured(byte[] result)
        {
            _context.Send(state =>
            {
                Cursor = Cursors.WaitCursor;

                try
                {
                    // On a remote portal, AdminPrincipal signs in the current Windows user before
                    // the fingerprint cache is read.
                    if (Cfg.IsRemotePortal)
                    {
                        AdminPrincipal.LoginCurrentWindowsUser();
                    }

                    ATRLiteManager.Logger.DebugFormat("Fingerprint reader scanned: {0} bytes", System.Text.Encoding.UTF8.GetString(result).Length);
                    // ToList takes the template values in the cache's enumeration order. The index
                    // returned by FindMatch is mapped back by that same position.
                    var allEmployeeTemplates = Employee.FingerprintCache.Select(x => x.Value).ToList();
                    var index = -1;
                    // With no cached templates, index stays -1 and the scan is reported as no
                    // match without calling the reader.
                    if (allEmployeeTemplates.Count() > 0)
                    {
                        index = _fingerReader.FindMatch(result, allEmployeeTemplates);
                    }

                    if (index >= 0)
                    {
                        // ElementAt relies on FingerprintCache enumerating in the same order as in
                        // the Select above. For example, index 2 picks the third key.
                        var employeeId = Employee.FingerprintCache.ElementAt(index).Key;
                        ATRBarCodeManager.LetScreenHandleBarcode("E", employeeId);
                    }
                    else
                    {
                        XtraMessageBox.Show(UIController.Global.MainForm, CommonResources.Keywords.No_Match_Found, CommonResources.Keywords.LoginRejected, MessageBoxButtons.OK);
                        ATRLiteManager.Logger.InfoFormat("Fingerprint Login failed! - No matches found in {0} templates", allEmployeeTemplates.Count());
                    }
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Error("Fingerprint scan identification failed!", ex);
                }

                // Reached after success, after a rejection message and after a caught exception,
                // so the wait cursor is always cleared.
                Cursor = Cursors.Default;
            }, null);
        }

        /// <summary>
        /// RFID handler for items-out changes. It uses the first colour when items are out and the
        /// second when none are; SetBackgroundColor does the thread switch.
        /// </summary>
        internal void GlobalManager_ItemsOut(object sender, ATRLiteRFID.ItemsOutEventArgs e)
        {
            if (e.ItemsOutExist)
            {
                SetBackgroundColor(Color.FromArgb(203, 40, 37));
            }
            else
            {
                SetBackgroundColor(Color.FromArgb(51, 204, 51));
            }
        }

        /// <summary>
        /// Fills the last-login panel only in badge mode and only when one of the "last" settings
        /// is on. An empty result is set as a single space; only non-empty text makes the caption
        /// visible.
        /// </summary>
        private void UpdateLastLoginItem()
        {
            if (!BOL.Properties.Settings.Default.ShowLoginList)
            {
                if (BOL.Properties.Settings.Default.ShowLastLogin || BOL.Properties.Settings.Default.ShowLastNote || BOL.Properties.Settings.Default.ShowLastCount)
                {
                    var message = GetLastMessages();
                    if (String.IsNullOrEmpty(message))
                    {
                        LastLoginItem.Text = " ";
                    }
                    else
                    {
                        LastLoginItem.Text = message;
                        LastLoginItem.TextVisible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds up to three lines: the last login name from local settings, the newest COUNT
        /// transaction for this crib, and the newest ATR NOTES event for this crib. The count line
        /// needs the server. The note line falls back to the local event log when offline or when
        /// the server query throws. Server exceptions go to ATRLiteManager.SetDisconnected instead
        /// of propagating.
        /// </summary>
        private string GetLastMessages()
        {
            var sb = new StringBuilder();
            if (BOL.Properties.Settings.Default.ShowLastLogin)
            {
                var lastUserName = LocalSettings.GetSetting("LastLoginEmployee", String.Empty);
                // With no stored name, the login line shows "N/A" in the template.
                if (String.IsNullOrEmpty(lastUserName))
                {
                    sb.AppendLine(String.Format(CommonResources.ATRMessage.LastLoginString, "N/A"));
                }
                else
                {
                    sb.AppendLine(String.Format(CommonResources.ATRMessage.LastLoginString, lastUserName));
                }
            }
            if (ATRLiteManager.Connected)
            {
                try
                {
                    if (BOL.Properties.Settings.Default.ShowLastCount)
                    {
                        // The newest COUNT transaction for this machine's crib, ordered by
                        // TRANSDATE descending. With none, no count line is added.
                        var transaction = TRANS.GetFirst("TypeDescription = 'COUNT' AND Crib = {0}", "TRANSDATE DESC",
                            ATRLiteManager.Global.ClientCrib);
                        if (transaction != null)
                        {
                            var employee = WORMapperBusinessBase<Employee>.Get(transaction.Employee);
                            // An employee ID with no matching record still prints, with a blank
                            // name. For example, ID 1042 with no record reads "[1042] ".
                            var empName = employee != null ? employee.Name : string.Empty;
                            // The server's transaction time is converted to local time before it
                            // is formatted into the message.
                            var lastCountDate = LocalDateTimeHelper.ConvertToLocalTime(transaction.Transdate);
                            sb.AppendLine(String.Format(CommonResources.ATRMessage.LastCountString, String.Format("[{0}] {1}", transaction.Employee, empName), lastCountDate));
                        }
                    }
                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }
            }
            if (BOL.Properties.Settings.Default.ShowLastNote)
            {
                if (ATRLiteManager.Connected)
                {
                    try
                    {
                        // The server event log is keyed by the crib number as a string, and only
                        // notes written under the ATR NOTES action count.
                        var eventLog = ValviVik.CribMaster.Data.EventLog.GetFirst("EventLogKey={0} AND EventLogAction='ATR NOTES'", "EVENTLOGDATE DESC",
                            ATRLiteManager.Global.ClientCrib.ToString());
                        if (eventLog != null)
                        {
                            var employee = WORMapperBusinessBase<Employee>.Get(eventLog.EventLogUserID);
                            var empName = employee != null ? employee.Name : string.Empty;
                            var eventDateTime = LocalDateTimeHelper.ConvertToLocalTime(eventLog.EventLogDate);
                            sb.AppendLine(String.Format(CommonResources.ATRMessage.LastNoteString, String.Format("[{0}] {1}", eventLog.EventLogUserID, empName), eventDateTime, eventLog.EventLogMessage));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed server query still yields a note line: the crib is marked
                        // disconnected and the local copy is used instead.
                        ATRLiteManager.SetDisconnected(ex);
                        sb.AppendLine(GetDisconnectedEventLogString());
                    }
                }
                else
                {
                    sb.AppendLine(GetDisconnectedEventLogString());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads the newest ATR NOTES entry from the local data store instead of the server. The
        /// employee lookup is skipped when the entry has no user ID. With no local note, it returns
        /// an empty string, and AppendLine then adds only a blank line.
        /// </summary>
        private string GetDisconnectedEventLogString()
        {
            var localLog = WORMapperBusinessBase<ValviVik.ATR.Data.EventLog>.GetFirst("EventLogKey={0} AND EventLogAction='ATR NOTES'", "EVENTLOGDATE DESC",
                ATRLiteManager.Global.ClientCrib.ToString());
            if (localLog != null)
            {
                var employee = !string.IsNullOrEmpty(localLog.EventLogUserID) ? WORMapperBusinessBase<Employee>.Get(localLog.EventLogUserID) : null;
                return String.Format(CommonResources.ATRMessage.LastNoteString, String.Format("[{0}] {1}", localLog.EventLogUserID, employee != null ? employee.Name : string.Empty), localLog.EventLogDate, localLog.EventLogMessage);
            }
            return String.Empty;
        }

        /// <summary>
        /// Shows the items-out state in badge mode when the light bar or high visibility is on.
        /// Items count as out if either the manager or the RFID manager reports them. High
        /// visibility also restyles the panel, hides the clock and colours the background; the
        /// light bar receives the same flag.
        /// </summary>
        private void HighVisibility_ItemsOut()
        {
            if ((BOL.Properties.Settings.Default.LightBarOnBadgeScreen || BOL.Properties.Settings.Default.HighVisibility) && !BOL.Properties.Settings.Default.ShowLoginList)
            {
                var itemsOut = ATRLiteManager.Global.ItemsOutExist() || ATRLiteRFID.GlobalManager.ItemsCurrentlyOut;
                if (BOL.Properties.Settings.Default.HighVisibility)
                {
                    emptySpaceItem3.AppearanceItemCaption.ForeColor = Color.Black;
                    timeSpaceItem.HideToCustomization();
                    if (!BOL.Properties.Settings.Default.ShowLoginTextInput)
                    {
                        emptySpaceItem1.HideToCustomization();
                    }
                    if (itemsOut)
                    {
                        SetBackgroundColor(Color.FromArgb(203, 40, 37));
                    }
                    else
                    {
                        SetBackgroundColor(Color.FromArgb(51, 204, 51));
                    }
                }
                if (BOL.Properties.Settings.Default.LightBarOnBadgeScreen)
                {
                    ATRLiteRFID.DealWithLightBar(itemsOut);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InitialScreen"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public InitialScreen(UIController.States state)
            : this()
        {
            // The chained default constructor has already done all the wiring; only the state and,
            // for authentication, the button caption change here.
            _myState = state;
            if (_myState == UIController.States.PreAuthenticate)
            {
                barLoginButton.Caption = CommonResources.Keywords.Authenticate;
            }
        }

        /// <summary>
        /// Paints a vertical gradient on two items, in opposite directions: the prompt item fades
        /// from white to c, and the group caption from c to white. Send makes it callable from the
        /// RFID event as well as from the UI thread.
        /// </summary>
        private void SetBackgroundColor(Color c)
        {
            _context.Send(state =>
                              {
                                  if (emptySpaceItem3.AppearanceItemCaption != null)
                                  {
                                      emptySpaceItem3.AppearanceItemCaption.BackColor = Color.White;
                                      emptySpaceItem3.AppearanceItemCaption.BackColor2 = c;
                                      emptySpaceItem3.AppearanceItemCaption.GradientMode
                                          = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                                  }
                                  if (layoutControlGroup2.AppearanceItemCaption != null)
                                  {
                                      layoutControlGroup2.AppearanceItemCaption.BackColor2 = Color.White;
                                      layoutControlGroup2.AppearanceItemCaption.BackColor = c;
                                      layoutControlGroup2.AppearanceItemCaption.GradientMode
                                          = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                                  }
                              }, null);
        }

        /// <summary>
        /// Handles the Click event of the textIdEntryBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void textIdEntryBox_Click(object sender, EventArgs e)
        {
            // The ID typed on the touch keyboard is the login attempt. It is taken from the keyboard:
            // Mono refreshes this screen (which empties the box) when the keyboard closes.
            LoginInputText(TouchKeyboardControl.ShowAsForm(CommonResources.ATRMessage.Enter_Employee_ID, false, 0, ""));
        }

        /// <summary>
        /// The screen and the flag travel as the state object of Send and are unpacked inside. The
        /// last-login panel is rebuilt only when the connection returns, because its count and note
        /// lines need the server.
        /// </summary>
        private void ATRLiteManager_ConnectedChanged(bool connection)
        {
            _context.Send(state =>
            {
                var objects = (object[])state;
                var screen = (InitialScreen)objects[0];
                var connected = (bool)objects[1];
                CheckStopLoginOnDisconnect(screen, connected);
                if (connected)
                {
                    screen.UpdateLastLoginItem();
                }
            }, new object[] { this, connection });
        }

        /// <summary>
        /// Acts only when StopLoginOnDisconnect is on. Offline, the whole control is disabled and a
        /// disconnect notice scrolls in red. Back online, the normal broadcast message, if any,
        /// returns in black.
        /// </summary>
        private void CheckStopLoginOnDisconnect(InitialScreen screen, bool connected)
        {
            if (BOL.Properties.Settings.Default.StopLoginOnDisconnect)
            {
                screen.Enabled = connected;
                if (!connected)
                {
                    screen.CheckBroadcastMessage(CommonResources.ATRMessage.This_machine_is_disconnected_from_the_network_Please_contact_an_Administrator);
                    textDisplay.Appearance.ForeColor = Color.Red;
                }
                else
                {
                    screen.CheckBroadcastMessage();
                    textDisplay.Appearance.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Undoes the constructor's subscriptions and stops the timers. Removing a freshly created
        /// delegate works because delegates compare equal by target and method. Removing a handler
        /// that was never added, such as FreshUpload or ItemsOut when their settings were off, has
        /// no effect.
        /// </summary>
        private void InitialScreen_Disposed(object sender, EventArgs e)
        {
            textIdEntryBox.Click -= textIdEntryBox_Click;
            Disposed -= InitialScreen_Disposed;
            ATRLiteManager.ConnectedStateChanged -= ATRLiteManager_ConnectedChanged;
            DataDownloader.FreshDownload -= DataDownloader_FreshDownload;
            DataUploader.FreshUpload -= DataUploader_FreshUpload;
            ATRLiteRFID.GlobalManager.ItemsOut -= new EventHandler<ATRLiteRFID.ItemsOutEventArgs>(GlobalManager_ItemsOut);
            if (_fingerReader != null)
            {
                _fingerReader.FingerScanCaptured -= _fingerReader_FingerScanCaptured;
                _fingerReader.StopListening();
            }
            if (_theTimer != null)
            {
                _theTimer.Stop();
                _theTimer.Dispose();
                _theTimer = null;
            }
            if (_messageTimer != null)
            {
                _messageTimer.Stop();
                _messageTimer.Dispose();
                _messageTimer = null;
            }
            if (_filterTimer != null)
            {
                _filterTimer.Stop();
                _filterTimer.Dispose();
            }
            // Detaches the employee list so the grid no longer holds it.
            employeeBindingSource.DataSource = null;
        }

        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        /// <returns>
        /// The text associated with this control.
        /// </returns>
        public override string Text
        {
            get
            {
                // The caption comes from the screen state, not from the stored text: an
                // authenticate prompt for PreAuthenticate and "Login" otherwise.
                return (_myState == UIController.States.PreAuthenticate) ? "Current Tool Holder Must Authenticate" : "Login";
            }
            set
            {
                base.Text = value;
            }
        }

        private void DataDownloader_FreshDownload()
        {
            // After a data download, Refresh reloads the grid from the local employee data.
            _context.Send(state => ((InitialScreen)state).Refresh(), this);
        }

        private void DataUploader_FreshUpload()
        {
            _context.Send(state => ((InitialScreen)state).Refresh(), this);
        }

        /// <summary>
        /// Forces the control to invalidate its client area and immediately redraw itself and any child controls.
        /// </summary>
        public override void Refresh()
        {
            // The rebuild runs only when no rebuild is already in progress. The base repaint below
            // runs in both cases.
            if (!_downloading)
            {
                _downloading = true;
                _passwordRequired = UIController.Global.GetEngine().IsPasswordRequired;
                // List mode hides every badge-only item, applies the list font and shows the grid
                // with its toolbar.
                if (BOL.Properties.Settings.Default.ShowLoginList)
                {
                    emptySpaceItem3.HideToCustomization();
                    timeSpaceItem.HideToCustomization();
                    textEntryLayoutItem.HideToCustomization();
                    layoutControlGroup2.HideToCustomization();
                    LastLoginItem.HideToCustomization();
                    gridView1.Appearance.Row.Font = BOL.Properties.Settings.Default.ListFont;
                    IList<Employee> list = null;
                    DataDownloader.GetMySiteId();
                    // On the authenticate screen, only employees who still hold serialised checkouts are listed,
                    // excluding the current employee; if the server cannot be reached all local
                    // employees are listed.
                    if (_myState == UIController.States.PreAuthenticate && ATRLiteManager.Connected)
                    {
                        try
                        {
                            list = WORMapperBusinessBase<Employee>.GetReadOnlyList(
                                WORMapperBusinessBase<EMPLOYEE>.GetReadOnlyList("exists (select * from checkout where serialid is not null and employee.id=checkout.employee)")
                                    .Where(e => e.Id != ATRLiteManager.Global.CurrentEmployee)
                                    .Select(e => e.Id));
                        }
                        catch (Exception)
                        {
                            // cant get list from server, go to local list
                            list = WORMapperBusinessBase<Employee>.GetReadOnlyList("");
                        }
                    }
                    else
                    {
                        list = WORMapperBusinessBase<Employee>.GetReadOnlyList("");
                    }
                    // Each listed employee is logged at debug level, in ID order.
                    foreach (var employee in list.OrderBy(ee => ee.Id))
                    {
                        ATRLiteManager.Logger.DebugFormat("{0} - {1}", employee.Id, employee.Name);
                    }
                    // A filter from FilterEmployees copies only the matching employees into a new
                    // list and leaves the loaded list unchanged.
                    if (_filter != null && list != null)
                    {
                        employeeBindingSource.DataSource = new List<Employee>(list.Where(_filter));
                    }
                    else
                    {
                        employeeBindingSource.DataSource = list;
                    }

                    // When employees of the parent site are hidden and this machine is not that
                    // site, a grid filter excluding MyParentSite is set. It is set only if no grid
                    // filter is active, so a search or the ClearSearch filter is kept.
                    if (BOL.Properties.Settings.Default.HideEmployeeSiteDefault && !String.Equals(DataDownloader.GetMySiteId(), BOL.Properties.Settings.Default.MyParentSite, StringComparison.InvariantCultureIgnoreCase)
                        && this.gridView1.ActiveFilterCriteria == null)
                    {
                        var criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse(String.Format("EmployeeSiteID <> '{0}'",
                            BOL.Properties.Settings.Default.MyParentSite)) as DevExpress.Data.Filtering.BinaryOperator;
                        this.gridView1.ActiveFilterCriteria = criteria;
                    }

                    // Clears any selection left from before the refresh, so the login button does
                    // nothing until a row is picked again.
                    var selected = gridView1.GetSelectedRows();
                    foreach (var row in selected)
                    {
                        gridView1.UnselectRow(row);
                    }

                    bar1.Visible = true;
                }
                else
                {
                    // Badge mode hides the grid and its toolbar.
                    gridLayout.HideToCustomization();
                    bar1.Visible = false;

                    // With a text box, the scan prompt caption is hidden and the box is emptied.
                    // Without one, the items-out indicator is refreshed and the box's layout item
                    // is hidden.
                    if (BOL.Properties.Settings.Default.ShowLoginTextInput)
                    {
                        emptySpaceItem3.TextVisible = false;
                        textIdEntryBox.Text = string.Empty;
                    }
                    else
                    {
                        HighVisibility_ItemsOut();
                        textEntryLayoutItem.HideToCustomization();
                    }
                }

                // Shows or hides the broadcast ticker after every rebuild, so a message set while
                // the screen was idle appears.
                CheckBroadcastMessage();
            }
            base.Refresh();
            _downloading = false;
        }

        /// <summary>
        /// Gets this screen's state.
        /// </summary>
        public UIController.States MyState
        {
            get
            {
                return _myState;
            }
        }

        #region IHandleBarcodes

        /// <summary>
        /// Dispatches on the barcode prefix, ignoring case: "E" is an employee badge and "W" a work
        /// order. Any other prefix creates an employee only when UnknownBadgeCreatesEmployee is on;
        /// otherwise the scan is ignored. QueryBarcode accepts the same prefixes.
        /// </summary>
        public void HandleBarcode(string id, string barCode)
        {
            Cursor = Cursors.WaitCursor;
            if (String.Equals(id, "E", StringComparison.CurrentCultureIgnoreCase))
            {
                ATRBarCodeManager.EmployeeBarCodeScanned(barCode);
            }
            else if (String.Equals(id, "W", StringComparison.CurrentCultureIgnoreCase))
            {
				WOScanned(barCode);
            }
            else if (BOL.Properties.Settings.Default.UnknownBadgeCreatesEmployee)
            {
                ATRBarCodeManager.UnknownEmployeeBarcode(id, barCode);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Tells the barcode manager whether this screen takes the scan. A "W" scan is accepted
        /// even with AllowWorkOrders off; WOScanned then returns without acting.
        /// </summary>
        public bool QueryBarcode(string id, string barCode)
        {
            if (String.Equals(id, "E", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            if (String.Equals(id, "W", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            if (BOL.Properties.Settings.Default.UnknownBadgeCreatesEmployee)
            {
                return true;
            }
            return false;
        }

        #endregion

		/// <summary>
		/// To allow login using workorders.
		/// </summary>
		/// <param name="barcodeValue">The scanned work order number.</param>
		private void WOScanned(string barcodeValue)
		{
			// Work-order logins need both the setting and a server connection; in any other case
			// the scan is ignored.
			if (!BOL.Properties.Settings.Default.AllowWorkOrders)
			{
				return;
			}

			if (ATRLiteManager.Connected)
			{
				try
				{
					WO wo = null;
					var woId = -1;
					// The code is tried first as a primary key, then as a WOID value. A
					// non-numeric code leaves wo null, which gives no employees and ends the
					// login.
					if (int.TryParse(barcodeValue, out woId))
					{
						wo = WORMapperBusinessBase<WO>.Get(woId);
						if (wo == null)
						{
							wo = WORMapperBusinessBase<WO>.GetFirst("WOID={0}", "", barcodeValue);
						}
					}
					// The List constructor enumerates the iterator, so its query runs here, inside
					// the try block. One assigned employee logs in directly, and the work order
					// becomes current only if that call returns 1. Several employees narrow the
					// grid to them for SafeTimeout seconds, and the work order is set at once.
					var woEmployees = new List<string>(WorkOrderEmployees(wo));
					if (woEmployees.Count == 0)
					{
						return;
					}
					else if (woEmployees.Count == 1)
					{
						if (ATRBarCodeManager.EmployeeBarCodeScanned(woEmployees[0]) == 1)
						{
							ATRLiteManager.Global.CurrentWO = wo;
							ATRLiteManager.Global.CurrentUserTableContext = UserTableInfo.context.woMode;
						}
					}
					else
					{
						FilterEmployees(new Func<Employee, bool>(e => woEmployees.Any(e2
							=> e.Id.Equals(e2, StringComparison.CurrentCultureIgnoreCase))));
						ATRLiteManager.Global.CurrentWO = wo;
						ATRLiteManager.Global.CurrentUserTableContext = UserTableInfo.context.woMode;
					}
				}
				catch (Exception ex)
				{
					// Any failure during the lookup or the login marks the crib disconnected
					// instead of propagating.
					ATRLiteManager.SetDisconnected(ex);
				}
			}
		}

		/// <summary>
		/// Gets the ids of the employees assigned
		/// to a work order.
		/// </summary>
		private IEnumerable<string> WorkOrderEmployees(WO wo)
		{
			if (wo != null)
			{
				// An iterator: nothing is queried until the caller enumerates it. A null work
				// order yields an empty sequence.
				var filter = WO.GetAssignedEmployeeFilter(wo.WONo);

				// return list of employees
				var results = WORMapperBusinessBase<EMPLOYEE>.GetReadOnlyList(filter.GetFilterString(), "", filter.Parameters);
				foreach (var emp in results)
				{
					yield return emp.Id;
				}
			}
		}

        /// <summary>
        /// Looks the typed ID up by EmployeeLocalId, not by Id. A password is asked for only when
        /// passwords are required and the employee has one set. Authentication mode is read from
        /// the global controller's state, not from _myState.
        /// </summary>
        private void LoginInputText(string empId)
        {
            if (String.IsNullOrEmpty(empId))
            {
                return;
            }
            var employee = WORMapperBusinessBase<Employee>.GetFirst("EmployeeLocalId={0}", "", empId);
            if (employee == null)
            {
                // For an unknown ID, the box is cleared after the rejection so the next attempt
                // starts empty.
                XtraMessageBox.Show(UIController.Global.MainForm, CommonResources.Keywords.EmployeeIDNotFound, CommonResources.Keywords.LoginRejected, MessageBoxButtons.OK);
                textIdEntryBox.Text = String.Empty;
                return;
            }

            string pw = null;
            if (_passwordRequired && !ATRPasswordManager.IsPasswordNull(employee.Id, employee.EmployeePassword))
            {
                // The touch keyboard writes its result into the throwaway control's Text, which is
                // read back as the password.
                var dummy = new Control();
                TouchKeyboardControl.ShowAsForm(dummy, CommonResources.Keywords.EnterPassword, true, 0, "");
                pw = dummy.Text;
            }

            var authMessage = string.Empty;
            var authenticate = UIController.Global.CurrentState == UIController.States.PreAuthenticate;
            if (employee != null && UserManager.Global.AttemptLogin(employee, pw, false, out authMessage, true, authenticate))
            {
                // A successful authentication goes to ShowIssue and an ordinary login to
                // LoginAccepted; both transitions start from this screen's state.
                UIController.Global.TransitionState(MyState,
                    (authenticate ? UIController.Transitions.ShowIssue : UIController.Transitions.LoginAccepted));
            }
            else
            {
                if (!string.IsNullOrEmpty(authMessage))
                {
                    XtraMessageBox.Show(UIController.Global.MainForm, authMessage, CommonResources.Keywords.LoginRejected, MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Logs in the first selected grid row, asking for a password under the same rule as
        /// LoginInputText. The login button also calls it, with null arguments, which are not read.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var selectedRows = gridView1.GetSelectedRows();
            if (selectedRows != null && selectedRows.Length != 0)
            {
                Employee selectedEmployee = gridView1.GetRow(selectedRows[0]) as Employee;
                string pw = null;
                if (_passwordRequired && selectedEmployee != null && !ATRPasswordManager.IsPasswordNull(selectedEmployee.Id, selectedEmployee.EmployeePassword))
                {
                    var dummy = new Control();
                    TouchKeyboardControl.ShowAsForm(dummy, CommonResources.Keywords.EnterPassword, true, 0, "");
                    pw = dummy.Text;
                }
                var authMessage = string.Empty;
                if (selectedEmployee != null && UserManager.Global.AttemptLogin(selectedEmployee, pw, false, out authMessage, true, (_myState == UIController.States.PreAuthenticate)))
                {
                    if (_myState == UIController.States.PreAuthenticate)
                    {
                        // On the authenticate screen while offline the user gets a warning and
                        // goes back to issue instead of reissuing.
                        if (!ATRLiteManager.Connected)
                        {
                            ATRLiteManager.Global.OnWarningMessage(CommonResources.ATRMessage.You_must_be_connected_to_Reissue_Items, MessageBoxButtons.OK);
                            UIController.Global.TransitionState(UIController.States.ReIssue, UIController.Transitions.ShowIssue);
                            return;
                        }
                        UIController.Global.TransitionState(MyState, UIController.Transitions.UserAuthenticated);
                    }
                    else
                    {
                        UIController.Global.TransitionState(MyState, UIController.Transitions.LoginAccepted);
                    }
                }
                else
                {
                    // The cursor is reset before the rejection message so the box does not appear
                    // under the wait cursor.
                    Cursor = Cursors.Default;
                    if (!string.IsNullOrEmpty(authMessage))
                    {
                        XtraMessageBox.Show(UIController.Global.MainForm, authMessage, CommonResources.Keywords.LoginRejected, MessageBoxButtons.OK);
                    }
                }
            }
            Cursor = Cursors.Default;
        }

        private void CheckBroadcastMessage()
        {
            var message = ATRLiteManager.Global.BroadcastMessage;
            CheckBroadcastMessage(message);
        }

        /// <summary>
        /// Shows a scrolling ticker. The message is repeated eleven times with tabs between, plus a
        /// trailing tab, and every 200 ms the first character moves to the end. For example, "Hi"
        /// starts as "Hi\tHi…\t" and then becomes "i\tHi…\tH". A blank or whitespace-only message
        /// hides the ticker and stops the timer. The timer is created once and reused.
        /// </summary>
        private void CheckBroadcastMessage(string message)
        {
            if (!String.IsNullOrEmpty(message) && message.Trim().Length > 0)
            {
                textDisplay.Visibility = BarItemVisibility.Always;
                if (_messageTimer == null)
                {
                    _messageTimer = new System.Windows.Forms.Timer();
                    _messageTimer.Tick += (sender, e) =>
                    {
                        _context.Send(state =>
                            {
                                var barStaticItem = (BarStaticItem)state;
                                var oldCaption = barStaticItem.Caption;
                                var newCaption = oldCaption.Substring(1, oldCaption.Length - 1) + oldCaption.Substring(0, 1);
                                barStaticItem.Caption = newCaption;
                            }, textDisplay);
                    };
                    _messageTimer.Interval = 200;
                }
                var sb1 = new StringBuilder(message);
                for (var i = 0; i < 10; i++)
                {
                    sb1.AppendFormat("\t{0}", message);
                }
                textDisplay.Caption = sb1.ToString() + "\t";
                _messageTimer.Start();
            }
            else
            {
                textDisplay.Visibility = BarItemVisibility.Never;
                if (_messageTimer != null)
                {
                    _messageTimer.Stop();
                }
            }
        }

        #region ISearchBar

        /// <summary>
        /// Scrolls up one page
        /// </summary>
        public void PageUp()
        {
            gridView1.MovePrevPage();
        }

        /// <summary>
        /// Scrolls down one page
        /// </summary>
        public void PageDown()
        {
            gridView1.MoveNextPage();
        }

        /// <summary>
        /// Starts a search.
        /// </summary>
        public void Search()
        {
            var dummy = new Control();
            // The keyboard result is read from the throwaway control's Text and passed to
            // GridSearcher as the search text for the employee grid.
            TouchKeyboardControl.ShowAsForm(dummy, CommonResources.ATRMessage.Search_items_for, false, 0, "");

            GridSearcher.Search(gridView1, dummy.Text, null, null);
        }

        /// <summary>
        /// Clears the search criteria.
        /// </summary>
        public void ClearSearch()
        {
            // Rebuilds the default site filter. Without ShowAllSites, only this site's employees
            // show. With all sites shown and HideEmployeeSiteDefault on a machine not at DEFAULT,
            // employees of the DEFAULT site or with access level 3 are hidden. With no filter,
            // column filters are cleared.
            DevExpress.Data.Filtering.CriteriaOperator activeFilter = null;
            if (!BOL.Properties.Settings.Default.ShowAllSites)
            {
                activeFilter = DevExpress.Data.Filtering.CriteriaOperator.Parse(String.Format("EmployeeSiteID = '{0}'", ValviVik.ATR.BOL.DataDownloader.GetMySiteId()));
            }
            else if (BOL.Properties.Settings.Default.HideEmployeeSiteDefault && !String.Equals(ValviVik.ATR.BOL.DataDownloader.GetMySiteId(), "DEFAULT", StringComparison.InvariantCultureIgnoreCase))
            {
                activeFilter = DevExpress.Data.Filtering.CriteriaOperator.Parse(String.Format("EmployeeSiteID <> '{0}' AND EmployeeAccessLevel <> 3",
                    "DEFAULT"));
            }
            if (activeFilter == null)
            {
                gridView1.ClearColumnsFilter();
            }
            else
            {
                gridView1.ActiveFilterCriteria = activeFilter;
            }
            // The filter panel is never shown, so the active filter cannot be seen or edited in
            // the grid.
            gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
        }

        /// <summary>
        /// Does this control support searching?
        /// </summary>
        public bool IsSearchable
        {
            get
            {
                return true;
            }
        }
        #endregion

        /// <summary>
        /// The toolbar button logs in from the grid only while the text box is empty.
        /// </summary>
        private void barLoginButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (String.IsNullOrEmpty(textIdEntryBox.Text))
            {
                gridView1_DoubleClick(null, null);
            }
        }

        private void pageUpButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PageUp();
        }

        private void pageDownButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PageDown();
        }

        private void searchButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Search();
        }

        private void clearSearchButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearSearch();
        }

        private void gridView1_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // The login button is enabled by the first row click.
            barLoginButton.Enabled = true;
        }

        /// <summary>
        /// Sets the predicate, rebuilds the list at once, and starts a fresh one-shot timer; any
        /// earlier filter timer is replaced, so the countdown restarts. SafeTimeout is in seconds:
        /// 30 gives 30000 ms. It must be positive, because a Windows Forms timer rejects an
        /// interval below 1.
        /// </summary>
        public void FilterEmployees(Func<Employee,bool> filter)
        {
            _filter = filter;
            _context.Send(state => ((InitialScreen)state).Refresh(), this);
            if (_filterTimer != null)
            {
                _filterTimer.Stop();
                _filterTimer.Dispose();
                _filterTimer = null;
            }
            _filterTimer = new System.Windows.Forms.Timer();
            _filterTimer.Tick += new EventHandler(t_Tick);
            _filterTimer.Interval = BOL.Properties.Settings.Default.SafeTimeout * 1000;
            _filterTimer.Start();
        }

        /// <summary>
        /// Fires once: it disposes its own timer, drops the filter and reloads the full list. It
        /// also clears the current work order and returns the user-table context to standard.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            var t = sender as System.Windows.Forms.Timer;
            if (t != null)
            {
                t.Stop();
                t.Dispose();
            }
            _filter = null;
            Refresh();
			ATRLiteManager.Global.CurrentWO = null;
			ATRLiteManager.Global.CurrentUserTableContext = UserTableInfo.context.standard;
        }

        /// <summary>
        /// Translation runs only at run time, not in the designer. Refresh runs before base.OnLoad,
        /// so the list or badge layout is built before Load handlers run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                MultiLanguageHelper.Translate(this);
                MultiLanguageHelper.Translate(barManager1);
                emptySpaceItem3.Text = CommonResources.Keywords.PleaseScanYourBadge;
            }
            Refresh();
            base.OnLoad(e);
        }
    }
}
