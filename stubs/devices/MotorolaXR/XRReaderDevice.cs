// Stand-in for an XR series RFID reader: an HTTP server on 127.0.0.1 that serves the reader's cgi-bin
// (loginProxy, coreProxy, consoleProxy, dataProxy). It keeps the reader's own state (session, antenna
// gains, polling, clock, host link, notify options, read buffer, events) and answers from it: a tag in the
// field is read while polling is on and its antenna has gain; tags entering or leaving the field become
// events, and an enabled event is pushed to the host link as a GET of "<link>notify". It starts as a new
// reader: full gain on antennas 1-4, polling off, no host link.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace StandIns.MotorolaXR
{
    public class XRReaderDevice : IDisposable
    {
        class FieldTag { public string Epc; public int Antenna; public int Rssi; }
        class ReadTag { public string Epc; public int Antenna; public int Rssi; public DateTime Time; }
        class TagEvent { public string Epc; public int Antenna; public int Rssi; public int Kind; public DateTime Time; }

        public const string User = "admin", Password = "admin";
        const int NewTag = 0, TagNotVisible = 1, VisibilityChanged = 2;
        static readonly string[] EventNames = { "New Tag", "Tag Not Visible", "Visibility Changed" };

        readonly HttpListener listener = new HttpListener();
        readonly object sync = new object();
        readonly Dictionary<string, FieldTag> field = new Dictionary<string, FieldTag>();
        readonly Dictionary<string, ReadTag> buffer = new Dictionary<string, ReadTag>();
        readonly List<TagEvent> events = new List<TagEvent>();
        readonly Dictionary<string, int> notifyOptions = new Dictionary<string, int>();
        readonly int[] gain = { 0, 100, 100, 100, 100 };
        bool loggedIn, polling;
        TimeSpan clockOffset;
        string hostLink;

        public string Zone { get; private set; }
        public int Port { get; private set; }
        public int Reboots { get; private set; }
        public int ConfigSaves { get; private set; }
        public event Action<string> Log;

        public XRReaderDevice(int port, string zone)
        {
            Port = port;
            Zone = zone;
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Gain(int antenna) { lock (sync) return gain[antenna]; }
        public bool Polling { get { lock (sync) return polling; } }
        public string HostLink { get { lock (sync) return hostLink; } }
        public DateTime Clock { get { lock (sync) return DateTime.Now + clockOffset; } }
        public bool NotifyOn(string name) { lock (sync) { int o; return notifyOptions.TryGetValue(name, out o) && o == 1; } }

        /// <summary>A tag is put in the field of an antenna (1..4).</summary>
        public void Place(string epc, int antenna, int rssi)
        {
            bool push;
            lock (sync)
            {
                FieldTag old;
                int kind = field.TryGetValue(epc, out old) ? VisibilityChanged : NewTag;
                field[epc] = new FieldTag { Epc = epc, Antenna = antenna, Rssi = rssi };
                push = Happen(kind, epc, antenna, rssi);
            }
            if (push) Push();
        }

        /// <summary>A tag leaves the field.</summary>
        public void Remove(string epc)
        {
            bool push = false;
            lock (sync)
            {
                FieldTag old;
                if (field.TryGetValue(epc, out old))
                {
                    field.Remove(epc);
                    push = Happen(TagNotVisible, epc, old.Antenna, old.Rssi);
                }
            }
            if (push) Push();
        }

        // Records an event the reader sees; true when it is to be pushed to the host.
        bool Happen(int kind, string epc, int antenna, int rssi)
        {
            if (!polling || gain[antenna] == 0)
                return false;
            events.Add(new TagEvent { Epc = epc, Antenna = antenna, Rssi = rssi, Kind = kind, Time = DateTime.Now + clockOffset });
            int option;
            return hostLink != null && notifyOptions.TryGetValue(EventNames[kind], out option) && option == 1;
        }

        void Push()
        {
            string link = HostLink;
            ThreadPool.QueueUserWorkItem(_ => Say("push notify: " + Get(link + "notify")));
        }

        static string Get(string url)
        {
            try
            {
                var req = WebRequest.Create(url);
                req.Timeout = 5000;
                using (var resp = req.GetResponse())
                using (var reader = new StreamReader(resp.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                return "failed: " + ex.Message;
            }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                string body;
                int status = 200;
                try
                {
                    body = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString);
                    if (body == null) { status = 404; body = string.Empty; }
                    else if (body.Length == 0) status = 403;
                }
                catch (FormatException ex) { status = 400; body = string.Empty; Say("bad request: " + ex.Message); }
                Say(string.Format("{0} -> {1} {2}", context.Request.RawUrl, status, body.Length > 200 ? body.Substring(0, 200) + "..." : body));
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.OutputStream.Close();
            }
        }

        static string Ok(string inner)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Matrics>" + inner + "</Matrics>";
        }

        // The body of the answer: null for an unknown path, empty for a refused command.
        string Answer(string path, System.Collections.Specialized.NameValueCollection q)
        {
            string oper = q["oper"] ?? string.Empty;
            string proxy = path.StartsWith("/cgi-bin/") ? path.Substring(9).ToLowerInvariant() : null;
            string hostToTest = null;
            string answer;
            lock (sync)
            {
                switch (proxy)
                {
                    case "loginproxy":
                        if (oper != "login") return null;
                        loggedIn = q["name"] == User && q["pswd"] == Password;
                        return loggedIn ? Ok("<Login user=\"" + User + "\"/>") : string.Empty;
                    case "dataproxy":
                        return Data(oper, q);
                    case "consoleproxy":
                        if (!loggedIn || oper != "addPort") return string.Empty;
                        int port = int.Parse(q["port"], CultureInfo.InvariantCulture);
                        int g = int.Parse(q["gain"], CultureInfo.InvariantCulture);
                        if (port < 1 || port > 4 || g < 0 || g > 100 || q["type"] != "1") return string.Empty;
                        gain[port] = g;
                        return Ok(string.Format("<Port number=\"{0}\" gain=\"{1}\"/>", port, g));
                    case "coreproxy":
                        if (oper == "logout") { loggedIn = false; return Ok("<Logout/>"); }
                        if (!loggedIn) return string.Empty;
                        if (oper == "setHostLink")
                        {
                            // The link is taken once the host answers its test with an acknowledgement.
                            hostToTest = q["link"];
                            if (hostToTest == null || !hostToTest.StartsWith("http://") || !hostToTest.EndsWith("/"))
                                return string.Empty;
                            break;
                        }
                        return Core(oper, q);
                    default:
                        return null;
                }
            }
            answer = Get(hostToTest + "test");
            if (!answer.Contains("<HostAck"))
                return string.Empty;
            lock (sync) hostLink = hostToTest;
            return Ok("<HostLink link=\"" + SecurityElement.Escape(hostToTest) + "\"/>");
        }

        string Core(string oper, System.Collections.Specialized.NameValueCollection q)
        {
            switch (oper)
            {
                case "getVersion":
                    // The firmware text is fixed in this stub, unlike a real XR reader, which
                    // reports the firmware it has installed.
                    return Ok("<Version firmware=\"XR stand-in 1.0\" zone=\"" + Zone + "\"/>");
                case "startPolling":
                    if (q["onOff"] != "0" && q["onOff"] != "1") return string.Empty;
                    polling = q["onOff"] == "1";
                    return Ok("<Polling on=\"" + q["onOff"] + "\"/>");
                case "setDateTime":
                    // MMDDhhmmYYYY.ss
                    DateTime t = DateTime.ParseExact(q["input"] ?? string.Empty, "MMddHHmmyyyy.ss", CultureInfo.InvariantCulture);
                    clockOffset = t - DateTime.Now;
                    return Ok("<DateTime value=\"" + t.ToString("s") + "\"/>");
                case "saveConfigFile":
                    // Saving only counts the call here and writes nothing anywhere, whereas a real
                    // reader stores its settings so they outlast a reboot.
                    ConfigSaves++;
                    return Ok("<Saved/>");
                case "setNotifyOption":
                    string name = q["name"];
                    int option;
                    if (string.IsNullOrEmpty(name) || !int.TryParse(q["option"], out option)) return string.Empty;
                    notifyOptions[name] = option;
                    return Ok("<Notify name=\"" + SecurityElement.Escape(name) + "\" option=\"" + option + "\"/>");
                case "purgeTags":
                    // Drops the buffered tags that are no longer in the field.
                    foreach (var epc in buffer.Keys.Where(e => !field.ContainsKey(e)).ToList())
                        buffer.Remove(epc);
                    return Ok("<Purged/>");
                case "shutdown":
                    if (q["confirm"] != "1") return string.Empty;
                    // Reboots: the session, the buffer and polling are gone; gains and saved settings stay.
                    Reboots++;
                    loggedIn = false;
                    polling = false;
                    buffer.Clear();
                    events.Clear();
                    return Ok("<Shutdown choice=\"" + q["choice"] + "\"/>");
                default:
                    return string.Empty;
            }
        }

        string Data(string oper, System.Collections.Specialized.NameValueCollection q)
        {
            switch (oper)
            {
                case "purgeAllTags":
                    buffer.Clear();
                    if (q["events"] == "1") events.Clear();
                    return Ok("<Purged/>");
                case "queryTags":
                    if (polling)
                        foreach (var f in field.Values.Where(f => gain[f.Antenna] > 0))
                            buffer[f.Epc] = new ReadTag { Epc = f.Epc, Antenna = f.Antenna, Rssi = f.Rssi * gain[f.Antenna] / 100, Time = DateTime.Now + clockOffset };
                    return Ok("<TagList><Pair zone=\"" + Zone + "\"/>" + string.Concat(buffer.Values.Select(t =>
                        Tag(t.Epc, t.Rssi, t.Antenna, null, t.Time, q["rssi"] == "1"))) + "</TagList>");
                case "queryEvents":
                    var list = events.ToList();
                    events.Clear();
                    return Ok("<EventList><Pair zone=\"" + Zone + "\"/>" + string.Concat(list.Select(e =>
                        Tag(e.Epc, e.Rssi * gain[e.Antenna] / 100, e.Antenna, e.Kind, e.Time, q["rssi"] == "1"))) + "</EventList>");
                default:
                    return string.Empty;
            }
        }

        static string Tag(string epc, int rssi, int antenna, int? kind, DateTime time, bool withRssi)
        {
            return string.Format("<Tag raw=\"{0}\"{1} RPL=\"{2}\"{3} time=\"{4}\"/>", epc,
                withRssi ? " rssi=\"" + rssi + "\"" : string.Empty, antenna,
                kind.HasValue ? " event=\"" + kind + "\"" : string.Empty,
                (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
        }

        void Say(string line)
        {
            var log = Log;
            if (log != null) log(line);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
