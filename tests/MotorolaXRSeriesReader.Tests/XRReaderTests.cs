using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MotorolaXRSeriesReader;
using StandIns.MotorolaXR;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;
using Settings = MotorolaXRSeriesReader.Properties.Settings;

namespace MotorolaXRSeriesReader.Tests
{
    // The reader stand-in serves the cgi-bin on 127.0.0.1:80 (the reader's own HTTP port), the
    // IpAddress setting points the driver there, the ListenerAddress and ListenerPort settings move its
    // push listener to 127.0.0.1 and off 722. The tests run one at a time: they share the stand-in's port and the global listener.
    public class XRReaderTests
    {
        static XRReaderTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Settings.Default.ListenerPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Settings.Default.ListenerAddress = "127.0.0.1";
            Settings.Default.IpAddress = "127.0.0.1";
            Settings.Default.RequestTimeout = 2000;
        }

        static XRReader LoadReader(BlockingCollection<List<RFIDTagInfo>> lists)
        {
            var reader = (XRReader)MachineManager.GlobalManager.InstantiateRfidReader("MotorolaXRSeriesReader.XRReader, MotorolaXRSeriesReader");
            reader.TagListChanged += (r, tags) => lists.Add(tags);
            return reader;
        }

        // Set up, harvest the tags in the field, and reboot the reader once it has reported an
        // empty list more than five times in a row.
        [Fact]
        public void InitializesHarvestsAndRebootsAfterEmptyLists()
        {
            using (var device = new XRReaderDevice(80, "Cabinet7"))
            {
                var lists = new BlockingCollection<List<RFIDTagInfo>>();
                var reader = LoadReader(lists);
                Settings.Default.Gain = 70;
                try
                {
                    Assert.True(reader.Initialize());
                    Assert.True(reader.ReaderOk);
                    Assert.Equal("127.0.0.1", reader.IpAddress);
                    Assert.All(new[] { 1, 2, 3, 4 }, a => Assert.Equal(70, device.Gain(a)));
                    Assert.True(device.Polling);
                    Assert.True(device.ConfigSaves >= 2);
                    Assert.True(Math.Abs((device.Clock - DateTime.Now).TotalSeconds) < 3);

                    device.Place("E2000000000000000000AAAA", 1, 60);
                    device.Place("E2000000000000000000BBBB", 3, 40);
                    reader.StartHarvesting();
                    List<RFIDTagInfo> tags;
                    Assert.True(lists.TryTake(out tags, 5000));
                    Assert.Equal("Cabinet7", reader.ReaderName);
                    var b = tags.Single(t => t.TagNumber == "E2000000000000000000BBBB");
                    Assert.Equal(3, b.LastAntenna);
                    Assert.Equal(28, b.Antenna3);
                    Assert.Equal(42, tags.Single(t => t.TagNumber == "E2000000000000000000AAAA").Antenna1);

                    device.Remove("E2000000000000000000AAAA");
                    device.Remove("E2000000000000000000BBBB");
                    Thread.Sleep(1500);
                    Assert.Equal(0, device.Reboots);

                    reader.PurgeTags();
                    var deadline = DateTime.Now.AddSeconds(10);
                    while (device.Reboots == 0 && DateTime.Now < deadline)
                        Thread.Sleep(50);
                    Assert.True(device.Reboots >= 1);
                    while (!device.Polling && DateTime.Now < deadline)
                        Thread.Sleep(50);
                    Assert.True(device.Polling);
                }
                finally
                {
                    Settings.Default.Gain = 100;
                    reader.Dispose();
                }
            }
        }

        // The push mode: the driver gives the reader its host link and notify options; a tag
        // entering the field makes the reader call "notify", and the driver fetches the events.
        [Fact]
        public void PushedNotifyBringsTheNewTag()
        {
            using (var device = new XRReaderDevice(80, "Gate2"))
            {
                var lists = new BlockingCollection<List<RFIDTagInfo>>();
                var reader = LoadReader(lists);
                reader.IpAddress = "127.0.0.1";
                try
                {
                    Assert.True(reader.InitializeLPR(() => DateTime.Now));
                    Assert.Equal(string.Format("http://127.0.0.1:{0}/", Settings.Default.ListenerPort), device.HostLink);
                    Assert.True(device.NotifyOn("New Tag"));
                    Assert.False(device.NotifyOn("Threshold"));
                    Assert.True(device.Polling);

                    device.Place("3000AAAABBBBCCCC00001111", 2, 55);
                    List<RFIDTagInfo> tags;
                    Assert.True(lists.TryTake(out tags, 5000));
                    var tag = Assert.Single(tags);
                    Assert.Equal("3000AAAABBBBCCCC00001111", tag.TagNumber);
                    Assert.Equal(55, tag.Antenna2);
                    Assert.Equal("Gate2", reader.ReaderName);

                    // A tag leaving the field is an event the driver does not report as present.
                    device.Remove("3000AAAABBBBCCCC00001111");
                    device.Place("3000AAAABBBBCCCC00002222", 4, 30);
                    var seen = new List<string>();
                    while (!seen.Contains("3000AAAABBBBCCCC00002222") && lists.TryTake(out tags, 5000))
                        seen.AddRange(tags.Select(t => t.TagNumber));
                    Assert.Equal(new[] { "3000AAAABBBBCCCC00002222" }, seen.ToArray());
                }
                finally
                {
                    reader.DisposeLPR();
                    reader.Dispose();
                }
            }
        }

        [Fact]
        public void ReaderThatDoesNotAnswerIsNotOk()
        {
            var lists = new BlockingCollection<List<RFIDTagInfo>>();
            var reader = LoadReader(lists);
            reader.IpAddress = "127.0.0.1:1";
            using (reader)
            {
                Assert.False(reader.Initialize());
                Assert.False(reader.ReaderOk);
                string info;
                Assert.False(reader.GetReaderInfo(out info));
            }
        }
    }
}
