/*
 * Runs an RFID drawer cabinet. It unlocks the cabinet for an issue and tracks the door switch,
 * then counts down a scan window while the tag reader reports tags. At the end it turns the change
 * in the tag list into removal (-1) and addition (+1) records, which it passes to EndIssue
 * subscribers. Reader callbacks feed _tags under _tagListLocker, after domestic/foreign and
 * repeat-read filters. Battery readings drive the icon, event log, email, shutdown and
 * access-restriction steps. Timers drive the light bar. Crib must be set before Initialize. After
 * that, BeginIssue unlocks the cabinet, and the door timer later runs OnEndIssue or ends
 * discovery.
 */
using CABoardInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AccuDrawerCAHardware.Properties;
using CommonResources;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using Timer = System.Threading.Timer;
using ValviVik.ATR.BOL;

namespace AccuDrawerCAHardware
{
    /// <summary>
    /// Most work here runs on timer, thread-pool and reader-callback threads, so the shared tag
    /// list is guarded by _tagListLocker and the strobe table by _strobeLock; other flags are plain
    /// fields read across threads.
    /// </summary>
    [FriendlyName("AccuDrawer/AccuCab")]
    public class AccuDrawerMachine : IMachine, IDisposable, IAdjust, ICount, IRFIDMachine, IHaveTagReader, IReceive, IPassiveIssue, IHandleDomesticTags, IRFIDDiscover, IRfidRescan, ILightBar, IBatteryMonitor
    {
        /// <summary>
        /// Milliseconds between icon toggles while the charge is at or below 10, so one
        /// empty-to-20-and-back cycle takes 3 seconds.
        /// </summary>
        private const int LowBatteryFlashInterval = 1500;
        protected AccuDrawerHardwareInterface _hardwareInterface;
        /// <summary>
        /// The four colour timers are created stopped in Initialize, and only when the LightBar
        /// setting is on. Each one flashes its own light through LightTimerCallback.
        /// </summary>
        private Timer _redLightTimer;
        private Timer _blueLightTimer;
        private Timer _greenLightTimer;
        private Timer _yellowLightTimer;
        /// <summary>
        /// Created on the first reading at or below 10 and reused after that; stopped when the
        /// level rises again.
        /// </summary>
        private Timer _lowBatteryTimer;
        private ADBatteryMonitor _batteryMonitor;
        /// <summary>
        /// Level last written to the event log. NaN means nothing has been written yet, so the
        /// first low reading is always logged.
        /// </summary>
        private double _lastReportedBatteryLevelToEventLog = double.NaN;
        /// <summary>
        /// Last level the charge handler accepted. NaN lets the first reading through the filter in
        /// _batteryMonitor_BatteryChargeChanged.
        /// </summary>
        private double _lastProcessedBatterylevel = double.NaN;
        /// <summary>
        /// Starts far in the past, so the first under-20 warning is not held back by the
        /// five-minute gap.
        /// </summary>
        private DateTime _lastWarning20Batterylevel = new DateTime(2000, 01, 01);
        /// <summary>
        /// Chooses which icon LowBatteryTimerCallback shows on its next tick.
        /// </summary>
        private bool _altBatteryFlashing;
        /// <summary>
        /// Started at half of Threshold in Initialize and OnEndIssue; stopped by UnlockForIssue for
        /// the length of an issue.
        /// </summary>
        protected Timer _readerCheckIn;
        /// <summary>
        /// One-shot timer armed for RescanInterval seconds after an issue in which the door was
        /// opened; BeginIssue cancels it.
        /// </summary>
        private Timer _rescanTimer;
        /// <summary>
        /// MaxValue means no rescan interval has been started yet; BeginIssue and its failure path
        /// check for it before rescanning or re-arming.
        /// </summary>
        private DateTime _rescanIntervalStarted = DateTime.MaxValue;
        /// <summary>
        /// Updated only when a tag report obtains the list lock. OnEndIssue uses it to decide
        /// whether removals may be transacted, and Rescan uses it to decide whether to run at all.
        /// </summary>
        private DateTime _lastReaderCheckIn = DateTime.Now;
        /// <summary>
        /// One-shot timer that stops harvesting after the cabinet has been idle for PowerSavingMode
        /// plus RescanInterval seconds.
        /// </summary>
        private Timer _powerSavingTimer;
        protected Settings _settings;

        /// <summary>
        /// Cabinet contents as last seen by the reader, keyed by the upper-cased tag number; every
        /// write goes through _tagListLocker.
        /// </summary>
        private Dictionary<string, RFIDTagInfo> _tags = new Dictionary<string, RFIDTagInfo>();
        private object _tagListLocker = new object();
        private object _foreignLocker = new object();
        /// <summary>
        /// Per-tag read counters for foreign tags, keyed by the tag number as read (not
        /// upper-cased), used by CheckForeignReads.
        /// </summary>
        private Dictionary<string, RFIDTagInfo> _foreignTags = new Dictionary<string, RFIDTagInfo>();
        /// <summary>
        /// Repeat-read counters for tags that show up outside an issue after the initial harvest,
        /// used by CheckWhoops.
        /// </summary>
        private Dictionary<string, int> _whoopsTags = new Dictionary<string, int>();
        /// <summary>
        /// Thread that holds the supervisor-override loop; RestrictMachineAccess starts a new one
        /// only when none is alive.
        /// </summary>
        private Thread _asyncMachineLocker;
        /// <summary>
        /// Copied into each TagEventArgs.ThrowAwayTag as its starting value; a TagAdded handler may
        /// change it before the removal check.
        /// </summary>
        private bool _rejectWhoopses = false;
        private Timer _strobeTimer;
        /// <summary>
        /// Lights the strobe timer is handling: true keeps the light strobing, false turns it off
        /// once on the next tick and drops the entry.
        /// </summary>
        private Dictionary<LightBar.Lights, bool> _strobeState = new Dictionary<LightBar.Lights, bool>();
        private object _strobeLock = new object();
        /// <summary>
        /// Strobe phase, flipped on every 500 ms tick.
        /// </summary>
        private bool _strobeOn;
        /// <summary>
        /// Set while the alternate light-bar layout shows a state. It suppresses the status-light
        /// methods and the on/off steps in LightTimerCallback.
        /// </summary>
        private bool _alternateStrobing;
        /// <summary>
        /// While set, the door timer signals _discoverySignaler instead of running OnEndIssue, and
        /// CheckForeignReads admits every tag.
        /// </summary>
        private bool _discoveryMode;

        /// <summary>
        /// One-shot timer armed for DoorTime ms by UnlockForIssue; its callback ends the issue.
        /// </summary>
        protected Timer _doorTimeTimer;
        /// <summary>
        /// Held by DoorTimerCallBack so that two overlapping firings cannot both run the
        /// end-of-issue work.
        /// </summary>
        protected object _doorTimerCallBackLock = new object();
        /// <summary>
        /// True from UnlockForIssue until the scan countdown in OnEndIssue finishes. While true,
        /// new tags skip the repeat-read check and door switch events are acted on.
        /// </summary>
        protected bool _issuing;
        private DateTime _lastIssue = DateTime.Now;
        /// <summary>
        /// Set when the door opens during an issue. Only then does OnEndIssue compare the tag list
        /// and build transactions (or when DoorSwitchPort is "DEBUG").
        /// </summary>
        protected bool _someoneOpenedDoor;
        private LightBar _lightBar;

        /// <summary>
        /// On-time of one flash in ms. Flashing timers repeat at twice this, and
        /// InitialHarvestTaken also uses it as milliseconds per second.
        /// </summary>
        private const int FlashInterval = 1000;
        /// <summary>
        /// Signalled by the door timer in discovery mode, which releases StartDiscovery once the
        /// drawer has been closed after DoorTime.
        /// </summary>
        private ManualResetEvent _discoverySignaler = new ManualResetEvent(false);
        /// <summary>
        /// Before this is set, a new tag is admitted straight away. After it is set, a tag that
        /// appears outside an issue must pass CheckWhoops and is reported to TagAdded as a whoops.
        /// </summary>
        private bool _initialHarvest;
        /// <summary>
        /// Tag numbers known to belong here. While the list is empty, CheckDomestic treats every
        /// tag as domestic.
        /// </summary>
        private List<string> _domesticTags = new List<string>();

        /// <summary>
        /// Default wiring: a SerialPortDoorSwitch and a CADoorLock.
        /// </summary>
        public AccuDrawerMachine() : this(new SerialPortDoorSwitch(), new CADoorLock())
        {
        }

