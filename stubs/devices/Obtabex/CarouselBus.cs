// Stand-in for an Obtabex ("Prostock") carousel bus (061's OutboundCommand), on the device end of a socat pty.
// 9600 8N1. A command is 5 bytes 'Y' code data1 data2 'Z', data1 the module's zone address; the module of that
// zone answers 'W' code zone data2 'V' (the '?' sub-commands answer with data in both bytes), others stay silent.
// Each carousel has slots 1..slots, a position, a door and a firmware version; a locker module has doors 0..n-1 (bin "L1" is door 0).
//   'y' firmware -> '(' fw          '#' status -> '!' 7 while rotating, else 0     'z' position -> 'N' slot
//   'r' slot (bit 7: counter-clockwise) -> 'j' 255, then rotates for rotateMs and stops at the slot
//   ')' bin (0: carousel door) unlock -> 'j' 0, the door opens      'l' door -> 'h' 1 closed / 16 open
//   '/' locker door -> 'K' 1/16     '+' close the carousel door -> 'j' 0      'u' 'p' ''' LEDs -> 'j' 0
//   ']' auto-calibrate -> 'j' 0     '[' 'L' bin count -> ']' n      '[' 0 open every locker -> ']' 0
//   '-' index -> 'a' bin address    '?' 'L' clear calibration -> 'O' 'c' 'l'    '?' 'O' set calibration -> 'X' 'O' 'K'
//   '?' 'T'/'U' rotate ccw/cw -> 'c'/'w' 'O' 'K'     '?' 'S' stop -> 'S' 'p' d, then d d d (4-digit encoder count)
//   '?' '7' encoder count -> 'O' 'K' d, then d d d   '?' 'N' calibration offset -> 'N' sign d, then d d d
// The encoder count is slot * 10 + calibration offset; setting the calibration makes the offset 0.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace StandIns.Obtabex
{
    public class CarouselBus : IDisposable
    {
        public class Module
        {
            public int Zone;
            public byte Firmware = 36;
            public int Slots = 56;
            public int Position = 1;
            public int Offset;
            public bool DoorOpen;
            public bool[] LockerOpen;          // null for a carousel
            internal int Target;
            internal DateTime StopsAt;

            public bool IsLocker { get { return LockerOpen != null; } }
            internal bool Rotating { get { return DateTime.UtcNow < StopsAt; } }
        }

        readonly SerialPort port;
        readonly object sync = new object();
        readonly Dictionary<int, Module> modules = new Dictionary<int, Module>();
        readonly List<string> history = new List<string>();
        readonly int rotateMs;
        volatile bool running = true;
        readonly Thread reader;

        public CarouselBus(string portName, int rotateMs, params Module[] modules)
        {
            this.rotateMs = rotateMs;
            foreach (var m in modules)
                this.modules[m.Zone] = m;
            port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One) { ReadTimeout = 100 };
            port.Open();
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
        }

        /// <summary>What the modules did, in order: "rotate 130 to 5 ccw", "unlock 130 door", "close 130".</summary>
        public string[] History()
        {
            lock (sync) return history.ToArray();
        }

        public Module this[int zone]
        {
            get { lock (sync) { Settle(modules[zone]); return modules[zone]; } }
        }

        /// <summary>The user shuts the carousel door.</summary>
        public void ShutDoor(int zone)
        {
            lock (sync) modules[zone].DoorOpen = false;
        }

        void ReadLoop()
        {
            var frame = new List<byte>();
            while (running)
            {
                int b;
                try { b = port.ReadByte(); }
                catch (TimeoutException) { continue; }
                catch (Exception) { return; }
                if (frame.Count == 0 && b != 'Y')
                    continue;
                frame.Add((byte)b);
                if (frame.Count == 5)
                {
                    if (frame[4] == 'Z')
                        lock (sync) Execute((char)frame[1], frame[2], frame[3]);
                    frame.Clear();
                }
            }
        }

        static void Settle(Module m)
        {
            if (m.StopsAt != DateTime.MinValue && !m.Rotating)
            {
                m.Position = m.Target;
                m.StopsAt = DateTime.MinValue;
            }
        }

        void Execute(char code, byte zone, byte data)
        {
            Module m;
            if (!modules.TryGetValue(zone, out m))
                return;
            Settle(m);
            switch (code)
            {
                case 'y': Reply('(', zone, m.Firmware); break;
                case '#': Reply('!', zone, (byte)(m.Rotating ? 7 : 0)); break;
                case 'z': Reply('N', zone, (byte)m.Position); break;
                case 'r':
                    m.Target = data & 0x7F;
                    m.StopsAt = DateTime.UtcNow.AddMilliseconds(rotateMs);
                    history.Add(string.Format("rotate {0} to {1} {2}", zone, m.Target, (data & 0x80) != 0 ? "ccw" : "cw"));
                    Reply('j', zone, 255);
                    break;
                case ')':
                    if (m.IsLocker)
                    {
                        if (data < m.LockerOpen.Length)
                            m.LockerOpen[data] = true;
                        history.Add(string.Format("unlock {0} locker {1}", zone, data));
                    }
                    else
                    {
                        m.DoorOpen = true;
                        history.Add(string.Format("unlock {0} door at {1}", zone, m.Position));
                    }
                    Reply('j', zone, 0);
                    break;
                case 'l': Reply('h', zone, (byte)(m.DoorOpen ? 16 : 1)); break;
                case '/':
                    Reply('K', zone, (byte)(m.IsLocker && data < m.LockerOpen.Length && m.LockerOpen[data] ? 16 : 1));
                    break;
                case '+':
                    m.DoorOpen = false;
                    history.Add("close " + zone);
                    Reply('j', zone, 0);
                    break;
                case 'u': case 'p': case '\'':
                    Reply('j', zone, 0);
                    break;
                case ']':
                    history.Add("calibrate " + zone);
                    m.Offset = 0;
                    Reply('j', zone, 0);
                    break;
                case '[':
                    if (data == 'L')
                        Reply(']', zone, (byte)(m.IsLocker ? m.LockerOpen.Length : m.Slots));
                    else
                    {
                        if (m.IsLocker)
                            for (int i = 0; i < m.LockerOpen.Length; i++)
                                m.LockerOpen[i] = true;
                        history.Add("open all " + zone);
                        Reply(']', zone, 0);
                    }
                    break;
                case '-': Reply('a', zone, data); break;
                case '?': Calibration(m, zone, (char)data); break;
            }
        }

        void Calibration(Module m, byte zone, char sub)
        {
            string count = (m.Position * 10 + m.Offset).ToString("0000");
            switch (sub)
            {
                case 'L': m.Offset = 37; Send('O', 'c', 'l'); break;
                case 'O': m.Offset = 0; Send('X', 'O', 'K'); break;
                case 'T': case 'U':
                    history.Add(string.Format("spin {0} {1}", zone, sub == 'T' ? "ccw" : "cw"));
                    m.Position = sub == 'T' ? (m.Position == 1 ? m.Slots : m.Position - 1) : m.Position % m.Slots + 1;
                    Send(sub == 'T' ? 'c' : 'w', 'O', 'K');
                    break;
                case 'S':
                    count = (m.Position * 10 + m.Offset).ToString("0000");
                    Send('S', 'p', count[0]);
                    Send(count[1], count[2], count[3]);
                    break;
                case '7':
                    Send('O', 'K', count[0]);
                    Send(count[1], count[2], count[3]);
                    break;
                case 'N':
                    string offset = Math.Abs(m.Offset).ToString("0000");
                    Send('N', m.Offset < 0 ? '-' : '+', offset[0]);
                    Send(offset[1], offset[2], offset[3]);
                    break;
            }
        }

        void Reply(char code, byte zone, byte data)
        {
            port.Write(new byte[] { (byte)'W', (byte)code, zone, data, (byte)'V' }, 0, 5);
        }

        void Send(char code, char data1, char data2)
        {
            port.Write(new byte[] { (byte)'W', (byte)code, (byte)data1, (byte)data2, (byte)'V' }, 0, 5);
        }

        public void Dispose()
        {
            // The reader stops before the port closes, so it cannot read from a port opened after this one.
            running = false;
            reader.Join(1000);
            port.Close();
        }
    }
}
