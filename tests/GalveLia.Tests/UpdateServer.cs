/*
 * Serves a folder over HTTP on a free loopback port. The constructor picks the port, starts an
 * HttpListener on it and starts a background thread that answers one request at a time until
 * Dispose closes the listener.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GalveLia.Tests
{
    /// <summary>
    /// Test stand-in for the update web server (ProgramUpdateURL): serves the files of a folder over HTTP on 127.0.0.1.
    /// </summary>
    sealed class UpdateServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string root;
        public string Url { get; }

        public UpdateServer(string root)
        {
            this.root = root;
            // Binding to port 0 lets the OS choose a free port, which is released at once for
            // HttpListener to take.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose has closed the listener, and that ends the
                // thread.
                try { ctx = listener.GetContext(); } catch { return; }
                // The URL path is unescaped, stripped of slashes and taken relative to root; a
                // missing file gets a 404 with an empty body.
                var path = Path.Combine(root, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).Trim('/'));
                if (File.Exists(path))
                {
                    var data = File.ReadAllBytes(path);
                    ctx.Response.ContentLength64 = data.Length;
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    ctx.Response.StatusCode = 404;
                }
                // Close sends the response in both cases.
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
