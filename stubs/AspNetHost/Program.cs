// Stand-in for the web server (IIS; Debian's xsp4 4.2 does not start on Mono 6.8): serves one ASP.NET
// site folder (pages, web services, its bin/ and Web.config) on http://127.0.0.1:<port>/ through
// System.Web's ApplicationHost, each request handed to the site's own application domain.
// Usage: mono AspNetHostStandIn.exe <port> <site-folder>   (Ctrl+C stops it)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace StandIns.AspNetHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AspNetHostStandIn.exe <port> <site-folder>");
                return 1;
            }
            string site = Path.GetFullPath(args[1]);
            // The site's domain loads this host's request type from the site's bin/.
            string self = typeof(Program).Assembly.Location;
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            File.Copy(self, Path.Combine(site, "bin", Path.GetFileName(self)), true);
            var domain = (SiteDomain)ApplicationHost.CreateApplicationHost(typeof(SiteDomain), "/", site);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("Serving {0} on http://127.0.0.1:{1}/", site, args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(domain, context));
            }
        }

        private static void Serve(SiteDomain domain, HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            try
            {
                var body = new MemoryStream();
                request.InputStream.CopyTo(body);
                var headers = new List<string[]>();
                foreach (string name in request.Headers.AllKeys)
                    headers.Add(new[] { name, request.Headers[name] });
                SiteResponse answer = domain.Process(request.HttpMethod, request.Url.AbsolutePath, request.Url.Query.TrimStart('?'),
                    headers.ToArray(), body.ToArray(), request.RemoteEndPoint.Address.ToString());

                context.Response.StatusCode = answer.Status;
                foreach (string[] header in answer.Headers)
                {
                    if (string.Equals(header[0], "Content-Length", StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (string.Equals(header[0], "Content-Type", StringComparison.OrdinalIgnoreCase))
                        context.Response.ContentType = header[1];
                    else
                        context.Response.AddHeader(header[0], header[1]);
                }
                context.Response.ContentLength64 = answer.Body.Length;
                context.Response.OutputStream.Write(answer.Body, 0, answer.Body.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("{0} {1}: {2}", request.HttpMethod, request.Url, e);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }
    }

    /// <summary>One answer, carried back from the site's domain.</summary>
    [Serializable]
    public class SiteResponse
    {
        public int Status = 200;
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body = new byte[0];
    }

    /// <summary>Lives in the site's application domain and runs requests through HttpRuntime.</summary>
    public class SiteDomain : MarshalByRefObject
    {
        public override object InitializeLifetimeService() { return null; }

        public SiteResponse Process(string verb, string path, string query, string[][] headers, byte[] body, string remoteAddress)
        {
            var worker = new Worker(verb, path.TrimStart('/'), query, headers, body, remoteAddress);
            HttpRuntime.ProcessRequest(worker);
            worker.Done.WaitOne(TimeSpan.FromMinutes(5));
            worker.Response.Body = worker.Output.ToArray();
            return worker.Response;
        }
    }

    /// <summary>The request as ASP.NET reads it (verb, headers, body) and the answer it writes.</summary>
    internal class Worker : SimpleWorkerRequest
    {
        private readonly string _verb;
        private readonly string[][] _headers;
        private readonly byte[] _body;
        private readonly string _remoteAddress;
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        public readonly MemoryStream Output = new MemoryStream();
        public readonly SiteResponse Response = new SiteResponse();

        public Worker(string verb, string page, string query, string[][] headers, byte[] body, string remoteAddress)
            : base(page, query, TextWriter.Null)
        {
            _verb = verb;
            _headers = headers;
            _body = body;
            _remoteAddress = remoteAddress;
        }

        private string Header(string name)
        {
            foreach (string[] header in _headers)
                if (string.Equals(header[0], name, StringComparison.OrdinalIgnoreCase))
                    return header[1];
            return null;
        }

        public override string GetHttpVerbName() { return _verb; }
        public override string GetRemoteAddress() { return _remoteAddress; }
        public override string GetKnownRequestHeader(int index) { return Header(GetKnownRequestHeaderName(index)); }
        public override string GetUnknownRequestHeader(string name) { return Header(name); }

        public override string[][] GetUnknownRequestHeaders()
        {
            var unknown = new List<string[]>();
            foreach (string[] header in _headers)
                if (GetKnownRequestHeaderIndex(header[0]) < 0)
                    unknown.Add(header);
            return unknown.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return _body; }
        public override int GetPreloadedEntityBodyLength() { return _body.Length; }
        public override int GetTotalEntityBodyLength() { return _body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription) { Response.Status = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { Response.Headers.Add(new[] { GetKnownResponseHeaderName(index), value }); }
        public override void SendUnknownResponseHeader(string name, string value) { Response.Headers.Add(new[] { name, value }); }
        public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                var buffer = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(buffer, 0, buffer.Length);
                Output.Write(buffer, 0, read);
            }
        }

        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { Done.Set(); }
    }
}
