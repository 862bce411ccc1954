using System;
using NetMQ;
using NetMQ.Sockets;
using NLog;

namespace BriraDex
{
    /// <summary>
    /// Forwards published messages from a front-end (XSUB) to a back-end (XPUB) on its own poller
    /// thread. A relay fed by the server's own workers (front-end STATUS_RELAY_URL or TAGS_RELAY_URL)
    /// binds both ends; a relay fed by another relay connects both ends, carrying the messages on to
    /// a client that binds (as the in-process reader binds its status socket, maybe only after the
    /// server started). subscribe_all makes the front-end take every topic whatever the back-end's
    /// subscribers ask for; verbose passes every subscription upstream, repeats included.
    /// </summary>
    public class ZMQRelay
    {
        public const string STATUS_RELAY_URL = "inproc://briradex_status_relay";
        public const string TAGS_RELAY_URL = "inproc://briradex_tags_relay";

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly string frontend_url;
        private readonly string backend_url;
        private readonly bool subscribe_all;
        private readonly bool verbose;

        private XSubscriberSocket frontend;
        private XPublisherSocket backend;
        private NetMQPoller poller;
        private Proxy proxy;
        private bool frontend_connected;
        private bool backend_connected;

        public ZMQRelay(string frontend_url, string backend_url, bool subscribe_all, bool verbose)
        {
            this.frontend_url = frontend_url;
            this.backend_url = backend_url;
            this.subscribe_all = subscribe_all;
            this.verbose = verbose;
        }

        public void Start()
        {
            bool server_side = frontend_url == STATUS_RELAY_URL || frontend_url == TAGS_RELAY_URL;
            frontend = new XSubscriberSocket();
            backend = new XPublisherSocket();
            backend.Options.XPubVerbose = verbose;
            if (server_side)
            {
                frontend.Bind(frontend_url);
                backend.Bind(backend_url);
            }
            if (subscribe_all)
                frontend.SendFrame(new byte[] { 1 });
            logger.Info("Relay {0} -> {1}", frontend_url, backend_url);

            poller = new NetMQPoller { frontend, backend };
            if (!server_side && !Connect())
            {
                // An inproc end that its owner has not bound yet is connected once it is bound.
                var retry = new NetMQTimer(TimeSpan.FromMilliseconds(100));
                retry.Elapsed += (s, e) => retry.Enable = !Connect();
                poller.Add(retry);
            }
            proxy = new Proxy(frontend, backend, null, poller);
            proxy.Start();
            poller.RunAsync();
        }

        private bool Connect()
        {
            frontend_connected = frontend_connected || TryConnect(frontend, frontend_url);
            backend_connected = backend_connected || TryConnect(backend, backend_url);
            return frontend_connected && backend_connected;
        }

        private static bool TryConnect(NetMQSocket socket, string url)
        {
            try
            {
                socket.Connect(url);
                return true;
            }
            catch (EndpointNotFoundException)
            {
                return false;
            }
        }

        public void Stop()
        {
            if (poller == null)
                return;
            poller.Stop();
            poller.Dispose();
            frontend.Dispose();
            backend.Dispose();
            poller = null;
        }
    }
}
