// Stand-in for an LLRP 1.0.1 RFID reader: a TCP server on a loopback address (port 5084 by default)
// that parses the client's binary messages and answers from its own state. It keeps ROSpecs and
// AccessSpecs as the client adds and enables them, inventories the tags in its field while a ROSpec
// is active and sends RO_ACCESS_REPORTs with the fields the ROSpec selects, runs the AccessSpecs on
// matching tags (reads and writes their user memory), sends keepalives as configured, sets its GPOs
// and refuses what it cannot do with an LLRPStatus error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns.LLRP
{
    public class LLRPReader : IDisposable
    {
        // Status codes (LLRPStatus).
        const int Success = 0, ParameterError = 100, FieldError = 101, UnsupportedMessage = 109, UnsupportedVersion = 110;
        // C1G2 op results.
        const int OpSuccess = 0, WriteOverrun = 1, WriteNonspecific = 4, ReadNonspecific = 1;

        public const int UserWords = 32;
        public const int PowerLevels = 81;
        public const int GpoPorts = 4;
        const int HopTableId = 1;

        class Tag
        {
            public string Epc;
            public bool[] EpcBits;
            public ushort[] User = new ushort[UserWords];
            public ushort Antenna;
            public sbyte Rssi;
            public DateTime FirstSeen;
            public int SeenCount;
        }

        class RoSpec
        {
            public uint Id;
            public byte[] Raw;
            public int State; // 0 disabled, 1 inactive, 2 active
            public int StartTrigger;
            public int ReportTrigger;
            public int N;
            public int Selector;
            public int InventoryParameterSpecId;
        }

        class Op
        {
            public int Type; // 341 read, 342 write
            public int OpSpecId, MB, WordPointer, WordCount;
            public ushort[] Data;
        }

        class AccessSpec
        {
            public uint Id, RoSpecId;
            public ushort Antenna;
            public byte[] Raw;
            public bool Active;
            public int StopTrigger, OperationCount, Done;
            public int MB, Pointer;
            public bool Match;
            public bool[] Mask, Data;
            public List<Op> Ops = new List<Op>();
        }

        readonly TcpListener listener;
        readonly object sync = new object();
        readonly object sendLock = new object();
        readonly List<Tag> tags = new List<Tag>();
        readonly List<RoSpec> roSpecs = new List<RoSpec>();
        readonly List<AccessSpec> accessSpecs = new List<AccessSpec>();
        readonly bool[] gpo = new bool[GpoPorts + 1];
        readonly Dictionary<int, int> antennaPower = new Dictionary<int, int>();
        readonly Timer keepaliveTimer, inventoryTimer;
        TcpClient session;
        Stream sessionStream;
        uint nextMessageId = 0x10000;
        bool disposed;

        public event Action<string> Log;

        /// <summary>When false the reader stops sending the keepalives it was configured to send.</summary>
        public bool SendKeepalives { get; set; }

        public int Connections { get; private set; }

        public int KeepaliveAcks { get; private set; }

        public LLRPReader(string address = "127.0.0.1", int port = 5084)
        {
            SendKeepalives = true;
            keepaliveTimer = new Timer(_ => SendKeepalive());
            inventoryTimer = new Timer(_ => InventoryRound());
            listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        /// <summary>Puts a tag into the reader's field.</summary>
        public void AddTag(string epcHex, ushort[] userMemory, ushort antenna = 1, sbyte rssi = -48)
        {
            var t = new Tag { Epc = epcHex.ToUpperInvariant(), EpcBits = HexBits(epcHex), Antenna = antenna, Rssi = rssi };
            Array.Copy(userMemory, t.User, Math.Min(userMemory.Length, UserWords));
            lock (sync) tags.Add(t);
        }

        /// <summary>Takes a tag out of the reader's field (every antenna it was on).</summary>
        public void RemoveTag(string epcHex)
        {
            lock (sync) tags.RemoveAll(t => t.Epc == epcHex.ToUpperInvariant());
        }

        public ushort[] UserMemory(string epcHex)
        {
            lock (sync) return tags.First(t => t.Epc == epcHex.ToUpperInvariant()).User.ToArray();
        }

        public bool Gpo(int port)
        {
            lock (sync) return gpo[port];
        }

        /// <summary>Two characters a word, high byte first.</summary>
        public static ushort[] TextToWords(string text)
        {
            var words = new ushort[(text.Length + 1) / 2];
            for (int i = 0; i < text.Length; i++)
                words[i / 2] |= (ushort)((text[i] & 0xFF) << (i % 2 == 0 ? 8 : 0));
            return words;
        }

        /// <summary>Transmit power of table index i (1-based), in hundredths of a dBm: 10.00 to 30.00 dBm.</summary>
        public static int PowerOfIndex(int index) { return 1000 + (index - 1) * 25; }

        public void Dispose()
        {
            lock (sync) disposed = true;
            keepaliveTimer.Dispose();
            inventoryTimer.Dispose();
            listener.Stop();
            CloseSession();
        }

        void Say(string line) { Log?.Invoke(line); }

        // ---------------- connection ----------------

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                c.NoDelay = true;
                bool busy;
                lock (sync) busy = session != null;
                if (busy)
                {
                    // One client at a time: the newcomer is told and dropped.
                    var s = c.GetStream();
                    var f = Frame(63, NextId(), ConnectionEvent(2));
                    s.Write(f, 0, f.Length);
                    c.Close();
                    continue;
                }
                lock (sync)
                {
                    session = c;
                    sessionStream = c.GetStream();
                    Connections++;
                }
                Say("client connected");
                Send(Frame(63, NextId(), ConnectionEvent(0)));
                new Thread(() => Serve(c)) { IsBackground = true }.Start();
            }
        }

        byte[] ConnectionEvent(int status)
        {
            var w = new Writer();
            int data = w.Begin(246);
            int ts = w.Begin(128);
            w.U64((ulong)(DateTime.UtcNow - new DateTime(1970, 1, 1)).Ticks / 10);
            w.End(ts);
            int ev = w.Begin(256);
            w.U16(status);
            w.End(ev);
            w.End(data);
            return w.ToArray();
        }

        void Serve(TcpClient c)
        {
            var s = c.GetStream();
            try
            {
                var header = new byte[10];
                while (ReadFully(s, header, 0, 10))
                {
                    int length = (int)U32(header, 2);
                    var frame = new byte[length];
                    Array.Copy(header, frame, 10);
                    if (!ReadFully(s, frame, 10, length - 10)) break;
                    if (!Handle(frame, c, s)) break;
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            lock (sync)
            {
                if (session == c) { session = null; sessionStream = null; }
            }
            c.Close();
            Say("client gone");
        }

        void CloseSession()
        {
            TcpClient c;
            lock (sync) { c = session; session = null; sessionStream = null; }
            if (c != null) c.Close();
        }

        uint NextId() { lock (sync) return nextMessageId++; }

        void Send(byte[] frame)
        {
            Stream s;
            lock (sync) s = sessionStream;
            if (s == null) return;
            try
            {
                lock (sendLock) s.Write(frame, 0, frame.Length);
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        // ---------------- messages ----------------

        /// <summary>Answers one message; false when the connection is to close.</summary>
        bool Handle(byte[] f, TcpClient c, Stream s)
        {
            int version = (f[0] >> 2) & 7;
            int type = U16(f, 0) & 0x3FF;
            uint id = U32(f, 6);
            if (version != 1)
            {
                Send(Frame(100, id, Status(UnsupportedVersion, "Only LLRP version 1 is spoken here")));
                return true;
            }
            Say("received message type " + type + " id " + id);
            var body = Parse(f, type == 3 ? 11 : 10, f.Length); // SET_READER_CONFIG has a one-byte field first
            switch (type)
            {
                case 1: Send(Frame(11, id, Capabilities(f[10]))); break;
                case 2: Send(Frame(12, id, ReaderConfig())); break;
                case 3: Send(Frame(13, id, SetReaderConfig(body))); break;
                case 14:
                    // The session ends before the answer goes out, so the client may connect again at once.
                    lock (sync)
                    {
                        if (session == c) { session = null; sessionStream = null; }
                    }
                    var bye = Frame(4, id, Status(Success, ""));
                    lock (sendLock) s.Write(bye, 0, bye.Length);
                    return false;
                case 20: Send(Frame(30, id, AddRoSpec(body))); break;
                case 21: Send(Frame(31, id, OnRoSpecs(U32(f, 10), r => roSpecs.Remove(r)))); break;
                case 24: Send(Frame(34, id, OnRoSpecs(U32(f, 10), r => r.State = r.StartTrigger == 1 ? 2 : 1))); break;
                case 25: Send(Frame(35, id, OnRoSpecs(U32(f, 10), r => r.State = 0))); break;
                case 26: Send(Frame(36, id, GetRoSpecs())); break;
                case 40: Send(Frame(50, id, AddAccessSpec(body))); break;
                case 41: Send(Frame(51, id, OnAccessSpecs(U32(f, 10), a => accessSpecs.Remove(a)))); break;
                case 42: Send(Frame(52, id, OnAccessSpecs(U32(f, 10), a => a.Active = true))); break;
                case 43: Send(Frame(53, id, OnAccessSpecs(U32(f, 10), a => a.Active = false))); break;
                case 44: Send(Frame(54, id, GetAccessSpecs())); break;
                case 60: Send(Frame(61, id, new byte[0])); break; // reports go out as they happen: nothing is buffered
                case 72: lock (sync) KeepaliveAcks++; break;
                default: Send(Frame(100, id, Status(UnsupportedMessage, "Message type " + type + " is not supported"))); break;
            }
            UpdateInventoryTimer();
            return true;
        }

        byte[] Capabilities(int requestedData)
        {
            var w = new Writer();
            w.Raw(Status(Success, ""));
            if (requestedData == 0 || requestedData == 3)
            {
                int reg = w.Begin(143);
                w.U16(840);  // country code
                w.U16(1);    // US FCC part 15
                int uhf = w.Begin(144);
                for (int i = 1; i <= PowerLevels; i++)
                {
                    int e = w.Begin(145);
                    w.U16(i);
                    w.U16(PowerOfIndex(i));
                    w.End(e);
                }
                int fi = w.Begin(146);
                w.U8(0x80); // hopping
                int hop = w.Begin(147);
                w.U8(HopTableId);
                w.U8(0);
                w.U16(50);
                for (int i = 0; i < 50; i++) w.U32(902750u + 500u * (uint)i);
                w.End(hop);
                w.End(fi);
                w.End(uhf);
                w.End(reg);
            }
            return w.ToArray();
        }

        byte[] ReaderConfig()
        {
            var w = new Writer();
            w.Raw(Status(Success, ""));
            for (int a = 1; a <= 4; a++)
            {
                int p = w.Begin(221);
                w.U8(0x80); // connected
                w.U16(a);
                w.U16(0);   // gain
                w.End(p);
            }
            return w.ToArray();
        }

        byte[] SetReaderConfig(List<Parameter> ps)
        {
            var gpoWrites = new List<Tuple<int, bool>>();
            var powers = new Dictionary<int, int>();
            int? keepaliveType = null;
            uint keepalivePeriod = 0;
            foreach (var p in ps)
            {
                if (p.Type == 222)
                {
                    int antenna = U16(p.B, p.V);
                    if (antenna > 4) return Status(ParameterError, "AntennaConfiguration: no antenna " + antenna + " on this reader");
                    foreach (var sub in Parse(p.B, p.V + 2, p.End).Where(x => x.Type == 224))
                    {
                        int hopTable = U16(sub.B, sub.V), power = U16(sub.B, sub.V + 4);
                        if (hopTable != HopTableId) return Status(ParameterError, "RFTransmitter: no hop table " + hopTable);
                        if (power < 1 || power > PowerLevels)
                            return Status(ParameterError, "RFTransmitter: TransmitPower index " + power + " is not in the power table (1-" + PowerLevels + ")");
                        powers[antenna] = power;
                    }
                }
                else if (p.Type == 220)
                {
                    keepaliveType = p.B[p.V];
                    keepalivePeriod = U32(p.B, p.V + 1);
                }
                else if (p.Type == 219)
                {
                    int port = U16(p.B, p.V);
                    if (port < 1 || port > GpoPorts) return Status(ParameterError, "GPOWriteData: no GPO port " + port);
                    gpoWrites.Add(Tuple.Create(port, (p.B[p.V + 2] & 0x80) != 0));
                }
            }
            lock (sync)
            {
                foreach (var g in gpoWrites) { gpo[g.Item1] = g.Item2; Say("GPO " + g.Item1 + (g.Item2 ? " on" : " off")); }
                foreach (var kv in powers) antennaPower[kv.Key] = kv.Value;
            }
            if (keepaliveType.HasValue)
            {
                if (keepaliveType == 1 && keepalivePeriod > 0) keepaliveTimer.Change(keepalivePeriod, keepalivePeriod);
                else keepaliveTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
            return Status(Success, "");
        }

        void SendKeepalive()
        {
            if (SendKeepalives) Send(Frame(62, NextId(), new byte[0]));
        }

        byte[] AddRoSpec(List<Parameter> body)
        {
            var p = body.FirstOrDefault(x => x.Type == 177);
            if (p == null) return Status(ParameterError, "ADD_ROSPEC without a ROSpec");
            var r = new RoSpec { Id = U32(p.B, p.V), Raw = p.Bytes() };
            int state = p.B[p.V + 5];
            if (r.Id == 0) return Status(FieldError, "ROSpecID 0 is reserved");
            if (state != 0) return Status(FieldError, "A new ROSpec must be disabled");
            foreach (var sub in Parse(p.B, p.V + 6, p.End))
            {
                if (sub.Type == 178)
                {
                    var start = Parse(sub.B, sub.V, sub.End).FirstOrDefault(x => x.Type == 179);
                    if (start != null) r.StartTrigger = start.B[start.V];
                }
                else if (sub.Type == 237)
                {
                    r.ReportTrigger = sub.B[sub.V];
                    r.N = U16(sub.B, sub.V + 1);
                    var sel = Parse(sub.B, sub.V + 3, sub.End).FirstOrDefault(x => x.Type == 238);
                    if (sel != null) r.Selector = U16(sel.B, sel.V);
                }
                else if (sub.Type == 183)
                {
                    int n = U16(sub.B, sub.V);
                    var ips = Parse(sub.B, sub.V + 2 + 2 * n, sub.End).FirstOrDefault(x => x.Type == 186);
                    if (ips != null) r.InventoryParameterSpecId = U16(ips.B, ips.V);
                }
            }
            lock (sync)
            {
                if (roSpecs.Any(x => x.Id == r.Id)) return Status(FieldError, "ROSpec " + r.Id + " already exists");
                roSpecs.Add(r);
            }
            return Status(Success, "");
        }

        /// <summary>Applies the change to the ROSpec with the ID, or to all of them for ID 0.</summary>
        byte[] OnRoSpecs(uint id, Action<RoSpec> change)
        {
            lock (sync)
            {
                var chosen = roSpecs.Where(r => id == 0 || r.Id == id).ToList();
                if (id != 0 && chosen.Count == 0) return Status(FieldError, "No ROSpec " + id);
                chosen.ForEach(change);
            }
            return Status(Success, "");
        }

        byte[] GetRoSpecs()
        {
            var w = new Writer();
            w.Raw(Status(Success, ""));
            lock (sync)
                foreach (var r in roSpecs)
                {
                    var raw = (byte[])r.Raw.Clone();
                    raw[4 + 5] = (byte)r.State;
                    w.Raw(raw);
                }
            return w.ToArray();
        }

        byte[] AddAccessSpec(List<Parameter> body)
        {
            var p = body.FirstOrDefault(x => x.Type == 207);
            if (p == null) return Status(ParameterError, "ADD_ACCESSSPEC without an AccessSpec");
            var a = new AccessSpec
            {
                Id = U32(p.B, p.V),
                Antenna = (ushort)U16(p.B, p.V + 4),
                Active = (p.B[p.V + 7] & 0x80) != 0,
                RoSpecId = U32(p.B, p.V + 8),
                Raw = p.Bytes(),
                Match = true,
                Mask = new bool[0],
                Data = new bool[0],
            };
            if (a.Id == 0) return Status(FieldError, "AccessSpecID 0 is reserved");
            if (a.Active) return Status(FieldError, "A new AccessSpec must be disabled");
            foreach (var sub in Parse(p.B, p.V + 12, p.End))
            {
                if (sub.Type == 208)
                {
                    a.StopTrigger = sub.B[sub.V];
                    a.OperationCount = U16(sub.B, sub.V + 1);
                }
                else if (sub.Type == 209)
                {
                    foreach (var cmd in Parse(sub.B, sub.V, sub.End))
                    {
                        if (cmd.Type == 338)
                        {
                            var target = Parse(cmd.B, cmd.V, cmd.End).FirstOrDefault(x => x.Type == 339);
                            if (target == null) continue;
                            a.MB = target.B[target.V] >> 6;
                            a.Match = (target.B[target.V] & 0x20) != 0;
                            a.Pointer = U16(target.B, target.V + 1);
                            int at = target.V + 3;
                            a.Mask = Bits(target.B, ref at);
                            a.Data = Bits(target.B, ref at);
                        }
                        else if (cmd.Type == 341 || cmd.Type == 342)
                        {
                            var op = new Op { Type = cmd.Type, OpSpecId = U16(cmd.B, cmd.V), MB = cmd.B[cmd.V + 6] >> 6, WordPointer = U16(cmd.B, cmd.V + 7) };
                            if (cmd.Type == 341) op.WordCount = U16(cmd.B, cmd.V + 9);
                            else
                            {
                                int n = U16(cmd.B, cmd.V + 9);
                                op.Data = new ushort[n];
                                for (int i = 0; i < n; i++) op.Data[i] = (ushort)U16(cmd.B, cmd.V + 11 + 2 * i);
                            }
                            a.Ops.Add(op);
                        }
                    }
                }
            }
            lock (sync)
            {
                if (accessSpecs.Any(x => x.Id == a.Id)) return Status(FieldError, "AccessSpec " + a.Id + " already exists");
                accessSpecs.Add(a);
            }
            return Status(Success, "");
        }

        byte[] OnAccessSpecs(uint id, Action<AccessSpec> change)
        {
            lock (sync)
            {
                var chosen = accessSpecs.Where(a => id == 0 || a.Id == id).ToList();
                if (id != 0 && chosen.Count == 0) return Status(FieldError, "No AccessSpec " + id);
                chosen.ForEach(change);
            }
            return Status(Success, "");
        }

        byte[] GetAccessSpecs()
        {
            var w = new Writer();
            w.Raw(Status(Success, ""));
            lock (sync)
                foreach (var a in accessSpecs)
                {
                    var raw = (byte[])a.Raw.Clone();
                    raw[4 + 7] = (byte)(a.Active ? 0x80 : 0);
                    w.Raw(raw);
                }
            return w.ToArray();
        }

        // ---------------- inventory ----------------

        void UpdateInventoryTimer()
        {
            lock (sync)
            {
                if (disposed) return;
                bool active = roSpecs.Any(r => r.State == 2);
                inventoryTimer.Change(active ? 50 : Timeout.Infinite, active ? 200 : Timeout.Infinite);
            }
        }

        /// <summary>One pass over the tags in the field for each active ROSpec.</summary>
        void InventoryRound()
        {
            var reports = new List<byte[]>();
            lock (sync)
            {
                foreach (var r in roSpecs.Where(x => x.State == 2).ToList())
                {
                    var batch = new List<byte[]>();
                    foreach (var t in tags)
                    {
                        if (t.SeenCount == 0) t.FirstSeen = DateTime.UtcNow;
                        t.SeenCount++;
                        batch.Add(TagReport(r, t));
                        if (r.N > 0 && batch.Count >= r.N)
                        {
                            reports.Add(Concat(batch));
                            batch.Clear();
                        }
                    }
                    if (batch.Count > 0) reports.Add(Concat(batch));
                }
            }
            foreach (var body in reports) Send(Frame(61, NextId(), body));
        }

        byte[] TagReport(RoSpec r, Tag t)
        {
            var w = new Writer();
            int at = w.Begin(240);
            if (t.EpcBits.Length == 96)
            {
                w.U8(0x80 | 13);
                w.Raw(BitsToBytes(t.EpcBits));
            }
            else
            {
                int e = w.Begin(241);
                w.U16(t.EpcBits.Length);
                w.Raw(BitsToBytes(t.EpcBits));
                w.End(e);
            }
            Func<int, bool> on = bit => (r.Selector & (0x8000 >> bit)) != 0;
            ulong now = (ulong)(DateTime.UtcNow - new DateTime(1970, 1, 1)).Ticks / 10;
            if (on(0)) { w.U8(0x80 | 9); w.U32(r.Id); }
            if (on(1)) { w.U8(0x80 | 14); w.U16(1); }
            if (on(2)) { w.U8(0x80 | 10); w.U16(r.InventoryParameterSpecId); }
            if (on(3)) { w.U8(0x80 | 1); w.U16(t.Antenna); }
            if (on(5)) { w.U8(0x80 | 6); w.U8((byte)t.Rssi); }
            if (on(4)) { w.U8(0x80 | 7); w.U16(1); }
            if (on(6)) { w.U8(0x80 | 2); w.U64((ulong)(t.FirstSeen - new DateTime(1970, 1, 1)).Ticks / 10); }
            if (on(7)) { w.U8(0x80 | 4); w.U64(now); }
            if (on(8)) { w.U8(0x80 | 8); w.U16(Math.Min(t.SeenCount, 0xFFFF)); }

            var results = new Writer();
            uint accessSpecId = Access(r, t, results);
            if (on(9)) { w.U8(0x80 | 16); w.U32(accessSpecId); }
            w.Raw(results.ToArray());
            w.End(at);
            return w.ToArray();
        }

        /// <summary>Runs the first active AccessSpec that targets the tag; its results go to w.</summary>
        uint Access(RoSpec r, Tag t, Writer w)
        {
            var a = accessSpecs.FirstOrDefault(x => x.Active && (x.RoSpecId == 0 || x.RoSpecId == r.Id)
                                                    && (x.Antenna == 0 || x.Antenna == t.Antenna) && Targets(x, t));
            if (a == null) return 0;
            foreach (var op in a.Ops)
            {
                if (op.Type == 342)
                {
                    int result = OpSuccess, written = 0;
                    if (op.MB != 3) result = WriteNonspecific;
                    else if (op.WordPointer + op.Data.Length > UserWords) result = WriteOverrun;
                    else
                    {
                        Array.Copy(op.Data, 0, t.User, op.WordPointer, op.Data.Length);
                        written = op.Data.Length;
                        Say("tag " + t.Epc + ": " + written + " user words written");
                    }
                    int p = w.Begin(350);
                    w.U8(result);
                    w.U16(op.OpSpecId);
                    w.U16(written);
                    w.End(p);
                }
                else
                {
                    int count = op.WordCount == 0 ? UserWords - op.WordPointer : op.WordCount;
                    bool ok = op.MB == 3 && op.WordPointer + count <= UserWords;
                    int p = w.Begin(349);
                    w.U8(ok ? OpSuccess : ReadNonspecific);
                    w.U16(op.OpSpecId);
                    w.U16(ok ? count : 0);
                    if (ok) for (int i = 0; i < count; i++) w.U16(t.User[op.WordPointer + i]);
                    w.End(p);
                }
            }
            a.Done++;
            if (a.StopTrigger == 1 && a.Done >= a.OperationCount) accessSpecs.Remove(a);
            return a.Id;
        }

        /// <summary>Compares the masked bits of the target memory bank with the tag's (EPC bank: CRC, PC, EPC).</summary>
        static bool Targets(AccessSpec a, Tag t)
        {
            bool[] bank;
            if (a.MB == 1)
            {
                var pc = new bool[32];
                int words = t.EpcBits.Length / 16;
                for (int i = 0; i < 5; i++) pc[16 + i] = ((words >> (4 - i)) & 1) != 0;
                bank = pc.Concat(t.EpcBits).ToArray();
            }
            else if (a.MB == 3) bank = t.User.SelectMany(u => Enumerable.Range(0, 16).Select(i => ((u >> (15 - i)) & 1) != 0)).ToArray();
            else bank = new bool[0];
            bool same = true;
            for (int i = 0; i < a.Mask.Length && same; i++)
            {
                if (!a.Mask[i]) continue;
                int at = a.Pointer + i;
                same = at < bank.Length && i < a.Data.Length && bank[at] == a.Data[i];
            }
            return same == a.Match;
        }

        // ---------------- wire ----------------

        /// <summary>One parsed parameter: its type, where its fields start and where it ends.</summary>
        class Parameter
        {
            public int Type, Start, V, End;
            public byte[] B;

            public byte[] Bytes()
            {
                var b = new byte[End - Start];
                Array.Copy(B, Start, b, 0, b.Length);
                return b;
            }
        }

        static readonly int[] TvLength = { 0, 2, 8, 8, 8, 8, 1, 2, 2, 4, 2, 2, 2, 12, 2, 2, 4, 2, 4 };

        /// <summary>The parameters from pos to end, or null when they don't parse.</summary>
        static List<Parameter> Parse(byte[] b, int pos, int end)
        {
            var list = new List<Parameter>();
            try
            {
                while (pos < end)
                {
                    if ((b[pos] & 0x80) != 0)
                    {
                        int type = b[pos] & 0x7F;
                        list.Add(new Parameter { Type = type, Start = pos, V = pos + 1, End = pos + 1 + TvLength[type], B = b });
                    }
                    else
                    {
                        int len = U16(b, pos + 2);
                        if (len < 4) return list;
                        list.Add(new Parameter { Type = U16(b, pos) & 0x3FF, Start = pos, V = pos + 4, End = pos + len, B = b });
                    }
                    pos = list[list.Count - 1].End;
                }
            }
            catch (IndexOutOfRangeException) { }
            return list;
        }

        static bool[] Bits(byte[] b, ref int at)
        {
            int n = U16(b, at);
            at += 2;
            var bits = new bool[n];
            for (int i = 0; i < n; i++) bits[i] = (b[at + i / 8] & (0x80 >> (i % 8))) != 0;
            at += (n + 7) / 8;
            return bits;
        }

        static bool[] HexBits(string hex)
        {
            return hex.SelectMany(c => { int v = Convert.ToInt32(c.ToString(), 16); return Enumerable.Range(0, 4).Select(i => ((v >> (3 - i)) & 1) != 0); }).ToArray();
        }

        static byte[] BitsToBytes(bool[] bits)
        {
            var b = new byte[(bits.Length + 7) / 8];
            for (int i = 0; i < bits.Length; i++) if (bits[i]) b[i / 8] |= (byte)(0x80 >> (i % 8));
            return b;
        }

        static byte[] Concat(List<byte[]> parts) { return parts.SelectMany(p => p).ToArray(); }

        static int U16(byte[] b, int at) { return (b[at] << 8) | b[at + 1]; }

        static uint U32(byte[] b, int at) { return ((uint)U16(b, at) << 16) | (uint)U16(b, at + 2); }

        static byte[] Status(int code, string description)
        {
            var w = new Writer();
            int at = w.Begin(287);
            w.U16(code);
            var text = Encoding.UTF8.GetBytes(description);
            w.U16(text.Length);
            w.Raw(text);
            w.End(at);
            return w.ToArray();
        }

        static byte[] Frame(int type, uint id, byte[] body)
        {
            var w = new Writer();
            w.U16((1 << 10) | type);
            w.U32((uint)(10 + body.Length));
            w.U32(id);
            w.Raw(body);
            return w.ToArray();
        }

        static bool ReadFully(Stream s, byte[] buf, int offset, int count)
        {
            while (count > 0)
            {
                int n = s.Read(buf, offset, count);
                if (n <= 0) return false;
                offset += n;
                count -= n;
            }
            return true;
        }

        class Writer
        {
            readonly MemoryStream ms = new MemoryStream();

            public void U8(int v) { ms.WriteByte((byte)v); }
            public void U16(int v) { U8(v >> 8); U8(v); }
            public void U32(uint v) { U16((int)(v >> 16)); U16((int)(v & 0xFFFF)); }
            public void U64(ulong v) { U32((uint)(v >> 32)); U32((uint)v); }
            public void Raw(byte[] b) { ms.Write(b, 0, b.Length); }

            public int Begin(int type)
            {
                int at = (int)ms.Position;
                U16(type);
                U16(0);
                return at;
            }

            public void End(int at)
            {
                var buf = ms.GetBuffer();
                int len = (int)ms.Position - at;
                buf[at + 2] = (byte)(len >> 8);
                buf[at + 3] = (byte)len;
            }

            public byte[] ToArray() { return ms.ToArray(); }
        }
    }
}
