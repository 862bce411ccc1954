// Stand-in for the P2PE tokenizing gateway: HTTP on 127.0.0.1. POST / takes {clientID, deviceID, hash} and
// answers {"GUID"} derived from the submission; POST /rendezvous takes {clientID, GUID}: the first poll of a
// submission finds it still in work ("Data Not found"), later polls get the result worked out from the reader
// frame in the hash (hex): a token from the encrypted block, last four, expiry and card type from the masked
// tracks, State "OK"; a hash that is no well-formed reader frame gets State "ERROR".
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace StandIns.RalriBex
{
    public class Gateway : IDisposable
    {
        class Submission { public string ClientID, Hash; public int Polls; public Stopwatch Clock; }

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, Submission> submissions = new Dictionary<string, Submission>();

        public int Port { get; private set; }
        public event Action<string> Log;

        public Gateway(int port)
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

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                Write(ctx.Request.Url.AbsolutePath + " <- " + body);
                JObject answer;
                try
                {
                    JObject request = JObject.Parse(body);
                    answer = ctx.Request.Url.AbsolutePath.TrimEnd('/') == "/rendezvous" ? Rendezvous(request) : Submit(request);
                }
                catch (Exception ex)
                {
                    answer = null;
                    Write("bad request: " + ex.Message);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer == null ? "" : answer.ToString());
                ctx.Response.StatusCode = answer == null ? 400 : 200;
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
                Write("-> " + (answer == null ? "400" : answer.ToString(Newtonsoft.Json.Formatting.None)));
            }
        }

        JObject Submit(JObject r)
        {
            string client = (string)r["clientID"], device = (string)r["deviceID"], hash = (string)r["hash"];
            if (client == null || device == null || hash == null) throw new InvalidDataException("missing field");
            byte[] digest;
            using (var sha = SHA1.Create())
                digest = sha.ComputeHash(Encoding.UTF8.GetBytes(client + "|" + device + "|" + hash));
            string guid = new Guid(digest.Take(16).ToArray()).ToString();
            lock (submissions)
                submissions[guid] = new Submission { ClientID = client, Hash = hash, Clock = Stopwatch.StartNew() };
            return new JObject { ["GUID"] = guid };
        }

        JObject Rendezvous(JObject r)
        {
            Submission s;
            lock (submissions)
            {
                if (!submissions.TryGetValue((string)r["GUID"] ?? "", out s) || s.ClientID != (string)r["clientID"] || s.Polls++ == 0)
                    return new JObject { ["Status"] = "Data Not found" };
            }
            var answer = new JObject { ["eTime"] = s.Clock.ElapsedMilliseconds.ToString() };
            byte[] f = FromHex(s.Hash);
            if (f == null || f.Length < 14 || f[0] != 0x60 || ((f[1] << 8) | f[2]) + 5 != f.Length || f[f.Length - 1] != 0x03
                || f.Take(f.Length - 2).Aggregate((byte)0, (x, y) => (byte)(x ^ y)) != f[f.Length - 2] || f[5] == 0)
            {
                answer["Status"] = "Invalid card data";
                answer["State"] = "ERROR";
                return answer;
            }
            string track2 = Encoding.ASCII.GetString(f, 9 + f[4], f[5]);
            int eq = track2.IndexOf('=');
            string lastFour = track2.Substring(eq - 4, 4);
            byte[] enc = f.Skip(9 + f[4] + f[5]).Take(f.Length - 2 - 9 - f[4] - f[5]).ToArray();
            byte[] token;
            using (var sha = SHA256.Create())
                token = sha.ComputeHash(Encoding.ASCII.GetBytes(s.ClientID).Concat(enc).ToArray());
            answer["Token"] = BitConverter.ToString(token, 0, 6).Replace("-", "") + lastFour;
            answer["ExpDate"] = track2.Substring(eq + 1, 4);
            answer["CVN"] = "";
            answer["Last Four"] = lastFour;
            answer["CardType"] = CardType(track2[1]);
            answer["Status"] = "Approved";
            answer["State"] = "OK";
            return answer;
        }

        // The card type is answered as the code the kiosk reads: 0 Visa, 1 Mastercard, 2 Amex.
        static string CardType(char first)
        {
            switch (first)
            {
                case '3': return "2";
                case '4': return "0";
                case '5': return "1";
                default: return "";
            }
        }

        static byte[] FromHex(string hex)
        {
            if (hex.Length % 2 != 0) return null;
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                if (!byte.TryParse(hex.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber, null, out bytes[i]))
                    return null;
            return bytes;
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
