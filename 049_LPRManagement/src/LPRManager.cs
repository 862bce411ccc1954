/*
 * Loads a tag-handling plug-in from a DLL in the working directory, builds RFID tag readers from
 * per-host and per-reader settings, and turns their tag reports into queued history inserts or
 * revisions. A single instance, reached through Global, reflects over the plug-in assembly in its
 * private constructor. Initialize must then be called to create the readers, start the worker
 * thread, subscribe to reader events, start harvesting and start the check-in timer. Reports flow
 * through the plug-in's HandleTag filter into CheckInTag, which compares each sighting with the
 * remembered one under _tagSeenLock and queues work. A background thread drains that queue into
 * the plug-in, and Dispose ends that thread's loop and shuts the readers down.
 */
using log4net;
using log4net.Config;
using RFIDManagement;
using RFIDManagement.RFID;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;

namespace LPRManagement
{
    /// <summary>
    /// Only one instance exists because the constructor is private; everything goes through Global.
    /// </summary>
    public class LPRManager : IDisposable
    {
        /// <summary>
        /// Key in appSettings whose value is a file-name fragment used to locate the provider DLL
        /// in the working directory.
        /// </summary>
        public const string PROVIDERKEY = "LprProviderDll";

        #region LPRManagerHolder
        /// <summary>
        /// Holder whose static field runs the private constructor when the holder type is
        /// initialized, at the latest on the first read of Global; an exception thrown there
        /// reaches callers as a TypeInitializationException.
        /// </summary>
        private class LPRCreator
        {
            internal static LPRManager _instance = new LPRManager();
        }

        public static LPRManager Global
        {
            get
            {
                return LPRCreator._instance;
            }
            private set
            {
                LPRCreator._instance = value;
            }
        }
        #endregion

        /// <summary>
        /// Shared log4net logger; the static constructor configures log4net from the application
        /// config.
        /// </summary>
        public static readonly ILog Logger = LogManager.GetLogger(typeof(LPRManager));
        private TagReaderCollection _readerCollection;
        /// <summary>
        /// Settings keyed by reader name, or by IP when the reader has no name; filled by
        /// AddReader(Settings) and by rogue reports. CheckInTag and AddToProcessQueue index it
        /// directly, and readers added through the other AddReader overloads get no entry here.
        /// </summary>
        private Dictionary<string, Properties.Settings> _readerSettings = new Dictionary<string, Properties.Settings>();
        /// <summary>
        /// One remembered sighting per tag and reader, and per antenna when RecordPerAntenna is
        /// set; CheckInTag and SetLastHistoryNo change it only while holding _tagSeenLock.
        /// </summary>
        private List<TagSeenInstance> _tagSeenInstances;
        /// <summary>
        /// Rogue reader IPs the plug-in has judged inactive; each IP is asked about once and the
        /// answer is kept for the life of the process.
        /// </summary>
        private List<string> _rogueInactiveIps = new List<string>();
        /// <summary>
        /// Rogue reader IPs the plug-in has judged active; their reports go on to normal check-in
        /// without asking again.
        /// </summary>
        private List<string> _rogueActiveIps = new List<string>();
        /// <summary>
        /// Set only as the last step of Initialize; RefreshReaders does nothing while it is false.
        /// </summary>
        private bool _initialized;
        private ILprTagHandler _tagHandler; 
        /// <summary>
        /// Held in a field so the timer stays referenced while it runs.
        /// </summary>
        private Timer _checkinTimer;
        /// <summary>
        /// Keeps the worker loop in StartProcessQueue running; Dispose clears it.
        /// </summary>
        private bool _processing = true;
        /// <summary>
        /// Auto-reset, so each Set wakes the worker once; a Set that arrives while the worker is
        /// busy stays signalled, and the next WaitOne returns at once so the queue is checked
        /// again.
        /// </summary>
        private EventWaitHandle _waiter = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Guards both _tagSeenInstances and _processQueue.
        /// </summary>
        private object _tagSeenLock = new object();
        /// <summary>
        /// Work items waiting for the plug-in; filled by AddToProcessQueue and drained by
        /// StartProcessQueue.
        /// </summary>
        private Queue<TagSeenInstance> _processQueue = new Queue<TagSeenInstance>();

        #region Construction and Initialization

