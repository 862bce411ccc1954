// Stand-in for the Pencom serial relay board that a gate (014 GateRelay) pulses, on the device end of a socat
// pty (9600 8N1). A command is ASCII 'A', 'H' (energize) or 'L' (release), the relay digit, CR, then a NUL:
// "AH1\r\0" opens relay 1, "AL1\r\0" locks it again. The board answers nothing; a byte sequence it cannot take
// is dropped up to the next 'A'.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace StandIns.Gate
{
    public class PencomRelay : IDisposable
    {
        readonly SerialPort port;
        readonly object sync = new object();
        readonly bool[] relays = new bool[10];
        readonly List<string> history = new List<string>();
        volatile bool running = true;
        readonly Thread reader;

        public event Action<string> Log;

        public PencomRelay(string portName)
        {
            port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One) { ReadTimeout = 100 };
            port.Open();
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
        }

        /// <summary>True while relay n is energized.</summary>
        public bool IsOn(int relay)
        {
            lock (sync) return relays[relay];
        }

        /// <summary>Every change of a relay, "n on" / "n off", in order.</summary>
        public string[] History()
        {
            lock (sync) return history.ToArray();
        }

        void ReadLoop()
        {
            var command = new List<byte>();
            while (running)
            {
                int b;
                try { b = port.ReadByte(); }
                catch (TimeoutException) { continue; }
                catch (Exception) { return; }
                if (b == 'A' && command.Count > 0)
                {
                    Write("dropped " + BitConverter.ToString(command.ToArray()));
                    command.Clear();
                }
                if (command.Count == 0 && b != 'A')
                    continue;
                command.Add((byte)b);
                if (command.Count == 5)
                {
                    Execute(command.ToArray());
                    command.Clear();
                }
            }
        }

        void Execute(byte[] c)
        {
            Write("command " + Encoding.ASCII.GetString(c, 0, 3));
            int relay = c[2] - '0';
            if ((c[1] != 'H' && c[1] != 'L') || relay < 0 || relay > 9 || c[3] != '\r' || c[4] != 0)
            {
                Write("bad command " + BitConverter.ToString(c));
                return;
            }
            bool on = c[1] == 'H';
            lock (sync)
            {
                if (relays[relay] == on)
                    return;
                relays[relay] = on;
                history.Add(relay + (on ? " on" : " off"));
            }
            Write("relay " + relay + (on ? " on" : " off"));
        }

        void Write(string line)
        {
            Action<string> log = Log;
            if (log != null) log(line);
        }

        public void Dispose()
        {
            running = false;
            reader.Join(1000);
            port.Close();
        }
    }
}
