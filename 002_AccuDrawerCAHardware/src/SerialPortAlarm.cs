/*
 * Sounds an alarm by pulsing a CABoard relay in response to door-switch changes reported by
 * MachineManager.GlobalManager. Opening the door arms a one-shot timer. After OpenAlarmDelay, that
 * timer starts a loop on a pool thread which pulses the relay for OpenAlarmDuration and waits
 * OpenAlarmInterval between pulses. Closing the door cancels the loop and, when
 * ClosedAlarmDuration is positive, gives one closing pulse. A cancel flag and a generation
 * counter, shared between the switch handler and the loop, stop a loop whose opening has ended
 * even if the door has since reopened.
 */
using System.Threading;
using CABoardInterface;
using CommonResources;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace AccuDrawerCAHardware
{
    public class SerialPortAlarm : IAlarm, IShowCheckoutItems
    {
        private SwitchState _currentSwitchState;
        private bool _pulseCancelled;
        private int _pulseGeneration;
        private Timer _openAlarmTimer;

        private CABoard _board;

        /// <summary>
        /// These defaults use the CABoard path without the light bar, and relay 1 for the alarm.
        /// </summary>
        public SerialPortAlarm()
        {
            RFIDCABox = true;
            LightBar = false;
            AlarmRelay = 1;
        }
        
        public int ClosedAlarmDuration { get; set; }

        public int OpenAlarmDelay { get; set; }

        public int OpenAlarmDuration { get; set; }

        public int OpenAlarmInterval { get; set; }

        public event HardwareEventHandler ReportStatus;

        public int AlarmRelay { get; set; }

        public int Crib { get; set; }

        public void Initialize()
        {
            // Created stopped; only the switch handler starts it.
            _openAlarmTimer = new Timer(Pulse, null, Timeout.Infinite, Timeout.Infinite);
            // The handler is attached only when all three open-alarm settings are nonzero, so the
            // closing pulse also depends on them.
            if (OpenAlarmDelay != 0 && OpenAlarmDuration != 0 && OpenAlarmInterval != 0)
            {
                MachineManager.GlobalManager.DoorSwitch += GlobalManager_DoorSwitch;
            }
            // Seeding the current state lets the handler ignore a first event that merely repeats
            // it.
            _currentSwitchState =  MachineManager.GlobalManager.IsDoorOpen() ? SwitchState.Open : SwitchState.Closed;
        }

        public HardwareStatus QueryStatus(string cribBin)
        {
            return HardwareStatus.COMFailure;
        }

        public void Dispose()
        {
            // Removing a handler that was never attached has no effect, so this behaves the same
            // when Initialize skipped the subscription.
            MachineManager.GlobalManager.DoorSwitch -= GlobalManager_DoorSwitch;
            if (_openAlarmTimer != null)
            {
                _openAlarmTimer.Dispose();
            }
        }

        void GlobalManager_DoorSwitch(SwitchState obj)
        {
            // Repeated reports of the same state are ignored, so the generation is bumped only on
            // a real transition.
            if (obj != _currentSwitchState)
            {
                if (obj == SwitchState.Open)
                {
                    // A new generation ends any loop left from an earlier opening, even though the
                    // cancel flag is reset on the next line.
                    Interlocked.Increment(ref _pulseGeneration);
                    _pulseCancelled = false;
                    _openAlarmTimer.Change(OpenAlarmDelay, Timeout.Infinite);

                }
                else
                {
                    _pulseCancelled = true;
                    _openAlarmTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    if (ClosedAlarmDuration > 0)
                    {
                        PulseAlarm(ClosedAlarmDuration);
                    }
                }

                _currentSwitchState = obj;

            }
        }

        private void Pulse(object o)
        {
            // Stops the timer so the callback runs once per opening; the loop itself supplies the
            // repetition.
            _openAlarmTimer.Change(Timeout.Infinite, Timeout.Infinite);
            int generation = Volatile.Read(ref _pulseGeneration);
            // Example: an opening at 0 s (generation 1, delay 1000 ms) starts the loop at 1 s. A
            // close at 1.5 s and a reopen at 1.8 s set generation 2 and clear the cancel flag, so
            // the old loop exits at its next check and a new one starts at 2.8 s.
            while (!Volatile.Read(ref _pulseCancelled) && generation == Volatile.Read(ref _pulseGeneration))
            {
                PulseAlarm(OpenAlarmDuration);
                Thread.Sleep(OpenAlarmInterval);
            }
        }

        private void PulseAlarmAsync(object o)
        {
            // Anything other than a boxed int is ignored.
            if (o is int)
            {
                PulseAlarm((int) o);
                return;
                
            }
        }

        #region ADBoard

        public void PulseAlarm(int duration)
        {
            // Board is null when RFIDCABox is false, because it is created only for the CABoard
            // path.
            Board.OpenRelay(AlarmRelay, duration);
        }

        public string ComPort { get; set; }
        public bool RFIDCABox { get; set; }
        public bool LightBar { get; set; }
        

        public CABoard Board
        {
            get
            {
                if (_board == null && RFIDCABox)
                {
                    var comPort = ComPort;
                    _board = CABoard.GetBoard(comPort, LightBar);
                    _board.Log -= _board_Log;
                    _board.Log += _board_Log;
                }
                return _board;
            }
        }

        private void _board_Log(string obj)
        {
            MachineManager.OnLogEvent(this, obj);
        }

        #endregion
    }
}
