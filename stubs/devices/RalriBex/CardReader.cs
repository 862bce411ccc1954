// Stand-in for the ID TECH card reader in RS-232 mode, on the device end of a socat pty (38400 8N1).
// It reads what the driver writes: a command frame '`' len_hi len_lo data LRC ETX (LRC = XOR from '`' through
// the data) and a " " line that arms it for a swipe. To "RN" it answers its serial number; to a good frame with
// another command, or a frame with a wrong LRC or ETX, it answers NAK. A swiped card goes out as a frame built
// from the card when the driver has armed the reader.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace StandIns.RalriBex
{
    public class CardReader : IDisposable
    {
        const byte Header = 0x60, Etx = 0x03, Ack = 0x06, Nak = 0x15;

        readonly SerialPort port;
        readonly string serialNumber;
        readonly Queue<byte[]> swipes = new Queue<byte[]>();
        readonly object sync = new object();
        bool armed;
        volatile bool running = true;

        public event Action<string> Log;

        public CardReader(string portName, string serialNumber)
        {
            this.serialNumber = serialNumber;
            port = new SerialPort(portName, 38400, Parity.None, 8, StopBits.One) { ReadTimeout = 200 };
            port.Open();
            new Thread(ReadLoop) { IsBackground = true }.Start();
        }

        /// <summary>A card passes the reader: PAN digits, name as on track 1 (SURNAME/GIVEN), expiry YYMM.</summary>
        public void Swipe(string pan, string name, string yymm)
        {
            lock (sync)
            {
                swipes.Enqueue(BuildSwipe(pan, name, yymm));
                SendSwipeIfArmed();
            }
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
                if (frame.Count == 0 && b != Header)
                {
                    if (b == ' ')
                        lock (sync) { armed = true; Write("armed"); SendSwipeIfArmed(); }
                    continue;
                }
                frame.Add((byte)b);
                if (frame.Count >= 3 && frame.Count == 3 + ((frame[1] << 8) | frame[2]) + 2)
                {
                    Answer(frame.ToArray());
                    frame.Clear();
                }
            }
        }

        void Answer(byte[] f)
        {
            int len = (f[1] << 8) | f[2];
            byte lrc = 0;
            for (int i = 0; i < 3 + len; i++) lrc ^= f[i];
            string data = Encoding.ASCII.GetString(f, 3, len);
            Write("command " + BitConverter.ToString(f) + " (" + data + ")");
            if (lrc != f[3 + len] || f[4 + len] != Etx || data != "RN")
            {
                Send(new[] { Nak });
                return;
            }
            // Only the bytes that the driver reads: ACK, header, length, 'R', S/N length, S/N.
            byte[] sn = Encoding.ASCII.GetBytes(serialNumber);
            var reply = new List<byte> { Ack, Header, 0, (byte)(sn.Length + 2), (byte)'R', (byte)sn.Length };
            reply.AddRange(sn);
            Send(reply.ToArray());
        }

        void SendSwipeIfArmed()
        {
            if (armed && swipes.Count > 0)
            {
                armed = false;
                Send(swipes.Dequeue());
            }
        }

        /// <summary>
        /// '`' len_hi len_lo 0x52 t1_len t2_len t3_len mask_status hash_status, masked track 1, masked track 2,
        /// the 32-byte encrypted block (keyed by this reader's serial number over the clear track 2), LRC, ETX;
        /// len counts the bytes from 0x52 through the encrypted block.
        /// </summary>
        byte[] BuildSwipe(string pan, string name, string yymm)
        {
            string masked = pan.Substring(0, 6) + new string('*', pan.Length - 10) + pan.Substring(pan.Length - 4);
            byte[] t1 = Encoding.ASCII.GetBytes("%B" + masked + "^" + name + "^" + yymm + "*******?");
            byte[] t2 = Encoding.ASCII.GetBytes(";" + masked + "=" + yymm + "*******?");
            byte[] enc;
            using (var hmac = new HMACSHA256(Encoding.ASCII.GetBytes(serialNumber)))
                enc = hmac.ComputeHash(Encoding.ASCII.GetBytes(";" + pan + "=" + yymm + "101?"));
            int len = 6 + t1.Length + t2.Length + enc.Length;
            var f = new List<byte> { Header, (byte)(len >> 8), (byte)len, 0x52, (byte)t1.Length, (byte)t2.Length, 0, 0x01, 0x01 };
            f.AddRange(t1);
            f.AddRange(t2);
            f.AddRange(enc);
            f.Add(f.Aggregate((byte)0, (x, y) => (byte)(x ^ y)));
            f.Add(Etx);
            return f.ToArray();
        }

        void Send(byte[] bytes)
        {
            Write("send " + BitConverter.ToString(bytes));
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
            Thread.Sleep(300);
            port.Close();
        }
    }
}
