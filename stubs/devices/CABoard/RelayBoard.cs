// Stand-in for the NCD-style relay board that 009 drives ("CABoard"), on the device end of a socat pty.
// Every command starts with 0xFE (254). Two command sets, as the board model is set:
//   TwoRelay (CABoard, 9600):  FE 00 / FE 01 relay 1 off / on, FE 02 / FE 03 relay 2 off / on,
//                              FE 06 mask (bit0 = relay 1, bit1 = relay 2). The board answers nothing.
//   ProXR (CABoard8/16/MultiOpen, 38400 or 9600): FE 19 hardware mode; FE n / FE n+8 (n 0-7) relay n off / on;
//                              FE n+16 status of relay n; FE 100+k b / FE 108+k b relay (b-1)*8+k off / on;
//                              FE 1A starts a group list that FE 108+k b entries join; FE 25 fires the group
//                              (the listed relays on) and, while it is fired, FE 100+k b holds the relay and the
//                              next FE 25 ends the group (the fired relays off).
//   A ProXR board answers each command it took with 0x55 (85), and a status command with one byte as 009 reads it:
//   0 for a relay that is on, 1 for one that is off. A byte sequence it cannot take is dropped up to the next FE.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace StandIns.CABoard
{
    public enum BoardModel { TwoRelay, ProXR }

    public class RelayBoard : IDisposable
    {
        const byte Start = 0xFE, Ack = 0x55;

        readonly SerialPort port;
        readonly object sync = new object();
        readonly bool[] relays;
        readonly List<int> groupList = new List<int>();
        bool listing, fired, hardwareMode;
        volatile bool running = true;
        readonly Thread reader;

        public event Action<string> Log;

        public BoardModel Model { get; set; }

        public RelayBoard(string portName, BoardModel model, int relayCount = 32)
        {
            Model = model;
            relays = new bool[relayCount];
            port = new SerialPort(portName, model == BoardModel.TwoRelay ? 9600 : 38400, Parity.None, 8, StopBits.One) { ReadTimeout = 100 };
            port.Open();
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
        }

        /// <summary>True while relay n is on (energized).</summary>
        public bool IsOn(int relay)
        {
            lock (sync) return relays[relay];
        }

        public bool HardwareMode { get { lock (sync) return hardwareMode; } }

        readonly List<string> history = new List<string>();

        /// <summary>Every change of a relay, "n on" / "n off", in order, and the group events.</summary>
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
                if (b == Start && command.Count > 0)
                {
                    Write("dropped " + BitConverter.ToString(command.ToArray()));
                    command.Clear();
                }
                if (command.Count == 0 && b != Start)
                    continue;
                command.Add((byte)b);
                if (command.Count < 2)
                    continue;
                int needed = Length(command[1]);
                if (needed < 0)
                {
                    Write("unknown command " + BitConverter.ToString(command.ToArray()));
                    command.Clear();
                }
                else if (command.Count == needed)
                {
                    lock (sync) Execute(command.ToArray());
                    command.Clear();
                }
            }
        }

        /// <summary>The length of a command with this command byte, -1 when this model has none.</summary>
        int Length(byte cmd)
        {
            if (Model == BoardModel.TwoRelay)
                return cmd <= 3 ? 2 : cmd == 6 ? 3 : -1;
            if (cmd <= 23 || cmd == 25 || cmd == 26 || cmd == 37)
                return 2;
            return cmd >= 100 && cmd <= 115 ? 3 : -1;
        }

        void Execute(byte[] c)
        {
            Write("command " + string.Join(" ", c.Select(x => x.ToString("X2"))));
            byte cmd = c[1];
            if (Model == BoardModel.TwoRelay)
            {
                if (cmd <= 3)
                    Set(cmd / 2, cmd % 2 == 1);
                else
                {
                    Set(0, (c[2] & 1) != 0);
                    Set(1, (c[2] & 2) != 0);
                }
                return;
            }
            if (cmd <= 15)
                Set(cmd % 8, cmd >= 8);
            else if (cmd <= 23)
            {
                Send(relays[cmd - 16] ? (byte)0 : (byte)1);
                return;
            }
            else if (cmd == 25)
                hardwareMode = true;
            else if (cmd == 26)
            {
                listing = true;
                groupList.Clear();
            }
            else if (cmd == 37)
            {
                if (fired)
                {
                    fired = false;
                    foreach (int r in groupList) Set(r, false);
                    history.Add("group ended");
                    groupList.Clear();
                }
                else if (listing)
                {
                    listing = false;
                    fired = true;
                    history.Add("group fired " + string.Join(",", groupList));
                    foreach (int r in groupList) Set(r, true);
                }
            }
            else
            {
                int relay = (c[2] - 1) * 8 + (cmd - 100) % 8;
                bool on = cmd >= 108;
                if (listing && on)
                {
                    if (!groupList.Contains(relay)) groupList.Add(relay);
                }
                else if (fired && !on && groupList.Contains(relay))
                    history.Add("hold " + relay);
                else
                    Set(relay, on);
            }
            Send(Ack);
        }

        void Set(int relay, bool on)
        {
            if (relays[relay] == on)
                return;
            relays[relay] = on;
            history.Add(relay + (on ? " on" : " off"));
            Write("relay " + relay + (on ? " on" : " off"));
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
