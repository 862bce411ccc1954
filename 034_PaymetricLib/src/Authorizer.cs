/*
 * Authorizes, captures and voids card payments through the XiPayWS SOAP client. Each public method
 * fills one ITransactionHeader, wraps it in an IPackets batch with count 1, and sends it through
 * SendPackets. The constructor and SendPackets both copy the configured endpoint URL into the
 * client's settings before any call. GetAuthorization turns the reply into a CCAuthArgs holding
 * status, codes, amount and transaction id. The caller passes that same CCAuthArgs back to
 * CaptureTransaction or VoidPayment, which report success only as "a reply came back".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using ValviVik.ATR.Data;
using ValviVik.ATR.MachineManagement;
using Csla.WORMapper;
using ValviVik.ATR.BOL;
using BOL = ValviVik.ATR.BOL;


#pragma warning disable 1591

namespace PaymetricLib
{
    [FriendlyName("Paymetric")]
    public class Authorizer : CCHandling.IPaymentAuthorizer
    {

        /// <summary>
        /// Negative members are error or failure states grouped by stage in hundreds bands
        /// (authorization -1xx, capture -2xx, settlement -3xx, void -5xx, balance inquiry -6xx).
        /// Zero and positive members name progress states.
        /// </summary>
        public enum ResponseStatusCodes
        {
            BalanceInquiryFailed = -601,
            BalanceInquiryError = -600,
            VoidFailed = -501,
            VoidError = -500,
            SettCompleteError = -400,
            SettResubmit = -311,
            SettPreviouslySettled = -302,
            SettlementFailed = -301,
            SettlementError = -300,
            CaptureResubmit = -211,
            CaptureFailed = -201,
            CaptureError = -200,
            AuthResubmit = -111,
            AuthFailed = -101,
            AuthError = -100,
            DetokenizationFailed = -50,
            Aborted = -2,
            Failed = -1,
            Received = 0,
            Authorized = 100,
            AuthorizedAndAcknowledged = 101,
            AuthorizedSale = 110,
            Staged = 200,
            InProgressSubmit = 210,
            InProgress = 300,
            CompleteSubmit = 310,
            ResponseReceived = 350,
            SettlementComplete = 400,
            PreviouslySettled = 401,
            Voided = 500,
            BalanceInquiryComplete = 600
        }

        /// <summary>
        /// Read once in the constructor from BOL settings; SendPackets builds a fresh
        /// NetworkCredential from the user name, password and domain on every call.
        /// </summary>
        private string _userName;
        private string _password;
        private string _domain;
        private string _merchantId;

        public Authorizer()
        {
            // Writes the shared Settings.Default value of the generated client, so every XiPayWS
            // created afterwards in the process targets the BOL PaymentUrl.
            PaymetricLib.Properties.Settings.Default.PaymetricLib_XiPayWebService_XiPayWS = BOL.Properties.Settings.Default.PaymentUrl;
            _userName = BOL.Properties.Settings.Default.PaymentUrlLogin;
            _password = BOL.Properties.Settings.Default.PaymentUrlPassword;
            _domain = BOL.Properties.Settings.Default.PaymentUrlDomain;
            _merchantId = BOL.Properties.Settings.Default.MerchantId;
        }

       
        /// <summary>
        /// Sends one authorization packet for the transaction total against the user's stored
        /// token. The reply is mapped into a new CCAuthArgs, whose TransactionId and
        /// AuthorizationAmount the capture and void calls later rely on.
        /// </summary>
        public CCAuthArgs GetAuthorization(CCUser user, CCBatchTrans ccTrans)
        {
            XiPayWebService.ITransactionHeader transactionHeader = new PaymetricLib.XiPayWebService.ITransactionHeader();
            
            // Every date field of the header gets the same fixed value; the ISO 8601 text parses
            // the same way under any current culture.
            transactionHeader.AuthorizationDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.BillingDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.CaptureDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.CardPresent = 0;
            transactionHeader.CreationDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.CurrencyKey = BOL.Properties.Settings.Default.Currency;
            transactionHeader.LastModificationDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.ModifiedStatus = 0;
            transactionHeader.OrderDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.PacketOperation = 1;
            transactionHeader.SettlementDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.ShippingCaptureDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.StatusCode = 0;

            transactionHeader.MerchantID = _merchantId;
            // Formatted with exactly two decimals, so 12.5 is sent as "12.50"; the decimal
            // separator follows the current culture.
            transactionHeader.Amount = ccTrans.TotalPrice.Value.ToString("0.00");
            transactionHeader.CardExpirationDate = user.ExpDateToString();
            // The card number field carries the user's token, not a raw card number.
            transactionHeader.CardNumber = user.Token;

            XiPayWebService.IPackets packets = new PaymetricLib.XiPayWebService.IPackets();
            packets.count = 1;
            packets.packets = new PaymetricLib.XiPayWebService.ITransactionHeader[1] { transactionHeader };

            // A null result means the SOAP call threw (already logged) or the service returned
            // nothing.
            var result = SendPackets(packets);

            CCAuthArgs args = new CCAuthArgs();
            args.ConfirmationNumber  = string.Empty;

            // ConfirmationNumber stays empty here, so callers see Error with no code.
            if (result == null)
            {
                args.Status = CCAuthArgs.ApprovalStatus.Error;
            }
            else if (result.count == 1)
            {
                // Only a reply with exactly one packet is read; any other count returns args with
                // an empty confirmation and Status left at its default.
                args.ConfirmationNumber = result.packets[0].AuthorizationCode;
                args.OrderId = result.packets[0].AuthorizationReferenceCode;

                int responseNumeric = int.MaxValue;

                // Approval needs a numeric response code below 50: "0" or "49" authorize, while
                // "50", "abc" or an empty code do not. Because of the short-circuit, the
                // int.MaxValue start value never affects the result.
                if (!string.IsNullOrEmpty(result.packets[0].ResponseCode) && int.TryParse(result.packets[0].ResponseCode, out responseNumeric)
                    && responseNumeric < 50)
                {
                    args.Status = CCAuthArgs.ApprovalStatus.Authorized;
                }
                else
                {
                    args.Status = CCAuthArgs.ApprovalStatus.NotAuthorized;
                }

                double authAmount = 0.0;
                if (result.packets[0].InfoItems!=null)
                {
                    // A missing TRANS_AMT item yields a null Value; double.TryParse then fails and
                    // leaves authAmount at 0.0. The parse uses the current culture.
                    double.TryParse(result.packets[0].InfoItems.Where(i => string.Equals(i.Key, "TRANS_AMT")).FirstOrDefault()?.Value, 
                        out authAmount);
                }
                args.AuthorizationAmount = authAmount;
                // A non-empty TransactionID must be integer text, because int.Parse throws on
                // anything else.
                args.TransactionId = string.IsNullOrEmpty(result.packets[0].TransactionID) ? null 
                    : new int?(int.Parse(result.packets[0].TransactionID));
            }
            return args;
        }

        /// <summary>
        /// Creates and disposes a new client per call. Any exception is logged and swallowed, so
        /// null is the only failure signal callers get.
        /// </summary>
        private XiPayWebService.IPackets SendPackets(XiPayWebService.IPackets packets)
        {
            
            PaymetricLib.Properties.Settings.Default.PaymetricLib_XiPayWebService_XiPayWS = BOL.Properties.Settings.Default.PaymentUrl;

            XiPayWebService.IPackets response = null;

            try
            {
                using (PaymetricLib.XiPayWebService.XiPayWS svcSoapP = new PaymetricLib.XiPayWebService.XiPayWS())
                {
                    System.Net.NetworkCredential nc = new NetworkCredential(_userName, _password, _domain);

                    svcSoapP.Credentials = nc;

                    response = svcSoapP.SoapOp(packets);

                }
            }
            catch (Exception excep)
            {
                ATRLiteManager.Logger.Error("Unable to reach Paymetric service", excep);
            }

            return response;
        }

        /// <summary>
        /// Refers to the authorization only by transaction id; when the args carry none, an empty
        /// id is sent. Returns true for any reply, whatever its content.
        /// </summary>
        public bool VoidPayment(CCAuthArgs args)
        {
            XiPayWebService.ITransactionHeader transactionHeader = new PaymetricLib.XiPayWebService.ITransactionHeader();

            transactionHeader.PacketOperation = 10;
            transactionHeader.MerchantID = _merchantId;
            transactionHeader.TransactionID = args.TransactionId.HasValue ? args.TransactionId.ToString() : string.Empty;
            XiPayWebService.IPackets packets = new PaymetricLib.XiPayWebService.IPackets();
            packets.packets = new PaymetricLib.XiPayWebService.ITransactionHeader[1] { transactionHeader };
            packets.count = 1;

            return (SendPackets(packets) != null);
        }

        /// <summary>
        /// Settles a prior authorization for its full AuthorizationAmount, with tax split into
        /// three levels and one line item per stored transaction. Success again only means a reply
        /// arrived.
        /// </summary>
        public bool CaptureTransaction(CCAuthArgs args)
        {
            XiPayWebService.ITransactionHeader transactionHeader = new PaymetricLib.XiPayWebService.ITransactionHeader();
            transactionHeader.TransactionID = args.TransactionId.ToString();
            transactionHeader.AuthorizationDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.BillingDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.CaptureDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.CardPresent = 0;
            transactionHeader.CreationDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.LastModificationDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.ModifiedStatus = 0;
            transactionHeader.OrderDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.PacketOperation = 17;
            transactionHeader.SettlementDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.ShippingCaptureDate = DateTime.Parse("1899-12-30T00:00:00");
            transactionHeader.StatusCode = 0;
            transactionHeader.BatchID = "445566";
            transactionHeader.MerchantID = _merchantId;
            // Uses default double formatting, not the fixed two-decimal format of the
            // authorization amount.
            transactionHeader.SettlementAmount = args.AuthorizationAmount.ToString();
            double taxRate1, taxRate2;
            double taxRate3 = 0.0;
            // A setting that fails to parse leaves its rate at 0, so it adds no tax.
            double.TryParse(BOL.Properties.Settings.Default.TaxRate1, out taxRate1);
            double.TryParse(BOL.Properties.Settings.Default.TaxRate2, out taxRate2);
            double.TryParse(BOL.Properties.Settings.Default.TaxRate3, out taxRate3);
            var totalTaxRate = taxRate1 + taxRate2 + taxRate3;
            // Backs the tax out of the gross amount. For example, 10.80 with rates 0.05, 0.03 and
            // 0 gives a total rate of 0.08 and a base of round(10.80 / 1.08) = 10.00; the levels
            // below become 0.50, 0.30 and 0.00.
            double baseAmount = Math.Round(args.AuthorizationAmount.Value / (1.0 + totalTaxRate), 2);
            // From here the taxRate variables hold tax amounts rounded to cents, not rates.
            taxRate1 = Math.Round(taxRate1 * baseAmount, 2);
            taxRate2 = Math.Round(taxRate2 * baseAmount, 2);
            taxRate3 = Math.Round(taxRate3 * baseAmount, 2);

            if (baseAmount + taxRate1 + taxRate2 + taxRate3 != args.AuthorizationAmount.Value)
            {
                baseAmount = args.AuthorizationAmount.Value - taxRate1 - taxRate2 - taxRate3;
            }

            transactionHeader.TaxLevel1 = taxRate1.ToString();
            transactionHeader.TaxLevel2 = taxRate2.ToString();
            transactionHeader.TaxLevel3 = taxRate3.ToString();
            // Sends the configured ship-from ZIP code as a header info item.
            transactionHeader.InfoItems = new XiPayWebService.InfoItem[1] { new XiPayWebService.InfoItem() 
            {
             Key="HD_SHIPFRM_ZIP", Value = BOL.Properties.Settings.Default.ZipCode
            } }; ;
            transactionHeader.LineItems = TransToLineItems(args);

            XiPayWebService.IPackets packets = new PaymetricLib.XiPayWebService.IPackets();
            packets.count = 1;
            packets.packets = new PaymetricLib.XiPayWebService.ITransactionHeader[1] { transactionHeader };

            return (SendPackets(packets) != null);
        }

        /// <summary>
        /// Builds one line item per transaction in args.Transactions, loading its inventory record
        /// and station through WORMapper. Items are numbered from 1 in enumeration order. NetValue
        /// is quantity times the station IssuePrice rounded to cents, e.g. 3 × 2.50 = "7.5". Each
        /// item also carries the item number and unit cost as info items.
        /// </summary>
        private static XiPayWebService.LineItem[] TransToLineItems(CCAuthArgs args)
        {
            int lineItemCounter = 1;
            List<XiPayWebService.LineItem>  lineItems = new List<XiPayWebService.LineItem>();
            foreach (AtrLiteTrans trans in args.Transactions)
            {
                var inventory = WORMapperBusinessBase<Inventry>.Get(trans.Item);
                var station = WORMapperBusinessBase<STATION>.Get(trans.CribBin);
                lineItems.Add (new XiPayWebService.LineItem()
                {
                    ActualInvoicedQuantity = trans.Quantity.ToString(),
                    Description = trans.Description1,
                    NetValue = Math.Round(Convert.ToDouble(trans.Quantity) * Convert.ToDouble(station.IssuePrice), 2).ToString(),
                    SalesDocItemNumber = lineItemCounter++.ToString(),
                    SalesUnit = inventory.IssueUnitOfMeasure,
                    UPC = inventory.UPCCode,
                    InfoItems = new XiPayWebService.InfoItem[]
                    {
                        new XiPayWebService.InfoItem () {Key = "LI_REF_CC", Value=inventory.ItemNumber},
                        new XiPayWebService.InfoItem() {Key = "LI_UNIT_COST", Value = station.IssuePrice.ToString()}
                    }
                });
            }
            // An empty transaction list yields an empty array rather than null.
            return lineItems.ToArray<XiPayWebService.LineItem>();
        }
    }
}
