using System;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using RFIDKioskMachine;
using StandIns.ZalbeDor;
using ValviVik.ATR;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using Xunit;

// The kiosk's manager, tag cache and reader port setting are one per process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RFIDKioskMachine.Tests
{
    /// <summary>
    /// A socat pty pair with the near-field reader stand-in (028's GenTop reader) on its device end, the kiosk's
    /// reader setting naming 028's plug-in on the driver end, and the local database made afresh with an employee, the badge tag
    /// and an item tag.
    /// </summary>
    public sealed class KioskRig : IDisposable
    {
        public const string Badge = "E2003412DC0301190000E001", ToolTag = "E2003412DC030119000012AB";
        public readonly GenTopReader Device;
        public readonly RFIDKiosk Kiosk;
        readonly string port = Path.Combine(Path.GetTempPath(), "rfidkiosk-" + Process.GetCurrentProcess().Id);
        readonly Process socat;

        public KioskRig()
        {
            MakeDatabase();
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + port + " pty,raw,echo=0,link=" + port + "-dev") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(port) && File.Exists(port + "-dev")); i++)
                Thread.Sleep(100);
            Device = new GenTopReader(port + "-dev", 3, 1);

            ZalbeDor.Properties.Settings.Default.PortName = port;
            // The kiosk's own settings class is internal: its reader setting names 028's plug-in, and tags are looked
            // up in the local tag cache.
            var settings = (ApplicationSettingsBase)typeof(RFIDKiosk).Assembly.GetType("RFIDKioskMachine.Properties.Settings")
                .GetProperty("Default").GetValue(null);
            settings["TagReader"] = "ZalbeDor.FenvarexReader, ZalbeDor";
            settings["FullTagSync"] = true;
            Kiosk = new RFIDKiosk { Crib = 1 };
            Kiosk.Initialize();
        }

        static void MakeDatabase()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["ATR"].ConnectionString;
            string path = Path.GetFullPath(new SQLiteConnectionStringBuilder(connectionString).DataSource);
            if (File.Exists(path))
                File.Delete(path);
            string schema;
            using (Stream stream = typeof(DataManager).Assembly.GetManifestResourceStream("ValviVik.ATR.Data.Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
                schema = reader.ReadToEnd();
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var create = new SQLiteCommand(schema, connection))
                    create.ExecuteNonQuery();
                using (var tags = new SQLiteCommand(
                    "INSERT INTO Employee (Id, Name, User1, User2, User3, User4, User5, User6) VALUES ('E100', 'Kiosk User', 'U1', 'U2', 'U3', 'U4', 'U5', 'U6');" +
                    "INSERT INTO LocalRFID (RFIDNo, RFID, EmployeeID, AssignedCrib) VALUES (7, @badge, 'E100', 1);" +
                    "INSERT INTO LocalRFID (RFIDNo, RFID, ItemNumber, CribBin, AssignedCrib) VALUES (8, @tool, 'DRILL-10', '1-A-01', 1);", connection))
                {
                    tags.Parameters.AddWithValue("@badge", Badge);
                    tags.Parameters.AddWithValue("@tool", ToolTag);
                    tags.ExecuteNonQuery();
                }
            }
            Csla.WORMapper.Cfg.RegisterMappingAssembly("ATR", typeof(DataManager).Assembly);
        }

        public static void WaitFor(Func<bool> condition, int ms = 3000)
        {
            for (int i = 0; i < ms / 50 && !condition(); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            Kiosk.Dispose();
            Device.Dispose();
            socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(port);
            File.Delete(port + "-dev");
        }
    }

    public class KioskJobTests : IClassFixture<KioskRig>
    {
        readonly KioskRig rig;

        public KioskJobTests(KioskRig rig)
        {
            this.rig = rig;
            ATRLiteManager.Global.CurrentEmployee = null;
            ATRLiteManager.Global.ClearPendingTransactions();
        }

        static AtrLiteTrans[] Pending()
        {
            return ATRLiteManager.Global.GetPendingTransactionsInProgress().ToArray();
        }

        // With an employee signed in, a tool laid on the counter becomes one pending issue of its bin for that
        // employee, waiting for the sync; the employee's own badge and a second read of the same tool add nothing.
        [Fact]
        public void ToolOnTheCounterBecomesOnePendingIssueForTheSignedInEmployee()
        {
            ATRLiteManager.Global.CurrentEmployee = "E100";
            rig.Device.PresentTag(KioskRig.Badge);
            rig.Device.PresentTag(KioskRig.ToolTag);
            KioskRig.WaitFor(() => Pending().Length > 0);
            rig.Device.PresentTag(KioskRig.ToolTag);
            Thread.Sleep(1000);

            AtrLiteTrans trans = Assert.Single(Pending());
            Assert.Equal("E100", trans.EmployeeID);
            Assert.Equal("1-A-01", trans.CribBin);
            Assert.Equal("DRILL-10", trans.Item);
            Assert.Equal(8, trans.RFIDNo);
            Assert.Equal(1, trans.Quantity);
            Assert.Equal((byte)StatusCodes.Waiting, trans.UpdateStatus);
        }

        // A tag read while nobody is signed in is dropped: it is not issued to whoever signs in next, and is issued
        // only when it is read again after sign-in.
        [Fact]
        public void ToolReadBeforeSignInIsIssuedOnlyWhenReadAgain()
        {
            rig.Device.PresentTag(KioskRig.ToolTag);
            Thread.Sleep(1500);
            ATRLiteManager.Global.CurrentEmployee = "E100";
            Thread.Sleep(500);
            Assert.Empty(Pending());

            rig.Device.PresentTag(KioskRig.ToolTag);
            KioskRig.WaitFor(() => Pending().Length > 0);
            Assert.Equal("1-A-01", Assert.Single(Pending()).CribBin);
        }
    }
}
