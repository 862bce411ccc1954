// Stand-in for a MagLock One ("CasC master") drawer controller, on the device end of a socat pty (38400 8N1).
// It takes ASCII lines ending in "\r\n" addressed to its station SS (two digits):
//   "@SSODdd", "@SSODddff", "@SSODddffrr"  unlock drawer dd (1..Drawers); ff and rr, when given, must be numbers.
//   "@SSRS"                                status: it answers "=SSRSccdd" + one "0"/"1" pair per drawer
//                                          (closed/open) + "\r\n", where cc is its state and dd the active drawer.
// States (as 040's StatusCode): Idle 00; an unlock moves to WaitingForOpen 05; the drawer is pulled open
// PullDelay ms later (WaitingForClose 06) and is pushed shut by Close() or CloseDelay ms after it opened (Idle 00).
// A drawer not pulled within UnlockTimeout ms relocks (Idle 00). A command it cannot take (no such drawer, bad
// digits, unknown command) gives RemoteCommandError 20 for the next status, then Idle 00. Lines for another
// station get no answer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace StandIns.MagLockOne
{
    public class DrawerController : IDisposable
    {
        const int Idle = 0, WaitingForOpen = 5, WaitingForClose = 6, RemoteCommandError = 20;

        readonly SerialPort port;
        readonly object sync = new object();
        readonly bool[] open;
        readonly List<string> commands = new List<string>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly Thread reader;
        volatile bool running = true;
        int state = Idle, activeDrawer;
        long unlockedAt, openedAt;
        bool errorPending;

        public event Action<string> Log;

        public int Station { get; set; }
        public int PullDelay { get; set; } = 300;
        public int CloseDelay { get; set; } = 2000;
        public int UnlockTimeout { get; set; } = 5000;

        public DrawerController(string portName, int station, int drawers)
        {
            Station = station;
            open = new bool[drawers];
            port = new SerialPort(portName, 38400, Parity.None, 8, StopBits.One) { ReadTimeout = 100, NewLine = "\n" };
            port.Open();
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
        }

        /// <summary>The unlock commands taken, as "dd", "ddff" or "ddffrr".</summary>
        public string[] Unlocks()
        {
            lock (sync) return commands.ToArray();
        }

        /// <summary>Pushes the open drawer shut.</summary>
        public void Close()
        {
            lock (sync)
            {
                Advance();
                if (state == WaitingForClose)
                    Shut();
            }
        }

        void ReadLoop()
        {
            var line = new StringBuilder();
            while (running)
            {
                int b;
                try { b = port.ReadByte(); }
                catch (TimeoutException) { continue; }
                catch (Exception) { return; }
                if (b != '\n')
                {
                    line.Append((char)b);
                    continue;
                }
                string text = line.ToString().TrimEnd('\r');
                line.Clear();
                lock (sync) Take(text);
            }
        }

        void Take(string text)
        {
            Write("received " + text);
            Match m = Regex.Match(text, @"^@(\d\d)(..)(.*)$");
            if (!m.Success || int.Parse(m.Groups[1].Value) != Station)
                return;
            Advance();
            string command = m.Groups[2].Value, args = m.Groups[3].Value;
            if (command == "RS" && args.Length == 0)
            {
                int code = errorPending ? RemoteCommandError : state;
                errorPending = false;
                var reply = new StringBuilder();
                reply.AppendFormat("={0:00}RS{1:00}{2:00}", Station, code, activeDrawer);
                foreach (bool o in open)
                    reply.Append(o ? "01" : "00");
                Write("answer " + reply);
                port.Write(reply + "\r\n");
                return;
            }
            int drawer;
            if (command == "OD" && Regex.IsMatch(args, @"^(\d\d){1,3}$") && (drawer = int.Parse(args.Substring(0, 2))) >= 1
                && drawer <= open.Length && state == Idle)
            {
                commands.Add(args);
                state = WaitingForOpen;
                activeDrawer = drawer;
                unlockedAt = clock.ElapsedMilliseconds;
                Write("drawer " + drawer + " unlocked");
                return;
            }
            Write("cannot take " + text);
            errorPending = true;
        }

        /// <summary>Moves the drawer along by the time passed: pulled open, timed out, pushed shut.</summary>
        void Advance()
        {
            long now = clock.ElapsedMilliseconds;
            if (state == WaitingForOpen && PullDelay >= 0 && now - unlockedAt >= PullDelay)
            {
                state = WaitingForClose;
                open[activeDrawer - 1] = true;
                openedAt = unlockedAt + PullDelay;
                Write("drawer " + activeDrawer + " pulled open");
            }
            else if (state == WaitingForOpen && now - unlockedAt >= UnlockTimeout)
            {
                Write("drawer " + activeDrawer + " not pulled, relocked");
                state = Idle;
                activeDrawer = 0;
            }
            if (state == WaitingForClose && CloseDelay >= 0 && now - openedAt >= CloseDelay)
                Shut();
        }

        void Shut()
        {
            open[activeDrawer - 1] = false;
            Write("drawer " + activeDrawer + " pushed shut");
            state = Idle;
            activeDrawer = 0;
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
