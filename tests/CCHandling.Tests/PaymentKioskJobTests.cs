using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Csla.WORMapper;
using StandIns.PaymentGateway;
using StandIns.RalriBex;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using Xunit;
using BOLSettings = ValviVik.ATR.BOL.Properties.Settings;

// The kiosk, its settings, the card handler and the local database are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CCHandling.Tests
{
    /// <summary>
    /// A payment kiosk as the ATR Lite program sets it up: the card reader stand-in on a socat pty, the
    /// tokenizing gateway and the payment service stand-ins on loopback, the local database with one priced
    /// bin of a no-hardware crib, and CCScanHandler initialised with the payment service's authorizer.
    /// </summary>
    public sealed class KioskRig : IDisposable
    {
        public const int Crib = 4;
        public readonly CardReader Reader;
        public readonly Gateway Tokenizer = new Gateway(0);
        public readonly PaymentService Payments = new PaymentService(0);
        public readonly List<string> Prompts = new List<string>();
        public readonly List<string> Errors = new List<string>();
        public Func<string, DialogResult> Answer = title => DialogResult.OK;
        readonly Process socat;
        readonly string driverEnd;

        public KioskRig()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            string stem = Path.Combine(Path.GetTempPath(), "cchandling-" + Process.GetCurrentProcess().Id);
            driverEnd = stem + "-A";
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + driverEnd + " pty,raw,echo=0,link=" + stem + "-B") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(driverEnd) && File.Exists(stem + "-B")); i++)
                Thread.Sleep(100);
            Reader = new CardReader(stem + "-B", "IDT0000042");

            SQLiteConnection.ClearAllPools();
            File.Delete("cchandling-tests.db");
            bool updated;
            ATRSchemaManager.CheckSchema(out updated);
            Inventry item = WORMapperBusinessBase<Inventry>.Create();
            item.ItemNumber = "EAR-PLUGS";
            item.Description1 = "Ear plugs";
            item.Save();
            STATION bin = WORMapperBusinessBase<STATION>.Create();
            bin.CribBin = "4-A1";
            bin.Crib = Crib;
            bin.Item = "EAR-PLUGS";
            bin.IssuePrice = 5.00m;
            bin.SetBinQuantity(20);
            bin.Save();

            var s = BOLSettings.Default;
            s.PaymentKiosk = true;
            s.TaxRate1 = "0.05";
            s.TaxRate2 = "0.03";
            s.TaxRate3 = "0";
            s.MaxCCBatchSpend = "";
            s.TokenizerClientId = "kiosk-4";
            s.TokenizerUrl = "http://127.0.0.1:" + Tokenizer.Port + "/";
            s.CardReaderComport = driverEnd;
            s.PaymentAuthorization = typeof(PaymetricLib.Authorizer).AssemblyQualifiedName;
            s.PaymentUrl = Payments.Url;
            s.MerchantId = "M-4";
            s.Currency = "USD";

            var machine = new PointOfUseMachine.PouMachine();
            MachineManager.GlobalManager.AddMachine(machine, Crib);
            MachineManager.GlobalManager.Initialize();

            ATRLiteManager.Global.ErrorMessage = (msg, details, buttons, timeout) => { lock (Errors) Errors.Add(msg + " " + details); return DialogResult.OK; };
            CCScanHandler.Global.Initialize("$");
            CCScanHandler.Global.UserInteractionRequest = (prompt, title, buttons, timeout) =>
            {
                lock (Prompts) Prompts.Add(title + ": " + prompt);
                return Answer(title);
            };
        }

        /// <summary>Swipes a card and waits (bounded) until the kiosk has its card user.</summary>
        public CCUser Swipe(string pan, string name)
        {
            CCScanHandler.Global.CurrentUser = null;
            Reader.Swipe(pan, name, "2712");
            for (int i = 0; i < 100 && CCScanHandler.Global.CurrentUser == null; i++)
                Thread.Sleep(100);
            Assert.NotNull(CCScanHandler.Global.CurrentUser);
            return CCScanHandler.Global.CurrentUser;
        }

        public void Dispose()
        {
            CCScanHandler.Global.Dispose();
            MachineManager.GlobalManager.Dispose();
            Reader.Dispose();
            Tokenizer.Dispose();
            Payments.Dispose();
            socat.Kill();
            socat.WaitForExit(2000);
        }
    }

    /// <summary>A card is swiped, tokenised and stored; an issue at the payment kiosk is priced with tax,
    /// confirmed, authorised, dispensed and captured, or undone when the card is declined.</summary>
    public class PaymentKioskJobTests : IClassFixture<KioskRig>
    {
        readonly KioskRig rig;

        public PaymentKioskJobTests(KioskRig rig)
        {
            this.rig = rig;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            rig.Answer = title => DialogResult.OK;
            lock (rig.Prompts) rig.Prompts.Clear();
            lock (rig.Errors) rig.Errors.Clear();
            BOLSettings.Default.MaxCCBatchSpend = "";
        }

        static bool Issue(int quantity, out STATION bin)
        {
            bool hardwareError;
            bool issued = ATRLiteManager.Global.Issue(STATION.Get("4-A1"), Inventry.Get("EAR-PLUGS"), quantity, out hardwareError);
            bin = STATION.Get("4-A1");
            return issued;
        }

        [Fact]
        public void SwipedCardPaysForAnIssueWhichIsCapturedAfterTheDispense()
        {
            CCUser card = rig.Swipe("4111111111111111", "DOE/JANE");
            Assert.Equal("DOEJANE", card.CCName);
            Assert.Equal("411111-1111", card.CCNumber);
            Assert.NotNull(CCUser.Get(card.CCUserNo));
            rig.Payments.SetCredit(card.Token, 100m);
            int before = STATION.Get("4-A1").BinQuantity.Value;

            STATION bin;
            Assert.True(Issue(2, out bin));

            Assert.Empty(rig.Errors);
            // 2 at 5.00 plus 8% tax
            Assert.Contains("Confirm Payment", rig.Prompts.Single());
            Assert.Contains("$0.80 tax", rig.Prompts.Single());
            Assert.Contains("total of $10.80", rig.Prompts.Single());
            Assert.Equal(before - 2, bin.BinQuantity);
            var payment = rig.Payments.Transactions.Values.Single(t => t.Token == card.Token);
            Assert.Equal(10.80m, payment.Amount);
            Assert.Equal("Settled", payment.State);
            AtrLiteTrans trans = AtrLiteTrans.GetList("CCUSERNO = {0}", "ID", card.CCUserNo).Single();
            Assert.Equal("A" + payment.Id, trans.ConfirmationNumber);
            Assert.Equal((byte)CCAuthArgs.ApprovalStatus.Approved, trans.ApprovalStatus);
            Assert.Equal(10.80m, CCBatchTrans.GetList("CCUSERNO = {0}", "", card.CCUserNo).Single().TotalPrice);
        }

        [Fact]
        public void DeclinedCardThatTheUserCancelsUndoesTheIssue()
        {
            CCUser card = rig.Swipe("5500000000000004", "ROE/RICHARD");
            int before = STATION.Get("4-A1").BinQuantity.Value;
            rig.Answer = title => title == "Card Declined" ? DialogResult.Cancel : DialogResult.OK;

            STATION bin;
            Assert.False(Issue(1, out bin));

            Assert.Contains(rig.Prompts, p => p.StartsWith("Card Declined"));
            Assert.Equal(before, bin.BinQuantity);
            Assert.Empty(AtrLiteTrans.GetList("CCUSERNO = {0}", "ID", card.CCUserNo));
            Assert.Empty(CCBatchTrans.GetList("CCUSERNO = {0}", "", card.CCUserNo));
        }

        [Fact]
        public void DeclinedCardIsReplacedByTheCardSwipedNext()
        {
            CCUser good = rig.Swipe("4012888888881881", "DOE/JOHN");
            rig.Payments.SetCredit(good.Token, 100m);
            CCUser declined = rig.Swipe("5105105105105100", "ROE/RITA");
            int swipes = 0;
            rig.Answer = title =>
            {
                if (title == "Card Declined" && swipes++ == 0)
                    ThreadPool.QueueUserWorkItem(_ => { Thread.Sleep(500); rig.Reader.Swipe("4012888888881881", "DOE/JOHN", "2712"); });
                return DialogResult.OK;
            };

            STATION bin;
            Assert.True(Issue(1, out bin));

            Assert.Equal("Settled", rig.Payments.Transactions.Values.Single(t => t.Token == good.Token).State);
            Assert.Empty(CCBatchTrans.GetList("CCUSERNO = {0}", "", declined.CCUserNo));
        }

        [Fact]
        public void PurchaseOverTheBatchSpendLimitIsDeclinedThoughTheCardHasCredit()
        {
            CCUser card = rig.Swipe("378282246310005", "POE/EDGAR");
            rig.Payments.SetCredit(card.Token, 100m);
            BOLSettings.Default.MaxCCBatchSpend = "15";
            rig.Answer = title => title == "Card Declined" ? DialogResult.Cancel : DialogResult.OK;

            STATION bin;
            Assert.True(Issue(1, out bin));
            Assert.False(Issue(2, out bin));

            Assert.Equal(5.40m, CCBatchTrans.GetList("CCUSERNO = {0}", "", card.CCUserNo).Single().TotalPrice);
        }

        private class JammedPou : PointOfUseMachine.PouMachine
        {
            public override bool Issue(string cribBin, int quantity, int currentBinQty) { return false; }
        }

        [Fact]
        public void AnIssueBookedThoughTheDispenserFailedIsCaptured()
        {
            CCUser card = rig.Swipe("6011111111111117", "DOE/JOAN");
            rig.Payments.SetCredit(card.Token, 100m);
            var jammed = new JammedPou { Crib = KioskRig.Crib };
            MachineManager.GlobalManager.Machines.Insert(0, jammed);
            bool book = BOLSettings.Default.BookOnHardwareFailure;
            BOLSettings.Default.BookOnHardwareFailure = true;
            try
            {
                STATION bin;
                Issue(1, out bin);
            }
            finally
            {
                BOLSettings.Default.BookOnHardwareFailure = book;
                MachineManager.GlobalManager.Machines.Remove(jammed);
            }

            Assert.Single(AtrLiteTrans.GetList("CCUSERNO = {0}", "ID", card.CCUserNo));
            Assert.Equal("Settled", rig.Payments.Transactions.Values.Single(t => t.Token == card.Token).State);
        }

        /// <summary>The kiosk's main form, as 004's MainForm: a MainControl that the screens switch in.</summary>
        private class Shell : Form, ValviVik.ATR.Controls.ISwitchScreens, ValviVik.ATR.Controls.IActiveScreen
        {
            public ValviVik.ATR.Controls.MainControl MainControl { get; } = new ValviVik.ATR.Controls.MainControl();
            public Shell() { Controls.Add(MainControl); MainControl.Dock = DockStyle.Fill; }
            public Control ActiveScreen { get { return MainControl.ActiveScreen; } set { } }
            public System.Drawing.Size MainPanelSize { get { return MainControl.MainPanelSize; } }
            public void SwitchScreen(Control newScreen, string itemText) { MainControl.SwitchScreen(newScreen, itemText); }
        }

        [Fact]
        public void ASwipeAtThePaymentKioskHomeScreenGoesOnToTheIssueScreen()
        {
            // the suite's database, which the kiosk screens read their global options from
            string suite = Path.Combine(Path.GetTempPath(), "cchandling-suite-" + Guid.NewGuid().ToString("N") + ".db");
            using (var connection = new SQLiteConnection("Data Source=" + suite))
            {
                connection.Open();
                string schema = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ValviVik.CribMaster.Data.Crib).Assembly.CodeBase).LocalPath), "SQL", "SQLite", "schema.sql");
                using (var create = new SQLiteCommand(File.ReadAllText(schema), connection))
                    create.ExecuteNonQuery();
            }
            Cfg.MissingDatabaseKey += (sender, args) =>
            {
                if (args.DatabaseKey != "Base") return;
                args.Connectionstring = "Data Source=" + suite;
                args.ProviderName = "System.Data.SQLite";
                args.Handled = true;
            };
            // the UI controller hands the kiosk its own dialogs; the rig's answers are kept for the other tests
            var ask = CCScanHandler.Global.UserInteractionRequest;
            var error = ATRLiteManager.Global.ErrorMessage;
            var warning = ATRLiteManager.Global.WarningMessage;
            var startProgress = ATRLiteManager.Global.StartIndefiniteProgressBar;
            var stopProgress = ATRLiteManager.Global.StopeIndefiniteProgressBar;
            var controller = ValviVik.ATR.Controls.UIController.Global;
            CCScanHandler.Global.UserInteractionRequest = ask;
            ATRLiteManager.Global.ErrorMessage = error;
            ATRLiteManager.Global.WarningMessage = warning;
            ATRLiteManager.Global.StartIndefiniteProgressBar = startProgress;
            ATRLiteManager.Global.StopeIndefiniteProgressBar = stopProgress;
            // the card holder confirms the receipt address on the touch keyboard
            CCScanHandler.Global.ConfirmEmail = user => "jane@example.com";
            // the kiosk's user fields have come down with its data (none is used); the default employee serves card users
            typeof(BinaryImage).GetField("_userTableInfoList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, ValviVik.CribMaster.Data.Util.UserTableInfoList.GlobalList);
            if (Employee.Get("PAY-KIOSK") == null)
            {
                Employee emp = WORMapperBusinessBase<Employee>.Create();
                emp.Id = "PAY-KIOSK";
                emp.Name = "Card user";
                emp.Save();
            }
            BOLSettings.Default.DefaultEmployee = "PAY-KIOSK";
            var shell = new Shell();
            controller.MainForm = shell;
            var context = SynchronizationContext.Current;
            controller.RequestSynchronizationContext = () => context;
            try
            {
                controller.SwitchScreens(new ValviVik.ATR.Controls.ScanCardControl());
                CCScanHandler.Global.CurrentUser = null;

                rig.Reader.Swipe("4111111111111111", "DOE/JANE", "2712");
                var clock = Stopwatch.StartNew();
                while (!(controller.ActiveScreen is ValviVik.ATR.Controls.IssueScreen) && clock.ElapsedMilliseconds < 10000)
                    Application.DoEvents();

                Assert.IsType<ValviVik.ATR.Controls.IssueScreen>(controller.ActiveScreen);
                Assert.Equal("DOEJANE", CCScanHandler.Global.CurrentUser.CCName);
                Assert.Equal("jane@example.com", CCScanHandler.Global.CurrentEmail);
                Assert.Equal("PAY-KIOSK", ATRLiteManager.Global.CurrentEmployee);
            }
            finally
            {
                ATRLiteManager.Global.Logout();
                shell.Dispose();
            }
        }

        [Fact]
        public void UploadRetriesABatchPaymentThatHasNoConfirmationYet()
        {
            CCUser card = CCUser.Create();
            card.Token = "RETRY-TOKEN-0004";
            card.CCName = "LOE";
            card.CCExp = new DateTime(2028, 1, 1);
            card = card.Save();
            rig.Payments.SetCredit(card.Token, 100m);
            AtrLiteTrans trans = AtrLiteTrans.Create(KioskRig.Crib);
            trans.CribBin = "4-A1";
            trans.Item = "EAR-PLUGS";
            trans.Quantity = 1;
            trans = trans.Save();
            CCBatchTrans bt = CCBatchTrans.Create();
            bt.ATRLiteTransID = trans.Id;
            bt.CCUserNo = card.CCUserNo;
            bt.TotalPrice = 5.40m;
            bt = bt.Save();

            DataUploader.RetryBatchTrans(new[] { bt });

            var payment = rig.Payments.Transactions.Values.Single(t => t.Token == card.Token);
            Assert.Equal("Settled", payment.State);
            Assert.Equal(5.40m, payment.Settled);
            AtrLiteTrans retried = AtrLiteTrans.Get(trans.Id);
            Assert.Equal("A" + payment.Id, retried.ConfirmationNumber);
            Assert.Equal("REF-" + payment.Id, retried.AuthReferenceCode);
        }
    }
}
