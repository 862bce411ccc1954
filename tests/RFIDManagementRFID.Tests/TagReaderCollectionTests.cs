using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using RFIDManagement.RFID;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace RFIDManagementRFID.Tests
{
    /// <summary>
    /// A reader plug-in double for the collection: harvesting reports the tags it holds, and it
    /// records the calls the collection makes on it.
    /// </summary>
    internal sealed class ListReader : IRFIDTagReader
    {
        public readonly List<string> Calls = new List<string>();
        public readonly List<string> Tags = new List<string>();
        public bool LprOk = true;
        public bool Answers = true;
        public readonly ManualResetEventSlim Harvesting = new ManualResetEventSlim();

        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;
        public event EventHandler<TagReaderEventArgs> ReaderEvent;
        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;

        void Call(string name) { lock (Calls) Calls.Add(name); }
        public string[] CallList { get { lock (Calls) return Calls.ToArray(); } }

        public bool Initialize() { Call("Initialize"); return true; }
        public bool InitializeLPR(Func<DateTime> timeGetter) { Call("InitializeLPR"); timeGetter(); return LprOk; }
        public void DisposeLPR() { Call("DisposeLPR"); }
        public void StartHarvesting()
        {
            Call("StartHarvesting");
            var handler = TagListChanged;
            if (handler != null)
                handler(this, Tags.Select(t => new RFIDTagInfo(t)).ToList());
            Harvesting.Set();
        }
        public void StopHarvesting() { Call("StopHarvesting"); Harvesting.Reset(); }
        public void PurgeTags() { Call("PurgeTags"); }
        public void SuspendHarvesting() { Call("SuspendHarvesting"); }
        public void ResumeHarvesting() { Call("ResumeHarvesting"); }
        public void SetTransmitPower(int someValue) { }
        public int GetTransmitPower() { return 0; }
        public bool GetReaderInfo(out string info)
        {
            Call("GetReaderInfo");
            info = Answers ? "version of " + IpAddress : string.Empty;
            return Answers;
        }
        public string ReaderName { get; set; }
        public string IpAddress { get; set; }
        public bool ReaderOk { get; set; }
        public bool SinglePassRead { get { return false; } }
        public void Dispose() { Call("Dispose"); }
    }

    public class TagReaderCollectionTests
    {
        static readonly FieldInfo CheckinTimes = typeof(TagReaderCollection).GetField("_readerCheckinTimes", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly MethodInfo CheckIn = typeof(TagReaderCollection).GetMethod("CheckInWithReaders", BindingFlags.Instance | BindingFlags.NonPublic);

        // The LPR service joins several readers into one; a reader that cannot start LPR is
        // dropped, the others harvest and their tag lists come out of the collection.
        [Fact]
        public void ReadersJoinedAsOneHarvestAndReportTheirTags()
        {
            var a = new ListReader { IpAddress = "127.0.0.11", ReaderName = "A" };
            var b = new ListReader { IpAddress = "127.0.0.12", ReaderName = "B" };
            var bad = new ListReader { IpAddress = "127.0.0.13", ReaderName = "C", LprOk = false };
            a.Tags.Add("E200AAAA");
            b.Tags.AddRange(new[] { "E200BBBB", "E200CCCC" });

            var collection = new TagReaderCollection();
            var seen = new Dictionary<string, List<string>>();
            var both = new CountdownEvent(2);
            collection.TagListChanged += (reader, tags) =>
            {
                lock (seen) seen[reader.IpAddress] = tags.Select(t => t.TagNumber).ToList();
                both.Signal();
            };
            foreach (var r in new[] { a, b, bad })
                collection.AddReader(r);

            Assert.True(collection.InitializeLPR(() => DateTime.Now));
            Assert.Equal(new[] { "127.0.0.11", "127.0.0.12" }, collection.GetIpAddresses().ToArray());
            Assert.Contains("DisposeLPR", bad.CallList);

            collection.StartHarvesting();
            Assert.True(both.Wait(5000));
            Assert.Equal(new[] { "E200AAAA" }, seen["127.0.0.11"]);
            Assert.Equal(new[] { "E200BBBB", "E200CCCC" }, seen["127.0.0.12"]);
            Assert.DoesNotContain("StartHarvesting", bad.CallList);

            string info;
            Assert.True(collection.GetReaderInfo(out info));
            Assert.Contains("Reader A at 127.0.0.11 : version of 127.0.0.11", info);
            collection.DisposeLPR();
        }

        // The check-in watchdog: a reader silent past the limit that no longer answers is stopped
        // and started again; one that still answers only has its time renewed; a reader heard
        // from lately is left alone.
        [Fact]
        public void WatchdogRestartsOnlyTheSilentReaderThatDoesNotAnswer()
        {
            var dead = new ListReader { IpAddress = "127.0.0.21", Answers = false };
            var quiet = new ListReader { IpAddress = "127.0.0.22" };
            var fresh = new ListReader { IpAddress = "127.0.0.23" };
            var collection = new TagReaderCollection();
            foreach (var r in new[] { dead, quiet, fresh })
                collection.AddReader(r);
            collection.InitializeLPR(() => DateTime.Now);

            var times = (Dictionary<string, DateTime>)CheckinTimes.GetValue(collection);
            DateTime old = DateTime.Now.AddSeconds(-31);
            times["127.0.0.21"] = old;
            times["127.0.0.22"] = old;
            times["127.0.0.23"] = DateTime.Now;

            CheckIn.Invoke(collection, null);

            Assert.True(dead.Harvesting.Wait(5000));
            Assert.Equal(new[] { "InitializeLPR", "GetReaderInfo", "StopHarvesting", "DisposeLPR", "InitializeLPR", "StartHarvesting" }, dead.CallList);
            Assert.Equal(new[] { "InitializeLPR", "GetReaderInfo" }, quiet.CallList);
            Assert.Equal(new[] { "InitializeLPR" }, fresh.CallList);
            Assert.True(DateTime.Now - times["127.0.0.22"] < TimeSpan.FromSeconds(5));

            string info;
            Assert.False(new TagReaderCollection().GetReaderInfo(out info));
        }
    }
}
