/*
 * Watches door contacts through the modem status lines of a serial port and raises DoorSwitch on
 * the thread pool whenever the state changes. Initialize loads the crib settings, records the
 * current state without raising an event, and starts a 100 ms polling timer. Each tick calls
 * IsDoorOpen and, on a change, updates _currentState before queuing the notification. When
 * AlternateSwitchConfig is set, the CTS line decides; otherwise the carrier-detect line does, with
 * its meaning inverted by DoorSwitchNormallyOpen. A "DEBUG" port, or a port that fails to open,
 * latches _debugMode, after which the door always reports closed.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Timers;
using CommonResources;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Timer = System.Timers.Timer;

namespace AccuDrawerCAHardware
{
    /// <summary>
    ///     Built off standard serial port interface provided in the ATRLiteHardware interface  -
    ///     This extensions adds the ability to determine the event whether or not
    ///     the door is open at a given time.  It will also fire 'DoorSwitch'
    ///     events in an asynchronous matter.
    /// </summary>
    public class SerialPortDoorSwitch : IDoorSwitch, IShowCheckoutItems, IHaveComPort
    {
        /// <summary>
        /// Reopened through OpenDoorSwitchPort whenever it is null or closed.
        /// </summary>
        internal SerialPort _doorSwitchPort;
        private Timer _doorSwitchTimer;
        private Properties.Settings _settings;
        private SwitchState _currentState;
        /// <summary>
        /// System.Timers.Timer can raise Elapsed on a new pool thread while an earlier tick is
        /// still running, so an overlapping tick logs and returns.
        /// </summary>
        private bool _checking;
        /// <summary>
        /// Once set, no code in this class clears it, so IsDoorOpen returns false from then on.
        /// </summary>
        private bool _debugMode;

        /// <summary>
        /// Guards the port check and reopen, which run both on the polling thread and from outside
        /// callers.
        /// </summary>
        public object _switchSync = new object();
        /// <summary>
        /// Makes a nested call to OpenDoorSwitchPort return at once.
        /// </summary>
        private bool _opening;
        #region IDoorSwitch

        public event Action<SwitchState> DoorSwitch;

        #endregion

        #region IMachineHardwareInterface Implementation

        public event HardwareEventHandler ReportStatus;
        #endregion

        #region IHaveComPort Implementation

        public string ComPort { get; set; }

        #endregion

        public bool DoorSwitchNormallyOpen
        {
            get; set;
        }

        /// <summary>
        ///     Is the ninth pin used as door switch?
        /// </summary>
        public bool UseNinthSwitch
        {
            get; set;
        }


        /// <summary>
        ///     Attempts to determine if the Cabinet Door is closed by querying the SerialPort
        ///     ninth pin.  If the pin is high (charged) then the door switch is closed.
        /// </summary>
        /// <returns></returns>
        public bool IsNinthSwitchOpen()
        {
            // The port is reopened under the lock, but CTS is read after the lock is released.
            // CtsHolding true means the door is closed.
            lock (_switchSync)
            {
                if (_doorSwitchPort == null || !_doorSwitchPort.IsOpen)
                {
                    // Unlike in IsDoorOpen, an open failure here propagates to the caller.
                    OpenDoorSwitchPort();
                }
            }
            return !_doorSwitchPort.CtsHolding;
        }

        public void Dispose()
        {
            if (_doorSwitchTimer != null)
            {
                _doorSwitchTimer.Stop();
                _doorSwitchTimer.Dispose();
            }

            if (_doorSwitchPort != null)
            {
                _doorSwitchPort.Dispose();
            }
        }

        public int Crib { get; set; }

        public void Initialize()
        {
            // The settings are looked up for the AccuDrawerMachine type, not for this class.
            _settings =
                Properties.Settings.Default.GetCribSettings(Crib, typeof(AccuDrawerMachine)) as
                Properties.Settings;

            _currentState = IsDoorOpen() ? SwitchState.Open : SwitchState.Closed;

            _doorSwitchTimer = new Timer(100) {AutoReset = true};
            _doorSwitchTimer.Elapsed += _doorSwitchTimer_Elapsed;
            _doorSwitchTimer.Start();
        }

        private void _doorSwitchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_checking)
            {
                MachineManager.OnLogEvent(this, "DOOR SWITCH TIMER REENTER");
                return;
            }
            _checking = true;
            try
            {
                // Any exception is logged, and the next tick tries again.
                var isDoorOpen = IsDoorOpen();

                if (_currentState == SwitchState.Open && !isDoorOpen)
                {
                    _currentState = SwitchState.Closed;
                    OnSwitch(this, SwitchState.Closed);
                }
                else if (_currentState == SwitchState.Closed && isDoorOpen)
                {
                    _currentState = SwitchState.Open;
                    OnSwitch(this, SwitchState.Open);
                }
            }
            catch (Exception ex)
            {
                MachineManager.OnLogEvent(this, string.Format("EXCEPTION CHECKING DOOR SWITCH {0}", ex.Message));
            }
            finally
            {
                // Runs even after an exception, so polling is never left blocked.
                _checking = false;
            }
        }

        /// <summary>
        /// Queuing the handler keeps slow DoorSwitch listeners from delaying the poll. If the queue
        /// call fails, the change is only logged, and since _currentState already moved, it is not
        /// reported again.
        /// </summary>
        private static void OnSwitch(SerialPortDoorSwitch doorSwitch, SwitchState state)
        {
            MachineManager.OnLogEvent(doorSwitch, "SWITCH SWITCHing: {0} - Queing notification event", state);
            if (!ThreadPool.QueueUserWorkItem(obj =>
                                              {
                                                  var serialPortSwitch = obj as SerialPortDoorSwitch;
                                                  MachineManager.OnLogEvent(obj, "SWITCH SWITCHED: {0}", state);
                                                  if (serialPortSwitch.DoorSwitch != null)
                                                  {
                                                      serialPortSwitch.DoorSwitch(state);
                                                  }
                                              }, doorSwitch))
            {
                MachineManager.OnLogEvent(doorSwitch, "Unable to queue SWITCH SWITCHED event!!! TOO MANY THREADS!!!",
                                          state);
            }
        }

        /// <summary>
        ///     Determines if door (or doors) are open on the AccuDrawer Unit.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception">Unable to open door switch port</exception>
        public bool IsDoorOpen()
        {
            if (_debugMode) return false;

            bool isDoorOpen = false;
            
            lock (_switchSync)
            {
                // The first open failure reports one machine error and latches debug mode; every
                // later call returns false at the top.
                if (_doorSwitchPort == null || !_doorSwitchPort.IsOpen)
                {
                    try
                    {
                        OpenDoorSwitchPort();
                    }
                    catch (Exception ex)
                    {
                        MachineManager.GlobalManager.OnMachineError(ATRMessage.Unable_to_open_door_switch_port_Further_door_switch_errors_will_be_ignored, ex.Message, ex);
                        _debugMode = true;
                        return false;
                    }
                }
            }

            if(!_debugMode)
            { 
                // AlternateSwitchConfig takes precedence, so DoorSwitchNormallyOpen is ignored
                // when it is set.
                if (_settings.AlternateSwitchConfig)
                {
                    isDoorOpen = IsNinthSwitchOpen();
                }
                else
                {
                    // Normally open: carrier detect held means open. Otherwise, for example with
                    // CDHolding false, the door is reported open.
                    if (DoorSwitchNormallyOpen)
                    {
                        if (_doorSwitchPort.CDHolding)
                        {
                            isDoorOpen = true;
                        }

                        return isDoorOpen;
                    }
                    else
                    {
                        if (!_doorSwitchPort.CDHolding)
                        {
                            isDoorOpen = true;
                        }
                    }
                }
            }
            return isDoorOpen;
        }


        public void OpenDoorSwitchPort()
        {
            if (_opening) return;
            _opening = true;

            // Any earlier port is closed and disposed before a new one is made.
            if (_doorSwitchPort != null)
            {
                _doorSwitchPort.Close();
                _doorSwitchPort.Dispose();
            }

            var portName = ComPort;
            // A port named "DEBUG", in any case, creates no port and sets debug mode.
            if (!string.Equals(portName, "DEBUG", StringComparison.CurrentCultureIgnoreCase))
            { 
                _doorSwitchPort = new SerialPort(portName);
                try
                {
                    _doorSwitchPort.Open();
                    // DTR is raised on every open; RTS is raised only when UseNinthSwitch or
                    // AlternateSwitchConfig is set.
                    _doorSwitchPort.DtrEnable = true;
                    if (UseNinthSwitch || _settings.AlternateSwitchConfig)
                    {
                        _doorSwitchPort.RtsEnable = true;
                    }
                }
                catch (Exception ex)
                {
                    // Wraps the failure in a message that names the port; IsDoorOpen catches it
                    // and switches to debug mode.
                    throw new Exception(
                        string.Format(ATRMessage.No_Door_Switch_configured_on_port_0, portName), ex);
                }
            }
            else
            {
                _debugMode = true;
            }

            _opening = false;
        }

        public HardwareStatus QueryStatus(string cribBint)
        {
            return HardwareStatus.COMFailure;
        }
    }
}
