using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster.BOL.ATR;
using Xunit;

namespace WeighStationMachine.Tests
{
    /// <summary>
    /// The scale bins of a crib hold 40 bolts (0.25 lb each, 10 lb) and 10 nuts (0.1 lb each, 1 lb);
    /// a visit takes 4 bolts and puts back 2 nuts.
    /// </summary>
    public class PassiveIssueTests : IClassFixture<ScaleRig>
    {
        readonly ScaleRig rig;

        public PassiveIssueTests(ScaleRig rig) { this.rig = rig; }

        void Stock(int crib, string board)
        {
            var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(crib, null);
            settings.ComPort = rig.Port;
            settings.DoorLockPort = rig.LockPort;
            settings.DoorSwitchPort = rig.SwitchPort;
            settings.DoorTime = 2000;
            using (var connection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["ATR"].ConnectionString))
            using (var bins = new SQLiteCommand(
                "INSERT OR REPLACE INTO Inventry (ItemNumber, ItemType) VALUES ('BOLT-8', 0), ('NUT-8', 0);" +
                "INSERT INTO STATION (CribBin, Item, BinQuantity, OverrideDefaultQty, UnitWeight, LastTransWeight, Crib) VALUES " +
                "(@bin1, 'BOLT-8', 40, 1, 0.25, 10, @crib), (@bin2, 'NUT-8', 10, 1, 0.1, 1, @crib)", connection))
            {
                bins.Parameters.AddWithValue("@bin1", crib + "-00-S" + board + "-1");
                bins.Parameters.AddWithValue("@bin2", crib + "-00-S" + board + "-2");
                bins.Parameters.AddWithValue("@crib", crib);
                connection.Open();
                bins.ExecuteNonQuery();
            }
            rig.Bus[board].Channels[0].Load = 10;
            rig.Bus[board].Channels[1].Load = 1;
            // The kiosk hands the machines their crib's bins from its local STATION table.
            MachineManager.GlobalManager.CribBinProvider = c => WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.GetList("CRIB = {0}", "", c).Select(b => b.CribBin).ToList();
        }

        static void WaitFor(System.Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
        }

        /// <summary>
        /// A weigh-station session (as the kiosk's passive issue or the hybrid cabinet begins it) ends once the door
        /// switch reports the door shut, with the take as a positive quantity and the put-back as a negative one.
        /// </summary>
        [Fact]
        public void ShuttingTheDoorEndsTheSession()
        {
            Stock(7, "0101");
            var station = new WeighStation();
            MachineManager.GlobalManager.AddMachine(station, 7);
            try
            {
                station.Initialize();
                var ended = new ManualResetEventSlim();
                IList<PassiveIssueObject> issues = null;
                station.EndIssue += (machine, list) => { issues = list; ended.Set(); };
                station.BeginIssue();
                WaitFor(() => rig.Lock.IsOn(0));
                rig.Door(open: true);
                rig.Bus["0101"].Channels[0].Load = 9;
                rig.Bus["0101"].Channels[1].Load = 1.2;
                Thread.Sleep(500);
                rig.Door(open: false);
                Assert.True(ended.Wait(15000));
                Assert.Equal(new[] { "7-00-S0101-1 4", "7-00-S0101-2 -2" }, issues.Select(i => i.CribBin + " " + i.Quantity).OrderBy(i => i));
            }
            finally
            {
                MachineManager.GlobalManager.Machines.Remove(station);
            }
        }

