/*
 * Runs an access portal made of up to three serial-port switches (outside mat, gate, inside mat)
 * and a magnetic lock. Initialize loads this crib's settings and opens the outside mat switch,
 * then either the gate switch or the inside mat switch, depending on BadgeReaderDictatesDirection.
 * For each switch it pushes one state derived from IsDoorOpen through the forwarding handler
 * before subscribing, so listeners get a starting value, and it ends by locking. Unlock opens the
 * lock and starts a one-shot timer that locks it again, and _currentLockState keeps repeated Lock
 * or Unlock calls off the hardware.
 */
using System;
using System.Linq;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using AccuDrawerCAHardware;


namespace AccuportHardware
{
    public class AccuportMachineInterface : IMachineHardwareInterface, IShowCheckoutItems, ILockable, IDoorSwitch
    {

        /// <summary>
        /// All three switches are created here even though Initialize configures only two, so
        /// Dispose can detach and dispose each one without null checks.
        /// </summary>
        public AccuportMachineInterface()
        {
            _outsideMatSwitch = new SerialPortDoorSwitch();
            _gateSwitch = new SerialPortDoorSwitch();
            _insideMatSwitch = new SerialPortDoorSwitch();
        }

        public event HardwareEventHandler ReportStatus;

        #region IMachineHardwareInterface Members

        public void Initialize()
        {
            // Settings are looked up by Crib, so Crib must be set before Initialize; until this
            // runs, settings is null and Lock, Unlock and IsSomeoneOnPads would fail.
            settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, typeof(AccuportMachine));

            _lockComPort = settings.LockComPort;

            _outsideMatSwitch.ComPort = settings.OutsideMatComPort;
            _outsideMatSwitch.Initialize();
            _outsideMatSwitch_DoorSwitch(_outsideMatSwitch.IsDoorOpen() ? SwitchState.Closed : SwitchState.Open);
            _outsideMatSwitch.DoorSwitch += new Action<SwitchState>(_outsideMatSwitch_DoorSwitch);

            // Only one of the gate or inside mat switches gets a port and Initialize; the other
            // stays unconfigured for the object's lifetime.
            if (settings.BadgeReaderDictatesDirection)
            {
                _gateSwitch.ComPort = settings.DoorSwitchPort;
                _gateSwitch.DoorSwitchNormallyOpen = true;
				_gateSwitch.Initialize();
                AccuportMachine.Log($"Door switch com port initialized on {settings.DoorSwitchPort}");
                _gateSwitch_DoorSwitch(_gateSwitch.IsDoorOpen() ? SwitchState.Closed : SwitchState.Open);
                _gateSwitch.DoorSwitch += new Action<SwitchState>(_gateSwitch_DoorSwitch);
            }
            else
            {
                _insideMatSwitch.ComPort = settings.InsideMatComPort;
                _insideMatSwitch.Initialize();
                _insideMatSwitch_DoorSwitch(_insideMatSwitch.IsDoorOpen() ? SwitchState.Closed : SwitchState.Open);
                _insideMatSwitch.DoorSwitch += new Action<SwitchState>(_insideMatSwitch_DoorSwitch);
            }

            // Because _currentLockState starts Unlocked, this first Lock always reaches
            // MagneticLock.
            Lock();
        }

        private void _outsideMatSwitch_DoorSwitch(SwitchState obj)
        {
            if (OutsideSwitched != null)
                OutsideSwitched(obj);
        }

        /// <summary>
        /// Gate changes are forwarded to DoorSwitch subscribers, the same event the ILockable
        /// region declares.
        /// </summary>
        private void _gateSwitch_DoorSwitch(SwitchState obj)
        {
            if (DoorSwitch != null)
                DoorSwitch(obj);
        }

        private void _insideMatSwitch_DoorSwitch(SwitchState obj)
        {
            if (InsideSwitched != null)
                InsideSwitched(obj);
        }

        /// <summary>
        /// In badge mode, a person counts as present if the gate switch reads open or the outside
        /// mat reads not open, so the outside mat is read with inverted sense here. For example,
        /// gate closed and outside mat not open gives true. Otherwise either mat reading open gives
        /// true.
        /// </summary>
        internal bool IsSomeoneOnPads()
        {
            if (settings.BadgeReaderDictatesDirection)
            {
                return (_gateSwitch != null && _gateSwitch.IsDoorOpen()) 
                    || (_outsideMatSwitch != null && !_outsideMatSwitch.IsDoorOpen());
			}
            else
            {
                return (_insideMatSwitch != null && _insideMatSwitch.IsDoorOpen()) 
                    || (_outsideMatSwitch != null && _outsideMatSwitch.IsDoorOpen());
            }
        }

        public event Action<SwitchState> InsideSwitched;
        public event Action<SwitchState> GateSwitched;
        public event Action<SwitchState> OutsideSwitched;

        /// <summary>
        /// cribBin is not consulted. A logged-in employee gives Ok before the tag reader is
        /// checked. First throws if no managed machine has this Crib, and the cast assumes that
        /// machine is an AccuportMachine.
        /// </summary>
        public HardwareStatus QueryStatus(string cribBin)
        {
			if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
				return HardwareStatus.Ok;

            bool TagReaderReady = ((AccuportMachine)(MachineManager.GlobalManager.Machines.First(m => m.Crib == this.Crib))).TagReader.ReaderOk;

            if (!TagReaderReady)
                return HardwareStatus.TagReaderNotReady;

            return HardwareStatus.NotAuthenticated;
        }

