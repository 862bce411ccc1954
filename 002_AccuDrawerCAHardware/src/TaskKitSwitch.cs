/*
 * Polls the carrier-detect line of a serial port to tell whether the cabinet keyswitch is open,
 * and raises DoorSwitch when the reading changes. Initialize takes a first reading and starts a
 * 100 ms repeating timer. On each tick the handler compares a fresh reading with _currentState and
 * queues a DoorSwitch notification on the thread pool. IsDoorOpen opens the port lazily, under
 * _switchSync, through OpenDoorSwitchPort. A ComPort of DEBUG, or a failure to open the port,
 * switches on debug mode, where every reading is false.
 */
using System;
using System.IO.Ports;
using System.Threading;
using CommonResources;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace AccuDrawerCAHardware
{
    /// <summary>
    /// Represents the keyswitch on the Accudraw CA cabinet.  This is effectively a
    /// cabinet door switch.
    /// </summary>
    public class TaskKitSwitch :
        IDoorSwitch, IMachineHardwareInterface, IDisposable, IShowCheckoutItems, IHaveComPort
    {
        internal SerialPort _doorSwitchPort;
        private System.Timers.Timer _doorSwitchTimer;
        /// <summary>
        /// The last state announced, or the initial one; a true reading from IsDoorOpen is stored
        /// as SwitchState.Closed and a false one as Open.
        /// </summary>
        private SwitchState _currentState;
        private bool _checking;
        /// <summary>
        /// Once set, IsDoorOpen returns false without touching the port; nothing in this class
        /// clears it.
        /// </summary>
        private bool _debugMode;
        /// <summary>
        /// Stops OpenDoorSwitchPort from being entered again while it is already running.
        /// </summary>
        private bool _opening;
        public object _switchSync = new object();

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether or not to invert the meaning of
        /// the switch.
        /// </summary>
        /// <value><c>true</c> if invert; otherwise, <c>false</c>.</value>
        public bool Invert { get; set; }

        /// <summary>
        /// Gets or sets the com port.
        /// </summary>
        /// <value>The com port.</value>
        public string ComPort { get; set; }

        #endregion Properties

        #region IDoorSwitch Members

        public event Action<SwitchState> DoorSwitch;

        public event HardwareEventHandler ReportStatus;

        #endregion IDoorSwitch Members

        #region IDisposable Members

        public void Dispose()
        {
            if (_doorSwitchTimer != null)
            {
                _doorSwitchTimer.Stop();
                _doorSwitchTimer.Dispose();
            }
            if (_doorSwitchPort != null)
                _doorSwitchPort.Dispose();
        }

        #endregion IDisposable Members

        #region IMachineHardwareInterface Members

        public void Initialize()
        {
            // This uses the same mapping as the timer handler, so the first tick fires no event
            // unless the reading has changed since this call.
            _currentState = IsDoorOpen() ? SwitchState.Closed : SwitchState.Open;

            // Create a timer to check the port at regular intervals.
            _doorSwitchTimer = new System.Timers.Timer(100)
            {
                AutoReset = true,
            };
            _doorSwitchTimer.Elapsed += _doorSwitchTimer_Elapsed;
            _doorSwitchTimer.Start();
        }

        private void _doorSwitchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed can run on pool threads while an earlier tick is still working; a tick that
            // finds the flag set logs and returns without reading the port.
            if (_checking)
            {
                MachineManager.OnLogEvent(this, "DOOR SWITCH TIMER REENTER");
                return;
            }

            _checking = true;
            try
            {
                bool isOpen = IsDoorOpen();

                // Only a change fires an event. With Closed stored, a false reading moves to Open;
                // with Open stored, a true reading moves to Closed. A steady reading does nothing.
                if ((_currentState == SwitchState.Closed) && !isOpen)
                {
                    _currentState = SwitchState.Open;
                    OnSwitch(this, SwitchState.Open);
                }
                else if ((_currentState == SwitchState.Open) && isOpen)
                {
                    _currentState = SwitchState.Closed;
                    OnSwitch(this, SwitchState.Closed);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so polling carries on at the next
                // tick.
                MachineManager.OnLogEvent(this, "EXCEPTION CHECKING DOOR SWITCH {0}", ex.Message);
            }
            finally
            {
                _checking = false;
            }
        }

        private static void OnSwitch(TaskKitSwitch doorSwitch, SwitchState state)
        {
            MachineManager.OnLogEvent(doorSwitch, string.Format("SWITCH SWITCHing: {0} - Queing notification event", state));
            // Handlers run on a pool thread, so a slow subscriber doesn't hold up the timer tick;
            // the switch is passed as the work item's state and cast back to local.
            if (ThreadPool.QueueUserWorkItem(obj =>
            {
                TaskKitSwitch local = obj as TaskKitSwitch;

                MachineManager.OnLogEvent(doorSwitch, string.Format("SWITCH SWITCHED: {0}", state));
                if (local.DoorSwitch != null)
                    local.DoorSwitch(state);
            }, doorSwitch)) return;
            // QueueUserWorkItem returned false, so this change is never delivered to subscribers.
            MachineManager.OnLogEvent(doorSwitch, "Unable to queue SWITCH SWITCHED event!!! TOO MANY THREADS!!!");
        }

        #endregion IMachineHardwareInterface Members

        #region IMachine...

        public bool IsDoorOpen()
        {
            if (_debugMode)
                return false;

            // The lock keeps two callers from opening the port at the same time.
            lock (_switchSync)
            {
                if ((_doorSwitchPort == null) || (!_doorSwitchPort.IsOpen))
                {
                    try
                    {
                        OpenDoorSwitchPort();
                    }
                    catch (Exception ex)
                    {
                        MachineManager.GlobalManager.OnMachineError(ATRMessage.Unable_to_open_door_switch_port_Further_door_switch_errors_will_be_ignored,
                            ex.Message, ex);
                        // From here on, every reading is false instead of raising a new error on
                        // each 100 ms tick.
                        _debugMode = true;
                        return false;
                    }
                }
            }

            // In debug mode the result is false, and the port may be null. Otherwise, with Invert
            // false and CDHolding true, the result is false; with Invert true, it is CDHolding
            // itself.
            return (!_debugMode && !Invert)
                ? !_doorSwitchPort.CDHolding
                : (_debugMode) ? false : _doorSwitchPort.CDHolding;
        }

        public void OpenDoorSwitchPort()
        {
            if (!_opening)
            {
                _opening = true;

                // The previous port is closed and released before a new one is created on ComPort.
                if (_doorSwitchPort != null)
                {
                    _doorSwitchPort.Close();
                    _doorSwitchPort.Dispose();
                }

                string comPort = ComPort;
                // A ComPort of DEBUG, in any letter case, creates no port and turns on debug mode.
                if (!string.Equals(comPort, "DEBUG", StringComparison.CurrentCultureIgnoreCase))
                {
                    _doorSwitchPort = new SerialPort(comPort);
                    try
                    {
                        _doorSwitchPort.Open();
                        // DTR is raised only after the port opens.
                        _doorSwitchPort.DtrEnable = true;
                    }
                    catch (Exception ex)
                    {
                        // The original exception is kept as the inner exception; IsDoorOpen
                        // catches this and turns on debug mode.
                        throw new Exception("No serial port configured on " + comPort, ex);
                    }
                }
                else
                    _debugMode = true;

                _opening = false;
            }
        }

        public HardwareStatus QueryStatus(string cribBin)
        {
            // Returns Open for any cribBin, without reading the port.
            return HardwareStatus.Open;
        }

        #region IHaveComPort Members

        public int Crib { get; set; }
        #endregion IHaveComPort Members

        #endregion IMachine...
    }
}
