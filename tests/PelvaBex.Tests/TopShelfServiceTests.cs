using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Threading;
using BriraDex;
using PelvaBex.TopShelf;
using TalvemexReader;
using ValviVik.ATR.Hardware;
using Xunit;

// Both reader-server variants listen for readers on the same port: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelvaBex.Tests
{
    /// <summary>The plug-in's out-of-process reader server, started as ReaderServer/TopShelfService.exe.</summary>
    public class TopShelfServiceTests : IDisposable
    {
        const long ReaderId = 0x0000A1B2C3D4E5F7;
        const string Epc = "300833b2ddd9014000000008";

        readonly string workDir = Path.Combine(Path.GetTempPath(), "topshelf-" + Guid.NewGuid().ToString("N"));
        readonly string settingsDir = Path.Combine(Path.GetDirectoryName(typeof(TopShelfService).Assembly.Location), "reader_settings");
        readonly string oldDir = Environment.CurrentDirectory;
        ReaderStandIn reader;

        public TopShelfServiceTests()
        {
            // The server stand-in (stubs/devices/LannetixReaderServer) sits with its libraries where the service looks for it.
            string serverDir = Path.Combine(workDir, "ReaderServer");
            Directory.CreateDirectory(serverDir);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                if (file.EndsWith(".dll") || file.EndsWith(".exe") || file.EndsWith(".nlog"))
                    File.Copy(file, Path.Combine(serverDir, Path.GetFileName(file)));
            // Mono starts a program only when its file may be executed.
            using (var chmod = System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(serverDir, "TopShelfService.exe")))
                chmod.WaitForExit();
            Environment.CurrentDirectory = workDir;
            if (Directory.Exists(settingsDir))
                Directory.Delete(settingsDir, true);
        }

        public void Dispose()
        {
            reader?.Stop();
            var server = (global::TopShelf.ChildProcess)typeof(TopShelfService).GetField("server", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            server?.Kill();
            Environment.CurrentDirectory = oldDir;
            try { Directory.Delete(settingsDir, true); } catch (IOException) { }
            try { Directory.Delete(workDir, true); } catch (IOException) { }
        }

        [Fact]
        public void ServerFindsTheReaderStartsItWithItsSettingsFileAndReportsItsTags()
        {
            var service = TopShelfService.Global;
            Assert.True(service.Running);
            var messages = new List<string>();
            service.StatusMessage += m => { lock (messages) messages.Add(m); };
            var tags = new List<Tuple<long, RFIDTagInfo>>();
            var gotTag = new ManualResetEventSlim();
            service.TagSeenEvent += (id, tag) => { lock (tags) tags.Add(Tuple.Create(id, tag)); gotTag.Set(); };

            reader = new ReaderStandIn("127.0.0.1", 9998, ReaderId, new[] { Epc }, 200);
            new Thread(reader.Run) { IsBackground = true }.Start();
            for (int i = 0; i < 200 && !service.ReaderExists(ReaderId); i++)
                Thread.Sleep(100);
            Assert.Equal(1, service.GetReaderCount());
            Assert.Equal(ReaderId, service.GetFirstReaderID());

            // Without a reader_settings folder nothing is sent.
            service.StartReader(ReaderId);
            lock (messages) Assert.Contains("'reader_settings' folder does not exist", messages[messages.Count - 1]);
            Assert.False(gotTag.Wait(1500));

            // default.json serves every reader that has no file of its own.
            Directory.CreateDirectory(settingsDir);
            var settings = InventorySettings.GetDefaultSettingsToolChest();
            settings.power_level = 150;
            using (var file = File.Create(Path.Combine(settingsDir, "default.json")))
                new DataContractJsonSerializer(typeof(InventorySettings)).WriteObject(file, settings);
            service.StartReader(ReaderId);

            Assert.True(gotTag.Wait(TimeSpan.FromSeconds(15)));
            Tuple<long, RFIDTagInfo> seen;
            lock (tags) seen = tags[0];
            Assert.Equal(ReaderId, seen.Item1);
            Assert.Equal(Epc, seen.Item2.TagNumber);
            // The stand-in answers at -800 + power level: the file's 150 reached the reader, Rssi -650 is reported in tenths.
            Assert.Equal(-65.0, seen.Item2.Antenna1);
            Assert.Equal(seen.Item2.FirstSeen, seen.Item2.LastSeen);
            Assert.True(Math.Abs((DateTime.UtcNow - seen.Item2.FirstSeen).TotalMinutes) < 1);
        }
    }
}
