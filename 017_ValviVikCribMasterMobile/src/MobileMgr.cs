using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;
using System.Configuration;
using System.Security.Permissions;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;

using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Util.Communication;
using ValviVik.CribMaster.Util.Communication.PipeService;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL;

using ValviVik.CribMaster.BOL.Ranger;
using SerialItemManager = ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using WxUser = ValviVik.CribMaster.BOL.WxUser;
namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// This class was created to run as a multi-port socket server. This class
    /// is standalone. The design of the class basically calls client serving 
    /// handlers to service a new connection handler. This design allows 
    /// coexistence of supporting mulitple Prolink RF radios and CREmote handhelds.
    /// 
    /// CrmodRF will set a flag indicating that it's been shutdown so that
    /// this thread will stop its loop and get fast out of the way.
    /// </summary>
    public class MobileMgr
    {
        #region Constants
        /// <summary>
        /// This constant value determines how many seconds unytil we allow the socket
        /// connection to persist without any SOCKET activity.
        /// A value of 0 (seconds) results in an infinite grace period :).
        /// </summary>
        internal static readonly int MAX_IDLE_DURATION =
            AppSettingsHelper.GetSettingValueOrDefault("MaxIdleDuration", 7200);

        #endregion
        #region Locals
        /// <summary>
        /// Cached after the first read of MaxLogBytes; a configuration change needs a process
        /// restart.
        /// </summary>
        private static Nullable<int> _maxLogBytes;
        // New Global Net Objects
        private TcpListener tcpListener;
        /// <summary>
        /// Runs ListenForClients until ContinueListening is set to false.
        /// </summary>
        private Thread listenThread;
        /// <summary>
        /// Locked by AddClient, RemoveClient and ParseMessages; other readers, such as
        /// LogPipeServer, enumerate it without taking the lock.
        /// </summary>
        private List<MobileClient> _clientList;
        private bool _continueListening;
        private static IniFileLocalSettingsProvider _CMRadio_INI;
        /// <summary>
        /// Only changed through Interlocked in GetNextClientID.
        /// </summary>
        private int _nextClientID;
        #endregion
        #region Properties
        /// <summary>
        /// This Property maintains the current collection of clients which
        /// are being controlled within this AML process.
        /// </summary>
        public List<MobileClient> ClientList { get { return _clientList; } protected set { _clientList = value; } }

        /// <summary>
        /// This property maintains a state of the existence of the
        /// MobileServer (when true).
        /// </summary>
        public bool ContinueListening
        {
            get { return _continueListening; }
            set
            {
                if (value != _continueListening)
                {
                    _continueListening = value;
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// This method extracts from the registry or app.config (overwritten by command
        /// line switch) the port number to use for the socket listener/client.
        /// </summary>
        /// <remarks>We can use a separate port number for each process which
        /// runs an AML service. For instance: CMSERVER' running CMMobile is using
        /// port 711 but QueueMgr is expecting something like 7711(?). We
        /// need port 711 for backwards compatibility with client devices that 
        /// were programmed with that knowledge.</remarks>
        private static int SocketPort
        {
            get
            {
                var port = string.Empty;

                // Order of precedence is the -PORT switch, then INI [RF] SOCKETPORT, then the
                // app.config Port setting, then 711. A value that is not numeric at any level
                // falls back to 711 and does not fall through to the next source.
                if (CommandLineManager.Global.HasSwitch("-PORT"))
                {
                    port = CommandLineManager.Global.GetSafeArgument("-PORT", 0, string.Empty);
                }
                if (string.IsNullOrEmpty(port))
                {
                    // value will be an empty string if value is not found.
                    // Derive Port number from settings file.
                    port = CMRadio_INI.Get("RF", "SOCKETPORT", string.Empty);
                }
                if (string.IsNullOrEmpty(port))
                {
                    // fall back to the App.Config if the INI didn't supply it.
                    port = ConfigurationManager.AppSettings["Port"];
                }

                // default to DEFAULT_PORT = 711 if is still isn't set
                if (string.IsNullOrEmpty(port) || !int.TryParse(port, out var portNumber))
                {
                    portNumber = 711;
                }

                return portNumber;
            }
        }
        /// <summary>
        /// This method extracts from the App.Config file the numeric port number
        /// which is used to create the PipeMgrProxy object.
        /// </summary>
        private static int PipePort
        {
            get
            {
                var strPipePort = string.Empty;

                // The -PIPEPORT switch comes before app.config PipePort; a missing or non-numeric
                // value gives 8000.
                if (CommandLineManager.Global.HasSwitch("-PIPEPORT"))
                {
                    strPipePort = CommandLineManager.Global.GetSafeArgument("-PIPEPORT", 0, string.Empty);
                }
                if (string.IsNullOrEmpty(strPipePort))
                {
                    // Empty string if not set, App.Config is consulted for a value.
                    strPipePort = ConfigurationManager.AppSettings["PipePort"];
                }
                // default to 8000 if is still isn't set
                if (string.IsNullOrEmpty(strPipePort) || !int.TryParse(strPipePort, out var nPipePort))
                {
                    nPipePort = 8000;
                }
                return nPipePort;
            }
        }

        /// <summary>
        /// This method figures out, from the registry, or App.Config, which is overridden with 
        /// the command line, the name of communication pipe we want to use to push out our 
        /// status with any client.
        /// </summary>
        private static string PipeName
        {
            get
            {
                var strPipeName = string.Empty;

                // The -PIPENAME switch comes before app.config PipeName; when both are empty, the
                // name is CMMOBILE.
                if (CommandLineManager.Global.HasSwitch("-PIPENAME"))
                {
                    strPipeName = CommandLineManager.Global.GetSafeArgument("-PIPENAME", 0, string.Empty);
                }
                if (string.IsNullOrEmpty(strPipeName))
                {
                    strPipeName = ConfigurationManager.AppSettings["PipeName"];
                }
                if (string.IsNullOrEmpty(strPipeName))
                {
                    // Default if app.config not set or DNE.
                    strPipeName = "CMMOBILE";
                }
                return strPipeName;
            }
        }

        /// <summary>
        /// Backwards-compatibility for CMR2000: older versions of CMR2000.exe did not properly retry connects 
        /// which resulted in nasty stack traces and broken functionality until CMR2000.exe was restarted.
        /// </summary>
        public static bool RetryServiceStart
        {
            get
            {
                // Enabled unless the setting is literally "false", in any case.
                var setting = ConfigurationManager.AppSettings["RetryServiceStart"];
                return !string.Equals("false", setting, StringComparison.OrdinalIgnoreCase);
            }
        }
        #endregion
        #region Socket Methods

        /// <summary>
        /// This method is our workhorse method. It is designed to be consumed by C# Csla2 clients
        /// as well as non-Csla mobile clients.
        /// </summary>
        public void Server()
        {
            // Order matters: the INI must be loaded before SocketPort reads from it, and the
            // client list must exist before the listener thread can accept.
            try
            {
                StaticLogger<Debug>.ConfigureLogging();
                StaticLogger<RFMgr.Debug>.LogInfo("Initializing service");

                // start out in the "Mobile Data Server" mode - debtable as to whether we really need
                // this context (?); we are not doing the traditional CBO pattern here like CM itself.
                _continueListening = true; // we'll stop listening when fAbort is set...
                ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.MOBILE_DATA_SERVER;

                // Read initial settings from our INI file,
                // since we can't get settings from the db yet.
                InitializeIniFile();

                // logout the admin - to set the principal to null
                AdminPrincipal.Logout();

                // Initial our gauge settings for the client
                SerialItemManager.GaugeDateCalculator.Initialize();
                SerialItemManager.ItemSerialRules.Initialize();

                // load the ranger global settings
                RangerBO.Initialize();

                // set up the site number for the CMLicenseManager
                CMLicenseManager.InitSiteProfileCountProxy();

                SecurityMgrProxy.SecurityMgr = WxUser.SecurityManager.Global;

                // Inject the "QueryOnHand" QuantityChangeFactory method
                STATION.SetQuantityChangeFactory(BinQuantityChanger.Create);

                //initalize
                Crib.Get(1);

                // Created before the listener thread starts, because AddClient locks on this list.
                _clientList = new List<MobileClient>();

                // Mobile Manager will listens for new client connections
                // This opens the listening port
                // build from new port specified in prefs
                tcpListener = new TcpListener(
                    IPAddress.Any, SocketPort);

                // This thread "fork" monitors for connecting clients indefinitely
                // The thread is started immediately when Open is clicked in 
                // the "MOBILEDATASERVER" window.
                listenThread = new Thread(ListenForClients);
                // The listener socket is started on the new thread, so a port-binding failure
                // happens there and is not caught by this try block.
                listenThread.Start();
            }
            catch (Exception e)
            {
                StaticLogger<RFMgr.Debug>.LogErrorException("Error running MobileMgr Server", e);
                throw;
            }

            StaticLogger<RFMgr.Debug>.LogInfo("Service initialization complete");
        }

        /// <summary>
        /// This function performs all the settings necessary on the local located
        /// CMRADIO.INI to set up the port number for communication and the PSTN modem
        /// use if any.
        /// </summary>
        public static void InitializeIniFile()
        {
            InitializeIniFile(string.Empty);
        }

        /// <summary>
        /// This function performs all the settings necessary on the local located
        /// CMRADIO.INI to set up the port number for communication and the PSTN modem
        /// use if any.
        /// </summary>
        public static void InitializeIniFile(string inipath)
        {
            var iniFilePath = string.Empty;
            var newFilePath = string.Empty;

            // The -INI switch takes precedence over the inipath argument; its value is then
            // combined with the executable's directory.
            if (CommandLineManager.Global.HasSwitch("-INI"))
            {
                iniFilePath = CommandLineManager.Global.GetSafeArgument("-INI", 0, string.Empty);
            }
            else if (!string.IsNullOrEmpty(inipath))
            {
                // the storage has become a user choice!!
                if (!inipath.EndsWith(".INI", StringComparison.CurrentCultureIgnoreCase))
                {
                    // see if we can find the INI file in the directory passed
                    // as a convenience using only the root location of Crib Master's
                    // base directory.
                    if (Directory.Exists(inipath))
                    {
                        // For a directory argument, inipath\CMRADIO.INI is tried first, then
                        // inipath\bin\CMRADIO.INI; if neither exists, the default search below
                        // runs.
                        if (File.Exists(Path.Combine(inipath, "CMRADIO.INI")))
                            iniFilePath = Path.Combine(inipath, "CMRADIO.INI");
                        else if (File.Exists(Path.Combine(inipath, @"bin\CMRADIO.INI")))
                            iniFilePath = Path.Combine(inipath, @"bin\CMRADIO.INI");

                        if (!string.IsNullOrEmpty(iniFilePath))
                        {
                            _CMRadio_INI = new IniFileLocalSettingsProvider(iniFilePath);
                            return;
                        }
                    }
                }
                else if (File.Exists(inipath))
                {
                    _CMRadio_INI = new IniFileLocalSettingsProvider(inipath);
                    return;
                }
                // if the user gave something bad... use the default (true) below.
            }

            // With no usable path, the INI next to the entry executable is used, otherwise
            // C:\WINDOWS\CMRADIO.INI. The default file is used even if it does not exist.
            if (string.IsNullOrEmpty(iniFilePath))
            {
                //	This is better than the registry key - stores the path/filename
                //	of our INI in the bin directory.
                var assy = Assembly.GetEntryAssembly();
                if (assy != null)
                {
                    newFilePath = Path.Combine(Path.GetDirectoryName(assy.Location), "CMRADIO.INI");
                    if (!File.Exists(newFilePath))
                    {
                        // fall back to most known location if no cmradio.ini exists next to the exe
                        newFilePath = @"C:\WINDOWS\CMRADIO.INI";
                    }
                }
                else
                {
                    newFilePath = @"C:\WINDOWS\CMRADIO.INI";
                }
            }
            else
            {
                // They must have entered a location for the .INI
                newFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), iniFilePath);
                if (!File.Exists(newFilePath))
                {
                    // fall back to default if file is not found at given path
                    newFilePath = @"C:\WINDOWS\CMRADIO.INI";
                }
            }

            _CMRadio_INI = new IniFileLocalSettingsProvider(newFilePath);
        }

        /// <summary>
        /// Accessor to the OO access to the flat file which originated when DLL-code.
        /// </summary>
        public static ILocalSettingProvider CMRadio_INI { get { return _CMRadio_INI; } }

        /// <summary>
        /// This operation provides an incrementing unique value within the 
        /// Mobile Manager so that the server could uniquely identify each device.
        /// This ID is not necessarily communicated with the device.
        /// </summary>
        /// <returns>Non-negative unique number throughout a session</returns>
        private int GetNextClientID()
        {
            // The returned value is read separately from the increment; AddClient calls this only
            // while holding the list lock.
            Interlocked.Increment(ref _nextClientID);
            return _nextClientID;
        }

        /// <summary>
        /// This method adds a client to the collection for record-keeping.
        /// </summary>
        /// <param name="client">client currently just started</param>
        public void AddClient(MobileClient client)
        {
            lock (_clientList)
            {
                // The ID is assigned under the list lock, so IDs are unique and increase in the
                // order clients are added, starting at 1.
                client.ClientUniqueID = GetNextClientID();
                _clientList.Add(client);
            }
        }

        /// <summary>
        /// This method removed from the collection of clients.
        /// Typically this method is called when the Mobile Server client
        /// thread (that which is blocked on the socket stream) has awoken
        /// from the sleep. That method is
        /// calling this method just before returning and the thread dies.
        /// </summary>
        /// <param name="client">reference to client that is dying.</param>
        public void RemoveClient(MobileClient client)
        {
            lock (_clientList)
            {
                // Removing an unknown or already removed client is ignored.
                var index = _clientList.IndexOf(client);
                if (index >= 0)
                    _clientList.RemoveAt(index);
            }
        }

        /// <summary>
        /// This method is end-point loading value of the RawSocket message buffer.
        /// The Server code has received an inbound packet, decrypted it and assembled
        /// the full command as specificed by the BNF.
        /// 
        /// Mods 7.9.01
        /// Process the append commands after crlf is found
        /// Append the entire file from source to dest
        /// </summary>
        /// <param name="client">source of the message</param>
        /// <param name="message">string representation of the logical command.</param>
        /// <returns>true if successful, false otherwise</returns>
        internal bool ParseMessages(MobileClient client, String message)
        {
            var index = 0;
            var operations = string.Empty;

            var bigmsg = message;
            // A single call may carry several CR-terminated commands; index moves past each
            // command and its two-character line ending.
            while (index < bigmsg.Length)
            {
                var appendFileOp = false;
                int fileAppendInx;
                int n;
                var tempMsg = bigmsg.Substring(index);
                // A FILEAPPEND counts only when it appears before the first CR, or when there is
                // no CR at all; a later occurrence belongs to a later command.
                fileAppendInx = tempMsg.IndexOf("FILEAPPEND");
                if (fileAppendInx != -1)
                {
                    // see if this might be an append file command follows. FILEAPPEND can be buried deep inside
                    // a long connection string for inear hayes and kx2 
                    n = tempMsg.IndexOf("\r");
                    if (n != -1)
                    {
                        // there is a CR
                        if (fileAppendInx < n)
                        {
                            // fileAppend is within the first message 
                            appendFileOp = true;
                        }
                    }
                    else
                    {
                        // there is no carriage return
                        appendFileOp = true;
                    }
                }
                if (appendFileOp)
                {
                    var fbytelen = GetEntireFileAppendLength(tempMsg);
                    // Skips the declared file length plus 2, limited to the message length so a
                    // header that claims too much cannot push index past the end.
                    index = (int)Math.Min((long)index + fbytelen + 2, bigmsg.Length);
                    // Drops the first four characters, the same width as the operation prefix
                    // removed from ordinary commands.
                    var msgCopy = tempMsg.Substring(4);
                    client.RFMgr.RFIn(msgCopy);
                }
                else
                {
                    n = tempMsg.IndexOf("\r");
                    // Commands of 4 characters or fewer before the CR are skipped without being
                    // dispatched.
                    if (n > 4)
                    {
                        string responseCopy;
                        responseCopy = tempMsg.Substring(0, n);
                        index += n;
                        index += 2;

                        // A leading '0' with a space at position 3 means a 3-character operation
                        // starting at 0; otherwise the operation is read from positions 1 to 3.
                        // The payload starts at position 4 in both cases.
                        if (responseCopy[0] == '0' && responseCopy[3] == ' ')
                        {
                            operations = responseCopy.Substring(0, 3);
                            message = responseCopy.Substring(4);
                        }
                        else
                        {
                            operations = responseCopy.Substring(1, 3);
                            message = responseCopy.Substring(4);
                        }
                        // Is this a login request?
                        if (responseCopy[0] == 'L' ||
                            responseCopy[0] == 'K')
                        {
                            // invalidate the radio device ID from any clients not this one - is null to start
                            lock (ClientList)
                            foreach (var c in ClientList)
                            {
                                // A login deactivates every other connection with the same device
                                // ID, compared without regard to case, so the old socket loop ends
                                // on its next pass.
                                if (c != client && c.ClientID.Equals(client.ClientID, StringComparison.OrdinalIgnoreCase))
                                {
                                    c.Active = false;
                                }
                            }
                            if (responseCopy[0] == 'K')
                            {
                                client.RFMgr.SetDefaultAction();
                            }
                            else
                            {
                                client.RFMgr.InitActions();
                                client.RFMgr.GoLogin();
                            }
                        }
                        if (responseCopy[0] == 'X')
                        {								// Please remove me from Your list!
                            client.RFMgr.LastGasp();
                            client.Active = false;
                        }
                        if (responseCopy[0] == 'M')
                        {								// Are you a valid user?
                            client.RFMgr.RFIn(message);
                        }
                    }
                    else if (n == -1)
                    {
                        // A line with no CR ends parsing, and its content is discarded.
                        index = bigmsg.Length;
                    }
                    else
                    {
                        /* Do it again! */
                        index += n;
                        index += 2;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// This method computes the length of a FILEAPPEND request from its
        /// tab separated header fields and the payload length they declare.
        /// </summary>
        /// <param name="TheRequest">string command beginning with the FILEAPPEND operation</param>
        /// <returns>number of bytes to subtract from the message when determining the specifict length</returns>
        private int GetEntireFileAppendLength(string TheRequest)
        {
            string messageIdStr;
            string srcStr;
            string destStr;
            var read_length = 0L;

            messageIdStr = string.Empty;
            srcStr = string.Empty;
            destStr = string.Empty;

            var pos = TheRequest.IndexOf('\t');
            // Each of the three tab-separated header fields is taken only when it is non-empty; a
            // missing field stays empty but is still counted as one separator character.
            if (pos != -1 && pos > 0)
            {
                messageIdStr = TheRequest.Substring(0, pos);
                TheRequest = TheRequest.Substring(pos + 1);
            }

            pos = TheRequest.IndexOf('\t');
            if (pos != -1 && pos > 0)
            {
                srcStr = TheRequest.Substring(0, pos);
                TheRequest = TheRequest.Substring(pos + 1);
            }

            pos = TheRequest.IndexOf('\t');
            if (pos != -1 && pos > 0)
            {
                destStr = TheRequest.Substring(0, pos);
                TheRequest = TheRequest.Substring(pos + 1);
            }
            // The third field is the payload length; a non-numeric or negative value counts as 0.
            read_length = atol(destStr);
            if (read_length < 0)
            {
                read_length = 0;
            }
            // Added up in long and capped at int.MaxValue so a very large declared length cannot
            // overflow. For "7\tA\t25\t" the total is 1+1+1+1+2+1+25 = 32.
            var total = (long)messageIdStr.Length + 1 + srcStr.Length + 1 + destStr.Length + 1 + read_length;
            return (int)Math.Min(total, int.MaxValue);
        }

        /// <summary>
        /// This method converts an ASCII numeric string to an integer.
        /// </summary>
        /// <param name="p">numeric in ASCII to convert</param>
        /// <returns>whole number representation of the string argument, 0 if not numeric</returns>
        private int atol(String p)
        {
            if (!int.TryParse(p, out var result))
            {
                result = 0;
            }
            return result;
        }


        /// <summary>
        /// This is the main function in the class for the radio forker.
        /// ListenForClients runs forever in the background and handles
        /// each client thread by calling HandleClientComm
        /// The while loop is a polling operation, unfortunately there was
        /// no way to make it more event driven.
        /// </summary>
        private void ListenForClients()
        {
            tcpListener.Start();

            // Polls with Pending and a 1-second sleep so that clearing ContinueListening stops the
            // loop within about a second, instead of blocking in Accept.
            while (_continueListening)
            {
                // accept every client that is waiting to connect
                while (tcpListener.Pending())
                {
                    // This accept statement will block until a connection is made

                    TcpClient tcpClient = tcpListener.AcceptTcpClient();
                    // Create a thread to handle communication with connected client
                    var clientThread = new Thread(HandleClientComm);

                    // Track this client
                    var client = new MobileClient(this, tcpClient);
                    // The client is registered before its thread starts, so it already has an ID
                    // and is listed when the first bytes arrive.
                    AddClient(client);

                    // let the client thread run, but pass our client shell.
                    clientThread.Start(client);
                } // end tcpListener 

                // if we get to here, we have no clients in the "Pending" state.
                // This sleep will allow the thread to get booted out of "Running" state
                // and allow us to check again up top.
                Thread.Sleep(1000);
            } // end while(ContinueListening)

        }// end ListenForClients


        /// <summary>
        /// Method is called has called once per client radio device -
        /// this is the per radio device loop speaking via socket - all the
        /// other loops are blocking operations which expect socket intervention - 
        /// this one doesn't block on event driven pumps to serve the pipe (queues)
        /// for thread synchronization.
        /// </summary>
        /// <param name="threadData"></param>
        private void HandleClientComm(Object threadData)
        {
            var client = (MobileClient)threadData; // CAST.
            var tcpClient = client.TcpClient;
            var clientStream = tcpClient.GetStream();
            DateTime newSession = DateTime.MaxValue;

            // don't allow idle connection to persist indefinately - no data transmissions in what value of it should we close connection
            if (MAX_IDLE_DURATION > 0)
            {
                // DateTime.MaxValue means no idle deadline when MAX_IDLE_DURATION is 0 or less.
                newSession = DateTime.Now.AddSeconds(MAX_IDLE_DURATION);
            }

            var message = new byte[4096];
            int bytesRead;

            var bTraceOn = _logger.IsDebugEnabled;
            if (bTraceOn)
            {
                _logger.LogDebug("Device #{0} [{1}] - Beginning socket conversation.", client.ClientUniqueID, client.ClientID);
            }

            // Leaves the loop when the service stops, when the client is marked inactive, on a
            // zero-length read, when ProcessMessage returns false, on an idle timeout, or on any
            // exception.
            while (client.Active)
            {
                if (!client.MobileMgr.ContinueListening)
                {
                    if (bTraceOn)
                    {
                        _logger.LogDebug("Device #{0} - Service is explicitly closing connection.", client.ClientUniqueID);
                    }
                    client.SignalOnClosing();
                    break;
                }

                bytesRead = 0;
                try
                {
                    // read only when the client has sent something
                    if (clientStream.DataAvailable)
                    {
                        if (bTraceOn)
                        {
                            _logger.LogDebug("Device #{0} - Data now available.", client.ClientUniqueID);
                        }

                        // A read of 0 bytes after DataAvailable means the peer closed the
                        // connection, and the loop ends below.
                        bytesRead = clientStream.Read(message, 0, 4096);

                        if (bytesRead > 0)
                        {
                            // Only bytes actually received push back the idle deadline; writes to
                            // the device do not.
                            if (MAX_IDLE_DURATION > 0)
                            {
                                // renew new session
                                newSession = DateTime.Now.AddSeconds(MAX_IDLE_DURATION);
                            }

                            if (bTraceOn)
                            {
                                _logger.LogDebug("Device #{0} - {1} bytes read: {2}{3}",
                                    client.ClientUniqueID, bytesRead, ByteArrayToString(message, Math.Min(bytesRead, MaxLogBytes)),
                                    bytesRead > MaxLogBytes ? "..." : string.Empty);
                            }

                            // True means keep the connection open, so the loop continues straight
                            // away without sleeping.
                            if(client.ProcessMessage(message, bytesRead))
                            {
                                continue;
                            }

                            if (bTraceOn)
                            {
                                _logger.LogDebug("Device #{0} - Invalid message. Closing socket.", client.ClientUniqueID);
                            }
                        }
                        else
                        {
                            if (bTraceOn)
                            {
                                _logger.LogDebug("Device #{0} - No bytes read. Closing connection.", client.ClientUniqueID);
                            }
                        }
                        break;
                    }

                    if (MAX_IDLE_DURATION > 0 && DateTime.Now > newSession)
                    {
                        // client hanging too long - closing connection
                        _logger.LogWarn("Device #{0} - Idle threshold of {1} seconds exceeded. Closing connection", client.ClientUniqueID, MAX_IDLE_DURATION);
                        client.SignalOnClosing();
                        break;
                    }

                    if (bTraceOn)
                    {
                        _logger.LogDebug("Device #{0} - No data available (sleeping).", client.ClientUniqueID);
                    }
                    // A short sleep between polls keeps this thread from spinning while no data is
                    // available.
                    Thread.Sleep(500);
                }
                catch (Exception e) 
                {
                    if (bTraceOn)
                    {
                        _logger.LogDebugException(string.Format("Device #{0} - exception: " + e.Message, client.ClientUniqueID), e);
                    }
                    break;
                }
            }
            // end while

            tcpClient.Close();
            if (bTraceOn)
            {
                _logger.LogDebug("Device #{0} - socket closed.", client.ClientUniqueID);
            }
            // Always runs after the loop, so every exit path closes the socket and removes the
            // client from the list.
            RemoveClient(client);
        }
        #endregion

        internal static int MaxLogBytes
        {
            get
            {
                if (_maxLogBytes == null)
                {
                    // Configured values are limited to 50..5000 bytes; a missing or non-numeric
                    // value gives 50.
                    const int ceiling = 5000;
                    const int floor = 50;
                    int value = 50;
                    string logMaxLogBytes = ConfigurationManager.AppSettings["MaxLogBytes"];
                    if (!string.IsNullOrEmpty(logMaxLogBytes) && int.TryParse(logMaxLogBytes, out value))
                    {
                        if (value < floor)
                        {
                            value = floor;
                        }
                        if (value > ceiling)
                        {
                            value = ceiling;
                        }
                    }
                    else
                    {
                        value = 50;
                    }
                    _maxLogBytes = value;
                }
                return _maxLogBytes.Value;
            }
        }

        private static SafeLogger _logger = SingletonLogger._logger;
        private class SingletonLogger
        {
            internal static readonly SafeLogger _logger = new SafeLogger("MobileSocketLogger");

        }

        internal static SafeLogger Logger
        {
            get { return SingletonLogger._logger; }
        }

        /// <summary>
        /// Stops after just over nMax bytes, so the output may carry one byte more than nMax. With
        /// nMax 2 and bytes 01 02 03 04, the result is 010203.
        /// </summary>
        internal static string ByteArrayToString(byte[] ba, int nMax)
        {
            var hex = new StringBuilder(ba.Length * 2);
            foreach (var b in ba)
            {
                hex.AppendFormat("{0:x2}", b);
                // Compares the hex length against twice nMax because each byte takes two hex
                // characters.
                if (hex.Length > (nMax * 2))
                    break;
            }
            return hex.ToString();
        }

        private class Debug : StaticLogger<Debug> { }
    }
}