        private LPRManager()
        {
            _readerCollection = new TagReaderCollection();
            _tagSeenInstances = new List<TagSeenInstance>();

            // Forwards the hardware library's log messages to log4net.
            MachineManager.LogEvent += MachineManager_LogEvent;
            MachineManager.DebugLogEvent += MachineManager_DebugLogEvent;

            AppSettingsReader appSettingsReader = new AppSettingsReader();
            Assembly targetAssembly = null;
            string lprProviderDll = "PrireZaLPR.dll";
            try
            {
                lprProviderDll = appSettingsReader.GetValue(PROVIDERKEY, typeof(string)) as string;
            } 
            catch(InvalidOperationException ex) //app.config key does not exist
            { }
            // Resolves the fragment to a full path: the first top-level file in the current
            // working directory whose name contains it and ends with "dll". For example, a
            // fragment of "Provider.dll" would match "C:\svc\MyProvider.dll". When nothing matches
            // the result is null and the exception at the end of the constructor is thrown.
            lprProviderDll = Directory.GetFiles(Directory.GetCurrentDirectory(), 
                                            string.Format("*{0}*", lprProviderDll), 
                                            SearchOption.TopDirectoryOnly)
                                      .Where(f => f.EndsWith("dll"))
                                      .FirstOrDefault();

            IProvideReaderSettings readerSettings = null; ;
            IProvideServiceSettings serviceSettings = null;
            if (!string.IsNullOrEmpty(lprProviderDll))
            {
                // LoadFile takes the absolute path found above.
                targetAssembly = Assembly.LoadFile(lprProviderDll);
                Type handlerType = FindType(targetAssembly, typeof(ILprTagHandler));
                if(handlerType != null)
                {
                    // Activator.CreateInstance needs a public parameterless constructor on the
                    // handler type.
                    _tagHandler = Activator.CreateInstance(handlerType) as ILprTagHandler;
                    if(_tagHandler != null)
                    {
                        // The handler itself is checked first for both settings interfaces. Other
                        // types in the assembly are searched only when the handler does not supply
                        // reader settings, and in that branch a missing or uninstantiable reader-
                        // or service-settings type throws.
                        if(_tagHandler is IProvideReaderSettings)
                        {
                            readerSettings = _tagHandler as IProvideReaderSettings;
                        }
                        if(_tagHandler is IProvideServiceSettings)
                        {
                            serviceSettings = _tagHandler as IProvideServiceSettings;
                        }
                        if(readerSettings == null)
                        {
                            Type readerSettingsType = FindType(targetAssembly, typeof(IProvideReaderSettings));
                            if(readerSettingsType != null)
                            {
                                readerSettings = Activator.CreateInstance(readerSettingsType) as IProvideReaderSettings;
                                if(readerSettings != null && serviceSettings == null)
                                {
                                    if(readerSettings is IProvideServiceSettings)
                                    {
                                        serviceSettings = readerSettings as IProvideServiceSettings;
                                    }
                                    else
                                    {
                                        Type serviceSettingsType = FindType(targetAssembly, typeof(IProvideServiceSettings));
                                        if(serviceSettingsType != null)
                                        {
                                            serviceSettings = Activator.CreateInstance(serviceSettingsType) as IProvideServiceSettings;
                                            if(serviceSettings == null)
                                            {
                                                throw new Exception("Unable to instantiate LPR tag handler from specified assembly -  Unable to instantiate IProvideServiceSettings");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("Unable to instantiate LPR tag handler from specified assembly - IProvideServiceSettings not found");
                                        }
                                    }
                                }
                                else
                                {
                                    throw new Exception("Unable to instantiate LPR tag handler from specified assembly -  Unable to instantiate IProvideReaderSettings");
                                }
                            }
                            else
                            {
                                throw new Exception("Unable to instantiate LPR tag handler from specified assembly - IProvideReaderSettings not found");
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Unable to instantiate LPR tag handler from specified assembly - Unable to instantiate ILprTagHandler");
                    }
                }
                else
                {
                    throw new Exception("Unable to instantiate LPR tag handler from specified assembly - ILprTagHandler not found");
                }
                
            }
            else
            {
                throw new Exception("Must specify exactly one LPR Provider in app.config");
            }
            // Only the reader-settings provider is passed on, wrapped for GeneralOptions; later
            // per-reader option lookups depend on this assignment.
            GeneralOptions.ReaderSettingsProvider = new ReaderSpecificSettingsProvider(readerSettings);
        }

        /// <summary>
        /// Checks the interfaces of every type in the assembly and returns the first implementer in
        /// GetTypes order, or null when none implements it; GetTypes throws
        /// ReflectionTypeLoadException if some types cannot be loaded.
        /// </summary>
        private Type FindType(Assembly ass, Type tInterface)
        {
            return ass.GetTypes().Select(t => new { t, ints = t.GetInterfaces() })
                .Where(a => a.ints.Contains(tInterface))
                .Select(a => a.t).FirstOrDefault();
        }

        private void MachineManager_DebugLogEvent(object arg1, string arg2)
        {
            Logger.Debug(arg2);
        }

        private void MachineManager_LogEvent(object arg1, string arg2)
        {
            LogInfo(arg2);
        }

        /// <summary>
        /// Configures log4net from the XML in the application config before the singleton starts
        /// logging.
        /// </summary>
        static LPRManager()
        {
            XmlConfigurator.Configure();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The machine name selects this host's GeneralOptions.
        /// </summary>
        public static string HostName
        {
            get
            {
                return Environment.MachineName;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, first immediately and then every CheckInInterval minutes.
        /// Initialize sets _initialized only after creating the timer, so the first call can find
        /// it false and skip the refresh, but it still asks the plug-in for a health report.
        /// </summary>
        static void CheckInTimerCallback(object state)
        {
            Global.RefreshReaders();
            Global._tagHandler.HealthCheckReport();
        }

        /// <summary>
        /// Writes one info line per item, with the item substituted into the format string.
        /// </summary>
        private void LogEnumerable(System.Collections.IEnumerable someList, string formattedString)
        {
            foreach (object b in someList)
            {
                LogInfo(string.Format(formattedString, b));
            }
        }

        /// <summary>
        /// Adds readers for IPs newly listed in the host's options; readers already in the
        /// collection are neither removed nor reconfigured.
        /// </summary>
        void RefreshReaders()
        {
            Notify("Refreshing Readers");
            // if not initialized  - possibley have not been able to create managers yet, return and attempt reconnect on the next check-in
            if (!_initialized)
            {
                Notify("Still not initialized...will refresh readers later");
                return;
            }
            // our host's general options
            GeneralOptions opts = GeneralOptions.GetServiceOptions(HostName);

            // make sure we are looking at the current list, since the UI can change it
            opts.Reload();
            // Duplicates are dropped by the second Contains check; for example, with A already
            // present and options [A, B, B], newReaderIps becomes [B].
            List<string> newReaderIps = new List<string>();

            var readerIps = _readerCollection.GetIpAddresses();
            foreach (string ip in opts.ReaderIps)
            {
                if (!readerIps.Contains(ip) && !newReaderIps.Contains(ip))
                {
                    // add the ip address if the list doesn't already contain the ip address
                    newReaderIps.Add(ip);
                }
            }
            LogEnumerable(readerIps, "Current reader at {0}");
            LogEnumerable(newReaderIps, "Adding reader at {0}");

            // go through all the ip addresses and create the readers
            foreach (string ip in newReaderIps)
            {
                Properties.Settings readerSettings = Properties.Settings.GetReaderSettings(ip);
                // we default the IpAddress in settings to an empty string; if it's currently empty then we are creating a reader from this list,
                // so initialize it and save
                if (string.IsNullOrEmpty(readerSettings.IpAddress))
                {
                    readerSettings.IpAddress = ip;
                    readerSettings.Save();
                }
                try
                {
                    // A failure is reported and logged and the loop moves on; the lookup below
                    // then finds no reader for that IP and skips it.
                    AddReader(readerSettings);
                }
                catch (Exception ex)
                {
                    var error = "Failed to add reader " + ip + " - " + ex.Message;
                    Notify(error, false);
                    LogError(error, ex);
                }
                // Each new reader is initialized and started on its own, so readers started
                // earlier are not touched; harvesting starts only when InitializeLPR returns true.
                var tr = _readerCollection.Readers.Where(o => o.IpAddress == ip).FirstOrDefault();
                if (tr != null && tr.InitializeLPR(GetCurrentTime))
                {
                    tr.StartHarvesting();
                }
            }
        }

        /// <summary>
        /// True only when a reader with exactly this IP exists and reports ReaderOk.
        /// </summary>
        public bool IsReaderOk(string ipAddress)
        {
            var tr = _readerCollection.Readers.Where(o => o.IpAddress == ipAddress).FirstOrDefault();
            return tr != null && tr.ReaderOk;
        }

        /// <summary>
        /// Builds a reader from saved settings and returns silently when the type name or IP is
        /// empty. Type.GetType with true throws when the type name cannot be resolved; Initialize
        /// and RefreshReaders catch that and report it.
        /// </summary>
        public void AddReader(Properties.Settings readerSettings)
        {
            if (string.IsNullOrEmpty(readerSettings.ReaderType) || string.IsNullOrEmpty(readerSettings.IpAddress))
            {
                return;
            }
            Type readerType = Type.GetType(readerSettings.ReaderType, true);
            string ipAdd = readerSettings.IpAddress;
            // A type that does not implement IRFIDTagReader yields null here, and the next line
            // then throws; callers catch and report this.
            IRFIDTagReader reader = Activator.CreateInstance(readerType) as IRFIDTagReader;
            reader.IpAddress = ipAdd;


            // A port of 0 leaves the reader's own default port in place.
            if (reader is IPortNumber && readerSettings.ReaderPort != 0)
            {
                (reader as IPortNumber).Port = readerSettings.ReaderPort;
            }
            // The name falls back to the IP, and that name becomes the key into _readerSettings.
            if (!string.IsNullOrEmpty(readerSettings.ReaderName))
            {
                reader.ReaderName = readerSettings.ReaderName;
            }
            else
            {
                reader.ReaderName = readerSettings.IpAddress;
            }

            if (reader is IChooseTransmitPowers)
            {
                // Settings hold a percentage per antenna, scaled against the largest key the
                // reader reports. For example, TransmitPower1 = 75 with a largest key of 3000
                // gives (int)(0.75 * 3000) = 2250 for antenna 1. An empty dictionary sends 0 to
                // all four antennas, which are numbered 1 to 4.
                Dictionary<int, double> transmitPowers = (reader as IChooseTransmitPowers).GetTransmitPowers();
                var transmitPowerPercents = new[]
                {
                    readerSettings.TransmitPower1,
                    readerSettings.TransmitPower2,
                    readerSettings.TransmitPower3,
                    readerSettings.TransmitPower4
                };
                for (int i = 0; i < 4; i++)
                {
                    int val = transmitPowerPercents[i];
                    int converted = 0;
                    if(transmitPowers.Count() > 0)
                    {
                        int maxPower = transmitPowers.Select(o => o.Key).Max();
                        converted = (int)((val * 1.0 / 100.0) * maxPower);
                    }
                    
                    (reader as IChooseTransmitPowers).SetAntennaPower(i + 1, converted);
                }
                (reader as IChooseTransmitPowers).SetReaderMode(readerSettings.ReaderMode);
            }
            else
            {
                // Readers without per-antenna control get the single TransmitPower value
                // unchanged.
                reader.SetTransmitPower(readerSettings.TransmitPower);
            }

            if (reader is IReportTagDirection)
            {
                (reader as IReportTagDirection).CalculateTagDirection = readerSettings.CalculateTagDirection;
                (reader as IReportTagDirection).Direction1Name = readerSettings.Direction1Name;
                (reader as IReportTagDirection).Direction2Name = readerSettings.Direction2Name;
                (reader as IReportTagDirection).TagDirectionString = readerSettings.TagDirectionString;
                (reader as IReportTagDirection).TagDirectionThreshold = readerSettings.TagDirectionThreshold;
            }

            // Stored before the reader joins the collection, so settings exist by the time its
            // tags arrive; a second reader with the same name replaces the earlier entry.
            _readerSettings[reader.ReaderName] = readerSettings;
            _readerCollection.AddReader(reader);
        }



        /// <summary>
        /// Returns the live dictionary itself, so changes made through it affect later check-ins.
        /// </summary>
        public Dictionary<string, Properties.Settings> ReaderSettings
        {
            get
            {
                return _readerSettings;
            }
        }

        /// <summary>
        /// Creates a bare reader that has only an IP and no settings entry; a type that is not an
        /// IRFIDTagReader is ignored.
        /// </summary>
        public void AddReader(Type readerType, string ipAddress)
        {
            IRFIDTagReader reader = Activator.CreateInstance(readerType) as IRFIDTagReader;
            if (reader != null)
            {
                reader.IpAddress = ipAddress;
                AddReader(reader);
            }
        }

        /// <summary>
        /// Adds the reader to the collection without recording any settings for it.
        /// </summary>
        public void AddReader(IRFIDTagReader reader)
        {
            _readerCollection.AddReader(reader);
        }
        #endregion

        /// <summary>
        /// Raised with each status message from Notify.
        /// </summary>
        public event Action<string> LPRStatusUpdate;

        /// <summary>
        /// Raises the status event first, then logs unless logMessage is false; an exception from a
        /// handler reaches the caller.
        /// </summary>
        void Notify(string message, bool logMessage = true)
        {
            if(LPRStatusUpdate != null)
            {
                LPRStatusUpdate(message);
            }
            if(logMessage)
            {
                LogInfo(message);
            }
        }
        /// <summary>
        /// Call once, after Global is created. The order is: plug-in initialization, readers from
        /// options, worker thread, event subscriptions, LPR initialization, harvesting, timer, and
        /// finally the initialized flag.
        /// </summary>
        public void Initialize()
        {
            AppSettingsReader appSettingsReader = new AppSettingsReader();
            // Read again only so the error message can name the provider.
            string lprProviderDll = "PrireZaLPR.dll";
            try
            {
                lprProviderDll = appSettingsReader.GetValue(PROVIDERKEY, typeof(string)) as string;
            } catch(InvalidOperationException ex) //app.config key does not exist
            { }
            // When the plug-in fails to initialize, this throws before any reader is created.
            bool initTagHandler = _tagHandler.Initialize();
            if(!initTagHandler)
            {
                string message = string.Format("Unable to initialize tag handler: {0} - Please see log for more information", lprProviderDll);
                Notify(message);
                throw new Exception(message);
            }

            GeneralOptions opts = GeneralOptions.GetServiceOptions(HostName);
            // With no readers the method returns early. No worker, subscriptions or timer are set
            // up and _initialized stays false, so readers added to the options later are never
            // picked up.
            if (opts.ReaderIps == null || opts.ReaderIps.Count == 0)
            {
                Notify("No Readers found for host '" + HostName + "'!");
                return;
            }
            Notify(string.Format("Found {0} readers!", opts.ReaderIps.Count));
            foreach (string ip in opts.ReaderIps)
            {
                Properties.Settings readerSettings = Properties.Settings.GetReaderSettings(ip);
                // we default the IpAddress in settings to an empty string; if it's currently empty then we are creating a reader from this list,
                // so initialize it and save
                if (string.IsNullOrEmpty(readerSettings.IpAddress))
                {
                    readerSettings.IpAddress = ip;
                    readerSettings.Save();
                }
                try
                {
                    AddReader(readerSettings);
                    Notify("Added reader " + ip);
                }
                catch (Exception ex)
                {
                    var error = "Failed to add reader " + ip + " - " + ex.Message;
                    Notify(error, false);
                    LogError("Failed to add reader " + ip + " - " + ex.Message, ex);
                }
            }

            // The worker thread starts before the events are subscribed, so it is already waiting
            // when the first tag is queued.
            StartProcessQueueAsync();
            _readerCollection.TagListChanged += _readerCollection_TagListChanged;
            // RogueTagReport is static, so this subscription covers rogue reports from any reader.
            RogueTagReader.RogueTagReport += RogueTagReader_RogueTagReport;
            _readerCollection.TagDirectionEvent += _readerCollection_TagDirectionEvent;
            _readerCollection.InitializeLPR(GetCurrentTime);
            _readerCollection.StartHarvesting();

            // CheckInInterval is taken as minutes; a due time of zero fires the first check-in at
            // once.
            TimeSpan checkInInterval = TimeSpan.FromMinutes(opts.CheckInInterval);
            _checkinTimer = new Timer(CheckInTimerCallback, this, TimeSpan.Zero, checkInInterval);
            _initialized = true;
        }

        /// <summary>
        /// Does nothing unless the plug-in also implements ILprTagDirectionHandler. It matches the
        /// remembered sighting by EPC ignoring case, by exact reader name, and always by antenna,
        /// whatever RecordPerAntenna says, then passes that sighting's LastHistoryNo to the
        /// plug-in.
        /// </summary>
        private void _readerCollection_TagDirectionEvent(RFIDTagDirection obj)
        {
            ILprTagDirectionHandler dirHandler = _tagHandler as ILprTagDirectionHandler;
            if (dirHandler == null)
            {
                return;
            }
            
            var tagSeen = _tagSeenInstances.Where(instance => instance.TagNumber.Equals(obj.EPC, StringComparison.OrdinalIgnoreCase)
                                                        && instance.ReaderName.Equals(obj.ReaderID)
                                                        && instance.AntennaNumber == obj.LastAntenna)
                .FirstOrDefault();
            if(tagSeen != null)
            {
                dirHandler.HandleTagDirection(obj, tagSeen.LastHistoryNo);
                return;
            }
            Logger.Info("RFIDLastSeenHistory does not exist for reader '" + obj.ReaderID + "' tag '" + obj.EPC + "'");
            
        }

        /// <summary>
        /// Stores a history number on the remembered sighting, using the same per-antenna rule as
        /// CheckInTag. Matching is by field values, so a queued item handed to the plug-in can be
        /// passed back. SingleOrDefault throws when more than one sighting matches, and a missing
        /// reader name throws KeyNotFoundException. A non-zero number unlocks timed inserts and
        /// revisions when CareAboutLastHistoryNo is set.
        /// </summary>
        public void SetLastHistoryNo(TagSeenInstance instance, int rFIDLastSeenHistoryNo)
        {
            lock(_tagSeenLock)
            {
                var useAntenna = Global.ReaderSettings[instance.ReaderName].RecordPerAntenna;
                _tagSeenInstances.Where(o => o.TagNumber.Equals(instance.TagNumber) 
                                            && o.ReaderName.Equals(instance.ReaderName)
                                            && (useAntenna ? o.AntennaNumber == instance.AntennaNumber : true))
                                            .SingleOrDefault()
                                            .LastHistoryNo = rFIDLastSeenHistoryNo;
            }
        }

        /// <summary>
        /// Handles tags from readers outside the configured list: empty reports are ignored, and
        /// the plug-in's verdict on each IP is cached in the two lists. Reports from active readers
        /// get a name and a settings entry and then follow the normal tag-list path.
        /// </summary>
        void RogueTagReader_RogueTagReport(IRFIDTagReader reader, List<RFIDTagInfo> arg2)
        {
            if (arg2.Count == 0)  
                return;

            if (_rogueInactiveIps.Contains(reader.IpAddress))
            {
                return;
            }
            if (!_rogueActiveIps.Contains(reader.IpAddress))
            {
                if (_tagHandler.IsRogueReaderActive(reader.IpAddress))
                {
                    _rogueActiveIps.Add(reader.IpAddress);
                }
                else
                {
                    _rogueInactiveIps.Add(reader.IpAddress);
                    return;
                }
            }

            // Settings are looked up by IP; a saved name overrides whatever name the reader
            // already has.
            Properties.Settings readerSettings = Properties.Settings.GetReaderSettings(reader.IpAddress);
            if (!string.IsNullOrEmpty(readerSettings.ReaderName))
            {
                reader.ReaderName = readerSettings.ReaderName;
            }
            else if (string.IsNullOrEmpty(reader.ReaderName))
            {
                reader.ReaderName = readerSettings.IpAddress;
            }
            // An existing entry is kept, so settings stored by AddReader for a configured reader
            // are not replaced.
            if (!_readerSettings.ContainsKey(reader.ReaderName))
            {
                _readerSettings[reader.ReaderName] = readerSettings;
            }

            _readerCollection_TagListChanged(reader, arg2);
        }

        /// <summary>
        /// Server time comes from the plug-in; this method is handed to the readers' InitializeLPR
        /// as their clock.
        /// </summary>
        DateTime GetCurrentTime()
        {
            return _tagHandler.GetCurrentServerTime();
        }

        /// <summary>
        /// Pauses harvesting on every reader in the collection; Resume restarts it.
        /// </summary>
        public void Suspend()
        {
            _readerCollection.SuspendHarvesting();
        }

        public void Resume()
        {
            _readerCollection.ResumeHarvesting();
        }

        /// <summary>
        /// Worker loop: items are dequeued one at a time under _tagSeenLock and processed outside
        /// it, so check-ins are not blocked while the plug-in works. An exception is logged for
        /// that item only and the loop continues. When the queue is empty the thread waits on
        /// _waiter, and it leaves the loop only after a wake-up finds _processing false.
        /// </summary>
        private void StartProcessQueue()
        {
            _processing = true;
            while (_processing)
            {
                while (true)
                {
                    TagSeenInstance instance;
                    lock (_tagSeenLock)
                    {
                        if (_processQueue.Count == 0)
                        {
                            break;
                        }
                        instance = _processQueue.Dequeue();
                    }
                    try
                    {
                        ProcessTagInstance(instance);
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorFormat("Error processing tag instance for tag {0}\r\n{1}\r\n{2}", instance.TagNumber, ex.Message, ex.StackTrace);
                        Exception e = ex;
                        while (e.InnerException != null)
                        {
                            Logger.Error("Inner Exception:", e);
                            e = e.InnerException;
                        }
                    }
                }
                _waiter.WaitOne();
            }
        }

        private void StartProcessQueueAsync()
        {
            Notify("Starting processing thread");
            // A new Thread is a foreground thread by default, so the process keeps running until
            // this loop ends.
            Thread startup = new Thread(StartProcessQueue);
            startup.Start();
        }

        /// <summary>
        /// Only Insert and Revise reach the plug-in; any other action is logged and dropped.
        /// </summary>
        private void ProcessTagInstance(TagSeenInstance instance)
        {
            Logger.InfoFormat("Processing tag: {0}", instance.TagNumber);
            if (instance.Action == TagSeenInstance.UpdateAction.Insert)
                UpdateHistory(instance);
            else if (instance.Action == TagSeenInstance.UpdateAction.Revise)
                ReviseHistory(instance);
        }


        private void UpdateHistory(TagSeenInstance instance)
        {
            _tagHandler.UpdateHistory(instance);
        }

        private void ReviseHistory(TagSeenInstance instance)
        {
            _tagHandler.ReviseHistory(instance);
        }

        /// <summary>
        /// Called only from CheckInTag while _tagSeenLock is held, so the Enqueue is guarded by the
        /// same lock the worker uses to dequeue. TagCheckedIn handlers therefore run on the
        /// reporting thread with that lock held.
        /// </summary>
        private void AddToProcessQueue(IRFIDTagReader reader, TagSeenInstance instance)
        {

            OnTagCheckedIn(instance);
            string readerName = instance.ReaderName;

            // AlarmDuration is passed to Thread.Sleep, so it counts in milliseconds; 0 or less
            // disables the alarm, as does a reader without GPO output.
            int readerDelay = _readerSettings[readerName].AlarmDuration;
            if (readerDelay > 0 && reader is IWriteGPO)
            {
                SoundAlarm(reader, readerDelay, _readerSettings[readerName].AlarmGPOPort);
            }

            // A new TagSeenInstance built from the remembered one is queued, not the remembered
            // object that later check-ins keep changing.
            _processQueue.Enqueue(new TagSeenInstance(instance));
            Logger.InfoFormat("Tag {0} enqueued...now we wait!", instance.TagNumber);
            _waiter.Set();
        }

        /// <summary>
        /// Pulses a GPO port on a thread-pool thread so the caller is not blocked: the port is set
        /// high, held for alarmDuration milliseconds, then set low. The arguments travel as one
        /// object array passed as the work item's state.
        /// </summary>
        private void SoundAlarm(IRFIDTagReader reader, int alarmDuration, int alarmPort)
        {
            object[] args = { reader, alarmDuration, alarmPort };
            ThreadPool.QueueUserWorkItem((state) =>
            {
                object[] argArray = (object[])state;
                IWriteGPO writeGpoReader = argArray[0] as IWriteGPO;
                if (writeGpoReader != null)
                {
                    int port = (int)argArray[2];
                    int duration = (int)argArray[1];

                    writeGpoReader.WriteGPO(port, true);
                    Thread.Sleep(duration);
                    writeGpoReader.WriteGPO(port, false);
                }
            }, args);


        }

        /// <summary>
        /// Falls back to the IP when the reader has no name; each tag goes through the plug-in's
        /// HandleTag filter and is checked in only when that returns true.
        /// </summary>
        void _readerCollection_TagListChanged(IRFIDTagReader reader, List<RFIDTagInfo> obj)
        {
            if (obj.Count == 0)
                return;

            var readerName = string.IsNullOrEmpty(reader.ReaderName) ? reader.IpAddress : reader.ReaderName;
            foreach (RFIDTagInfo tagInfo in obj)
            {
                string epc = tagInfo.TagNumber;
                if (_tagHandler.HandleTag(readerName, epc))
                {
                    CheckInTag(reader, tagInfo);
                }
            }
        }

        /// <summary>
        /// Decides the action for a sighting from timeDiff, the seconds since the remembered
        /// LastSeen. With RecordingInterval 60 and RevisionInterval 10: 75 gives Insert, 30 gives
        /// Revise, 5 gives NoAction, -90 gives Insert, and exactly 60 gives NoAction. When
        /// CareAboutLastHistoryNo is set and LastHistoryNo is still 0, only the negative branch can
        /// insert, and nothing is revised.
        /// </summary>
        void CheckInTag(IRFIDTagReader reader, RFIDTagInfo tagInfo)
        {
            try
            {
                string readerName = string.IsNullOrEmpty(reader.ReaderName) ? reader.IpAddress : reader.ReaderName;
                Properties.Settings settings = _readerSettings[readerName];
                var tag = tagInfo.TagNumber;
                var lastSeen = tagInfo.LastSeen;
                // Placeholder value; it is always replaced before use on both branches.
                TagSeenInstance instance = TagSeenInstance.NullInstance; ;
                var useAntenna = settings.RecordPerAntenna;
                var antenna = tagInfo.LastAntenna;
                lock(_tagSeenLock)
                {
                    if (_tagSeenInstances.Any(t => t.TagNumber.Equals(tag)
                                                && t.ReaderName.Equals(reader.ReaderName)
                                                && (useAntenna ? t.AntennaNumber == tagInfo.LastAntenna : true)))
                    {
                        instance = _tagSeenInstances.Where(o => o.TagNumber.Equals(tag)
                                                            && o.ReaderName.Equals(reader.ReaderName)
                                                            && (useAntenna ? o.AntennaNumber == tagInfo.LastAntenna : true)).SingleOrDefault();
                        if (instance == null)
                            return;     // this is seriously bad, we found the record but then didn't find it?

                        instance.TimesReported = instance.TimesReported + 1;
                        // The cast truncates toward zero, so 59.9 seconds counts as 59.
                        int timeDiff = (int)lastSeen.Subtract(instance.LastSeen).TotalSeconds;
                        // positive timeDiff means that the test is after the instance (good)
                        // negative timeDiff means the test is before the instance (probably reader clock sync problem)
                        int interval = settings.RecordingInterval;
                        if ((timeDiff > interval
                             && (!_tagHandler.CareAboutLastHistoryNo ||
                                    (_tagHandler.CareAboutLastHistoryNo && instance.LastHistoryNo != 0)))
                            || (timeDiff < 0
                                  && Math.Abs(timeDiff) > interval
                                  )
                            // if instance is in the future because of a reader time inconsistency, then record a new one
                            )
                        {
                            Logger.InfoFormat("We're going to insert this tag: {0} (timeDiff = {1}, recordinginterval={2})", instance, timeDiff,
                                              interval);
                            instance.Action = TagSeenInstance.UpdateAction.Insert;
                            instance.FirstSeen = lastSeen;
                        }
                        else if (timeDiff < interval && timeDiff > settings.RevisionInterval
                                 && (!_tagHandler.CareAboutLastHistoryNo ||
                                        (_tagHandler.CareAboutLastHistoryNo && instance.LastHistoryNo != 0)))
                        {
                            Logger.InfoFormat("We're going to revise this tag: {0} (timeDiff = {1}, recordinginterval={2})", instance, timeDiff,
                                              interval);
                            instance.Action = TagSeenInstance.UpdateAction.Revise;
                        }
                        else
                        {
                            Logger.InfoFormat("No action taken on this tag: {0} (timeDiff = {1}, recordinginterval={2})", instance, timeDiff,
                                              interval);
                            instance.Action = TagSeenInstance.UpdateAction.NoAction;
                        }
                        // Antenna, name and IP are refreshed even for NoAction. LastSeen moves
                        // only when an action is queued, so a tag that stays in view is compared
                        // against its last recorded time until a threshold is passed.
                        instance.AntennaNumber = tagInfo.LastAntenna;
                        instance.ReaderName = readerName;
                        instance.IpAddress = reader.IpAddress;

                        if (instance.Action != TagSeenInstance.UpdateAction.NoAction)
                        {
                            instance.LastSeen = lastSeen;
                            AddToProcessQueue(reader, instance);
                        }
                    }
                    else
                    {
                        // A first sighting starts with LastHistoryNo 0, which holds back timed
                        // inserts and revisions until SetLastHistoryNo stores a number when the
                        // plug-in cares about it.
                        instance = new TagSeenInstance(tag)
                        {
                            LastHistoryNo = 0,
                            TimesReported = 1,
                            LastSeen = lastSeen,
                            FirstSeen = lastSeen,
                            ReaderName = readerName,
                            AntennaNumber = tagInfo.LastAntenna,
                            Action = TagSeenInstance.UpdateAction.Insert,
                            IpAddress = reader.IpAddress
                        };
                        Logger.InfoFormat("This tag is totally new, so we're going to insert it: {0}", instance);
                        _tagSeenInstances.Add(instance);
                        AddToProcessQueue(reader, instance);
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.ErrorFormat("Something went very wrong checking in this tag: {0}", tagInfo.TagNumber);
                Exception inner = ex;
                while (inner != null)
                {
                    Logger.Error("", inner);
                    inner = inner.InnerException;
                }
            }
        }

        /// <summary>
        /// Raised from AddToProcessQueue for every queued insert or revision.
        /// </summary>
        public event Action<TagSeenInstance> TagCheckedIn;


        void OnTagCheckedIn(TagSeenInstance instance)
        {
            Logger.InfoFormat("Tag checked in: {0}", instance);
            if (TagCheckedIn != null)
            {
                TagCheckedIn.Invoke(instance);
            }
        }


        

        #region IDisposable Members

        /// <summary>
        /// _processing is cleared before Set, so the woken worker finishes the items already
        /// queued, sees false and leaves its loop; then the readers' LPR resources are released.
        /// </summary>
        public void Dispose()
        {
            _processing = false;
            _waiter.Set();
            _readerCollection.DisposeLPR();
        }

        #endregion

        /// <summary>
        /// Info-level logging for status messages and forwarded hardware log lines.
        /// </summary>
        void LogInfo(string text)
        {
            Logger.Info(text);
        }

        /// <summary>
        /// Error-level logging that keeps the exception with its message.
        /// </summary>
        void LogError(string text, Exception e)
        {
            Logger.Error(text, e);
        }
    }
}
