// Stand-in for the "ATR Classic" host: a TCP server on 127.0.0.1 that the cabinet bridge (ACAB's
// ATRSocket) connects to. It sends the bridge's plain ASCII commands (INVENTORY, UNLOCK[nnn], ...)
// and parses the pseudo-XML lines the bridge writes ("<name>value</name>" + CRLF) into reports:
// a report starts at <transaction-type> and ends at <TransCounter>.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace StandIns.ATRClassic
{
    /// <summary>One report from the cabinet: its transaction type and the lines that followed it.</summary>
    public class AtrReport
    {
        public string Type { get; set; }

        public List<KeyValuePair<string, string>> Fields { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>The first value of a field, null when the report has none.</summary>
        public string this[string name]
        {
            get { return Fields.Where(f => f.Key == name).Select(f => f.Value).FirstOrDefault(); }
        }

        /// <summary>The tags of the &lt;tags&gt; line (split at '|'; an inventory entry is "tag,reply").</summary>
        public string[] Tags
        {
            get
            {
                string tags = this["tags"];
                return string.IsNullOrEmpty(tags) ? new string[0] : tags.Split('|');
            }
        }

        public override string ToString()
        {
            return Type + " " + string.Join(" ", Fields.Select(f => f.Key + "=" + f.Value));
        }
    }

    public class ATRClassicHost : IDisposable
    {
        static readonly Regex Line = new Regex(@"^<([A-Za-z-]+)>(.*)</\1>$");

        readonly TcpListener _listener;
        readonly List<AtrReport> _reports = new List<AtrReport>();
        readonly object _lock = new object();
        TcpClient _client;
        AtrReport _current;
        volatile bool _running = true;

        /// <summary>Each report as it completes.</summary>
        public event Action<AtrReport> ReportReceived;

        /// <summary>Raw lines in and out, for a console.</summary>
        public event Action<string> Log;

        public ATRClassicHost(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "ATR Classic accept" }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public bool Connected
        {
            get { lock (_lock) return _client != null; }
        }

        public List<AtrReport> Reports
        {
            get { lock (_lock) return _reports.ToList(); }
        }

        void AcceptLoop()
        {
            while (_running)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (_lock)
                {
                    _client = client;
                    Monitor.PulseAll(_lock);
                }
                OnLog("cabinet connected from " + client.Client.RemoteEndPoint);
                new Thread(() => ReadLoop(client)) { IsBackground = true, Name = "ATR Classic read" }.Start();
            }
        }

        void ReadLoop(TcpClient client)
        {
            var buffer = new byte[4096];
            var pending = new StringBuilder();
            try
            {
                NetworkStream stream = client.GetStream();
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    string text = pending.ToString();
                    int end;
                    while ((end = text.IndexOf("\r\n", StringComparison.Ordinal)) >= 0)
                    {
                        Parse(text.Substring(0, end));
                        text = text.Substring(end + 2);
                    }
                    pending.Clear().Append(text);
                }
            }
            catch (Exception ex)
            {
                OnLog("read ended: " + ex.Message);
            }
            lock (_lock)
            {
                if (_client == client)
                    _client = null;
            }
        }

        void Parse(string line)
        {
            OnLog("<- " + line);
            Match m = Line.Match(line);
            if (!m.Success)
                return;
            string name = m.Groups[1].Value, value = m.Groups[2].Value;
            AtrReport done = null;
            lock (_lock)
            {
                if (name == "transaction-type")
                {
                    _current = new AtrReport { Type = value };
                }
                else if (_current != null)
                {
                    _current.Fields.Add(new KeyValuePair<string, string>(name, value));
                    if (name == "TransCounter")
                    {
                        done = _current;
                        _current = null;
                        _reports.Add(done);
                        Monitor.PulseAll(_lock);
                    }
                }
            }
            if (done != null && ReportReceived != null)
                ReportReceived(done);
        }

        /// <summary>Sends a command as the host does: plain ASCII, no delimiter.</summary>
        public void Send(string command)
        {
            TcpClient client;
            lock (_lock)
                client = _client;
            if (client == null)
                throw new InvalidOperationException("No cabinet is connected");
            byte[] bytes = Encoding.ASCII.GetBytes(command);
            client.GetStream().Write(bytes, 0, bytes.Length);
            OnLog("-> " + command);
        }

        public bool WaitForConnection(TimeSpan timeout)
        {
            DateTime until = DateTime.UtcNow + timeout;
            lock (_lock)
            {
                while (_client == null)
                {
                    TimeSpan left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(_lock, left))
                        return _client != null;
                }
                return true;
            }
        }

        /// <summary>
        /// The first report at or after index <paramref name="from"/> of the given type; null when
        /// none arrives in time.
        /// </summary>
        public AtrReport WaitFor(string type, int from, TimeSpan timeout)
        {
            DateTime until = DateTime.UtcNow + timeout;
            lock (_lock)
            {
                while (true)
                {
                    AtrReport found = _reports.Skip(from).FirstOrDefault(r => r.Type == type);
                    if (found != null)
                        return found;
                    TimeSpan left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(_lock, left))
                        return _reports.Skip(from).FirstOrDefault(r => r.Type == type);
                }
            }
        }

        public int ReportCount
        {
            get { lock (_lock) return _reports.Count; }
        }

        void OnLog(string line)
        {
            if (Log != null)
                Log(line);
        }

        public void Dispose()
        {
            _running = false;
            _listener.Stop();
            lock (_lock)
            {
                if (_client != null)
                    _client.Close();
                _client = null;
            }
        }
    }
}