        static void Pump(System.Func<bool> done, int rounds)
        {
            for (int i = 0; i < rounds && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>The kiosk's main form as 004's: a MainControl the screens switch in.</summary>
        class Kiosk : Form, ISwitchScreens, IActiveScreen
        {
            public MainControl MainControl { get; } = new MainControl { Dock = DockStyle.Fill };
            public Kiosk() { Controls.Add(MainControl); }
            public Control ActiveScreen { get { return MainControl.ActiveScreen; } set { } }
            public Size MainPanelSize { get { return MainControl.MainPanelSize; } }
            public void SwitchScreen(Control newScreen, string itemText) { MainControl.SwitchScreen(newScreen, itemText); }
        }

        /// <summary>
        /// A logged-in employee's Open (UIController's OpenDrawer) at a weigh station starts the passive issue
        /// session; once the door shuts, the kiosk shows the transaction summary, the take and the put-back booked
        /// for that employee.
        /// </summary>
        [Fact]
        public void OpenThenDoorShutShowsTheSummaryBookedForTheEmployee()
        {
            Stock(9, "0101");
            var station = new WeighStation();
            MachineManager.GlobalManager.AddMachine(station, 9);
            using (var kiosk = new Kiosk())
            try
            {
                UIController.Global.MainForm = kiosk;
                var context = SynchronizationContext.Current;
                UIController.Global.RequestSynchronizationContext = () => context;
                MachineManager.GlobalManager.Initialize();
                ATRLiteManager.Global.ClearPendingTransactions();
                var employee = WORMapperBusinessBase<Employee>.Create();
                employee.Id = "E9";
                employee.Save();
                ATRLiteManager.Global.CurrentEmployee = "E9";
                UIController.Global.BeginPassiveIssue();
                WaitFor(() => rig.Lock.IsOn(0));
                rig.Door(open: true);
                rig.Bus["0101"].Channels[0].Load = 9;
                rig.Bus["0101"].Channels[1].Load = 1.2;
                // The kiosk's thread keeps pumping while the door is open, as the kiosk's does: the door-open
                // handlers wait on it (the progress bar), and the open must reach the session before the close.
                Pump(() => false, 50);
                rig.Door(open: false);
                Pump(() => kiosk.ActiveScreen is AfterOpenScreen, 1500);
                Assert.IsType<AfterOpenScreen>(kiosk.ActiveScreen);
                var summary = kiosk.ActiveScreen.Controls.OfType<DevExpress.XtraGrid.GridControl>().Single();
                Assert.Equal(new[] { "E9 Issue BOLT-8 4", "E9 Return NUT-8 2" },
                    ((IEnumerable<AtrLiteTrans>)summary.DataSource).Select(t => t.EmployeeID + " " + (ATRTransType)t.Mode + " " + t.Item + " " + t.Quantity).OrderBy(t => t));
            }
            finally
            {
                ATRLiteManager.Global.CurrentEmployee = null;
                // the summary's screen timeout would log out of a kiosk that is gone
                UIController.Global.UseTimeout = false;
                UIController.Global.MainForm = null;
                UIController.Global.RequestSynchronizationContext = null;
                MachineManager.GlobalManager.Machines.Remove(station);
            }
        }

        /// <summary>
        /// The free-stock shelf books what its scales saw through the kiosk's passive issue: the take as an issue and
        /// the put-back as a return, the bins moving with them.
        /// </summary>
        [Fact]
        public void TakeIsBookedAsAnIssueAndPutBackAsAReturn()
        {
            Stock(8, "0102");
            var shelf = new FreeStock { Crib = 8 };
            shelf.Initialize();
            ATRLiteManager.Global.ClearPendingTransactions();
            rig.Bus["0102"].Channels[0].Load = 9;
            rig.Bus["0102"].Channels[1].Load = 1.2;
            shelf.BeginIssue();

            Assert.Equal(new[] { "Issue BOLT-8 4", "Return NUT-8 2" },
                ATRLiteManager.Global.GetPendingTransactionsInProgress().Select(t => (ATRTransType)t.Mode + " " + t.Item + " " + t.Quantity).OrderBy(t => t));
            Assert.Equal(36, WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get("8-00-S0102-1").BinQuantity);
            Assert.Equal(12, WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get("8-00-S0102-2").BinQuantity);
        }
    }
}
