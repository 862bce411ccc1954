// Stand-in for the serial barcode badge reader of a gate (014 GateReader), on the device end of a socat pty
// (9600 8N1). A badge passing the reader goes out as its barcode text ended by CR LF, e.g. "/E20105\r\n".
// The reader takes no commands.
using System;
using System.IO.Ports;

namespace StandIns.Gate
{
    public class BadgeReader : IDisposable
    {
        readonly SerialPort port;

        public event Action<string> Log;

        public BadgeReader(string portName)
        {
            port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
            port.Open();
        }

        /// <summary>A badge passes the reader: its barcode text, as printed on the badge.</summary>
        public void Scan(string barcode)
        {
            Action<string> log = Log;
            if (log != null) log("scan " + barcode);
            port.Write(barcode + "\r\n");
        }

        public void Dispose()
        {
            port.Close();
        }
    }
}
