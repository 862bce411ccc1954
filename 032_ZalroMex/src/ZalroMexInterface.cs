/*
 * Presents a lock, a door switch and an alarm, each on a serial port, through the machine hardware
 * interfaces. Lock and switch events are raised again as LockStateChanged and DoorSwitch. With
 * unlockOnClose set, opening the door relocks it, and closing it unlocks it when an employee is
 * logged in. Initialize, run after Crib is set, loads _settings for that crib and sets up the
 * ports. Unlock waits for the door to read closed; Open and OpenAll call it only when the door is
 * shut.
 */
using System;

using CommonResources;
using AccuDrawerCAHardware;

using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.BOL;

namespace ZalroMex
{
    public class ZalroMexInterface : ILockable, IMachineHardwareInterface, IShowCheckoutItems, IOpenable, IDoorSwitch, IAlarm
    {

        CADoorLock _lock;
        SerialPortDoorSwitch _switch;
        SerialPortAlarm _alarm;
        bool _unlockOnClose;
		/// <summary>
		/// Stays null until Initialize runs; PulseAlarm reads it.
		/// </summary>
		Properties.Settings _settings;
		public ZalroMexInterface(bool unlockOnClose)
        {
            _unlockOnClose = unlockOnClose;
            _lock = new CADoorLock();
            _lock.LockStateChanged += new Action<LockState>(_lock_LockStateChanged);

            _switch = new SerialPortDoorSwitch();
            _switch.DoorSwitch += new Action<SwitchState>(_switch_DoorSwitch);

            _alarm = new SerialPortAlarm();
        }

        void _lock_LockStateChanged(LockState obj)
        {
            if (LockStateChanged != null)
                LockStateChanged(obj);
        }

        /// <summary>
        /// Subscribers are told first, and the lock then reacts. For example, a Closed event with a
        /// logged-in employee is raised to DoorSwitch and then unlocks the drawer.
        /// </summary>
        protected virtual void _switch_DoorSwitch(SwitchState obj)
        {
            if (DoorSwitch != null)
                DoorSwitch(obj);
            if (_unlockOnClose)
            {
                if (obj == SwitchState.Open)
                {
                    
                    Lock();
                }
                else if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
                {
                    Unlock();
                }
            }
        }

        public event Action<LockState> LockStateChanged;

        public void Lock()
        {
            _lock.Lock();
        }

        public void Unlock()
        {
            // Repeats the error and the debug log until IsDoorOpen returns false; only then is the
            // lock released.
            while (IsDoorOpen())
            {
                MachineManager.GlobalManager.OnMachineError(ATRMessage.The_drawer_is_not_completely_closed_Please_push_it_in_completely, new Exception("Drawer Open"));
                MachineManager.OnDebugLogEvent(this, "Door still open...waiting");
            }
                

            _lock.Unlock();
        }

        public int UnlockTime
        {
            get
            {
                return _lock.UnlockTime;
            }
            set
            {   
                _lock.UnlockTime = value;
            }
        }

        public event HardwareEventHandler ReportStatus;

        public void Initialize()
        {
			_settings = Properties.Settings.Default.GetCribSettings(Crib, typeof(LorsalixDrawer)) as Properties.Settings;

            _switch.ComPort = _settings.SwitchComPort;
            _switch.Initialize();

            // The unlock time is set before the lock's port is initialized.
            UnlockTime = _settings.DoorUnlockTime;

            _lock.ComPort = _settings.LockComPort;
            _lock.Initialize();

            // The alarm is set up when IssueReturnAlarm is on, or when interval, duration and
            // delay are all positive. For example, interval 5, duration 2 and delay 0 leave it
            // unconfigured unless IssueReturnAlarm is on.
            if (_settings.IssueReturnAlarm || 
                (_settings.OpenAlarmInterval > 0 && _settings.OpenAlarmDuration > 0 && _settings.OpenAlarmDelay > 0))
            {
                // The alarm uses the lock's COM port, not a port of its own.
                _alarm.ComPort = _settings.LockComPort;
                _alarm.OpenAlarmDelay = _settings.OpenAlarmDelay;
                _alarm.OpenAlarmDuration = _settings.OpenAlarmDuration;
                _alarm.OpenAlarmInterval = _settings.OpenAlarmInterval;
                _alarm.Initialize();
            }
         
        }

        /// <summary>
        /// Reports Operational for any bin without querying the devices.
        /// </summary>
        public HardwareStatus QueryStatus(string cribBin)
        {
            return HardwareStatus.Operational;
        }

        public void Dispose()
        {
            _lock.Dispose();
            _switch.Dispose();
        }

        public bool Open(string bin)
        {
            if (!IsDoorOpen())
                Unlock();

            return true;
        }

        public bool OpenAll()
        {
            if (!IsDoorOpen())
                Unlock();

            return true;
        }

        /// <summary>
        /// The drawer counts as one openable, which is why Open ignores its bin.
        /// </summary>
        public int NumberOfOpenables
        {
            get { return 1; }
        }

        public event Action<SwitchState> DoorSwitch;

        public bool IsDoorOpen()
        {
            return _switch.IsDoorOpen();
        }

        /// <summary>
        /// Written through LorsalixDrawer.Crib; Initialize reads it to pick the crib settings.
        /// </summary>
        public int Crib { get; internal set; }

        public void PulseAlarm(int duration)
        {
            // IssueReturnAlarm being on also means Initialize has configured the alarm.
            if (_settings.IssueReturnAlarm && _alarm != null)
            {
                _alarm.PulseAlarm(duration);
            }
        }
    }
}
