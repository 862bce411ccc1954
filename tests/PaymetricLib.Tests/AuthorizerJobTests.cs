using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Csla.WORMapper;
using StandIns.PaymentGateway;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using Xunit;
using BOLSettings = ValviVik.ATR.BOL.Properties.Settings;

// The kiosk settings and the local database are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PaymetricLib.Tests
{
    /// <summary>The payment service stand-in on loopback, and the local database with one item in bin 5-A1.</summary>
    public sealed class ServiceRig : IDisposable
    {
        public readonly PaymentService Service = new PaymentService(0);

        public ServiceRig()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            SQLiteConnection.ClearAllPools();
            File.Delete("paymetric-tests.db");
            bool updated;
            ATRSchemaManager.CheckSchema(out updated);
            Inventry item = WORMapperBusinessBase<Inventry>.Create();
            item.ItemNumber = "SAFETY-GLASSES";
            item.Description1 = "Safety glasses";
            item.IssueUnitOfMeasure = "EA";
            item.UPCCode = "012345678905";
            item.Save();
            STATION bin = WORMapperBusinessBase<STATION>.Create();
            bin.CribBin = "5-A1";
            bin.Crib = 5;
            bin.Item = "SAFETY-GLASSES";
            bin.IssuePrice = 5.00m;
            bin.SetBinQuantity(10);
            bin.Save();
        }

        public void Dispose()
        {
            Service.Dispose();
        }
    }

    /// <summary>Card payments authorised, captured and voided at the payment service through the
    /// authorizer that the kiosk picks by its PaymentAuthorization setting.</summary>
    public class AuthorizerJobTests : IClassFixture<ServiceRig>
    {
        readonly ServiceRig rig;
        static int card;

        public AuthorizerJobTests(ServiceRig rig)
        {
            this.rig = rig;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var s = BOLSettings.Default;
            s.PaymentUrl = rig.Service.Url;
            s.PaymentUrlLogin = "kiosk";
            s.PaymentUrlPassword = "secret";
            s.PaymentUrlDomain = "";
            s.MerchantId = "M-42";
            s.Currency = "USD";
            s.ZipCode = "44101";
            s.TaxRate1 = "0.05";
            s.TaxRate2 = "0.03";
            s.TaxRate3 = "";
        }

        /// <summary>The authorizer as the kiosk makes it: by the type name in PaymentAuthorization.</summary>
        static CCHandling.IPaymentAuthorizer NewAuthorizer()
        {
            BOLSettings.Default.PaymentAuthorization = typeof(Authorizer).AssemblyQualifiedName;
            return (CCHandling.IPaymentAuthorizer)Activator.CreateInstance(Type.GetType(BOLSettings.Default.PaymentAuthorization));
        }

        static CCUser NewCard()
        {
            CCUser user = CCUser.Create();
            user.Token = "TOK" + Interlocked.Increment(ref card) + "-1111";
            user.CCExp = new DateTime(2027, 3, 1);
            return user;
        }

        static CCBatchTrans Purchase(decimal total)
        {
            CCBatchTrans bt = CCBatchTrans.Create();
            bt.TotalPrice = total;
            return bt;
        }

        [Fact]
        public void AuthorizedPaymentIsCapturedWithItsTaxSplitAndLineItems()
        {
            var authorizer = NewAuthorizer();
            CCUser user = NewCard();
            rig.Service.SetCredit(user.Token, 50m);

            CCAuthArgs auth = authorizer.GetAuthorization(user, Purchase(10.80m));

            Assert.Equal(CCAuthArgs.ApprovalStatus.Authorized, auth.Status);
            Assert.Equal(10.80, auth.AuthorizationAmount);
            var request = rig.Service.Received.Last();
            Assert.Equal("10.80", request["Amount"]);
            Assert.Equal(user.Token, request["CardNumber"]);
            Assert.Equal("0327", request["CardExpirationDate"]);
            Assert.Equal("M-42", request["MerchantID"]);
            var authorized = rig.Service.Transactions[auth.TransactionId.Value];
            Assert.Equal("A" + authorized.Id, auth.ConfirmationNumber);
            Assert.Equal("REF-" + authorized.Id, auth.OrderId);

            AtrLiteTrans trans = AtrLiteTrans.Create(5);
            trans.CribBin = "5-A1";
            trans.Item = "SAFETY-GLASSES";
            trans.Quantity = 2;
            auth.Transactions.Add(trans);
            Assert.True(authorizer.CaptureTransaction(auth));

            Assert.Equal("Settled", authorized.State);
            Assert.Equal(10.80m, authorized.Settled);
            var capture = rig.Service.Received.Last();
            Assert.Equal(17, capture.Operation);
            // 10.80 at 8%: base 10.00, taxes 0.50 and 0.30
            Assert.Equal(new[] { "0.5", "0.3", "0" }, new[] { capture["TaxLevel1"], capture["TaxLevel2"], capture["TaxLevel3"] });
            Assert.Equal("44101", capture.InfoItems["HD_SHIPFRM_ZIP"]);
            var line = capture.LineItems.Single();
            Assert.Equal("2", line["ActualInvoicedQuantity"]);
            Assert.Equal("EA", line["SalesUnit"]);
            Assert.Equal("012345678905", line["UPC"]);
            Assert.Equal("SAFETY-GLASSES", line["LI_REF_CC"]);
            Assert.Equal(5m, decimal.Parse(line["LI_UNIT_COST"]));
        }

        [Fact]
        public void AuthorizedPaymentIsVoidedAndDeclinedCardIsNotAuthorized()
        {
            var authorizer = NewAuthorizer();
            CCUser user = NewCard();
            rig.Service.SetCredit(user.Token, 20m);

            CCAuthArgs auth = authorizer.GetAuthorization(user, Purchase(15m));
            // over what is left on the card
            CCAuthArgs declined = authorizer.GetAuthorization(user, Purchase(6m));
            Assert.Equal(CCAuthArgs.ApprovalStatus.Declined, declined.Status);
            Assert.Null(declined.TransactionId);

            Assert.True(authorizer.VoidPayment(auth));
            Assert.Equal("Voided", rig.Service.Transactions[auth.TransactionId.Value].State);
            // the void gave the credit back
            Assert.Equal(CCAuthArgs.ApprovalStatus.Authorized, authorizer.GetAuthorization(user, Purchase(6m)).Status);

            // a card the service does not know
            Assert.Equal(CCAuthArgs.ApprovalStatus.NotAuthorized, authorizer.GetAuthorization(NewCard(), Purchase(1m)).Status);
        }

        [Fact]
        public void UnreachableServiceGivesAnErrorAndNoVoid()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BOLSettings.Default.PaymentUrl = "http://127.0.0.1:" + closedPort + "/XiPay30WS.asmx";
            var authorizer = NewAuthorizer();

            Assert.Equal(CCAuthArgs.ApprovalStatus.Error, authorizer.GetAuthorization(NewCard(), Purchase(3m)).Status);
            Assert.False(authorizer.VoidPayment(new CCAuthArgs { TransactionId = 7001 }));
        }
    }
}
