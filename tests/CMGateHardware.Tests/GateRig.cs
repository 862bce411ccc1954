/*
 * Gives hardware tests serial port pairs by starting one socat process per name, each linking two
 * ptys at a temp path and at that path plus -dev. Pair waits up to 5 s for both links to appear,
 * and Dispose kills every socat and deletes the links. WaitFor polls a condition every 50 ms for
 * about 3 s and returns without error on timeout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

// The ptys and stand-ins are shared by the tests of a class: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CMGateHardware.Tests
{
    /// <summary>socat pty pairs: the driver opens "stem", a stand-in opens "stem-dev".</summary>
    public sealed class PtyPairs : IDisposable
    {
        readonly List<Process> socats = new List<Process>();
        readonly List<string> links = new List<string>();
        /// <summary>
        /// The process ID in the stem keeps concurrent runs from reusing each other's link names.
        /// </summary>
        readonly string stem = Path.Combine(Path.GetTempPath(), "gate-" + Process.GetCurrentProcess().Id + "-");

        public string Pair(string name)
        {
            string link = stem + name;
            socats.Add(Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + link + " pty,raw,echo=0,link=" + link + "-dev") { UseShellExecute = false }));
            for (int i = 0; i < 50 && !(File.Exists(link) && File.Exists(link + "-dev")); i++)
                Thread.Sleep(100);
            links.Add(link);
            return link;
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 60 && !condition(); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            foreach (var socat in socats)
            {
                socat.Kill();
                socat.WaitForExit(2000);
            }
            foreach (string link in links)
            {
                File.Delete(link);
                File.Delete(link + "-dev");
            }
        }
    }
}
