// Stand-in for a ModuLock locker wall (044's ModuLockMachineInterface), on the device end of a socat pty.
// 9600 8N1. Each command is a 10-byte frame: 02 30 30 (80+station+block) MODE ADDR FF K1 K2 03, with
// K1 = low8(sum of bytes 1-6) | F0 and K2 = low8(sum) | 0F. One controller block holds 80 lockers; block b answers
// on station + b. MODE 'O' pulses the odd locker, 'C' the even locker of the pair at ADDR = 80 + row*16 + column
// (ten lockers a row, two a column): locker = row*10 + column*2 + 1 ('O') or + 2 ('C'), plus 80 a block.
// 'R' FF FF resets the block: every lock it pulsed closes again.
// A frame for this wall gets 06 (ACK) when its check bytes match and it names a locker the wall has, else 15
// (NAK). Frames for another station get no answer.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace StandIns.ModuLock
{
    public class LockerWall : IDisposable
    {
        const byte Stx = 0x02, Etx = 0x03, Ack = 0x06, Nak = 0x15;
        const int BlockSize = 80;

        readonly SerialPort port;
        readonly object sync = new object();
        readonly HashSet<int> open = new HashSet<int>();
        readonly List<string> history = new List<string>();
        volatile bool running = true;
        readonly Thread reader;

        public event Action<string> Log;

        public int Station { get; private set; }

        public int Lockers { get; private set; }

        public LockerWall(string portName, int station, int lockers)
        {
            Station = station;
            Lockers = lockers;
            port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One) { ReadTimeout = 100 };
            port.Open();
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
        }

        /// <summary>What the wall did, in order: "open 13", "reset block 0", "nak".</summary>
        public string[] History()
        {
            lock (sync) return history.ToArray();
        }

        /// <summary>The lockers whose lock is pulsed open and not yet reset.</summary>
        public int[] OpenLockers()
        {
            lock (sync) return open.OrderBy(n => n).ToArray();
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
                    continue;
                frame.Add((byte)b);
                if (frame.Count == 10)
                {
                    lock (sync) Execute(frame.ToArray());
                    frame.Clear();
                }
            }
        }

        void Execute(byte[] f)
        {
            Write("frame " + BitConverter.ToString(f));
            int block = f[3] - 0x80 - Station;
            if (block < 0 || block * BlockSize >= Lockers)
                return;
            int sum = f[1] + f[2] + f[3] + f[4] + f[5] + f[6];
            if (f[9] != Etx || f[7] != (byte)(sum | 0xF0) || f[8] != (byte)(sum | 0x0F))
            {
                Refuse();
                return;
            }
            char mode = (char)f[4];
            if (mode == 'R' && f[5] == 0xFF)
            {
                open.RemoveWhere(n => (n - 1) / BlockSize == block);
                history.Add("reset block " + block);
                Send(Ack);
                return;
            }
            int row = (f[5] - 0x80) / 16, column = (f[5] - 0x80) % 16;
            int locker = block * BlockSize + row * 10 + column * 2 + (mode == 'O' ? 1 : 2);
            if ((mode != 'O' && mode != 'C') || f[6] != 0xFF || row > 7 || column > 4 || locker > Lockers)
            {
                Refuse();
                return;
            }
            open.Add(locker);
            history.Add("open " + locker);
            Send(Ack);
        }

        void Refuse()
        {
            history.Add("nak");
            Send(Nak);
        }

        void Send(byte b)
        {
            port.Write(new[] { b }, 0, 1);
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
