// Stand-in for the Matrix/FlipTop drawer controller: a TCP server on 127.0.0.1 that reads the host's
// STX..ETX frames, acknowledges each frame whose checksum holds, and answers from its own drawer state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIns.Ralnotro
{
    public class MatrixController : IDisposable
    {
        const byte STX = 0x02, ETX = 0x03, ACK = 0x06;
        const byte OpenBin = 0x05, OpenAllBins = 0x06, OpenSingleDrawer = 0x0A, Reset = 0x1E, StatusRequest = 0x2D,
            ClearBuffer = 0x2E, CtrlVersionRequest = 0x2F, PreOpenGridBins = 0x3A, OpenGridCompartments = 0x3B,
            DrawersStatusRequest = 0x49;
        const byte Ready = 0x3C, DrawerOpen = 0x3D, DrawerClosed = 0x3E, DrawerRemainedClosed = 0x41, Reject = 0x46, Error = 0x47, Status = 0x50,
            CtrlVersion = 0x51, DrawersStatus = 0x59;
        public const byte Version = 1, CpuFirmware = 2, DistFirmware = 3;

        readonly TcpListener listener;
        readonly bool[] open;
        readonly HashSet<int> leftShut = new HashSet<int>();
        readonly List<byte> unacked = new List<byte>();
        readonly object sync = new object();
        Stream stream;
        byte nextNum = 0;

        public int Port { get; private set; }
        public event Action<string> Log;

        public MatrixController(int port, int drawers)
        {
            open = new bool[drawers];
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public bool IsOpen(int drawer) { lock (sync) return open[drawer]; }

        /// <summary>The user shuts a drawer: the controller reports DrawerClosed.</summary>
        public void CloseDrawer(int drawer)
        {
            lock (sync)
            {
                if (!open[drawer]) return;
                open[drawer] = false;
                SendData(DrawerClosed, drawer, 0, 0);
            }
        }

        /// <summary>Nobody pulls the drawer once it is released: the controller reports DrawerRemainedClosed.</summary>
        public void LeaveShut(int drawer)
        {
            lock (sync) leftShut.Add(drawer);
        }

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                Write("host connected");
                lock (sync) stream = client.GetStream();
                try { Serve(client.GetStream()); }
                catch (Exception ex) { Write("host gone: " + ex.Message); }
                client.Close();
            }
        }

        void Serve(Stream s)
        {
            while (true)
            {
                byte start = ReadByte(s);
                if (start == ACK)
                {
                    byte[] a = ReadBytes(s, 4);
                    lock (sync) unacked.Remove(a[0]);
                    Write("ACK " + a[0]);
                    continue;
                }
                if (start != STX) { Write("skipped byte " + start); continue; }
                byte[] head = ReadBytes(s, 2);
                int bodyLength = head[1] == OpenGridCompartments ? 5 + 33 : 5;
                byte[] body = new byte[bodyLength];
                body[0] = head[0]; body[1] = head[1];
                Array.Copy(ReadBytes(s, bodyLength - 2), 0, body, 2, bodyLength - 2);
                byte[] tail = ReadBytes(s, 2);
                if (tail[0] != Xor(body) || tail[1] != ETX)
                {
                    Write("bad frame " + BitConverter.ToString(body) + ", not acknowledged");
                    continue;
                }
                lock (sync)
                {
                    Send(new byte[] { ACK, body[0], 0, 0, ETX });
                    Handle(body);
                }
            }
        }

        void Handle(byte[] b)
        {
            byte id = b[1]; int drawer = b[2], col = b[3], row = b[4];
            Write(string.Format("command 0x{0:X2} drawer {1} col {2} row {3}", id, drawer, col, row));
            switch (id)
            {
                case OpenSingleDrawer:
                    if (drawer >= open.Length) SendReject(drawer, 2);
                    else if (open[drawer]) SendReject(drawer, 5);
                    else if (Array.IndexOf(open, true) >= 0) SendReject(drawer, 4);
                    else if (leftShut.Contains(drawer)) SendData(DrawerRemainedClosed, drawer, 0, 0);
                    else { open[drawer] = true; SendData(DrawerOpen, drawer, 0, 0); }
                    break;
                case OpenBin:
                case OpenAllBins:
                case PreOpenGridBins:
                case OpenGridCompartments:
                    if (drawer >= open.Length) SendReject(drawer, 2);
                    else if (id == OpenBin && col == 0) SendReject(drawer, 7);
                    else if (id == OpenBin && row == 0) SendReject(drawer, 8);
                    else SendData(Ready, drawer, col, row);
                    break;
                case Reset:
                    unacked.Clear();
                    for (int d = 0; d < open.Length; d++)
                        if (open[d]) SendData(Error, d, 0, 0, 205, 0); // drawer not closed after power up
                    break;
                case StatusRequest:
                    SendData(Status, unacked.Count & 0xFF, 0, 0, (byte)unacked.Count, (byte)(unacked.Count >> 8));
                    break;
                case ClearBuffer:
                    unacked.Clear();
                    break;
                case CtrlVersionRequest:
                    SendData(CtrlVersion, Version, CpuFirmware, DistFirmware, 0);
                    break;
                case DrawersStatusRequest:
                    int mask = 0;
                    for (int d = 0; d < open.Length && d < 16; d++)
                        if (open[d]) mask |= 1 << d;
                    SendData(DrawersStatus, open.Length, mask & 0xFF, mask >> 8);
                    break;
                default:
                    SendReject(drawer, 1);
                    break;
            }
        }

        void SendReject(int drawer, int reason)
        {
            SendData(Reject, drawer, 0, 0, (byte)reason, (byte)(reason >> 8));
        }

        /// <summary>STX, own command number, id, the given bytes, XOR checksum, ETX.</summary>
        void SendData(byte id, params int[] fields)
        {
            byte num = nextNum;
            nextNum = (byte)(nextNum >= 245 ? 0 : nextNum + 1);
            byte[] body = new byte[2 + fields.Length];
            body[0] = num; body[1] = id;
            for (int i = 0; i < fields.Length; i++) body[2 + i] = (byte)fields[i];
            byte[] frame = new byte[body.Length + 3];
            frame[0] = STX;
            body.CopyTo(frame, 1);
            frame[frame.Length - 2] = Xor(body);
            frame[frame.Length - 1] = ETX;
            unacked.Add(num);
            Send(frame);
        }

        void Send(byte[] frame)
        {
            if (stream == null) return;
            Write("send " + BitConverter.ToString(frame));
            try { stream.Write(frame, 0, frame.Length); }
            catch (Exception ex) { Write("send failed: " + ex.Message); }
        }

        static byte Xor(byte[] body)
        {
            byte x = 0;
            foreach (byte b in body) x ^= b;
            return x;
        }

        static byte ReadByte(Stream s)
        {
            int b = s.ReadByte();
            if (b < 0) throw new IOException("closed");
            return (byte)b;
        }

        static byte[] ReadBytes(Stream s, int n)
        {
            byte[] b = new byte[n];
            for (int got = 0; got < n; )
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0) throw new IOException("closed");
                got += r;
            }
            return b;
        }

        void Write(string line)
        {
            Action<string> log = Log;
            if (log != null) log(line);
        }

        public void Dispose()
        {
            listener.Stop();
            lock (sync) if (stream != null) stream.Close();
        }
    }
}
