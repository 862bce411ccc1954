/*
 * Runs as a Windows service that takes text commands from a client over a WCF net.tcp endpoint and
 * manages a list of gates, each pairing a badge reader port with a relay port for one crib.
 * Inbound messages go from the hosted WCFHost's MessageReceived event to w_MessageReceived, which
 * strips the "<CMG>" terminator and passes the text to ParseServiceMessage; that method dispatches
 * on the command prefix. Each handler replies through WriteTCPMessage on a separate outbound
 * channel to the client's port. GateList is the shared state: every add, remove or modify rewrites
 * the settings file, and OnStart reloads that file after opening the host and creating the
 * outbound connector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Timers;
using CMGateService.WCF;
using CMGateHardware;
using System.ServiceProcess;
using System.IO;
using log4net;
using ValviVik.CribMaster.BOL.Util;

namespace CMGateService {
    public class CMGateService : ServiceBase {

        /// <summary>
        /// Set only by StartInteractive; when true, LogActivity also echoes each entry to the
        /// console.
        /// </summary>
        private bool interactive = false;
        /// <summary>
        /// Lookups by name use Find, which returns the first match; each change to this list is
        /// followed by SaveGateSettingsToFile.
        /// </summary>
        private List<Gate> GateList;
        private WCFHost wcfHost;
        /// <summary>
        /// A channel created from tcpFactory, reused until the factory leaves the Opened state.
        /// </summary>
        private IMessageRx tcpProxy;

        /// <summary>
        /// Outbound factory aimed at the client's port; CloseTCP always replaces it with a fresh
        /// one.
        /// </summary>
        private ChannelFactory<IMessageRx> tcpFactory;
        private ServiceHost host;

        private Timer debugTimer;

        /// <summary>
        /// Scans this machine's active TCP listeners for ClientPort and stops at the first match;
        /// any exception is logged and counts as not listening, so the caller sends nothing.
        /// </summary>
        private bool ClientListening {
            get {
                try {
                    bool isClientListening = false;
                    int port = CMGateSettings.ClientPort;

                    // Get active connections
                    var tcpConnArray = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
                    foreach (IPEndPoint ep in tcpConnArray) {
                        if (ep.Port == port) {
                            isClientListening = true;
                            break;
                        }
                    }
                    return isClientListening;
                }
                catch (Exception ex) {
                    LogActivity(string.Format("Could not verify client's existence for messaging...\n{0}", ex.Message));

                    return false;
                }
            }
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void LogAnEvent(string eventMessage) {
            log.Info(eventMessage);
        }

        public void LogActivity(string activity) {
            if (interactive) {
                Console.WriteLine(activity);
            }

            LogAnEvent(activity);
        }

        public CMGateService() {
            this.GateList = new List<Gate>();
        }

        // No transactions flow on the control channel; under Mono the transaction-flow element of a plain
        // NetTcpBinding leaves a TransactionScope open on the thread that opens the channel, in which that
        // thread's database connections then enlist (a badge scan's lookup, QueryService's ping).
        private static Binding ControlBinding() {
            // Wrapping the NetTcpBinding in a CustomBinding exposes its element list so one
            // element can be removed; the same binding is used for both the host endpoint and the
            // outbound factory, so both ends match.
            CustomBinding binding = new CustomBinding(new NetTcpBinding());
            binding.Elements.Remove<TransactionFlowBindingElement>();
            return binding;
        }

        private void CreateTCPConnector() {
            tcpFactory = new ChannelFactory<IMessageRx>(
                ControlBinding(),
                new EndpointAddress(string.Format("net.tcp://{0}:{1}/SendMessage", CMGateSettings.NetworkAddress, CMGateSettings.ClientPort)));
        }

        /// <summary>
        /// Each prefix is tested with its own if, and no prefix starts another, so at most one
        /// branch runs; unknown text is only logged and gets no reply.
        /// </summary>
        private void ParseServiceMessage(string instruction) {
            StringBuilder statusBuilder = new StringBuilder();
            LogActivity(string.Format("Processing: {0}", instruction));

            if (instruction.StartsWith("Closing"))
                this.CloseTCP(); 

            if (instruction.StartsWith("AddGate"))
                this.AddGateToList(instruction);

            // The removal reply is sent first, then the full list, so the client gets both.
            if (instruction.StartsWith("RemoveGate")) {
                this.RemoveGateFromList(instruction);
                this.BroadcastGateList();
            }

            if (instruction.StartsWith("QueryService")) {
                statusBuilder.AppendLine(string.Format("CribMaster MGate service running! {0}", DateTime.Now));
                Csla.WORMapper.AdminPrincipal.Logout();
                if (ServerPingCommand.Ping(true)) {
                    statusBuilder.AppendLine("Database connection is good.");
                } else {
                    statusBuilder.AppendLine("Database connection FAILED!");
                }
                
                foreach (Gate g in GateList) {
                    statusBuilder.AppendLine(g.GetGateStatus());
                }

                // The reply holds one header line, one database line and one status line per gate.
                WriteTCPMessage(statusBuilder.ToString());
            }

            if (instruction.StartsWith("GetInstalledGateList"))
                BroadcastGateList();

            if (instruction.StartsWith("UnlockGate")) {
                // Expects exactly "UnlockGate|name"; any other field count or an unknown name is
                // ignored with no reply.
                string[] data = instruction.Split('|');

                if (data.Length == 2) {
                    Gate gate = GateList.Find(x => x.GateName == data[1]);

                    if (gate != null)
                        gate.UnlockGate();
                }
            }

            if (instruction.StartsWith("ModifyGate")) {
                this.ModifyGate(instruction);
            }
        }

        /// <summary>
        /// Expects "RemoveGate|name". Unsubscribing before removal stops the removed gate's status
        /// events from reaching the client. With any other field count the response stays empty and
        /// an empty message is still written.
        /// </summary>
        private void RemoveGateFromList(string instruction) {
            string response = string.Empty;
            try {
                string[] data = instruction.Split('|');

                if (data.Length == 2) {
                    Gate gate = GateList.Find(x => x.GateName == data[1]);

                    if (gate != null) {
                        gate.GateStatusUpdate -= g_GateStatusUpdate;
                        GateList.Remove(gate);
                        this.SaveGateSettingsToFile();
                    }

                    response = string.Format("Gate \"{0}\" removed", gate.GateName);
                }

            } catch (Exception ex) {
                response = string.Format("Remove Gate failed: {0}", ex.Message);
            }

            WriteTCPMessage(response);
        }

        /// <summary>
        /// Expects "AddGate|name|crib|readerCOM|gateCOM" with an optional sixth protocol field; a
        /// crib that is not an integer or an unknown protocol name throws and the failure text is
        /// sent back instead.
        /// </summary>
        private void AddGateToList(string instruction) {
            string statusResponse = string.Empty;
            string[] data = instruction.Split('|');
            try {
                // parse out the gate name / location / crib #
                // instance a new Gate and add it to this.GateList
                GateRelay.RelayProtocol gateProtocol = default(GateRelay.RelayProtocol);
                
                // The protocol name is parsed case-insensitively; without a sixth field the gate
                // gets the enum's default value.
                if (data.Length >= 6) {
                    gateProtocol = (GateRelay.RelayProtocol)Enum.Parse(typeof(GateRelay.RelayProtocol), data[5], true);
                }

                Gate g = new Gate(data[1], Convert.ToInt32(data[2]), data[3], data[4], CMGateSettings.GateOpenTime, CMGateSettings.ReaderResubscribeTime, gateProtocol);
                // check to ensure a non-dupe gate name or com port designation
                Gate existingGate = GateList.Find(x => x.GateName == g.GateName || x.GateCOM == g.GateCOM || x.ReaderCOM == g.ReaderCOM || x.GateCOM == g.ReaderCOM || x.ReaderCOM == g.GateCOM);
                if (existingGate == null) { //dupe not found
                    // Only a gate that passes the duplicate check is subscribed, added and saved.
                    g.GateStatusUpdate += new Gate.GateStatusEventArgs(g_GateStatusUpdate);
                    GateList.Add(g);
                    statusResponse = string.Format("Gate {0} for Crib {1} added succesfully.", data[1], data[2]);
                    this.SaveGateSettingsToFile();

                } else {
                    statusResponse = string.Format("Cannot add Gate \"{0}\", Name or COMs already in use by Gate {1},{2}\\{3}", g.GateName, existingGate.GateName, existingGate.ReaderCOM, existingGate.GateCOM);
                }
            } catch (Exception ex) {
                statusResponse = string.Format("Failed to create Gate: {0} due to Exception:\n{1}", data[1], ex.Message);
            }


            WriteTCPMessage(statusResponse);
        }

        /// <summary>
        /// Expects "ModifyGate|name" followed by five fields that go to ReconfigureGate in order:
        /// field 3 must be an integer and field 6 a protocol name, parsed case-insensitively. A
        /// parse error is caught and sent back as a failure reply.
        /// </summary>
        private void ModifyGate(string instruction) {
            string response = string.Empty;
            string[] data = instruction.Split('|');
            try {
                Gate existingGate = GateList.Find(x => x.GateName == data[1]);
                existingGate.ReconfigureGate(data[2], Convert.ToInt32(data[3]), data[4], data[5], (GateRelay.RelayProtocol)Enum.Parse(typeof(GateRelay.RelayProtocol), data[6], true) );
                // The name and crib are read after reconfiguration, so the reply shows the gate's
                // current values.
                response = string.Format("Gate {0} for Crib {1} modified succesfully.", existingGate.GateName, existingGate.GateCrib);
                this.SaveGateSettingsToFile();


            } catch (Exception ex) {
                response = string.Format("Failed to modify Gate: {0} due to Exception:\n{1}", data[1], ex.Message);
            }


            WriteTCPMessage(response);
        }

        /// <summary>
        /// Sends "GateListUpdate" followed by one "name|crib|readerCOM|gateCOM|protocol" line per
        /// gate, the same field order AddGate takes; an empty list sends only the header.
        /// </summary>
        private void BroadcastGateList() {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("GateListUpdate");
            if (GateList.Count > 0) {
                foreach (Gate g in GateList) {
                    sb.AppendLine(string.Format("{0}|{1}|{2}|{3}|{4}", g.GateName, g.GateCrib.ToString(), g.ReaderCOM, g.GateCOM, g.RelayProtocol));
                }
            }

            WriteTCPMessage(sb.ToString());
        }

        /// <summary>
        /// Appends the same "&lt;CMG&gt;" terminator that w_MessageReceived strips. When no client
        /// is listening the message is dropped without a log entry. A failed send aborts the
        /// factory and rebuilds it through CloseTCP; the message is not retried.
        /// </summary>
        private void WriteTCPMessage(string msg) {
            try {
                if (ClientListening) {
                    // ChannelFactory.CreateChannel opens a factory that isn't open yet, so after
                    // the first send the proxy is reused until CloseTCP swaps in a new factory.
                    if (tcpFactory.State != CommunicationState.Opened) {
                        tcpProxy = tcpFactory.CreateChannel();
                    }
                    LogActivity(string.Format("[]--> {0}", msg));
                    tcpProxy.SendMessage(msg + "<CMG>");
                }
                return;
            } catch (Exception ex) {
                tcpFactory.Abort();
                LogActivity(ex.Message);
                this.CloseTCP();
            }
        }

        private void CloseTCP() {
            try {
                // The return still runs the finally block, so a new factory is created whether
                // Close succeeds or fails.
                tcpFactory.Close();
                return;
            } catch (Exception ex) {
                tcpFactory.Abort();
                LogActivity(ex.Message);
            }finally{
                this.CreateTCPConnector();
            }
        }

        private void w_MessageReceived(string msg) {
            // Removes every "<CMG>" in the text, not only a trailing one.
            string inBoundMsg = msg.Replace("<CMG>", string.Empty);

            LogActivity(string.Format("[]<-- {0}", inBoundMsg));
            this.ParseServiceMessage(inBoundMsg);
        }

        /// <summary>
        /// Gate status text is logged and passed to the client unchanged.
        /// </summary>
        private void g_GateStatusUpdate(string args) {
            LogActivity(args);
            WriteTCPMessage(args);
        }

        protected override void OnStop() {
            LogActivity("CribMaster MGate Service stopped.");
            base.OnStop();
        }

        /// <summary>
        /// Steps run in order inside one try, so an exception skips every later step; it is only
        /// logged and not rethrown.
        /// </summary>
        protected override void OnStart(string[] args) {
           
            try {
                LogActivity("CribMaster MGate service attempting to start...");

                // Registers the suite data layer's mappings (database key Base) that QueryService's
                // database ping reaches.
                ValviVik.CribMaster.Data.GlobalSettings.GetSchemaCategory();

                //create and bind WCF
                
                this.wcfHost = new WCFHost();
                this.wcfHost.MessageReceived -= w_MessageReceived;
                // Routes each call the WCF host receives into w_MessageReceived.
                this.wcfHost.MessageReceived += new WCFHost.MessageRX(w_MessageReceived);

                this.host = new ServiceHost(this.wcfHost, new Uri[] { new Uri( string.Format("net.tcp://{0}:{1}", CMGateSettings.NetworkAddress, CMGateSettings.ServicePort))});
                this.host.AddServiceEndpoint(typeof(IMessageRx), ControlBinding(), "SendMessage");
                this.host.Open();

                LogActivity(string.Format("Service listening on {0}:{1}...", CMGateSettings.NetworkAddress, CMGateSettings.ServicePort));

                // The connector must exist before gates load, because WriteTCPMessage uses
                // tcpFactory and gate status events call it.
                CreateTCPConnector();

                // Restore app settings
                FixLegacySettingsFile();
                this.LoadGateSettingsFromFile();

            } catch (Exception ex) {
                LogActivity(string.Format("CribMaster MGate Service failed with exception: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Unlocks only the first gate in the list; an empty list does nothing.
        /// </summary>
        private void debugTimer_Elapsed(object sender, ElapsedEventArgs e) {
            var gate = GateList.FirstOrDefault();
            if (gate != null) {
                gate.UnlockGate();
            } 

        }

        public void StartInteractive(string[] args) {
            // Setting the flag before OnStart makes the startup log lines appear on the console
            // too.
            this.interactive = true;
            OnStart(args);
        }

        public void StopInteractive() {
            OnStop();
        }

        /// <summary>
        /// Writes one CRLF-terminated "name,crib,readerCOM,gateCOM,protocol" line per gate, such as
        /// "Dock,3,COM3,COM4,..." followed by the protocol name, replacing the whole file. A
        /// failure is only logged, and the in-memory list stays as it is.
        /// </summary>
        private void SaveGateSettingsToFile() {
            try {
                if (this.GateList != null) {
                    StringBuilder sb = new StringBuilder();
                    foreach (Gate g in this.GateList) {
                        sb.Append(string.Format("{0},{1},{2},{3},{4}\r\n", g.GateName, g.GateCrib, g.ReaderCOM, g.GateCOM, g.RelayProtocol));
                    }
                    
                    // Make sure the target folder exists
                    string fileName = GateConfigPath;
                    var folder = Path.GetDirectoryName(fileName);
                    if (!Directory.Exists(folder)) {
                        Directory.CreateDirectory(folder);
                    }

                    File.WriteAllText(fileName, sb.ToString());

                    this.LogActivity("Settings saved succesfully!");
                }
            } catch (Exception ex) {
                LogActivity(string.Format("Saving settings failed with exception: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Builds CribMaster\MGate\GateOptions.cfg under the common application data folder; the
        /// path is rebuilt on each read.
        /// </summary>
        private string GateConfigPath {
            get {
                var programData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var fileName = Path.Combine(programData, "CribMaster", "MGate", "GateOptions.cfg");
                return fileName;
            }
        }

        /// <summary>
        /// Copies only when the new file is missing and the legacy file next to the assembly
        /// exists; the legacy file is left in place.
        /// </summary>
        private void FixLegacySettingsFile() {
            try{
                // Move legacy config file from existing install location to the new location
                string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var legacyFileName = Path.Combine(folder, "GateOptions.cfg");
                if (!File.Exists(this.GateConfigPath) && File.Exists(legacyFileName)) {
                    if (!Directory.Exists(Path.GetDirectoryName(this.GateConfigPath)))
                        Directory.CreateDirectory(Path.GetDirectoryName(this.GateConfigPath));

                    // Copy legacy config file
                    File.Copy(legacyFileName, this.GateConfigPath, true);
                }
            } catch (Exception ex) {
                LogActivity(string.Format("Migrating legacy settings failed with exception: {0}", ex.Message));
            }
        }

        /// <summary>
        /// FileMode.OpenOrCreate creates an empty file when none exists, and the length check then
        /// skips reading it. Lines with fewer than four fields are skipped, and a protocol is
        /// parsed only when a line has exactly five fields. A line that fails to parse ends the
        /// loop, but gates added before it stay loaded.
        /// </summary>
        private void LoadGateSettingsFromFile() {
            try {
                string fileName = GateConfigPath;

                FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
                if (File.Exists(fileName) && fs.Length > 0) {
                    foreach (string line in File.ReadAllLines(fileName)) {
                        string[] dat = line.Split(',');
                        if (dat.Count() >= 4) {
                            GateRelay.RelayProtocol gateProtocol = default(GateRelay.RelayProtocol);

                            if (dat.Length == 5) {
                                gateProtocol = (GateRelay.RelayProtocol)Enum.Parse(typeof(GateRelay.RelayProtocol), dat[4], true);
                            }

                            Gate g = new Gate(dat[0], Convert.ToInt32(dat[1]), dat[2], dat[3], CMGateSettings.GateOpenTime, CMGateSettings.ReaderResubscribeTime, gateProtocol);
                            // Loaded gates are subscribed the same way as gates added by command,
                            // so their status events reach the client.
                            g.GateStatusUpdate += new Gate.GateStatusEventArgs(g_GateStatusUpdate);
                            GateList.Add(g);

                            this.LogActivity(string.Format("Loaded gate {0} for Crib {1}, Badge Reader COM = {2}, Gate COM = {3}, Protocol = {4}", g.GateName, g.GateCrib, g.ReaderCOM, g.GateCOM, g.RelayProtocol));
                        }
                    }
                }
            } catch (Exception ex) {
                LogActivity(string.Format("Loading settings failed with exception: {0}", ex.Message));
            }
        }
    }

    /// <summary>
    /// Carries a single received message string for an event.
    /// </summary>
    public class ReceivedMessageEventArgs : EventArgs {
        // constructor  
        public ReceivedMessageEventArgs(string message) {
            this.Message = message;
        }

        // properties  
        public string Message { get; set; }
    }
}