        /// <summary>
        /// Removing a handler that was never attached does nothing, so the unconfigured switch is
        /// detached safely here too.
        /// </summary>
        public void Dispose()
        {
            _insideMatSwitch.DoorSwitch -= new Action<SwitchState>(_insideMatSwitch_DoorSwitch);
            _insideMatSwitch.Dispose();

            _gateSwitch.DoorSwitch -= new Action<SwitchState>(_gateSwitch_DoorSwitch);
            _gateSwitch.Dispose();

            _outsideMatSwitch.DoorSwitch -= new Action<SwitchState>(_outsideMatSwitch_DoorSwitch);
            _outsideMatSwitch.Dispose();
        }

        #endregion

        #region Hardware Devices
        private SerialPortDoorSwitch _outsideMatSwitch;
        private SerialPortDoorSwitch _gateSwitch;
        private SerialPortDoorSwitch _insideMatSwitch;
        #endregion

        #region Settings

        Properties.Settings settings;
        /// <summary>
        /// The lock port is copied once at Initialize, so later edits to LockComPort take effect
        /// only after another Initialize.
        /// </summary>
        private string _lockComPort;

        #endregion

        #region IMachineHardwareInterface Members


        public virtual int Crib
        {
            get;
            set;
        }

        #endregion

        #region ILockable Members

        public event Action<LockState> LockStateChanged;
        public event Action<SwitchState> DoorSwitch;

        /// <summary>
        /// Starts Unlocked so the first Lock drives the hardware. Lock and Unlock touch the hardware only on a change of state.
        /// </summary>
        LockState _currentLockState = LockState.Unlocked;
        /// <summary>
        /// Logs, drives the lock, then records the new state; a call while already locked does
        /// nothing.
        /// </summary>
        public void Lock()
        {
            if (_currentLockState != LockState.Locked)
            {
                MachineManager.OnLogEvent(this, "Locking");

                MagneticLock.Lock(_lockComPort, settings.MagneticLockProtocol);
                OnLockStateChanged(LockState.Locked);
            }
        }

        /// <summary>
        /// With LetTriggerCheckAccess on, an access event is logged first. If logging fails and
        /// returns an error text, a warning is shown and the lock stays shut. A failure with an
        /// empty error text still unlocks.
        /// </summary>
        public void Unlock(PortState currentState)
        {
            if (ValviVik.ATR.BOL.Properties.Settings.Default.LetTriggerCheckAccess)
            {
				string message = string.Format("Crib {0}: Validate Employee {1} UDF Values ({2},{3},{4},{5},{6},{7})",
					ATRLiteManager.Global.ClientCrib,
					ATRLiteManager.Global.CurrentEmployee,
					ATRLiteManager.Global.CurrentUser1,
					ATRLiteManager.Global.CurrentUser2,
					ATRLiteManager.Global.CurrentUser3,
					ATRLiteManager.Global.CurrentUser4,
					ATRLiteManager.Global.CurrentUser5,
					ATRLiteManager.Global.CurrentUser6);

				string errorMessage = string.Empty;
				if (!EventLogger.Log(out errorMessage, message, ValviVik.CribMaster.Data.EventLogTypes.Hardware, "DEVICE OPEN", ATRLiteManager.Global.CurrentEmployee))
				{
					if (!string.IsNullOrEmpty(errorMessage))
					{
						ATRLiteManager.Global.OnWarningMessage(errorMessage);
						return;
					}
				}
			}
			Unlock();
        }

        public void Unlock()
        {
            if (_currentLockState != LockState.Unlocked)
            {
                MachineManager.OnLogEvent(this, "Unlocking");

                MagneticLock.Unlock(_lockComPort, settings.MagneticLockProtocol);
                OnLockStateChanged(LockState.Unlocked);

                // Settings are read again so the current DoorTime applies, used as the timer
                // interval in milliseconds. Since a call while already unlocked skips this block,
                // the relock delay counts from the first unlock. Elapsed runs on a thread-pool
                // thread, so Lock and LockStateChanged handlers run off the UI thread.
                System.Timers.Timer timer = new System.Timers.Timer(((Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib,typeof(AccuportMachine))).DoorTime);
                timer.AutoReset = false;
                timer.Elapsed += (sender, e) =>
                {
                    this.Lock();
                    ((System.Timers.Timer)sender).Stop();
                    ((System.Timers.Timer)sender).Dispose();
                };
                timer.Start();
            }
        }

        void OnLockStateChanged(LockState state)
        {
            // The state is stored before the event is raised, so handlers that call Lock or Unlock
            // see the new state.
            _currentLockState = state;
            if (LockStateChanged != null)
                LockStateChanged(state);
        }

        #endregion

        #region IDoorSwitch Members

        public bool IsDoorOpen()
        {
            // A missing, empty or "DEBUG" gate port reports closed without touching the switch.
            if (_gateSwitch == null || string.IsNullOrEmpty(_gateSwitch.ComPort) || _gateSwitch.ComPort.Equals("DEBUG", StringComparison.OrdinalIgnoreCase))
                return false;

            return _gateSwitch.IsDoorOpen();
        }
        #endregion

        /// <summary>
        /// The relock delay in Unlock comes from DoorTime, not from this property.
        /// </summary>
        public int UnlockTime { get; set; }
    }
}
