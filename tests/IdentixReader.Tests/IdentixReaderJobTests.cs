using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using StandIns.Identix;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

// The reader finds its port among all the machine's serial ports: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IdentixReader.Tests
{
    /// <summary>
    /// A socat pty pair with the harvester stand-in on the device end. The driver end is linked as /dev/ttyUSB...,
    /// where SerialPort.GetPortNames() lists it for the driver's discovery.
    /// </summary>
    public sealed class HarvesterRig : IDisposable
    {
        public readonly string DriverEnd, DeviceEnd;
        public readonly Harvester Harvester;
        readonly Process socat;

        public HarvesterRig()
        {
            DriverEnd = "/dev/ttyUSBidentix" + Process.GetCurrentProcess().Id;
            DeviceEnd = Path.Combine(Path.GetTempPath(), "identix-" + Process.GetCurrentProcess().Id + "-dev");
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + DriverEnd + " pty,raw,echo=0,link=" + DeviceEnd) { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(DeviceEnd)); i++)
                Thread.Sleep(100);
            Harvester = new Harvester(DeviceEnd) { Round = 100 };
        }

        public void Dispose()
        {
            Harvester.Dispose();
            socat.Kill();
            socat.WaitForExit(2000);
            // socat killed leaves its links; one left in /dev would be probed by every later discovery.
            File.Delete(DriverEnd);
            File.Delete(DeviceEnd);
        }
    }

    public class IdentixReaderJobTests : IClassFixture<HarvesterRig>
    {
        const string Tag = "3005fb63ac1f3681ec880468", ShortTag = "e2003412b802011d";
        readonly HarvesterRig rig;

        public IdentixReaderJobTests(HarvesterRig rig) { this.rig = rig; }

        /// <summary>Loads the reader as 006's ToolHomeScan does: the assembly by file name, the type by name.</summary>
        static IRFIDTagReader LoadReader()
        {
            Assembly idxAssy = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IdentixReader.dll"));
            return Activator.CreateInstance(idxAssy.GetType("IdentixReader.IdentixRFIDReader")) as IRFIDTagReader;
        }

        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 60 && !condition(); i++)
                Thread.Sleep(50);
        }

        [Fact]
        public void ReaderFoundOnItsPortReportsTheTagsInItsField()
        {
            var seen = new List<string>();
            rig.Harvester.Add(Tag);
            var reader = LoadReader();
            try
            {
                Assert.True(reader.Initialize());
                Assert.True(reader.ReaderOk);
                reader.TagListChanged += (r, tags) => { lock (seen) seen.AddRange(tags.Select(t => t.TagNumber)); };
                reader.StartHarvesting();
                WaitFor(() => { lock (seen) return seen.Count > 0; });
                Assert.True(rig.Harvester.InventoryRunning);
                lock (seen) Assert.Equal(Tag.ToUpper(), seen.First());
            }
            finally
            {
                reader.StopHarvesting();
                reader.Dispose();
                rig.Harvester.Remove(Tag);
            }
        }

        [Fact]
        public void TagsShorterThan96BitsAreDroppedAndStopEndsTheReports()
        {
            var seen = new List<string>();
            rig.Harvester.Add(ShortTag);
            rig.Harvester.Add(Tag);
            var reader = LoadReader();
            try
            {
                Assert.True(reader.Initialize());
                reader.TagListChanged += (r, tags) => { lock (seen) seen.AddRange(tags.Select(t => t.TagNumber)); };
                WaitFor(() => { lock (seen) return seen.Count >= 2; });
                reader.StopHarvesting();
                WaitFor(() => !rig.Harvester.InventoryRunning);
                Thread.Sleep(300);
                int afterStop;
                lock (seen) afterStop = seen.Count;
                Thread.Sleep(400);

                lock (seen)
                {
                    Assert.True(seen.Count >= 2);
                    Assert.All(seen, t => Assert.Equal(Tag.ToUpper(), t));
                    Assert.Equal(afterStop, seen.Count);
                }
                Assert.False(rig.Harvester.InventoryRunning);
            }
            finally
            {
                reader.Dispose();
                rig.Harvester.Remove(Tag);
                rig.Harvester.Remove(ShortTag);
            }
        }
    }

    public class IdentixDiscoveryTests
    {
        [Fact]
        public void WithNoReaderAnsweringInitializeFails()
        {
            var reader = (IRFIDTagReader)Activator.CreateInstance(Type.GetType("IdentixReader.IdentixRFIDReader, IdentixReader"));

            Assert.False(reader.Initialize());
            Assert.False(reader.ReaderOk);
            reader.Dispose();
        }
    }
}
