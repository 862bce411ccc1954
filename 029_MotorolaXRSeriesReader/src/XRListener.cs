/*
 * Runs one shared HTTP listener that XR readers call back to. RegisterReader records the reader by
 * IP address, adds URL prefixes for the reader's port, starts the listener and queues a listening
 * loop on the thread pool. The loop hands each request to HandleContext, which replies with a
 * fixed XML acknowledgement when the path ends in "test" or "notify". On "notify" it finds the
 * sender in _readers by remote IP, or builds an unregistered reader, and queues QueryEvents for
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Text;
using System.Threading;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace MotorolaXRSeriesReader
{
    public class XRListener
    {
        private HttpListener _listener;
        private ManualResetEvent _listenerWaiter = new ManualResetEvent(true);
        /// <summary>
        /// Keeps one listening loop running; the extra loops queued by later registrations fail
        /// TryEnter and return.
        /// </summary>
        private object _listenLocker = new object();
        private XRListener()
        {
            _listener = new HttpListener();
        }
        public static XRListener GlobalListener
        {
            get { return Creator._instance; }
        }
        private void ListenThreadFunction(object state)
        {
            // TryEnter is used instead of Enter so a second queued loop returns at once rather
            // than tying up a pool thread.
            if (Monitor.TryEnter(_listenLocker))
            {
                try
                {
                    while (_listener.IsListening)
                        try
                        {
                            // GetContext blocks until a request arrives; a failure is logged and
                            // the loop carries on while the listener is still listening.
                            HandleContext(_listener.GetContext());
                        }
                        catch (Exception ex)
                        {
                           MachineManager.OnDebugLogEvent(GlobalListener, string.Format("HTTP LISTENER request failed: {0}", ex.Message));
                        }
                    _listenerWaiter.Set();
                }
                finally
                {
                    Monitor.Exit(_listenLocker);
                }
            }
        }
        public Dictionary<string,XRReader> _readers = new Dictionary<string, XRReader>();
        public void RegisterReader(XRReader reader)
        {
            // Keyed by IP string so HandleContext can match the request's remote address;
            // registering the same address again replaces the earlier reader.
            _readers[reader.IpAddress] = reader;

            foreach (var a in (String.IsNullOrEmpty(Properties.Settings.Default.ListenerAddress) ? Dns.GetHostAddresses(Dns.GetHostName()) : new[] { IPAddress.Parse(Properties.Settings.Default.ListenerAddress) }))
            {
                if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    var address = string.Format("http://{0}:{1}/", a.ToString(),reader.Port);
                    // Readers sharing a port would otherwise add the same prefix twice.
                    if (!_listener.Prefixes.Contains(address))
                        _listener.Prefixes.Add(address);
                }
            }
            if (!_listener.IsListening)
            {
                try
                {
                    _listener.Start();
                }
                catch (Exception ex)
                {
                    MachineManager.GlobalManager.OnMachineError("Unable to start HTTP LISTENER for MOTOROLA XR readers", ex);
                    // The failure is reported to the machine manager and then passed on to the
                    // caller.
                    throw ex;
                }
            }
            ThreadPool.QueueUserWorkItem(ListenThreadFunction);
        }
        const string _result = "<?xml version='1.0'?><Matrics><HostAck /></Matrics>";
        static string MinimalHostAck()
        {
            return String.Intern(_result);
        }

        static void HandleContext(HttpListenerContext context)
        {
            string url = context.Request.RawUrl;
            MachineManager.OnDebugLogEvent(GlobalListener, string.Format("{0} from {1}",url,context.Request.RemoteEndPoint));
            string result = string.Empty;
            bool firePoll = false;

            // Matching is by suffix, ignoring case. Any other path gets an empty body with a
            // content length of zero.
            if (url.EndsWith("test", StringComparison.CurrentCultureIgnoreCase))
                result = MinimalHostAck();
            else if (url.EndsWith("notify", StringComparison.CurrentCultureIgnoreCase))
            {
                result = MinimalHostAck();
                firePoll = true;
            }
            var resp = context.Response;
            var bytes = Encoding.UTF8.GetBytes(result);
            resp.ContentLength64 = bytes.LongLength;
            Stream output = resp.OutputStream;
            output.Write(bytes,0,bytes.Length);
            // The reply is closed before the reader is queried, so the reader gets its
            // acknowledgement without waiting on the query.
            output.Close();

            string remoteIp = context.Request.RemoteEndPoint.Address.ToString();

            if (firePoll)
            {
                XRReader reader = null;
                if (GlobalListener._readers.ContainsKey(remoteIp))
                    reader = GlobalListener._readers[remoteIp];
                else
                {
                    MachineManager.OnDebugLogEvent(GlobalListener, string.Format("RESPONSE RECEIVED FROM UNKNOWN READER {0}",remoteIp));
                    // This reader is not added to _readers, so each notify from the same unknown
                    // address builds a new one, whose tag changes go to
                    // RogueTagReader.RogueReport.
                    reader = new XRReader() {IpAddress = remoteIp};
                    reader.TagListChanged += RogueTagReader.RogueReport;

                }
                // The query runs on another pool thread so the listening loop can go straight back
                // to GetContext.
                ThreadPool.QueueUserWorkItem(s =>
                    {
                        var r = s as XRReader;
                        if (r!=null)
                            r.QueryEvents();
                    },
                                                reader);
                return;
            }
            MachineManager.OnDebugLogEvent(GlobalListener,string.Format("RESPONSE RECEIVED FROM UNKNOWN READER {0}",remoteIp));
        }

        /// <summary>
        /// The static constructor creates the single instance when GlobalListener is first read,
        /// and the runtime runs it only once.
        /// </summary>
        private class Creator
        {
            internal static readonly XRListener _instance;

            static Creator()
            {
                _instance = new XRListener();
            }
        }
    }
}
