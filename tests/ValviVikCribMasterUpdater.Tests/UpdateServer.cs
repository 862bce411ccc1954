// Stand-in for the update server: an HTTP listener on 127.0.0.1 that serves the updater's ";aiu;" index,
// built from the update files it holds, and the files themselves (gzipped where the update says so).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ValviVikCribMasterUpdater.Tests
{
    public sealed class UpdateServer : IDisposable
    {
        /// <summary>
        /// The index is served at this name under BaseUri; Find matches it against "/" + IndexName.
        /// </summary>
        public const string IndexName = "CM-9_1-Updates.txt";

        /// <summary>
        /// One served update; Extra holds raw index lines appended after the standard keys of its
        /// section.
        /// </summary>
        private class Update
        {
            public string Id, Version, FileName, Extra;
            public DateTime ReleaseDate;
            public bool Gzip;
            public byte[] Content;
        }

        private readonly List<Update> _updates = new List<Update>();
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;

        /// <summary>Index text served as it is instead of the built one (null: build it).</summary>
        public string RawIndex { get; set; }
        /// <summary>File names the server answers 404 for although the index names them.</summary>
        public HashSet<string> Missing { get; } = new HashSet<string>();
        /// <summary>
        /// Each request path in arrival order, added under a lock on the server thread while the
        /// test thread reads it.
        /// </summary>
        public List<string> Requests { get; } = new List<string>();

        public UpdateServer()
        {
            // Port 0 makes the OS pick a free port; the probe is stopped so HttpListener can bind
            // that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUri = new Uri(string.Format("http://127.0.0.1:{0}/", port));
            // HttpListener prefixes must end in '/', which BaseUri's string form does.
            _listener.Prefixes.Add(BaseUri.ToString());
            _listener.Start();
            // A background thread, so a blocked GetContext does not keep the process alive.
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public Uri BaseUri { get; private set; }

        public void Add(string id, string version, DateTime releaseDate, string fileName, byte[] content,
                        bool gzip = false, string extra = null)
        {
            _updates.Add(new Update
            {
                Id = id, Version = version, ReleaseDate = releaseDate, FileName = fileName,
                Content = content, Gzip = gzip, Extra = extra
            });
        }

        private string ServedName(Update u)
        {
            return u.Gzip ? u.FileName + ".gz" : u.FileName;
        }

        private string BuildIndex()
        {
            var sb = new StringBuilder();
            // Marker first, then an empty [General] section, then one section per update in the
            // order Add was called.
            sb.AppendLine(";aiu;");
            sb.AppendLine("[General]");
            foreach (Update u in _updates)
            {
                sb.AppendLine("[" + u.Id + "]");
                sb.AppendLine("Name=Update " + u.Id);
                sb.AppendLine("URL=" + new Uri(BaseUri, "files/" + ServedName(u)));
                sb.AppendLine("Size=" + u.Content.Length);
                sb.AppendLine("ServerFileName=" + u.FileName);
                // Invariant day/month/year, so the separators are '/' in any culture; day 5 of
                // month 1 gives "05/01/" followed by the year.
                sb.AppendLine("ReleaseDate=" + u.ReleaseDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                sb.AppendLine("Version=" + u.Version);
                if (u.Extra != null)
                    sb.AppendLine(u.Extra);
            }
            return sb.ToString();
        }

        private byte[] Find(string path)
        {
            // RawIndex, when set, replaces the built index completely.
            if (path == "/" + IndexName)
                return Encoding.ASCII.GetBytes(RawIndex ?? BuildIndex());
            foreach (Update u in _updates)
            {
                // Missing is matched on the plain FileName, not on the .gz name.
                if (path != "/files/" + ServedName(u) || Missing.Contains(u.FileName))
                    continue;
                if (!u.Gzip)
                    return u.Content;
                using (var ms = new MemoryStream())
                {
                    // leaveOpen keeps ms usable after gz is disposed, and disposing gz first
                    // writes the gzip trailer that ToArray then includes.
                    using (var gz = new GZipStream(ms, CompressionMode.Compress, true))
                        gz.Write(u.Content, 0, u.Content.Length);
                    return ms.ToArray();
                }
            }
            // Null makes Serve answer 404.
            return null;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                // Dispose stops the listener, so the blocked GetContext throws and this thread
                // ends.
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }
                string path = ctx.Request.Url.AbsolutePath;
                lock (Requests) Requests.Add(path);
                byte[] body = Find(path);
                if (body == null)
                {
                    ctx.Response.StatusCode = 404;
                }
                else
                {
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                }
                // Closing sends the response, including a 404 with no body.
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            // Errors on shutdown are swallowed, so Dispose at the end of a using block never
            // throws.
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
        }
    }
}
