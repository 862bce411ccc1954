using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using StandIns.MqttBroker;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster.BOL.MqttMessaging;
using Xunit;
using BinaryImage = ValviVik.ATR.Data.BinaryImage;

namespace ValviVikATRBOL.Tests
{
    /// <summary>Issues 16 and 22: the kiosk's background work once its manager has started.</summary>
    public class KioskBackgroundTests
    {
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>A passive machine whose BeginIssue returns false, or with Takes reports one taken tag at once.</summary>
        internal class PassiveMachine : IPassiveIssue
        {
            public bool Takes;
            public event Action<IPassiveIssue, IList<PassiveIssueObject>> EndIssue;
            public event Action<IPassiveIssue, TimeSpan> Scan;
            public bool BeginIssue()
            {
                if (!Takes) return false;
                Scan(this, TimeSpan.Zero);
                EndIssue(this, new List<PassiveIssueObject> { new PassiveIssueObject { OtherId = "E200TAKEN", Quantity = -1 } });
                return true;
            }
            public bool Adjust(string cribBin, int newQuantity) { return false; }
            public void Initialize() { }
            public void Dispose() { }
            public IMachineHardwareInterface HardwareInterface { get; set; }
            public int Crib { get; set; }
            public IssueMode MachineIssueMode { get { return default(IssueMode); } }
            public int CribType { get { return 0; } }
        }

        /// <summary>When a crib fails to begin passive issue, the session still ends.</summary>
        [Fact]
        public void APassiveIssueEndsWhenACribFailsToBegin()
        {
            Kiosk.Start();
            var first = new PassiveMachine();
            var second = new PassiveMachine();
            MachineManager.GlobalManager.AddMachine(first, 91);
            MachineManager.GlobalManager.AddMachine(second, 92);
            var ended = new ManualResetEventSlim();
            try
            {
                new PassiveIssueManager().BeginPassiveIssue(mgr => ended.Set());
                Assert.True(ended.Wait(10000));
            }
            finally
            {
                MachineManager.GlobalManager.Machines.Remove(first);
                MachineManager.GlobalManager.Machines.Remove(second);
            }
        }

        /// <summary>A manager used for a second session hands on only that session's items.</summary>
        [Fact]
        public void AReusedPassiveIssueManagerHandsOnOnlyItsLatestSession()
        {
            Kiosk.Start();
            var machine = new PassiveMachine { Takes = true };
            MachineManager.GlobalManager.AddMachine(machine, 93);
            var mgr = new PassiveIssueManager();
            var counts = new BlockingCollection<int>();
            try
            {
                mgr.BeginPassiveIssue(m => counts.Add(m.Issues.Count));
                Assert.True(counts.TryTake(out int first, 10000));
                Thread.Sleep(500);
                mgr.BeginPassiveIssue(m => counts.Add(m.Issues.Count));
                Assert.True(counts.TryTake(out int second, 10000));
                Assert.Equal(new[] { 1, 1 }, new[] { first, second });
            }
            finally { MachineManager.GlobalManager.Machines.Remove(machine); }
        }

        /// <summary>After start-up a sync runs its upload and goes on to the download.</summary>
        [Fact]
        public void AfterStartUpASyncRunsPastItsUpload()
        {
            Kiosk.Start();
            var downloading = new ManualResetEventSlim();
            Func<ATRLiteManager, ATRLiteManager.SyncState, Action> seen = (m, state) =>
            {
                if (state == ATRLiteManager.SyncState.PreDownload) downloading.Set();
                return null;
            };
            ATRLiteManager.Global.Syncing += seen;
            try
            {
                ATRLiteManager.Global.DoFullSyncAsync();
                Assert.True(downloading.Wait(30000));
            }
            finally { ATRLiteManager.Global.Syncing -= seen; }
        }

        /// <summary>A machine's event-log entry is written, a driver's log line reaches the kiosk log, and a machine error reaches the kiosk's error handler.</summary>
        [Fact]
        public void MachineEventsAndDriverLinesReachTheKiosk()
        {
            Kiosk.Start();
            const string rows = "SELECT COUNT(*) FROM EventLog WHERE EventLogMessage='Drawer 4 left open' AND EventLogAction='DRAWER' AND EventLogKey='1-4'";
            long before = LocalDb.Count(rows);
            MachineManager.GlobalManager.WriteToEventLog("Drawer {0} left open", "DRAWER", "1-4", 4);
            MachineManager.OnLogEvent(this, "Tag Added: {0}", "E200AA01");

            Assert.Equal(before + 1, LocalDb.Count(rows));
            Assert.True(Kiosk.Logged("Tag Added: E200AA01"));

            string shown = null;
            ATRLiteManager.Global.ErrorMessage = (msg, details, buttons, timeout) => { shown = msg; return System.Windows.Forms.DialogResult.OK; };
            try { Assert.True(MachineManager.GlobalManager.OnMachineError("Drawer Open", new Exception("Drawer Open"))); }
            finally { ATRLiteManager.Global.ErrorMessage = null; }
            Assert.Equal("Drawer Open", shown);
        }

