using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using StandIns.Gate;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using Xunit;

namespace AccuportHardware.Tests
{
    /// <summary>
    /// With BadgeReaderDictatesDirection the portal's badge readers (each on a socat pty) set the direction:
    /// a badge at the outside reader starts an entry, one at the inside reader an exit. The kiosk's simulated
    /// reader stands in for the RFID reader; mats, beam, gate switch and lock sit on "DEBUG". Nobody answers the
    /// kiosk's login notice, which closes itself after SafeTimeout.
    /// </summary>
    public class PortalBadgeJobTests : IDisposable
    {
        readonly string stem = Path.Combine(Path.GetTempPath(), "accuport-" + Process.GetCurrentProcess().Id + "-badge-");
        readonly List<Process> socats = new List<Process>();

        string Pair(string name)
        {
            string link = stem + name;
            socats.Add(Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + link + " pty,raw,echo=0,link=" + link + "-dev") { UseShellExecute = false }));
            for (int i = 0; i < 50 && !(File.Exists(link) && File.Exists(link + "-dev")); i++)
                Thread.Sleep(100);
            return link;
        }

        public void Dispose()
        {
            foreach (var socat in socats)
            {
                socat.Kill();
                socat.WaitForExit(2000);
            }
        }

        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void ABadgeAtTheOutsideReaderStartsAnEntryAndOneAtTheInsideReaderAnExit()
        {
            string inside = Pair("in"), outside = Pair("out");
            bool updated;
            ATRSchemaManager.CheckSchema(out updated);
            ValviVik.ATR.BOL.Properties.Settings.Default.SafeTimeout = 1;
            var settings = (ApplicationSettingsBase)typeof(AccuportMachine).Assembly
                .GetType("AccuportHardware.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["BadgeReaderDictatesDirection"] = true;
            settings["InsideBadgeComPort"] = inside;
            settings["OutsideBadgeComPort"] = outside;
            foreach (string port in new[] { "BreakBeamSensorComPort", "DoorSwitchPort", "LockComPort", "InsideMatComPort", "OutsideMatComPort" })
                settings[port] = "DEBUG";
            settings["TagReader"] = "DummyReader.DummyReader, DummyReader";
            using (var kiosk = new Form())
            {
                kiosk.Show();
                UIController.Global.MainForm = kiosk;
                var context = SynchronizationContext.Current;
                UIController.Global.RequestSynchronizationContext = () => context;
                var portal = new AccuportMachine { Crib = 0 };
                try
                {
                    portal.Initialize();
                    Assert.Equal(PortState.Arrived, portal.CurrentPortState);

                    using (var badge = new BadgeReader(outside + "-dev"))
                        badge.Scan("/E12345");
                    WaitFor(() => portal.CurrentPortState == PortState.Arriving);
                    Assert.Equal(PortState.Arriving, portal.CurrentPortState);

                    using (var badge = new BadgeReader(inside + "-dev"))
                        badge.Scan("/E12345");
                    WaitFor(() => portal.CurrentPortState == PortState.Departing);
                    Assert.Equal(PortState.Departing, portal.CurrentPortState);
                }
                finally
                {
                    portal.Dispose();
                }
            }
        }
    }
}
