using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Data;
using Xunit;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// Log-in and issue through UIController.Global: a badge scanned at the InitialScreen logs the
    /// employee in and opens the issue screen; an issue from a bin there takes the quantity out
    /// of the bin, and the tool's return (licence refused) goes back in offline. The kiosk runs
    /// offline with no machine for its crib (the issue stands without a device, as for every
    /// crib that has none).
    /// </summary>
    public class KioskLoginIssueTests : IDisposable
    {
        /// <summary>The kiosk's main form in the form 004's MainForm has: a MainControl it switches screens in.</summary>
        private class Shell : Form, ISwitchScreens, IActiveScreen
        {
            public MainControl MainControl { get; } = new MainControl();
            public Shell() { Controls.Add(MainControl); MainControl.Dock = DockStyle.Fill; }
            public Control ActiveScreen { get { return MainControl.ActiveScreen; } set { } }
            public Size MainPanelSize { get { return MainControl.MainPanelSize; } }
            public void SwitchScreen(Control newScreen, string itemText) { MainControl.SwitchScreen(newScreen, itemText); }
        }

        private static bool _started;
        private readonly Shell _shell;
        private readonly System.Collections.Generic.List<string> _messages = new System.Collections.Generic.List<string>();
        private static readonly ValviVik.ATR.BOL.Properties.Settings Kiosk = ValviVik.ATR.BOL.Properties.Settings.Default;
        private readonly System.Collections.Specialized.StringCollection _cribs = Kiosk.MyCribs;
        private readonly bool _allowOfflineReturn = Kiosk.AllowOfflineReturn;
        private Func<string, string, MessageBoxButtons, bool, DialogResult> _errorMessage;
        private Func<string, MessageBoxButtons, bool, DialogResult> _warningMessage;

        public KioskLoginIssueTests()
        {
            TestDatabase.EnsureCreated();
            _shell = new Shell();
            UIController.Global.MainForm = _shell;
            var context = System.Threading.SynchronizationContext.Current;
            UIController.Global.RequestSynchronizationContext = () => context;
            // the kiosk serves crib 1 and takes returns while offline
            Kiosk.MyCribs = new System.Collections.Specialized.StringCollection { "1" };
            Kiosk.AllowOfflineReturn = true;
            if (!_started)
            {
                // the kiosk's local mapping registers with DataManager, which the program reaches first
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataManager).TypeHandle);
                // the kiosk's user fields come down from the suite's crib as the download stores them
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValviVik.CribMaster.Data.RetrieveBase<ValviVik.CribMaster.Data.Crib>).TypeHandle);
                Csla.WORMapper.SQLCommandParams.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES ({0}, {1}, {2})", 1, "Kiosk crib", "S1");
                ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = ATRLiteManager.Global.ClientCrib;
                BinaryImage.SaveUserTableInfo();
                ATRLiteManager.Global.Initialize();
                _started = true;
            }
            // the home screen 004's MainForm opens once the kiosk has started
            UIController.Global.SwitchScreens(new InitialScreen(UIController.States.PreLogin));
            // the kiosk's message boxes are modal: a message the job raises is kept and asserted on
            _errorMessage = ATRLiteManager.Global.ErrorMessage;
            _warningMessage = ATRLiteManager.Global.WarningMessage;
            ATRLiteManager.Global.ErrorMessage = (msg, detail, buttons, timeout) => { _messages.Add(msg); return DialogResult.OK; };
            ATRLiteManager.Global.WarningMessage = (msg, buttons, timeout) => { _messages.Add(msg); return DialogResult.OK; };
        }

        public void Dispose()
        {
            ATRLiteManager.Global.Logout();
            // the kiosk's employee list is left as it was (the log-in screen offers Options only with none)
            foreach (var id in _employees)
                WORMapperBusinessBase<Employee>.DeleteByKey(id);
            ATRLiteManager.Global.ErrorMessage = _errorMessage;
            ATRLiteManager.Global.WarningMessage = _warningMessage;
            Kiosk.MyCribs = _cribs;
            Kiosk.AllowOfflineReturn = _allowOfflineReturn;
            _shell.Dispose();
        }

        private static void PumpUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < 5000)
                Application.DoEvents();
        }

        private readonly System.Collections.Generic.List<string> _employees = new System.Collections.Generic.List<string>();

        private void ScanBadge(string id)
        {
            _employees.Add(id);
            var emp = WORMapperBusinessBase<Employee>.Create();
            emp.Id = id;
            emp.Name = "Badge, " + id;
            emp.BadgeNumber = "B-" + id;
            emp.Save();

            ((InitialScreen)UIController.Global.ActiveScreen).HandleBarcode("E", "B-" + id);
            // the issue screen opens loading its bins in the background; a bin is picked once they are in
            var loader = typeof(IssueScreen).GetField("dataGetterBackgroundWorker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            PumpUntil(() => UIController.Global.ActiveScreen is IssueScreen screen && !((System.ComponentModel.BackgroundWorker)loader.GetValue(screen)).IsBusy);
        }

        [Fact]
        public void ABadgeScanLogsTheEmployeeInAndOpensTheIssueScreen()
        {
            ScanBadge("J011");

            Assert.IsType<IssueScreen>(UIController.Global.ActiveScreen);
            Assert.Equal(UIController.States.Issue, UIController.Global.CurrentState);
            Assert.Equal("J011", ATRLiteManager.Global.CurrentEmployee);
            Assert.NotNull(WORMapperBusinessBase<LoginHistory>.GetFirst("EmployeeID={0}", "", "J011"));
        }

        /// <summary>
        /// The user at the kiosk's touch keyboards: each keyboard gets the next text typed and Enter;
        /// any other modal box is answered OK, its text kept.
        /// </summary>
        private System.Windows.Forms.Timer User(System.Collections.Generic.Queue<string> typed)
        {
            var user = new System.Windows.Forms.Timer { Interval = 50 };
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            user.Tick += (s, e) =>
            {
                foreach (Form f in new System.Collections.Generic.List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                {
                    if (f == _shell || !f.Visible) continue;
                    var keyboard = f.Controls.Count > 0 ? f.Controls[0] as TouchKeyboardControl : null;
                    if (keyboard != null)
                    {
                        ((Control)typeof(TouchKeyboardControl).GetField("textEdit1", flags).GetValue(keyboard)).Text = typed.Dequeue();
                        ((DevExpress.XtraEditors.SimpleButton)typeof(TouchKeyboardControl).GetField("enterButton", flags).GetValue(keyboard)).PerformClick();
                    }
                    else if (f.Modal)
                    {
                        var text = f.GetType().GetField("msgbox_text", flags);
                        _messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
                        f.DialogResult = DialogResult.OK;
                    }
                }
            };
            user.Start();
            return user;
        }

        [Fact]
        public void ATypedIdAndPinLogInAtTheHomeScreenAndTheIssueTakesTheChosenBin()
        {
            foreach (var row in new[] { new { Bin = "01-J-21", Qty = 4 }, new { Bin = "01-J-22", Qty = 6 } })
            {
                var bin = WORMapperBusinessBase<STATION>.Create();
                bin.CribBin = row.Bin;
                bin.Crib = 1;
                bin.Item = "J012-ITEM2";
                bin.BinQuantity = row.Qty;
                bin.Save();
            }
            var item = WORMapperBusinessBase<Inventry>.Create();
            item.ItemNumber = "J012-ITEM2";
            item.Description1 = "Gloves";
            item.Save();
            _employees.Add("J011T");
            var emp = WORMapperBusinessBase<Employee>.Create();
            emp.Id = "J011T";
            emp.EmployeeLocalID = "T100";
            emp.Name = "Typed, T100";
            emp.EmployeePassword = "1234";
            emp.Save();
            var home = (InitialScreen)UIController.Global.ActiveScreen;
            var click = typeof(InitialScreen).GetMethod("textIdEntryBox_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var typed = new System.Collections.Generic.Queue<string>(new[] { "T999", "T100", "9999", "T100", "1234" });

            using (User(typed))
            {
                // an unknown ID, then a wrong PIN, are refused at the log-in screen
                click.Invoke(home, new object[] { null, EventArgs.Empty });
                click.Invoke(home, new object[] { null, EventArgs.Empty });
                Assert.Same(home, UIController.Global.ActiveScreen);
                Assert.Equal(new[] { CommonResources.Keywords.EmployeeIDNotFound, CommonResources.ATRMessage.Unable_to_authenticate_employee }, _messages);
                _messages.Clear();

                click.Invoke(home, new object[] { null, EventArgs.Empty });
            }
            Assert.Equal("J011T", ATRLiteManager.Global.CurrentEmployee);
            var loader = typeof(IssueScreen).GetField("dataGetterBackgroundWorker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            PumpUntil(() => UIController.Global.ActiveScreen is IssueScreen screen && !((System.ComponentModel.BackgroundWorker)loader.GetValue(screen)).IsBusy);
            var issue = Assert.IsType<IssueScreen>(UIController.Global.ActiveScreen);

            // the user picks the second bin of the list and presses Issue
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(IssueScreen).GetField("gridView1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(issue);
            for (int row = 0; row < view.RowCount; row++)
                if (((STATION)view.GetRow(row)).CribBin == "01-J-22")
                    view.FocusedRowHandle = row;
            ((DevExpress.XtraBars.BarItem)typeof(IssueScreen).GetField("issueButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(issue)).PerformClick();

            Assert.Empty(_messages);
            Assert.Equal(4, STATION.Get("01-J-21").BinQuantity);
            Assert.Equal(5, STATION.Get("01-J-22").BinQuantity);
            Assert.Equal("01-J-22", AtrLiteTrans.GetFirst("EmployeeID = {0}", "", "J011T").CribBin);
        }

        [Fact]
        public void AnEmployeeLogsInThoughNoUserFieldInfoWasDownloadedForTheirEmptyFields()
        {
            var cache = typeof(BinaryImage).GetField("_userTableInfoList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object downloaded = cache.GetValue(null);
            _employees.Add("J011N");
            var emp = WORMapperBusinessBase<Employee>.Create();
            emp.Id = "J011N";
            emp.Name = "Never, Synced";
            emp.Save();
            cache.SetValue(null, new ValviVik.CribMaster.Data.Util.UserTableInfoList());
            try
            {
                string message;
                Assert.True(UserManager.Global.AttemptLogin(Employee.Get("J011N"), null, false, out message, false));
            }
            finally
            {
                cache.SetValue(null, downloaded);
            }
            Assert.Equal("J011N", ATRLiteManager.Global.CurrentEmployee);
        }

        [Fact]
        public void AnIssueFromABinTakesItsQuantityOutAndTheReturnBehindTheLicenceGoesBackOffline()
        {
            var item = WORMapperBusinessBase<Inventry>.Create();
            item.ItemNumber = "J012-ITEM";
            item.Description1 = "Drill 6 mm";
            item.ItemType = (byte)ValviVik.CribMaster.Data.ItemTypes.Durable;
            item.Save();
            var bin = WORMapperBusinessBase<STATION>.Create();
            bin.CribBin = "01-J-12";
            bin.Crib = 1;
            bin.Item = "J012-ITEM";
            bin.BinQuantity = 3;
            bin.Save();
            ScanBadge("J012");

            ((IssueScreen)UIController.Global.ActiveScreen).IssueFromBin(STATION.Get("01-J-12"));

            Assert.Empty(_messages);
            Assert.Equal(2, STATION.Get("01-J-12").BinQuantity);
            Assert.Single(AtrLiteTrans.GetReadOnlyList("EmployeeID = {0}", "", "J012"));
            var checkout = CHECKOUT.GetFirst("CRIBBIN = {0}", "", "01-J-12");
            Assert.Equal("J012", checkout.Employee);

            // the online return needs a licence; the stand-in refuses it, so the return is kept offline
            var tool = new ATRReturnManager.ATRReturnDisplayObject(checkout) { ReturnQty = 1 };
            Assert.True(tool.DoReturn(new ATRReturnManager(), ValviVik.CribMaster.BOL.Managers.IssueManager.ReturnCodes.Good));

            Assert.Empty(_messages);
            Assert.Equal(3, STATION.Get("01-J-12").BinQuantity);
            Assert.Equal(2, AtrLiteTrans.GetReadOnlyList("EmployeeID = {0} AND CribBin = {1}", "", "J012", "01-J-12").Count);
        }

        [Fact]
        public void AnIssueThatFailsIsReportedAndTheIssueScreenAndLogoutAreGivenBack()
        {
            var kit = WORMapperBusinessBase<Inventry>.Create();
            kit.ItemNumber = "I85-KIT";
            kit.Description1 = "Service kit";
            kit.Save();
            var bin = WORMapperBusinessBase<STATION>.Create();
            bin.CribBin = "01-K-85";
            bin.Crib = 1;
            bin.Item = "I85-KIT";
            bin.BinQuantity = 2;
            bin.Save();
            ScanBadge("I85");
            var issue = Assert.IsType<IssueScreen>(UIController.Global.ActiveScreen);
            bool timeout = UIController.Global.UseTimeout;
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

            // the kit's parts are read from the server, so the offline kiosk cannot issue the kit
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(IssueScreen).GetField("gridView1", flags).GetValue(issue);
            for (int row = 0; row < view.RowCount; row++)
                if (((STATION)view.GetRow(row)).CribBin == "01-K-85")
                    view.FocusedRowHandle = row;
            using (User(new System.Collections.Generic.Queue<string>()))
                ((DevExpress.XtraBars.BarItem)typeof(IssueScreen).GetField("issueButton", flags).GetValue(issue)).PerformClick();

            Assert.Equal(new[] { "Unable to issue kit in disconnected mode" }, _messages);
            Assert.Equal(2, STATION.Get("01-K-85").BinQuantity);
            Assert.True(issue.Enabled);
            Assert.Equal(timeout, UIController.Global.UseTimeout);
            Assert.True(((DevExpress.XtraBars.BarItem)typeof(MainControl).GetField("logoutButton", flags).GetValue(_shell.MainControl)).Enabled);
        }
    }
}
