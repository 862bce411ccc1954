/*
 * Hosts the reader server. The constructors build settings and a status relay. Start wires an
 * intermediate status relay, the public status relay, a tags relay and a ZMQCommandListener, then
 * runs ServerLoop on its own thread. ServerLoop accepts reader TCP connections and hands each
 * socket, with the shared settings and command listener, to a ConnectionThread. Stop clears
 * running and joins that thread, which then shuts the relays and listener down. BriraDexSettings
 * holds the listen address and ZeroMQ endpoints, and LoadSettings reads them from
 * server_settings.json or writes a default file.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using NLog;
using NLog.Targets;

using NetMQ;
using NetMQ.Sockets;

using MySql.Data.MySqlClient;


namespace BriraDex
{
    public class BriraDex
    {        
        public BriraDexSettings settings;        
        ZMQRelay status_relay;
        private bool running;
        ZMQRelay status_relay_intermidiate;
        ZMQRelay tags_relay;
        ZMQCommandListener command_listener;
        private Thread connectionThread;
        private Socket listener;
        private bool loggingenabled;
        string _version;
        /// <summary>
        /// The value is copied into talvemexlogger.EnableLog, so logging can be turned on or off
        /// while the server runs.
        /// </summary>
        public bool LoggingEnabled {
            get
            {
                return loggingenabled;
            }
            set {
                loggingenabled = value;
                if (value)
                {
                    talvemexlogger.EnableLog = true;
                }
                else
                {
                    talvemexlogger.EnableLog = false;
                }
                
            }
        }
        /// <summary>
        /// Reassigns the fixed string into _version on every read before returning it.
        /// </summary>
        public string Version
        {
            get
            {
                _version = "1.3.1 RC1";
                return _version;
            }
        }

        private void InitialiseLogging()
        {
            talvemexlogger.Initialise_Logging();
        }

        /// <summary>
        /// This field initializer runs before any constructor body, so the LoggingEnabled setter
        /// can use the logger inside the constructors.
        /// </summary>
        TalvemexLogger talvemexlogger = new TalvemexLogger();
        /// <summary>
        /// The three constructors differ only in the logging flag and settings_path; each builds
        /// status_relay from the intermediate URL to the public status URL, and Start is what
        /// starts it.
        /// </summary>
        public  BriraDex()
        {
            LoggingEnabled = false;

            InitialiseLogging();
            settings = new BriraDexSettings();
                        
            status_relay = new ZMQRelay(settings.zmq_status_intermiedate_url, settings.zmq_status_url, false, false);

        }

        public BriraDex(bool loggingenabled)
        {
            LoggingEnabled = loggingenabled;
            InitialiseLogging();
            settings = new BriraDexSettings();

            status_relay = new ZMQRelay(settings.zmq_status_intermiedate_url, settings.zmq_status_url, false, false);

        }

        /// <summary>
        /// settings_path replaces the Documents-based default; this constructor stores the path
        /// without opening the file.
        /// </summary>
        public BriraDex(string settings_path, bool loggingenabled)
        {
            LoggingEnabled = loggingenabled;
            InitialiseLogging();
            settings = new BriraDexSettings();
            settings.settings_path = settings_path;

            status_relay = new ZMQRelay(settings.zmq_status_intermiedate_url, settings.zmq_status_url, false, false);

        }

        private static readonly NLog.ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Replaces the settings object and rebuilds status_relay from the new URLs with both flags
        /// true, where the constructors pass false. The new relay is not started here, so this must
        /// run before Start for Start to run it. The tags relay and command listener take the new
        /// URLs only when Start creates them.
        /// </summary>
        public void loadSettings(BriraDexSettings briraDexSettings)
        {
            logger.Trace("Load server settings");

            settings = briraDexSettings;

            if (status_relay != null)
            {
                status_relay.Stop();
                status_relay = null;
            }
            

            status_relay = new ZMQRelay(settings.zmq_status_intermiedate_url, settings.zmq_status_url, true, true);

            logger.Trace("Server Instantiation Completed ");

        }

        private IPAddress ReturnAddress(Socket open_connection)
        {
            return ((IPEndPoint)open_connection.RemoteEndPoint).Address;
        }

        /// <summary>
        /// Runs on connectionThread. It binds listen_address:listen_port with a backlog of 1 and
        /// polls with a 1000-microsecond timeout, so running is rechecked about every millisecond.
        /// Each accepted socket gets its own ConnectionThread. Errors inside the loop are logged
        /// and the loop goes on.
        /// </summary>
        private void ServerLoop()
        {
            try
            {

                IPAddress listener_address = IPAddress.Parse(settings.listen_address.ToString());

                // setup the listening socket
                IPEndPoint localEndPoint = new IPEndPoint(listener_address, settings.listen_port);

                listener = new Socket(listener_address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    logger.Info(String.Format("Reader Endpoint Bind {0}:{1}", listener_address, settings.listen_port));
                    listener.Bind(localEndPoint);
                    listener.Listen(1);
                    while (running)
                    {                     
                        try
                        {
                            if (listener.Poll(1000, SelectMode.SelectRead))
                            {
                                Socket s = listener.Accept();
                                ConnectionThread ct = new ConnectionThread(settings, command_listener, s);
                                ct.Start();
                            }

                        }
                        catch (Exception e)
                        {
                            logger.Fatal(String.Format("{0}", e));
                        }
                    }

                    // Reached once running is false; if Bind or Listen throws instead, the catch
                    // below logs it and these relay and listener stops do not run.
                    logger.Info("talvemex server stopping.");

                    status_relay_intermidiate.Stop();
                    status_relay.Stop();
                    tags_relay.Stop();
                    command_listener.Stop();


                    if (listener != null)
                    {
                        listener.Close();
                    }
                }
                catch (Exception e)
                {
                    logger.Fatal(String.Format("{0}", e));

                }

            }

            catch (System.Threading.ThreadInterruptedException e)
            {
                logger.Fatal("Thread abort exception called to shutdown the thread - {0}", e.ToString());
            }

            catch (Exception e)
            {
                logger.Fatal("{0}", e.ToString());
            }

            logger.Info("talvemex server completed.");


        }

        /// <summary>
        /// Each relay and the command listener is created before the thread starts, because
        /// ServerLoop passes command_listener to every ConnectionThread. The public status relay
        /// starts only when zmq_status_url is non-null.
        /// </summary>
        public void Start()
        {
            logger.Trace("Server Start");
            running = true;
            status_relay_intermidiate = new ZMQRelay(ZMQRelay.STATUS_RELAY_URL, settings.zmq_status_intermiedate_url, false, true);
            status_relay_intermidiate.Start();

            if (settings.zmq_status_url != null)
            {
                status_relay.Start();
            }

            tags_relay = new ZMQRelay(ZMQRelay.TAGS_RELAY_URL, settings.zmq_tags_url, true, true);
            tags_relay.Start();

            command_listener = new ZMQCommandListener(settings.zmq_command_url);
            command_listener.Start();

            ThreadStart ts = new ThreadStart(ServerLoop);

            connectionThread = new Thread(ts);
            connectionThread.Start();         

        }

        /// <summary>
        /// Start must have run first, since it creates connectionThread; Join blocks until
        /// ServerLoop sees running false within one poll interval and finishes its shutdown.
        /// </summary>
        public void Stop()
        {
            logger.Info("talvemex server stop requested.");
            running = false;
            connectionThread.Join();

        }

        /// <summary>
        /// The first argument becomes settings_path, with "./server-settings.ini" as the default;
        /// the main thread then sleeps in 60-second steps while the server works on its own thread.
        /// </summary>
        static void Main(string[] args)
        {
            StringBuilder sb = new StringBuilder();
            if (args.Length != 0)
            {
                logger.Trace("Started from cmd line args");
                sb.Append(args[0]);
            }else
            {
                sb.Append("./server-settings.ini");

            }

            

            BriraDex pvServer = new BriraDex(sb.ToString(), true);
            pvServer.Start();

            while (true)
            {
                Thread.Sleep(60000);
            }
        }

        public class SettingsException : Exception
        {
            public SettingsException(string msg) : base(msg) { }
        }
    }

    /// <summary>
    /// Plain public fields, so the JSON serializers read and write every endpoint directly.
    /// </summary>
    public class BriraDexSettings
    {
        private static readonly NLog.ILogger logger = LogManager.GetCurrentClassLogger();

        public string listen_address;
        public int listen_port;
        public int listen_dbg_port;
        
        public string zmq_tags_url;
        public string zmq_command_url;
        public string zmq_status_url;
        public string zmq_status_intermiedate_url;
        
        public string zmq_client_tags_url;
        public string zmq_client_command_url;
        public string zmq_client_status_url;
        
        public string settings_path;
        public InventorySettings DefaultSettings;


        
        public BriraDexSettings()
        {
            listen_address = "0.0.0.0";             // address to listen to for readers
            listen_port = 9998;                     // default port
            listen_dbg_port = 8998;

            // used to publish data to other subscribe apps/clients
            zmq_tags_url = "tcp://127.0.0.1:9200";
            zmq_command_url = "tcp://127.0.0.1:9201";            
            zmq_status_url = "tcp://127.0.0.1:9202";
            zmq_status_intermiedate_url = "tcp://127.0.0.1:9203";

            // not used, clients connect to server
            zmq_client_tags_url = "tcp://127.0.0.1:9300";
            zmq_client_command_url = "tcp://127.0.0.1:9301";        // used to send commands to readers
            zmq_client_status_url = "tcp://127.0.0.1:9302";

            settings_path = "." + Path.DirectorySeparatorChar + "ReaderSettings" + Path.DirectorySeparatorChar;

            DefaultSettings = InventorySettings.GetDefaultSettingsToolChest();

            string TalveMexSettingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PelvaBexSettings");

            // Replaces the relative path set above. A new instance therefore points at
            // PelvaBexSettings under the user's Documents folder, without a trailing
            // separator.
            settings_path = TalveMexSettingsFolder;
        }

        private InventorySettings GetDefaultSettingsFromResource(string filename)
        {
            return null;
        }

        /// <summary>
        /// Returns a new instance and leaves this one unchanged. A null or empty folder becomes
        /// "./", and a missing trailing separator is added, so "conf" on Unix gives
        /// "conf/server_settings.json".
        /// </summary>
        public BriraDexSettings LoadSettings(string ServerSettingsFolder)
        {
            
            BriraDexSettings loadedSettings = new BriraDexSettings();

            try
            {


                if (string.IsNullOrEmpty(ServerSettingsFolder))
                    ServerSettingsFolder = "." + Path.DirectorySeparatorChar;
                if (!ServerSettingsFolder.EndsWith(String.Format("{0}", Path.DirectorySeparatorChar)))
                    ServerSettingsFolder = ServerSettingsFolder + Path.DirectorySeparatorChar;


                string serverSettingsPath = ServerSettingsFolder + "server_settings.json";

                if (File.Exists(serverSettingsPath))
                {
                    using (FileStream fs = File.OpenRead(serverSettingsPath))
                    {

                        // The `as` cast yields null for a non-matching object; if ReadObject
                        // throws, the outer catch logs it and the default instance made above is
                        // returned.
                        loadedSettings = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(BriraDexSettings)).ReadObject(fs) as BriraDexSettings;
                    }
                    }
                    else
                    {
                        // With no file, defaults are filled in and written to the path that was
                        // searched. This branch gives settings_path a trailing separator, which
                        // the constructor's value lacks.
                        loadedSettings.listen_port = 9998; // default port
                        loadedSettings.listen_address = "0.0.0.0";

                        string TalveMexSettingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PelvaBexSettings");
                        loadedSettings.settings_path = TalveMexSettingsFolder + Path.DirectorySeparatorChar;
                        loadedSettings.zmq_tags_url = "tcp://127.0.0.1:9200";
                        loadedSettings.zmq_status_url = "tcp://127.0.0.1:9201";
                        loadedSettings.zmq_command_url = "tcp://127.0.0.1:9202";
                        loadedSettings.zmq_status_intermiedate_url = "tcp://127.0.0.1:9203";


                        // Serialized with Newtonsoft and reparsed as a JObject only to get
                        // indented output.
                        string json = JObject.Parse(JsonConvert.SerializeObject(loadedSettings)).ToString(Newtonsoft.Json.Formatting.Indented);
                    try
                    {

                        using (StreamWriter outputFile = new StreamWriter(serverSettingsPath))
                        {
                            outputFile.WriteLine(json);
                        }

                    }
                    catch (Exception e)
                    {
                        logger.Fatal(String.Format("{0}", e));
                    }

                    // Runs even when the write failed, because that catch only logs.
                    Directory.CreateDirectory(loadedSettings.settings_path);
                    }




                }
                catch (System.Exception e)
                {
                     logger.Fatal(String.Format("{0}", e));
                }

            return loadedSettings;
        }


    }
}
