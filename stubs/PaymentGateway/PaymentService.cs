// Stand-in for the card-payment SOAP 1.1 service (document/literal, one operation "SoapOp" in the namespace
// http://Paymetric/XiPaySoap30/message/) on 127.0.0.1. It answers each transaction header of the request:
//   PacketOperation 1  authorize: approved (ResponseCode "0", a new TransactionID, AuthorizationCode,
//                      AuthorizationReferenceCode, InfoItem TRANS_AMT = Amount) only when the card token has
//                      credit left for the amount (SetCredit); otherwise declined (ResponseCode "200", no id).
//   PacketOperation 10 void: an authorized, unsettled transaction is voided and its amount credited back.
//   PacketOperation 17 capture: an authorized transaction is settled for SettlementAmount.
// An unknown transaction gets StatusCode -1 (Failed). No login is checked. Every header received is kept in
// Received for a caller to look at.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace StandIns.PaymentGateway
{
    public class PaymentService : IDisposable
    {
        public const string Ns = "http://Paymetric/XiPaySoap30/message/";
        static readonly XNamespace M = Ns, Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        public class Transaction
        {
            public int Id;
            public string Token;
            public decimal Amount;
            public string State;    // Authorized, Voided, Settled
            public decimal Settled;
        }

        /// <summary>A transaction header as received: its fields, info items and line items (each a field map).</summary>
        public class Header
        {
            public Dictionary<string, string> Fields = new Dictionary<string, string>();
            public Dictionary<string, string> InfoItems = new Dictionary<string, string>();
            public List<Dictionary<string, string>> LineItems = new List<Dictionary<string, string>>();
            public int Operation { get { return int.Parse(Fields["PacketOperation"]); } }
            public string this[string field] { get { string v; return Fields.TryGetValue(field, out v) ? v : null; } }
        }

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, decimal> credit = new Dictionary<string, decimal>();
        readonly object sync = new object();
        int nextId = 7001;

        public readonly Dictionary<int, Transaction> Transactions = new Dictionary<int, Transaction>();
        public readonly List<Header> Received = new List<Header>();
        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/XiPay30WS.asmx"; } }
        public event Action<string> Log;

        public PaymentService(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Gives a card (by its token) credit for authorizations up to this amount in total.</summary>
        public void SetCredit(string token, decimal amount)
        {
            lock (sync) credit[token] = amount;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    Write(ctx.Request.Headers["SOAPAction"] + " <- " + body);
                    XElement request = XDocument.Parse(body).Descendants(M + "SoapOp").Single();
                    var answers = request.Descendants(M + "ITransactionHeader").Select(Answer).ToList();
                    var reply = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                        new XElement(Soap + "Body", new XElement(M + "SoapOpResponse", new XElement(M + "SoapOpResult",
                            new XElement(M + "count", answers.Count),
                            new XElement(M + "xipayvbresult", "true"),
                            new XElement(M + "packets", answers))))));
                    Send(ctx, 200, reply.ToString(SaveOptions.DisableFormatting));
                }
                catch (Exception ex)
                {
                    Write("bad request: " + ex.Message);
                    Send(ctx, 500, new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                        new XElement(Soap + "Body", new XElement(Soap + "Fault",
                            new XElement("faultcode", "soap:Client"), new XElement("faultstring", ex.Message))))).ToString());
                }
            }
        }

        XElement Answer(XElement h)
        {
            var header = new Header();
            foreach (XElement e in h.Elements().Where(e => !e.HasElements))
                header.Fields[e.Name.LocalName] = e.Value;
            foreach (XElement i in h.Elements(M + "InfoItems").Elements(M + "InfoItem"))
                header.InfoItems[(string)i.Element(M + "Key")] = (string)i.Element(M + "Value");
            foreach (XElement l in h.Elements(M + "LineItems").Elements(M + "LineItem"))
            {
                var line = l.Elements().Where(e => !e.HasElements).ToDictionary(e => e.Name.LocalName, e => e.Value);
                foreach (XElement i in l.Elements(M + "InfoItems").Elements(M + "InfoItem"))
                    line[(string)i.Element(M + "Key")] = (string)i.Element(M + "Value");
                header.LineItems.Add(line);
            }
            lock (sync)
            {
                Received.Add(header);
                var answer = new XElement(M + "ITransactionHeader", new XElement(M + "PacketOperation", header.Operation));
                switch (header.Operation)
                {
                    case 1: Authorize(header, answer); break;
                    case 10: Void(header, answer); break;
                    case 17: Capture(header, answer); break;
                    default: answer.Add(new XElement(M + "StatusCode", -1), new XElement(M + "ResponseCode", "-1")); break;
                }
                return answer;
            }
        }

        void Authorize(Header header, XElement answer)
        {
            decimal amount = decimal.Parse(header["Amount"], CultureInfo.InvariantCulture);
            string token = header["CardNumber"] ?? "";
            decimal left;
            if (!credit.TryGetValue(token, out left) || amount > left)
            {
                answer.Add(new XElement(M + "StatusCode", -101), new XElement(M + "ResponseCode", "200"),
                    new XElement(M + "Message", "Declined"));
                return;
            }
            credit[token] = left - amount;
            var t = new Transaction { Id = nextId++, Token = token, Amount = amount, State = "Authorized" };
            Transactions[t.Id] = t;
            answer.Add(new XElement(M + "StatusCode", 100), new XElement(M + "ResponseCode", "0"),
                new XElement(M + "TransactionID", t.Id),
                new XElement(M + "AuthorizationCode", "A" + t.Id),
                new XElement(M + "AuthorizationReferenceCode", "REF-" + t.Id),
                new XElement(M + "Amount", header["Amount"]),
                new XElement(M + "InfoItems", new XElement(M + "InfoItem",
                    new XElement(M + "Key", "TRANS_AMT"), new XElement(M + "Value", header["Amount"]))));
        }

        Transaction Find(Header header)
        {
            int id;
            Transaction t;
            return int.TryParse(header["TransactionID"], out id) && Transactions.TryGetValue(id, out t) ? t : null;
        }

        void Void(Header header, XElement answer)
        {
            Transaction t = Find(header);
            if (t == null || t.State != "Authorized")
            {
                answer.Add(new XElement(M + "StatusCode", -501), new XElement(M + "ResponseCode", "-501"));
                return;
            }
            t.State = "Voided";
            credit[t.Token] += t.Amount;
            answer.Add(new XElement(M + "StatusCode", 500), new XElement(M + "ResponseCode", "0"), new XElement(M + "TransactionID", t.Id));
        }

        void Capture(Header header, XElement answer)
        {
            Transaction t = Find(header);
            decimal amount;
            if (t == null || t.State != "Authorized" ||
                !decimal.TryParse(header["SettlementAmount"], NumberStyles.Number, CultureInfo.InvariantCulture, out amount) || amount > t.Amount)
            {
                answer.Add(new XElement(M + "StatusCode", -201), new XElement(M + "ResponseCode", "-201"));
                return;
            }
            t.State = "Settled";
            t.Settled = amount;
            answer.Add(new XElement(M + "StatusCode", 310), new XElement(M + "ResponseCode", "0"), new XElement(M + "TransactionID", t.Id));
        }

        static void Send(HttpListenerContext ctx, int status, string xml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        void Write(string line)
        {
            Action<string> log = Log;
            if (log != null) log(line);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
