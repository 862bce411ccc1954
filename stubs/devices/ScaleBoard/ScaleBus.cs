// Stand-in for the scale boards of a weigh station (068 ScaleCommand), on the device end of a socat pty,
// 9600 8N1. Several boards share the bus; each has a four-character id and load-cell channels.
// Frames both ways: F2 | len (= ASCII length + 2) | ASCII | CRC | F3, CRC = XOR of len and the ASCII bytes.
// A command is a letter, then the board id, then channel/data; the answer starts with the lower-case letter:
//   W id ch      w + 9-char net weight + status (' ' ok, M in motion, C over capacity); "E<digit>" on an error
//   T id         t + channel count + one 10-char block a channel ("E" + 8-digit code + ' ' for a missing cell)
//   Z id ch      z + "Z" (the channel's zero is taken);  Q id / H id ch  model;  M id m / G id ch m  set model
//   B id w / P id ch w  set calibration weight;  O id / U id ch  calibration weight;  A  id;  S id  set id;
//   I old new    change id;  V id  revision;  R id  reset;  Y id ch  counts;  L id ch  initial calibration count;
//   C id ch      start calibration (U);  E id ch  sample dead load (F);  F id ch  sample the load (C).
// A missing load cell (Connected false) or channel answers error 1.
// Errors other than W's: letter + 'E' + the error number as a byte (1 no load cell, 3 in motion, 6 command error).
// A frame with a bad CRC is answered as a command error; a board id that no board has gets no answer.
// Line noise on demand: CorruptNextCommand flips the CRC of the next frame received, CorruptNextReply that of
// the next answer sent. A channel in motion wobbles by 0.05 lb from one reading to the next.
// Weights come from the counts of each load cell (counts = 100000 + 10000 * load in lb) through the
// board's calibration (dead-load counts and counts per lb), less the channel's zero.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace StandIns.ScaleBoard
{
    public class ScaleChannel
    {
        internal const double SensorZero = 100000, SensorGain = 10000;

        /// <summary>Pounds on the platform.</summary>
        public double Load { get; set; }
        public bool InMotion { get; set; }
        internal int Readings;
        /// <summary>False for a load cell that is missing or broken: the board answers error 1 for it.</summary>
        public bool Connected { get; set; }
        public string Model { get; set; }
        public double CalibrationWeight { get; set; }
        public double DeadLoadCounts { get; set; }
        public double CountsPerPound { get; set; }
        public double InitialCalCount { get; set; }
        public double Zero { get; set; }
        internal bool Calibrating;

        public double Counts { get { return Math.Round(SensorZero + SensorGain * Load); } }

        public double Weight { get { return (Counts - DeadLoadCounts) / CountsPerPound - Zero; } }

        internal double Reading()
        {
            return InMotion && Readings++ % 2 == 1 ? Weight + 0.05 : Weight;
        }

        /// <summary>Capacity in lb: the last three digits of the model.</summary>
        public double Capacity { get { return double.Parse(Model.Substring(Model.Length - 3), CultureInfo.InvariantCulture); } }
    }

    public class Board
    {
        public Board(string id, int channels, string model)
        {
            Id = id;
            Model = model;
            Revision = "V1.6";
            CalibrationWeight = 10;
            Channels = Enumerable.Range(0, channels).Select(i => new ScaleChannel
            {
                Connected = true, Model = model, CalibrationWeight = 10, DeadLoadCounts = ScaleChannel.SensorZero,
                CountsPerPound = ScaleChannel.SensorGain, InitialCalCount = ScaleChannel.SensorZero + 10 * ScaleChannel.SensorGain
            }).ToList();
        }

        public string Id { get; set; }
        public string Model { get; set; }
        public string Revision { get; set; }
        public double CalibrationWeight { get; set; }
        public List<ScaleChannel> Channels { get; private set; }
        public int Resets { get; internal set; }
    }

    public class ScaleBus : IDisposable
    {
        public const byte Head = 0xF2, End = 0xF3;
        const byte NoLoadCell = 1, InMotion = 3, CommandError = 6;

        readonly SerialPort port;
        readonly object sync = new object();
        readonly List<string> history = new List<string>();
        volatile bool running = true;
        readonly Thread reader;

        public ScaleBus(string portName, params Board[] boards)
        {
            Boards = boards.ToList();
            port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One) { ReadTimeout = 100 };
            port.Open();
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
        }

        public List<Board> Boards { get; private set; }

        public event Action<string> Log;

        public bool CorruptNextCommand { get; set; }
        public bool CorruptNextReply { get; set; }

        public Board this[string id] { get { lock (sync) return Boards.FirstOrDefault(b => b.Id == id); } }

        /// <summary>Each command taken, as its ASCII ("W01012"), "bad crc" for a rejected frame.</summary>
        public string[] History() { lock (sync) return history.ToArray(); }

        public static byte[] Frame(string ascii)
        {
            var bytes = new List<byte> { Head, (byte)(ascii.Length + 2) };
            bytes.AddRange(Encoding.ASCII.GetBytes(ascii));
            byte crc = 0;
            for (int i = 1; i < bytes.Count; i++) crc ^= bytes[i];
            bytes.Add(crc);
            bytes.Add(End);
            return bytes.ToArray();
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
                if (frame.Count == 0 && b != Head)
                    continue;
                frame.Add((byte)b);
                // HEAD, len, then len - 1 bytes (ASCII and CRC), then END: read by length, since the CRC
                // may itself be F2 or F3.
                if (frame.Count >= 2 && frame.Count == frame[1] + 2)
                {
                    if (b == End && frame[1] >= 3)
                        lock (sync)
                        {
                            byte[] taken = frame.ToArray();
                            if (CorruptNextCommand)
                            {
                                CorruptNextCommand = false;
                                taken[taken.Length - 2] ^= 0x01;
                            }
                            Take(taken);
                        }
                    else
                        Write("dropped " + BitConverter.ToString(frame.ToArray()));
                    frame.Clear();
                }
            }
        }

        void Take(byte[] frame)
        {
            int len = frame[1];
            string ascii = Encoding.ASCII.GetString(frame, 2, len - 2);
            byte crc = 0;
            for (int i = 1; i < len; i++) crc ^= frame[i];
            char letter = char.ToLowerInvariant(ascii[0]);
            if (crc != frame[len])
            {
                history.Add("bad crc");
                Write("bad crc " + ascii);
                Answer(letter + (letter == 'w' ? "E" + CommandError : "E" + (char)CommandError));
                return;
            }
            history.Add(ascii);
            Write("command " + ascii);
            string reply = Execute(ascii);
            if (reply != null)
                Answer(reply);
        }

        string Execute(string a)
        {
            char c = a[0];
            char r = char.ToLowerInvariant(c);
            if (c == 'A')
                return Boards.Count > 0 ? "a" + Boards[0].Id : null;
            if (a.Length < 5)
                return r + Error(CommandError);
            Board board = Boards.FirstOrDefault(b => b.Id == a.Substring(1, 4));
            string rest = a.Substring(5);
            if (c == 'S')
            {
                if (Boards.Count == 0) return null;
                Boards[0].Id = a.Substring(1, 4);
                return "s" + Boards[0].Id;
            }
            if (board == null)
                return null;
            switch (c)
            {
                case 'T':
                    return "t" + board.Channels.Count + string.Concat(board.Channels.Select(Block));
                case 'Q': return "q" + board.Model;
                case 'M':
                    if (rest.Length != 6) return r + Error(CommandError);
                    board.Model = rest;
                    board.Channels.ForEach(ch => ch.Model = rest);
                    return "m" + rest;
                case 'B':
                    board.CalibrationWeight = Number(rest);
                    return "b" + Pounds(board.CalibrationWeight);
                case 'O': return "o" + Pounds(board.CalibrationWeight);
                case 'I':
                    if (rest.Length != 4) return r + Error(CommandError);
                    board.Id = rest;
                    return "i" + rest;
                case 'V': return "v" + board.Revision;
                case 'R':
                    board.Resets++;
                    board.Channels.ForEach(ch => { ch.InMotion = false; ch.Calibrating = false; });
                    return "rR";
            }
            if (rest.Length < 1 || !char.IsDigit(rest[0]))
                return r + Error(CommandError);
            int n = rest[0] - '0';
            string data = rest.Substring(1);
            if (n >= board.Channels.Count || !board.Channels[n].Connected)
                return c == 'W' ? "wE" + NoLoadCell : r + Error(NoLoadCell);
            ScaleChannel channel = board.Channels[n];
            switch (c)
            {
                case 'W':
                    return "w" + Reading(channel);
                case 'Z':
                    if (channel.InMotion) return "z" + Error(InMotion);
                    channel.Zero += channel.Weight;
                    return "zZ";
                case 'H': return "h" + channel.Model;
                case 'G':
                    if (data.Length != 6) return r + Error(CommandError);
                    channel.Model = data;
                    return "g" + data;
                case 'P':
                    channel.CalibrationWeight = Number(data);
                    return "p" + Pounds(channel.CalibrationWeight);
                case 'U': return "u" + Pounds(channel.CalibrationWeight);
                case 'Y': return "y" + n + Count(channel.Counts);
                case 'L': return "l" + n + Count(channel.InitialCalCount);
                case 'C':
                    channel.Calibrating = true;
                    return "cU";
                case 'E':
                    if (!channel.Calibrating) return "e" + Error(CommandError);
                    if (channel.InMotion) return "e" + Error(InMotion);
                    channel.DeadLoadCounts = channel.Counts;
                    return "eF";
                case 'F':
                    if (!channel.Calibrating || channel.CalibrationWeight <= 0) return "f" + Error(CommandError);
                    if (channel.InMotion) return "f" + Error(InMotion);
                    channel.CountsPerPound = (channel.Counts - channel.DeadLoadCounts) / channel.CalibrationWeight;
                    channel.InitialCalCount = channel.Counts;
                    channel.Zero = 0;
                    channel.Calibrating = false;
                    return "fC";
            }
            return r + Error(CommandError);
        }

        static string Error(byte number) { return "E" + (char)number; }

        static string Reading(ScaleChannel channel)
        {
            double weight = channel.Reading();
            char status = channel.InMotion ? 'M' : weight > channel.Capacity ? 'C' : ' ';
            return weight.ToString("+0000.000;-0000.000", CultureInfo.InvariantCulture) + status;
        }

        static string Block(ScaleChannel channel)
        {
            return !channel.Connected ? "E" + NoLoadCell.ToString("00000000") + " " : Reading(channel);
        }

        static string Pounds(double value) { return value.ToString("00000", CultureInfo.InvariantCulture); }

        static string Count(double value) { return ((long)value).ToString("0000000000", CultureInfo.InvariantCulture); }

        static double Number(string text)
        {
            double value;
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        void Answer(string ascii)
        {
            byte[] bytes = Frame(ascii);
            if (CorruptNextReply)
            {
                CorruptNextReply = false;
                bytes[bytes.Length - 2] ^= 0x01;
            }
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
