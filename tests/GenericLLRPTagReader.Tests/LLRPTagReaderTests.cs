using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GenericLLRPTagReader;
using ImpinjRFIDReader;
using StandIns.LLRP;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GenericLLRPTagReader.Tests
{
    /// <summary>
    /// AbstractLLRPTagReader, as the suite's reader Revolution44, against the LLRP reader stand-in. Each test's
    /// reader sits on a loopback address of its own (port 5084), so a disposed driver's timers never reach another
    /// test's reader.
    /// </summary>
    public class LLRPTagReaderTests
    {
        const string EpcA = "E20034120000000000000A01";
        const string EpcB = "E20034120000000000000B02";

        static void WaitFor(Func<bool> condition, int ms, string what)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                Assert.True(DateTime.Now < until, "Timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void Connects_configures_and_reports_tags_with_user_memory_then_drives_a_GPO_and_reads_the_power_table()
        {
            using (var device = new LLRPReader("127.0.0.2"))
            {
                device.AddTag(EpcA, LLRPReader.TextToWords("SN1001|PN-A"), antenna: 2, rssi: -51);
                device.AddTag(EpcB, new ushort[0], antenna: 1);
                var reader = new Revolution44 { IpAddress = "127.0.0.2" };
                try
                {
                    var seen = new ConcurrentDictionary<string, RFIDTagInfo>();
                    reader.TagListChanged += (r, list) =>
                    {
                        foreach (var t in list.Where(t => t != null)) seen[t.TagNumber] = t;
                    };

                    Assert.True(reader.Initialize());
                    reader.DiscoveryMode = true;
                    reader.StartHarvesting();

                    WaitFor(() => seen.ContainsKey(EpcB) && seen.ContainsKey(EpcA) && seen[EpcA].UserData != null, 5000, "both tags and A's user memory");
                    var a = seen[EpcA];
                    Assert.StartsWith("SN1001|PN-A", a.UserData);
                    Assert.Equal(2, a.LastAntenna);
                    Assert.Equal(-51, a.Antenna2);
                    Assert.Null(a.Antenna1);
                    Assert.True(reader.ReaderOk);

                    reader.WriteGPO(3, true);
                    Assert.True(device.Gpo(3));
                    reader.WriteGPO(3, false);
                    Assert.False(device.Gpo(3));

                    var powers = reader.GetTransmitPowers();
                    Assert.Equal(LLRPReader.PowerLevels, powers.Count);
                    Assert.Equal(10.0, powers[1]);
                    Assert.Equal(30.0, powers[LLRPReader.PowerLevels]);
                }
                finally
                {
                    reader.Dispose();
                }
            }
        }

        [Fact]
        public void A_refused_reader_config_fails_initialize_with_the_readers_reason_and_leaves_no_ROSpec_to_start()
        {
            using (var device = new LLRPReader("127.0.0.3"))
            {
                var reader = new Revolution44 { IpAddress = "127.0.0.3", TransmitPowerIndex = LLRPReader.PowerLevels + 1 };
                try
                {
                    var refused = Assert.Throws<Exception>(() => reader.Initialize());
                    Assert.Contains("TransmitPower index " + (LLRPReader.PowerLevels + 1), refused.Message);

                    var notStarted = Assert.Throws<Exception>(() => reader.StartHarvesting());
                    Assert.Contains("No ROSpec " + AbstractLLRPTagReader.StandardRoSpecId, notStarted.Message);
                }
                finally
                {
                    reader.Dispose();
                }
            }
        }

        [Fact]
        public void Without_keepalives_the_health_check_fails_and_the_reader_reconnects_while_a_live_reader_stays_ok()
        {
            using (var live = new LLRPReader("127.0.0.4"))
            using (var silent = new LLRPReader("127.0.0.5") { SendKeepalives = false })
            {
                var liveReader = new Revolution44 { IpAddress = "127.0.0.4" };
                var silentReader = new Revolution44 { IpAddress = "127.0.0.5" };
                try
                {
                    Assert.True(liveReader.Initialize());
                    Assert.True(silentReader.Initialize());

                    // The health check runs 10 s after the configuration; a failure reconnects after the timeout (2 s).
                    WaitFor(() => !silentReader.ReaderOk || silent.Connections > 1, 12000, "the failed health check");
                    WaitFor(() => silent.Connections == 2, 5000, "the reconnection");

                    Assert.True(live.KeepaliveAcks > 0);
                    Assert.True(liveReader.ReaderOk);
                    Assert.Equal(1, live.Connections);
                }
                finally
                {
                    liveReader.Dispose();
                    silentReader.Dispose();
                }
            }
        }

        [Fact]
        public void A_failure_after_the_reader_recovered_before_its_reconnect_still_reconnects()
        {
            using (var device = new LLRPReader("127.0.0.31"))
            {
                var reader = new Revolution44 { IpAddress = "127.0.0.31" };
                try
                {
                    Assert.True(reader.Initialize());

                    // A failed call, then a report, before the reconnect comes due (2 s).
                    reader.ReaderOk = false;
                    reader.ReaderOk = true;
                    Thread.Sleep(3000);
                    reader.ReaderOk = false;

                    WaitFor(() => device.Connections == 2, 5000, "the reconnection");
                }
                finally
                {
                    reader.Dispose();
                }
            }
        }

        [Fact]
        public void Writing_tag_data_writes_the_user_memory_of_that_tag_only_and_reports_success()
        {
            using (var device = new LLRPReader("127.0.0.6"))
            {
                var untouched = LLRPReader.TextToWords("KEEP ME");
                device.AddTag(EpcA, LLRPReader.TextToWords("OLD"));
                device.AddTag(EpcB, untouched);
                var reader = new Revolution44 { IpAddress = "127.0.0.6" };
                try
                {
                    var results = new BlockingCollection<TagWriteResultArgs>();
                    reader.TagWriteResult += (s, e) => results.Add(e);
                    Assert.True(reader.Initialize());

                    var words = LLRPReader.TextToWords("SN2002|PN-B");
                    Assert.True(reader.WriteTagData(new List<TagData> { new TagData { EPC = EpcA, UserData = words, Tries = 3 } }));

                    TagWriteResultArgs result;
                    Assert.True(results.TryTake(out result, 5000), "no write result");
                    Assert.True(result.WriteSuccess, result.Message);
                    Assert.Equal(EpcA, result.Data.EPC);
                    Assert.Equal(words.Concat(new ushort[LLRPReader.UserWords - words.Length]), device.UserMemory(EpcA));
                    Assert.Equal(untouched.Concat(new ushort[LLRPReader.UserWords - untouched.Length]), device.UserMemory(EpcB));
                }
                finally
                {
                    reader.Dispose();
                }
            }
        }
    }
}