        /// <summary>
        /// Only the strobe timer runs from construction. The others stay idle until Initialize,
        /// BeginIssue or OnEndIssue arm them.
        /// </summary>
        public AccuDrawerMachine(IDoorSwitch switcher, ILockable locker)
        {
            _hardwareInterface = new AccuDrawerHardwareInterface(locker, switcher);
            // Created disabled; UnlockForIssue arms it as a one-shot timer.
            _doorTimeTimer = new Timer(DoorTimerCallBack, null, Timeout.Infinite, Timeout.Infinite);
            // No due time is given, so this timer does not fire until Change is called.
            _readerCheckIn = new Timer(ReaderCheckIn);
            _rescanTimer = new Timer(o =>
            {
                Rescan();
            });
            // Fires once; BeginIssue's failure path, OnEndIssue and InitialHarvestTaken re-arm it.
            _powerSavingTimer = new Timer(o =>
            {
                TagReader.StopHarvesting();
            });
            // 500 ms ticks, so a strobed light is on for half a second and off for half a second.
            // With no light bar, _strobeState stays empty because StartStrobing returns early, so
            // the light bar is never touched.
            _strobeTimer = new Timer(StrobeTimerCallback, null, 500, 500);
            // Gives Dispose and GetCurrentCharge a monitor even when no battery port is
            // configured; Initialize replaces it when BatteryComPort is set.
            _batteryMonitor = new ADBatteryMonitor();
        }

        private void ReaderCheckIn(object state)
        {
        }

        /// <summary>
        /// Shuts the reader down first, then stops the flashing and battery timers, turns the light
        /// bar dark and disposes the hardware interface last.
        /// </summary>
        public void Dispose()
        {
            if (TagReader != null)
            {
                // An exception from StopHarvesting is swallowed so that the reader is still
                // disposed and the rest of the teardown runs.
                try
                {
                    TagReader.StopHarvesting();
                }
                catch (Exception) { }
                TagReader.Dispose();
            }
            if (_redLightTimer != null)
            {
                // -1 is Timeout.Infinite, so each timer is stopped before it is disposed.
                _redLightTimer.Change(-1, -1);
                _redLightTimer.Dispose();
            }
            if (_blueLightTimer != null)
            {
                _blueLightTimer.Change(-1, -1);
                _blueLightTimer.Dispose();
            }
            if (_greenLightTimer != null)
            {
                _greenLightTimer.Change(-1, -1);
                _greenLightTimer.Dispose();
            }
            if (_yellowLightTimer != null)
            {
                _yellowLightTimer.Change(-1, -1);
                _yellowLightTimer.Dispose();
            }
            if (_lowBatteryTimer != null)
            {
                _lowBatteryTimer.Change(-1, -1);
                _lowBatteryTimer.Dispose();
            }
            if (_batteryMonitor != null)
            {
                _batteryMonitor.Dispose();
            }
            if (_lightBar != null)
            {
                _lightBar.TurnOffLight(LightBar.Lights.Blue);
                _lightBar.TurnOffLight(LightBar.Lights.Green);
                _lightBar.TurnOffLight(LightBar.Lights.Red);
                _lightBar.TurnOffLight(LightBar.Lights.Yellow);
            }
            if (_hardwareInterface != null)
            {
                _hardwareInterface.Dispose();
            }
        }

        /// <summary>
        /// Order matters here. Settings come from the crib number, so they must load before
        /// anything reads _settings. The reader is created from those settings and subscribed
        /// before its own Initialize, so its first report reaches TagReader_TagListChanged.
        /// </summary>
        public virtual void Initialize()
        {
            _hardwareInterface.DoorSwitch += _hardwareInterface_DoorSwitch;
            _hardwareInterface.Initialize();
            // Settings are looked up by Crib and by this machine's type, so Crib must be assigned
            // before Initialize is called.
            _settings = Settings.Default.GetCribSettings(Crib, GetType()) as Settings;
            // Battery handling is wired up only when a COM port is configured; otherwise the
            // constructor's monitor stays in place, with no charge handler attached.
            if (!string.IsNullOrEmpty(_settings.BatteryComPort))
            {
                _batteryMonitor = new ADBatteryMonitor();
                _batteryMonitor.ComPort = _settings.BatteryComPort;
                _batteryMonitor.BatteryChargeChanged += _batteryMonitor_BatteryChargeChanged;
                _batteryMonitor.Initialize();
            }
            if (_settings.LightBar)
            {
                // The light bar is driven over the same port setting as the door lock.
                _lightBar = new LightBar(_settings.DoorLockPort);
                // Each timer carries its light as callback state, so one callback serves all four
                // colours.
                _redLightTimer = new Timer(LightTimerCallback, LightBar.Lights.Red, Timeout.Infinite,
                    Timeout.Infinite);
                _blueLightTimer = new Timer(LightTimerCallback, LightBar.Lights.Blue, Timeout.Infinite, Timeout.Infinite);
                _greenLightTimer = new Timer(LightTimerCallback, LightBar.Lights.Green, Timeout.Infinite,
                    Timeout.Infinite);
                _yellowLightTimer = new Timer(LightTimerCallback, LightBar.Lights.Yellow, Timeout.Infinite,
                    Timeout.Infinite);
                // The bar starts from all lights off.
                _lightBar.TurnOffLight(LightBar.Lights.Blue);
                _lightBar.TurnOffLight(LightBar.Lights.Green);
                _lightBar.TurnOffLight(LightBar.Lights.Red);
                _lightBar.TurnOffLight(LightBar.Lights.Yellow);
            }
            TagReader = MachineManager.GlobalManager.InstantiateRfidReader(_settings.TagReader);


            TagReader.TagListChanged += TagReader_TagListChanged;
            TagReader.Initialize();
            var readerCheckInPeriod = _settings.Threshold;
            // The period passed is half of Threshold, in timer milliseconds; for example Threshold
            // 10 gives a 5 ms due time and period.
            _readerCheckIn.Change(readerCheckInPeriod / 2, readerCheckInPeriod / 2);
            _hardwareInterface.ChangeLights(LightState.GreenLed);
        }

        /// <summary>
        /// Filters readings before acting on them. A reading passes if it is the first one, if it
        /// is lower than the last accepted level, or if it is more than 5 points higher. Example:
        /// after 40, a reading of 39 passes, 44 is ignored and 46 passes. The battery-info toggle
        /// runs on every reading, before the filter.
        /// </summary>
        private void _batteryMonitor_BatteryChargeChanged(object sender, BatteryChargeChangedEventArgs e)
        {
            UIController.Global.GetMainControl().ToggleBatteryInfo(_settings.EnableBatteryMonitoring);
            if (double.IsNaN(_lastProcessedBatterylevel) || e.NewValue < _lastProcessedBatterylevel || e.NewValue - _lastProcessedBatterylevel > 5)
            {
                _lastProcessedBatterylevel = e.NewValue;
            }
            else
            {
                return;
            }
            // The icon is updated only with monitoring on, but logging, email, shutdown and
            // restriction run their own setting checks.
            if (_settings.EnableBatteryMonitoring)
            {
                UpdateBatteryIcon(e.NewValue);
            }
            AttemptToLogBatteryStatus(e.NewValue);
            AttemptToEmailBatteryNotifications(e.BatteryId, e.NewValue);
            // Once a shutdown has started there is nothing more to do, so access restriction is
            // skipped.
            if (AttemptToShutdownMachine(e.NewValue))
            {
                return;
            }
            AttemptToRestrictMachineAccess(e.NewValue);
        }

