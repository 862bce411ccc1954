using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using StandIns.CABoard;
using Xunit;

// The relay boards are cached per port name and the machine manager is one for the process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AccuDrawerCAHardware.Tests
{
    /// <summary>
    /// socat pty pairs: a ProXR relay board stand-in (CABoard8, the light-bar board) and a two-relay one (CABoard)
    /// on their device ends, and more pairs on request.
    /// </summary>
    public sealed class Rig : IDisposable
    {
        public readonly string ProXRPort, TwoRelayPort;
        public readonly RelayBoard ProXR, TwoRelay;
        readonly string stem = Path.Combine(Path.GetTempPath(), "accudrawer-" + Process.GetCurrentProcess().Id);
        readonly List<Process> socats = new List<Process>();
        readonly List<string> links = new List<string>();

        public Rig()
        {
            ProXRPort = Pair("proxr");
            TwoRelayPort = Pair("2relay");
            ProXR = new RelayBoard(ProXRPort + "-dev", BoardModel.ProXR);
            TwoRelay = new RelayBoard(TwoRelayPort + "-dev", BoardModel.TwoRelay);
        }

        /// <summary>A new pty pair; the driver opens the returned path, a device the path + "-dev".</summary>
        public string Pair(string name)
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

        public static void WaitFor(Func<bool> condition, int ms = 2000)
        {
            for (int i = 0; i < ms / 50 && !condition(); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            ProXR.Dispose();
            TwoRelay.Dispose();
            foreach (var socat in socats)
            {
                socat.Kill();
                socat.WaitForExit(2000);
            }
            foreach (string link in links)
                File.Delete(link);
        }
    }

    [CollectionDefinition("rig")]
    public class RigCollection : ICollectionFixture<Rig> { }
}
