/*
 * Coordinates card payments at a kiosk through one shared instance reached by Global. Initialize
 * sets up a single reader object as both the swipe source and the tokenizer, picks a payment
 * authorizer from settings, and registers this handler's methods as callbacks on the global
 * manager and the data uploader. Each swipe raises CardSwiped, then, unless a subscriber marks it
 * handled, looks up or creates a tokenized CCUser and stores it in CurrentUser, and finally
 * signals _resetEvent. ApprovePendingPayment reads CurrentUser and CurrentEmail, prices the first
 * transaction, asks the user to confirm, authorizes on a pool thread while pumping UI messages,
 * and on a decline waits on _resetEvent for another swipe. Initialize has to run before any
 * payment or swipe work, because it is what assigns PaymentAuthorizer and the reader.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Linq.Expressions;
using System.Windows.Forms;

using ValviVik.ATR.BOL.Properties;

using Csla;
using Csla.WORMapper;

using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;

namespace CCHandling
{
    public class CCScanHandler
    {
        /// <summary>
        /// Receives the prompt text, caption, buttons and a flag, and its DialogResult decides the
        /// flow: Cancel aborts a payment. ApprovePendingPayment calls it without a null check, so
        /// it must be assigned first.
        /// </summary>
        public Func<string, string, MessageBoxButtons, bool, DialogResult> UserInteractionRequest { get; set; }
        
        /// <summary>
        /// Set by every swipe callback. ApprovePendingPayment resets it before asking for another
        /// card and then polls it, so only a swipe that arrives after the prompt counts.
        /// </summary>
        private ManualResetEvent _resetEvent = new ManualResetEvent(false);

        private string _currencySymbol;

        /// <summary>
        /// The only instance is built by the nested Creator class and handed out through Global.
        /// </summary>
        private CCScanHandler()
        {

        }

        /// <summary>
        /// The order matters: PaymentAuthorizer is assigned before its CaptureTransaction is taken
        /// as the CapturePayment delegate on the last line. An empty PaymentAuthorization setting
        /// reports an error and falls back to TestPaymentAuthorizer.
        /// </summary>
        public void Initialize(string currencySymbol)
        {
            _currencySymbol = currencySymbol;

            PrimesysP2PE swipe = new PrimesysP2PE();
            Tokenizer = swipe;
            CardSwipe = swipe;
            if (String.IsNullOrEmpty(Settings.Default.PaymentAuthorization))
            {
                ATRLiteManager.Global.OnErrorMessage("Payment Authorization Portal Required for Payment Kiosk");
                PaymentAuthorizer = new TestPaymentAuthorizer();
            }
            else
            {
                PaymentAuthorizer = InstantiateAuthorizer(Settings.Default.PaymentAuthorization);
            }
            
            ATRLiteManager.Global.AuthorizePayment = ApprovePendingPayment;
            ATRLiteManager.Global.VoidPayment = VoidPayment;
            DataUploader.RetryBatchTrans = RetryBatchTranses;
            ATRLiteManager.Global.CapturePayment = PaymentAuthorizer.CaptureTransaction;
        }

        /// <summary>
        /// Type.GetType returns null for a name it cannot resolve, and Activator.CreateInstance
        /// then throws; a type that does not implement IPaymentAuthorizer yields null through the
        /// as cast.
        /// </summary>
        private static IPaymentAuthorizer InstantiateAuthorizer(string type)
        {
            return Activator.CreateInstance(Type.GetType(type)) as IPaymentAuthorizer;
        }

        public void Dispose()
        {
            if (CardSwipe != null)
            {
                CardSwipe.Dispose();
            }
        }

        public static CCScanHandler Global
        {
            get
            {
                // Creator's static field is initialized when Creator is first touched, so the
                // instance is created once, on first use of Global.
                return Creator._instance;
            }
        }

        /// <summary>
        /// Only batch records whose transaction and card user both still load are retried. A fresh
        /// authorization is captured and its results saved onto the transaction only when it
        /// carries both a transaction id and a confirmation number; any other record is left as it
        /// was.
        /// </summary>
        public void RetryBatchTranses(IEnumerable<CCBatchTrans> retryBatch)
        {
            foreach (CCBatchTrans ccBatchTrans in retryBatch)
            {
                var atrLiteTrans = AtrLiteTrans.Get(ccBatchTrans.ATRLiteTransID);
                var cc = CCUser.Get(ccBatchTrans.CCUserNo);
                if (atrLiteTrans != null && cc != null)
                {
                    var args = PaymentAuthorizer.GetAuthorization(cc, ccBatchTrans);
                    if (args.TransactionId.HasValue && !String.IsNullOrEmpty(args.ConfirmationNumber))
                    {
                        PaymentAuthorizer.CaptureTransaction(args);
                        atrLiteTrans.ConfirmationNumber = args.ConfirmationNumber;
                        atrLiteTrans.AuthReferenceCode = args.OrderId;
                        atrLiteTrans.ApprovalStatus = (byte)args.Status;
                        atrLiteTrans = atrLiteTrans.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no card has been swiped, the total is zero, the user cancels, or no
        /// replacement card is swiped. Only the first transaction is priced and written to the
        /// batch record, but every transaction is attached to the returned args.
        /// </summary>
        public CCAuthArgs ApprovePendingPayment(IEnumerable<AtrLiteTrans> transes)
        {
            var cc = CurrentUser;
            if (cc == null)
            {
                return null;
            }

            var atrTrans = transes.First();

            var bt = CCBatchTrans.Create();
            bt.ATRLiteTransID = atrTrans.Id;
            bt.CCUserNo = cc.CCUserNo;
            bt.ItemNumber = atrTrans.Item;
            bt.ItemDescription = atrTrans.Description1;
            bt.ReceiptEmailAddress = CurrentEmail;

            decimal eachPrice, totalTax;
            bt.TotalPrice = CalculatePriceWithTax(atrTrans, out eachPrice, out totalTax);
            if (bt.TotalPrice == 0.0m)
            {
                return null;
            }

            var prompt = String.Format("Do you wish to purchase {0} of\r\nItem:{1}\r\n{4}\r\nat {6}{2:0.00} each\r\nplus {6}{5:0.00} tax\r\nfor a total of {6}{3:0.00}?\r\n\r\nPress OK to confirm or cancel to choose another item", atrTrans.Quantity, atrTrans.Item, eachPrice, bt.TotalPrice, atrTrans.Description1, totalTax, _currencySymbol);
            if (UserInteractionRequest(prompt, "Confirm Payment", MessageBoxButtons.OKCancel, true) == DialogResult.Cancel)
            {
                return null;
            }

            //
            //  Auth in a non-UI thread
            ManualResetEvent wc = new ManualResetEvent(false);
            CCAuthArgs auth = null;
            object[] stateObjects = new object[2] { wc, null };
            // The worker stores its result in stateObjects[1] and sets the event. Meanwhile the UI
            // thread polls every 10 ms and calls Application.DoEvents, so the form and the
            // progress bar keep updating while the authorization runs.
            ThreadPool.QueueUserWorkItem((state) =>
                {
                    ATRLiteManager.Global.StartIndefiniteProgressBar("Processing Credit Card Authorization");

                    var so = state as object[];
                    var evt = so[0] as ManualResetEvent;
                    so[1] = PaymentAuthorizer.GetAuthorization(cc, bt);

                    ATRLiteManager.Global.StopeIndefiniteProgressBar();
                    evt.Set();
                }
            , stateObjects);
            while (!wc.WaitOne(10))
            {
                Application.DoEvents();
            }
            auth = stateObjects[1] as CCAuthArgs;

            double maxTrans;
            // Spend limit check: the TotalPrice of every stored batch record for this card, with
            // nulls counted as 0, plus this total. For example, limit 100, prior 80 and this 25
            // give 105 > 100, so the result becomes Declined. It applies only to approvals, and
            // only when the setting parses as a number.
            if (auth.Status == CCAuthArgs.ApprovalStatus.Approved && 
                !String.IsNullOrEmpty(Settings.Default.MaxCCBatchSpend) && 
                Double.TryParse(Settings.Default.MaxCCBatchSpend, out maxTrans))
            {
                var priorTransAmount = (double)(from c in CCBatchTrans.GetList("CCUserNo = {0}", "", cc.CCUserNo)
                                                select (decimal?)c.TotalPrice).Sum(c => c ?? 0);
                if (maxTrans < priorTransAmount + (double)(bt.TotalPrice ?? 0))  //reject if max batch amount would be exceeded
                {
                    auth.Status = CCAuthArgs.ApprovalStatus.Declined;
                }
            }

            // Reset returns true on success, so the status alone drives the loop. The reset
            // discards any earlier signal before the user is asked to swipe again.
            while (auth.Status == CCAuthArgs.ApprovalStatus.Declined && _resetEvent.Reset())
            {
                prompt = "Card Declined.\r\nSwipe another card to continue\r\nor press Cancel to cancel transaction";
                if (UserInteractionRequest(prompt, "Card Declined", MessageBoxButtons.OKCancel, true) == DialogResult.Cancel)
                {
                    return null;
                }

                ATRLiteManager.Global.StartIndefiniteProgressBar("Waiting for card swipe");
                // 1000 polls of at least 10 ms each, plus the time spent in DoEvents, give the
                // user roughly ten seconds or more to swipe.
                var i = 1000;
                while (!_resetEvent.WaitOne(10) && i > 0)
                {
                    Application.DoEvents();
                    i--;
                }
                // Checks once more after the loop so a swipe arriving at the last moment still
                // counts; waiting on a ManualResetEvent does not clear it.
                if (_resetEvent.WaitOne(10))
                { 
                    cc = CurrentUser;
                    if (cc == null)
                    {
                        ATRLiteManager.Global.StopeIndefiniteProgressBar();
                        return null;
                    }
                    bt.CCUserNo = cc.CCUserNo;
                    // A new event and state array keep this attempt from reading the previous
                    // attempt's result.
                    wc = new ManualResetEvent(false);
                    stateObjects = new object[2] { wc, null };
                    ThreadPool.QueueUserWorkItem((state) =>
                            {
                                ATRLiteManager.Global.StartIndefiniteProgressBar("Processing Credit Card Authorization");

                                var so = state as object[];
                                var evt = so[0] as ManualResetEvent;
                                so[1] = PaymentAuthorizer.GetAuthorization(cc, bt);

                                ATRLiteManager.Global.StopeIndefiniteProgressBar();
                                evt.Set();
                            }
                        , stateObjects);
                    while (!wc.WaitOne(10))
                    {
                        Application.DoEvents();
                    }
                    auth = stateObjects[1] as CCAuthArgs;
                }
                else
                {
                    ATRLiteManager.Global.StopeIndefiniteProgressBar();
                    return null;
                }
            }

            // Uses CurrentUser, which after a re-swipe is the card that was just authorized. The
            // status is saved whatever it is, since the loop only exits on a non-Declined result.
            atrTrans.CCUserNo = CurrentUser.CCUserNo;
            atrTrans.ApprovalStatus = (byte)auth.Status;
            atrTrans.ConfirmationNumber = auth.ConfirmationNumber;
            atrTrans.AuthReferenceCode = auth.OrderId;
            atrTrans = atrTrans.Save();

            // Only HoldPrint or Approved store the batch record, and these records feed the spend
            // limit sum and RetryBatchTranses.
            if (auth.Status == CCAuthArgs.ApprovalStatus.HoldPrint || auth.Status == CCAuthArgs.ApprovalStatus.Approved)
            {
                bt.Save();
            }

            auth.Transactions.AddRange(transes);
            return auth;
        }

        /// <summary>
        /// Example: issue price 2.50, quantity 4, and rates 0.05, 0.02 and 0.01 give a subtotal of
        /// 10.00. The tax is 0.08 × 10.00 = 0.80, so the method returns 10.80 with eachPrice 2.50.
        /// A missing price or quantity counts as 0, Decimal.Parse throws on a non-numeric rate
        /// setting, and Math.Round rounds midpoints to even.
        /// </summary>
        public decimal CalculatePriceWithTax(AtrLiteTrans trans, out decimal eachPrice, out decimal totalTax)
        {
            var stn = ValviVik.ATR.Data.STATION.Get(trans.CribBin);
            var sett = ValviVik.ATR.BOL.Properties.Settings.Default;
            
            var tax1 = Decimal.Parse(sett.TaxRate1);
            var tax2 = Decimal.Parse(sett.TaxRate2);
            var tax3 = Decimal.Parse(sett.TaxRate3);

            eachPrice = stn.IssuePrice ?? 0.0m;
            var price = (stn.IssuePrice ?? 0.0m) * (trans.Quantity ?? 0);
            totalTax = Math.Round((tax1 + tax2 + tax3) * price, 2);
            price = price + totalTax;
            
            return price;
        }

        public void VoidPayment(CCAuthArgs args)
        {
            PaymentAuthorizer.VoidPayment(args);
        }

        public CCUser GetToken(CardInfo info)
        {
            // A card is matched on name, "BankId-Last4" and expiry; for example BankId 123456 and
            // Last4 7890 are stored as "123456-7890". The tokenizer is called only when no match
            // exists.
            var cc = CCUser.GetFirst("CCName = {0} AND CCNUMBER = {1} AND CCEXP = {2}", "CCName", info.Name, String.Format("{0}-{1}", info.BankId, info.Last4Digits), info.Exp);
            if (cc == null)
            {
                var token = Tokenizer.GetToken(info);
                if (!String.IsNullOrEmpty(token))
                {
                    cc = CCUser.Create();
                    cc.CCName = info.Name;
                    cc.CCNumber = String.Format("{0}-{1}", info.BankId, info.Last4Digits);
                    cc.CCExp = info.Exp;
                    cc.Token = token;
                    // CardType is filled in by the tokenizer's GetToken call above, and any
                    // unknown code is stored as an empty string.
                    switch (info.CardType)
                    {
                        case "0":
                            cc.CCCardType = "VISA";
                            break;
                        case "1":
                            cc.CCCardType = "MASTERCARD";
                            break;
                        case "2":
                            cc.CCCardType = "AMERICAN EXPRESS";
                            break;
                        default:
                            cc.CCCardType = String.Empty;
                            break;
                    }

                    // An invalid new record is returned unsaved. Null is returned when nothing
                    // matched and no token came back.
                    if (cc.IsValid)
                    {
                        cc = cc.Save();
                    }
                }
            }
            return cc;
        }

        public ICardSwipe CardSwipe
        {
            get { return _swipe; }
            // Detaching the handler from the old reader, and removing it before adding it on the
            // new one, keeps the handler attached exactly once, even when the same reader is
            // assigned again.
            set
            { 
                if (_swipe != null)
                {
                    _swipe.CardSwipe -= _swipe_CardSwipe;
                }
                _swipe = value;
                _swipe.CardSwipe -= _swipe_CardSwipe;
                _swipe.CardSwipe += _swipe_CardSwipe;
            }
        }

        public ITokenizer Tokenizer { get; set; }
        public IPaymentAuthorizer PaymentAuthorizer { get; set; }
        public string CurrentEmail { get; set; }
        public CCUser CurrentUser { get; set; }
        private ICardSwipe _swipe;

        public event EventHandler<SwipeEventArgs> CardSwiped;
        /// <summary>
        /// Runs on the reader's thread. A subscriber that sets Handled skips tokenization, which
        /// leaves CurrentUser unchanged. _resetEvent is still set either way, so a waiting payment
        /// wakes up.
        /// </summary>
        private void _swipe_CardSwipe(object sender, SwipeEventArgs e)
        {
            if (CardSwiped != null)
            {
                CardSwiped(sender, e);
            }

            if (!e.Handled)
            {
                CurrentUser = GetToken(e.Card);
            }
            _resetEvent.Set();
        }

        public Func<CCUser, string> ConfirmEmail { get; set; }

        private class Creator
        {
            internal static readonly CCScanHandler _instance = new CCScanHandler();
        }
    }
}