        /// <summary>
        /// Icon bands: up to 10 shows 0 and flashes; (10,20] shows 20; (20,45] shows 40; (45,65]
        /// shows 60; (65,85] shows 80; above 85 shows 100. Example: 50 falls in (45,65] and shows
        /// 60, with the text "50%".
        /// </summary>
        private void UpdateBatteryIcon(double batteryLevel)
        {
            MainControl mainControl = UIController.Global.GetMainControl();
            if (batteryLevel <= 10)
            {
                mainControl.SetBatteryIcon(0);
                if (_lowBatteryTimer == null)
                {
                    _lowBatteryTimer = new Timer(LowBatteryTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
                }
                // Fires at once and then every 1.5 s. A fresh low reading restarts the cycle from
                // its first tick.
                _lowBatteryTimer.Change(0, LowBatteryFlashInterval);
            }
            else
            {
                if (_lowBatteryTimer != null)
                {
                    // The flashing timer is stopped, then a tick already running gets 100 ms to
                    // finish before the steady icon below is set.
                    _lowBatteryTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    Thread.Sleep(100);
                }
                if (batteryLevel > 85)
                {
                    mainControl.SetBatteryIcon(100);
                }
                else if (batteryLevel > 65 && batteryLevel <= 85)
                {
                    mainControl.SetBatteryIcon(80);
                }
                else if (batteryLevel > 45 && batteryLevel <= 65)
                {
                    mainControl.SetBatteryIcon(60);
                }
                else if (batteryLevel > 20 && batteryLevel <= 45)
                {
                    mainControl.SetBatteryIcon(40);
                }
                else if (batteryLevel > 10 && batteryLevel <= 20)
                {
                    mainControl.SetBatteryIcon(20);
                }
            }
            mainControl.SetBatteryLevel(string.Format("{0}%", batteryLevel));
        }

        /// <summary>
        /// Alternates between the 20 and 0 icons on each tick, which makes the empty battery icon
        /// flash.
        /// </summary>
        private void LowBatteryTimerCallback(object state)
        {
            MainControl mainControl = UIController.Global.GetMainControl();
            if (!_altBatteryFlashing)
            {
                mainControl.SetBatteryIcon(20);
                _altBatteryFlashing = true;
            }
            else
            {
                mainControl.SetBatteryIcon(0);
                _altBatteryFlashing = false;
            }
        }

        /// <summary>
        /// At or below 20, writes an entry the first time and then again only after a drop of more
        /// than 5 points. Example: after logging 18, a reading of 12.5 logs again (a drop of 5.5)
        /// but 13 does not. Above 25 the baseline follows the level, so a later fall under 20 logs
        /// again. Between 20 and 25 nothing changes.
        /// </summary>
        private void AttemptToLogBatteryStatus(double batteryLevel)
        {
            if (_settings.EnableBatteryMonitoring)
            {
                if (batteryLevel <= 20)
                {
                    if (double.IsNaN(_lastReportedBatteryLevelToEventLog) || (_lastReportedBatteryLevelToEventLog - batteryLevel > 5))
                    {
                        // The time stamp uses the invariant culture's short date/short time ("g")
                        // format, whatever the machine's locale.
                        string message = string.Format(ATRMessage.Battery_level_for_Crib_0_is_at_1_2,
                            Crib,
                            batteryLevel,
                            DateTime.Now.ToString("g", CultureInfo.InvariantCulture.DateTimeFormat));
                        MachineManager.GlobalManager.WriteToEventLog(message, "BATTERY", Crib.ToString());
                        _lastReportedBatteryLevelToEventLog = batteryLevel;
                    }
                }
                else if (batteryLevel > 25)
                {
                    _lastReportedBatteryLevelToEventLog = batteryLevel;
                }
            }
        }

        /// <summary>
        /// Low-charge email goes out below 10, under the battery's id. The notified flag for that
        /// id is cleared only once the level is back above 30, so 10–30 is a dead band.
        /// </summary>
        private void AttemptToEmailBatteryNotifications(string batteryId, double batteryLevel)
        {
            if (batteryLevel < 10 && _settings.EmailNotificationLowBattery)
            {
                string message = string.Format(ATRMessage.Battery_For_Crib_0_Below_10,
                    Crib);
                string subject = ATRMessage.Low_Battery_Notification;
                EmailNotificationManager.AttemptToSendEmail(batteryId, subject, message, "");
            }
            else if (batteryLevel > 30)
            {
                EmailNotificationManager.SetNotified(batteryId, false);
            }

            // A separate alert, under a fixed key, goes out when the level is below the
            // restrict-access setting while the door is open. It names the logged-in employee, or
            // the previous one when nobody is logged in.
            if (_settings.LowBatteryRestrictAccess > 0 && batteryLevel < _settings.LowBatteryRestrictAccess && _hardwareInterface.IsDoorOpen())
            {
                string employee = string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) ? ATRLiteManager.Global.PreviousEmployee : ATRLiteManager.Global.CurrentEmployee;
                string message = string.Format(ATRMessage.Drawer_OPEN_Crib_0_restrict_access_1_employee_2,
                    Crib, _settings.LowBatteryRestrictAccess, employee);
                string subject = ATRMessage.Open_Drawer_Battery_Restricted_Access;
                EmailNotificationManager.AttemptToSendEmail("DrawerOpenRestrictedAccessEmailAlert", subject, message, "");
            }
            else if (batteryLevel > 30 && _settings.LowBatteryRestrictAccess > 0 && batteryLevel > _settings.LowBatteryRestrictAccess)
            {
                EmailNotificationManager.SetNotified("DrawerOpenRestrictedAccessEmailAlert", false);
            }
        }

