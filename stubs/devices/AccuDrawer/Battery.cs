// Stand-in for the AccuDrawer battery on the device end of a socat pty: 115200 8N1, it pushes its
// charge as the ASCII line "B:NN\r\n" (two digits, as 002's ADBatteryMonitor reads characters 2 and 3),
// when told to and, with a period set, every period.
using System;
using System.IO.Ports;
using System.Threading;

namespace StandIns.AccuDrawer
{
    public class Battery : IDisposable
    {
        readonly SerialPort port;
        readonly Timer timer;
        int charge;

        public Battery(string portName, int charge, int periodMs = 0)
        {
            Charge = charge;
            port = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);
            port.Open();
            timer = new Timer(o => Push(), null, periodMs > 0 ? periodMs : Timeout.Infinite, periodMs > 0 ? periodMs : Timeout.Infinite);
        }

        /// <summary>Charge in percent; the line carries two digits, so 0 to 99.</summary>
        public int Charge
        {
            get { return charge; }
            set { charge = Math.Max(0, Math.Min(99, value)); }
        }

        /// <summary>Sends the current charge.</summary>
        public void Push()
        {
            Send("B:" + Charge.ToString("00"));
        }

        /// <summary>Sends one line as it is, e.g. a reading the battery could not take.</summary>
        public void Send(string line)
        {
            lock (port)
                port.Write(line + "\r\n");
        }

        public void Dispose()
        {
            timer.Dispose();
            port.Close();
        }
    }
}
