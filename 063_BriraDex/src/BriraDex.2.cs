/*
 * Runs a TCP server that accepts client sockets and hands each one to its own ConnectionThread,
 * alongside the ZMQ command listener and tags relay built from the loaded settings. Start sets up
 * logging, creates the relay and the command listener, then runs ServerLoop on a background
 * thread. ServerLoop binds and accepts until running is cleared, then stops the ZMQ parts and
 * disconnects the sockets it tracked. Stop clears running and closes the listening socket so the
 * blocked Accept returns, then joins the thread. Settings must be in place before Start, because
 * Start and the loop both read them.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;
using NLog;
using System.IO;
using System.Diagnostics;
using System.Text;

namespace BriraDex
{
    public class BriraDex
    {
        /// <summary>
        /// Replaced as a whole by loadSettings; read by Start and ServerLoop, and passed to every
        /// ConnectionThread.
        /// </summary>
        public BriraDexSettings settings;

        /// <summary>
        /// Set by Start and cleared by Stop; ServerLoop checks it again only after an Accept
        /// returns.
        /// </summary>
        private bool running;
        private ZMQRelay tags_relay;
        private ZMQCommandListener command_listener;
        private Thread connectionThread;
        /// <summary>
        /// Assigned on the server thread inside ServerLoop, so Stop needs it to be set before it is
        /// called.
        /// </summary>
        private Socket listener;

        private bool loggingenabled = false;
        /// <summary>
        /// Read only inside InitialiseLogging, so changing it after Start does not change the log
        /// setup.
        /// </summary>
        public bool LoggingEnabled
        {
            get
            {
                return loggingenabled;
            }
            set
            {
                loggingenabled = value;
            }
        }

        public class SettingsException : System.Exception
        {
            public SettingsException(string msg) : base(msg) { }
        }
        
        /// <summary>
        /// Sets up the logger based on if logging is enabled and the specified
        /// debug level.
        /// </summary>
        private void InitialiseLogging()
        {
            TalvemexLogger pwslog = new TalvemexLogger();
            try
            {
               
                // Copy the flag first, because Setup adds targets only when EnableLog is true.
                pwslog.EnableLog = loggingenabled;
                pwslog.Setup(NLog.LogLevel.Debug);
            }
            catch (IOException e)
            {
                // Masking with 0x0000FFFF keeps the low 16 bits, e.g. 0x80070005 logs as 5; a new
                // IOException with a fixed message is then thrown, which ends Start before running
                // is set.
                TalvemexLogger.logger.Info("An exception occurred:\n" +
                                        "Error code: " + (e.HResult & 0x0000FFFF) + "\n" +
                                        String.Format("Message: {0}", e.Message));
                throw new IOException("Problems with creating the log files");
            }
        }

        public BriraDex()
        {
            loggingenabled = false;
            settings = new BriraDexSettings();
        }

        public BriraDex(bool loggingenabled)
        {
            this.loggingenabled = loggingenabled;
            settings = new BriraDexSettings();
        }

        /// <summary>
        /// Records settings_path as the settings folder. Every other setting starts from its default
        /// until loadSettings is called.
        /// </summary>
        public BriraDex(string settings_path, bool loggingenabled)
        {
            this.loggingenabled = loggingenabled;
            settings = new BriraDexSettings();
            settings.settings_path = settings_path;
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <param name="briraDexSettings">Talvemex settings object to load.</param>
        public void loadSettings(BriraDexSettings briraDexSettings)
        {
            // Call before Start; this replaces the whole object, including the settings_path set
            // by the path constructor.
            settings = briraDexSettings;
        }

        /// <summary>
        /// Main loop for the TCP server.
        /// </summary>
        private void ServerLoop()
        {
            // Tracks the accepted sockets so they can be disconnected once the loop ends.
            System.Collections.Generic.LinkedList<Socket> socketList = new LinkedList<Socket>();
            command_listener.Start();

            try
            {
                // A malformed address here, or a port outside 0 to 65535 on the next line, reaches
                // the outer catch, and the cleanup below still runs.
                IPAddress listen_address = IPAddress.Parse(settings.listen_address);
                IPEndPoint listen_endpoint = new IPEndPoint(listen_address, settings.listen_port);

                listener = new Socket(listen_address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    listener.Bind(listen_endpoint);
                    // Allows a backlog of one pending connection.
                    listener.Listen(1);

                    while (running)
                    {
                        Socket handler = listener.Accept();

                        // Rebuilding the list on each accept drops sockets that are no longer
                        // connected, so it holds only live clients plus the new one.
                        LinkedList<Socket> newsocketList = new LinkedList<Socket>();
                        foreach (Socket s in socketList)
                        {
                            if (s.Connected)
                            {
                                newsocketList.AddFirst(s);
                            }
                        }
                        newsocketList.AddFirst(handler);

                        socketList = newsocketList;

                        NetworkStream stream = new NetworkStream(handler, true);

                        // Each client runs on its own thread that shares settings and
                        // command_listener; the loop keeps no reference to that thread.
                        ConnectionThread connection_thread = new ConnectionThread(settings, command_listener, handler) { handler = handler };
                        ThreadStart th_start = new ThreadStart(connection_thread.DoWork);
                        Thread th = new Thread(th_start);
                        th.Start();
                    }
                }
                catch (System.Exception e)
                {                   
                    // Failures in Bind, Listen or Accept end up here, including the exception
                    // Accept throws when Stop closes the listener.
                    TalvemexLogger.logger.Fatal("{0}", e.ToString());
                }
            }
            catch (ThreadInterruptedException ie)
            {
                TalvemexLogger.logger.Debug("Thread abort exception called to shutdown the thread - {0}", ie.ToString());

            }
            catch (System.Exception e)
            {
                TalvemexLogger.logger.Fatal("{0}", e.ToString());
            }

            // Reached after either catch, so the ZMQ parts stop however the loop ended.
            command_listener.Stop();
            tags_relay.Stop();

            foreach (Socket s in socketList)
            {
                if (s.Connected)
                {
                    // Errors are ignored because a connection thread may already have closed or
                    // disposed the socket.
                    try
                    {
                        s.Disconnect(true);
                    }
                    catch (SocketException)
                    {
                    }
                    catch (System.ObjectDisposedException)
                    {
                    }
                }
            }
        }

        private void Run()
        {
            ServerLoop();
        }

        public void Start()
        {
            // Logging is configured first so the relay, the listener and the server thread all log
            // through it.
            InitialiseLogging();

            running = true;
            // Both must exist before the thread starts, because ServerLoop starts the command
            // listener and stops both.
            tags_relay = new ZMQRelay(ZMQRelay.TAGS_RELAY_URL, settings.zmq_tags_url);
            command_listener = new ZMQCommandListener(settings.zmq_command_url);

            ThreadStart th_start = new ThreadStart(Run);
            connectionThread = new Thread(th_start);
            connectionThread.Start();                       
        }

        public void Stop()
        {
            running = false;
            // Closing unblocks the pending Accept, and Join then waits for ServerLoop's cleanup;
            // calling Stop before Start finds listener and connectionThread null.
            listener.Close();            
            connectionThread.Join();
        }

        static void Main(string[] args)
        {
            StringBuilder build = new StringBuilder();

            // Only the first argument is used, as the settings path; with no arguments the fixed
            // development path applies.
            if (args.Length != 0)
            {
                TalvemexLogger.logger.Info("Started from cmd line args");
                build.Append(args[0]);
            }
            else
            {
                build.Append("./conf/server-settings-dev2.ini");
            }

            BriraDex server = new BriraDex(build.ToString(),true);
            server.Start();
            // Keeps the process alive; Stop is never reached from here.
            while (true)
                Thread.Sleep(60000);
        }
    }
}