        /// <summary>
        /// Needs a positive LowBatteryPCShutdown, a level below it and a level below 50. Example:
        /// setting 15 and level 14 start a 15-second countdown; setting 60 and level 55 do nothing,
        /// because of the 50 cap. The countdown blocks the calling thread for 15 s.
        /// </summary>
        private bool AttemptToShutdownMachine(double batteryLevel)
        {
            if (_settings.LowBatteryPCShutdown > 0 && batteryLevel < _settings.LowBatteryPCShutdown && batteryLevel < 50)
            {
                for (int i = 15; i > 0; i--)
                {
                    ProgressBarForm.ShowIndefinite(
                        string.Format(ATRMessage.Battery_below_0_ATR_Shutdown_in_1,
                        _settings.LowBatteryPCShutdown, i)
                        );
                    Thread.Sleep(1000);
                }
                // The Windows shutdown command: -s shuts down, and -t 00 means no delay.
                Process.Start("shutdown.exe", "-s -t 00");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the override prompt on a background thread, so the battery callback returns and the
        /// thread does not keep the process alive. A second call while the thread is alive does
        /// nothing.
        /// </summary>
        private void RestrictMachineAccess(double batteryLevel)
        {
            if (_asyncMachineLocker == null || !_asyncMachineLocker.IsAlive)
            {
                _asyncMachineLocker = new Thread(() =>
                {
                    string _overridee = string.Empty;
                    string dialogMessage =
                        string.Format(ATRMessage.Access_ATR_restricted_Battery_Level_0,
                        _settings.LowBatteryRestrictAccess);
                    string dialogTitle = ATRMessage.Low_Battery_Override;
                    bool _doneWaiting = false;
                    // Cancel only brings the dialog back, so the loop ends only when a supervisor
                    // overrides; that override is written to the event log with the supervisor's
                    // id.
                    while (!_doneWaiting)
                    {
                        if (ShowSupervisorOverride(dialogMessage, dialogTitle, out _overridee) != DialogResult.Cancel)
                        {
                            ValviVik.ATR.BOL.EventLogger.Log(dialogMessage, ValviVik.CribMaster.Data.EventLogTypes.SupervisorOverrideAccepted, "ADE", "LOW BATTERY", new object[]
                            {
                                _overridee
                            });
                            _doneWaiting = true;
                        }
                    }
                });
                _asyncMachineLocker.IsBackground = true;
                _asyncMachineLocker.Start();
            }
        }

        /// <summary>
        /// Acts only when nobody is logged in. Example with restrict 15: at 12 the override lock
        /// starts; at 18 with monitoring on a warning is shown, at most once every five minutes; at
        /// 25 a running lock is released. Between the restrict level and 20 an existing lock stays
        /// in place.
        /// </summary>
        private void AttemptToRestrictMachineAccess(double batteryLevel)
        {
            bool employeeLoggedIn = !string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee);
            if (_settings.LowBatteryRestrictAccess > 0 && batteryLevel < _settings.LowBatteryRestrictAccess && !employeeLoggedIn)
            {
                RestrictMachineAccess(batteryLevel);
            }
            else if (_settings.EnableBatteryMonitoring && batteryLevel < 20 && !employeeLoggedIn)
            {
                TimeSpan time = DateTime.Now.Subtract(_lastWarning20Batterylevel);
                if (time.TotalMinutes > 5)
                {
                    UIController.Global.UserInteractionRequest(ATRMessage.Battery_below_20_please_recharge_battery_soon, string.Empty, MessageBoxButtons.OK, false);
                    _lastWarning20Batterylevel = DateTime.Now;
                }
            }
            else if (batteryLevel >= 20 && _asyncMachineLocker != null && _asyncMachineLocker.IsAlive)
            {
                // The dialog is hidden first because the locker thread is waiting on that dialog's
                // result; the thread is aborted after that.
                HideSupervisorOverride();
                _asyncMachineLocker.Abort();
            }
        }

        /// <summary>
        /// Passes a fixed options string to the override form; overrideEmp receives whoever
        /// approved the override.
        /// </summary>
        private DialogResult ShowSupervisorOverride(string message, string dialogTitle, out string overrideEmp)
        {
            return SupervisorOverrideForm.ShowSupervisorOverrideForm(message, dialogTitle, "ALLOWOPTIONS = 1", out overrideEmp);
        }

        /// <summary>
        /// Send runs the hide on the UI synchronization context and waits for it to finish.
        /// </summary>
        private void HideSupervisorOverride()
        {
            UIController.Global.RequestSynchronizationContext.Invoke().Send(state =>
            {
                SupervisorOverrideForm.HideSupervisorOverrideForm();
            }, null);
        }

        /// <summary>
        /// Merges one reader report into _tags. A single-pass reader waits for the lock for as long
        /// as it takes (-1). A continuous reader waits 1 ms, and if the lock is busy the whole
        /// batch is only written to the debug log, not merged.
        /// </summary>
        private void TagReader_TagListChanged(IRFIDTagReader arg1, List<RFIDTagInfo> tagHarvest)
        {
            if (Monitor.TryEnter(_tagListLocker, arg1.SinglePassRead ? -1 : 1))
            {
                // Check-in time moves only when the lock was obtained, so a reader whose reports
                // are always dropped looks silent to OnEndIssue and Rescan.
                _lastReaderCheckIn = DateTime.Now;
                try
                {
                    foreach (RFIDTagInfo singleTag in tagHarvest)
                    {
                        try
                        {
                            // A new tag is classed as domestic or foreign, then admitted only if
                            // the foreign check passes and one of these holds: an issue is
                            // running, the initial harvest is not yet taken, or the repeat-read
                            // check passes.
                            if (!_tags.ContainsKey(singleTag.TagNumber.ToUpper()))
                            {
                                CheckDomestic(singleTag);

                                if (CheckForeignReads(singleTag, _settings.ForeignReads, _settings.ForeignSeconds)
                                    && (_issuing || !_initialHarvest || CheckWhoops(singleTag, _settings.WhoopsReplyThreshold)))
                                {
                                    // Marks the tag as new since the door closed, so OnEndIssue
                                    // emits a +1 record for it.
                                    singleTag.AddedSinceDoorClosed = true;
                                    singleTag.SeenSinceDoorClosed = true;
                                    MachineManager.OnLogEvent(this, string.Format("Tag Added: {0}", singleTag));
                                    _tags.Add(singleTag.TagNumber.ToUpper(), singleTag);
                                    // The whoops flag is true only for tags admitted outside an
                                    // issue after the initial harvest.
                                    OnTagAdded(singleTag, !_issuing && _initialHarvest);
                                }
                            }
                            else
                            {
                                RFIDTagInfo tag = _tags[singleTag.TagNumber.ToUpper()];
                                tag.LastSeen = DateTime.Now;
                                tag.Reply++;
                                if (singleTag.Antenna1.HasValue)
                                {
                                    tag.Antenna1 = singleTag.Antenna1;
                                    tag.Antenna1Phase = singleTag.Antenna1Phase;
                                }
                                if (singleTag.Antenna2.HasValue)
                                {
                                    tag.Antenna2 = singleTag.Antenna2;
                                    tag.Antenna2Phase = singleTag.Antenna2Phase;
                                }
                                if (singleTag.Antenna3.HasValue)
                                {
                                    tag.Antenna3 = singleTag.Antenna3;
                                    tag.Antenna3Phase = singleTag.Antenna3Phase;
                                }
                                if (singleTag.Antenna4.HasValue)
                                {
                                    tag.Antenna4 = singleTag.Antenna4;
                                    tag.Antenna4Phase = singleTag.Antenna4Phase;
                                }
                                tag.SeenSinceDoorClosed = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            MachineManager.OnLogEvent(this, "Unable to process tag : {0}\r\n{1}", singleTag, ex);
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(_tagListLocker);
                }
            }
            else
            {
                foreach (RFIDTagInfo singleTag in tagHarvest)
                {
                    MachineManager.OnDebugLogEvent(this, string.Format("Unable to process tag {0}: currently busy", singleTag));
                }
            }
        }

        /// <summary>
        /// Returns true at once in assign or discovery mode, for a domestic tag, or when either
        /// setting is 0. Otherwise it counts reads in _foreignTags and resets the count when the
        /// gap since the previous read exceeds foreignSeconds. Once the count exceeds foreignReads,
        /// the tag becomes domestic. Example: a read 12 s after the last, with foreignSeconds 10,
        /// resets Reply to 0 and then raises it to 1.
        /// </summary>
        public bool CheckForeignReads(RFIDTagInfo singleTag, int foreignReads, int foreignSeconds)
        {
            if (AssignMode || _discoveryMode || !singleTag.Foreign || foreignReads == 0 || foreignSeconds == 0)
            {
                return true;
            }

            RFIDTagInfo foreignTag;
            DateTime lastSeen = singleTag.LastSeen;
            // A repeat read keeps the stored entry and measures the gap from that entry's previous
            // LastSeen; a first read measures against itself, so the gap is 0.
            if (_foreignTags.ContainsKey(singleTag.TagNumber))
            {
                foreignTag = _foreignTags[singleTag.TagNumber];
                lastSeen = foreignTag.LastSeen;
                foreignTag.LastSeen = singleTag.LastSeen;
            }
            else
            {
                _foreignTags.Add(singleTag.TagNumber, singleTag);
                foreignTag = singleTag;
            }

            double timeSinceAdded = foreignTag.LastSeen.Subtract(lastSeen).TotalSeconds;
            if (timeSinceAdded > foreignSeconds)
            {
                foreignTag.Reply = 0;
            }
            foreignTag.Reply++;

            MachineManager.OnLogEvent(this, "Foreign Tag {0}: Gap {1} Seconds: Reads{2}", foreignTag.TagNumber, timeSinceAdded, foreignTag.Reply);
            // On admission the tag is marked not foreign and added to the domestic list, so
            // CheckDomestic will class it as domestic from then on.
            if (foreignTag.Reply > foreignReads)
            {
                MachineManager.OnLogEvent(this, "Foreign Tag {0} ADMITTED into domestic list!", foreignTag.TagNumber);
                foreignTag.Foreign = false;
                AddToDomestic(foreignTag.TagNumber);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts reports of a tag and returns true once the stored count exceeds reads. Example
        /// with reads 3: the counts on entry are 1, 2, 3 and 4, so the first three calls return
        /// false and the fourth returns true. The entry is then removed, so a later reappearance
        /// starts again at 1.
        /// </summary>
        private bool CheckWhoops(RFIDTagInfo t, int reads)
        {
            var tagNumber = t.TagNumber;
            if (!_whoopsTags.ContainsKey(tagNumber))
            {
                _whoopsTags.Add(tagNumber, 1);
            }
            if (_whoopsTags[tagNumber] > reads)
            {
                _whoopsTags.Remove(tagNumber);
                return true;
            }
            _whoopsTags[tagNumber]++;
            return false;
        }

        /// <summary>
        /// The caller holds _tagListLocker, so TagAdded is raised later on a thread-pool thread and
        /// the handler runs outside that lock. If the handler sets ThrowAwayTag, the tag is taken
        /// back out of the list.
        /// </summary>
        private void OnTagAdded(RFIDTagInfo tag, bool whoops)
        {
            var eventArgs = new TagEventArgs(tag, whoops);
            eventArgs.ThrowAwayTag = _rejectWhoopses;
            ThreadPool.QueueUserWorkItem(state =>
            {
                var ea = state as TagEventArgs;
                TagAdded?.Invoke(this, ea);
                if (ea.ThrowAwayTag)
                {
                    // This removal takes _tagListLocker and uses the upper-cased tag number, as
                    // the list keys do.
                    lock (_tagListLocker)
                    {
                        _tags.Remove(tag.TagNumber.ToUpper());
                    }
                }
            }, eventArgs);
        }

        #region IMachine Members

        public int Crib
        {
            // Crib lives on the hardware interface, so a replaced interface carries its own crib
            // number.
            get { return _hardwareInterface.Crib; }
            set { _hardwareInterface.Crib = value; }
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get { return _hardwareInterface; }
            // The "as" cast leaves the field null when given any other interface type.
            set { _hardwareInterface = value as AccuDrawerHardwareInterface; }
        }

        public IssueMode MachineIssueMode
        {
            get { return IssueMode.Mass; }
        }

        /// <summary>
        /// Raises Received once per bin, passing true; a null or empty list raises nothing, and
        /// mode is not used.
        /// </summary>
        public void Receive(List<string> bins, ReceiveModes mode)
        {
            if (bins != null && bins.Count > 0)
            {
                foreach (string bin in bins)
                {
                    OnReceived(bin);
                }
            }
        }

        private void OnReceived(string bin)
        {
            if (Received != null)
            {
                Received(bin, true);
            }
        }

        /// <summary>
        /// Reacts only while an issue is running. When the door opens, harvesting stops, the door
        /// timer is cancelled and the door relocks. When it closes with an employee logged in,
        /// UnlockForIssue re-arms the door timer. So the issue ends DoorTime ms after the last
        /// close.
        /// </summary>
        protected virtual void _hardwareInterface_DoorSwitch(SwitchState obj)
        {
            if (_issuing)
            {
                if (obj == SwitchState.Open)
                {
                    _someoneOpenedDoor = true;
                    TagReader.StopHarvesting();
                    // The delay blocks this handler; _sleeping is set on the hardware interface
                    // for its length.
                    int lockDelay = _settings.DoorLockDelay;
                    if (lockDelay > 0)
                    {
                        _hardwareInterface._sleeping = true;
                        System.Threading.Thread.Sleep(lockDelay);
                        _hardwareInterface._sleeping = false;
                    }

                    // Red strobing shows the open state; OnEndIssue stops it.
                    StartStrobing(LightBar.Lights.Red);
                    _doorTimeTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    MachineManager.GlobalManager.LockDoor();
                    if (_settings.RefrigeratorSwitch)
                    {
                        _hardwareInterface.ChangeLights(LightState.GreenLedOff);
                    }
                }
                else if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
                {
                    int unlockDelay = _settings.DoorUnlockDelay;
                    if (unlockDelay != 0)
                    {
                        _hardwareInterface._sleeping = true;
                        System.Threading.Thread.Sleep(unlockDelay);
                        _hardwareInterface._sleeping = false;
                    }
                    UnlockForIssue();
                    if (_settings.RefrigeratorSwitch)
                    {
                        _hardwareInterface.ChangeLights(LightState.GreenLed);
                    }
                }
            }
        }

        /// <summary>
        /// Waits for the drawer to close, checking 10 times at 250 ms intervals (about 2.5 s) and
        /// raising a machine error on each check. Returns false if the drawer is still open,
        /// without unlocking. On success the issue starts, and green strobing is stopped SlowLock
        /// ms after the unlock.
        /// </summary>
        protected virtual bool UnlockForIssue()
        {
            int countdown = 10;
            while (_hardwareInterface.IsDoorOpen())
            {
                if (countdown == 0)
                {
                    return false;
                }
                System.Threading.Thread.Sleep(250);
                MachineManager.OnDebugLogEvent(this, "Door open...waiting to unlock");
                MachineManager.GlobalManager.OnMachineError(ATRMessage.The_drawer_is_not_completely_closed_Please_push_it_in_completely, new Exception("Drawer Open"));
                countdown--;
            }
            _issuing = true;
            // One-shot timer: DoorTimerCallBack runs once, DoorTime ms after this unlock, unless a
            // door-open event cancels it first.
            _doorTimeTimer.Change(_settings.DoorTime, Timeout.Infinite);
            // Check-in stops for the length of the issue; OnEndIssue restarts it.
            _readerCheckIn.Change(Timeout.Infinite, Timeout.Infinite);

            StartStrobing(LightBar.Lights.Green);

            MachineManager.GlobalManager.UnlockDoor();
            ThreadPool.QueueUserWorkItem(state =>
            {
                System.Threading.Thread.Sleep(_settings.SlowLock);
                StopStrobing(LightBar.Lights.Green, false);
            });
            return true;
        }

        /// <summary>
        /// Does nothing unless both the light bar and EnhancedLightIndicators are on; red and blue
        /// flashing are stopped first. In the alternate layout each light shows a fixed steady
        /// combination, for example Red lights red, green and blue. Otherwise every light is turned
        /// off and the requested one is handed to the strobe timer.
        /// </summary>
        protected void StartStrobing(LightBar.Lights light)
        {
            if (_settings.LightBar)
            {
                _redLightTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _blueLightTimer.Change(Timeout.Infinite, Timeout.Infinite);
                if (_settings.EnhancedLightIndicators)
                {
                    if (_settings.AlternateLightBarConfig)
                    {
                        _alternateStrobing = true;
                        switch (light)
                        {
                            case LightBar.Lights.Yellow:
                                _lightBar.TurnOffLight(LightBar.Lights.Blue);
                                _lightBar.TurnOnLight(LightBar.Lights.Yellow);
                                _lightBar.TurnOnLight(LightBar.Lights.Green);
                                _lightBar.TurnOnLight(LightBar.Lights.Red);
                                break;
                            case LightBar.Lights.Green:
                                _lightBar.TurnOffLight(LightBar.Lights.Blue);
                                _lightBar.TurnOffLight(LightBar.Lights.Yellow);
                                _lightBar.TurnOnLight(LightBar.Lights.Green);
                                _lightBar.TurnOnLight(LightBar.Lights.Red);
                                break;
                            case LightBar.Lights.Red:
                                _lightBar.TurnOffLight(LightBar.Lights.Yellow);
                                _lightBar.TurnOnLight(LightBar.Lights.Red);
                                _lightBar.TurnOnLight(LightBar.Lights.Green);
                                _lightBar.TurnOnLight(LightBar.Lights.Blue);
                                break;
                        }
                    }
                    else
                    {
                        _lightBar.TurnOffLight(LightBar.Lights.Red);
                        _lightBar.TurnOffLight(LightBar.Lights.Green);
                        _lightBar.TurnOffLight(LightBar.Lights.Blue);
                        _lightBar.TurnOffLight(LightBar.Lights.Yellow);
                        MachineManager.OnDebugLogEvent(this, string.Format("Start strobing: {0}", light));
                        lock (_strobeLock)
                        {
                            // The strobe timer reads this table on its next tick and starts
                            // flashing the light.
                            _strobeState[light] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In the alternate layout every light turns off, whichever one is named. Unlike
        /// StartStrobing, this is not gated on EnhancedLightIndicators. Every call in this class
        /// passes aboutToReset false, which clears _alternateStrobing and lets the status-light
        /// methods run again.
        /// </summary>
        protected void StopStrobing(LightBar.Lights light, bool aboutToReset)
        {
            if (_settings.LightBar)
            {
                if (_settings.AlternateLightBarConfig)
                {
                    _lightBar.TurnOffLight(LightBar.Lights.Red);
                    _lightBar.TurnOffLight(LightBar.Lights.Green);
                    _lightBar.TurnOffLight(LightBar.Lights.Yellow);
                    _lightBar.TurnOffLight(LightBar.Lights.Blue);
                    _alternateStrobing = aboutToReset;
                }
                else if (_settings.EnhancedLightIndicators)
                {
                    MachineManager.OnDebugLogEvent(this, string.Format("Stop strobing: {0}", light));
                    lock (_strobeLock)
                    {
                        // Marking false lets the strobe timer turn the light off once and then
                        // drop it.
                        _strobeState[light] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the table under the lock and drives the light bar outside it. A true entry lights
        /// only on the on phase; a false entry is turned off and removed. _strobeOn starts false,
        /// so a newly strobed light stays dark on its first tick.
        /// </summary>
        private void StrobeTimerCallback(object state)
        {
            List<KeyValuePair<LightBar.Lights, bool>> states = null;
            lock (_strobeLock)
            {
                states = _strobeState.ToList();
            }
            if (states != null)
            {
                foreach (var pair in states)
                {
                    if ((pair.Value && _strobeOn))
                    {
                        _lightBar.TurnOnLight(pair.Key);
                    }
                    else
                    {
                        _lightBar.TurnOffLight(pair.Key);
                    }
                    if (!pair.Value)
                    {
                        lock (_strobeLock)
                        {
                            _strobeState.Remove(pair.Key);
                        }
                    }
                }
            }
            _strobeOn = !_strobeOn;
        }

        /// <summary>
        /// A firing that cannot take the lock at once logs its stack trace and returns. Otherwise
        /// it waits SlowLock ms, polls the door once a second, and raises a machine error every
        /// second from the fifth onward. Then it ends the issue, or in discovery mode releases
        /// StartDiscovery.
        /// </summary>
        protected virtual void DoorTimerCallBack(object state)
        {
            if (Monitor.TryEnter(_doorTimerCallBackLock))
            {
                try
                {
                    if (_settings.SlowLock > 0)
                    {
                        System.Threading.Thread.Sleep(_settings.SlowLock);
                    }
                    int count = 0;
                    while (_hardwareInterface.IsDoorOpen())
                    {
                        System.Threading.Thread.Sleep(1000);
                        ++count;

                        if (count >= 5)
                        {
                            MachineManager.GlobalManager.OnMachineError(ATRMessage.The_drawer_is_not_completely_closed_Please_push_it_in_completely, new Exception("Drawer Open"));
                        }
                        MachineManager.OnDebugLogEvent(this, "Door still open...waiting");
                    }

                    if (!_settings.RefrigeratorSwitch)
                    {
                        _hardwareInterface.ChangeLights(LightState.GreenLed);
                    }
                    if (!_discoveryMode)
                    {
                        OnEndIssue();
                    }
                    else
                    {
                        _discoverySignaler.Set();
                    }
                }
                finally
                {
                    Monitor.Exit(_doorTimerCallBackLock);
                }
            }
            else
            {
                MachineManager.OnLogEvent(this, string.Format("Door timer callback reentry at {0}", new StackTrace().ToString()));
            }
        }

        /// <summary>
        /// Stops power saving, then handles two failure paths. If the drawer cannot be unlocked, or
        /// the reader is not OK, the caller still gets Scan(0) and an empty EndIssue, so it sees
        /// the issue complete. Both paths return true. On success, the rest of the issue runs from
        /// the door timer.
        /// </summary>
        public virtual bool BeginIssue()
        {
            _someoneOpenedDoor = false;
            _powerSavingTimer.Change(Timeout.Infinite, Timeout.Infinite);
            if (TagReader.ReaderOk)
            {
                _rescanTimer.Change(Timeout.Infinite, Timeout.Infinite);
                // A pending rescan was just cancelled. If its interval is still running (for
                // example RescanInterval 30, ended 10 s ago), it runs now instead of being lost.
                if (!TagReader.SinglePassRead && (_rescanIntervalStarted != DateTime.MaxValue))
                {
                    if (DateTime.Now.Subtract(_rescanIntervalStarted).TotalSeconds < _settings.RescanInterval)
                    {
                        Rescan();
                    }
                }
                TagReader.StopHarvesting();
                // The reader is stopped before the unlock attempt; the failure branch restarts
                // harvesting, the rescan and the power-save timer.
                if (!UnlockForIssue())
                {
                    if (!TagReader.SinglePassRead)
                    {
                        TagReader.StartHarvesting();
                    }
                    if (_settings.RescanInterval > 0 && _rescanIntervalStarted != DateTime.MaxValue)
                    {
                        _rescanTimer.Change(_settings.RescanInterval * 1000, Timeout.Infinite);
                    }
                    if (_settings.PowerSavingMode > 0)
                    {
                        _powerSavingTimer.Change((_settings.PowerSavingMode + _settings.RescanInterval) * 1000, Timeout.Infinite);
                    }
                    if (Scan != null)
                    {
                        Scan(this, TimeSpan.FromSeconds(0));
                    }
                    if (EndIssue != null)
                    {
                        EndIssue(this, new List<PassiveIssueObject>());
                    }
                }
            }
            else
            {
                // The finally makes sure the prevented-issue log and both events still happen even
                // if OnMachineError throws.
                try
                {
                    MachineManager.GlobalManager.OnMachineError(ATRMessage.Tag_reader_error_Unable_to_open_cabinet_Please_contact_an_administrator, new Exception("Tag reader error"));
                }
                finally
                {
                    MassIssuePrevented();
                    if (Scan != null)
                    {
                        Scan(this, TimeSpan.FromSeconds(0));
                    }

                    if (EndIssue != null)
                    {
                        EndIssue(this, new List<PassiveIssueObject>());
                    }
                }
            }
            return true;
        }

        private void MassIssuePrevented()
        {
            MachineManager.GlobalManager.WriteToEventLog("MASS ISSUE PREVENTED ON CRIB {0}", "PASSIVE ISSUE", Crib.ToString(), Crib);
        }

        /// <summary>
        /// Clears both flags on every tag, so the coming scan re-marks each tag still present and
        /// any tag left unseen counts as removed.
        /// </summary>
        private void PrepareTagListForIssue()
        {
            lock (_tagListLocker)
            {
                foreach (KeyValuePair<string, RFIDTagInfo> kv in _tags)
                {
                    kv.Value.AddedSinceDoorClosed = false;
                    kv.Value.SeenSinceDoorClosed = false;
                }
            }
        }

        public event Action<IPassiveIssue, IList<PassiveIssueObject>> EndIssue;

        /// <summary>
        /// Detaches the door handler so that door events during the scan cannot restart an issue.
        /// The finally removes and re-adds it, which leaves exactly one subscription. After a
        /// door-opened issue, it counts down Threshold seconds and then emits -1 records for unseen
        /// tags and +1 for new ones. Example: before A,B,C; after A,C,D gives B -1 and D +1, and B
        /// is dropped from _tags.
        /// </summary>
        private void OnEndIssue()
        {
            try
            {
                _hardwareInterface.DoorSwitch -= _hardwareInterface_DoorSwitch;
                // Without a door opening, the flags are left as they were and no tag changes are
                // transacted.
                if (_someoneOpenedDoor || (Settings.Default.DoorSwitchPort == "DEBUG"))
                {
                    MachineManager.OnDebugLogEvent(this, "Preparing taglist for issue");
                    PrepareTagListForIssue();
                }
                MachineManager.OnDebugLogEvent(this, "Resetting reader check-in timer");
                var readerCheckInPeriod = _settings.Threshold;
                _readerCheckIn.Change(readerCheckInPeriod / 2, readerCheckInPeriod / 2);
                // Spins, raising an error, until the drawer is closed.
                while (_hardwareInterface.IsDoorOpen())
                {
                    MachineManager.GlobalManager.OnMachineError(ATRMessage.The_drawer_is_not_completely_closed_Please_push_it_in_completely, new Exception("Drawer open"));
                }
                // A single-pass reader is restarted only when the door actually opened; a
                // continuous reader always resumes.
                if (_someoneOpenedDoor || !TagReader.SinglePassRead)
                {
                    MachineManager.OnDebugLogEvent(this, "Calling \"StartHarvesting\" on the reader");
                    TagReader.StartHarvesting();
                }

                StopStrobing(LightBar.Lights.Red, false);

                MachineManager.OnDebugLogEvent(this, "Starting scanning...");
                double threshold = _settings.Threshold;
                IEnumerable<RFIDTagInfo> currentReplyTags;
                if (_someoneOpenedDoor || (Settings.Default.DoorSwitchPort == "DEBUG"))
                {
                    StartStrobing(LightBar.Lights.Yellow);
                    if (Scan != null)
                        Scan(this, TimeSpan.FromSeconds(threshold));
                    bool summaSlow = false;
                    // One step per second, raising Scan with the seconds left, for example 10, 9,
                    // … 0 for Threshold 10. Reopening the drawer pauses harvesting and puts the
                    // count back to the full Threshold. The loop ends early if _issuing drops or
                    // nobody listens to Scan.
                    while ((threshold > 0) && _issuing)
                    {
                        System.Threading.Thread.Sleep(1000);
                        threshold -= 1;
                        while (_hardwareInterface.IsDoorOpen())
                        {
                            TagReader.StopHarvesting();
                            summaSlow = true;
                            MachineManager.GlobalManager.OnMachineError(ATRMessage.The_drawer_is_not_completely_closed_Please_push_it_in_completely, new Exception("Drawer open"));
                            threshold = _settings.Threshold;
                        }
                        if (summaSlow)
                        {
                            TagReader.StartHarvesting();
                        }
                        summaSlow = false;

                        MachineManager.OnDebugLogEvent(this, string.Format("Scanning...{0}", threshold));
                        if (Scan == null)
                        {
                            break;
                        }
                        Scan(this, TimeSpan.FromSeconds(threshold));
                    }
                    MachineManager.OnDebugLogEvent(this, "Done scanning");
                }
                else
                {
                    if (Scan != null)
                        Scan(this, TimeSpan.FromSeconds(0));
                }
                StopStrobing(LightBar.Lights.Yellow, false);
                _issuing = false;
                // The snapshot is taken before any removals, so added tags are collected from the
                // same view as removed ones.
                currentReplyTags = GetCurrentTags();
                if (EndIssue != null)
                {
                    var cribList = new List<PassiveIssueObject>();
                    if (_someoneOpenedDoor || (Settings.Default.DoorSwitchPort == "DEBUG"))
                    {
                        // Removals are transacted only when the reader is OK and AllowMassIssue is
                        // on or a report came in within the last Threshold seconds. When they are
                        // not, no -1 records are made, but the +1 records below are still added.
                        if (TagReader.ReaderOk && (_settings.AllowMassIssue || DateTime.Now.Subtract(_lastReaderCheckIn).TotalSeconds < _settings.Threshold))
                        {
                            MachineManager.OnDebugLogEvent(this, "Processing tags");
                            foreach (var t in currentReplyTags.Where(t => !t.SeenSinceDoorClosed))
                            {
                                var dwsl = new PassiveIssueObject
                                {
                                    OtherId = t.TagNumber,
                                    Quantity = -1
                                };
                                cribList.Add(dwsl);
                            }
                        }
                        else
                        {
                            MassIssuePrevented();
                            MachineManager.OnLogEvent(this, "TAG READER ERROR : NO TRANSACTIONS CREATED");
                            MachineManager.GlobalManager.OnMachineError(ATRMessage.Tag_reader_error_No_transactions_created_Please_contact_an_administrator, new Exception("Tag reader error! : No transactions created."));
                        }

                        // Remove tags that were taken out from memory and transact out
                        int tagsRemoved = 0;
                        // Each -1 record's tag leaves the list; the count returned is for the
                        // debug log only.
                        foreach (PassiveIssueObject pio in cribList)
                        {
                            if (pio.Quantity == -1)
                            {
                                tagsRemoved += RemoveFromCurrentTags(pio.OtherId.ToUpper());
                            }
                        }
                        MachineManager.OnDebugLogEvent(this, string.Format("{0} tags removed from internal list", tagsRemoved));

                        // Add new tags and transact them in
                        int tagsAdded = 0;
                        foreach (var t in currentReplyTags.Where(t => t.AddedSinceDoorClosed))
                        {
                            var dwsl = new PassiveIssueObject
                            {
                                OtherId = t.TagNumber,
                                Quantity = 1
                            };
                            cribList.Add(dwsl);
                            tagsAdded++;
                        }
                        MachineManager.OnDebugLogEvent(this, string.Format("{0} tags added to internal list", tagsAdded));
                    }
                    // The green LED goes off only with no refrigerator switch and no rescan
                    // pending.
                    if (!_settings.RefrigeratorSwitch && _settings.RescanInterval == 0)
                    {
                        _hardwareInterface.ChangeLights(LightState.GreenLedOff);
                    }
                    EndIssue(this, cribList);
                }
            }
            finally
            {
                _hardwareInterface.DoorSwitch -= _hardwareInterface_DoorSwitch;
                _hardwareInterface.DoorSwitch += _hardwareInterface_DoorSwitch;
            }
            // The rescan is armed only after a door-opened issue; the recorded start lets
            // BeginIssue run it early if a new issue cuts the interval short.
            if (_someoneOpenedDoor && _settings.RescanInterval > 0)
            {
                _rescanTimer.Change(_settings.RescanInterval * 1000, Timeout.Infinite);
                _rescanIntervalStarted = DateTime.Now;
            }
            if (_settings.PowerSavingMode > 0)
            {
                // Seconds turned into ms; for example PowerSavingMode 60 and RescanInterval 30
                // give 90000.
                var powerSavingTime = (_settings.PowerSavingMode + _settings.RescanInterval) * 1000;
                _powerSavingTimer.Change(powerSavingTime, Timeout.Infinite);
            }
        }

        public event Action<IPassiveIssue, TimeSpan> Scan;

        #endregion

        #region IAdjust Members

        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        #endregion

        #region Implementation of IReceive

        public event ReceiveReporter Received;

        public int CribType
        {
            get { return 8; }
        }

        #endregion
        /// <summary>
        /// Runs only when someone listens to RescanResults. A continuous reader does nothing if its
        /// last accepted report is RescanThreshold or older (for example 20 s with a last report 25
        /// s ago). Otherwise it collects tags that IsInactive reports for that span. A single-pass
        /// reader is harvested afresh for RescanThreshold, and tags it did not see count as
        /// inactive. The inactive tags are then removed and reported.
        /// </summary>
        private void Rescan()
        {
            if (RescanResults != null)
            {
                List<RFIDTagInfo> inactiveTags;
                TimeSpan threshold = TimeSpan.FromSeconds(_settings.RescanThreshold);
                if (!TagReader.SinglePassRead)
                {
                    if (DateTime.Now.Subtract(_lastReaderCheckIn) >= threshold)
                    {
                        return;
                    }
                    DateTime now = DateTime.Now;
                    lock (_tagListLocker)
                    {
                        // The snapshot is taken under the lock so the reader callback cannot
                        // change the dictionary while it is enumerated.
                        inactiveTags = new List<RFIDTagInfo>((from o in _tags where o.Value.IsInactive(threshold, now) select o.Value));
                    }
                }
                else
                {
                    PrepareTagListForIssue();
                    TagReader.StartHarvesting();
                    double time = threshold.TotalMilliseconds;
                    // Waits in 100 ms steps so that an opened door or a new issue ends the rescan
                    // within about 100 ms.
                    while (time > 0)
                    {
                        time -= 100;
                        Thread.Sleep(100);
                        if (_hardwareInterface.IsDoorOpen() || _issuing)
                        {
                            return;
                        }
                    }
                    inactiveTags = GetCurrentTags().Where(t => !t.SeenSinceDoorClosed).ToList();
                }
                foreach (RFIDTagInfo tag in inactiveTags)
                {
                    // Each removal re-checks the door and issue state, so a rescan stops as soon
                    // as an issue begins.
                    if (_hardwareInterface.IsDoorOpen() || _issuing)
                    {
                        return;
                    }
                    RemoveFromCurrentTags(tag.TagNumber);
                }
                try
                {
                    if (_hardwareInterface.IsDoorOpen() || _issuing)
                    {
                        return;
                    }
                    // Exceptions thrown by subscribers are logged with their stack trace rather
                    // than passed to the timer thread.
                    RescanResults(this, new RescanEventArgs(inactiveTags));
                }
                catch (Exception e)
                {
                    MachineManager.OnLogEvent(this, "Error RESCANNING Cabinet: {0}\r\n{1}", e.Message, e.StackTrace);
                }
                if (!_settings.RefrigeratorSwitch)
                {
                    _hardwareInterface.ChangeLights(LightState.GreenLedOff);
                }
            }
        }

        /// <summary>
        /// Returns 1 if the tag was in the list and 0 otherwise; the key is upper-cased, so any
        /// casing finds the entry.
        /// </summary>
        public int RemoveFromCurrentTags(string rfid)
        {
            lock (_tagListLocker)
            {
                return (_tags.Remove(rfid.ToUpper())) ? 1 : 0;
            }
        }

        /// <summary>
        /// Blocks the caller for the whole discovery. It unlocks the drawer and waits until the
        /// door timer signals that the drawer has been closed after DoorTime. It then moves the
        /// reader to a local collector, waits 15 s, and harvests for 3000 × Threshold ms (30 s for
        /// Threshold 10). It reports what it found and puts the normal handler and flags back.
        /// </summary>
        public void StartDiscovery()
        {
            _discoverySignaler.Reset();
            _discoveryMode = true;
            if (!UnlockForIssue())
            {
                // If the drawer never closed in time, discovery is abandoned before the wait, so
                // the signal is not needed.
                _discoveryMode = false;
                return;
            }
            _discoverySignaler.WaitOne();
            List<RFIDTagInfo> tags = new List<RFIDTagInfo>();
            IDiscoveryReader reader = TagReader as IDiscoveryReader;
            reader.StopHarvesting();
            reader.TagListChanged -= TagReader_TagListChanged;
            Action<IRFIDTagReader, List<RFIDTagInfo>> taglistChanged = (r, list) =>
            {
                foreach (RFIDTagInfo tag in list)
                {
                    // Merges repeat reads by exact tag number; UserData from an earlier read is
                    // kept when the new read carries none.
                    RFIDTagInfo existing = tags.Where(o => o.TagNumber == tag.TagNumber).FirstOrDefault();
                    if (existing != null)
                    {
                        existing.LastSeen = tag.LastSeen;
                        existing.Reply++;
                        existing.UserData = string.IsNullOrEmpty(tag.UserData) ? existing.UserData : tag.UserData;
                    }
                    else
                    {
                        tags.Add(tag);
                    }
                }
            };
            reader.TagListChanged += taglistChanged;
            reader.DiscoveryMode = true;
            Thread.Sleep(15000);
            reader.StartHarvesting();
            Thread.Sleep(3000 * _settings.Threshold);
            reader.StopHarvesting();
            OnDiscoveryReport(tags);
            reader.TagListChanged -= taglistChanged;
            _discoveryMode = false;
            _issuing = false;
            reader.DiscoveryMode = false;
            reader.TagListChanged += TagReader_TagListChanged;
        }

        public event EventHandler<DiscoveryEventArgs> DiscoveryReport;

        private void OnDiscoveryReport(List<RFIDTagInfo> tags)
        {
            if (DiscoveryReport != null)
            {
                var eventArgs = new DiscoveryEventArgs { Tags = tags };
                DiscoveryReport(this, eventArgs);
            }
        }

        #region IHaveTagReader Members

        public IRFIDTagReader TagReader { get; set; }

        #endregion

        #region ICount Members

        /// <summary>
        /// Returns a new list of the current values, so later changes to the dictionary do not
        /// alter a list already handed out.
        /// </summary>
        public IEnumerable<RFIDTagInfo> GetCurrentTags()
        {
            return _tags.Values.ToList();
        }

        public void ClearCurrentTags()
        {
            lock (_tagListLocker)
            {
                _tags.Clear();
            }
        }

        /// <summary>
        /// Reads and writes the crib settings object directly, so a change also alters the scan
        /// countdown, check-in period and discovery time.
        /// </summary>
        public int Threshold
        {
            get { return _settings.Threshold; }
            set { _settings.Threshold = value; }
        }

        public event EventHandler<TagEventArgs> TagAdded;
        public event EventHandler<RescanEventArgs> RescanResults;

        #endregion

        #region IHandleDomesticTags Members

        /// <summary>
        /// With an empty domestic list every tag counts as domestic; otherwise a tag is foreign
        /// unless its number matches an entry, ignoring case under the current culture.
        /// </summary>
        private void CheckDomestic(RFIDTagInfo tag)
        {
            if (_domesticTags.Count == 0)
            {
                tag.Foreign = false;
                MachineManager.OnDebugLogEvent(this, string.Format("Tag {0} not foreign because domestic list is empty", tag.TagNumber));
            }
            else
            {
                tag.Foreign = !_domesticTags.Any(t => tag.TagNumber.Equals(t, StringComparison.CurrentCultureIgnoreCase));
            }

        }

        /// <summary>
        /// A new empty list makes every tag domestic until AddToDomestic adds an entry.
        /// </summary>
        public void FlushDomestic()
        {
            MachineManager.OnDebugLogEvent(this, "FLUSHING DOMESTIC TAG LIST");
            _domesticTags = new List<string>();
        }

        #endregion

        #region ILightBar Members

        /// <summary>
        /// Skipped without a light bar, and skipped while the alternate layout is showing a strobe
        /// state. Each setting names a LightBar.LightState; the items-out state is cleared before
        /// the all-in state is set.
        /// </summary>
        public void AllItemsIn()
        {
            if (_lightBar != null)
            {
                if (!_settings.AlternateLightBarConfig || !_alternateStrobing)
                {
                    CheckForConfigurationChanges();
                    SetLightState(_settings.ItemsOut, false);
                    SetLightState(_settings.AllItemsIn, true);
                }
            }
        }

        /// <summary>
        /// Enum.TryParse with this overload is case-sensitive; a name it cannot parse leaves
        /// actionState at the enum's default value, which is then executed like any other state.
        /// </summary>
        private void SetLightState(string state, bool enabled)
        {
            LightBar.LightState actionState;
            Enum.TryParse(state, out actionState);
            ExecuteLightBarAction(actionState, enabled);
        }

        public void UnusableReturned(bool lightsOn)
        {
            if (_lightBar != null)
            {
                if (!_settings.AlternateLightBarConfig || !_alternateStrobing)
                {
                    CheckForConfigurationChanges();
                    SetLightState(_settings.UnusableReturned, lightsOn);
                }
            }
        }

        /// <summary>
        /// When the settings report a changed light behaviour, all flashing stops and the bar goes
        /// dark once, so the new mapping starts clean; the flag is then cleared.
        /// </summary>
        private void CheckForConfigurationChanges()
        {
            if (_settings.LightBehaviorChanged)
            {
                _redLightTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _greenLightTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _yellowLightTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _blueLightTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _lightBar.TurnOffAllLights();
                _settings.LightBehaviorChanged = false;
            }
        }

        /// <summary>
        /// Steady states switch the light directly. Flashing states start that light's timer at
        /// once with a 2000 ms period, and each tick lights it for 1000 ms, giving 1 s on and 1 s
        /// off. Off does nothing.
        /// </summary>
        private void ExecuteLightBarAction(LightBar.LightState action, bool enable)
        {
            switch (action)
            {
                case LightBar.LightState.Blue:
                    if (enable)
                    {
                        _lightBar.TurnOnLight(LightBar.Lights.Blue);
                    }
                    else
                    {
                        _lightBar.TurnOffLight(LightBar.Lights.Blue);
                    }
                    break;
                case LightBar.LightState.Green:
                    if (enable)
                    {
                        _lightBar.TurnOnLight(LightBar.Lights.Green);
                    }
                    else
                    {
                        _lightBar.TurnOffLight(LightBar.Lights.Green);
                    }
                    break;
                case LightBar.LightState.Yellow:
                    if (enable)
                    {
                        _lightBar.TurnOnLight(LightBar.Lights.Yellow);
                    }
                    else
                    {
                        _lightBar.TurnOffLight(LightBar.Lights.Yellow);
                    }
                    break;
                case LightBar.LightState.Red:
                    if (enable)
                    {
                        _lightBar.TurnOnLight(LightBar.Lights.Red);
                    }
                    else
                    {
                        _lightBar.TurnOffLight(LightBar.Lights.Red);
                    }
                    break;
                case LightBar.LightState.FlashingBlue:
                    if (enable)
                    {
                        _blueLightTimer.Change(0, FlashInterval * 2);
                    }
                    else
                    {
                        _blueLightTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                    break;
                case LightBar.LightState.FlashingGreen:
                    if (enable)
                    {
                        _greenLightTimer.Change(0, FlashInterval * 2);
                    }
                    else
                    {
                        _greenLightTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                    break;
                case LightBar.LightState.FlashingYellow:
                    if (enable)
                    {
                        _yellowLightTimer.Change(0, FlashInterval * 2);
                    }
                    else
                    {
                        _yellowLightTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                    break;
                case LightBar.LightState.FlashingRed:
                    if (enable)
                    {
                        _redLightTimer.Change(0, FlashInterval * 2);
                    }
                    else
                    {
                        _redLightTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                    break;
                case LightBar.LightState.Off:
                    break;
            }
        }

        /// <summary>
        /// Mirror of AllItemsIn: the all-in state is cleared and the items-out state set.
        /// </summary>
        public void ItemsOut()
        {
            if (_lightBar != null)
            {
                if (!_settings.AlternateLightBarConfig || !_alternateStrobing)
                {
                    CheckForConfigurationChanges();
                    SetLightState(_settings.AllItemsIn, false);
                    SetLightState(_settings.ItemsOut, true);
                }
            }
        }

        public void ItemsOutAndOutOfCalibration()
        {
            if (_lightBar != null)
            {
                if (!_settings.AlternateLightBarConfig || !_alternateStrobing)
                {
                    CheckForConfigurationChanges();
                    SetLightState(_settings.AllItemsIn, false);
                    SetLightState(_settings.ItemsOutAndOutOfCalibration, true);
                }
            }
        }

        /// <summary>
        /// Runs on a timer thread and sleeps there for the on-time. While alternate strobing is
        /// active, both the on and the off steps are skipped.
        /// </summary>
        private void LightTimerCallback(object state)
        {
            LightBar.Lights light = (LightBar.Lights)state;
            if (_lightBar != null)
            {
                if (!_alternateStrobing)
                {
                    _lightBar.TurnOnLight(light);
                }
                Thread.Sleep(FlashInterval);
                if (!_alternateStrobing)
                {
                    _lightBar.TurnOffLight(light);
                }
            }
        }

        /// <summary>
        /// The configured state is switched on while disconnected and off when connectivity
        /// returns.
        /// </summary>
        public void ConnectivityChanged(bool connected)
        {
            if (_lightBar != null)
            {
                if (!_settings.AlternateLightBarConfig || !_alternateStrobing)
                {
                    SetLightState(_settings.ConnectivityChanged, !connected);
                }
            }
        }

        public bool UsingLights
        {
            // False before Initialize has loaded settings, rather than failing on null.
            get { return (_settings != null) && _settings.LightBar; }
        }

        /// <summary>
        /// Setting true turns the green LED off (without a refrigerator switch) and arms power
        /// saving for (RescanInterval + PowerSavingMode) × 1000 ms. Setting false, or true with no
        /// hardware interface, disarms power saving.
        /// </summary>
        public bool InitialHarvestTaken
        {
            get { return _initialHarvest; }
            set
            {
                _initialHarvest = value;
                if (value && _hardwareInterface != null)
                {
                    if (!_settings.RefrigeratorSwitch)
                    {
                        _hardwareInterface.ChangeLights(LightState.GreenLedOff);
                    }
                    if (_settings.PowerSavingMode > 0)
                    {
                        _powerSavingTimer.Change(((_settings.RescanInterval + _settings.PowerSavingMode) * FlashInterval), Timeout.Infinite);
                    }

                }
                else
                {
                    if (_settings.PowerSavingMode > 0)
                    {
                        _powerSavingTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                }

            }
        }

        public bool UsingPowerSave
        {
            get { return _settings.PowerSavingMode > 0; }
        }

        #endregion

        #region IMachineParts

        /// <summary>
        /// While true, CheckForeignReads admits foreign tags without counting reads.
        /// </summary>
        public bool AssignMode { get; set; }

        #endregion

        public string BatteryId
        {
            // The battery id is the configured COM port string.
            get { return _settings.BatteryComPort; }
            set { }
        }

        public bool BatteryEnabled
        {
            get { return !string.IsNullOrEmpty(_settings.BatteryComPort); }
        }

        public void AddToDomestic(string tag)
        {
            if (!_domesticTags.Contains(tag))
            {
                _domesticTags.Add(tag);
                MachineManager.OnDebugLogEvent(this, string.Format("Domestic tag added: {0}", tag));
            }
        }

        /// <summary>
        /// Unlike the other status-light methods, this one does not defer to alternate strobing.
        /// </summary>
        public void ForeignTags(bool detected)
        {
            if (_lightBar != null)
            {
                CheckForConfigurationChanges();
                SetLightState(_settings.ForeignTags, detected);
            }
        }

        /// <summary>
        /// Reads from the constructor's monitor when no battery port was configured, since only
        /// then is it not replaced.
        /// </summary>
        public double GetCurrentCharge()
        {
            return _batteryMonitor.GetCurrentCharge();
        }

        public event EventHandler<DomesticTagRequestEventArgs> RequestDomesticTags;
        public event EventHandler<BatteryChargeChangedEventArgs> BatteryChargeChanged;
    }
}
