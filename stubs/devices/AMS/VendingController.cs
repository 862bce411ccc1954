// Stand-in for the AMS vending controller ("VMC") that 046's AMSPacket talks to, on the device end of a socat pty.
// 9600 8N1. A request is 02, ASCII lines each ended by CR and the message by one LF, 03, then the CRC-16/ARC
// (reflected polynomial A001, seed 0) of 02..03, high byte first. The controller checks the CRC: a bad one gets
// 15 (NAK); a good one gets 06 (ACK) and then the reply frame 02 "code*count\r" element lines "\r" 03 CRC(2),
// which the host acknowledges with 06 (or 15 when the frame does not come).
//   READ_VMC_STATUS              -> 203*1, element "motors*lastEvent*door*drop" (door 0 = locked, 1 = unlocked;
//                                   drop 1 = drop sensor on)
//   VEND_NOW*psn                 -> 201*1, element the vend event: 0 vended, 2 no drop seen (drop sensor on and the
//                                   motor empty), 6 motor jammed, 7 no such motor configured
//   HOME_MOTOR*psn               -> 200*1, element 0 homed or 7 no such motor
//   CONFIGURE*CFGPI*psn****0*w*255  configures motor psn (w: its double-wide partner, 255 none) -> 200*0
//   CONFIGURE*CFGVO********0     -> 200*0
//   anything else                -> 400*0
// Motors are numbered machine*10 + module-1 (10-89); a configured motor starts with stock 10.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace StandIns.AMS
{
    public class VendingController : IDisposable
    {
        const byte Stx = 0x02, Etx = 0x03, Ack = 0x06, Nak = 0x15;

        readonly SerialPort port;
        readonly object sync = new object();
        readonly Dictionary<int, int> stock = new Dictionary<int, int>();
        readonly HashSet<int> jammed = new HashSet<int>();
        readonly List<string> history = new List<string>();
        volatile bool running = true;
        readonly Thread reader;
        int lastEvent;

        public event Action<string> Log;

        public bool DoorLocked { get; set; } = true;

        public bool DropSensor { get; set; } = true;

        /// <summary>When set, the controller stops answering (powered off).</summary>
        public bool Silent { get; set; }

        /// <summary>When set, the next request is acknowledged but its reply frame is lost on the line.</summary>
        public bool LoseNextReply { get; set; }

        /// <summary>When set, the next request arrives with one byte changed on the line.</summary>
        public bool LineNoiseOnNextRequest { get; set; }

        /// <summary>How the host answered the last reply frame: 06 or 15, 0 while it has not.</summary>
        public byte LastHostAnswer { get { lock (sync) return lastHostAnswer; } }
        byte lastHostAnswer;

        public VendingController(string portName)
        {
            port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One) { ReadTimeout = 100 };
            port.Open();
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
        }

        /// <summary>The requests taken, in order ("VEND_NOW*22 -> 201 0", "nak"), for a log or a test.</summary>
        public string[] History()
        {
            lock (sync) return history.ToArray();
        }

        public void SetStock(int motor, int count)
        {
            lock (sync) stock[motor] = count;
        }

        public int Stock(int motor)
        {
            lock (sync) return stock.TryGetValue(motor, out int n) ? n : -1;
        }

        public void Jam(int motor)
        {
            lock (sync) jammed.Add(motor);
        }

        /// <summary>CRC-16/ARC: reflected polynomial 0xA001, seed 0.</summary>
        public static ushort Crc16(IEnumerable<byte> data)
        {
            ushort crc = 0;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        void ReadLoop()
        {
            var frame = new List<byte>();
            int crcBytesLeft = -1;
            while (running)
            {
                int b;
                try { b = port.ReadByte(); }
                catch (TimeoutException) { continue; }
                catch (Exception) { return; }
                if (frame.Count == 0)
                {
                    if (b == Ack || b == Nak)
                    {
                        lock (sync) lastHostAnswer = (byte)b;
                        continue;
                    }
                    if (b != Stx)
                        continue;
                }
                frame.Add((byte)b);
                if (crcBytesLeft > 0 && --crcBytesLeft == 0)
                {
                    lock (sync) Take(frame.ToArray());
                    frame.Clear();
                    crcBytesLeft = -1;
                }
                else if (crcBytesLeft < 0 && b == Etx)
                    crcBytesLeft = 2;
            }
        }

        void Take(byte[] f)
        {
            Write("request " + BitConverter.ToString(f));
            if (Silent)
                return;
            if (LineNoiseOnNextRequest)
            {
                LineNoiseOnNextRequest = false;
                f[1] ^= 0x20;
            }
            int n = f.Length;
            ushort crc = Crc16(f.Take(n - 2));
            if (f[n - 2] != (byte)(crc >> 8) || f[n - 1] != (byte)crc)
            {
                history.Add("nak");
                Send(new[] { Nak });
                return;
            }
            string message = Encoding.ASCII.GetString(f, 1, n - 4).TrimEnd('\n');
            string line = message.Split(new[] { '\r' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
            string[] reply = Answer(line.Split('*'));
            lastHostAnswer = 0;
            history.Add(line + " -> " + reply[0].Split('*')[0] + (reply.Length > 1 ? " " + reply[1] : string.Empty));
            var body = new List<byte> { Stx };
            body.AddRange(Encoding.ASCII.GetBytes(string.Join("\r", reply) + "\r"));
            body.Add(Etx);
            ushort replyCrc = Crc16(body);
            body.Add((byte)(replyCrc >> 8));
            body.Add((byte)replyCrc);
            Send(new[] { Ack });
            if (LoseNextReply)
            {
                LoseNextReply = false;
                return;
            }
            Send(body.ToArray());
        }

        string[] Answer(string[] w)
        {
            int motor;
            switch (w[0])
            {
                case "READ_VMC_STATUS":
                    return new[] { "203*1", string.Format("{0}*{1}*{2}*{3}", stock.Count, lastEvent, DoorLocked ? 0 : 1, DropSensor ? 1 : 0) };
                case "VEND_NOW":
                    if (w.Length < 2 || !int.TryParse(w[1], out motor))
                        break;
                    lastEvent = !stock.ContainsKey(motor) ? 7
                        : jammed.Contains(motor) ? 6
                        : stock[motor] == 0 && DropSensor ? 2
                        : 0;
                    if (lastEvent == 0 && stock[motor] > 0)
                        stock[motor]--;
                    return new[] { "201*1", lastEvent.ToString() };
                case "HOME_MOTOR":
                    if (w.Length < 2 || !int.TryParse(w[1], out motor))
                        break;
                    return new[] { "200*1", stock.ContainsKey(motor) ? "0" : "7" };
                case "CONFIGURE":
                    if (w.Length > 2 && w[1] == "CFGPI" && int.TryParse(w[2], out motor))
                    {
                        if (!stock.ContainsKey(motor))
                            stock[motor] = 10;
                        return new[] { "200*0" };
                    }
                    if (w.Length > 1 && w[1] == "CFGVO")
                        return new[] { "200*0" };
                    break;
            }
            return new[] { "400*0" };
        }

        void Send(byte[] bytes)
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
