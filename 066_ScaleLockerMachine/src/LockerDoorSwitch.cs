// The locker door switch of the scale locker: a normally closed switch loop between DTR and DCD of its
// serial port (DCD low = a door is open), polled every 100 ms; each change is raised as DoorSwitch.
using System;
using System.IO.Ports;
using System.Timers;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;

namespace ScaleLockerMachine
{
    public class LockerDoorSwitch : IDisposable
    {
        private SerialPort _port;
        private Timer _timer;
        private bool _open;

        public string ComPort { get; set; }

        public event Action<SwitchState> DoorSwitch;

        public void Initialize()
        {
            _port = new SerialPort(ComPort);
            _port.Open();
            _port.DtrEnable = true;
            _open = IsDoorOpen();
            _timer = new Timer(100) { AutoReset = true };
            _timer.Elapsed += (s, e) => Poll();
            _timer.Start();
        }

        public bool IsDoorOpen()
        {
            return !_port.CDHolding;
        }

        private void Poll()
        {
            try
            {
                bool open = IsDoorOpen();
                if (open == _open)
                    return;
                _open = open;
                MachineManager.OnLogEvent(this, "Locker door switch: {0}", open ? "OPEN" : "CLOSED");
                var handler = DoorSwitch;
                if (handler != null)
                    handler(open ? SwitchState.Open : SwitchState.Closed);
            }
            catch (Exception ex)
            {
                MachineManager.OnLogEvent(this, "Exception checking locker door switch: {0}", ex.Message);
            }
        }

        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }
            if (_port != null)
                _port.Dispose();
        }
    }
}
