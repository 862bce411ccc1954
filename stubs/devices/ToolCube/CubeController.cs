// Stand-in for the ToolCube drawer controller board (037's ToolCubeInterface), on the device end of a socat pty.
// 9600 8N1. Each command is a 20-byte frame: 02 30 30 (80+station) CMD A1 A2 K1 K2 03, then ten 00 bytes,
// with K1 = low8(sum of bytes 1-6) | F0 and K2 = low8(sum) | 0F. A1 is the drawer address 80 + row*16 + column
// (five drawers a row, drawer 1 at row 0 column 0).
//   'S' FF FF    status: answers 06 and the status byte
//   'V' A1 80+p  vend: the drawer runs out to position p
//   'O' A1 FF    open the drawer for count or receive
//   'H' A1 80    home the drawer motor; 'H' A1 C0+n sets speed bump n (n 1-31)
//   'R' FF FF    reset
// A frame for this station whose check bytes match gets 06 (ACK); one whose check bytes don't match gets 15 (NAK).
// Frames for another station get no answer. Status bits: 01 at home, 02 home switch not found, 04 vend complete,
// 08 vend in progress, 10 speed fault, 80 board active. A vend reports "in progress" on the next two status
// reads, then "complete" and at home, until the next reset.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace StandIns.ToolCube
{
    public class CubeController : IDisposable
    {
        const byte Stx = 0x02, Etx = 0x03, Ack = 0x06, Nak = 0x15;
        const byte Home = 0x01, HomeNotDetected = 0x02, VendComplete = 0x04, VendInProgress = 0x08, SpeedFault = 0x10, Active = 0x80;
        const int FrameLength = 20;

        readonly SerialPort port;
        readonly object sync = new object();
        readonly List<string> history = new List<string>();
        volatile bool running = true;
        readonly Thread reader;
        int pollsUntilDone;
        bool vended, faulted;

        public event Action<string> Log;

        public int Station { get; private set; }

        /// <summary>The next vend trips the speed sensor (the drawer was pulled too fast).</summary>
        public bool SpeedFaultOnNextVend { get; set; }

        /// <summary>The drawer of the next vend sticks: it reports a vend in progress, resets notwithstanding,
        /// until this is set false.</summary>
        public bool Jam { get; set; }
        bool jammed;

        /// <summary>The next frame arrives with one byte changed on the line (its check bytes no longer match).</summary>
        public bool LineNoiseOnNextFrame { get; set; }

        /// <summary>The home switch of the drawers no longer answers.</summary>
        public bool HomeSwitchFailed { get; set; }

        /// <summary>The speed bump the host set last (0 = off).</summary>
        public int SpeedBump { get { lock (sync) return speedBump; } }
        int speedBump;

        public CubeController(string portName, int station)
        {
            Station = station;
            port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One) { ReadTimeout = 100 };
            port.Open();
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
        }

        /// <summary>What the board did, in order: "vend drawer 7 position 3", "open drawer 2", "home drawer 7",
        /// "reset", "nak".</summary>
        public string[] History()
        {
            lock (sync) return history.ToArray();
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
                if (frame.Count == 0 && b != Stx)
                    continue;   // the zero padding between frames
                frame.Add((byte)b);
                if (frame.Count == 10 && frame[9] != Etx)
                {
                    Write("no ETX, dropped " + BitConverter.ToString(frame.ToArray()));
                    frame.Clear();
                }
                else if (frame.Count == 10)
                {
                    lock (sync) Execute(frame.ToArray());
                    frame.Clear();
                }
            }
        }

        void Execute(byte[] f)
        {
            Write("frame " + BitConverter.ToString(f));
            if (f[3] != 0x80 + Station)
                return;
            if (LineNoiseOnNextFrame)
            {
                LineNoiseOnNextFrame = false;
                f[5] ^= 0x01;
            }
            int sum = f[1] + f[2] + f[3] + f[4] + f[5] + f[6];
            if (f[7] != (byte)(sum | 0xF0) || f[8] != (byte)(sum | 0x0F))
            {
                history.Add("nak");
                Send(Nak);
                return;
            }
            char command = (char)f[4];
            int drawer = (f[5] - 0x80) / 16 * 5 + (f[5] - 0x80) % 16 + 1;
            switch (command)
            {
                case 'S':
                    Send(Ack, Status());
                    return;
                case 'V':
                    history.Add("vend drawer " + drawer + " position " + (f[6] - 0x80));
                    StartVend();
                    break;
                case 'O':
                    history.Add("open drawer " + drawer);
                    StartVend();
                    break;
                case 'H':
                    if (f[6] == 0x80)
                        history.Add("home drawer " + drawer);
                    speedBump = (f[6] & 0x40) != 0 ? f[6] - 0xC0 : 0;
                    break;
                case 'R':
                    history.Add("reset");
                    vended = false;
                    faulted = false;
                    pollsUntilDone = 0;
                    break;
                default:
                    history.Add("nak");
                    Send(Nak);
                    return;
            }
            Send(Ack);
        }

        void StartVend()
        {
            vended = true;
            pollsUntilDone = 2;
            faulted = SpeedFaultOnNextVend;
            SpeedFaultOnNextVend = false;
            jammed = Jam;
        }

        byte Status()
        {
            byte status = Active;
            if (HomeSwitchFailed)
                return (byte)(status | HomeNotDetected);
            if (faulted)
                return (byte)(status | SpeedFault);
            if (jammed && Jam)
                return (byte)(status | VendInProgress);
            if (vended && pollsUntilDone > 0)
            {
                pollsUntilDone--;
                return (byte)(status | VendInProgress);
            }
            status |= Home;
            if (vended)
                status |= VendComplete;
            return status;
        }

        void Send(params byte[] bytes)
        {
            port.Write(bytes, 0, bytes.Length);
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
