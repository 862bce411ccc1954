using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using StandIns.CABoard;
using Xunit;

// One machine manager and one relay board per port for the process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalroMex.Tests
{
    /// <summary>
    /// The eDrawer's devices on socat pty pairs: the two-relay lock board stand-in on the device end of the lock
    /// port, and the drawer switch, which the driver reads on the carrier-detect line of the switch port. The pty
    /// shim answers that line from /tmp/ptyserial-ptsN.lines; Drawer writes it (normally-closed switch: carrier
    /// present while the drawer is shut).
    /// </summary>
    public sealed class DrawerRig : IDisposable
    {
        const int TIOCM_CD = 0x040;
        public readonly string LockPort, SwitchPort;
        public readonly RelayBoard Board;
        readonly string linesFile;
        readonly string stem = Path.Combine(Path.GetTempPath(), "zalromex-" + Process.GetCurrentProcess().Id);
        readonly List<Process> socats = new List<Process>();
        readonly List<string> links = new List<string>();

        public DrawerRig()
        {
            LockPort = Pair("lock");
            SwitchPort = Pair("switch");
            Board = new RelayBoard(LockPort + "-dev", BoardModel.TwoRelay);
            var readlink = Process.Start(new ProcessStartInfo("readlink", "-f " + SwitchPort) { UseShellExecute = false, RedirectStandardOutput = true });
            string pts = readlink.StandardOutput.ReadToEnd().Trim();
            readlink.WaitForExit();
            linesFile = "/tmp/ptyserial-pts" + pts.Substring("/dev/pts/".Length) + ".lines";
            Drawer(open: false);
        }

        /// <summary>Moves the drawer: shut raises carrier detect, open drops it.</summary>
        public void Drawer(bool open)
        {
            File.WriteAllText(linesFile, (open ? 0 : TIOCM_CD).ToString());
        }

        string Pair(string name)
        {
            string link = stem + "-" + name;
            socats.Add(Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + link + " pty,raw,echo=0,link=" + link + "-dev") { UseShellExecute = false }));
            links.Add(link);
            links.Add(link + "-dev");
            for (int i = 0; i < 50 && !(File.Exists(link) && File.Exists(link + "-dev")); i++)
                Thread.Sleep(100);
            return link;
        }

        public static void WaitFor(Func<bool> condition, int ms = 3000)
        {
            for (int i = 0; i < ms / 50 && !condition(); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            Board.Dispose();
            foreach (var socat in socats)
            {
                socat.Kill();
                socat.WaitForExit(2000);
            }
            foreach (string link in links)
                File.Delete(link);
            File.Delete(linesFile);
        }
    }

    [CollectionDefinition("drawer")]
    public class DrawerCollection : ICollectionFixture<DrawerRig> { }
}
