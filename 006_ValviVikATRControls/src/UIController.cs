/*
 * Runs the kiosk's touch-screen session as one shared instance. Screens report their state through
 * IHaveState. TransitionState looks up that state and a requested transition in a lazily built
 * table, whose actions swap the main form's screen. GetAvailableTransitions trims the same table
 * by settings, connectivity, hardware and permissions to choose which buttons a screen offers. The
 * constructor plugs dialog callbacks into the data-layer managers, and these callbacks marshal
 * onto the UI thread with a blocking Send through RequestSynchronizationContext. A one-shot
 * inactivity timer, re-armed on each screen switch, closes stray dialogs and logs out, and passive
 * drawer or RFID issues finish through EndPassiveIssue.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using ValviVik.ATR.Data;
using ValviVik.ATR.Controls.Screens;
using Csla.WORMapper.Util;
using ValviVik.ATR.Hardware;
using System.Threading;
using ValviVik.ATR.BOL;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using System.Linq;
using System.Text;
using ValviVik.ATR.Controls.Interfaces;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Security;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.UI;
using Csla.Core;
using System.Diagnostics;
using Csla;
using Csla.WORMapper.Validation;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Data.Util;
using STATION = ValviVik.ATR.Data.STATION;
using CHECKOUT = ValviVik.ATR.Data.CHECKOUT;
using Environment = System.Environment;
using UserManager = ValviVik.ATR.BOL.UserManager;

namespace ValviVik.ATR.Controls

{

    /// <summary>
    /// Implements IActiveScreen only by forwarding ActiveScreen to the main form. The constructor
    /// is private, so every caller reaches the instance through Global.
    /// </summary>
    public class UIController : IActiveScreen
    {

        /// <summary>
        /// Receives the transition table by reference, so a handler can add, remove or replace
        /// entries, or swap in a new dictionary, before GetAvailableTransitions reads it.
        /// </summary>
        public delegate void CustomScreenFlow(ref Dictionary<States, Dictionary<Transitions, Action>> table);
        /// <summary>
        /// When set, this runs on every GetAvailableTransitions call against the same, already
        /// customized table. A handler must therefore tolerate seeing its own earlier changes,
        /// because Dictionary.Add of a key it already added throws ArgumentException.
        /// </summary>
        public CustomScreenFlow CustomScreenFlowDelegate { get; set; }

        /// <summary>
        /// Holds the singleton in a nested static class. The private constructor, with all its
        /// hook-ups, runs once through the runtime's type initialization, no later than the first
        /// read of Global.
        /// </summary>
        private static class Creator
        {
            internal static readonly UIController _instance = new UIController();
        }

        public enum Mode
        {
            Add,
            Edit,
            Delete
        };
        /// <summary>
        /// True while an indefinite progress bar started by ScanWithProgressBar is showing. The
        /// passive-issue ending paths in this class stop that bar and clear this flag before
        /// prompting or finishing.
        /// </summary>
        internal bool _showingIndefinite = false;
        /// <summary>
        /// Guards Warning, Error and UserInteractionRequest. While one box is up, any further
        /// request returns DialogResult.None at once instead of stacking a second box.
        /// GlobalManager_MachineErrorRemoval also reads this flag.
        /// </summary>
        private bool _showingMessageBox;
        /// <summary>
        /// Shared result slot for the message-box methods. The UI-thread delegate writes it inside
        /// a blocking Send, and the calling thread reads it afterwards, so it carries one dialog's
        /// answer at a time.
        /// </summary>
        private DialogResult _result;
        /// <summary>
        /// The tooltip controller last passed to ConfigureToolTip, used by HideToolTips. It is set
        /// back to null when a configured controller is disposed.
        /// </summary>
        private ToolTipController _currentToolTipController;
        internal object _tempIssueObject;
        /// <summary>
        /// Static because the popup handlers that use it are static. popup_ButtonClick raises it,
        /// and the worker queued by popup_Click consumes it to tell a drop-down button press from a
        /// click in the text area.
        /// </summary>
        private static bool _buttonClicked = false;
        /// <summary>
        /// Serializes PassiveIssueEndScanningNonIssue, so two ending passes cannot interleave their
        /// RFID cache writes and prompts.
        /// </summary>
        private Object _passiveIssueEndLock = new object();
        /// <summary>
        /// Records whether the door switch reported Open during the current passive issue.
        /// ContinuePassiveIssue clears it, and DrawerClosed reads it to choose between
        /// AfterOpenScreen and IssueScreen.
        /// </summary>
        private bool _drawerActuallyOpened;
        /// <summary>
        /// Keeps a reference to the PassiveIssueManager created for the latest admin scan in
        /// BeginPassiveIssue, and each admin scan replaces it. Parameters named mgr in several
        /// methods shadow this field.
        /// </summary>
        private PassiveIssueManager mgr;

        /// <summary>
        /// Runs once, from the singleton holder. Client registration loads first. Then the
        /// managers' callback slots and events are pointed at this instance, so from here on the
        /// data layer's errors, warnings, quantity and lot prompts, overrides, checklists and
        /// connection changes surface as UI on this controller.
        /// </summary>
        private UIController()
        {
            ATRLiteManager.LoadClientRegistration();

            ATRLiteManager.Global.ErrorMessage = Error;
            ATRLiteManager.Global.WarningMessage = Warning;

            MachineManager.GlobalManager.MachineErrorRemoval += new Action(GlobalManager_MachineErrorRemoval);
            ATRLiteManager.Global.SignalImminentUpgrade += new Func<int, bool>(Global_SignalImminentUpgrade);
            ATRLiteManager.Global.AskQuantity += new Func<string, int>(Global_AskQuantity);
            UserManager.Global.PasswordChangeValidation = ValidatePasswordChange;
            ATRLiteManager.Global.SerialIdChooser = SerialIdChooser.ShowChooser;
            ATRLiteManager.Global.StationChooser = SerialIdChooser.ShowChooser;

            ATRLiteManager.DataPortalAccessExceptionReceived += new Action<DataPortalAccessException>(ATRLiteManager_DataPortalAccessExceptionReceived);
            UserManager.Global.LoginAcceptedOnTimer += new Action(Global_LoginAcceptedOnTimer);
            ATRLiteManager.Global.GetBinAdjustmentInfo = GetBinAdjustmentInfo;
            ATRLiteManager.Global.GetLotNumber = SelectLotNumber;
            ATRLiteManager.ConnectedStateChanged += new Action<bool>(ATRLiteManager_ConnectedStateChanged);
            ATRLiteRFID.GetLightBars = GetAllLightBarControls;

            // The single-argument Timer constructor leaves the timer idle, with infinite due time
            // and period. It only ticks after LoadingRoutineStart calls Change, and
            // LoadingRoutineDone relies on it already existing.
            _loadingTimer = new System.Threading.Timer(LoadingTimerCallback);

            MachineManager.GlobalManager.DoorSwitch += new Action<SwitchState>(GlobalManager_DoorSwitch);
            CCHandling.CCScanHandler.Global.UserInteractionRequest = UserInteractionRequest;
            CCHandling.CCScanHandler.Global.ConfirmEmail = ScanCardControl.ConfirmEmail;
            // Forwards the manager's progress requests to ProgressBarForm's static indefinite bar.
            ATRLiteManager.Global.StartIndefiniteProgressBar = (message) => ProgressBarForm.ShowIndefinite(message);
            ATRLiteManager.Global.StopeIndefiniteProgressBar = () => ProgressBarForm.StopIndefinite();
            ATRLiteManager.Global.VerifyChecklist = this.VerifyCheckList;
            ATRLiteManager.Global.ItemLimitOverrideRequested += new Func<ItemLimitOverride, string, bool>(Global_ItemLimitOverrideRequested);
            ATRLiteManager.Global.KitVerification = KitInspectionControl.ShowAsForm;

            // _useTimeout already starts true, so this assignment changes nothing and does not
            // reach ResetTimeoutTimer. The inactivity timer is first armed by a later
            // ResetTimeoutTimer call, such as the one made by a screen switch.
            UseTimeout = true;
        }

        /// <summary>
        /// Answers the manager's request for a supervisor override of an item limit. The form is
        /// built and shown on the UI thread inside a blocking Send, so this returns only after the
        /// dialog closes. The override record is saved only when the dialog returns OK, and the
        /// returned flag reports that answer.
        /// </summary>
        bool Global_ItemLimitOverrideRequested(ItemLimitOverride ov, string msg)
        {
            ov.Message = msg;
            bool approved = false;
            RequestSynchronizationContext.Invoke()
                .Send((state) =>
                {
                    ItemLimitOverrideForm overrideForm = new ItemLimitOverrideForm { ItemLimitOverride = ov };
                    AlterItemLimitOverrideDialog(overrideForm);

                    overrideForm.StartPosition = FormStartPosition.CenterParent;
                    overrideForm.Text = CommonResources.ATRMessage.Supervisor_Override_Required_for_Issue;
                    // Grows the dialog by 100 pixels each way after AlterItemLimitOverrideDialog
                    // has adjusted it. For example, a 400 by 300 form opens at 500 by 400.
                    overrideForm.Size = new System.Drawing.Size(overrideForm.Size.Width + 100, overrideForm.Size.Height + 100);

                    ATRLiteManager.Logger.Info("About to show Item Limit Override Dialog");
                    // Forces the inactivity timeout on while the dialog is open, then restores the
                    // caller's value. If the value flips, the UseTimeout setter re-arms or stops
                    // the timer. An abandoned dialog can then be closed by CloseAllOpenForms,
                    // which counts as not approved.
                    var timeout = UseTimeout;
                    UseTimeout = true;
                    approved = overrideForm.ShowDialog(Global.MainForm) == DialogResult.OK;
                    UseTimeout = timeout;
                    if (approved)
                    {
                        ov.Save();
                    }
                }, null);
            return approved;
        }
        
        /// <summary>
        /// Only the Open state is recorded, and a later Closed event leaves the flag set. One
        /// opening during the session is therefore enough for DrawerClosed to show AfterOpenScreen.
        /// </summary>
        void GlobalManager_DoorSwitch(SwitchState obj)
        {
            if (obj == SwitchState.Open)
            {
                _drawerActuallyOpened = true;
            }
        }

        /// <summary>
        /// The new connection state is not examined. With StopLoginOnDisconnect set and the manager
        /// initialized, any change, connecting or disconnecting, sends the current screen through
        /// the Logout transition.
        /// </summary>
        void ATRLiteManager_ConnectedStateChanged(bool obj)
        {
            if (Properties.Settings.Default.StopLoginOnDisconnect && ATRLiteManager.Global.Initialized)
            {
                this.TransitionState(CurrentState, Transitions.Logout);
            }
        }

        /// <summary>
        /// Overload behind the manager's GetLotNumber callback; it delegates using the inventory
        /// record's item number.
        /// </summary>
        private LotNumber SelectLotNumber(INVENTRY inv, int? lotNo = null)
        {
            return SelectLotNumber(inv.ItemNumber, lotNo);
        }

        /// <summary>
        /// Shows SelectLotNumberForm on the UI thread, preselecting lotNo when given, and waits for
        /// it through the blocking Send. On OK the chosen lot id is loaded as a LotNumber, and any
        /// other result returns null. If OK is pressed with no lot chosen, the id falls back to 0
        /// and Get is called with 0.
        /// </summary>
        private LotNumber SelectLotNumber(string ItemNumber, int? lotNo = null)
        {
            DialogResult result = DialogResult.Cancel;
            int lot = 0;
            RequestSynchronizationContext.Invoke()
                 .Send((state) =>
                 {
                     SelectLotNumberForm control = new SelectLotNumberForm(ItemNumber);
                     if (lotNo.HasValue)
                         control.LotNo = lotNo;
                     UiUtilities.HookTextEditClicks(control, true);
                     result = control.ShowDialog(MainForm);
                     lot = control.LotNo ?? 0;
                 }, null);
            if (result == DialogResult.OK)
                return WORMapperBusinessBase<LotNumber>.Get(lot);
            return null;
        }

        /// <summary>
        /// Finishes a passive issue by summarising what moved, then raises EndPassiveIssue.
        /// m_EndIssue queues it on the thread pool, so it runs off the UI thread and its prompts go
        /// through UserInteractionRequest. RFID machines classify each line as deposit or
        /// withdrawal, update tagged items' status in the local RFID cache, and list bin lines.
        /// Other machines only list bin lines by sign. The lock covers the summary, and
        /// mgr_EndPassiveIssue runs after the lock is released.
        /// </summary>
        public void PassiveIssueEndScanningNonIssue(PassiveIssueManager mgr)
        {
            lock (_passiveIssueEndLock)
            {
                ATRLiteManager.Global.EnforceUICulture();
                if (MachineManager.GlobalManager.HaveRFIDMachine())
                {
                    // Tagged and untagged lines use opposite signs. A deposit is a tagged line
                    // (OtherId set) with positive quantity, or an untagged bin line with negative
                    // quantity. Because && binds tighter than ||, the test reads as two
                    // alternatives. Lines with quantity 0, or with neither OtherId nor CribBin,
                    // land in neither sequence.
                    var deposits = mgr.Issues.Where(o => !string.IsNullOrEmpty(o.OtherId) && o.Quantity > 0 || (string.IsNullOrEmpty(o.OtherId) && !string.IsNullOrEmpty(o.CribBin) && o.Quantity < 0));

                    // Withdrawals mirror deposits: a tagged line with negative quantity, or an
                    // untagged bin line with positive quantity. Both queries are lazy and
                    // enumerate mgr.Issues again in the loops below.
                    var withdrawals = mgr.Issues.Where(o => !string.IsNullOrEmpty(o.OtherId) && o.Quantity < 0 || (string.IsNullOrEmpty(o.OtherId) && !string.IsNullOrEmpty(o.CribBin) && o.Quantity > 0));

                    // StatusChange takes this flag by ref, starting from the current connection
                    // state.
                    var ignore = ATRLiteManager.Connected;

                    var depositCount = 0;
                    var withdrawalCount = 0;

                    StringBuilder sb = new StringBuilder();
                    Exception ex = null;
                    foreach (var poi in deposits)
                    {
                        if (!string.IsNullOrEmpty(poi.OtherId))
                        {
                            var obj = ATRLiteRFID.GlobalManager.LocalRFIDCache.ReadCache(poi.OtherId);
                            if (obj != null)
                            {
                                // For a tag returned to the crib, the cached record moves to
                                // Returned for the current employee and crib. It is written back
                                // only when StatusChange reports success. The tag still counts
                                // toward the summary even when no cache entry exists or the change
                                // fails.
                                if (obj.StatusChange(LocalRFID.RFIDStatus.Returned, ATRLiteManager.Global.CurrentEmployee,
                                      ATRLiteManager.Global.ClientCrib, null, DateTime.Now, ref ignore, out ex))
                                {
                                    obj = ATRLiteRFID.GlobalManager.LocalRFIDCache.WriteCache(obj);
                                }
                            }

                            // Sums the signed quantities of tagged deposits, while withdrawals
                            // below add negative quantities. That is why the summary uses
                            // Math.Abs: two tags withdrawn at -1 each give withdrawalCount -2,
                            // shown as 2.
                            depositCount += poi.Quantity;
                        }
                        else if (!string.IsNullOrEmpty(poi.CribBin))
                        {
                            // Looks up the item stored on the bin's STATION row, keyed by the bin
                            // id, for the summary line.
                            var item = WORMapperBusinessBase<STATION>.GetField<string>("ITEM", poi.CribBin);

                            // The quantity prints as a magnitude, so a bin line of -3 appears as 3
                            // in the deposit text.
                            sb = sb.AppendLine(string.Format(CommonResources.ATRMessage._0_X_1_into_2, Math.Abs(poi.Quantity), item, poi.CribBin));
                        }
                    }

                    foreach (var poi in withdrawals)
                    {
                        if (!string.IsNullOrEmpty(poi.OtherId))
                        {
                            var obj = ATRLiteRFID.GlobalManager.LocalRFIDCache.ReadCache(poi.OtherId);
                            if (obj != null)
                            {
                                // For a withdrawn tag, the status becomes Issued to the current
                                // employee, with the same write-back-on-success rule as deposits.
                                if (obj.StatusChange(LocalRFID.RFIDStatus.Issued, ATRLiteManager.Global.CurrentEmployee,
                                        ATRLiteManager.Global.ClientCrib, null, DateTime.Now, ref ignore, out ex))
                                {
                                    obj = ATRLiteRFID.GlobalManager.LocalRFIDCache.WriteCache(obj);
                                }
                            }

                            withdrawalCount += poi.Quantity;
                        }
                        else if (!string.IsNullOrEmpty(poi.CribBin))
                        {
                            var item = WORMapperBusinessBase<STATION>.GetField<string>("ITEM", poi.CribBin);

                            sb = sb.AppendLine(string.Format(CommonResources.ATRMessage._0_X_1_out_of_2, Math.Abs(poi.Quantity), item, poi.CribBin));
                        }
                    }

                    // Adds the tag totals and the tag-status notice after all bin lines.
                    sb = sb.AppendLine(string.Format(CommonResources.ATRMessage._0_tags_IN_1_tags_OUT, Math.Abs(depositCount), Math.Abs(withdrawalCount)));

                    sb = sb.AppendLine(CommonResources.ATRMessage.Tag_status_will_be_changed);
                    // Closes the indefinite bar started by ScanWithProgressBar, if any, before the
                    // prompt blocks this thread.
                    if (_showingIndefinite)
                    {
                        ProgressBarForm.StopIndefinite();
                        _showingIndefinite = false;
                    }
                    // Passing timeout true starts UserInteractionRequest's safety timer, so an
                    // unattended summary closes after SafeTimeout seconds instead of holding this
                    // pool thread. If another box is already up, nothing is shown and None comes
                    // back.
                    Global.UserInteractionRequest(sb.ToString(), CommonResources.ATRMessage.Items_InOut, System.Windows.Forms.MessageBoxButtons.OK, true);
                }
                else
                {
                    // Non-RFID machines show a summary only when the session produced issue lines.
                    // An empty session goes straight to cleanup.
                    if (mgr.Issues.Count() > 0)
                    {
                        // Only the sign matters here: negative quantities went into bins, positive
                        // ones came out.
                        var deposits = mgr.Issues.Where(o => o.Quantity < 0);

                        var withdrawals = mgr.Issues.Where(o => o.Quantity > 0);

                        var sb = new StringBuilder();
                        foreach (var poi in deposits)
                        {
                            var item = WORMapperBusinessBase<STATION>.GetField<string>("ITEM", poi.CribBin);

                            sb = sb.AppendLine(string.Format(CommonResources.ATRMessage._0_X_1_into_2, Math.Abs(poi.Quantity), item, poi.CribBin));
                        }

                        foreach (var poi in withdrawals)
                        {
                            var item = WORMapperBusinessBase<STATION>.GetField<string>("ITEM", poi.CribBin);

                            sb = sb.AppendLine(string.Format(CommonResources.ATRMessage._0_X_1_out_of_2, Math.Abs(poi.Quantity), item, poi.CribBin));
                        }

                        sb = sb.AppendLine(CommonResources.ATRMessage.Bin_quantity_adjustments_will_be_made_accordingly);
                        if (_showingIndefinite)
                        {
                            ProgressBarForm.StopIndefinite();
                            _showingIndefinite = false;
                        }

                        // No timeout argument is given, so this summary waits for the user's OK.
                        Global.UserInteractionRequest(sb.ToString(), CommonResources.ATRMessage.Items_In_and_Out, MessageBoxButtons.OK);
                    }
                }
                // Covers the paths that showed no prompt, such as a non-RFID session with no
                // lines, so the bar is not left running.
                if (_showingIndefinite)
                {
                    ProgressBarForm.StopIndefinite();
                    _showingIndefinite = false;
                }

                // Re-enables logout once the summary is done. SetLogoutEnabled still leaves it off
                // while the door is open or the machine unlocked, unless AllowLogoutWhileOpen is
                // set.
                Global.SetLogoutEnabled(true);
            }
            // Called after the lock is released, so EndPassiveIssue subscribers run without
            // holding _passiveIssueEndLock.
            mgr_EndPassiveIssue(mgr);
        }

        /// <summary>
        /// End callback for admin scans started with noDialog. It skips the summary and only stops
        /// the progress bar before finishing the issue.
        /// </summary>
        void m_EndIssueNoDialog(PassiveIssueManager mgr)
        {
            if (_showingIndefinite)
            {
                ProgressBarForm.StopIndefinite();
                _showingIndefinite = false;
            }

            mgr_EndPassiveIssue(mgr);
        }

        /// <summary>
        /// Default end callback for admin scans. The summary is queued on the thread pool, so the
        /// manager's callback returns at once while PassiveIssueEndScanningNonIssue blocks a pool
        /// thread on its prompts.
        /// </summary>
        internal void m_EndIssue(PassiveIssueManager mgr)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                Global.PassiveIssueEndScanningNonIssue(mgr);
            });
        }

        /// <summary>
        /// Default Scanning handler for admin scans. Each notification reopens the indefinite bar
        /// with the message and marks it showing; the manager and countdown arguments are not read.
        /// </summary>
        internal void ScanWithProgressBar(PassiveIssueManager mgr, TimeSpan arg2, string msg)
        {
            ProgressBarForm.ShowIndefinite(msg);
            _showingIndefinite = true;
        }

        /// <summary>
        /// Routes a timer login by state. PreLogin, or ItemsOut when ItemsOutHomeScreen makes it
        /// the home screen, takes LoginAccepted. PreAuthenticate takes UserAuthenticated. Every
        /// other state ignores the event.
        /// </summary>
        void Global_LoginAcceptedOnTimer()
        {
            if (CurrentState == States.PreLogin || (CurrentState == States.ItemsOut && Properties.Settings.Default.ItemsOutHomeScreen))
            {
                this.TransitionState(CurrentState, Transitions.LoginAccepted);
            }
            else if (CurrentState == States.PreAuthenticate)
            {
                this.TransitionState(CurrentState, Transitions.UserAuthenticated);
            }
        }

        /// <summary>
        /// Reacts to the data portal rejecting this machine, with the exception passed as the Send
        /// state. OK on the error offers the registration form. Success there flags RequireRestart
        /// and exits the application, and anything else warns that the machine stays disconnected.
        /// Cancel on the first prompt does nothing further.
        /// </summary>
        internal void ATRLiteManager_DataPortalAccessExceptionReceived(DataPortalAccessException e)
        {
            this.RequestSynchronizationContext.Invoke()
                .Send(state =>
                {
                    var exp = state as Exception;
                    var msg = CommonResources.ATRMessage.This_machine_is_not_approved_to_run_on_the_remote_data_portal;
                    if (ATRLiteManager.Global.OnErrorMessage(msg, msg, MessageBoxButtons.OKCancel, false, exp) == DialogResult.OK)
                    {
                        if (ShowAccessRegistrationForm() == DialogResult.OK)
                        {
                            ATRLiteOptions.Global.RequireRestart = true;
                            Application.Exit();
                        }
                        else
                        {
                            ATRLiteManager.Global.OnWarningMessage(CommonResources.ATRMessage.This_machine_will_continue_to_run_in_disconnected_mode_until_registered, MessageBoxButtons.OK);
                        }
                    }
                }, e);
        }

        /// <summary>
        /// Shows the registration form modally over the main form. An
        /// ApplicationRestartRequiredException thrown from it counts as OK. Any other exception
        /// switches the manager to disconnected mode and leaves the result Cancel.
        /// </summary>
        internal DialogResult ShowAccessRegistrationForm()
        {
            RegisterMACAddressForm form = new RegisterMACAddressForm();
            form.StartPosition = FormStartPosition.CenterParent;
            UiUtilities.HookTextEditClicks(form, true);
            DialogResult result = DialogResult.Cancel;
            try
            {
                result = form.ShowDialog(MainForm);
            }
            catch (ValviVik.CribMaster.Data.Util.ApplicationRestartRequiredException)
            {
                result = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ATRLiteManager.SetDisconnected(ex);

            }
            return result;
        }

        /// <summary>
        /// Replaces a spin editor's click with a numeric prompt seeded from its current value. The
        /// decimal is truncated, so 3.7 seeds as 3. The editor changes only when GetQuantity
        /// reports the value was confirmed.
        /// </summary>
        internal void SpinEditClickHandler(object sender, EventArgs e)
        {
            SpinEdit t = sender as SpinEdit;
            if (t != null)
            {
                var i = (int)t.Value;
                int n;
                if (UiUtilities.GetQuantity(i, out n, CommonResources.ATRMessage.Enter_Value))
                {
                    t.EditValue = n;
                }
            }
        }

        /// <summary>
        /// Opens the touch keyboard for editable text fields. PopupContainerEdit is tested first
        /// because it is itself a TextEdit; it gets the keyboard only when it shows no buttons. A
        /// '*' password character sets the keyboard's masked flag.
        /// </summary>
        internal void TextEditClickHandler(object sender, EventArgs e)
        {
            if (sender is PopupContainerEdit)
            {
                var p = sender as PopupContainerEdit;
                if (p.Properties.Buttons.VisibleCount == 0 && p.Enabled && !p.Properties.ReadOnly)
                {
                    var pin = p.Properties.PasswordChar == '*';
                    TouchKeyboardControl.ShowAsForm(p, string.Empty, pin);
                }
            }
            else if (sender is TextEdit)
            {
                var t = sender as TextEdit;
                if (t.Enabled && !t.Properties.ReadOnly)
                {
                    var pin = t.Properties.PasswordChar == '*';
                    TouchKeyboardControl.ShowAsForm(t, string.Empty, pin);
                }
            }
        }

        /// <summary>
        /// Works like TextEditClickHandler, but captions the keyboard with the editor's translated
        /// Tag (empty when Tag is null) and opens without checking Enabled or ReadOnly.
        /// </summary>
        internal void TextEditUseTagClickHandler(object sender, EventArgs e)
        {
            TextEdit t = sender as TextEdit;
            if (t != null)
            {
                var pin = t.Properties.PasswordChar == '*';
                TouchKeyboardControl.ShowAsForm(t,
                    (t.Tag == null) ? string.Empty : CribMaster.Localization.MultiLanguageHelper.Translate(t.Tag.ToString()), pin);
            }
        }

        /// <summary>
        /// Opens the PIN change screen. The NewPinCreated handler is removed when the screen is
        /// disposed, so a discarded screen no longer holds this controller's handler.
        /// </summary>
        private void ValidatePasswordChange()
        {
            var pinner = new PinChangeScreen();
            pinner.NewPinCreated += pinner_NewPinCreated;
            pinner.Disposed += (o, s) =>
            {
                ((PinChangeScreen)o).NewPinCreated -= pinner_NewPinCreated;
            };
            SwitchScreens(pinner);
        }

        /// <summary>
        /// On a new PIN, the local Employee row is rebuilt from the central EMPLOYEE record by
        /// deleting it, then creating and saving a copy, and login continues as LoginAccepted from
        /// PinChange. On failure the session logs out, unless the drawer is open or unlocked. In
        /// that case a warning asks for the drawer to be closed and the screen stays.
        /// </summary>
        private void pinner_NewPinCreated(PinChangeScreen screen, bool newPinOk)
        {
            if (newPinOk)
            {
                //need to store credentials to silently re-authenticate later on.
                var en = ATRLiteManager.Global.CurrentEmployee;
                var emp = WORMapperBusinessBase<ValviVik.CribMaster.Data.EMPLOYEE>.Get(en);

                WORMapperBusinessBase<ValviVik.ATR.Data.Employee>.DeleteByKey(en);
                Employee.Create(emp).Save();
                TransitionState(States.PinChange, Transitions.LoginAccepted);
            }
            else
            {
                // Reads as (door switch present and door open) or unlocked, since && binds tighter
                // than ||. An unlocked machine blocks the logout even without a door switch.
                if(MachineManager.GlobalManager.HaveMachineInterfaceType(typeof(IDoorSwitch)) && MachineManager.GlobalManager.IsDoorOpen() || MachineManager.GlobalManager.IsUnlocked())
                    Global.UserInteractionRequest(CommonResources.ATRMessage.The_drawer_is_not_completely_closed_Please_push_it_in_completely, "Warning", MessageBoxButtons.OK, true);
                else
                    TransitionState(States.PinChange, Transitions.Logout);
            }

        }

        /// <summary>
        /// When the machine's error clears, this closes the current box by matching owned forms'
        /// captions against _msgBoxText, so any other owned form with that caption closes too.
        /// Error never sets _msgBoxText, so error boxes are not matched.
        /// </summary>
        private void GlobalManager_MachineErrorRemoval()
        {
            if (_showingMessageBox && !string.IsNullOrEmpty(_msgBoxText))
            {
                foreach (Form f in MainForm.OwnedForms)
                {
                    if (f.Text.Equals(_msgBoxText))
                    {
                        f.Close();
                    }
                }
            }
        }

        /// <summary>
        /// The prompt starts at 1, and -1 comes back when the user cancels.
        /// </summary>
        private int Global_AskQuantity(string arg)
        {
            int q = -1;
            if (UiUtilities.AskIssueQuantity(1, out q, arg))
            {
                return q;
            }
            return -1;
        }

        /// <summary>
        /// Starts ProgressBarForm's count-down with 10 and returns true, consenting to the upgrade
        /// without asking. The argument is not read.
        /// </summary>
        private bool Global_SignalImminentUpgrade(int arg)
        {
            ProgressBarForm.CountDown(10);
            return true;
        }

        /// <summary>
        /// Shows a warning on the UI thread and returns its result. A safety timer closes the box
        /// after SafeTimeout seconds, whatever the timeout argument says. While it is up,
        /// UseTimeout is off, which stops the inactivity timer, and the main form's TopMost is
        /// cleared so the box can sit above it. Both are restored afterwards.
        /// </summary>
        private DialogResult Warning(string msg, MessageBoxButtons buttons, bool timeout)
        {
            if (_showingMessageBox)
                return DialogResult.None;
            _result = DialogResult.None;

            RequestSynchronizationContext.Invoke().Send(state =>
            {
                var me = (UIController)state;
                me._showingMessageBox = true;

                var ut = me.UseTimeout;
                // SafeTimeout is in seconds, so 60 becomes a 60000 ms System.Timers.Timer. Its
                // Elapsed handler stops the timer and cancels the open forms.
                var t = new System.Timers.Timer(Properties.Settings.Default.SafeTimeout * 1000);
                t.Elapsed += t_Elapsed;
                t.Start();

                var tm = me.MainForm.TopMost;

                me.UseTimeout = false;
                me.MainForm.TopMost = false;

                // Records the caption so GlobalManager_MachineErrorRemoval can find and close this
                // box.
                me._msgBoxText = CommonResources.ATRMessage.Warning;
                me._result = DevExpress.XtraEditors.XtraMessageBox.Show(me.MainForm, msg, CommonResources.ATRMessage.Warning, buttons, System.Windows.Forms.MessageBoxIcon.Warning);

                t.Stop();
                t.Dispose();
                me.UseTimeout = ut;

                me.MainForm.TopMost = tm;
                me._showingMessageBox = false;
                me._msgBoxText = String.Empty;

            }, this);
            return _result;
        }

        /// <summary>
        /// Shows an error on the UI thread, with a "click OK" sentence added to the message. When
        /// errorDetail is present, a second button is offered. Its Retry result makes the code show
        /// the detail with the caller's buttons and return that answer instead. A safety timer
        /// closes the box after SafeTimeout seconds. Unlike Warning, UseTimeout, TopMost and
        /// _msgBoxText are not set for this box.
        /// </summary>
        private DialogResult Error(string msg, string errorDetail, MessageBoxButtons buttons, bool timeout)
        {
            if (_showingMessageBox)
                return DialogResult.None;
            _result = DialogResult.None;

            RequestSynchronizationContext.Invoke().Send(state =>
            {
                var me = (UIController)state;
                me._showingMessageBox = true;

                var ut = me.UseTimeout;
                var t = new System.Timers.Timer(Properties.Settings.Default.SafeTimeout * 1000);
                t.Elapsed += t_Elapsed;
                t.Start();

                StringBuilder sbMsg = new StringBuilder(msg);
                sbMsg.AppendLine();
                sbMsg.Append(CommonResources.ATRMessage.Click_OK_to_continue);
                DialogResult[] buttons1 = null;
                if (!string.IsNullOrEmpty(errorDetail))
                {
                    // Retry is the result value of the second button; the code below treats it as
                    // a request for the detail text.
                    buttons1 = new DialogResult[] { DialogResult.OK, DialogResult.Retry };
                    sbMsg.AppendLine(" " + CommonResources.ATRMessage.or_click_Details_for_more_information);
                }
                else
                {
                    buttons1 = new DialogResult[] { DialogResult.OK };
                    sbMsg.Append(".");
                }

                DevExpress.XtraEditors.XtraMessageBoxArgs args = new DevExpress.XtraEditors.XtraMessageBoxArgs(me.MainForm,
                    sbMsg.ToString(), CommonResources.ATRMessage.Error, buttons1,
                    ValviVik.CribMaster.UI.Util.ExceptionHelper.MessageBoxIconToIcon(System.Windows.Forms.MessageBoxIcon.Error), 0);

                ExceptionMessageBox mbox = new ExceptionMessageBox();

                me._result = mbox.ShowMessageBoxDialog(args);
                if (me._result == DialogResult.Retry)
                {
                    me._result = DevExpress.XtraEditors.XtraMessageBox.Show(me.MainForm, errorDetail, CommonResources.ATRMessage.Error_Detail, buttons, System.Windows.Forms.MessageBoxIcon.Information);
                }

                t.Stop();
                t.Dispose();

                me._showingMessageBox = false;
                me._msgBoxText = String.Empty;

            }, this);
            return _result;
        }

        /// <summary>
        /// Shared Elapsed handler for the safety timers. It stops the timer so it acts once, then
        /// cancels open dialogs, which makes the blocked ShowDialog or message box return.
        /// </summary>
        private void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            (sender as System.Timers.Timer).Stop();
            CloseAllOpenForms();
        }

        /// <summary>
        /// Overload without the safety timer.
        /// </summary>
        public DialogResult UserInteractionRequest(string msg, string caption, MessageBoxButtons buttons)
        {
            return UserInteractionRequest(msg, caption, buttons, false);
        }

        /// <summary>
        /// Logs the request and shows an information box on the UI thread, blocking until it
        /// closes. It returns None without showing anything when another box is already up. The
        /// second button is the default, so with YesNo an Enter press answers No. With timeout
        /// true, a safety timer closes the box after SafeTimeout seconds with DialogResult set to
        /// Cancel.
        /// </summary>
        public DialogResult UserInteractionRequest(string msg, string caption, MessageBoxButtons buttons, bool timeout)
        {
            ATRLiteManager.Logger.InfoFormat("User interaction request: {0} -- {1}", caption, msg);
            if (_showingMessageBox)
                return DialogResult.None;
            _result = DialogResult.None;

            RequestSynchronizationContext.Invoke().Send(state =>
            {
                var me = (UIController)state;
                me._showingMessageBox = true;

                var ut = me.UseTimeout;
                var tm = me.MainForm.TopMost;
                me.UseTimeout = false;
                me.MainForm.TopMost = false;

                // The caption doubles as the key that GlobalManager_MachineErrorRemoval uses to
                // close this box.
                me._msgBoxText = caption;

                System.Timers.Timer t = null;
                if (timeout)
                {

                    t = new System.Timers.Timer(Properties.Settings.Default.SafeTimeout * 1000);
                    t.Elapsed += t_Elapsed;
                    t.Start();
                }

                me._result = DevExpress.XtraEditors.XtraMessageBox.Show(me.MainForm, msg, caption, buttons, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button2);

                if (t != null)
                {
                    t.Stop();
                    t.Dispose();
                }

                me.UseTimeout = ut;
                me.MainForm.TopMost = tm;
                me._showingMessageBox = false;
                me._msgBoxText = String.Empty;
            }, this);

            // A logged result of None means the request was skipped because another box was
            // showing.
            ATRLiteManager.Logger.InfoFormat("Result of User interaction request: {0}", _result);
            return _result;
        }

        /// <summary>
        /// Starts fingerprint enrollment for the current employee. When a template is already
        /// stored, it first asks for confirmation, and any answer but Yes leaves the current
        /// screen.
        /// </summary>
        private void RegisterFingerprint()
        {
            var emp = ATRLiteManager.Global.FetchCurrentEmployee();
            if (emp.FingerPrintTemplate != null && emp.FingerPrintTemplate.Length > 0)
            {
                var result = this.UserInteractionRequest(CommonResources.ATRMessage.Fingerprint_already_registered, CommonResources.ATRMessage.Register_Fingerprint, MessageBoxButtons.YesNo);
                if (result != DialogResult.Yes)
                    return;
            }

            var fingerScreen = new RegisterFingerprintScreen(ATRLiteManager.Global.CurrentEmployee);
            fingerScreen.EnrollmentCompleted += FingerScreen_EnrollmentCompleted;
            fingerScreen.Disposed += (o, s) =>
            {
                ((RegisterFingerprintScreen)o).EnrollmentCompleted -= FingerScreen_EnrollmentCompleted;
            };
            this.SwitchScreens(fingerScreen);
        }

        /// <summary>
        /// After a successful enrollment, the template captured in the central EMPLOYEE record is
        /// copied to the local Employee row, and the fingerprint cache reloads. Either way the flow
        /// continues as LoginAccepted from PinChange, because the RegisterFingerprint state has no
        /// transitions of its own.
        /// </summary>
        private void FingerScreen_EnrollmentCompleted(bool enrolled)
        {
            if (enrolled)
            {
                var data = WORMapperBusinessBase<ValviVik.CribMaster.Data.EMPLOYEE>.Get(ATRLiteManager.Global.CurrentEmployee);

                var emp = WORMapperBusinessBase<Employee>.Get(ATRLiteManager.Global.CurrentEmployee);
                emp.FingerPrintTemplate = data.FingerPrintTemplate;
                emp.Save();
                Employee.FingerprintCache.LoadCache();
            }
            this.TransitionState(States.PinChange, Transitions.LoginAccepted);
        }

       


        /// <summary>
        /// The only instance, created through the nested holder.
        /// </summary>
        public static UIController Global
        {
            get
            {
                return Creator._instance;
            }
        }

        /// <summary>
        /// Applies the kiosk's tooltip defaults: inactive until enabled, top-centre super tips,
        /// large icon, beak, and 5000 ms auto-hide. It remembers the controller for HideToolTips,
        /// tracking only the most recently configured one.
        /// </summary>
        public void ConfigureToolTip(DevExpress.Utils.ToolTipController toolTipController1)
        {

            toolTipController1.Active = false;
            toolTipController1.ToolTipLocation = ToolTipLocation.TopCenter;
            toolTipController1.ToolTipType = ToolTipType.SuperTip;
            toolTipController1.IconSize = ToolTipIconSize.Large;
            toolTipController1.ShowBeak = true;
            toolTipController1.AutoPopDelay = 5000;
            toolTipController1.Disposed += ToolTipController1_Disposed;
            _currentToolTipController = toolTipController1;
        }

        /// <summary>
        /// Static because every configured controller shares this handler; it clears the reference
        /// through Global.
        /// </summary>
        static void ToolTipController1_Disposed(object sender, EventArgs e)
        {
            Global._currentToolTipController = null;
        }

        /// <summary>
        /// Creates a screen by type on the UI thread and shows it. Every switch first resets
        /// UseTimeout to true and asks for Logout to be enabled. Activator.CreateInstance picks the
        /// constructor matching the runtime types of args; for example (typeof(AdjustCountScreen),
        /// States.Adjust) needs a constructor taking States. Without a synchronization context, the
        /// screen is created on the calling thread.
        /// </summary>
        public void SwitchScreens(Type t, params object[] args)
        {
            UseTimeout = true;
            SetLogoutEnabled(true);
            ATRLiteManager.Global.EnforceUICulture();
            if (this.RequestSynchronizationContext != null)
            {
                RequestSynchronizationContext.Invoke()
                    .Send((state) =>
                    {
                        // The controller, type and arguments travel in one object array because
                        // Send passes a single state object.
                        var vals = (object[])state;
                        var ty = (Type)vals[1];
                        var argv = (object[])vals[2];
                        UIController me = (UIController)vals[0];
                        Control c = Activator.CreateInstance(ty, argv) as Control;
                        me.SwitchScreens(c, (string)null);
                    }, new object[] { this, t, args });
            }
            else
            {
                Control c = Activator.CreateInstance(t, args) as Control;
                this.SwitchScreens(c, (string)null);
            }
        }

        /// <summary>
        /// Uses the control's own Text as the screen title.
        /// </summary>
        public void SwitchScreens(Control c)
        {
            SwitchScreens(c, c.Text);
        }

        /// <summary>
        /// Does nothing unless the main form implements ISwitchScreens. After the switch the
        /// inactivity timer restarts, so each new screen gets a full SafeTimeout.
        /// </summary>
        private void SwitchScreens(Control c, string text)
        {
            if (MainForm != null && MainForm as ISwitchScreens != null)
            {
                ((ISwitchScreens)MainForm).SwitchScreen(c, text);
                c.Focus();
                ResetTimeoutTimer(false, string.Empty);
            }
        }

        /// <summary>
        /// Reads the panel size from the MainControl that GetMainControl finds by reflection.
        /// </summary>
        public Size GetMainPanelSize()
        {
            MainControl main = GetMainControl();
            return main.MainPanelSize;
        }

        /// <summary>
        /// Cleared on Logout and read by IssueFromTransHistory, where a true value prevents a
        /// passive open.
        /// </summary>
        public bool AlreadyOpened { get; set; }

        private void ShowRFIDScreen()
        {
            SwitchScreens(typeof(Screens.RfidAdminScreen));
        }

        public ITransactionEngine GetEngine()
        {
            return ATRLiteManager.GetEngine();
        }


        /// <summary>
        /// Backed by the MDI UI controller's MainForm, so both controllers share one form. The
        /// setter moves the OPTIONS key-sequence handler: it detaches from the old form, replaces
        /// the form, and attaches to the new one. Assigning the same form does nothing.
        /// </summary>
        public Form MainForm
        {
            get
            {
                return CribMaster.UI.Mdi.UIController.MainForm;
            }
            set
            {
                if (CribMaster.UI.Mdi.UIController.MainForm != value)
                {
                    SetOptionsBackDoorEnabled(false);
                    CribMaster.UI.Mdi.UIController.MainForm = value;
                    SetOptionsBackDoorEnabled(true);
                }
            }
        }

        /// <summary>
        /// Caption of the box currently shown by Warning or UserInteractionRequest; empty when none
        /// is showing.
        /// </summary>
        private string _msgBoxText = String.Empty;

        /// <summary>
        /// Maps each state to its transitions and their actions. It stays empty until the first
        /// GetAvailableTransitions call builds it.
        /// </summary>
        private Dictionary<States, Dictionary<Transitions, Action>> _transitionTable = new Dictionary<States, Dictionary<Transitions, Action>>();

        public void HideToolTips()
        {
            if (_currentToolTipController != null)
            {
                _currentToolTipController.HideHint();
            }
        }

        /// <summary>
        /// Fills the table once. Dictionary.Add throws on duplicates, so each state is added once
        /// and this must run on an empty table. States without an entry, such as PostLogin or
        /// Notes, fall back to BestGuessTransition in TransitionState. Settings read here, like
        /// ShowNonRFIDItemsOut, stay fixed, because GetAvailableTransitions rebuilds the table only
        /// when it is empty.
        /// </summary>
        private void BuildStateTransitionTable()
        {
            // Weigh-station states get empty entries, so lookups find the state but no
            // transitions.
            _transitionTable.Add(States.PreAuthenticate, new Dictionary<Transitions, Action>());
            _transitionTable.Add(States.WIWSEnterTransStopping2, new Dictionary<Transitions, Action>());
            _transitionTable.Add(States.WIWSCostCenterAdmin, new Dictionary<Transitions, Action>());
            // From PreAuthenticate, both LoginAccepted and UserAuthenticated lead to the reissue
            // screen, so a reissue login skips the normal LoginAccepted routine.
            _transitionTable[States.PreAuthenticate].Add(Transitions.LoginAccepted, UserAuthenticated);
            _transitionTable[States.PreAuthenticate].Add(Transitions.UserAuthenticated, this.UserAuthenticated);
            _transitionTable[States.PreAuthenticate].Add(Transitions.ShowAdminMode, this.ShowAdminScreen);
            _transitionTable[States.PreAuthenticate].Add(Transitions.ShowIssue, ShowIssueScreen);
            _transitionTable[States.PreAuthenticate].Add(Transitions.ShowReturn, ShowReturnScreen);
            _transitionTable[States.PreAuthenticate].Add(Transitions.ShowOptions, () => { SwitchScreens(typeof(OptionsScreen)); });
            _transitionTable[States.PreAuthenticate].Add(Transitions.OpenDrawer, BeginPassiveIssue);
            _transitionTable[States.PreAuthenticate].Add(Transitions.ShowItemsOut, ShowItemsOut);
            _transitionTable[States.PreAuthenticate].Add(Transitions.ShowRFIDDetails, () => { SwitchScreens(typeof(RFIDDetailsScreen)); });
            // Passes the transition value itself to RFIDDetailsScreen's constructor, which
            // distinguishes this entry from ShowRFIDDetails.
            _transitionTable[States.PreAuthenticate].Add(Transitions.ShowForeignTags, () => { SwitchScreens(typeof(RFIDDetailsScreen), Transitions.ShowForeignTags); });
            _transitionTable[States.PreAuthenticate].Add(Transitions.ShowPortEmployees, () => { SwitchScreens(typeof(ActivePortEmployees)); });
            _transitionTable[States.PreAuthenticate].Add(Transitions.ShowFindItems, this.ShowFindItems);
            _transitionTable[States.PreAuthenticate].Add(Transitions.Logout, this.Logout);
            _transitionTable.Add(States.PreLogin, new Dictionary<Transitions, Action>());
            // PreLogin maps LoginAccepted to the full login routine. PreLogin has no ShowIssue or
            // ShowAdminMode entries.
            _transitionTable[States.PreLogin].Add(Transitions.LoginAccepted, this.LoginAccepted);
            _transitionTable[States.PreLogin].Add(Transitions.ShowOptions, () => { SwitchScreens(typeof(OptionsScreen)); });
            _transitionTable[States.PreLogin].Add(Transitions.OpenDrawer, BeginPassiveIssue);
            _transitionTable[States.PreLogin].Add(Transitions.ShowItemsOut, ShowItemsOut);
            _transitionTable[States.PreLogin].Add(Transitions.ShowRFIDDetails, () => { SwitchScreens(typeof(RFIDDetailsScreen)); });
            _transitionTable[States.PreLogin].Add(Transitions.ShowForeignTags, () => { SwitchScreens(typeof(RFIDDetailsScreen), Transitions.ShowForeignTags); });
            _transitionTable[States.PreLogin].Add(Transitions.ShowPortEmployees, () => { SwitchScreens(typeof(ActivePortEmployees)); });
            _transitionTable[States.PreLogin].Add(Transitions.ShowFindItems, this.ShowFindItems);
            _transitionTable[States.PreLogin].Add(Transitions.ShowReturn, ShowReturnScreen);

            _transitionTable.Add(States.CostCenters, new Dictionary<Transitions, Action>());
            _transitionTable[States.CostCenters].Add(Transitions.Logout, this.Logout);
            _transitionTable[States.CostCenters].Add(Transitions.ShowAdminMode, this.ShowAdminScreen);
            _transitionTable[States.CostCenters].Add(Transitions.ShowIssue, ShowIssueScreen);
            _transitionTable[States.CostCenters].Add(Transitions.ShowReturn, ShowReturnScreen);
            _transitionTable[States.CostCenters].Add(Transitions.ShowTransHistory, this.ShowTransactionHistory);
            _transitionTable[States.CostCenters].Add(Transitions.OpenDrawer, BeginPassiveIssue);
            _transitionTable[States.CostCenters].Add(Transitions.ShowNotes, ShowNotes);

            _transitionTable.Add(States.ReIssue, new Dictionary<Transitions, Action>());
            _transitionTable[States.ReIssue].Add(Transitions.Logout, this.Logout);
            _transitionTable[States.ReIssue].Add(Transitions.ShowAdminMode, this.ShowAdminScreen);
            _transitionTable[States.ReIssue].Add(Transitions.ShowIssue, ShowIssueScreen);
            _transitionTable[States.ReIssue].Add(Transitions.ShowReturn, ShowReturnScreen);
            _transitionTable[States.ReIssue].Add(Transitions.ShowTransHistory, this.ShowTransactionHistory);
            _transitionTable[States.ReIssue].Add(Transitions.OpenDrawer, BeginPassiveIssue);
            _transitionTable[States.ReIssue].Add(Transitions.ShowNotes, ShowNotes);

            // AdminMode gets the shared admin set, and since the state is AdminMode itself,
            // ShowAdminMode is left out.
            BuildAdminModeStateTransitions(States.AdminMode);

            _transitionTable.Add(States.DrawerOpen, new Dictionary<Transitions, Action>());
            _transitionTable[States.DrawerOpen].Add(Transitions.DrawerClosed, DrawerClosed);
            _transitionTable[States.DrawerOpen].Add(Transitions.ShowItemsOut, ShowItemsOut);

            _transitionTable.Add(States.TransactionSummary, new Dictionary<Transitions, Action>());
            _transitionTable[States.TransactionSummary].Add(Transitions.Logout, this.Logout);
            _transitionTable[States.TransactionSummary].Add(Transitions.OpenDrawer, BeginPassiveIssue);
            _transitionTable[States.TransactionSummary].Add(Transitions.ShowTransactionDetail, ShowTransactionDetail);
            // ReissueItems goes through ShowAuthenticationScreen, which checks a server option
            // before showing the PreAuthenticate screen.
            _transitionTable[States.TransactionSummary].Add(Transitions.ReissueItems, ShowAuthenticationScreen);
            _transitionTable[States.TransactionSummary].Add(Transitions.ShowAdminMode, this.ShowAdminScreen);
            _transitionTable[States.TransactionSummary].Add(Transitions.ReviewCostCenters, ReviewCostCenters);
            _transitionTable[States.TransactionSummary].Add(Transitions.ShowItemsOut, ShowItemsOut);
            _transitionTable[States.TransactionSummary].Add(Transitions.ShowPortEmployees, () => { SwitchScreens(typeof(ActivePortEmployees)); });
            _transitionTable[States.TransactionSummary].Add(Transitions.ShowTransHistory, this.ShowTransactionHistory);
            _transitionTable[States.TransactionSummary].Add(Transitions.ShowPinChange, this.ValidatePasswordChange);
            _transitionTable[States.TransactionSummary].Add(Transitions.ShowNotes, this.ShowNotes);

            _transitionTable.Add(States.TransactionDetail, new Dictionary<Transitions, Action>());
            _transitionTable[States.TransactionDetail].Add(Transitions.Logout, this.Logout);
            _transitionTable[States.TransactionDetail].Add(Transitions.OpenDrawer, BeginPassiveIssue);
            _transitionTable[States.TransactionDetail].Add(Transitions.ShowAdminMode, this.ShowAdminScreen);
            _transitionTable[States.TransactionDetail].Add(Transitions.IssueItems, this.IssueItems);
            _transitionTable[States.TransactionDetail].Add(Transitions.ReissueItems, ShowAuthenticationScreen);
            _transitionTable[States.TransactionDetail].Add(Transitions.ShowReturn, ShowReturnScreen);
            _transitionTable[States.TransactionDetail].Add(Transitions.ReviewCostCenters, ReviewCostCenters);
            _transitionTable[States.TransactionDetail].Add(Transitions.ShowItemsOut, ShowItemsOut);
            _transitionTable[States.TransactionDetail].Add(Transitions.ShowPortEmployees, () => { SwitchScreens(typeof(ActivePortEmployees)); });
            _transitionTable[States.TransactionDetail].Add(Transitions.ShowTransHistory, this.ShowTransactionHistory);
            _transitionTable[States.TransactionDetail].Add(Transitions.ShowPinChange, this.ValidatePasswordChange);
            _transitionTable[States.TransactionDetail].Add(Transitions.ShowFindItems, ShowFindItems);
            _transitionTable[States.TransactionDetail].Add(Transitions.ShowNotes, this.ShowNotes);

            _transitionTable.Add(States.Issue, new Dictionary<Transitions, Action>());
            _transitionTable[States.Issue].Add(Transitions.Logout, this.Logout);
            _transitionTable[States.Issue].Add(Transitions.ShowAdminMode, this.ShowAdminScreen);
            _transitionTable[States.Issue].Add(Transitions.IssueItems, this.IssueItems);
            _transitionTable[States.Issue].Add(Transitions.ReissueItems, this.ShowAuthenticationScreen);
            _transitionTable[States.Issue].Add(Transitions.ShowReturn, ShowReturnScreen);
            _transitionTable[States.Issue].Add(Transitions.ReviewCostCenters, this.ReviewCostCenters);
            _transitionTable[States.Issue].Add(Transitions.OpenDrawer, this.BeginPassiveIssue);
            _transitionTable[States.Issue].Add(Transitions.ShowItemsOut, this.ShowItemsOut);
            _transitionTable[States.Issue].Add(Transitions.ShowPortEmployees, () => { SwitchScreens(typeof(ActivePortEmployees)); });
            _transitionTable[States.Issue].Add(Transitions.ShowCatalog, () => { SwitchScreens(typeof(CatalogScreen)); });
            _transitionTable[States.Issue].Add(Transitions.ShowPinChange, this.ValidatePasswordChange);
           
            _transitionTable[States.Issue].Add(Transitions.RegisterFingerprint, RegisterFingerprint);

            _transitionTable[States.Issue].Add(Transitions.ShowTake, () => { SwitchScreens(typeof(TakeScreen)); });
            _transitionTable[States.Issue].Add(Transitions.ShowTransHistory, this.ShowTransactionHistory);
            _transitionTable[States.Issue].Add(Transitions.ShowItemInfo, () => { SwitchScreens(typeof(ItemInfoScreen)); });
            // From Issue, find-items searches all cribs for the item selected on the issue screen,
            // or asks for search text when nothing is selected. If the active screen is not an
            // IssueScreen, nothing happens.
            _transitionTable[States.Issue].Add(Transitions.ShowFindItems, () =>
            {
                string n = string.Empty;
                IssueScreen screen = this.ActiveScreen as IssueScreen;
                if (screen != null)
                {
                    n = screen.GetSelectedItemNumber();

                    if (string.IsNullOrEmpty(n))
                    {
                        ShowFindItems();
                    }
                    else
                    {
                        ShowFindItems(n, true);
                    }
                }
            });
            _transitionTable[States.Issue].Add(Transitions.ShowNotes, this.ShowNotes);
            _transitionTable[States.Issue].Add(Transitions.ShowShoppingCart, () => { SwitchScreens(typeof(ShoppingCartScreen)); });

            _transitionTable.Add(States.Return, new Dictionary<Transitions, Action>());
            _transitionTable[States.Return].Add(Transitions.Logout, this.Logout);
            _transitionTable[States.Return].Add(Transitions.ShowAdminMode, this.ShowAdminScreen);
            _transitionTable[States.Return].Add(Transitions.ShowIssue, ShowIssueScreen);
            _transitionTable[States.Return].Add(Transitions.ReviewCostCenters, ReviewCostCenters);
            _transitionTable[States.Return].Add(Transitions.OpenDrawer, BeginPassiveIssue);
            _transitionTable[States.Return].Add(Transitions.ShowPinChange, this.ValidatePasswordChange);
            _transitionTable[States.Return].Add(Transitions.ShowTransHistory, this.ShowTransactionHistory);
            _transitionTable[States.Return].Add(Transitions.ShowNotes, ShowNotes);

            _transitionTable.Add(States.ItemsOut, new Dictionary<Transitions, Action>());
            _transitionTable[States.ItemsOut].Add(Transitions.Logout, Logout);
            _transitionTable[States.ItemsOut].Add(Transitions.ShowIssue, ShowIssueScreen);
            _transitionTable[States.ItemsOut].Add(Transitions.ShowAdminMode, ShowAdminScreen);
            _transitionTable[States.ItemsOut].Add(Transitions.LoginAccepted, LoginAccepted);
            _transitionTable[States.ItemsOut].Add(Transitions.ShowForeignTags, () => { SwitchScreens(typeof(RFIDDetailsScreen), Transitions.ShowForeignTags); });

            _transitionTable.Add(States.RFIDDetails, new Dictionary<Transitions, Action>());
            _transitionTable[States.RFIDDetails].Add(Transitions.Logout, Logout);

            _transitionTable.Add(States.Catalog, new Dictionary<Transitions, Action>());
            _transitionTable[States.Catalog].Add(Transitions.ShowIssue, ShowIssueScreen);
            _transitionTable[States.Catalog].Add(Transitions.Logout, Logout);

            _transitionTable.Add(States.PinChange, new Dictionary<Transitions, Action>());
            _transitionTable[States.PinChange].Add(Transitions.LoginAccepted, LoginAccepted);
            _transitionTable[States.PinChange].Add(Transitions.Logout, Logout);
            // RegisterFingerprint has no transitions; its completion handler moves on using
            // PinChange's entries instead.
            _transitionTable.Add(States.RegisterFingerprint, new Dictionary<Transitions, Action>());

            _transitionTable.Add(States.Take, new Dictionary<Transitions, Action>());
            _transitionTable[States.Take].Add(Transitions.Logout, Logout);
            _transitionTable[States.Take].Add(Transitions.ShowAdminMode, ShowAdminScreen);
            _transitionTable[States.Take].Add(Transitions.IssueItems, IssueItems);
            _transitionTable[States.Take].Add(Transitions.ShowReturn, ShowReturnScreen);
            _transitionTable[States.Take].Add(Transitions.ReviewCostCenters, ReviewCostCenters);
            _transitionTable[States.Take].Add(Transitions.ShowCatalog, () => { SwitchScreens(typeof(CatalogScreen)); });
            _transitionTable[States.Take].Add(Transitions.ShowPinChange, ValidatePasswordChange);
            _transitionTable[States.Take].Add(Transitions.ShowIssue, ShowIssueScreen);
            // Read once, at build time, so toggling ShowNonRFIDItemsOut later does not add or
            // remove this entry.
            if (Properties.Settings.Default.ShowNonRFIDItemsOut)
                _transitionTable[States.Take].Add(Transitions.ShowItemsOut, ShowItemsOut);

            _transitionTable.Add(States.TransactionHistory, new Dictionary<Transitions, Action>());
            _transitionTable[States.TransactionHistory].Add(Transitions.Logout, Logout);
            _transitionTable[States.TransactionHistory].Add(Transitions.ShowAdminMode, ShowAdminScreen);
            _transitionTable[States.TransactionHistory].Add(Transitions.ReviewCostCenters, ReviewCostCenters);
            // ShowIssue from history goes through IssueFromTransHistory, which may start a passive
            // open instead of showing the issue screen.
            _transitionTable[States.TransactionHistory].Add(Transitions.ShowIssue, IssueFromTransHistory);
            _transitionTable[States.TransactionHistory].Add(Transitions.ShowItemsOut, ShowItemsOut);
            _transitionTable[States.TransactionHistory].Add(Transitions.ShowPortEmployees, () => { SwitchScreens(typeof(ActivePortEmployees)); });
            _transitionTable[States.TransactionHistory].Add(Transitions.ShowCatalog, () => { SwitchScreens(typeof(CatalogScreen)); });
            _transitionTable[States.TransactionHistory].Add(Transitions.ShowReturn, ShowReturnScreen);
            // Matches the Issue state's variant but takes the selection from TransactionScreen,
            // and does nothing when another screen is active.
            _transitionTable[States.TransactionHistory].Add(Transitions.ShowFindItems, () =>
            {
                TransactionScreen screen = this.ActiveScreen as TransactionScreen;
                if (screen != null)
                {
                    string n = screen.GetSelectedItemNumber();
                    if (!string.IsNullOrEmpty(n))
                    {
                        ShowFindItems(n, true);
                    }
                    else
                        ShowFindItems();
                }
            });
            _transitionTable[States.TransactionHistory].Add(Transitions.ShowNotes, ShowNotes);

            _transitionTable.Add(States.PortEmployees, new Dictionary<Transitions, Action>());
            _transitionTable[States.PortEmployees].Add(Transitions.Logout, Logout);
            _transitionTable[States.PortEmployees].Add(Transitions.ShowIssue, ShowIssueScreen);
            _transitionTable[States.PortEmployees].Add(Transitions.ShowAdminMode, ShowAdminScreen);

            _transitionTable.Add(States.FindItems, new Dictionary<Transitions, Action>());
            _transitionTable[States.FindItems].Add(Transitions.Logout, Logout);
            _transitionTable[States.FindItems].Add(Transitions.ShowIssue, ShowIssueScreen);

            _transitionTable.Add(States.SubstituteItems, new Dictionary<Transitions, Action>());
            _transitionTable[States.SubstituteItems].Add(Transitions.Logout, Logout);
            _transitionTable[States.SubstituteItems].Add(Transitions.ShowIssue, ShowIssueScreen);

            _transitionTable.Add(States.ItemInfoLinks, new Dictionary<Transitions, Action>());
            _transitionTable[States.ItemInfoLinks].Add(Transitions.Logout, Logout);
            _transitionTable[States.ItemInfoLinks].Add(Transitions.ShowIssue, ShowIssueScreen);
            _transitionTable[States.ItemInfoLinks].Add(Transitions.ShowAdminMode, ShowAdminScreen);

            _transitionTable.Add(States.Toolbags, new Dictionary<Transitions, Action>());
            _transitionTable[States.Toolbags].Add(Transitions.Logout, Logout);
            _transitionTable[States.Toolbags].Add(Transitions.ShowAdminMode, ShowAdminScreen);
            _transitionTable[States.Toolbags].Add(Transitions.ShowIssue, ShowIssueScreen);
            _transitionTable[States.Toolbags].Add(Transitions.ShowShoppingCart, () => { SwitchScreens(typeof(ShoppingCartScreen)); });


            _transitionTable.Add(States.ToolbagEdit, new Dictionary<Transitions, Action>());
            _transitionTable[States.ToolbagEdit].Add(Transitions.Logout, Logout);
            _transitionTable[States.ToolbagEdit].Add(Transitions.ShowAdminMode, ShowAdminScreen);
            _transitionTable[States.ToolbagEdit].Add(Transitions.ShowIssue, ShowIssueScreen);

            _transitionTable.Add(States.ShoppingCart, new Dictionary<Transitions, Action>());
            _transitionTable[States.ShoppingCart].Add(Transitions.Logout, Logout);
            _transitionTable[States.ShoppingCart].Add(Transitions.ShowAdminMode, ShowAdminScreen);
            _transitionTable[States.ShoppingCart].Add(Transitions.ShowIssue, ShowIssueScreen);

            // The admin tool screens share one transition set, and each omits the transition
            // leading to itself.
            BuildAdminModeStateTransitions(States.Receiving);
            BuildAdminModeStateTransitions(States.CompleteTransfers);
            BuildAdminModeStateTransitions(States.Adjust);
            BuildAdminModeStateTransitions(States.Count);
            BuildAdminModeStateTransitions(States.Options);
            BuildAdminModeStateTransitions(States.AssignTags);
            BuildAdminModeStateTransitions(States.SetupMode);
            BuildAdminModeStateTransitions(States.Stocker);
        }

        /// <summary>
        /// RFID machines get the tag-based ItemsOutScreen; other machines get the non-RFID list.
        /// </summary>
        private void ShowItemsOut()
        {
            if (MachineManager.GlobalManager.HaveRFIDMachine())
            {
                SwitchScreens(typeof(Screens.ItemsOutScreen));
            }
            else
            {
                SwitchScreens(typeof(Screens.NonRFIDItemsOut));
            }
            
        }

        /// <summary>
        /// Adds the common admin-family transitions for one state. The shared upload action pushes
        /// pending transactions before the screens for transfers, adjust, receive, count, assign
        /// tags, setup or stocker open. An upload failure is logged and swallowed, and the screen
        /// opens anyway. Each guard skips the transition that would lead back to the given state.
        /// </summary>
        private void BuildAdminModeStateTransitions(States state)
        {
            _transitionTable.Add(state, new Dictionary<Transitions, Action>());
            _transitionTable[state].Add(Transitions.ShowNotes, ShowNotes);
            _transitionTable[state].Add(Transitions.Logout, () => { Logout(); });
            _transitionTable[state].Add(Transitions.ShowIssue, ShowIssueScreen);
            _transitionTable[state].Add(Transitions.ShowReturn, () => { ShowReturnScreen(); });
            _transitionTable[state].Add(Transitions.ReviewCostCenters, ReviewCostCenters);
            _transitionTable[state].Add(Transitions.ShowTransHistory, ShowTransactionHistory);
            _transitionTable[state].Add(Transitions.ShowItemInfo, () => { SwitchScreens(typeof(ItemInfoScreen), false); });
            _transitionTable[state].Add(Transitions.ShowItemsOut, ShowItemsOut);

            if (state != States.AdminMode) _transitionTable[state].Add(Transitions.ShowAdminMode, () => { ShowAdminScreen(); });
            Action upload = () =>
            {
                try
                {
                    // OnSyncing announces the upload and returns an Action, which is handed to the
                    // uploader.
                    Action clear = ATRLiteManager.Global.OnSyncing(ATRLiteManager.SyncState.Uploading);
                    DataUploader.UploadPendingTransactions(false, clear);
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Error(string.Format("Unable to upload at {0}", new StackTrace()), ex);
                }
            };
            if (state != States.CompleteTransfers)
                _transitionTable[state].Add(Transitions.ShowTransfer, () => { upload(); ShowCompleteTransfers(); });
            // AdjustCountScreen serves both adjust and count; the state passed to its constructor
            // selects which.
            if (state != States.Adjust)
                _transitionTable[state].Add(Transitions.ShowAdjust, () => { upload(); SwitchScreens(typeof(AdjustCountScreen), States.Adjust); });
            if (state != States.Receiving)
                _transitionTable[state].Add(Transitions.ShowReceive, () => { upload(); SwitchScreens(typeof(ReceiveScreen)); });
            if (state != States.Count)
                _transitionTable[state].Add(Transitions.ShowCount, () => { upload(); SwitchScreens(typeof(AdjustCountScreen), States.Count); });
            // Options, RFID and diagnostics are grouped, so the Options screen gets none of the
            // three.
            if (state != States.Options)
            {
                _transitionTable[state].Add(Transitions.ShowOptions, () => { SwitchScreens(typeof(OptionsScreen)); });
                _transitionTable[state].Add(Transitions.ShowRFID, ShowRFIDScreen);
                _transitionTable[state].Add(Transitions.ShowDiagnostics, () => { SwitchScreens(typeof(DiagScreen)); });
            }
            if (state != States.AssignTags)
                _transitionTable[state].Add(Transitions.ShowAssignTag, () => { upload(); SwitchScreens(typeof(AssignScreen)); });
            // Setup mode opens offline too; only its upload is skipped when disconnected.
            if (state != States.SetupMode)
                _transitionTable[state].Add(Transitions.ShowSetupMode, () => { if (ATRLiteManager.Connected) upload(); SwitchScreens(typeof(ATRSetupModeScreen)); });
            if (state != States.Stocker)
                _transitionTable[state].Add(Transitions.ShowStocker, () => { upload(); SwitchScreens(typeof(StockScreen)); });
        }

        /// <summary>
        /// Uses the configured NotesInstructions as the keyboard title, with empty starting text.
        /// </summary>
        public void ShowNotes()
        {
            string prepopulatedMsg = string.Empty;
            string title = Properties.Settings.Default.NotesInstructions;
            ShowNotes(title, prepopulatedMsg);
        }

        /// <summary>
        /// Collects a note through the touch keyboard, using a throwaway Control only as a text
        /// holder that is read after the keyboard returns. Blank or whitespace-only text is
        /// ignored. The note goes to the event log under the client crib. When EventLogger.Log
        /// reports failure, a warning with the safety timeout asks the user to retry once
        /// reconnected.
        /// </summary>
        public void ShowNotes(string title, string prepopulateMsg)
        {
            Control n = new Control();
            n.Text = prepopulateMsg;
            TouchKeyboardControl.ShowAsForm(
                n,
                title, false);

            if (!string.IsNullOrEmpty(n.Text) && !string.IsNullOrEmpty(n.Text.Trim()))
            {
                if (!EventLogger.Log("Crib {0} {1}", CribMaster.Data.EventLogTypes.Info, "ATR NOTES", ATRLiteManager.Global.ClientCrib.ToString(), ATRLiteManager.Global.ClientCrib, n.Text))
                {
                    Warning(CommonResources.ATRMessage.Unable_to_save_notes_in_disconnected_mode_Please_try_again_when_machine_reconnects, System.Windows.Forms.MessageBoxButtons.OK, true);
                }
            }
            
        }
        /// <summary>
        /// Asks for search text and searches the current crib only; an empty entry cancels.
        /// </summary>
        public void ShowFindItems()
        {
            Control n = new Control();
            TouchKeyboardControl.ShowAsForm(
                n, CommonResources.Keywords.EnterSearchTerms, false);
            if (!string.IsNullOrEmpty(n.Text))
            {
                ShowFindItems(n.Text, false);
            }
        }

        /// <summary>
        /// Unlike SwitchScreens, this uses Post, so it returns before the screen appears; the
        /// arguments ride in a FindItemsArgs state object. With no synchronization context, nothing
        /// is shown.
        /// </summary>
        private void ShowFindItems(string searchTerm, bool allCribs)
        {
            UseTimeout = true;
            SetLogoutEnabled(true);
            if (RequestSynchronizationContext != null)
            {
                RequestSynchronizationContext.Invoke().Post((state) =>
                {
                    var args = state as FindItemsArgs;
                    var f = new Screens.FindItemsScreen();
                    f.AllCribs = args.AllCribs;
                    f.SearchTerm = args.SearchTerm;
                    Global.SwitchScreens(f);
                }, new FindItemsArgs(searchTerm, allCribs));
            }
        }

        /// <summary>
        /// No-op when the main form exposes no MainControl.
        /// </summary>
        public void SetMainMenuButtonsEnabled(bool enabled)
        {
            MainControl main = this.GetMainControl();
            if (main != null)
            {
                main.SetAllButtonsEnabled(enabled);
            }
        }

        /// <summary>
        /// Screen states reported by IHaveState screens. PostLogin, Notes, WIWSEnterEmptyOut and
        /// the administrator and maintenance states have no table entry. Transitions from them use
        /// BestGuessTransition, and GetAvailableTransitions would not find their key.
        /// </summary>
        public enum States
        {
            PreAuthenticate,
            PreLogin,
            PostLogin,
            DrawerOpen,
            TransactionSummary,
            TransactionDetail,
            Issue,
            ReIssue,
            Return,
            AdminMode,
            CostCenters,
            Receiving,
            CompleteTransfers,
            Adjust,
            Count,
            Options,
            AssignTags,
            ItemsOut,
            RFIDDetails,
            Catalog,
            PinChange,
            SetupMode,
            Take,
            TransactionHistory,
            PortEmployees,
            ItemInfoLinks,
            FindItems,
            Notes,
            Stocker,
            Toolbags,
            ToolbagEdit, 
            ShoppingCart, 
            SubstituteItems,
            RegisterFingerprint,
            WIWSEnterTransStopping2,
            WIWSEnterEmptyOut,
            WIWSCostCenterAdmin,
            CostCentersAdministrator,
            AdministratorMenu,
            AdministratorAction,
            CommonAdministrator,
            AdministratorItemList,
            MaintenanceShuffleStop,
            MaintenanceMenu
        };

        /// <summary>
        /// Requests that TransitionState maps to actions. TransactionAccepted, the weigh-station
        /// and box entries, ReturnItems and a few others have no action here unless
        /// CustomScreenFlowDelegate adds one. They fall back to BestGuessTransition, which ends in
        /// Logout.
        /// </summary>
        public enum Transitions
        {
            UserAuthenticated,
            LoginAccepted,
            Logout,
            OpenDrawer,
            DrawerClosed,
            ShowTransactionDetail,
            ShowAdminMode,
            ShowIssue,
            ShowReturn,
            IssueItems,
            ReissueItems,
            ReturnItems,
            ShowOptions,
            ReviewCostCenters,
            ShowTransfer,
            ShowReceive,
            ShowAdjust,
            ShowCount,
            ShowAssignTag,
            ShowReassignItem,
            ShowSerialStatusChange,
            ShowRFID,
            ShowItemsOut,
            ShowRFIDDetails,
            ShowCatalog,
            ShowDiagnostics,
            ShowPinChange,
            ShowSetupMode,
            ShowTake,
            ShowTransHistory,
            ShowPortEmployees,
            ShowItemInfo,
            ShowFindItems,
            ShowNotes,
            ShowForeignTags,
            ShowStocker,
            ShowToolbags,
            ToolbagEdit,
            ShowShoppingCart,
            RegisterFingerprint,
            TransactionAccepted,
            CancelInWeighStation,
            GoBackInWeighStation,
            IssueAccepted,
            ItemAccepted,
            BarCodeAccepted,
            LoadBox,
            NoPendingTransactions
        };

        /// <summary>
        /// Derived on every read from the main form's active screen rather than stored. A screen
        /// implementing IHaveState reports its own state, and a machine-supplied interface screen
        /// counts as Options. Anything else, including having no main form, is PreLogin.
        /// </summary>
        public States CurrentState
        {
            get
            {
                if (MainForm != null && (MainForm as IActiveScreen) != null)
                {
                    Control activeScreen = ((IActiveScreen)MainForm).ActiveScreen;
                    if (activeScreen != null)
                    {
                        if (activeScreen is IHaveState)
                        {
                            return ((IHaveState)activeScreen).MyState;
                        }
                        if (activeScreen is ISupplyMachineUserInterface)
                        {
                            return States.Options;
                        }
                    }
                }
                return States.PreLogin;
            }
        }

        /// <summary>
        /// Runs the action for a transition out of a state, after stopping the loading animation.
        /// Leaving TransactionHistory with a TransactionMessage configured asks for verification,
        /// and No or Cancel turns the request into Logout. Logout is exempt from that prompt, so
        /// the recursion stops there. Leaving Take issues the take screen's items first. The action
        /// runs with a wait cursor on the UI thread inside Send, or inline when no context is set.
        /// </summary>
        public void TransitionState(States state, Transitions transition)
        {
            LoadingRoutineDone();
            Action t;
            if (state == States.TransactionHistory && !string.IsNullOrEmpty(Properties.Settings.Default.TransactionMessage) && transition != Transitions.Logout)
            {
                var result = DevExpress.XtraEditors.XtraMessageBox.Show(MainForm, Properties.Settings.Default.TransactionMessage, CommonResources.ATRMessage.Verification_Requested, MessageBoxButtons.YesNo);

                if (result == System.Windows.Forms.DialogResult.No || result == System.Windows.Forms.DialogResult.Cancel)
                {
                    TransitionState(state, Transitions.Logout);
                    return;
                }
            }
            else if (state == States.Take)
            {
                TakeScreenIssue();
            }

            // Re-evaluates the issue button on every transition; SetIssueEnabled may still disable
            // it for lack of permission.
            SetIssueEnabled(true);

            // A state missing from the table, or a transition it lacks, is not an error. The first
            // action registered for that transition under any state runs instead, or Logout if
            // none exists.
            if (!_transitionTable.ContainsKey(state) || (!_transitionTable[state].ContainsKey(transition)))
            {
                ATRLiteManager.Logger.WarnFormat("Unable to find an action for transitioning {0} from state {1}...we're just going to take our best guess", transition.ToString(), state.ToString());
                t = BestGuessTransition(transition);
            }
            else
            {
                t = _transitionTable[state][transition];
            }
            if (RequestSynchronizationContext != null)
            {
                RequestSynchronizationContext.Invoke().Send((m) =>
                {
                    MainForm.Cursor = Cursors.WaitCursor;
                    Action changer = m as Action;
                    if (changer != null)
                    {
                        changer();
                    }
                    MainForm.Cursor = Cursors.Default;
                }, t);
            }
            else
            {
                t();
            }
        }

        /// <summary>
        /// Lazily yields the light bars to drive. First comes the InitialScreen's bar, when
        /// LightBarOnBadgeScreen is set and that screen is active. Then come machines implementing
        /// ILightBar whose UsingLights is true. As an iterator, it checks these conditions again
        /// each time it is enumerated.
        /// </summary>
        IEnumerable<ILightBar> GetAllLightBarControls()
        {
            if (Properties.Settings.Default.LightBarOnBadgeScreen)
            {
                if (this.ActiveScreen is InitialScreen)
                    yield return ((InitialScreen)this.ActiveScreen).theLightBar;
            }
            foreach (var b in MachineManager.GlobalManager.Machines.Where(
                m => (m as ILightBar) != null).Select(
                    m => new
                    {
                        m,
                        l = (m as ILightBar)
                    }).Where(a => a.l.UsingLights).Select(a => a.l))
            {
                yield return b;
            }
        }

        /// <summary>
        /// Calls Issue on the active screen when it is a TakeScreen; otherwise nothing happens.
        /// </summary>
        public void TakeScreenIssue()
        {
            if (ActiveScreen is TakeScreen)
            {
                ((TakeScreen)ActiveScreen).Issue();
            }
        }

        /// <summary>
        /// Scans every state's transitions and returns the first action the enumeration reaches for
        /// this transition, falling back to Logout. For example, IssueItems from Return, which
        /// lacks it, finds the entry under TransactionDetail, Issue or Take, all of which map to
        /// IssueItems.
        /// </summary>
        private Action BestGuessTransition(Transitions transition)
        {
            foreach (KeyValuePair<States, Dictionary<Transitions, Action>> entry in _transitionTable)
            {
                foreach (KeyValuePair<Transitions, Action> itemEntry in entry.Value)
                {
                    if (itemEntry.Key == transition) return itemEntry.Value;
                }
            }
            return Logout;
        }

        /// <summary>
        /// Factory for the UI thread's synchronization context, invoked on each use. Warning,
        /// Error, UserInteractionRequest, VerifyCheckList and CloseAllOpenForms call it
        /// unconditionally, so it must be assigned before they run. TransitionState, SwitchScreens,
        /// ShowFindItems and RefreshActiveScreenText test it for null.
        /// </summary>
        public Func<SynchronizationContext> RequestSynchronizationContext
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the transitions a screen in this state may offer. It builds the table lazily,
        /// applies CustomScreenFlowDelegate, copies the state's keys, then removes entries in
        /// passes. An EDrawer pass, an offline pass, or an online pass with server checks comes
        /// first, followed by hardware, setting and employee filters. Later filters test what
        /// earlier ones removed. The state needs a table entry, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public List<Transitions> GetAvailableTransitions(States state)
        {
            bool haveRFID = MachineManager.GlobalManager.HaveRFIDMachine();

            if ((_transitionTable == null) || (_transitionTable.Count == 0))
            {
                BuildStateTransitionTable();
            }

            if (CustomScreenFlowDelegate != null)
            {
                CustomScreenFlowDelegate(ref _transitionTable);
            }

            // Works on a copy of the keys, so removals never alter the table. Removing a
            // transition that is absent simply returns false.
            List<Transitions> t = new List<Transitions>(_transitionTable[state].Keys);
            var connected = ATRLiteManager.Connected;

            // With EDrawer set, these admin and history transitions are stripped whatever the
            // connection state, and the permission checks in the online branch are skipped.
            if (Properties.Settings.Default.EDrawer)
            {
                t.Remove(Transitions.ShowAdjust);
                t.Remove(Transitions.ShowAssignTag);
                t.Remove(Transitions.ShowCount);
                t.Remove(Transitions.ShowReassignItem);
                t.Remove(Transitions.ShowReceive);
                t.Remove(Transitions.ShowSerialStatusChange);
                t.Remove(Transitions.ShowTransfer);
                t.Remove(Transitions.ShowPinChange);
                t.Remove(Transitions.ShowTransHistory);
                t.Remove(Transitions.ShowNotes);
                t.Remove(Transitions.ReissueItems);
                t.Remove(Transitions.ShowFindItems);
                t.Remove(Transitions.ReviewCostCenters);
                t.Remove(Transitions.ShowStocker);
            }
            else if (!connected)
            {
                // Offline, the server-backed screens go. Returns stay if AllowOfflineReturn or
                // SyncOnlyMode is set, and setup mode stays if AllowOfflineEmployeeUpdate or
                // SyncOnlyMode is set.
                t.Remove(Transitions.ShowAdjust);
                t.Remove(Transitions.ShowAssignTag);
                t.Remove(Transitions.ShowCount);
                t.Remove(Transitions.ShowReassignItem);
                t.Remove(Transitions.ShowReceive);
                t.Remove(Transitions.ShowSerialStatusChange);
                t.Remove(Transitions.ShowTransfer);
                t.Remove(Transitions.ShowPinChange);
                t.Remove(Transitions.RegisterFingerprint);
                t.Remove(Transitions.ShowTransHistory);
                t.Remove(Transitions.ReissueItems);
                t.Remove(Transitions.ShowStocker);
                if (!Properties.Settings.Default.AllowOfflineReturn && !Properties.Settings.Default.SyncOnlyMode)
                {
                    t.Remove(Transitions.ShowReturn);
                }
                if (!Properties.Settings.Default.AllowOfflineEmployeeUpdate && !Properties.Settings.Default.SyncOnlyMode)
                {
                    t.Remove(Transitions.ShowSetupMode);
                }
            }
            else
            {
                // Online with nobody logged in, the employee-specific transitions are removed.
                if (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
                {
                    t.Remove(Transitions.ShowAdminMode);
                    t.Remove(Transitions.ShowIssue);
                    t.Remove(Transitions.ReviewCostCenters);
                    t.Remove(Transitions.OpenDrawer);
                    t.Remove(Transitions.ShowPinChange);
                    t.Remove(Transitions.RegisterFingerprint);
                    t.Remove(Transitions.ShowTransHistory);
                    t.Remove(Transitions.ShowNotes);
                    t.Remove(Transitions.ShowStocker);
                }

                if (t.Contains(Transitions.ShowPinChange) && !Properties.Settings.Default.AllowChangePin)
                {
                    t.Remove(Transitions.ShowPinChange);
                }
                // Fingerprint registration needs both an enabled reader and AllowChangePin.
                if (t.Contains(Transitions.RegisterFingerprint))
                {
                    if (!ATRLiteManager.Global.EnableFingerprintReader || !Properties.Settings.Default.AllowChangePin)
                    {
                        t.Remove(Transitions.RegisterFingerprint);
                    }
                }

                if (t.Contains(Transitions.ShowNotes) && string.IsNullOrEmpty(Properties.Settings.Default.NotesInstructions))
                {
                    t.Remove(Transitions.ShowNotes);
                }
                // Each admin screen below follows one pattern. With its feature setting off it is
                // removed; with it on, CheckPermissions removes it if the server denies the
                // permission string. Any exception from these server checks lands in the catch.
                try
                {

                    if (t.Contains(Transitions.ShowTransfer))
                    {
                        // AllowTransfers mirrors AllowReceives, so the AllowReceive setting gates
                        // both transfers and receiving.
                        if (AllowTransfers)
                        {
                            CheckPermissions(transferPermissions, t, Transitions.ShowTransfer);
                        }
                        else
                        {
                            t.Remove(Transitions.ShowTransfer);
                        }
                    }
                    if (t.Contains(Transitions.ShowReceive))
                    {
                        if (AllowReceives)
                        {
                            CheckPermissions(receivePermissions, t, Transitions.ShowReceive);
                        }
                        else
                        {
                            t.Remove(Transitions.ShowReceive);
                        }
                    }
                    if (t.Contains(Transitions.ShowAdjust))
                    {
                        if (AllowAdjust)
                        {
                            CheckPermissions(adjustPermissions, t, Transitions.ShowAdjust);
                        }
                        else
                        {
                            t.Remove(Transitions.ShowAdjust);
                        }
                    }
                    if (t.Contains(Transitions.ShowStocker))
                    {
                        // Stocker needs an IStockable machine and AllowStock. Its permission
                        // string joins the adjust and receive lists into "Transaction:Stock
                        // Adjustments,Cycle Counting:Adjust Bins,Purchasing:Receive Inventory".
                        if (!MachineManager.GlobalManager.HaveMachineInterfaceType(typeof(ValviVik.ATR.Hardware.MachineSpecificBL.IStockable)) || !AllowStock)
                        {
                            t.Remove(Transitions.ShowStocker);
                        }
                        else
                        {
                            CheckPermissions(string.Format("{0},{1}", adjustPermissions, receivePermissions), t, Transitions.ShowStocker);
                        }
                    }
                    if (t.Contains(Transitions.ShowCount))
                    {
                        if (AllowCount)
                        {
                            CheckPermissions(countPermissions, t, Transitions.ShowCount);
                        }
                        else
                        {
                            t.Remove(Transitions.ShowCount);
                        }
                    }
                    // Tag assignment is kept only on RFID machines or machines with a port.
                    if (t.Contains(Transitions.ShowAssignTag))
                    {
                        if (haveRFID || MachineManager.GlobalManager.HavePort())
                        {
                            CheckPermissions(assignPermissions, t, Transitions.ShowAssignTag);
                        }
                        else
                        {
                            t.Remove(Transitions.ShowAssignTag);
                        }
                    }
                    if (t.Contains(Transitions.ShowSetupMode))
                    {
                        if (Properties.Settings.Default.AllowSetupMode)
                        {
                            CheckPermissions(setupPermissions, t, Transitions.ShowSetupMode);
                        }
                        else
                        {
                            t.Remove(Transitions.ShowSetupMode);
                        }
                    }
                    // Returns are checked against permissions only when AllowReturns is set, a
                    // returnable non-RFID machine exists, both ATRTransSecurity and CribSecurity
                    // are on, and the employee lacks return-all access. When the first three
                    // conditions fail, returns still stay on machines with a port or an
                    // IWeighStation.
                    if (t.Contains(Transitions.ShowReturn))
                    {
                        if (Properties.Settings.Default.AllowReturns && MachineManager.GlobalManager.HaveReturnableMachine() && !haveRFID)
                        {
                            if (Properties.Settings.Default.ATRTransSecurity == true)
                            {
                                if (Properties.Settings.Default.CribSecurity == true && !PermissionChecker.HasReturnAllAccess())
                                {

                                    CheckPermissions(returnPermissions, t, Transitions.ShowReturn);
                                }
                            }
                        }
                        else if (!MachineManager.GlobalManager.HavePort() && !MachineManager.GlobalManager.HaveMachineInterfaceType("IWeighStation"))
                        {
                            t.Remove(Transitions.ShowReturn);
                        }
                    }
                    if (t.Contains(Transitions.ShowTransHistory))
                    {
                        if (!Properties.Settings.Default.AllowTransHistory)
                        {
                            t.Remove(Transitions.ShowTransHistory);
                        }
                    }
                    if (t.Contains(Transitions.ReissueItems))
                    {
                        if (!Properties.Settings.Default.AllowReissues)
                        {
                            t.Remove(Transitions.ReissueItems);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed server check is treated as lost connectivity. Disconnected mode is
                    // set, and the server-backed transitions, returns included, are dropped for
                    // this call.
                    ATRLiteManager.SetDisconnected(ex);
                    t.Remove(Transitions.ShowAdjust);
                    t.Remove(Transitions.ShowAssignTag);
                    t.Remove(Transitions.ShowCount);
                    t.Remove(Transitions.ShowReassignItem);
                    t.Remove(Transitions.ShowReceive);
                    t.Remove(Transitions.ShowSerialStatusChange);
                    t.Remove(Transitions.ShowTransfer);
                    t.Remove(Transitions.ShowReturn);
                    t.Remove(Transitions.ShowPinChange);
                    t.Remove(Transitions.ShowSetupMode);
                    t.Remove(Transitions.ShowTransHistory);
                }
            }

            // Issue needs a logged-in employee and either an issuable machine or a port;
            // IssueItems is removed along with it.
            if (t.Contains(Transitions.ShowIssue))
            {
                if (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) || (!MachineManager.GlobalManager.HaveIssueableMachine() && !MachineManager.GlobalManager.HavePort()))
                {
                    t.Remove(Transitions.IssueItems);
                    t.Remove(Transitions.ShowIssue);
                }
            }

            if (!MachineManager.GlobalManager.HaveMachineInterfaceType("IPortActiveEmployees"))
            {
                t.Remove(Transitions.ShowPortEmployees);
            }
            // ItemsOut used as the home screen offers no Logout.
            if (state == States.ItemsOut && Properties.Settings.Default.ItemsOutHomeScreen)
            {
                t.Remove(Transitions.Logout);
            }

            // ReturnItems is kept only while ShowReturn survived the filters above.
            if (t.Contains(Transitions.ReturnItems))
            {
                if (!t.Contains(Transitions.ShowReturn))
                {
                    t.Remove(Transitions.ReturnItems);
                }
            }
            if (state == States.PreLogin)
            {
                if (t.Contains(Transitions.ShowReturn) && Properties.Settings.Default.RequireLoginForReturn == true)
                {
                    t.Remove(Transitions.ShowReturn);
                }
            }

            // Non-RFID machines lose the tag screens, and ItemsOut stays only with
            // ShowNonRFIDItemsOut.
            if (!haveRFID)
            {
                if (t.Contains(Transitions.ShowRFID)) t.Remove(Transitions.ShowRFID);
                if (t.Contains(Transitions.ShowRFIDDetails)) t.Remove(Transitions.ShowRFIDDetails);
                if (t.Contains(Transitions.ShowItemsOut) && !Properties.Settings.Default.ShowNonRFIDItemsOut) t.Remove(Transitions.ShowItemsOut);
                if (t.Contains(Transitions.ShowForeignTags)) t.Remove(Transitions.ShowForeignTags);
            }
            else
            {
                // On RFID machines, ShowForeignTags depends on ShowRFIDDetails and on
                // ShouldForeignButtonShow, which runs a foreign-tag merge each time it is reached.
                if (t.Contains(Transitions.ShowRFIDDetails))
                {
                    if (!Properties.Settings.Default.ShowRFIDDetails)
                    {
                        t.Remove(Transitions.ShowRFIDDetails);
                        t.Remove(Transitions.ShowForeignTags);
                    }
                    else if (!ShouldForeignButtonShow())
                    {
                        t.Remove(Transitions.ShowForeignTags);
                    }
                }
                else if (t.Contains(Transitions.ShowForeignTags) && !ShouldForeignButtonShow())
                {
                    t.Remove(Transitions.ShowForeignTags);
                }
                if (t.Contains(Transitions.ShowItemsOut) && !Properties.Settings.Default.ShowRFIDItemsOut) t.Remove(Transitions.ShowItemsOut);
            }

            // At PreLogin, options are hidden once any local Employee row has an ID. With none,
            // for example before employees are loaded, options stay unless the current employee's
            // AllowOptions is 0 or null. Outside PreLogin, that same AllowOptions value also hides
            // RFID and diagnostics.
            if (state == States.PreLogin && WORMapperBusinessBase<Employee>.Count("ID IS NOT NULL") > 0)
            {
                t.Remove(Transitions.ShowOptions);
                t.Remove(Transitions.ShowRFID);
            }
            else
            {
                var emp = ATRLiteManager.Global.FetchCurrentEmployee();
                if (emp != null)
                {
                    if (emp.AllowOptions.GetValueOrDefault() == 0)
                    {
                        t.Remove(Transitions.ShowOptions);
                        t.Remove(Transitions.ShowRFID);
                        t.Remove(Transitions.ShowDiagnostics);
                    }
                }
            }

            if (t.Contains(Transitions.ReviewCostCenters))
            {
                if (!ShouldCostCentersShow())
                {
                    t.Remove(Transitions.ReviewCostCenters);
                }
            }
            // In Options with no employee logged in, only Logout survives.
            if (state == States.Options && string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
            {
                t = t.FindAll(t0 => t0 == Transitions.Logout);
            }

            if (t.Contains(Transitions.ShowCatalog) && string.IsNullOrEmpty(Properties.Settings.Default.CatalogUrl))
            {
                t.Remove(Transitions.ShowCatalog);
            }

            // While the door is open on DrawerOpen or ItemsOut and ShowNonRFIDItemsOut is off,
            // every button is removed. Logout is added back only when no employee is logged in.
            if (state == States.DrawerOpen || state == States.ItemsOut)
            {
                if (MachineManager.GlobalManager.IsDoorOpen() && !Properties.Settings.Default.ShowNonRFIDItemsOut)
                {
                    t.Clear();
                    if (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
                    {
                        t.Add(Transitions.Logout);
                    }
                }
            }
            // Admin mode is decided last, through ShouldShowAdminMode, which may query the server.
            if (t.Contains(Transitions.ShowAdminMode))
            {
                if (!ShouldShowAdminMode())
                {
                    t.Remove(Transitions.ShowAdminMode);
                }
            }

            return t;
        }

        /// <summary>
        /// Returns the given text unchanged, passed through a StringBuilder.
        /// </summary>
        public string GetVersionString(string versionNumber)
        {
            StringBuilder sb = new StringBuilder(versionNumber);

            return sb.ToString();
        }

        /// <summary>
        /// False when AllowForeignButton is off or no RFID machine exists. Otherwise it runs a
        /// ForeignMerger and reports whether it produced any live tags.
        /// </summary>
        internal bool ShouldForeignButtonShow()
        {
            if (!Properties.Settings.Default.AllowForeignButton)
                return false;
            bool bResult = false;
            if (MachineManager.GlobalManager.HaveRFIDMachine())
            {
                ATRLiteRFID.ForeignMerger m = new ATRLiteRFID.ForeignMerger(true);
                m.DoMerge();
                bResult = (m.LiveTags.Count > 0);
            }
            
            return bResult;
        }

        /// <summary>
        /// Cost centers show only for a logged-in employee when at least one of the six user tables
        /// is in use. The HideUser flags short-circuit to false only when all six are set.
        /// </summary>
        private bool ShouldCostCentersShow()
        {
            if (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee)) return false;

            var p = Properties.Settings.Default;
            if (p == null) return false;
            if (p.HideUser1 && p.HideUser2 && p.HideUser3 && p.HideUser4 && p.HideUser5 && p.HideUser6)
                return false;

            for (int i = 1; i <= 6; i++)
            {
                var info = ATRLiteManager.Global.GetUserTableInfo(i);
                if (info != null && info.IsUsed())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Admin mode shows when the employee's AllowOptions is non-zero. Otherwise, when online, a
        /// permission list is built from the enabled features and checked in one PermissionChecker
        /// call. Offline, an empty list, or an exception (which also sets disconnected mode) gives
        /// false. With only AllowReceive on, no RFID and no setup mode, the list is
        /// "Transfers:Transfer Items,Transfers:Complete Transfers,Purchasing:Receive Inventory".
        /// </summary>
        private bool ShouldShowAdminMode()
        {
            bool b = false;
            var emp = ATRLiteManager.Global.FetchCurrentEmployee();
            if (emp != null)
            {
                if (emp.AllowOptions.GetValueOrDefault() != 0)
                {
                    b = true;
                }
            }
            if (!b)
            {
                if (ATRLiteManager.Connected)
                {
                    List<string> perms = new List<string>();
                    if (AllowTransfers)
                    {
                        perms.Add("Transfers:Transfer Items");
                        perms.Add("Transfers:Complete Transfers");
                    }
                    if (AllowReceives)
                    {
                        perms.Add("Purchasing:Receive Inventory");
                    }
                    if (AllowAdjust)
                    {
                        perms.Add("Transaction:Stock Adjustments");
                        perms.Add("Cycle Counting:Adjust Bins");
                    }
                    if (AllowCount)
                    {
                        perms.Add("Cycle Counting:Schedule Bins");
                        perms.Add("Cycle Counting:Count Bins");
                    }
                    if (MachineManager.GlobalManager.HaveRFIDMachine())
                    {
                        perms.Add("Database Utilities:RFID Definitions");
                    }
                    if (Properties.Settings.Default.AllowSetupMode)
                    {
                        perms.Add(setupPermissions);
                    }
                    try
                    {
                        b = (perms.Count > 0 && PermissionChecker.CheckPermissions(string.Join(",", perms.ToArray())));
                    }
                    catch (Exception ex)
                    {
                        ATRLiteManager.SetDisconnected(ex);
                        b = false;
                    }
                }
                else
                {
                    b = false;
                }
            }
            return b;
        }

        /// <summary>
        /// Transfers share the AllowReceive setting through AllowReceives; no separate transfer
        /// setting is read.
        /// </summary>
        public bool AllowTransfers
        {
            get
            {
                return AllowReceives;
            }
        }

        public bool AllowReceives
        {
            get
            {
                return Properties.Settings.Default.AllowReceive;
            }
        }

        public bool AllowStock
        {
            get
            {
                return Properties.Settings.Default.AllowStock;
            }
        }

        /// <summary>
        /// Adjustments share the AllowCount setting.
        /// </summary>
        public bool AllowAdjust
        {
            get
            {
                return AllowCount;
            }
        }

        public bool AllowCount
        {
            get
            {
                return Properties.Settings.Default.AllowCount;
            }
        }

        /// <summary>
        /// Comma-separated permission lists, handed to PermissionChecker.CheckPermissions by
        /// GetAvailableTransitions and ShouldShowAdminMode.
        /// </summary>
        internal static readonly string adjustPermissions = "Transaction:Stock Adjustments,Cycle Counting:Adjust Bins";
        internal static readonly string transferPermissions = "Transfers:Transfer Items,Transfers:Complete Transfers";
        internal static readonly string returnPermissions = "Transaction:Return Items";
        internal static readonly string setupPermissions = "TouchScreen:Setup Mode";
        internal static readonly string assignPermissions = "Database Utilities:RFID Definitions";
        internal static readonly string countPermissions = "Cycle Counting:Schedule Bins,Cycle Counting:Count Bins";
        internal static readonly string receivePermissions = "Purchasing:Receive Inventory";

        /// <summary>
        /// Removes trans from the offered list when the server check fails. Exceptions from
        /// PermissionChecker propagate to the caller's catch.
        /// </summary>
        private bool CheckPermissions(string permissions, List<Transitions> transitions, Transitions trans)
        {
            bool b = true;
            if (!PermissionChecker.CheckPermissions(permissions))
            {
                transitions.Remove(trans);
                b = false;
            }
            return b;
        }

        /// <summary>
        /// Ends the session and returns to the home screen. It clears the cart, stops image
        /// capture, clears payment-kiosk card state and per-screen session memory, and optionally
        /// arms receipt printing for the next upload. It then logs out the manager and forces a
        /// garbage collection. Finally it opens ScanCardControl on payment kiosks, the items-out
        /// screen (RFID or non-RFID) when ItemsOutHomeScreen is set, or otherwise InitialScreen.
        /// </summary>
        public void Logout()
        {
            ATRLiteManager.Global.CurrentCart = null;

            ATRLiteManager.Logger.DebugFormat("Logging out at {0}", new StackTrace());
            CameraManager.Global.StopImageCapture();
            if (Properties.Settings.Default.PaymentKiosk)
            {
                CCHandling.CCScanHandler.Global.CurrentEmail = string.Empty;
                CCHandling.CCScanHandler.Global.CurrentUser = null;
            }
            ATRSetupModeScreen._previousTabIndex = 0;
            IssueScreen.CurrentViewSequence = null;
            this.AlreadyOpened = false;
            if (Properties.Settings.Default.PrintIssueReceipt)
            {
                // Removing before adding keeps exactly one subscription, however many times Logout
                // runs.
                DataUploader.UploadPendingTransactionsComplete -= DataUploader_UploadPendingTransactionsComplete;
                DataUploader.UploadPendingTransactionsComplete += DataUploader_UploadPendingTransactionsComplete;
            }
            ATRLiteManager.Global.Logout();
            GetMainControl().SetQRCode();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var before = GC.GetTotalMemory(false);
                GC.Collect();
                var after = GC.GetTotalMemory(true);
                // Logs the difference of the two totals: 52,000,000 before and 47,500,000 after
                // logs 4500000. It can be negative if memory grew meanwhile, and any failure in
                // this block is ignored.
                Data.Logger.Log(typeof(UIController), $"Garbage collection freed {before - after} bytes");
                Cursor.Current = Cursors.Default;
            }
            catch
            {

            }
            ATRLiteManager.Global.EnforceUICulture();
            
            Type t = Properties.Settings.Default.PaymentKiosk ? typeof(ScanCardControl) :
                (Properties.Settings.Default.ItemsOutHomeScreen ? (MachineManager.GlobalManager.HaveRFIDMachine() ? typeof(ItemsOutScreen) : typeof(NonRFIDItemsOut)) : typeof(InitialScreen));
            SwitchScreens(t);
        }

        /// <summary>
        /// Prints the issue receipt for PreviousEmployee once an upload finishes. It prints only
        /// when something was uploaded, the batch id is non-zero and the machine is connected. The
        /// uploader's Unsubscribe flag detaches this handler.
        /// </summary>
        void DataUploader_UploadPendingTransactionsComplete(int UploadCount, int BatchId, bool Unsubscribe)
        {
            if (Properties.Settings.Default.PrintIssueReceipt && (UploadCount > 0 && BatchId != 0) && ATRLiteManager.Connected)
            {
                Printing.PrintIssueReceipt(ATRLiteManager.Global.PreviousEmployee, BatchId);
            }
            if (Unsubscribe)
            {
                DataUploader.UploadPendingTransactionsComplete -= DataUploader_UploadPendingTransactionsComplete;
            }
        }

        /// <summary>
        /// Opens the cost-center grid with false as its constructor argument, while the login and
        /// issue paths pass true.
        /// </summary>
        public void ReviewCostCenters()
        {
            SwitchScreens(typeof(CostCentersGridScreen), false);

        }

        /// <summary>
        /// Reissue login: suspends background sync for the session and opens the reissue screen.
        /// </summary>
        public void UserAuthenticated()
        {
            ATRLiteManager.Global.SuspendSync = true;
            SwitchScreens(typeof(ReIssueItemsScreen));
        }

        /// <summary>
        /// Picks the first screen after login, in priority order. The admin screen comes first
        /// (AdminScreenOnLogin plus admin rights), then transaction history (TransHistoryFirst).
        /// Next is the issue path, taken when cost centers are not forced first, user-table values
        /// are valid and trigger access passes. Otherwise the cost-center grid opens. The issue
        /// path opens the drawer passively when configured and the crib is accessible. Failing
        /// that, it checks red-flag limits and then fast-issues and logs out, opens IssueScreen, or
        /// logs out.
        /// </summary>
        public void LoginAccepted()
        {
            ATRLiteManager.Global.SuspendSync = true;
            // Remembers the employee id locally as LastEmployeeLoginID.
            LocalSettings.Set("LastEmployeeLoginID", ATRLiteManager.Global.CurrentEmployee);
            if (Properties.Settings.Default.AdminScreenOnLogin && ShouldShowAdminMode())
            {

                this.ShowAdminScreen();
            }
            else if (Properties.Settings.Default.TransHistoryFirst)
            {
                SwitchScreens(typeof(TransactionScreen));
            }
            else if (!Properties.Settings.Default.CostCentersFirst && UserTableValuesOk() && ATRLiteManager.Global.CheckTriggerAccess(false))
            {
                if (Properties.Settings.Default.PassiveOpenOnAuthentication && (!Properties.Settings.Default.EnforceDoorRestrictions || ATRLiteManager.Global.IsCribAccessible()))
                {
                    BeginPassiveIssue();
                }
                else
                {
                    if (this.CheckRedFlagLimits())
                    {
                        Data.Inventry item;
                        // A fast issue applies only when FastVend finds exactly one accessible
                        // item with an issue bin. An employee who can reach admin mode gets the
                        // admin screen instead of the automatic issue.
                        if (FastIssue(out item))
                        {
                            if (ShouldShowAdminMode())
                            {
                                ShowAdminScreen();
                                return;
                            }
                            ProgressBarForm.ShowIndefinite(string.Format("Issuing {0} to {1}", item.ItemNumber, ATRLiteManager.Global.CurrentEmployee));
                            // DoEvents lets the progress bar paint before the blocking issue call,
                            // and again before the bar closes.
                            Application.DoEvents();
                            ATRLiteManager.Global.Issue(item);

                            Application.DoEvents();
                            ProgressBarForm.StopIndefinite();
                            this.Logout();
                            return;
                        }

                        SwitchScreens(typeof(IssueScreen));
                    }
                    else
                        TransitionState(CurrentState, Transitions.Logout);
                }
            }
            else
            {

                SwitchScreens(typeof(CostCentersGridScreen), true);
            }
        }

        /// <summary>
        /// True when FastVend is on, the employee can access exactly one item, and that item has at
        /// least one issue bin (looked up with the item's kit flag). inv holds that single item
        /// even when no bin is found, and stays null in the other cases.
        /// </summary>
        bool FastIssue(out Data.Inventry inv)
        {
            inv = null;
            if (!Properties.Settings.Default.FastVend)
                return false;
            bool bResult = false;
            var items = ATRLiteManager.Global.GetItemsIHaveAccessTo();
            if (items != null && items.Count() == 1)
            {
                inv = items.First();
                var bins = ATRLiteManager.Global.GetIssueCribBins(inv, inv.IsKitItem);
                bResult = (bins != null && bins.Count() > 0);
            }
            return bResult;
        }

        /// <summary>
        /// Validates all six user fields; EDrawer machines skip the check. UserTableValueOk(int)
        /// throws when a table's info cannot be loaded, so this can throw instead of returning
        /// false.
        /// </summary>
        public bool UserTableValuesOk()
        {
            if (Properties.Settings.Default.EDrawer) return true;
            for (int i = 1; i <= 6; i++)
            {
                if (!UserTableValueOk(i))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks one user field for the current context. The value comes by reflection from
        /// ATRLiteManager's CurrentUserN property, where N is the table number, for example
        /// CurrentUser3. A table not in use passes. A required field fails on an empty value. A
        /// non-empty required value of a table-backed field must pass UserTableHelper.IsValueValid,
        /// and other required values pass.
        /// </summary>
        public bool UserTableValueOk(UserTableInfo info)
        {
            var p = typeof(ATRLiteManager).GetProperty("CurrentUser" + info.TableNumber.ToString());
            bool bResult = true;
            string val = string.Empty;
            if (info != null && info.IsUsed(ATRLiteManager.Global.CurrentUserTableContext))
            {
                if (info.IsRequired(ATRLiteManager.Global.CurrentUserTableContext))
                {
                    val = p.GetValue(ATRLiteManager.Global, null) as string;
                    if (!string.IsNullOrEmpty(val))
                    {
                        if (info.IsTableEntry)
                        {
                            bResult = new UserTableHelper(info).IsValueValid(val, false);
                        }
                        else
                            bResult = true;
                    }
                    else
                        bResult = false;
                }
                else if (string.IsNullOrEmpty(val))
                    bResult = true;
                else if (info.IsTableEntry)
                {
                    bResult = new UserTableHelper(info).IsValueValid(val, false);
                }
                else
                {
                    bResult = true;
                }
            }
            ATRLiteManager.Logger.DebugFormat("Validating UDF: Value {0} for User {1} : valid = {2}\r\nat: {3}", val, info.TableNumber, bResult, new StackTrace());
            return bResult;
        }

        /// <summary>
        /// Loads the table info by number and throws a login-rejected message when it is missing.
        /// </summary>
        public bool UserTableValueOk(int user)
        {
            var info = ATRLiteManager.Global.GetUserTableInfo(user);
            if (info == null)
            {
                throw new Exception(CommonResources.ATRMessage.Login_Rejected_Unable_to_process_User16_information);
            }
            return UserTableValueOk(info);
        }

        /// <summary>
        /// Shows the rejection with the safety timeout, then logs out.
        /// </summary>
        public void LoginRejected()
        {
            this.UserInteractionRequest(CommonResources.ATRMessage.Unable_to_authenticate_employee, CommonResources.ATRMessage.Login_rejected, System.Windows.Forms.MessageBoxButtons.OK, true);
            Logout();
        }

        /// <summary>
        /// Repair method for the six red-flag rules. It gathers the broken-rule text, counting the
        /// rules this same method repairs, and adds the free-items note when free items exist. It
        /// then creates or re-initializes the manager's ItemLimitOverride with that text and shows
        /// the override form. It returns Save's result on OK and false otherwise. The rule argument
        /// is not read; CheckRedFlagLimits passes null.
        /// </summary>
        private bool OverrideRedFlagLimits(BusinessBase bo, Csla.Validation.BrokenRule r)
        {
            var mgr = (IssueManager)bo;
            var ov = mgr.ItemLimitOverride;
            var nCount = 0;
            var msg = BrokenRulesAnalyzer.GetErrorString(mgr.BrokenRulesCollection, Environment.NewLine, rule =>
            {
                var desc = new Csla.Validation.RuleDescription(rule.RuleName);
                var repair = Analyzer.FindRuleRepairMethod(typeof(IssueManager), desc.MethodName);
                // Delegates compare equal when they wrap the same method on the same target. A
                // fresh delegate to OverrideRedFlagLimits therefore matches the registered one, so
                // the filter keeps and counts only this method's rules.
                var isMine = repair != null && repair.RepairMethod == new Func<BusinessBase, Csla.Validation.BrokenRule, bool>(OverrideRedFlagLimits);
                if (isMine)
                    ++nCount;
                return isMine;
            });
            if (STATION.FreeItemsExist())
            {
                msg = string.Format("{0}\r\n{1}", msg, CommonResources.ATRMessage.Cancel_For_Free_Items);
            }
            if (ov == null)
            {
                ov = ItemLimitOverride.Create(mgr, msg);
            }
            else
            {
                ov.Initialize(mgr, msg);
            }
            // The override is recorded against the current employee. Its event-log text is the
            // message on one line, with line breaks replaced by ", ".
            ov.IssueToEmployee = ATRLiteManager.Global.CurrentEmployee;
            ov.EventLogMessage = msg.Replace(Environment.NewLine, ", ");
            var f = new ItemLimitOverrideForm { ItemLimitOverride = ov };
            AlterItemLimitOverrideDialog(f);
            // With two or more red-flag rules the text grows. Once the form loads, its layout
            // control is measured and the form resized to the layout's minimum height, then
            // re-centred.
            if (nCount > 1)
            {
                f.Load += (s, args) =>
                {
                    Control c;
                    c = ControlFactory.FindControl<DevExpress.XtraLayout.LayoutControl>(f);
                    if (c != null)
                    {
                        c.PerformLayout();
                        Size s1 = new Size(c.Width, ((DevExpress.XtraLayout.LayoutControl)c).Root.MinSize.Height);
                        var s2 = c.GetPreferredSize(Size.Empty);
                        f.Size = ControlFactory.GetFormSizeByClientSize(f, s1);
                        ControlFactory.Center(f);
                    }
                };

            }
            // The using block disposes the form after the dialog, while the override object
            // outlives it.
            using (f)
            {
                f.StartPosition = FormStartPosition.CenterParent;
                if (f.ShowDialog(MainForm) == DialogResult.OK)
                {
                    return ov.Save(out ov);
                }
            }
            return false;
        }

        /// <summary>
        /// Adapts an ItemLimitOverrideForm for touch use. The supervisor picker lists Id, LastName
        /// and FirstName. The picker and the supervisor password editor open the touch keyboard on
        /// click, with prompts taken from their Tag. On site-filtered installs, the picker's filter
        /// is narrowed to the site group or the parent site.
        /// </summary>
        public static void AlterItemLimitOverrideDialog(ItemLimitOverrideForm f)
        {
            // Clears any button press left over from an earlier dialog.
            _buttonClicked = false;
            var popup = ControlFactory.FindControl<PopupGridEdit>(f);
            popup.ColumnNames = new string[] { "Id", "LastName", "FirstName" };
            popup.EditControl.Tag = CommonResources.ATRMessage.Enter_Supervisor_ID;
            popup.EditControl.Click += popup_Click;
            popup.ButtonClick += popup_ButtonClick;
            List<Control> controls = new List<Control>();
            ControlFactory.ControlCriteriaTest ctest = c => c is TextEdit;
            ControlFactory.FindControls(f, controls, ctest, true);
            foreach (Control c in controls)
            {
                // The password editor is found by name among the form's TextEdits, and only the
                // first match is hooked.
                if (c.Name.Equals("overrideEmployeePasswordTextEdit", StringComparison.CurrentCultureIgnoreCase))
                {
                    c.Click += popup_Click;
                    c.Tag = CommonResources.ATRMessage.Enter_Supervisor_Password;
                    break;
                }
            }
            if (Properties.Settings.Default.IsSiteFiltered())
            {
                DataDownloader.GetMySiteId();
                // Wraps the existing filter in parentheses and ANDs the site clause, giving the
                // shape (old filter) AND (EMPLOYEESITEID <site group filter> OR EMPLOYEESITEID =
                // '<parent site>').
                string siteFilter = string.Format(" AND (EMPLOYEESITEID {0} OR EMPLOYEESITEID = '{1}')", DataDownloader.InSiteGroupFilter(), Properties.Settings.Default.MyParentSite);
                popup.Filter = string.Format("({0}){1}", popup.Filter, siteFilter);
            }
        }

        /// <summary>
        /// A press on the popup's drop-down button marks the click as a button click and wakes the
        /// worker waiting in popup_Click early.
        /// </summary>
        private static void popup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            _buttonClicked = true;
            _autoReset?.Set();
        }

        /// <summary>
        /// Decides whether a click should open the touch keyboard. Clicking the popup's button also
        /// fires Click, so a pool thread waits up to 250 ms for popup_ButtonClick. If none arrives,
        /// the keyboard opens on the UI thread with the control's Tag as caption; otherwise the
        /// flag is consumed. The third keyboard argument is true for the password TextEdit and
        /// false for the popup editor.
        /// </summary>
        private static void popup_Click(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                _autoReset = new AutoResetEvent(false);
                _autoReset.WaitOne(250);

                if (!_buttonClicked)
                {
                    Global.RequestSynchronizationContext
                        .Invoke()
                        .Send(state2 =>
                        {
                            Control s = state2 as Control;
                            if (s != null)
                            {
                                var t = (s.Tag != null) ? s.Tag.ToString() : CommonResources.Keywords.Entertext;
                                var b = !(s is PopupContainerEdit);
                                TouchKeyboardControl.ShowAsForm(s, t, b);
                            }
                        }, state);
                }
                else
                {
                    _buttonClicked = false;
                }
            }, sender);
        }

        /// <summary>
        /// Replaced on every click in popup_Click; popup_ButtonClick signals whichever instance is
        /// current.
        /// </summary>
        private static AutoResetEvent _autoReset;

        private BrokenRulesAnalyzer _analyzer;

        /// <summary>
        /// Built on first use. The red-flag repair methods are registered only if
        /// EnableRedFlagLimits is set at that moment, and later changes to the setting do not
        /// affect this instance.
        /// </summary>
        private BrokenRulesAnalyzer Analyzer
        {
            get
            {
                if (_analyzer == null)
                {
                    _analyzer = new BrokenRulesAnalyzer();
                    if (Properties.Settings.Default.EnableRedFlagLimits)
                    {

                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateEmployeeWeeklyRedFlagLimit", new Func<BusinessBase, Csla.Validation.BrokenRule, bool>(this.OverrideRedFlagLimits));
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateEmployeeMonthlyRedFlagLimit", new Func<BusinessBase, Csla.Validation.BrokenRule, bool>(this.OverrideRedFlagLimits));
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateEmployeeYearlyRedFlagLimit", new Func<BusinessBase, Csla.Validation.BrokenRule, bool>(this.OverrideRedFlagLimits));
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateUserFieldWeeklyRedFlagLimit", new Func<BusinessBase, Csla.Validation.BrokenRule, bool>(this.OverrideRedFlagLimits));
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateUserFieldMonthlyRedFlagLimit", new Func<BusinessBase, Csla.Validation.BrokenRule, bool>(this.OverrideRedFlagLimits));
                        _analyzer.AddRuleRepairMethod(typeof(IssueManager), "ValidateUserFieldYearlyRedFlagLimit", new Func<BusinessBase, Csla.Validation.BrokenRule, bool>(this.OverrideRedFlagLimits));
                    }
                }
                return _analyzer;
            }
        }

        /// <summary>
        /// Standard passive issue: red-flag and unlock-prompt checks apply, with the default end
        /// handling.
        /// </summary>
        public void BeginPassiveIssue()
        {
            BeginPassiveIssue(false, false);
        }

        /// <summary>
        /// Uses ScanWithProgressBar as the scan handler for admin or no-dialog starts.
        /// </summary>
        public void BeginPassiveIssue(bool adminScan, bool noDialog)
        {
            BeginPassiveIssue(adminScan, noDialog, ScanWithProgressBar, null);
        }

        /// <summary>
        /// Starts an issue according to the hardware. Unless adminScan is set, red-flag limits must
        /// pass and, when UnlockPrompt is set, the user must answer Yes; otherwise the session logs
        /// out. Port machines go to transaction detail. RFID machines either run an admin scan with
        /// a new PassiveIssueManager, or save pending transactions, optionally ask about unusable
        /// items, and continue the drawer flow. Other machines save pending transactions and open
        /// IssueScreen.
        /// </summary>
        public void BeginPassiveIssue(bool adminScan, bool noDialog, Action<PassiveIssueManager, TimeSpan, string> adminScanner, Action<PassiveIssueManager> adminEnder)
        {
            if (!adminScan) //adminScan means they did an admin transaction and haven't used their physical password... let it through
            {
                // The unlock prompt appears only after the red-flag check passes, because || stops
                // at the first true operand.
                if (!CheckRedFlagLimits() || (!string.IsNullOrEmpty(Properties.Settings.Default.UnlockPrompt) && Global.UserInteractionRequest(Properties.Settings.Default.UnlockPrompt, "", MessageBoxButtons.YesNo) != DialogResult.Yes))
                {
                    TransitionState(CurrentState, Transitions.Logout);
                    return;
                }
            }
            // Clears the RFID stop flag for the new transaction; mgr_EndPassiveIssue sets it again
            // when the issue ends.
            ATRLiteRFID.GlobalManager.StopTransaction = false;
            if (MachineManager.GlobalManager.HavePort())
            {
                TransitionState(CurrentState, Transitions.ShowTransactionDetail);
            }
            else if (MachineManager.GlobalManager.IssueMode == IssueMode.RFID)
            {
                if (adminScan)
                {
                    mgr = new PassiveIssueManager();
                    mgr.Scanning += adminScanner;
                    try
                    {
                        ATRLiteManager.Logger.Info("Passive issue starting in UIController");

                        // End handling precedence: a caller-supplied adminEnder first, then
                        // m_EndIssueNoDialog for noDialog, otherwise m_EndIssue with its summary
                        // prompt.
                        if (adminEnder != null)
                            mgr.BeginPassiveIssue(adminEnder);
                        else if (noDialog)
                            mgr.BeginPassiveIssue(m_EndIssueNoDialog);
                        else
                            mgr.BeginPassiveIssue(m_EndIssue);
                    }
                    catch (Exception ex)
                    {
                        Global.Error(ex.Message, string.Empty, System.Windows.Forms.MessageBoxButtons.OK, true);
                        TransitionState(CurrentState, Transitions.Logout);
                    }
                }
                else
                {
                    ATRLiteManager.Global.SavePendingTranses(ATRLiteManager.Global.CurrentEmployee);
                    // The unusable-items question comes only with SelectUnusablesOnLogin set and
                    // when the employee has checkouts carrying a serial id. Yes opens
                    // ChooseUnusables, which continues the passive issue once selection completes.
                    if (Properties.Settings.Default.SelectUnusablesOnLogin &&
                        WORMapperBusinessBase<CHECKOUT>.Count("EMPLOYEE={0} AND SERIALID IS NOT NULL", ATRLiteManager.Global.CurrentEmployee) > 0 &&
                        Global.UserInteractionRequest(CommonResources.ATRMessage.Are_you_returning_any_items_unusable, string.Empty, System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ChooseUnusables choose = new ChooseUnusables();
                        choose.UnusableSelectionCompleted += () => ContinuePassiveIssue();
                        choose.Disposed += (o, s) =>
                        {
                            ((ChooseUnusables)o).UnusableSelectionCompleted -= () => ContinuePassiveIssue();
                        };
                        Global.SwitchScreens(choose);
                    }
                    else
                    {
                        ContinuePassiveIssue();
                    }
                }
            }
            else
            {
                ATRLiteManager.Global.SavePendingTranses(ATRLiteManager.Global.CurrentEmployee);
                Global.SwitchScreens(typeof(IssueScreen));
            }
        }

        /// <summary>
        /// Opens the while-open screen and starts a manager-run passive issue whose end and
        /// scanning events are forwarded to this controller's events. _drawerActuallyOpened is
        /// cleared first, so only door openings during this session count. An exception while
        /// starting shows an error and logs out.
        /// </summary>
        private void ContinuePassiveIssue()
        {
            _drawerActuallyOpened = false;

            SwitchScreens(typeof(Screens.WhileOpenScreen));
            var issueManager = new PassiveIssueManager();
            issueManager.EndPassiveIssue += mgr_EndPassiveIssue;
            issueManager.Scanning += new Action<PassiveIssueManager, TimeSpan, string>(mgr_Scanning);
            try
            {
                issueManager.BeginPassiveIssue();
            }
            catch (Exception ex)
            {
                Global.Error(ex.Message, string.Empty, System.Windows.Forms.MessageBoxButtons.OK, true);
                TransitionState(CurrentState, Transitions.Logout);
            }
        }

        /// <summary>
        /// True when red-flag limits are fine, or when a supervisor override is approved, which
        /// also sets RedFlagOverridden. After a declined override it is still true if free items
        /// exist. With no manager returned by the check, it is false.
        /// </summary>
        public bool CheckRedFlagLimits()
        {
            IssueManager m;
            if (!ATRLiteManager.Global.RedFlagLimitsOk(out m))
            {
                if (m != null)
                {
                    if (OverrideRedFlagLimits(m, null))
                    {
                        ATRLiteManager.Global.RedFlagOverridden = true;
                        return true;
                    }
                    if (STATION.FreeItemsExist()) return true;
                }
            }
            else return true;
            return false;
        }

        /// <summary>
        /// Raised when a passive issue finishes, after the summary if one was shown.
        /// </summary>
        public event Action<PassiveIssueManager> EndPassiveIssue;

        /// <summary>
        /// Carries the manager's countdown and message while the drawer is being scanned.
        /// </summary>
        public event Action<TimeSpan, string> PassiveIssueScanning;

        /// <summary>
        /// Forwards only when something subscribes to PassiveIssueScanning.
        /// </summary>
        void mgr_Scanning(PassiveIssueManager obj, TimeSpan countdown, string msg)
        {
            if (PassiveIssueScanning != null)
            {
                PassiveIssueScanning(countdown, msg);
            }
        }

        /// <summary>
        /// Detaches from the manager and raises EndPassiveIssue, then sets the StopTransaction flag
        /// that BeginPassiveIssue cleared. Removing a handler that was never added, as for admin
        /// scans, has no effect.
        /// </summary>
        void mgr_EndPassiveIssue(PassiveIssueManager mgr)
        {
            mgr.EndPassiveIssue -= mgr_EndPassiveIssue;
            if (EndPassiveIssue != null)
            {
                EndPassiveIssue(mgr);
            }
            ATRLiteRFID.GlobalManager.StopTransaction = true;
        }

        /// <summary>
        /// Saves pending transactions, then shows AfterOpenScreen if the door opened during the
        /// session, or IssueScreen otherwise.
        /// </summary>
        public void DrawerClosed()
        {
            ATRLiteManager.Global.SavePendingTranses(ATRLiteManager.Global.CurrentEmployee);
            if (_drawerActuallyOpened)
            {
                SwitchScreens(typeof(Screens.AfterOpenScreen));
            }
            else
            {
                SwitchScreens(typeof(IssueScreen));
            }
        }

        /// <summary>
        /// With LogoutOnIssue set on a machine without a port, the session ends; otherwise the show
        /// screen opens.
        /// </summary>
        public void ShowTransactionDetail()
        {
            if (Properties.Settings.Default.LogoutOnIssue && !MachineManager.GlobalManager.HavePort())
            {
                TransitionState(CurrentState, Transitions.Logout);
            }
            else
                SwitchScreens(typeof(Screens.ShowScreen));
        }

        /// <summary>
        /// Issue needs valid user-table values and trigger access, and failing either opens the
        /// cost-center grid. Once both pass, red-flag limits decide between IssueScreen and logout.
        /// </summary>
        public void ShowIssueScreen()
        {
            if (this.UserTableValuesOk() && ATRLiteManager.Global.CheckTriggerAccess(true))
            {
                if (this.CheckRedFlagLimits())
                    SwitchScreens(typeof(IssueScreen));
                else
                    TransitionState(CurrentState, Transitions.Logout);
            }
            else
            {
                SwitchScreens(typeof(CostCentersGridScreen), true);
            }
        }

        /// <summary>
        /// Requests a passive open only when TransHistoryFirst put history first and AlreadyOpened
        /// is false. CostCentersFirst, or a failed user-table or trigger check, opens the
        /// cost-center grid instead.
        /// </summary>
        private void IssueFromTransHistory()
        {

            if (!Properties.Settings.Default.CostCentersFirst && UserTableValuesOk() && ATRLiteManager.Global.CheckTriggerAccess(true))
            {
                TransitionToIssue(Properties.Settings.Default.TransHistoryFirst && !AlreadyOpened);
            }
            else
            {
                SwitchScreens(typeof(CostCentersGridScreen), true);
            }
        }

        /// <summary>
        /// With beginPassiveIssue set and the same door rules as LoginAccepted, the drawer opens;
        /// otherwise red-flag limits choose between IssueScreen and logout.
        /// </summary>
        internal void TransitionToIssue(bool beginPassiveIssue)
        {
            if (beginPassiveIssue && Properties.Settings.Default.PassiveOpenOnAuthentication && (!Properties.Settings.Default.EnforceDoorRestrictions || ATRLiteManager.Global.IsCribAccessible()))
            {
                BeginPassiveIssue();
            }
            else
            {
                if (CheckRedFlagLimits())
                    SwitchScreens(typeof(IssueScreen));
                else
                    TransitionState(CurrentState, Transitions.Logout);
            }
        }

        public void ShowTransactionHistory()
        {
            SwitchScreens(typeof(Screens.TransactionScreen));
        }

        /// <summary>
        /// Issues the selected items when the active screen is an IssueScreen; otherwise nothing
        /// happens.
        /// </summary>
        public void IssueItems()
        {
            if (MainForm as IActiveScreen != null)
            {
                if (((IActiveScreen)MainForm).ActiveScreen as IssueScreen != null)
                {
                    ((IssueScreen)((IActiveScreen)MainForm).ActiveScreen).IssueSelectedItems();
                }
            }
        }

        public void ShowReIssueItemsScreen()
        {
            SwitchScreens(typeof(Screens.ReIssueItemsScreen));
        }

        /// <summary>
        /// Reissuing to another employee depends on the server option EnableSerialIDReissue, read
        /// as false when missing. When it is off, a warning shows and the screen stays.
        /// </summary>
        public void ShowAuthenticationScreen()
        {
            if (!(bool)CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "EnableSerialIDReissue", false))
            {
                ATRLiteManager.Global.OnWarningMessage(
                    CommonResources.ATRMessage.Allow_reissue_of_checked_out_Serial_ID_to_another_employee_is_not_enabled_on_main_database, MessageBoxButtons.OK);
                return;
            }
            SwitchScreens(typeof(InitialScreen), States.PreAuthenticate);
        }

        public void ShowReturnScreen()
        {
            SwitchScreens(typeof(ReturnScreen));
        }

        public void ShowAdminScreen()
        {
            SwitchScreens(typeof(AlternateAdminScreen));
        }

        public void ShowCompleteTransfers()
        {
            SwitchScreens(typeof(CompleteTransfersScreen));
        }

        bool _useTimeout = true;
        /// <summary>
        /// Setting a new value restarts or stops the inactivity timer through ResetTimeoutTimer;
        /// assigning the current value does nothing.
        /// </summary>
        public bool UseTimeout
        {
            get { return _useTimeout; }
            set
            {
                if (_useTimeout != value)
                {
                    _useTimeout = value;
                    ResetTimeoutTimer(false, string.Empty);
                }
            }
        }

        /// <summary>
        /// Re-arms the one-shot inactivity timer, creating it on first use. With UseTimeout set, it
        /// fires once after SafeTimeout seconds: 30 gives 30000 ms, and the period of -1 means no
        /// repeat. Without UseTimeout the timer is disabled. It optionally starts image capture
        /// under imageName, and it also resets the manager's idle time.
        /// </summary>
        public void ResetTimeoutTimer(bool startImageCapture, string imageName)
        {
            if (_timeoutTimer == null)
            {
                _timeoutTimer = new System.Threading.Timer(TimeoutTimerCallback);
            }
            if (!UseTimeout)
                _timeoutTimer.Change(-1, -1);
            else
                _timeoutTimer.Change(Properties.Settings.Default.SafeTimeout * 1000, -1);
            if (startImageCapture)
            {
                CameraManager.Global.StartImageCapture(imageName);
            }
            ATRLiteManager.Global.ResetIdleTime();
        }

        /// <summary>
        /// Cancels the open forms other than the main form and progress bars, each on the UI
        /// thread. The list is copied first because closing forms changes Application.OpenForms.
        /// Setting DialogResult to Cancel makes a blocked ShowDialog return Cancel. An exception
        /// from one form is caught, so the rest still close.
        /// </summary>
        public void CloseAllOpenForms()
        {
            foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != MainForm).Where(f => (!(f is ProgressBarForm))).ToList())
            {
                try
                {
                    RequestSynchronizationContext.Invoke().Send(state =>
                    {
                        var form = (Form)state;
                        form.DialogResult = DialogResult.Cancel;
                        form.Close();
                        form.Dispose();
                    }, f);
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread once SafeTimeout seconds pass without a reset. With a door switch
        /// and an open door, it re-arms the timer and the session continues. Otherwise it closes
        /// open dialogs, and a non-initial screen raises TimingOut and logs out. An initial screen
        /// is only refreshed, and only when ShowLoginList is off. The timer is then disabled and
        /// image capture stopped until the next reset.
        /// </summary>
        private void TimeoutTimerCallback(object state)
        {
            if (UseTimeout)
            {
                if (MachineManager.GlobalManager.HaveMachineInterfaceType("IDoorSwitch") && MachineManager.GlobalManager.IsDoorOpen())
                {
                    ResetTimeoutTimer(false, string.Empty);
                    return;
                }

                CloseAllOpenForms();
                if (this.ActiveScreen as IInitialScreen == null)
                {
                    if (TimingOut != null)
                    {
                        ATRLiteManager.Logger.InfoFormat("Screen timing out: {0}", ActiveScreen);
                        TimingOut(this, new EventArgs());
                    }
                    TransitionState(CurrentState, Transitions.Logout);
                }
                else if (!Properties.Settings.Default.ShowLoginList)
                {
                    RequestSynchronizationContext.Invoke()
                        .Send(
                            o =>
                            {
                                ActiveScreen.Refresh();
                            }, null);
                }
            }
            _timeoutTimer.Change(-1, -1);
            CameraManager.Global.StopImageCapture();
        }

        /// <summary>
        /// Raised on the timer's thread just before an inactivity logout.
        /// </summary>
        public event EventHandler<EventArgs> TimingOut;

        /// <summary>
        /// Read from the main form's IActiveScreen. The setter discards its value, so the screen
        /// changes only through SwitchScreens.
        /// </summary>
        public Control ActiveScreen
        {
            get
            {
                if (MainForm == null || MainForm as IActiveScreen == null) return null;
                return ((IActiveScreen)MainForm).ActiveScreen;
            }
            set
            {
            }
        }

        /// <summary>
        /// Finds the MainControl through a MainControl property on the main form's runtime type,
        /// read by reflection. It returns null when there is no main form or the property's value
        /// is not a MainControl.
        /// </summary>
        public MainControl GetMainControl()
        {
            MainControl mc = null;
            Type t = MainForm != null ? MainForm.GetType() : null;
            if (t != null)
            {
                PropertyInfo pi = t.GetProperty("MainControl");
                mc = pi.GetValue(MainForm, null) as MainControl;
            }
            return mc;
        }

        /// <summary>
        /// AllowLogoutWhileOpen forces the button on, skipping the door check; for example,
        /// enabled=false with that setting becomes true. Otherwise a request to enable is ignored
        /// while the door is open or the machine unlocked, leaving the button as it was. A request
        /// to disable goes through.
        /// </summary>
        public void SetLogoutEnabled(bool enabled)
        {
            enabled = enabled || Properties.Settings.Default.AllowLogoutWhileOpen;
            if (enabled && !Properties.Settings.Default.AllowLogoutWhileOpen)
            {
                if (MachineManager.GlobalManager.HaveMachineInterfaceType(typeof(MachineManagement.Hardware.IDoorSwitch)) && MachineManager.GlobalManager.IsDoorOpen() || MachineManager.GlobalManager.IsUnlocked())
                {
                    return;
                }
            }
            MainControl main = this.GetMainControl();
            if (main != null)
            {
                main.SetLogoutEnabled(enabled);
            }
        }

        /// <summary>
        /// Issue is allowed when requested and at least one holds: disconnected, ATRTransSecurity
        /// off, CribSecurity off, or the server grants Transaction:Issue Items. The permission call
        /// is reached only online with both security settings on.
        /// </summary>
        public void SetIssueEnabled(bool enabled)
        {
            MainControl main = this.GetMainControl();
            if (main != null)
            {
                main.SetIssueModeEnabled(enabled && (!ATRLiteManager.Connected || !Properties.Settings.Default.ATRTransSecurity || !Properties.Settings.Default.CribSecurity || PermissionChecker.CheckPermissions("Transaction:Issue Items") || !ATRLiteManager.Connected));
            }
        }

        public void SetItemsOutEnabled(bool enabled)
        {
            MainControl main = this.GetMainControl();
            if (main != null)
            {
                main.SetItemsOutEnabled(enabled);
            }
        }

        /// <summary>
        /// Key names typed on the main form, kept to detect the OPTIONS key sequence.
        /// </summary>
        List<Keys> _keyPresses = new List<Keys>();

        /// <summary>
        /// Attaches or detaches the key-sequence handler on the current main form and clears the
        /// buffer; it does nothing without a main form.
        /// </summary>
        public void SetOptionsBackDoorEnabled(bool enabled)
        {
            _keyPresses.Clear();
            if (MainForm == null) return;
            if (enabled)
            {
                MainForm.KeyDown += MainForm_KeyDown;
            }
            else
            {
                MainForm.KeyDown -= MainForm_KeyDown;
            }
        }

        /// <summary>
        /// Appends each key and compares the concatenated key names, ignoring case, with OPTIONS.
        /// Typing O, P, T, I, O, N, S opens Options through the PreLogin table. A key whose name is
        /// not part of OPTIONS, such as X, clears the buffer, as does reaching seven keys without a
        /// match. Modifier combinations produce names like "O, Shift" and also reset it.
        /// </summary>
        void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            _keyPresses.Add(e.KeyData);
            StringBuilder sb = new StringBuilder();
            foreach (var k in _keyPresses)
            {
                sb.Append(k.ToString());
            }
            ATRLiteManager.Logger.Debug(string.Format("Key string : {0}", sb));
            if (sb.ToString().Equals("OPTIONS", StringComparison.CurrentCultureIgnoreCase))
            {
                ATRLiteManager.Logger.Info("Options backdoor accessed; switching to options screen");
                _keyPresses.Clear();
                Global.TransitionState(States.PreLogin, Transitions.ShowOptions);
            }
            else if (_keyPresses.Count >= 7)
            {
                _keyPresses.Clear();
            }
            else if (!"OPTIONS".Contains(e.KeyData.ToString()))
            {
                _keyPresses.Clear();
            }
        }

        /// <summary>
        /// Repaints the main form on the UI thread when a context is set, otherwise on the calling
        /// thread.
        /// </summary>
        public void RefreshActiveScreenText()
        {
            if (RequestSynchronizationContext != null)
            {
                RequestSynchronizationContext.Invoke().Send((state) =>
                {
                    ((Form)state).Refresh();
                }, MainForm);
            }
            else
            {
                MainForm.Refresh();
            }
        }

        /// <summary>
        /// Deletes every *Layout.xml file beside the executable. Files that cannot be deleted are
        /// skipped, and the success message appears regardless.
        /// </summary>
        public void ResetColumnLayouts()
        {
            string[] resetLayoutFiles = System.IO.Directory.GetFiles(Path.GetDirectoryName(Application.ExecutablePath), "*Layout.xml");

            foreach (string layoutFile in resetLayoutFiles)
            {
                try
                {
                    System.IO.File.Delete(layoutFile);
                }
                catch
                {
                }
            }
            UserInteractionRequest(CommonResources.ATRMessage.Column_Layouts_Successfully_Reset, "", MessageBoxButtons.OK, true);
        }


        /// <summary>
        /// Shows or hides the alternate bin description column. With AltBinDesc set, the caption
        /// comes from the AltBinDescLabel local setting, or from AltBinDesc itself. A missing
        /// column is added after the highest visible index, bound or as an unbound string per the
        /// bound flag; with visible indexes 0 to 4, it goes to 5. Without AltBinDesc, an existing
        /// column is hidden.
        /// </summary>
        public void CustomizeBinColumns(DevExpress.XtraGrid.Views.Grid.GridView view, bool bound = true)
        {
            string caption;
            string fieldName = "AltBinDescription";
            var showAltBin = !string.IsNullOrEmpty(Properties.Settings.Default.AltBinDesc);
            var c = view.Columns.ColumnByName(fieldName);
            if (showAltBin)
            {
                var label = WORMapperBusinessBase<LocalSettings>.Get("AltBinDescLabel");
                if (label != null && !string.IsNullOrEmpty(label.String))
                {
                    caption = label.String;
                }
                else 
                    caption = Properties.Settings.Default.AltBinDesc;
                
                if (c == null)
                {
                    c = view.Columns.Add();
                    c.FieldName = fieldName;
                    c.Name = fieldName;
                    c.Visible = true;
                    c.VisibleIndex = view.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(gc => gc.VisibleIndex).Max() + 1;
                    c.UnboundType = (bound) ? DevExpress.Data.UnboundColumnType.Bound : DevExpress.Data.UnboundColumnType.String;
                }
                c.Caption = caption;
            }
            else
            {
                if (c != null)
                {
                    c.Visible = false;
                }
            }

        }

        /// <summary>
        /// Points the given alternate-description columns at the field for the user's language,
        /// which is the employee's language or else DefaultLanguage. When it is set and any
        /// language setting exists, a match with AltLang1-4 picks AltLanguageN and its label. With
        /// no match, the field stays AltDescription with caption AltDesc. Either way this branch
        /// returns, so AltDescField applies only when no language applies. With nothing configured,
        /// the columns are hidden.
        /// </summary>
        public void CustomizeColumns(params DevExpress.XtraGrid.Columns.GridColumn[] columns)
        {
            if (columns == null || columns.Length == 0)
                return;
            string caption;
            string userLanguage = (string.IsNullOrEmpty(ATRLiteManager.Global.EmployeeLanguage)) ? Properties.Settings.Default.DefaultLanguage : ATRLiteManager.Global.EmployeeLanguage;
            var s = Properties.Settings.Default;
            string fieldName = "AltDescription";
            if (!string.IsNullOrEmpty(userLanguage))
            {
                if (!string.IsNullOrEmpty(s.DefaultLanguage) || !string.IsNullOrEmpty(s.AltLang1) || !string.IsNullOrEmpty(s.AltLang2) || !string.IsNullOrEmpty(s.AltLang3) || !string.IsNullOrEmpty(s.AltLang4))
                {
                    LocalSettings label = null;
                    if (string.Equals(s.AltLang1, userLanguage, StringComparison.CurrentCultureIgnoreCase))
                    {
                        fieldName = "AltLanguage1";
                        label = WORMapperBusinessBase<LocalSettings>.Get("AltLang1Label");
                    }
                    else if (string.Equals(s.AltLang2, userLanguage, StringComparison.CurrentCultureIgnoreCase))
                    {
                        fieldName = "AltLanguage2";
                        label = WORMapperBusinessBase<LocalSettings>.Get("AltLang2Label");
                    }
                    else if (string.Equals(s.AltLang3, userLanguage, StringComparison.CurrentCultureIgnoreCase))
                    {
                        fieldName = "AltLanguage3";
                        label = WORMapperBusinessBase<LocalSettings>.Get("AltLang3Label");
                    }
                    else if (string.Equals(s.AltLang4, userLanguage, StringComparison.CurrentCultureIgnoreCase))
                    {
                        fieldName = "AltLanguage4";
                        label = WORMapperBusinessBase<LocalSettings>.Get("AltLang4Label");
                    }
                    if (label != null && !string.IsNullOrEmpty(label.String))
                    {
                        caption = label.String;
                    }
                    else caption = "AltDesc";
                    {
                        foreach (var c in columns)
                        {
                            c.FieldName = fieldName;
                            c.Caption = caption;
                        }
                        return;
                    }
                }
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.AltDescField))
            {
                var biggity = WORMapperBusinessBase<LocalSettings>.Get("AltDescLabel");
                if (biggity != null && !string.IsNullOrEmpty(biggity.String))
                {
                    caption = biggity.String;
                }
                else caption = Properties.Settings.Default.AltDescField;
                {
                    foreach (var c in columns)
                    {
                        c.Caption = caption;
                        c.FieldName = fieldName;
                    }
                    return;
                }
            }
            foreach (var c in columns)
            {
                c.Visible = false;
                c.VisibleIndex = -1; // Magic to get things to hide to the left!!
                if (c as DevExpress.XtraGrid.Columns.LayoutViewColumn != null)
                {
                    ((DevExpress.XtraGrid.Columns.LayoutViewColumn)c).LayoutViewField.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
        }
        /// <summary>
        /// Drives the animated Loading text. It is created in the constructor, so
        /// LoadingRoutineDone can stop it.
        /// </summary>
        System.Threading.Timer _loadingTimer;

        /// <summary>
        /// Ticks every second, starting one second from now.
        /// </summary>
        public void LoadingRoutineStart()
        {
            if (_loadingTimer == null)
            {
                _loadingTimer = new System.Threading.Timer(LoadingTimerCallback);
            }
            _loadingTimer.Change(1000, 1000);
        }

        /// <summary>
        /// Runs on a timer thread. The dot count is the current second modulo 4: 37 seconds shows
        /// one dot and 39 shows three, cycling 0 to 3.
        /// </summary>
        private void LoadingTimerCallback(object state)
        {
            int nDots = DateTime.Now.Second % 4;
            StringBuilder sb = new StringBuilder(CommonResources.Keywords.Loading);
            for (int i = 0; i < nDots; i++)
                sb.Append(".");
            var m = GetMainControl();
            if (m != null)
                m.SetStatusText(sb.ToString());
        }

        /// <summary>
        /// Stops the animation and clears the action message; TransitionState calls this on every
        /// transition.
        /// </summary>
        public void LoadingRoutineDone()
        {
            _loadingTimer.Change(-1, -1);
            ATRLiteManager.Global.OnActionMessage("");
        }

        /// <summary>
        /// Hosts BinAdjustmentControl in a top-most fixed tool window, held between 295x435 and
        /// 300x440, and waits for it modally. The control's Done event closes the window, and only
        /// DialogResult OK counts as confirmed.
        /// </summary>
        bool GetBinAdjustmentInfo(bool adjustNotCount, CribMaster.BOL.Managers.BinQuantityChanger changer)
        {
            BinAdjustmentControl c = new BinAdjustmentControl(changer, adjustNotCount);
            DialogResult dres = DialogResult.Cancel;
            using (var pbarForm = new XtraForm { ControlBox = false, FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, TopMost = true })
            {
                pbarForm.BackColor = System.Drawing.Color.Transparent;
                pbarForm.MaximumSize = new Size(300, 440);
                pbarForm.MinimumSize = new Size(295, 435);

                c.MaximumSize = pbarForm.MaximumSize;
                c.MinimumSize = pbarForm.MinimumSize;
                pbarForm.Text = CommonResources.ATRMessage.Adjust_Bin_Quantity;
                c.Done += () => { pbarForm.Close(); pbarForm.Dispose(); }; // ok - no clear needed for next time

                pbarForm.StartPosition = FormStartPosition.CenterScreen;
                pbarForm.Controls.Add(c);
                dres = pbarForm.ShowDialog(Global.MainForm);
            }
            return dres == DialogResult.OK;
        }


        /// <summary>
        /// True only when the item uses checklists and has at least one entry for this checklist
        /// process; a null item needs none.
        /// </summary>
        public bool RequiresChecklist(INVENTRY inv, int checkListProcess)
        {
            if (inv != null)
            {
                if (inv.UseCheckList.GetValueOrDefault(false))
                {
                    return inv.CheckList.Any(c => c.CheckListProcess == checkListProcess);
                }
            }
            return false;
        }


        /// <summary>
        /// Three-way checklist check run on the UI thread inside a blocking Send. It returns true
        /// when no checklist is required or the form returns OK, and false for any other answer. It
        /// returns null when the safety timer closed the form after SafeTimeout seconds.
        /// </summary>
        public bool? VerifyCheckList(INVENTRY inv, int checkListProcess)
        {
            if (!RequiresChecklist(inv, checkListProcess)) 
                return true;
            var bResult = default(bool?);
    
            RequestSynchronizationContext.Invoke().Send((state) =>
            {
                CompleteCheckListForm f = new CompleteCheckListForm { ItemObject = inv, CheckListProcess = checkListProcess, StartPosition = FormStartPosition.CenterParent };
                ControlFactory.RestoreAndSaveFormSize("FormSize", "CompleteCheckListForm", f);
                SetCheckListControlColumns(f);
                bool timedOut = false;
                var t = new System.Timers.Timer(Properties.Settings.Default.SafeTimeout * 1000);
                // The flag is set before forms close, so the resulting Cancel is reported as a
                // timeout (null) rather than a refusal.
                t.Elapsed += (sender, e) =>
                {
                    timedOut = true;
                    (sender as System.Timers.Timer).Stop();
                    CloseAllOpenForms();
                };
                t.Start();
                using (f)
                {
                    DialogResult result = f.ShowDialog(MainForm);
                    if (timedOut)
                        bResult = default(bool?); 
                    else
                        bResult = (result == DialogResult.OK);
                    t.Stop();
                }
            }, null);
            return bResult;
        }

        /// <summary>
        /// Receiving variant without a timeout. It shows the checklist for the bin's item and
        /// process, and on OK marks the bin's checklist complete. With RecordChecklistDuration set,
        /// it also stores how long the dialog was open: opened at 10:00:00 and confirmed at
        /// 10:02:30 gives 2 minutes 30 seconds.
        /// </summary>
        internal bool VerifyCheckList(CribMaster.BOL.Managers.Receiving.ReceiveOneItem bin)
        {
            bool bResult = false;
            RequestSynchronizationContext.Invoke().Send((state) =>
            {
                CompleteCheckListForm f = new CompleteCheckListForm { ItemObject = WORMapperBusinessBase<INVENTRY>.Get(bin.Item), CheckListProcess = bin.GetCheckListProcess(), StartPosition = FormStartPosition.CenterParent };
                ControlFactory.RestoreAndSaveFormSize("FormSize", "CompleteCheckListForm", f);
                SetCheckListControlColumns(f);

                
                using (f)
                {
                    var c = DateTime.Now;
                    if (f.ShowDialog(MainForm) == DialogResult.OK)
                    {
                        bin.CheckListComplete = true;
                        if (Properties.Settings.Default.RecordChecklistDuration)
                        {
                            bin.CheckListTimespan = DateTime.Now.Subtract(c);
                        }
                        bResult = true;
                    }
                }
            }, null);
            return bResult;

        }

        /// <summary>
        /// Reaches the form's private checkGridControl1 field by reflection, so renaming that field
        /// breaks this. It sets two columns and shows a row's instruction as a hint on click. When
        /// the grid loads, it restores CompleteTransactionChecklistLayout.xml, ignoring a bad file.
        /// Unless LockDownColumnLayouts is set, it saves the layout on every layout change. The
        /// file name is relative, so it resolves against the current directory.
        /// </summary>
        private static void SetCheckListControlColumns(CompleteCheckListForm f)
        {
            var checkField = typeof(CompleteCheckListForm).GetField("checkGridControl1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var checkGridControl = checkField.GetValue(f) as CribMaster.UI.Controls.CheckGridControl;
            checkGridControl.ColumnNames = new string[] { "CheckListID", "CheckListInstruction" };
            checkGridControl.GridControl.MainGridView.ResetDefaultColumns();
            checkGridControl.GridControl.MainGridView.OptionsView.ColumnAutoWidth = true;
            checkGridControl.GridControl.MainGridView.RowClick += (o, s) =>
            {
                CheckList c = checkGridControl.GridControl.MainGridView.GetRow(s.RowHandle) as CheckList;
                DevExpress.Utils.ToolTipController.DefaultController.ShowHint(c.CheckListInstruction);
            };
            checkGridControl.Load += (s, e) =>
            {
                string layoutFile = "CompleteTransactionChecklistLayout.xml";
                if (File.Exists(layoutFile))
                {
                    try
                    {
                        checkGridControl.GridControl.MainGridView.RestoreLayoutFromXml(layoutFile);
                    }
                    catch
                    {
                    }
                }
                if (!ATRLiteOptions.LockDownColumnLayouts())
                    checkGridControl.GridControl.MainGridView.Layout += (s1, e1) =>
                    {
                        checkGridControl.GridControl.MainGridView.SaveLayoutToXml(layoutFile);
                    };
            };
        }

        /// <summary>
        /// Inactivity timer, created on the first ResetTimeoutTimer call.
        /// </summary>
        System.Threading.Timer _timeoutTimer;

        public Size MainPanelSize
        {
            get { return GetMainPanelSize(); }
        }

        /// <summary>
        /// Bundles the search text and crib scope into the single state object that Post accepts.
        /// </summary>
        private class FindItemsArgs
        {
            public FindItemsArgs(string search, bool allCribs)
            {
                this.SearchTerm = search;
                this.AllCribs = allCribs;
            }

            public string SearchTerm { get; private set; }

            public bool AllCribs { get; private set; }
        }

    }
}
