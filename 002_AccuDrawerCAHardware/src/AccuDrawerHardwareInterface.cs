/*
 * Puts a drawer cabinet's lock, door switch, alarm, optional lights and temperature monitor behind
 * one set of machine hardware interfaces. The constructor fills in default lock and switch devices
 * when none are given. Initialize must run before the other members, because it loads the crib's
 * settings into _settings, configures and starts each device, subscribes to switch events and
 * reads the starting switch states. Raw door-switch events go through
 * _doorSwitchMechanism_DoorSwitch, which either applies truth-table logic against the last lock
 * command or re-reads the hardware, then re-raises DoorSwitch. Temperature events set
 * _tempAlarmRaised, which QueryStatus reports while the door is shut.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using AccuDrawerCAHardware.Properties;
using System.Diagnostics;

namespace AccuDrawerCAHardware
{
    public class AccuDrawerHardwareInterface : ILockable, IMachineHardwareInterface, IShowCheckoutItems, IDoorSwitch, ILightControl
    {
        SerialPortAlarm _alarm;
        /// <summary>
        /// Placeholder until Initialize reads the real drawer switch.
        /// </summary>
        SwitchState _currentDrawerSwitchState = SwitchState.Closed;
        SwitchState _currentLockBarState = SwitchState.Closed;
        IDoorSwitch _doorSwitchMechanism;
        /// <summary>
        /// Records the last command given through Lock or Unlock, not a hardware reading; the
        /// TaskKit truth table compares against it.
        /// </summary>
        LockState _currentLockState;
        ILockable _lockMechanism = null;
        internal bool _sleeping = false;
        /// <summary>
        /// True only when the switch is a SerialPortDoorSwitch and UseLockBarSwitch is set, so the
        /// casts guarded by it cannot fail.
        /// </summary>
        bool _useNinthSwitch = false;

        Settings _settings;
        SerialPortDoorSwitch _tempAlarm;
        CALightControl _lightControl;
        /// <summary>
        /// Set and cleared by temperature monitor events; QueryStatus reads it.
        /// </summary>
        bool _tempAlarmRaised = false;

        /// <summary>
        /// A null locker or doorSwitch is replaced by a CADoorLock or SerialPortDoorSwitch. The
        /// RFIDCABox value given here is later replaced by the settings value in Initialize.
        /// </summary>
        public AccuDrawerHardwareInterface(ILockable locker, IDoorSwitch doorSwitch)
        {
            _lockMechanism = locker;
            _doorSwitchMechanism = doorSwitch;

            if (_lockMechanism == null)
            {
                _lockMechanism = new CADoorLock { RFIDCABox = true };
            }
            if (_doorSwitchMechanism == null)
            {
                _doorSwitchMechanism = new SerialPortDoorSwitch();
            }
            _alarm = new SerialPortAlarm();
        }

        /// <summary>
        /// Chooses which branch of _doorSwitchMechanism_DoorSwitch interprets raw switch events.
        /// </summary>
        internal bool TaskKitSwitchLogic { get; set; }


        /// <summary>
        /// Reads _settings, so Initialize must have run first. Clearing DoorSwitch first means
        /// switch events fired during teardown reach no subscriber.
        /// </summary>
        public void Dispose()
        {
            DoorSwitch = null;
            // Lights are switched off here only for refrigerator cribs, and ChangeLights also
            // requires LightControl to be on.
            if (_settings.RefrigeratorSwitch)
            {
                ChangeLights(LightState.Off);
                if (_lightControl != null)
                {
                    _lightControl.Dispose();
                }
            }
            if (_doorSwitchMechanism != null)
            {
                _doorSwitchMechanism.Dispose();
            }
            if (_lockMechanism != null)
            {
                _lockMechanism.Dispose();
            }
            if (_alarm != null)
            {
                _alarm.Dispose();
            }
            if (_tempAlarm != null)
            {
                _tempAlarm.Dispose();
            }
        }

        internal int Crib { get; set; }

        public virtual void Initialize()
        {
            // Settings are looked up per crib and per runtime type; the as-cast gives null if the
            // stored object is another type.
            _settings = Settings.Default.GetCribSettings(Crib, this.GetType()) as Settings;

            UnlockTime = _settings.DoorTime;
            // Each lock type is configured before its Initialize call so that it starts with this
            // crib's values.
            if (_lockMechanism is CADoorLock)
            {
                (_lockMechanism as CADoorLock).RFIDCABox = _settings.RFIDCABox;
                (_lockMechanism as CADoorLock).Settings = _settings;
            }

            if (_lockMechanism is IHaveComPort)
            {
                (_lockMechanism as IHaveComPort).ComPort = _settings.DoorLockPort;
            }

            if (_lockMechanism is TaskKitLock)
            {
                (_lockMechanism as TaskKitLock).FireRelay = _settings.ADEFireRelay;
            }

            _lockMechanism.Initialize();

            if (_doorSwitchMechanism is IHaveComPort)
            {
                (_doorSwitchMechanism as IHaveComPort).ComPort = _settings.DoorSwitchPort;
            }

            // Both switch types read the same DoorSwitchNormallyOpen flag; a TaskKitSwitch
            // receives it as Invert.
            if (_doorSwitchMechanism is SerialPortDoorSwitch)
            {
                (_doorSwitchMechanism as SerialPortDoorSwitch).DoorSwitchNormallyOpen = _settings.DoorSwitchNormallyOpen;
                (_doorSwitchMechanism as SerialPortDoorSwitch).UseNinthSwitch = _settings.UseLockBarSwitch;
            }
            else if (_doorSwitchMechanism is TaskKitSwitch)
            {
                (_doorSwitchMechanism as TaskKitSwitch).Invert = _settings.DoorSwitchNormallyOpen;
            }
            _doorSwitchMechanism.Initialize();
           
            // Subscribed after the switch is initialized, so the state reads below take the place
            // of any earlier event.
            _doorSwitchMechanism.DoorSwitch += new Action<SwitchState>(_doorSwitchMechanism_DoorSwitch);


            // Any non-zero alarm timing enables the serial alarm on the lock's port. Light control
            // is created only when all four timings are zero, and ChangeLights repeats that check.
            if (_settings.DoorClosedAlarm != 0 ||
                _settings.DoorOpenAlarmDelay != 0 ||
                _settings.DoorOpenAlarmDuration != 0 ||
                _settings.DoorOpenAlarmInterval != 0)
            {
                _alarm.ClosedAlarmDuration = _settings.DoorClosedAlarm;
                _alarm.OpenAlarmDelay = _settings.DoorOpenAlarmDelay;
                _alarm.OpenAlarmDuration = _settings.DoorOpenAlarmDuration;
                _alarm.OpenAlarmInterval = _settings.DoorOpenAlarmInterval;
                _alarm.ComPort = _settings.DoorLockPort;
                _alarm.RFIDCABox = _settings.RFIDCABox;
                _alarm.LightBar = _settings.LightBar;
                _alarm.AlarmRelay = _settings.AlarmRelay;
                _alarm.Initialize();
            }
            else if (_settings.LightControl)
            {
                _lightControl = CALightControl.InitializeLight(Crib);

            }
            _useNinthSwitch = _doorSwitchMechanism is SerialPortDoorSwitch && _settings.UseLockBarSwitch;
            if (_useNinthSwitch)
            {
                if ((_doorSwitchMechanism as SerialPortDoorSwitch).IsNinthSwitchOpen())
                {
                    _currentLockBarState = SwitchState.Open;
                }
                else
                {
                    _currentLockBarState = SwitchState.Closed;                  
                }
            }

            // Reads the drawer switch alone; the lock bar state is stored separately above.
            if (_doorSwitchMechanism.IsDoorOpen())
            {
                _currentDrawerSwitchState = SwitchState.Open;
            }
            else
            {
                _currentDrawerSwitchState = SwitchState.Closed;
            }

            // Unless TempComPort is "DEBUG" (any case), a second SerialPortDoorSwitch is used as
            // the temperature monitor, with Open meaning out of range.
            if (!string.Equals(_settings.TempComPort, "DEBUG", StringComparison.InvariantCultureIgnoreCase))
            {
                _tempAlarm = new SerialPortDoorSwitch();
                _tempAlarm.ComPort = _settings.TempComPort;
                _tempAlarm.Crib = Crib;
                _tempAlarm.DoorSwitch += new Action<SwitchState>(_tempAlarm_DoorSwitch);
                _tempAlarm.Initialize();
            }
        }

        void _tempAlarm_DoorSwitch(SwitchState obj)
        {
            if (obj == SwitchState.Open)
            {
                TempAlarmMessageOn();
            }
            else
            {
                TempAlarmMessageOff();
            }
        }

        /// <summary>
        /// Acts only when LightControl is set, a light control was created and all four alarm
        /// timings are zero. The log line includes a stack trace so each light change can be traced
        /// to its caller.
        /// </summary>
        internal void ChangeLights(LightState lightState)
        {
            if (_settings.LightControl)
            {
                if (_lightControl != null)
                {
                    if (_settings.DoorClosedAlarm == 0 && _settings.DoorOpenAlarmDelay == 0 && _settings.DoorOpenAlarmDuration == 0 && _settings.DoorOpenAlarmInterval == 0)
                    {
                        MachineManager.OnDebugLogEvent(this, string.Format("Lights changed: {0} at {1}", lightState, new StackTrace()));
                        _lightControl.ControlLight(lightState);                        
                    }
                }
            }
        }

        /// <summary>
        /// Runs on each raw event from the door switch and decides what DoorSwitch raises, if
        /// anything.
        /// </summary>
        void _doorSwitchMechanism_DoorSwitch(SwitchState obj)
        {
            if (TaskKitSwitchLogic)
            {
                //Took from DocuTrackLock
                // --truth table logic--
                //
                // DOORSWITCH          LOCK               ACCURATE STATUS                      
                //   OPEN               OPEN               DOOR OPEN or CLOSED???      
                //   OPEN               CLOSED             *DOOR OPEN*                          
                //   CLOSED             OPEN               DOOR LOCKED 
                //   CLOSED             CLOSED             DOOR CLOSED

                //if lockbox is open and a CLOSE status is not set
                //fire off a DoorSwitch close event denoting the closing of the door.
                if (obj == SwitchState.Open && _currentLockState == LockState.Open && _currentDrawerSwitchState != SwitchState.Closed)
                {
                    // With the lock commanded open, a raw Open is reported as Closed, per the
                    // table. Example: after Unlock, with the stored state Open, a raw Open sets
                    // the state to Closed and raises Closed once; a repeat raw Open raises
                    // nothing.
                    _currentDrawerSwitchState = SwitchState.Closed;

                    if (DoorSwitch != null)
                    {
                        DoorSwitch(SwitchState.Closed);
                    }
                }
                //if lockbox is open and an OPEN status is not set
                //fire off a DoorSwitch open event denoting the opening of the door.
                else if (obj == SwitchState.Closed && _currentLockState == LockState.Open && _currentDrawerSwitchState != SwitchState.Open)
                {
                    // The inverse case: with the lock open, a raw Closed is reported as Open, only
                    // once per change.
                    _currentDrawerSwitchState = SwitchState.Open;
                    if (DoorSwitch != null)
                    {
                        DoorSwitch(SwitchState.Open);
                    }
                }
                //if lockbox is closed fire off an event with door open mainly for recovery in the case
                //when the lock failed to open eg. lock is busted, power issue, or someone else had the drawer open
                //and hardware is back in a ok state.
                else if (_currentLockState == LockState.Closed && obj == SwitchState.Open && _currentDrawerSwitchState != SwitchState.Open)
                {
                    // Only a raw Open can raise an event while the lock is commanded closed; a raw
                    // Closed in that state changes nothing.
                    _currentDrawerSwitchState = SwitchState.Open;
                    if (DoorSwitch != null)
                    {
                        DoorSwitch(SwitchState.Open);
                    }
                }
            }
            else
            {
                // Re-reads both switches to refresh the cached states, but forwards the raw event
                // value unchanged.
                _currentDrawerSwitchState = IsDoorOpen() ? SwitchState.Open : SwitchState.Closed;
                if (_useNinthSwitch)
                {
                    _currentLockBarState = (_doorSwitchMechanism as SerialPortDoorSwitch).IsNinthSwitchOpen() ? SwitchState.Open : SwitchState.Closed;
                }

                if (DoorSwitch != null)
                {
                    DoorSwitch(obj);
                }
            }
        }

        public bool IsDoorOpen()
        {
            // Open when the drawer switch is open, or when the lock bar switch is in use and open.
            // Example: drawer closed, lock bar open, ninth switch in use gives true.
            return !((_doorSwitchMechanism.IsDoorOpen() == false) && ((_useNinthSwitch == false) || ((_doorSwitchMechanism as SerialPortDoorSwitch).IsNinthSwitchOpen() == false)));
        }

        public void Lock()
        {
            // The state is recorded before the call, so a switch event raised during Lock already
            // sees Closed.
            _currentLockState = LockState.Closed;
            _lockMechanism.Lock();
        }

        /// <summary>
        /// An open door takes precedence over a temperature alarm; cribBin is not read.
        /// </summary>
        public HardwareStatus QueryStatus(string cribBin)
        {
            if (IsDoorOpen())
            {
                return HardwareStatus.Open;
            }
            else if (_tempAlarmRaised)
            {
                return HardwareStatus.TempAlarm;
            }
            else
            {
                return HardwareStatus.Closed;
            }
        }

        public void Unlock()
        {
            // Recorded before the call so the truth table treats events raised during the unlock
            // as lock open.
            _currentLockState = LockState.Open;
            _lockMechanism.Unlock();
        }
        /// <summary>
        /// Passes through to the lock device. Initialize sets it from DoorTime.
        /// </summary>
        public int UnlockTime
        {
            get
            {
                return _lockMechanism.UnlockTime;
            }
            set
            {
                _lockMechanism.UnlockTime = value;
            }
        }

        #region events
        public event Action<SwitchState> DoorSwitch;

        public event Action<LockState> LockStateChanged;
        public event HardwareEventHandler ReportStatus;
        #endregion

        #region ILightControl Implementation

        /// <summary>
        /// Forwards to ChangeLights, so the same settings conditions apply; the return value is
        /// always null.
        /// </summary>
        public object ControlLight(LightState state)
        {
            ChangeLights(state);
            return null;
        }

        #endregion

        private void TempAlarmMessageOn()
        {
            // Set before logging so QueryStatus reports TempAlarm even if the logging calls throw.
            _tempAlarmRaised = true;
            MachineManager.GlobalManager.WriteToEventLog("Temperature Out of Range Alarm ACTIVATED on Crib {0}", "REFRIGERATOR", Crib.ToString(), Crib);
            MachineManager.GlobalManager.OnMachineError("Temperature Out of Range!", new Exception("Temperature Out of Range"));
        }

        private void TempAlarmMessageOff()
        {
            // Clearing the flag lets QueryStatus return Closed again when the door is shut.
            _tempAlarmRaised = false;
            MachineManager.GlobalManager.WriteToEventLog("Temperature Out of Range Alarm CLEARED on Crib {0}", "REFRIGERATOR", Crib.ToString(), Crib);
            MachineManager.GlobalManager.RemoveMachineError();
        }


    }
}