        /// <summary>The kiosk's update checker asks the update server, and its error reaches the kiosk log.</summary>
        [Fact]
        public void AnUnreachableUpdateServerIsReported()
        {
            Kiosk.Start();
            VelneTor.SyncSettings.Default.ProgramUpdateURL = "http://127.0.0.1:" + FreePort() + "/";
            try { ATRLiteManager.Global.CheckForUpgrades(); }
            finally { VelneTor.SyncSettings.Default.ProgramUpdateURL = string.Empty; }

            Assert.True(Kiosk.Logged("version.xml"));
            Assert.False(ATRLiteManager.Global.UpgradeReady);
        }

        /// <summary>The downloaded camera of the crib is found, and a capture from it is stored.</summary>
        [Fact]
        public void TheCribsCameraIsFoundAndACaptureIsStored()
        {
            Kiosk.Start();
            int port = FreePort();
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            new Thread(() =>
            {
                var context = server.GetContext();
                using (var picture = new Bitmap(8, 8))
                    picture.Save(context.Response.OutputStream, ImageFormat.Jpeg);
                context.Response.Close();
            }) { IsBackground = true }.Start();
            Kiosk.Suite("INSERT INTO CAMERA(CameraID, Crib, ImageURL) VALUES (@p0, @p1, @p2)", "CAM1", 1, "http://127.0.0.1:" + port + "/snap.jpg");
            StringCollection cribs = Settings.Default.MyCribs;
            bool capture = Settings.Default.CaptureImages;
            try
            {
                Settings.Default.MyCribs = new StringCollection { "1" };
                Settings.Default.CaptureImages = true;
                DataDownloader.GetCameras();

                var camera = BinaryImage.GetCameraSettings(1);
                Assert.NotNull(camera);
                CameraManager.Global.CapturePicture(camera, "T1");
            }
            finally
            {
                Settings.Default.MyCribs = cribs;
                Settings.Default.CaptureImages = capture;
                server.Close();
            }
            Assert.Equal(1, LocalDb.Count("SELECT COUNT(*) FROM BinaryImage WHERE FileName='CAM1 T1.JPG' AND ImageSize > 0"));
        }

        /// <summary>Each crib of the kiosk keeps its own settings in the local settings store.</summary>
        [Fact]
        public void EachCribKeepsItsOwnSettings()
        {
            Kiosk.Start();
            StringCollection cribs = Settings.Default.MyCribs;
            try
            {
                // as the kiosk's start: its settings read from the local store, which names cribs 1 and 2
                ATRLiteOptions.SyncSettings();
                Settings.Default.MyCribs = new StringCollection { "1", "2" };
                Settings.Default.Save();
                ATRLiteOptions.SyncSettings();
                var one = (Settings)Settings.Default.GetCribSettings(1, null);
                var two = (Settings)Settings.Default.GetCribSettings(2, null);
                one.HardwareType = "CribOne.Machine, CribOne";
                two.HardwareType = "CribTwo.Machine, CribTwo";
                one.Save();
                two.Save();
                one.Reload();
                two.Reload();

                Assert.Equal("CribOne.Machine, CribOne", one.HardwareType);
                Assert.Equal("CribTwo.Machine, CribTwo", two.HardwareType);
            }
            finally
            {
                Settings.Default.MyCribs = cribs;
                Settings.Default.Save();
            }
        }

        /// <summary>The remote-vending link connects to the broker, listens on the QR topic and reports a lost broker.</summary>
        [Fact]
        public void TheRemoteVendingLinkFollowsTheBroker()
        {
            int port = FreePort();
            string url = Settings.Default.MqttBrokerUrl, key = Settings.Default.MqttBrokerKey;
            var states = new BlockingCollection<Messenger.MQTTConnectionStatus>();
            MqttMessageHandler.MQTTBrokerConnectionHandler follow = states.Add;
            var broker = new MqttBroker(port, "vend-key");
            try
            {
                Settings.Default.MqttBrokerUrl = "127.0.0.1:" + port;
                Settings.Default.MqttBrokerKey = "vend-key";
                MqttMessageHandler.Global.MQTTConnectionUpdated += follow;
                MqttMessageHandler.Global.Initialize();
                Assert.True(MqttMessageHandler.Global.Connected);
                Assert.Equal(Messenger.MQTTConnectionStatus.Connected, states.Take());

                MqttMessageHandler.Global.Resubscribe(null, "qr-topic-1");
                for (int i = 0; i < 50 && !broker.Subscriptions.Contains("qr-topic-1"); i++)
                    Thread.Sleep(100);
                Assert.Contains("qr-topic-1", broker.Subscriptions);

                broker.Dispose();
                Messenger.MQTTConnectionStatus lost;
                Assert.True(states.TryTake(out lost, 10000));
                Assert.Equal(Messenger.MQTTConnectionStatus.NoConnect, lost);
                Assert.False(MqttMessageHandler.Global.Connected);
            }
            finally
            {
                MqttMessageHandler.Global.MQTTConnectionUpdated -= follow;
                MqttMessageHandler.Global.Dispose();
                broker.Dispose();
                Settings.Default.MqttBrokerUrl = url;
                Settings.Default.MqttBrokerKey = key;
            }
        }
    }
}
