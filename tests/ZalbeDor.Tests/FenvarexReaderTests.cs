using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using StandIns.ZalbeDor;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;
using Settings = ZalbeDor.Properties.Settings;

// The plug-in's port setting is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalbeDor.Tests
{
    /// <summary>A socat pty pair: the PortName setting names one end, the reader stand-in opens the other.</summary>
    sealed class PtyPair : IDisposable
    {
        public readonly string DriverEnd, DeviceEnd;
        readonly Process socat;

        public PtyPair(string name)
        {
            DriverEnd = Path.Combine(Path.GetTempPath(), "gentop-" + name + "-" + Process.GetCurrentProcess().Id);
            DeviceEnd = DriverEnd + "-dev";
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + DriverEnd + " pty,raw,echo=0,link=" + DeviceEnd) { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(DeviceEnd)); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit(2000);
        }
    }

    // The near-field reader plug-in finds the GenTop reader on the port its setting names,
    // switches the paper sensor on, and reports each tag laid on the reader, and each barcode
    // scanned, as a one-tag list.
    public class FenvarexReaderTests
    {
        static IRFIDTagReader Load(string port, BlockingCollection<List<RFIDTagInfo>> lists)
        {
            Settings.Default.PortName = port;
            var reader = MachineManager.GlobalManager.InstantiateRfidReader("ZalbeDor.FenvarexReader, ZalbeDor");
            Assert.NotNull(reader);
            reader.TagListChanged += (r, tags) => lists.Add(tags);
            return reader;
        }

        [Fact]
        public void ReportsTagsLaidOnTheReaderAndScannedBarcodes()
        {
            using (var pty = new PtyPair("job"))
            using (var device = new GenTopReader(pty.DeviceEnd, 3, 1))
            {
                var lists = new BlockingCollection<List<RFIDTagInfo>>();
                var reader = Load(pty.DriverEnd, lists);
                using (reader)
                {
                    Assert.True(reader.Initialize());
                    Assert.Equal(1, device.Probes);
                    Assert.True(device.SensorEnabled);
                    string info;
                    Assert.True(reader.GetReaderInfo(out info));
                    Assert.Equal("USA Single RFID Reader Version 3.1", info);

                    reader.StartHarvesting();
                    device.PresentTag("E2003412DC03011912345678");
                    List<RFIDTagInfo> tags;
                    Assert.True(lists.TryTake(out tags, 3000));
                    Assert.Equal("E2003412DC03011912345678", Assert.Single(tags).TagNumber);

                    // A tag holding the frame's DLE byte comes through whole.
                    device.PresentTag("1010E2001002AABB10CCDD10");
                    Assert.True(lists.TryTake(out tags, 3000));
                    Assert.Equal("1010E2001002AABB10CCDD10", Assert.Single(tags).TagNumber);
                    Assert.False(lists.TryTake(out tags, 500));

                    Assert.True(((ValviVik.ATR.Hardware.Hardware.IInterceptBarCodes)reader).AcceptBarCode("TOOL-000123"));
                    Assert.True(lists.TryTake(out tags, 1000));
                    Assert.Equal("TOOL-000123", Assert.Single(tags).TagNumber);

                    reader.SuspendHarvesting();
                    device.PresentTag("E2003412DC0301190000FFFF");
                    Assert.False(lists.TryTake(out tags, 500));
                    reader.ResumeHarvesting();
                    Assert.True(lists.TryTake(out tags, 3000));
                    Assert.Equal("E2003412DC0301190000FFFF", Assert.Single(tags).TagNumber);
                }
            }
        }

        [Fact]
        public void PortWithoutAReaderGivesNoReader()
        {
            using (var pty = new PtyPair("none"))
            {
                var reader = Load(pty.DriverEnd, new BlockingCollection<List<RFIDTagInfo>>());
                using (reader)
                {
                    Assert.False(reader.Initialize());
                    string info;
                    Assert.False(reader.GetReaderInfo(out info));
                    Assert.Equal(string.Empty, info);
                }
            }
        }
    }
}
