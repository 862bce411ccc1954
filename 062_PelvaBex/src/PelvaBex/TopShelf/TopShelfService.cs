/*
 * Runs a child reader-server process and a ZeroMQ link to it. It turns incoming messages into .NET
 * events and sends start and stop commands for single readers. Initialize, called from the
 * constructor, launches the server, attaches private handlers to the link's events and then starts
 * the link. Those handlers log through StatusUpdate and raise the tag, direction and heartbeat
 * messages again on the public events. Reader status messages fill the _readers table that the
 * query methods read, and StartReader sends each start command with JSON settings taken from a
 * reader_settings folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Authentication.ExtendedProtection;
using System.Security.Cryptography.X509Certificates;
using System.Timers;
using TopShelf;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using ValviVik.CribMaster.Data.Util;

namespace PelvaBex.TopShelf
{
    public class TopShelfService
    {
        private static ChildProcess server;
        private ZeroMQ zmq;

        /// <summary>
        /// Holds the shared instance. The empty static constructor stops the type being marked
        /// beforefieldinit, so _instance is built on the first access to Global, and the runtime's
        /// type initialization runs that only once.
        /// </summary>
        private class Creator
        {
            internal static readonly TopShelfService _instance = new TopShelfService();

            private Creator()
            {
            }

            static Creator()
            {
            }
        }

        public static TopShelfService Global
        {
            get { return Creator._instance; }
        }

        /// <summary>
        /// Holds the latest status for each reader, keyed by ReaderID. Only ReaderStatusEvent fills
        /// it, so it lists just the readers that have reported so far.
        /// </summary>
        private Dictionary<long, Protocol.ReaderStatus> _readers
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the result of Initialize from the constructor; false means starting the server or
        /// the link threw.
        /// </summary>
        public bool Running;

        public TopShelfService()
        {
            _readers = new Dictionary<long, Protocol.ReaderStatus>();
            Running = Initialize();
        }

        public event Action<String> StatusMessage;
        public event Action<long, RFIDTagInfo> TagSeenEvent;
        public event Action<Protocol.DirectionTag> TagDirectionEvent;
        public event Action HeartBeatEvent;

        public bool Initialize()
        {
            try
            {
                // start the server
                server = new ChildProcess(Path.Combine("ReaderServer", "TopShelfService.exe"));

                // start ZeroMQ
                zmq = new ZeroMQ();
                // The handlers are attached before Start, so messages that arrive as soon as the
                // link runs already have a subscriber.
                zmq.ServerConnectionEvent += ServerConnectionEvent;
                zmq.ReaderStatusEvent += ReaderStatusEvent;
                zmq.CommandEndEvent += CommandEndEvent;
                zmq.TagEvent += TagEvent;
                zmq.DirectionTagEvent += DirectionTagEvent;
                zmq.HeartBeatEvent += HeartBeatSeenEvent;
                zmq.Start();
            }
            catch (Exception ex)
            {
                // When this runs from the constructor, no one can have subscribed to StatusMessage
                // yet, so a startup error reaches only the debug log.
                StatusUpdate("Error starting TopShelf service: " + ex.Message);
                return false;
            }

            return true;
        }

        private void HeartBeatSeenEvent()
        {
            if (HeartBeatEvent != null) { HeartBeatEvent(); }
        }

        /// <summary>
        /// Unix epoch in UTC. Tag timestamps are added to it as milliseconds, so a Timestamp of
        /// 1500 becomes 1.5 seconds past it.
        /// </summary>
        internal static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// RSSI is divided by ten, so -655 is stored as -65.5 in Antenna1. A single read gives the
        /// same FirstSeen and LastSeen.
        /// </summary>
        private void TagEvent(Protocol.Tag tag)
        {
            // convert tag to RFIDTagInfo
            RFIDTagInfo info = new RFIDTagInfo(tag.EPC)
            {
                Antenna1 = tag.RSSI/10d,
                FirstSeen = _epoch.AddMilliseconds(tag.Timestamp),
                LastSeen = _epoch.AddMilliseconds(tag.Timestamp)           
            };

            // The event is raised with the reader ID from the message, so subscribers can tell
            // readers apart.
            if(TagSeenEvent != null) { TagSeenEvent(tag.ReaderID, info); }
        }

        private void DirectionTagEvent(Protocol.DirectionTag tag)
        {
            StatusUpdate("[DIRECTION] - " + tag.ToString());
            if (TagDirectionEvent != null) { TagDirectionEvent(tag); }
        }

        private void CommandEndEvent(Protocol.CommandEnd cmdEnd)
        {
            StatusUpdate("[CommandEnd] - " + cmdEnd.ToString());
        }

        /// <summary>
        /// The first status for an ID adds the reader and logs it once; later statuses overwrite
        /// the stored entry without logging.
        /// </summary>
        private void ReaderStatusEvent(Protocol.ReaderStatus readerStatus)
        {
            // Add reader if it's missing
            if (!_readers.ContainsKey(readerStatus.ReaderID))
            {
                _readers.Add(readerStatus.ReaderID, readerStatus);
                StatusUpdate(String.Format("Added reader '{0} / {1}", readerStatus.ReaderID, readerStatus.IP));
            }
            else _readers[readerStatus.ReaderID] = readerStatus;
        }

        private void ServerConnectionEvent(bool connected)
        {
            StatusUpdate(String.Format("[SERVER] - Connected = {0}", connected));
        }

        /// <summary>
        /// Subscribers get the message before it goes to the debug log, so a handler that throws
        /// also skips the log write.
        /// </summary>
        private void StatusUpdate(String message)
        {
            if (StatusMessage != null) StatusMessage(message);
            ATRLiteManager.Logger.Debug(message);
        }

        private void StopReaders()
        {
            // stop all readers
            foreach (var reader in _readers)
            {
                long readerID = reader.Key;
                StatusUpdate(String.Format("Sending stop command to reader '{0}'...", readerID));
                zmq.SendStopReader(readerID);
            }
        }

        /// <summary>
        /// Returns the parsed object, or null on any failure after printing to the console. A
        /// missing file or folder gives a not-found message, and every other error is reported as
        /// invalid JSON.
        /// </summary>
        private static ExpandoObject LoadJsonFile(string path)
        {
            try
            {
                string jsonConfig;
                // have to use stream to read because the file could be locked when the service tries to write to it
                using (StreamReader sReader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    jsonConfig = sReader.ReadToEnd();
                }

                
                // load into expando object
                dynamic parsed = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpandoObject>(jsonConfig);

                return parsed;
            }
            catch (Exception e)
            {
                // Display error to console.
                if (e is FileNotFoundException || e is DirectoryNotFoundException) Console.WriteLine("Cannot find JSON file (" + path + ")");
                else Console.WriteLine(path + " is not a valid JSON file");
                return null;
            }
        }

        /// <summary>
        /// How may readers are currently attached
        /// </summary>
        /// <returns></returns>
        public int GetReaderCount()
        {
            return _readers.Count;
        }

        /// <summary>
        /// Gets the id of the first reader found
        /// </summary>
        /// <returns>ID of the first reader</returns>
        public long GetFirstReaderID()
        {
            // Returns 0 when no reader has reported. Otherwise it returns whichever key the
            // dictionary enumerates first, which is not tied to the order of the IDs.
            return _readers.Keys.Count == 0 ? 0 : _readers.Keys.FirstOrDefault();
        }

        /// <summary>
        /// Is the given reader ID found
        /// </summary>
        /// <param name="readerID"></param>
        /// <returns>True if the reader is found, otherwise False</returns>
        public bool ReaderExists(long readerID)
        {
            return _readers.ContainsKey(readerID);
        }

        /// <summary>
        /// Starts the given reader
        /// </summary>
        /// <param name="readerID"></param>
        public void StartReader(long readerID)
        {
            // Settings are looked up beside the executing assembly, not in the working directory.
            // For reader 42 this means reader_settings/42.json first, then
            // reader_settings/default.json.
            String assemblyLocation = Assembly.GetExecutingAssembly().Location;
            String assemblyDir = Path.GetDirectoryName(assemblyLocation);
            String settingsDir = Path.Combine(assemblyDir, "reader_settings");
            if (Directory.Exists(settingsDir))
            {
                // try the configuration file 
                String configFile = Path.Combine(settingsDir, String.Format("{0}.json", readerID));
                if(File.Exists(configFile))
                    StatusUpdate(String.Format("Starting reader '{0}' with configuration '{1}'", readerID, configFile));
                else if (File.Exists(Path.Combine(settingsDir, "default.json")))
                {
                    // fall back to the default config
                    configFile = Path.Combine(settingsDir, "default.json");
                    StatusUpdate(String.Format("Starting reader '{0}' with configuration '{1}'", readerID, configFile));
                }
                else
                    StatusUpdate(String.Format("Failed to load configuration for reader '{0}' - no *.json configuration file was found", readerID));

                // load the settings
                var settings = LoadJsonFile(configFile);

                // send the start command
                StatusUpdate(String.Format("Sending start command to Reader '{0}'...", readerID));
                // The start command is sent even when the reader is not in _readers.
                zmq.SendStartReader(readerID, settings);
            }
            else StatusUpdate(String.Format("Failed to start reader '{0}' - 'reader_settings' folder does not exist...", readerID));
        }

        /// <summary>
        /// Stops the given reader
        /// </summary>
        /// <param name="readerID"></param>
        public void StopReader(long readerID)
        {
            StatusUpdate(String.Format("Sending stop command to reader '{0}'...", readerID));
            // There is no check against _readers; the command is sent for any ID.
            zmq.SendStopReader(readerID);
        }

        /// <summary>
        /// Unpacks the reader server and, only in a process named ATR.exe, the tuning tool from
        /// embedded zip resources. Each one is unpacked only when its executable is missing.
        /// </summary>
        public static void CheckLannetixApplications()
        {
            bool isReaderServerUpdate = false;
            String baseDir = System.AppDomain.CurrentDomain.BaseDirectory;

            String readerServerDir = Path.Combine(baseDir, "ReaderServer");
            if (!File.Exists(Path.Combine(readerServerDir, "TopShelfService.exe")))
            {
                try
                {
                    // An existing folder is deleted first, because extraction throws when a file
                    // it would write already exists, and a folder without the executable is
                    // treated as incomplete.
                    if (Directory.Exists(readerServerDir)) Directory.Delete(readerServerDir, true);
                    // The archive is written to disk because ExtractToDirectory reads from a path.
                    // It is unpacked into the base directory and deleted afterwards.
                    String tempFilePath = Path.Combine(baseDir, "Lannetix_TopShelf_ReaderServer.zip");
                    File.WriteAllBytes(tempFilePath, Properties.Resources.Lannetix_TopShelf_ReaderServer);
                    ZipFile.ExtractToDirectory(tempFilePath, baseDir);
                    File.Delete(tempFilePath);

                    isReaderServerUpdate = true;
                }
                catch (Exception ex)
                {
                    // Any failure is wrapped with the original as its inner exception, so the
                    // message names the install step and the cause is kept.
                    throw new Exception("Failed to install Lannetix Top Shelf service... see log for detatils", ex);
                }
            }

            String lannetixAutoTuneDir = Path.Combine(baseDir, "lannetix_autotune");
            if (System.AppDomain.CurrentDomain.FriendlyName.Equals("ATR.exe", StringComparison.OrdinalIgnoreCase)
                && !File.Exists(Path.Combine(lannetixAutoTuneDir, "cribmaster-autotune-fcc.exe")))
            {
                try
                {
                    if (Directory.Exists(lannetixAutoTuneDir)) Directory.Delete(lannetixAutoTuneDir, true);
                    String tempFilePath = Path.Combine(baseDir, "Lannetix_AutoTune.zip");
                    File.WriteAllBytes(tempFilePath, Properties.Resources.lannetix_autotune);
                    ZipFile.ExtractToDirectory(tempFilePath, baseDir);
                    File.Delete(tempFilePath);
                }
                catch (Exception ex)
                {
                    throw new Exception("Failed to install Lannetix AutoTune application... see log for detatils", ex);
                }
            }

            // Only the reader-server install asks for a restart. It is thrown after the tuning
            // check, so both installs finish first.
            if (isReaderServerUpdate) throw new ApplicationRestartRequiredException("Lannetix Applications installed successfully! Restart required...");
        }
    }
}
