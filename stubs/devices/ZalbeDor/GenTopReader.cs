// Stand-in for the GenTop single-tag (near-field) RFID reader on a serial line, 19200 8N1. It takes the
// host's frames (10 01 body CRC-hi CRC-lo 10 02, CRC-16/0x1021 from 0xFFFF over the body), drops any
// whose CRC fails, answers the firmware request (01 FF 00) with its firmware message and the hardware-info
// command (01 FF 13 17 on/off) by switching its paper sensor and acknowledging; a tag laid on it is sent
// unasked as a tag inventory message. Everything it sends is DLE-stuffed (0x10 doubled).
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace StandIns.ZalbeDor
{
    public class GenTopReader : IDisposable
    {
        public const byte Region = 1, Model = 9;
        readonly SerialPort port;
        readonly List<byte> input = new List<byte>();
        readonly Thread reader;
        volatile bool running = true;

        public byte Major { get; private set; }
        public byte Minor { get; private set; }
        public bool SensorEnabled { get; private set; }
        public int Probes { get; private set; }
        public event Action<string> Log;

        public GenTopReader(string portName, byte major, byte minor)
        {
            Major = major;
            Minor = minor;
            port = new SerialPort(portName, 19200, Parity.None, 8, StopBits.One) { ReadTimeout = 100 };
            port.Open();
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
        }

        /// <summary>
        /// The CRC of the protocol: polynomial 0x1021 from 0xFFFF, each byte shifted in as a 16-bit
        /// word (eight zero bits, then the byte, MSB first), then one zero word.
        /// </summary>
        public static ushort Crc(IEnumerable<byte> body)
        {
            ushort crc = 0xFFFF;
            foreach (int b in body.Concat(new byte[] { 0 }))
                for (int bit = 15; bit >= 0; bit--)
                {
                    bool top = (crc & 0x8000) != 0;
                    crc = (ushort)((crc << 1) | ((b >> bit) & 1));
                    if (top) crc ^= 0x1021;
                }
            return crc;
        }

        static byte[] Frame(IEnumerable<byte> body)
        {
            var content = body.ToList();
            ushort crc = Crc(content);
            content.Add((byte)(crc >> 8));
            content.Add((byte)crc);
            var frame = new List<byte> { 0x10, 0x01 };
            foreach (byte b in content)
            {
                frame.Add(b);
                if (b == 0x10) frame.Add(0x10);
            }
            frame.Add(0x10);
            frame.Add(0x02);
            return frame.ToArray();
        }

        /// <summary>A tag is laid on the reader: it reports the tag's number (hex).</summary>
        public void PresentTag(string hex)
        {
            var tag = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16));
            Send(Frame(new byte[] { 0x12, 0x01, 0x13, 0x00, 0x04, 0xFF, 0x0E, 0x02, 0x00 }.Concat(tag)), "tag " + hex);
        }

        void Send(byte[] frame, string what)
        {
            lock (port) port.Write(frame, 0, frame.Length);
            Say("sent " + what + ": " + BitConverter.ToString(frame));
        }

        void ReadLoop()
        {
            var buf = new byte[256];
            while (running)
            {
                int n;
                try { n = port.Read(buf, 0, buf.Length); }
                catch (TimeoutException) { continue; }
                catch (Exception) { return; }
                input.AddRange(buf.Take(n));
                TakeFrames();
            }
        }

        // Takes every whole frame from the input: from 10 01 up to the first 10 02 whose CRC holds.
        void TakeFrames()
        {
            while (true)
            {
                int start = Enumerable.Range(0, Math.Max(0, input.Count - 1)).Where(i => input[i] == 0x10 && input[i + 1] == 0x01).DefaultIfEmpty(-1).First();
                if (start < 0) { input.RemoveRange(0, input.Count > 0 && input[input.Count - 1] == 0x10 ? input.Count - 1 : input.Count); return; }
                input.RemoveRange(0, start);
                byte[] body = null;
                int end = -1;
                for (int i = 6; i + 1 < input.Count && body == null; i++)
                    if (input[i] == 0x10 && input[i + 1] == 0x02)
                    {
                        var candidate = input.Skip(2).Take(i - 4).ToArray();
                        if (((input[i - 2] << 8) | input[i - 1]) == Crc(candidate)) { body = candidate; end = i + 2; }
                    }
                if (body == null)
                {
                    if (input.Count > 64) input.RemoveRange(0, 2);
                    return;
                }
                input.RemoveRange(0, end);
                Answer(body);
            }
        }

        void Answer(byte[] body)
        {
            if (body.SequenceEqual(new byte[] { 0x01, 0xFF, 0x00 }))
            {
                Probes++;
                Send(Frame(new byte[] { 0x01, 0xFF, 0x00, 0x00, Region, Model, 0x00, Major, Minor }), "firmware");
            }
            else if (body.Length == 5 && body[0] == 0x01 && body[1] == 0xFF && body[3] == 0x17 && body[4] <= 1)
            {
                SensorEnabled = body[4] == 1;
                Send(Frame(new byte[] { 0x01, 0xFF, 0x17, 0x00 }), "sensor " + (SensorEnabled ? "on" : "off"));
            }
            else
                Say("unknown command " + BitConverter.ToString(body));
        }

        void Say(string line)
        {
            var log = Log;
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
