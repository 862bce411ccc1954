/*
 * Drives an LLRP RFID reader over one LLRPClient connection: it connects with retries, replaces
 * the reader's ROSpecs and AccessSpecs, sends antenna, keepalive and event settings, and turns
 * incoming RO access reports into RFIDTagInfo lists raised through TagListChanged. _lprContext
 * selects between the standard setup and the LPR setup, both for harvesting and for
 * reinitialization. Most requests pass through CallReaderFunction, which serializes them on
 * _readerLock and updates ReaderOk; writing false to ReaderOk arms a one-shot timer that
 * reconnects. Tag writes install one-shot AccessSpecs tracked in _openWriteCommands until
 * AddTagData sees their results, retrying failures while tries remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Threading;
using ValviVik.ATR.Hardware;
using Org.LLRP.LTK.LLRPV1.DataType;
using Org.LLRP.LTK.LLRPV1;
using System.IO;
using RFIDManagement.RFID;

namespace GenericLLRPTagReader
{   
    /// <summary>
    /// Subclasses adapt the reader through the virtual hooks: ReaderEnableVendorExtensions,
    /// AddCustomInventoryParameters and its LPR twin, AddCustomRoReportStuff and
    /// ReceiveSensitivity. They can also override the report handlers, the initializers and the
    /// harvesting methods.
    /// </summary>
    public abstract class AbstractLLRPTagReader : IChooseTransmitPowers, IRFIDTagReader, IDisposable, IWriteGPO, IWriteTagData, IDiscoveryReader, IReportTagDirection
    {
        /// <summary>
        /// Shape of an LLRPClient request that returns no reply object, such as GET_REPORT and
        /// KEEPALIVE_ACK, so those client methods can be passed as method groups to
        /// CallReaderFunction.
        /// </summary>
        public delegate void ReaderFunction<T>(T msg, out MSG_ERROR_MESSAGE error, int timeout)
            where T : Message;

        /// <summary>
        /// Shape of a request/response call on LLRPClient. V is the response message, and this
        /// class treats a null V as "no answer from the reader".
        /// </summary>
        public delegate V ReaderFunction<T, V>(T msg, out MSG_ERROR_MESSAGE error, int timeout)
             where T : Message
             where V : Message;

       

        /// <summary>
        /// Reads the request timeout from settings, replacing the 2000 ms field default. Both
        /// timers are created unarmed: the reinit timer is armed only by the ReaderOk setter and
        /// the health timer only by StartHealthCheck. Direction events from the handler are
        /// re-raised by this reader.
        /// </summary>
        public AbstractLLRPTagReader()
        {
            _timeout = Properties.Settings.Default.Timeout;
            _reInitTimer = new Timer(ReinitTimerCallback);
            _healthTimer = new Timer(HealthCheck);
            _tagDirectionHandler = new TagDirectionHandler();
            _tagDirectionHandler.TagDirectionEvent += _tagDirectionHandler_TagDirectionEvent;
        }




        /// <summary>
        /// Current client connection, replaced by each Initialize or InitializeLPR call and
        /// possibly null before the first one. The static LLRPGetAntennaPowerTable lookup reuses it
        /// instead of opening a second connection to the same address.
        /// </summary>
        internal LLRPClient Client
        {
            get { return _reader; }
        }


        /// <summary>
        /// StandardRoSpecId is the ROSpec ID that ReaderAddRoSpec installs (it writes the same
        /// value as a literal); LprRoSpecId is the one ReaderAddLPRRoSpec installs. StartHarvesting
        /// enables one of the two according to _lprContext. Both AISpecs also use StandardRoSpecId
        /// as their inventory parameter spec ID.
        /// </summary>
        public const int LprRoSpecId = 4321;
        public const int StandardRoSpecId = 1234;

        /// <summary>
        /// The explicit accessors keep handlers in _tagListChanged. This lets Dispose drop all
        /// subscribers at once and lets OnTagListChanged log when nobody is listening.
        /// </summary>
        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged
        {
            add
            {
                _tagListChanged += value;
            }
            remove
            {
                _tagListChanged -= value;
            }
        }

        /// <summary>
        /// Derives a reader clock value from the first UTC timestamp or uptime parameter and stores
        /// its difference from _timeGetter in _timeOffsetInSeconds, then logs the event. A reader
        /// exception event or a connection close event sets ReaderOk to false, which starts
        /// recovery through the reinit timer unless that timer is already armed.
        /// </summary>
        void _reader_OnReaderEventNotification(MSG_READER_EVENT_NOTIFICATION msg)
        {
            MachineManager.OnDebugLogEvent(this, "Reader '" + this.IpAddress + "' event received!");
            if (msg != null && msg.ReaderEventNotificationData != null)
            {
                if(msg.ReaderEventNotificationData.Timestamp != null)
                {
                    DateTime dt = DateTime.Now;
                    ulong microseconds = 0;
                    // Takes the first timestamp parameter of either kind. If neither kind is
                    // present, microseconds stays 0 and the computed time is the epoch itself.
                    for (int i = 0; i < msg.ReaderEventNotificationData.Timestamp.Count; i++)
                    {
                        IParameter param = msg.ReaderEventNotificationData.Timestamp[i];
                        if (param is PARAM_UTCTimestamp)
                        {
                            microseconds = (param as PARAM_UTCTimestamp).Microseconds;
                            break;
                        }
                        else if (param is PARAM_Uptime)
                        {
                            microseconds = (param as PARAM_Uptime).Microseconds;
                            break;
                        }
                    }

                    // Microseconds become milliseconds added to UnixUniversal: for example
                    // 1,500,000 µs becomes 1500 ms, which is 1.5 s after the epoch. An uptime
                    // value is added to the epoch in the same way.
                    dt = UnixUniversal.AddMilliseconds(microseconds / 1000d);

                    // The offset is positive when the reader clock is ahead of _timeGetter. For
                    // example, a reader stamp of 12:00:05 against a local time of 12:00:02 gives
                    // 3.0 seconds.
                    _timeOffsetInSeconds = dt.Subtract(_timeGetter()).TotalSeconds;
                }
                MachineManager.OnLogEvent(this, msg.ReaderEventNotificationData.ToString());

                if (msg.ReaderEventNotificationData.ReaderExceptionEvent != null || msg.ReaderEventNotificationData.ConnectionCloseEvent != null)
                {
                    ReaderOk = false;
                    MachineManager.OnLogEvent(this, "RFID Reader exception: {0}", msg.ReaderEventNotificationData);
                }
            }
        }
        /// <summary>
        /// Sends a message that expects no reply object while holding _readerLock, so it never
        /// interleaves with another request made through CallReaderFunction. On success ReaderOk is
        /// left unchanged. Any exception sets ReaderOk to false and is rethrown to the caller.
        /// </summary>
        protected void CallReaderFunction<T>(ReaderFunction<T> function, T msg, out MSG_ERROR_MESSAGE error, int timeout) where T : Message
        {
            error = null;
            lock (_readerLock)
            {
                try
                {
                    MachineManager.OnDebugLogEvent(this, string.Format("Sending (no immediate reply expected): {0}", msg));
                    function(msg, out error, timeout);
                }
                catch
                {
                    ReaderOk = false;
                    throw;
                }
            }
        }
        /// <summary>
        /// Serializes the request on _readerLock and logs both directions. ReaderOk is then set
        /// from the response alone: a null response, for example after a timeout, arms the reinit
        /// timer even when the caller ignores the result. An LLRP error reply comes back only
        /// through error, for the caller to inspect.
        /// </summary>
        protected V CallReaderFunction<T, V>(ReaderFunction<T, V> function, T msg, out MSG_ERROR_MESSAGE error, int timeout) where T : Message where V : Message
        {
            V response = default(V);
            error = null;
            lock (_readerLock)
            {
                try
                {
                    MachineManager.OnDebugLogEvent(this, string.Format("Sending: {0}", msg));
                    response = function(msg, out error, timeout);

                    if (response != null)
                    {
                        MachineManager.OnDebugLogEvent(this, string.Format("Received: {0}", response));
                    }
                    else
                    {
                        MachineManager.OnDebugLogEvent(this, "No response received from RFID Reader");
                    }
                }
                catch
                {
                    ReaderOk = false;
                    throw;
                }
            }
            // Assigned after the lock is released. A non-null response sets the field to true, but
            // the setter only arms and never cancels, so an already armed reinit timer still fires
            // and re-checks the value.
            ReaderOk = response != null;

            return response;
        }

        /// <summary>
        /// Standard report handler, attached by Initialize. Every report counts as a sign of life
        /// and sets ReaderOk to true. While _continue is set, tag data is converted and raised, and
        /// a report without tag data raises an empty list. Conversion errors are logged together
        /// with the raw message and are not rethrown. _lastTagReport is stamped in every case.
        /// </summary>
        protected virtual void _reader_OnRoAccessReportReceived(MSG_RO_ACCESS_REPORT msg)
        {

            var timeSinceNow = DateTime.Now.Subtract(_lastTagReport);
            ReaderOk = true;
            try
            {
                // Reports that arrive while harvesting is stopped or suspended are dropped here
                // without a log line, unlike in the LPR handler.
                if (_continue)
                {
                    if (msg != null && msg.TagReportData != null)
                    {
                               
                        AddTagData(msg.TagReportData);
                    }
                    else
                    {
                        OnTagListChanged(new List<RFIDTagInfo>());
                    }
                }
            }
            catch (Exception ex)
            {
                MachineManager.OnLogEvent(this, ex.Message);
                MachineManager.OnLogEvent(this, "{0}", msg);
            }
            finally
            {
                _lastTagReport = DateTime.Now;

            }
        }

        /// <summary>
        /// LPR report handler, attached by InitializeLPR in place of the standard one. It does not
        /// touch ReaderOk or _lastTagReport, has no exception guard of its own, and logs each
        /// report it drops while _continue is false.
        /// </summary>
        protected virtual void _reader_OnRoAccessReportReceivedLPR(MSG_RO_ACCESS_REPORT msg)
        {
            if (_continue)
            {
                if (msg != null && msg.TagReportData != null)
                {

                    AddTagData(msg.TagReportData);
                }
                else
                {
                    OnTagListChanged(new List<RFIDTagInfo>());
                }
            }
            else
            {
                MachineManager.OnLogEvent(this, "Tag report ignored because _continue is false!");
            }
        }

        /// <summary>
        /// Starts a highest-priority polling thread. While _continue is set, it sleeps 500 ms,
        /// requests a report and then waits up to _timeout for _resetEvent. A wait that ends
        /// without the event being set marks the reader faulty.
        /// </summary>
        private void GetReportLoop()
        {
            new Thread(() =>
                {
                    // The event is created on the polling thread itself. Until this line has run,
                    // StopHarvesting finds it null and skips signalling.
                    _resetEvent = new AutoResetEvent(false);
                    while (_continue)
                    {
                        Thread.Sleep(500);
                        ReaderGetReport();

                        var timeout = _timeout;
                        if (!_resetEvent.WaitOne(timeout))
                        {
                            MachineManager.OnLogEvent(this, string.Format("Reader communication timed out at {0}", new StackTrace()));
                            ReaderOk = false;
                        }
                    }
                })
                { Priority = ThreadPriority.Highest }.Start();
        }

        /// <summary>
        /// Called by SetReaderConfig just before the inventory command is attached to the antenna
        /// configurations. Every antenna entry shares the same command object, so an override's
        /// changes apply to all antennas.
        /// </summary>
        public virtual void AddCustomInventoryParameters(PARAM_C1G2InventoryCommand cmd)
        {

        }

        /// <summary>
        /// LPR counterpart, called by SetLPRConfig at the same point of its build.
        /// </summary>
        public virtual void AddCustomInventoryParametersLPR(PARAM_C1G2InventoryCommand cmd)
        {

        }

        public virtual void AddCustomAntennaParameters(PARAM_AntennaConfiguration antenna)
        {

        }

        /// <summary>
        /// Sets one GPO port through SET_READER_CONFIG. The request is skipped when _portStates
        /// already holds the same value for that port. Failures are only logged, and the new value
        /// is cached either way, so a second call with the same value sends nothing.
        /// </summary>
        public void WriteGPO(int gpoPort, bool onOrOff)
        {
            if (_portStates.ContainsKey(gpoPort) && _portStates[gpoPort] == onOrOff)
            {
                return;
            }

            MSG_SET_READER_CONFIG req = new MSG_SET_READER_CONFIG();
            req.GPOWriteData = new PARAM_GPOWriteData[1];
            PARAM_GPOWriteData data = new PARAM_GPOWriteData();
            data.GPOPortNumber = (ushort)gpoPort;
            data.GPOData = onOrOff;
            req.GPOWriteData[0] = data;


            MSG_ERROR_MESSAGE error = null;
            MSG_SET_READER_CONFIG_RESPONSE response = CallReaderFunction<MSG_SET_READER_CONFIG, MSG_SET_READER_CONFIG_RESPONSE>(_reader.SET_READER_CONFIG, req, out error, _timeout);

            if (response == null)
            {        
                var message = error != null ? error.LLRPStatus.ErrorDescription : "Reader connection timed out";
                MachineManager.OnLogEvent(this, message);
            }
            else if (response.LLRPStatus.StatusCode != ENUM_StatusCode.M_Success)
            {
                MachineManager.OnLogEvent(this, response.LLRPStatus.ErrorDescription);
            }

            _portStates[gpoPort] = onOrOff;
        }

        /// <summary>
        /// Stops harvesting first, which still uses the connection to disable the ROSpecs. It then
        /// drops all TagListChanged subscribers and disposes the client, ignoring any error from
        /// that. Both timers are disarmed last; the reinit timer can be armed again if ReaderOk is
        /// later set to false.
        /// </summary>
        public virtual void Dispose()
        {
            StopHarvesting();
            _tagListChanged = null;
            if (_reader != null)
            {
                try
                {
                    _reader.Dispose();
                }
                catch
                {

                }
            }
            _healthTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _reInitTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Collects the IDs of the antennas that the reader's configuration reports as connected.
        /// GetReaderConfig throws on a failed request, so a failure surfaces as an exception rather
        /// than as an empty list.
        /// </summary>
        public List<UInt16> GetActiveAntennaIds()
        {
            List<UInt16> ids = new List<ushort>();
            foreach (PARAM_AntennaProperties pap in GetReaderConfig().AntennaProperties)
            {
                if (pap.AntennaConnected)
                {
                    ids.Add(pap.AntennaID);
                }
            }
            return ids;
        }

        /// <summary>
        /// A missing response or a non-success status is logged and turned into an exception
        /// carrying the localized message. The error object created first is replaced by the out
        /// parameter of the call.
        /// </summary>
        public MSG_GET_READER_CONFIG_RESPONSE GetReaderConfig()
        {
            MSG_GET_READER_CONFIG config = new MSG_GET_READER_CONFIG();

            MSG_ERROR_MESSAGE error = new MSG_ERROR_MESSAGE();

            var response = CallReaderFunction<MSG_GET_READER_CONFIG, MSG_GET_READER_CONFIG_RESPONSE>(_reader.GET_READER_CONFIG, config, out error, _timeout);

            if (response == null || response.LLRPStatus.StatusCode != ENUM_StatusCode.M_Success)
            {
                MachineManager.OnLogEvent(this, "Unable to get reader configuration");
                throw new Exception(CommonResources.ATRMessage.Unable_to_get_reader_configuration);
            }

            return response;
        }

        /// <summary>
        /// Builds the standard setup from scratch: replaces any existing client and opens the
        /// connection with retries, then deletes every ROSpec, enables vendor extensions and sends
        /// the configuration. After that it adds the standard ROSpec and the read AccessSpec, both
        /// disabled, and wires the event handlers. Returns false when a setup is already running or
        /// the connection cannot be opened; exceptions from the configuration steps propagate.
        /// Harvesting only begins once StartHarvesting enables the ROSpec.
        /// </summary>
        public virtual bool Initialize()
        {
            // A second caller arriving while a setup is running gets false immediately. The flag
            // is cleared in finally, even when a step throws.
            if (_initializing) return false;
            bool opened = false;
            _initializing = true;

            try
            {
                ENUM_ConnectionAttemptStatusType status = ENUM_ConnectionAttemptStatusType.Failed_Reason_Other_Than_A_Connection_Already_Exists;

                // The old client is discarded before a new one is created, so the handlers
                // registered on it go away with it and the new client starts with none attached.
                if (_reader != null)
                {
                    try
                    {
                        _reader.Dispose(); //should close the connection, too 
                    }
                    catch
                    {
                        //blind dispose attempt
                    }

                    _reader = null;
                }

                _reader = new LLRPClient();

                // An address set by the caller takes precedence; the setting is only a fallback
                // for an empty address.
                if (string.IsNullOrEmpty(IpAddress))
                {
                    IpAddress = Properties.Settings.Default.IpAddress;
                }

                // Unlike InitializeLPR, this always overwrites the name with the address.
                ReaderName = IpAddress;

                MachineManager.OnLogEvent(this, "Opening connection to reader {0}", IpAddress);

                // The counter drops after every attempt, successful or not. Once it reaches zero,
                // the method sets ReaderOk to false, reports a machine error and returns false, so
                // at most five Open calls are made.
                var attempts = 5;
                while (!opened)
                {
                    // Placeholder passed to OnMachineError when the last attempt fails without
                    // throwing, for example with a non-success status.
                    var ex = new Exception();
                    try
                    {
                        // Open must return true and also report Success; a true return with any
                        // other status counts as a failed attempt.
                        opened = _reader.Open(IpAddress, _timeout, out status) && status == ENUM_ConnectionAttemptStatusType.Success;
                        MachineManager.OnLogEvent(this, "Reader open status = {0}", status.ToString());
                    }
                    catch (Exception except)
                    {
                        ex = except;
                        MachineManager.OnLogEvent(this, "Unable to open a connection to the reader at {3}; reattempting (status = {0}) error = {1}\n{2}",
                            status.ToString(),
                            except.Message,
                            except.StackTrace,
                            IpAddress);
                        for (var ex2 = except.InnerException; ex2 != null; ex2 = ex2.InnerException)
                        {
                            MachineManager.OnLogEvent(this, "Inner Exception {0}", ex2);
                        }
                    }
                    attempts--;

                    if (attempts == 0)
                    {
                        ReaderOk = false;
                        MachineManager.GlobalManager.OnMachineError("Unable to open a connection to the RFID reader", ex);
                        return false;
                    }
                }

                MachineManager.OnLogEvent(this, "Connection to reader established");

                // ROSpec ID 0 addresses every ROSpec, so leftovers from an earlier session are
                // cleared before new ones are added under fixed IDs.
                ReaderDeleteRoSpec();
                MachineManager.OnLogEvent(this, "RoSpec deleted");

                ReaderEnableVendorExtensions();
                MachineManager.OnLogEvent(this, "Vendor extensions enabled");

                // Throws on a missing or rejected SET_READER_CONFIG response, which aborts the
                // rest of the setup; on success it also starts the health timer.
                SetReaderConfig();
                MachineManager.OnLogEvent(this, "Reader configuration set");

                // From here on, reports reaching the handler are processed. The ROSpec still stays
                // disabled until StartHarvesting enables it.
                _continue = true;



                ReaderAddRoSpec();
                MachineManager.OnLogEvent(this, "RoSpec Added");

                // ReaderAddAccessSpec deletes every AccessSpec on the reader before adding the
                // read spec, including any write specs created earlier.
                ReaderAddAccessSpec(BuildReadAccessSpec());
                MachineManager.OnLogEvent(this, "Access Spec Added");

                // The handlers are attached to the freshly created client after all configuration
                // requests, so each is attached once per client.
                _reader.OnReaderEventNotification += new delegateReaderEventNotification(_reader_OnReaderEventNotification);
                _reader.OnRoAccessReportReceived += new delegateRoAccessReport(_reader_OnRoAccessReportReceived);
                _reader.OnKeepAlive += new delegateKeepAlive(_reader_OnKeepAlive);

            }
            finally
            {
                _initializing = false;
            }


            return opened;
        }

        /// <summary>
        /// Replaces all AccessSpecs on the reader with the given one. ID 0 in the delete removes
        /// every AccessSpec, and the delete result is not checked before the add. Add failures are
        /// only logged.
        /// </summary>
        public void ReaderAddAccessSpec(PARAM_AccessSpec spec)
        {
            MSG_ERROR_MESSAGE error = null;
            MSG_DELETE_ACCESSSPEC delete = new MSG_DELETE_ACCESSSPEC();
            delete.AccessSpecID = 0;
            CallReaderFunction<MSG_DELETE_ACCESSSPEC, MSG_DELETE_ACCESSSPEC_RESPONSE>(_reader.DELETE_ACCESSSPEC, delete,
                out error, _timeout);

            var req = new MSG_ADD_ACCESSSPEC();
            req.AccessSpec = spec;
            MSG_ADD_ACCESSSPEC_RESPONSE response = CallReaderFunction<MSG_ADD_ACCESSSPEC, MSG_ADD_ACCESSSPEC_RESPONSE>(_reader.ADD_ACCESSSPEC, req,
                out error, _timeout);
            // An error reply, or a response with a non-success status, is logged. A null response
            // without an error passes silently here, although CallReaderFunction has already set
            // ReaderOk to false for it.
            if (error != null || (response != null && response.LLRPStatus != null && response.LLRPStatus.StatusCode != ENUM_StatusCode.M_Success))
            {
                var message = error != null ? error.LLRPStatus.ErrorDescription : (response != null ? response.LLRPStatus.ErrorDescription :
                                                                                                    "Unknown reader error");
                MachineManager.OnLogEvent(this, message);
            }
        }
        /// <summary>
        /// Acknowledges each keepalive by echoing its message ID. _lastkeepAliveReceived is stamped
        /// before the ack is sent, so HealthCheck counts the keepalive even if the ack fails. Ack
        /// errors and exceptions set ReaderOk to false but are not rethrown.
        /// </summary>
        void _reader_OnKeepAlive(MSG_KEEPALIVE msg)
        {
            MachineManager.OnDebugLogEvent(this, "KeepAlive message received from RFID Reader '" + IpAddress + "'");

            var ack = new MSG_KEEPALIVE_ACK();
            ack.MSG_ID = msg.MSG_ID;

            var error = (MSG_ERROR_MESSAGE)null;

            _lastkeepAliveReceived = DateTime.Now;
            try
            {
                CallReaderFunction(_reader.KEEPALIVE_ACK, ack, out error, _timeout);
                if (error != null)
                {
                    ReaderOk = false;
                    MachineManager.OnLogEvent(this, "RFID Reader Error! {0}", error.LLRPStatus.ErrorDescription);
                }
            }
            catch (Exception ex)
            {
                ReaderOk = false;
                MachineManager.OnLogEvent(this, "RFID Reader Error! {0}", ex);
            }
        }
              
        /// <summary>
        /// Looks among the machine manager's machines for a reader with the same address and reuses
        /// its client. When none matches, the overload below opens and closes a temporary
        /// connection.
        /// </summary>
        public static Dictionary<int, double> LLRPGetAntennaPowerTable(string ipAddress)
        {
            // Only machines whose tag reader derives from this class are considered. The first one
            // whose IP string is exactly equal wins, and its Client may be null if that reader was
            // never initialized.
            var activeClient = MachineManager.GlobalManager.Machines
                .Where(o => o is IHaveTagReader && (o as IHaveTagReader).TagReader is AbstractLLRPTagReader)
                .Select(o => new { m = o, r = (o as IHaveTagReader).TagReader as AbstractLLRPTagReader })
                .Where(e => e.r.IpAddress == ipAddress)
                .Select(e => e.r.Client)
                .FirstOrDefault();

            return LLRPGetAntennaPowerTable(ipAddress, activeClient);
        }


        /// <summary>
        /// Reads the transmit power table from the reader capabilities, keyed by table index. A
        /// supplied client is used as is and left open. Otherwise a temporary client is opened with
        /// a 5000 ms timeout and closed right after the capabilities request. Any open failure,
        /// including an exception, yields an empty dictionary.
        /// </summary>
        public static Dictionary<int, double> LLRPGetAntennaPowerTable(string ipAddress, LLRPClient currentReader)
        {
            bool closeClient = true;
            var ret = new Dictionary<int, double>();
            LLRPClient client = null;

            if (currentReader != null)
            {
                client = currentReader;
                closeClient = false;
            }
            else
            {
                client = new LLRPClient();
                var status = ENUM_ConnectionAttemptStatusType.Failed_Reason_Other_Than_A_Connection_Already_Exists;
                bool success = false;
                try
                {
                    // Exceptions from Open are swallowed; success then stays false and the empty
                    // result is returned below.
                    success = client.Open(ipAddress, 5000, out status);
                }
                catch
                {
                }
                if (!success || status != ENUM_ConnectionAttemptStatusType.Success)
                {
                    return ret;
                }
            }
            MSG_GET_READER_CAPABILITIES req = new MSG_GET_READER_CAPABILITIES();
            MSG_ERROR_MESSAGE err = new MSG_ERROR_MESSAGE();

            // This call goes straight to the client rather than through CallReaderFunction, so it
            // neither takes _readerLock nor updates ReaderOk.
            MSG_GET_READER_CAPABILITIES_RESPONSE res = client.GET_READER_CAPABILITIES(req, out err, 5000);
            // The temporary client is closed before the response is parsed.
            if (closeClient)
            {
                client.Close();
            }
            if (res == null)
            {
                return ret;
            }
            // Example: entries (Index 1, 1000) and (Index 2, 3000) give {1: 10.0, 2: 30.0}. A
            // repeated index would make Dictionary.Add throw.
            foreach (PARAM_TransmitPowerLevelTableEntry entry in res.RegulatoryCapabilities.UHFBandCapabilities.TransmitPowerLevelTableEntry)
            {
                // Store the index and the actual power value
                // The llrp interface returns the power in 100ths of a dBm
                // so divide the value by 100
                ret.Add(entry.Index, (entry.TransmitPowerValue / 100.0));
            }

            return ret;
        }

        /// <summary>
        /// Raises TagListChanged without blocking. If another thread is still inside a raise, this
        /// list is not delivered and each of its tags is only written to the debug log. Subscribers
        /// therefore never run concurrently, and a slow subscriber causes reports that overlap it
        /// to be skipped.
        /// </summary>
        private void OnTagListChanged(List<RFIDTagInfo> list)
        {
            if (Monitor.TryEnter(_eventLock))
            {
                try
                {
                    if (_tagListChanged != null)
                    {
                        _tagListChanged(this, list);
                    }
                    else
                    {
                        MachineManager.OnLogEvent(this, "Unable to report tags! _tagListChanged is null!");
                    }
                }
                finally
                {
                    Monitor.Exit(_eventLock);
                }
            }
            else
            {
                foreach (var info in list)
                {
                    MachineManager.OnDebugLogEvent(this, string.Format("Unable to process tag {0}: currently busy", info));
                }
            }
        }

        /// <summary>
        /// Hook called by StartHarvesting before the ROSpec is enabled; it does nothing here.
        /// </summary>
        public virtual void PurgeTags()
        {
           
        }

        /// <summary>
        /// Adds the LPR ROSpec under LprRoSpecId in disabled state. Once enabled it starts
        /// immediately, has no stop condition and reports after every tag or at the end of the
        /// AISpec. Unlike the standard ROSpec, it reports ROSpec ID, spec index and seen count,
        /// leaves out the AccessSpec ID and sets no EPC memory selector. Errors are logged, not
        /// thrown.
        /// </summary>
        protected virtual void ReaderAddLPRRoSpec()
        {
            MSG_ADD_ROSPEC req = new MSG_ADD_ROSPEC();

            req.ROSpec = new PARAM_ROSpec();
            req.ROSpec.CurrentState = ENUM_ROSpecState.Disabled;
            req.ROSpec.Priority = 0;
            req.ROSpec.ROSpecID = LprRoSpecId;

            req.ROSpec.ROBoundarySpec = new PARAM_ROBoundarySpec();
            req.ROSpec.ROBoundarySpec.ROSpecStartTrigger = new PARAM_ROSpecStartTrigger();
            req.ROSpec.ROBoundarySpec.ROSpecStartTrigger.ROSpecStartTriggerType = ENUM_ROSpecStartTriggerType.Immediate;
            req.ROSpec.ROBoundarySpec.ROSpecStopTrigger = new PARAM_ROSpecStopTrigger();
            // The Null stop trigger with duration 0 keeps the ROSpec running until it is disabled.
            req.ROSpec.ROBoundarySpec.ROSpecStopTrigger.ROSpecStopTriggerType = ENUM_ROSpecStopTriggerType.Null;
            req.ROSpec.ROBoundarySpec.ROSpecStopTrigger.DurationTriggerValue = 0;

            req.ROSpec.ROReportSpec = new PARAM_ROReportSpec();
            req.ROSpec.ROReportSpec.ROReportTrigger = ENUM_ROReportTriggerType.Upon_N_Tags_Or_End_Of_AISpec;
            // With N = 1 the report trigger fires for each tag seen, so tags arrive one report at
            // a time.
            req.ROSpec.ROReportSpec.N = 1;
            req.ROSpec.ROReportSpec.TagReportContentSelector = new PARAM_TagReportContentSelector();
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableAccessSpecID = false;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableAntennaID = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableChannelIndex = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableFirstSeenTimestamp = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableInventoryParameterSpecID = false;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableLastSeenTimestamp = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnablePeakRSSI = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableROSpecID = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableSpecIndex = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableTagSeenCount = true;

            // The subclass hook runs after the content selector is filled, so it can override any
            // of these flags.
            AddCustomRoReportStuff(req.ROSpec.ROReportSpec);

            req.ROSpec.SpecParameter = new UNION_SpecParameter();
            PARAM_AISpec aispec = new PARAM_AISpec();
            aispec.AntennaIDs = new UInt16Array();
            // Antenna ID 0 in the AISpec selects every antenna of the reader.
            aispec.AntennaIDs.Add(0);
            aispec.AISpecStopTrigger = new PARAM_AISpecStopTrigger();
            aispec.AISpecStopTrigger.AISpecStopTriggerType = ENUM_AISpecStopTriggerType.Null;
            aispec.AISpecStopTrigger.DurationTrigger = 0;
            aispec.InventoryParameterSpec = new PARAM_InventoryParameterSpec[] { new PARAM_InventoryParameterSpec() };
            // This ID is not reported back, since EnableInventoryParameterSpecID is false.
            aispec.InventoryParameterSpec[0].InventoryParameterSpecID = StandardRoSpecId;
            aispec.InventoryParameterSpec[0].ProtocolID = ENUM_AirProtocols.EPCGlobalClass1Gen2;

            req.ROSpec.SpecParameter.Add(aispec);

            MSG_ERROR_MESSAGE error = null;
            MSG_ADD_ROSPEC_RESPONSE response = CallReaderFunction<MSG_ADD_ROSPEC, MSG_ADD_ROSPEC_RESPONSE>(_reader.ADD_ROSPEC, req,
                out error, _timeout);
            if (error != null || (response != null && response.LLRPStatus != null && response.LLRPStatus.StatusCode != ENUM_StatusCode.M_Success))
            {
                var message = error != null ? error.LLRPStatus.ErrorDescription : response.LLRPStatus.ErrorDescription;
                MachineManager.OnLogEvent(this, message);
            }
        }

        /// <summary>
        /// Adds the standard ROSpec in disabled state under ID 1234, the value of StandardRoSpecId
        /// that StartHarvesting enables. Reports come after every tag or at the end of the ROSpec
        /// and carry antenna, channel, first and last seen, peak RSSI and AccessSpec ID. The EPC
        /// selector leaves out CRC and PC bits. Errors are logged, not thrown.
        /// </summary>
        protected virtual void ReaderAddRoSpec()
        {
            MSG_ADD_ROSPEC req = new MSG_ADD_ROSPEC();

            req.ROSpec = new PARAM_ROSpec();
            req.ROSpec.CurrentState = ENUM_ROSpecState.Disabled;
            req.ROSpec.Priority = 0;
            req.ROSpec.ROSpecID = 1234;

            req.ROSpec.ROBoundarySpec = new PARAM_ROBoundarySpec();
            req.ROSpec.ROBoundarySpec.ROSpecStartTrigger = new PARAM_ROSpecStartTrigger();
            req.ROSpec.ROBoundarySpec.ROSpecStartTrigger.ROSpecStartTriggerType = ENUM_ROSpecStartTriggerType.Immediate;
            req.ROSpec.ROBoundarySpec.ROSpecStopTrigger = new PARAM_ROSpecStopTrigger();
            req.ROSpec.ROBoundarySpec.ROSpecStopTrigger.ROSpecStopTriggerType = ENUM_ROSpecStopTriggerType.Null;
            req.ROSpec.ROBoundarySpec.ROSpecStopTrigger.DurationTriggerValue = 0;

            req.ROSpec.ROReportSpec = new PARAM_ROReportSpec();
            req.ROSpec.ROReportSpec.ROReportTrigger = ENUM_ROReportTriggerType.Upon_N_Tags_Or_End_Of_ROSpec;
            req.ROSpec.ROReportSpec.N = 1;
            req.ROSpec.ROReportSpec.TagReportContentSelector = new PARAM_TagReportContentSelector();
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableAccessSpecID = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableAntennaID = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableChannelIndex = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableFirstSeenTimestamp = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableInventoryParameterSpecID = false;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableLastSeenTimestamp = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnablePeakRSSI = true;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableROSpecID = false;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableSpecIndex = false;
            req.ROSpec.ROReportSpec.TagReportContentSelector.EnableTagSeenCount = false;
            req.ROSpec.ROReportSpec.TagReportContentSelector.AirProtocolEPCMemorySelector = new UNION_AirProtocolEPCMemorySelector();
            PARAM_C1G2EPCMemorySelector memsel = new PARAM_C1G2EPCMemorySelector();
            memsel.EnableCRC = false;
            memsel.EnablePCBits = false;

            req.ROSpec.ROReportSpec.TagReportContentSelector.AirProtocolEPCMemorySelector.Add(memsel);
            AddCustomRoReportStuff(req.ROSpec.ROReportSpec);

            req.ROSpec.SpecParameter = new UNION_SpecParameter();
            PARAM_AISpec aispec = new PARAM_AISpec();
            aispec.AntennaIDs = new UInt16Array();
            aispec.AntennaIDs.Add(0);
            aispec.AISpecStopTrigger = new PARAM_AISpecStopTrigger();
            aispec.AISpecStopTrigger.AISpecStopTriggerType = ENUM_AISpecStopTriggerType.Null;
            aispec.AISpecStopTrigger.DurationTrigger = 0;
            aispec.InventoryParameterSpec = new PARAM_InventoryParameterSpec[] { new PARAM_InventoryParameterSpec() };
            aispec.InventoryParameterSpec[0].InventoryParameterSpecID = StandardRoSpecId;
            aispec.InventoryParameterSpec[0].ProtocolID = ENUM_AirProtocols.EPCGlobalClass1Gen2;

            req.ROSpec.SpecParameter.Add(aispec);

            MSG_ERROR_MESSAGE error = null;
            MSG_ADD_ROSPEC_RESPONSE response = CallReaderFunction<MSG_ADD_ROSPEC, MSG_ADD_ROSPEC_RESPONSE>(_reader.ADD_ROSPEC, req,
                out error, _timeout);
            if (error != null || (response != null && response.LLRPStatus != null && response.LLRPStatus.StatusCode != ENUM_StatusCode.M_Success))
            {
                var message = error != null ? error.LLRPStatus.ErrorDescription : (response != null ? response.LLRPStatus.ErrorDescription :
                                                                                                    "Unknown reader error");
                MachineManager.OnLogEvent(this, message);
            }
        }

        /// <summary>
        /// Deletes every ROSpec (ID 0). The outcome is ignored apart from the effect
        /// CallReaderFunction has on ReaderOk.
        /// </summary>
        private void ReaderDeleteRoSpec()
        {
            if (_reader != null)
            {
                MSG_DELETE_ROSPEC req = new MSG_DELETE_ROSPEC();
                req.ROSpecID = 0;
                MSG_ERROR_MESSAGE error = null;
                CallReaderFunction<MSG_DELETE_ROSPEC, MSG_DELETE_ROSPEC_RESPONSE>(_reader.DELETE_ROSPEC, req,
                    out error, _timeout);
            }
        }

        /// <summary>
        /// Disables every ROSpec (ID 0). StopHarvesting calls this, so it stops the LPR ROSpec as
        /// well as the standard one.
        /// </summary>
        public void ReaderDisableRoSpec()
        {
            if (_reader != null)
            {
                MachineManager.OnDebugLogEvent(this, "Disabling ROSPECS");
                MSG_DISABLE_ROSPEC req = new MSG_DISABLE_ROSPEC();
                req.ROSpecID = 0;
                MSG_ERROR_MESSAGE error = null;
                CallReaderFunction<MSG_DISABLE_ROSPEC, MSG_DISABLE_ROSPEC_RESPONSE>(_reader.DISABLE_ROSPEC, req,
                    out error, _timeout);
            }
        }

        /// <summary>
        /// Enables one ROSpec by ID. An error reply or a failed status is logged and thrown, so
        /// StartHarvesting propagates it. A null response without an error only affects ReaderOk.
        /// </summary>
        public void ReaderEnableRoSpec(UInt32 id)
        {
            MachineManager.OnDebugLogEvent(this, string.Format("Enabling ROSPEC {0}", id));
            MSG_ENABLE_ROSPEC req = new MSG_ENABLE_ROSPEC();
            req.ROSpecID = id;
            MSG_ERROR_MESSAGE error = null;
            MSG_ENABLE_ROSPEC_RESPONSE response = CallReaderFunction<MSG_ENABLE_ROSPEC, MSG_ENABLE_ROSPEC_RESPONSE>(_reader.ENABLE_ROSPEC, req,
                out error, _timeout);
            if (response != null)
            {
                MachineManager.OnDebugLogEvent(this, string.Format("READER ENABLE RESPONSE: {0}", response.ToString()));
            }
            if (error != null || (response != null && response.LLRPStatus != null && response.LLRPStatus.StatusCode != ENUM_StatusCode.M_Success))
            {
                var message = error != null ? error.LLRPStatus.ErrorDescription : response.LLRPStatus.ErrorDescription;
                MachineManager.OnLogEvent(this, message);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Should always be implemented to set any reader specific settings
        /// </summary>
        public virtual void ReaderEnableVendorExtensions()
        {
        }

        /// <summary>
        /// Asks the reader to send its buffered report. The report itself arrives later through the
        /// OnRoAccessReportReceived event, not as a return value. The flag skips the call while a
        /// previous one is in progress, and failures are logged and set ReaderOk to false instead
        /// of throwing.
        /// </summary>
        protected virtual void ReaderGetReport()
        {
            if (_gettingReaderReport)
            {
                return;
            }

            _gettingReaderReport = true;



            MSG_GET_REPORT req = new MSG_GET_REPORT();

            MSG_ERROR_MESSAGE error = null;
            try
            {
                CallReaderFunction<MSG_GET_REPORT>(_reader.GET_REPORT, req, out error, _timeout);
                if (error != null)
                {
                    throw new Exception(string.Format(CommonResources.ATRMessage.Error_getting_reader_report_0, error));
                }
            }
            catch (Exception ex)
            {
                ReaderOk = false;
                MachineManager.OnLogEvent(this,
                                          "Error requesting reader report : {0}", ex);
            }
            finally
            {
                // Cleared in finally, so a failed request does not block later ones.
                _reportRequested = DateTime.Now;
                _gettingReaderReport = false;
            }
        }

        /// <summary>
        /// Hook for both ROSpec builders, called after their content selector fields are set.
        /// </summary>
        protected virtual void AddCustomRoReportStuff(PARAM_ROReportSpec spec)
        { }

        /// <summary>
        /// Only resumes processing of incoming reports and leaves the ROSpec state on the reader
        /// unchanged; it pairs with SuspendHarvesting rather than StopHarvesting.
        /// </summary>
        public virtual void ResumeHarvesting()
        {
            _continue = true;
        }

        /// <summary>
        /// Receiver sensitivity written into every antenna configuration. It is 0 here, and
        /// subclasses may return another value.
        /// </summary>
        protected virtual UInt16 ReceiveSensitivity { get { return 00; } }

        /// <summary>
        /// LPR version of SetReaderConfig. It builds the inventory command with mode index 0 plus
        /// the configured session and tag population, then lets the subclass add LPR parameters. It
        /// configures antennas and events, turns keepalives off and sends the request. A missing or
        /// rejected response is logged and thrown, and the health timer is not started here.
        /// </summary>
        private void SetLPRConfig()
        {
            MSG_GET_READER_CAPABILITIES getCapReq = new MSG_GET_READER_CAPABILITIES();
            getCapReq.RequestedData = ENUM_GetReaderCapabilitiesRequestedData.All;
            MSG_ERROR_MESSAGE error = null;

            var getCapResponse = CallReaderFunction<MSG_GET_READER_CAPABILITIES, MSG_GET_READER_CAPABILITIES_RESPONSE>(_reader.GET_READER_CAPABILITIES,
                getCapReq, out error, _timeout);
            // True for the two ETSI standards and the ARIB one. GetAntennaConfiguration then uses
            // hop table 0 instead of 1.
            EuroReader = getCapResponse.RegulatoryCapabilities.CommunicationsStandard == ENUM_CommunicationsStandard.ETSI_300_220 ||
                            getCapResponse.RegulatoryCapabilities.CommunicationsStandard == ENUM_CommunicationsStandard.ETSI_302_208 ||
                            getCapResponse.RegulatoryCapabilities.CommunicationsStandard == ENUM_CommunicationsStandard.Japan_ARIB_STD_T89;

            if (!EuroReader) //euro settings cause index out of bounds exception
                _hop = getCapResponse.RegulatoryCapabilities.UHFBandCapabilities.FrequencyInformation.FrequencyHopTable[0].Frequency;
            // Writes the full capabilities text to capabilities.txt in the process's current
            // directory, overwriting it on every configuration.
            File.WriteAllText("capabilities.txt", getCapResponse.ToString());

            MSG_SET_READER_CONFIG req = new MSG_SET_READER_CONFIG();

            PARAM_C1G2InventoryCommand inventoryParam = new PARAM_C1G2InventoryCommand();
            inventoryParam.C1G2RFControl = new PARAM_C1G2RFControl();
            inventoryParam.C1G2RFControl.ModeIndex = 0;
            inventoryParam.C1G2RFControl.Tari = 0;
            inventoryParam.C1G2SingulationControl = new PARAM_C1G2SingulationControl();
            inventoryParam.C1G2SingulationControl.Session = Session;
            inventoryParam.C1G2SingulationControl.TagPopulation = (UInt16)Properties.Settings.Default.TagPopulation;
            inventoryParam.C1G2SingulationControl.TagTransitTime = 0;
            inventoryParam.TagInventoryStateAware = false;

            AddCustomInventoryParametersLPR(inventoryParam);

            req.AntennaConfiguration = GetAntennaConfigurations(inventoryParam); //can ad a value here for specific setup

            PARAM_KeepaliveSpec keepalive = new PARAM_KeepaliveSpec();
            // Keepalives are off in LPR setups, so _lastkeepAliveReceived is not refreshed there.
            keepalive.KeepaliveTriggerType = ENUM_KeepaliveTriggerType.Null;

            req.KeepaliveSpec = keepalive;

            SubscribeToEventNotifications(req);

            MSG_ERROR_MESSAGE setConfigError = null;
            var response = CallReaderFunction<MSG_SET_READER_CONFIG, MSG_SET_READER_CONFIG_RESPONSE>(_reader.SET_READER_CONFIG, req,
                out setConfigError, _timeout);
            if (response == null)
            {
                var message = setConfigError != null ? setConfigError.LLRPStatus.ErrorDescription : CommonResources.ATRMessage.Reader_connection_timed_out;
                MachineManager.OnLogEvent(this, message);
                throw new Exception(message);
            }
            if (response.LLRPStatus.StatusCode != ENUM_StatusCode.M_Success)
            {
                MachineManager.OnLogEvent(this, response.LLRPStatus.ErrorDescription);
                throw new Exception(response.LLRPStatus.ErrorDescription);
            }
        }

        /// <summary>
        /// Standard configuration. It reads capabilities to set EuroReader and builds the inventory
        /// command from the Mode, Session and TagPopulation settings. It attaches the antenna
        /// configurations, asks for a keepalive every 9000 ms, subscribes to reader events and
        /// sends SET_READER_CONFIG. A missing or rejected response is logged and thrown; on success
        /// the health timer starts.
        /// </summary>
        private void SetReaderConfig()
        {
            MSG_GET_READER_CAPABILITIES getCapReq = new MSG_GET_READER_CAPABILITIES();
            getCapReq.RequestedData = ENUM_GetReaderCapabilitiesRequestedData.All;
            MSG_ERROR_MESSAGE error = null;

            // A null capabilities response makes the property access below throw, which aborts
            // Initialize.
            var getCapResponse = CallReaderFunction<MSG_GET_READER_CAPABILITIES, MSG_GET_READER_CAPABILITIES_RESPONSE>(_reader.GET_READER_CAPABILITIES,
                getCapReq, out error, _timeout);
            EuroReader = getCapResponse.RegulatoryCapabilities.CommunicationsStandard == ENUM_CommunicationsStandard.ETSI_300_220 ||
                            getCapResponse.RegulatoryCapabilities.CommunicationsStandard == ENUM_CommunicationsStandard.ETSI_302_208 ||
                            getCapResponse.RegulatoryCapabilities.CommunicationsStandard == ENUM_CommunicationsStandard.Japan_ARIB_STD_T89;

            if (!EuroReader) //euro settings cause index out of bounds exception
                _hop = getCapResponse.RegulatoryCapabilities.UHFBandCapabilities.FrequencyInformation.FrequencyHopTable[0].Frequency;
            File.WriteAllText("capabilities.txt", getCapResponse.ToString());

            MSG_SET_READER_CONFIG req = new MSG_SET_READER_CONFIG();

            PARAM_C1G2InventoryCommand inventoryParam = new PARAM_C1G2InventoryCommand();
            inventoryParam.C1G2RFControl = new PARAM_C1G2RFControl();
            // Mode is read from settings on every configuration, so SetReaderMode takes effect at
            // the next initialization.
            inventoryParam.C1G2RFControl.ModeIndex = (UInt16)Properties.Settings.Default.Mode;
            inventoryParam.C1G2RFControl.Tari = 0;
            inventoryParam.C1G2SingulationControl = new PARAM_C1G2SingulationControl();
            inventoryParam.C1G2SingulationControl.Session = Session;
            inventoryParam.C1G2SingulationControl.TagPopulation = (UInt16)Properties.Settings.Default.TagPopulation;
            inventoryParam.C1G2SingulationControl.TagTransitTime = 0;
            inventoryParam.TagInventoryStateAware = false;

            AddCustomInventoryParameters(inventoryParam);

            req.AntennaConfiguration = GetAntennaConfigurations(inventoryParam); //can ad a value here for specific setup



            PARAM_KeepaliveSpec keepalive = new PARAM_KeepaliveSpec();
            keepalive.KeepaliveTriggerType = ENUM_KeepaliveTriggerType.Periodic;
            // A 9000 ms period keeps keepalives inside HealthCheck's 10 s freshness window with 1
            // s of margin. A period of 10 s or more would let the gap between keepalives exceed
            // that window.
            keepalive.PeriodicTriggerValue = 9000;


            req.KeepaliveSpec = keepalive;

            SubscribeToEventNotifications(req);

            MSG_ERROR_MESSAGE setConfigError = null;
            var response = CallReaderFunction<MSG_SET_READER_CONFIG, MSG_SET_READER_CONFIG_RESPONSE>(_reader.SET_READER_CONFIG, req,
                out setConfigError, _timeout);
            if (response == null)
            {
                var message = setConfigError != null ? setConfigError.LLRPStatus.ErrorDescription : CommonResources.ATRMessage.Reader_connection_timed_out;
                MachineManager.OnLogEvent(this, message);
                throw new Exception(message);
            }
            if (response.LLRPStatus.StatusCode != ENUM_StatusCode.M_Success)
            {
                MachineManager.OnLogEvent(this, response.LLRPStatus.ErrorDescription);
                throw new Exception(response.LLRPStatus.ErrorDescription);
            }

            // Started only after the configuration has been accepted; the first check runs 10 s
            // later.
            StartHealthCheck();
        }

        /// <summary>
        /// Builds one antenna configuration: the transmit power index, hop table 0 for EuroReader
        /// and 1 otherwise, channel index 1, the shared inventory command and the
        /// ReceiveSensitivity value. The chosen index is logged.
        /// </summary>
        private PARAM_AntennaConfiguration GetAntennaConfiguration(int antennaId, int txPowerIndex, PARAM_C1G2InventoryCommand cmd)
        {
            MachineManager.OnLogEvent(this, string.Format("Setting LLRP Antenna power: Antenna {0}, PowerIndex: {1}", antennaId, txPowerIndex));
            PARAM_AntennaConfiguration antenna = new PARAM_AntennaConfiguration();
            antenna.AntennaID = (UInt16)antennaId;
            antenna.RFTransmitter = new PARAM_RFTransmitter();
            // The value is an index into the reader's transmit power table, the one
            // LLRPGetAntennaPowerTable returns, not a dBm figure.
            antenna.RFTransmitter.TransmitPower = (UInt16)txPowerIndex;
            antenna.RFTransmitter.HopTableID = (UInt16)(EuroReader ? 0 : 1);
            antenna.RFTransmitter.ChannelIndex = 1;
            antenna.AirProtocolInventoryCommandSettings = new UNION_AirProtocolInventoryCommandSettings();
            antenna.AirProtocolInventoryCommandSettings.Add(cmd);

            antenna.RFReceiver = new PARAM_RFReceiver();
            antenna.RFReceiver.ReceiverSensitivity = ReceiveSensitivity;

            return antenna;
        }

        /// <summary>
        /// Per-antenna powers are used only when all four TransmitPowerN settings are positive.
        /// Otherwise one configuration for antenna 0 is sent with TransmitPowerIndex, or with index
        /// 1 when that is not positive. Example: powers 10, 20, 0, 15 give one entry for antenna 0,
        /// while 10, 20, 5, 15 give four entries.
        /// </summary>
        private PARAM_AntennaConfiguration[] GetAntennaConfigurations(PARAM_C1G2InventoryCommand cmd)
        {
            var configList = new List<PARAM_AntennaConfiguration>();
            if (Properties.Settings.Default.TransmitPower1 > 0 && Properties.Settings.Default.TransmitPower2 > 0 && Properties.Settings.Default.TransmitPower3 > 0 && Properties.Settings.Default.TransmitPower4 > 0)
            {
                configList.Add(GetAntennaConfiguration(1, Properties.Settings.Default.TransmitPower1, cmd));
                configList.Add(GetAntennaConfiguration(2, Properties.Settings.Default.TransmitPower2, cmd));
                configList.Add(GetAntennaConfiguration(3, Properties.Settings.Default.TransmitPower3, cmd));
                configList.Add(GetAntennaConfiguration(4, Properties.Settings.Default.TransmitPower4, cmd));
            }
            else
            {
                configList.Add(GetAntennaConfiguration(0, TransmitPowerIndex > 0 ? TransmitPowerIndex : 1, cmd));
            }

            return configList.ToArray();
        }

        private Timer _healthTimer;
        /// <summary>
        /// Arms the health timer with a 10 s first delay and a 10 s period; calling it again just
        /// restarts that schedule.
        /// </summary>
        private void StartHealthCheck()
        {
            _healthTimer.Change(10000, 10000);
        }

        /// <summary>
        /// Runs on a timer thread every 10 s. The reader stays OK only if it was already OK, a
        /// keepalive arrived less than 10 s ago and the address answers a ping; the &amp;&amp;
        /// chain skips the ping once an earlier check fails. Example: a last keepalive 11 s ago
        /// gives false without pinging, and the write arms the reinit timer.
        /// </summary>
        private void HealthCheck(object state)
        {
            string info;
            bool b = ReaderOk && DateTime.Now.Subtract(_lastkeepAliveReceived).TotalSeconds < 10 && GetReaderInfo(out info);
            ReaderOk = b;
        }

        /// <summary>
        /// Set from the capabilities response during configuration; it stays false until the first
        /// configuration.
        /// </summary>
        public bool EuroReader { get; private set; }

        /// <summary>
        /// Converts each raw tag, feeds it to direction tracking and raises one TagListChanged call
        /// for the whole batch, in report order. An empty array still raises an empty list.
        /// </summary>
        public virtual void AddTagData(PARAM_TagReportData[] data)
        {
            var listTags = new List<RFIDTagInfo>();
            for (var i = 0; i < data.Length; i++)
            {
                var info = AddTagData(data[i]);
                listTags.Add(info);
                HandleTagDirection(info);
            }

            OnTagListChanged(listTags);
        }

        /// <summary>
        /// Stamps the reader name on direction events before forwarding them. With no subscriber,
        /// the event is dropped.
        /// </summary>
        void _tagDirectionHandler_TagDirectionEvent(RFIDTagDirection obj)
        {
            if (TagDirectionEvent != null)
            {
                obj.ReaderID = this.ReaderName;
                TagDirectionEvent(obj);
            }
        }

        /// <summary>
        /// Direction statistics are updated only when CalculateTagDirection is set.
        /// </summary>
        private void HandleTagDirection(RFIDTagInfo tag)
        {
            if (this.CalculateTagDirection)
            {
                _tagDirectionHandler.UpdateStatistic(tag);
            }
        }

        public event EventHandler<TagWriteResultArgs> TagWriteResult;

        /// <summary>
        /// Turns one tag report into an RFIDTagInfo. The EPC is taken as hex from the first EPC
        /// parameter, in either 96-bit or variable-length form, and the peak RSSI is stored under
        /// the antenna the tag was seen on. Read results fill UserData. Write results complete the
        /// matching open write, retry failures and raise TagWriteResult. Returns null when the
        /// first EPC parameter is of neither form.
        /// </summary>
        protected virtual RFIDTagInfo AddTagData(PARAM_TagReportData rawTag)
        {
            string epc = null;

            var epc96 = rawTag.EPCParameter[0] as PARAM_EPC_96;
            if (epc96 == null)
            {
                PARAM_EPCData epcData = rawTag.EPCParameter[0] as PARAM_EPCData;
                if (epcData == null)
                {
                    //nothing we need
                    MachineManager.OnLogEvent(this, "Unable to add tag, epcData is null!");
                    return null;
                }

                epc = epcData.EPC.ToHexString();
            }
            else
            {
                epc = epc96.EPC.ToHexString();
            }

            var info = new RFIDTagInfo(epc);
            var antId = rawTag.AntennaID.AntennaID;
            var rssi = rawTag.PeakRSSI.PeakRSSI;

            // Only antennas 1 to 4 have RSSI slots. A tag seen on any other antenna leaves all
            // four at their defaults but still records LastAntenna.
            switch (antId)
            {
                case 1:
                    info.Antenna1 = rssi;
                    break;
                case 2:
                    info.Antenna2 = rssi;
                    break;
                case 3:
                    info.Antenna3 = rssi;
                    break;
                case 4:
                    info.Antenna4 = rssi;
                    break;
            }

            // Each report counts as one reply. First and last seen are both set to the local
            // receive time, not to the reader's timestamps.
            info.Reply = 1;
            info.LastAntenna = antId;
            info.LastSeen = info.FirstSeen = DateTime.Now;

            MachineManager.OnLogEvent(this, string.Format("Tag {0} seen at {1} on antenna {2}", info, info.LastSeen, antId));
            info.SeenSinceDoorClosed = true;

            if (rawTag.AccessCommandOpSpecResult != null && rawTag.AccessCommandOpSpecResult.Length > 0)
            {
                for (int i = 0; i < rawTag.AccessCommandOpSpecResult.Length; i++)
                {
                    var result = rawTag.AccessCommandOpSpecResult[i];
                    // Read results come either from the read AccessSpec or from the read-back in a
                    // write spec; in both cases the words go through TagData.DecodeData into
                    // UserData.
                    if (result is PARAM_C1G2ReadOpSpecResult)
                    {
                        //the read result
                        UInt16Array data = (result as PARAM_C1G2ReadOpSpecResult).ReadData;
                        info.UserData = TagData.DecodeData(data.data.ToArray());

                    }
                    else if (result is PARAM_C1G2WriteOpSpecResult)
                    {
                        var writeResultFailureCode = result as PARAM_C1G2WriteOpSpecResult;
                        
                        // SingleOrDefault throws if two open writes share the same EPC. Comparison
                        // ignores case, and the list is read here under _openWriteSyncObj.
                        TagData openWrite;
                        lock (_openWriteSyncObj)
                        {
                            openWrite = _openWriteCommands.Where(o => o.EPC.Equals(epc, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                        }

                        // Write results for tags with no open write are ignored.
                        if (openWrite != null && writeResultFailureCode != null)
                        {
                            lock (_openWriteSyncObj)
                            {
                                _openWriteCommands.Remove(openWrite); 
                            }

                            var resultArgs = new TagWriteResultArgs();
                            resultArgs.Data = openWrite;

                            // Tries is decremented before the retry, and WriteTagData declines at
                            // zero. With Tries 3: the first failure leaves 2 and rewrites, the
                            // second leaves 1 and rewrites, and the third leaves 0, so
                            // WriteTagData declines. That makes three writes in total.
                            openWrite.Tries--;

                            const int numberOfWordsToWrite = 32;  // 512 bits converted to 16 bits increments

                            // Success needs both a Success result and all 32 words written. A
                            // partial write, for example 20 words, counts as a failure and is
                            // rewritten.
                            if (writeResultFailureCode.Result != ENUM_C1G2WriteResultType.Success || writeResultFailureCode.NumWordsWritten != numberOfWordsToWrite)
                            {
                                WriteTagData(openWrite); //rewrite
                                resultArgs.WriteSuccess = false;
                                resultArgs.Message = writeResultFailureCode.Result.ToString();
                            }
                            else
                            {
                                resultArgs.WriteSuccess = true;
                                resultArgs.Message = "Success";
                            }

                            // When this was the last open write, the read AccessSpec is
                            // re-enabled, undoing the disable done by the batch WriteTagData.
                            if (_openWriteCommands.Count == 0)
                            {
                                ReaderEnableAccessSpec(READSPECID);
                            }

                            if (TagWriteResult != null)
                            {
                                // Raised after the retry, if any, has been issued, so a handler
                                // seeing WriteSuccess false may already have a further attempt
                                // pending.
                                TagWriteResult(this, resultArgs);
                            }
                        }
                    }
                }

            }

            return info;
        }

        /// <summary>
        /// Sends one notification state for every value of the enum: false for channel hopping and
        /// the two AISpec events, true for all others.
        /// </summary>
        protected virtual void SubscribeToEventNotifications(MSG_SET_READER_CONFIG msg)
        {
            msg.ReaderEventNotificationSpec = new PARAM_ReaderEventNotificationSpec();
            List<PARAM_EventNotificationState> list = new List<PARAM_EventNotificationState>();
            foreach (ENUM_NotificationEventType eventType in Enum.GetValues(typeof(ENUM_NotificationEventType)))
            {
                bool subscribe = eventType != ENUM_NotificationEventType.Upon_Hopping_To_Next_Channel &&
                                 eventType != ENUM_NotificationEventType.AISpec_Event &&
                                 eventType != ENUM_NotificationEventType.AISpec_Event_With_Details;
                list.Add(SubscribeEvent(eventType, subscribe));
            }


            msg.ReaderEventNotificationSpec.EventNotificationState = list.ToArray();
        }

        private static PARAM_EventNotificationState SubscribeEvent(ENUM_NotificationEventType eventType, bool subscribe)
        {
            return new PARAM_EventNotificationState()
            {
                EventType = eventType,
                NotificationState = subscribe
            };
        }

        /// <summary>
        /// Enables one AccessSpec; failures are only logged. DiscoveryMode and the write flow use
        /// it with READSPECID.
        /// </summary>
        public void ReaderEnableAccessSpec(uint specId)
        {
            MSG_ENABLE_ACCESSSPEC spec = new MSG_ENABLE_ACCESSSPEC();
            spec.AccessSpecID = specId;
            MSG_ERROR_MESSAGE error = null;
            var response = CallReaderFunction<MSG_ENABLE_ACCESSSPEC, MSG_ENABLE_ACCESSSPEC_RESPONSE>(_reader.ENABLE_ACCESSSPEC, spec,
                out error, _timeout);
            if (error != null || (response != null && response.LLRPStatus != null && response.LLRPStatus.StatusCode != ENUM_StatusCode.M_Success))
            {
                var message = error != null ? error.LLRPStatus.ErrorDescription : response.LLRPStatus.ErrorDescription;
                MachineManager.OnLogEvent(this, message);
            }
        }

        /// <summary>
        /// Disables one AccessSpec; failures are only logged.
        /// </summary>
        public void ReaderDisableAccessSpec(uint specId)
        {
            MSG_DISABLE_ACCESSSPEC spec = new MSG_DISABLE_ACCESSSPEC();
            spec.AccessSpecID = specId;
            MSG_ERROR_MESSAGE error = null;
            var response = CallReaderFunction<MSG_DISABLE_ACCESSSPEC, MSG_DISABLE_ACCESSSPEC_RESPONSE>(_reader.DISABLE_ACCESSSPEC, spec,
                out error, _timeout);
            if (error != null || (response != null && response.LLRPStatus != null && response.LLRPStatus.StatusCode != ENUM_StatusCode.M_Success))
            {
                var message = error != null ? error.LLRPStatus.ErrorDescription : response.LLRPStatus.ErrorDescription;
                MachineManager.OnLogEvent(this, message);
            }
        }

        /// <summary>
        /// Calls the PurgeTags hook, resumes report processing and enables the ROSpec that matches
        /// the current context. If ReaderEnableRoSpec throws on a rejected request, _continue has
        /// already been set to true.
        /// </summary>
        public virtual void StartHarvesting()
        {
            PurgeTags();

            _continue = true;
            if (!_lprContext)
            {
                ReaderEnableRoSpec(StandardRoSpecId);
            }
            else
            {
                ReaderEnableRoSpec(LprRoSpecId);

            }
            MachineManager.OnLogEvent(this, "RoSpec enabled");
        }

        /// <summary>
        /// Stops report processing, releases a pending wait in the polling loop and disables every
        /// ROSpec on the reader.
        /// </summary>
        public virtual void StopHarvesting()
        {
            _continue = false;
         


            if (_resetEvent != null)
            {
                _resetEvent.Set();
            }
            ReaderDisableRoSpec();
        }

        /// <summary>
        /// Only stops processing reports. The ROSpec keeps running, and the handlers drop its
        /// reports until ResumeHarvesting or StartHarvesting is called.
        /// </summary>
        public virtual void SuspendHarvesting()
        {
            _continue = false;
        }

        /// <summary>
        /// Session lives in settings and is read when the inventory command is built, so a change
        /// applies at the next configuration. The setter does not save settings to disk.
        /// </summary>
        public TwoBits Session
        {
            get
            {
                return new TwoBits((UInt16)Properties.Settings.Default.Session);
            }
            set
            {
                Properties.Settings.Default.Session = value.ToInt();
            }
        }

        /// <summary>
        /// Static, so all reader instances share one default power index, initialized once from
        /// settings when the class is first used.
        /// </summary>
        private static int _transmit = Properties.Settings.Default.TransmitPower;
        /// <summary>
        /// The setter saves the value to settings at once and changes the default for every
        /// instance without a TransmitPowerIndex override.
        /// </summary>
        public static int TransmitPowerTableEntry
        {
            get
            {
                return _transmit;
            }
            set
            {
                _transmit = value;
                Properties.Settings.Default.TransmitPower = _transmit;
                Properties.Settings.Default.Save();
            }
        }

        public string ReaderName { get; set; }
        public string IpAddress { get; set; }

        /// <summary>
        /// Reads the power table through this reader's current client. When no client exists yet,
        /// the static method opens a temporary connection to IpAddress.
        /// </summary>
        public Dictionary<int, double> GetTransmitPowers()
        {
            return LLRPGetAntennaPowerTable(IpAddress, _reader);
        }

        /// <summary>
        /// Per-instance power index; until it is set, it falls back to the shared
        /// TransmitPowerTableEntry. It is used only for the antenna 0 configuration, which applies
        /// when the per-antenna settings are not all positive.
        /// </summary>
        public int TransmitPowerIndex
        {
            get
            {
                if (!_txPwr.HasValue)
                {
                    return TransmitPowerTableEntry;
                }
                return _txPwr.Value;
            }
            set { _txPwr = value; }
        }

        /// <summary>
        /// Stores a per-antenna power index in settings without saving it or sending it to the
        /// reader. It takes effect at the next configuration, and only once all four antennas have
        /// positive values. Antenna numbers outside 1 to 4 throw.
        /// </summary>
        public void SetAntennaPower(int antennaNo, int powerIndex)
        {
            switch (antennaNo)
            {
                case 1: Properties.Settings.Default.TransmitPower1 = powerIndex; break;
                case 2: Properties.Settings.Default.TransmitPower2 = powerIndex; break;
                case 3: Properties.Settings.Default.TransmitPower3 = powerIndex; break;
                case 4: Properties.Settings.Default.TransmitPower4 = powerIndex; break;
                default: throw new Exception(string.Format("Invalid Antenna ID: '{0}'", antennaNo));
            }
        }

        /// <summary>
        /// Stores the mode in settings for the next SetReaderConfig. The LPR setup always uses mode
        /// index 0, and ModeSetting keeps the value read at construction.
        /// </summary>
        public void SetReaderMode(int readerMode)
        {
            MachineManager.OnLogEvent(this, string.Format("Reader Mode has been set to '{0}'", readerMode));
            Properties.Settings.Default.Mode = readerMode;
           
        }

        /// <summary>
        /// Sets the instance override and the shared, saved default together.
        /// </summary>
        public void SetTransmitPower(int someValue)
        {
            TransmitPowerTableEntry = TransmitPowerIndex = someValue;
        }

        /// <summary>
        /// Returns the shared default, not an instance override set through TransmitPowerIndex.
        /// </summary>
        public int GetTransmitPower()
        {
            return TransmitPowerTableEntry;
        }

        #region LPR

        /// <summary>
        /// Builds the LPR setup with the same reconnect and retry logic as Initialize. It then
        /// enables vendor extensions, runs SetLPRConfig, wires the LPR report handler, removes
        /// every ROSpec and adds the LPR ROSpec and the read AccessSpec. _lprContext is never
        /// cleared in this class, so later StartHarvesting and reinit calls use the LPR setup.
        /// </summary>
        public virtual bool InitializeLPR(Func<DateTime> timeGetter)
        {
          if (_initializing)
                return false;

            bool opened = false;


            try
            {
                _initializing = true;
                // A null timeGetter keeps the previous source, which is DateTime.Now unless it was
                // replaced earlier.
                if (timeGetter != null)
                    _timeGetter = timeGetter;

                _lprContext = true;

                ENUM_ConnectionAttemptStatusType status =
                    ENUM_ConnectionAttemptStatusType.Failed_Reason_Other_Than_A_Connection_Already_Exists;

                if (_reader != null)
                {
                    try
                    {
                        _reader.Dispose(); //should close the connection, too 
                    }
                    catch
                    {
                        //blind dispose attempt
                    }

                    _reader = null;
                }

                _reader = new LLRPClient();

                if (string.IsNullOrEmpty(IpAddress))
                {
                    IpAddress = Properties.Settings.Default.IpAddress;
                }

                // A caller-supplied name is kept here, whereas Initialize overwrites it with the
                // address.
                if (string.IsNullOrEmpty(ReaderName))
                {
                    ReaderName = IpAddress;

                }

                MachineManager.OnLogEvent(this, "Opening connection to reader {0}", IpAddress);

                var attempts = 5;
                while (!opened)
                {
                    // Unlike Initialize, a final failure without an exception passes null as the
                    // exception to OnMachineError.
                    Exception ex = null;
                    try
                    {
                        opened = _reader.Open(IpAddress, _timeout,
                                              out status) && status == ENUM_ConnectionAttemptStatusType.Success;
                        MachineManager.OnLogEvent(this, "Reader open status = {0}", status.ToString());

                    }
                    catch (Exception except)
                    {
                        ex = except;
                        MachineManager.OnLogEvent(this, "Unable to open a connection to the reader at {3}; reattempting (status = {0}) error = {1}\n{2}",
                             status.ToString(),
                             except.Message,
                             except.StackTrace,
                                IpAddress);
                        for (var ex2 = except.InnerException; ex2 != null; ex2 = ex2.InnerException)
                        {
                            MachineManager.OnLogEvent(this, "Inner Exception : {0}", ex2);
                        }
                    }
                    attempts--;

                    if (attempts == 0)
                    {
                        ReaderOk = false;
                        MachineManager.GlobalManager.OnMachineError(CommonResources.ATRMessage.Unable_to_open_a_connection_to_the_RFID_reader, ex);
                        return false;
                    }
                }

                MachineManager.OnLogEvent(this, "Connection to reader established");

                

                ReaderEnableVendorExtensions();
                MachineManager.OnLogEvent(this, "Vendor extensions enabled");

                SetLPRConfig();
                MachineManager.OnLogEvent(this, "Reader configuration set");

                // Removing before adding keeps exactly one subscription of each handler. Delegates
                // created from the same instance method compare equal, so the -= finds an earlier
                // subscription.
                _reader.OnReaderEventNotification -= new delegateReaderEventNotification(_reader_OnReaderEventNotification);
                _reader.OnReaderEventNotification += new delegateReaderEventNotification(_reader_OnReaderEventNotification);
                _reader.OnRoAccessReportReceived -=
                    new delegateRoAccessReport(_reader_OnRoAccessReportReceivedLPR);
                _reader.OnRoAccessReportReceived += new delegateRoAccessReport(_reader_OnRoAccessReportReceivedLPR);


                // If the standard ROSpec is still installed, it is run once more and a report is
                // requested, with a 1 s pause, before all ROSpecs are deleted. Tags from that run
                // arrive through the LPR handler attached above.
                if (GetRoSpecs().Any(i => i == StandardRoSpecId))
                {
                    ReaderDisableRoSpec();
                    ReaderEnableRoSpec(StandardRoSpecId);
                    ReaderGetReport();
                    Thread.Sleep(1000);
                }

                ReaderDeleteRoSpec();
                MachineManager.OnLogEvent(this, "RoSpec deleted");

                _continue = true;

                ReaderAddLPRRoSpec();
                MachineManager.OnLogEvent(this, "RoSpec Added");

                ReaderAddAccessSpec(BuildReadAccessSpec());
                MachineManager.OnLogEvent(this, "Access Spec Added");

                // A plain += is enough here because the client was created fresh above.
                _reader.OnKeepAlive += new delegateKeepAlive(_reader_OnKeepAlive);
            }
            finally
            {
                _initializing = false;
            }


            return opened;
        }

        /// <summary>
        /// Checks the state of the reader
        /// </summary>
        /// <returns></returns>
        public virtual bool GetReaderInfo(out string info)
        {
            // A non-negative PingIp result counts as reachable. info is empty on success and holds
            // the logged message otherwise. HealthCheck calls this whenever its earlier checks
            // pass.
            if (MachineManager.PingIp(IpAddress) >= 0)
            {
                info = string.Empty;
                return true;
            }
            info = string.Format("No ping response from {0}", IpAddress);
            MachineManager.OnLogEvent(this, info);
            return false;
        }




        /// <summary>
        /// Delegates to Dispose, which disables all ROSpecs, so the LPR ROSpec is stopped as well.
        /// </summary>
        public void DisposeLPR()
        {
            this.Dispose();
        }

        #endregion // LPR

        #region Old write code

        public event EventHandler<TagReaderEventArgs> ReaderEvent;

        /// <summary>
        /// Builds the read AccessSpec under READSPECID, disabled, for all antennas and any ROSpec.
        /// It has no stop trigger, so it stays active while enabled, and its empty mask with Match
        /// true targets every tag. Each report then carries 32 words read from memory bank 3
        /// starting at word 0, which AddTagData decodes into UserData.
        /// </summary>
        private PARAM_AccessSpec BuildReadAccessSpec()
        {
            var accessSpec = new PARAM_AccessSpec();
            accessSpec.CurrentState = ENUM_AccessSpecState.Disabled;
            accessSpec.AccessSpecID = READSPECID;
            accessSpec.AntennaID = 0; //all
            accessSpec.ProtocolID = ENUM_AirProtocols.EPCGlobalClass1Gen2;
            accessSpec.ROSpecID = 0; // any ro spec

            accessSpec.AccessSpecStopTrigger = new PARAM_AccessSpecStopTrigger();
            accessSpec.AccessSpecStopTrigger.AccessSpecStopTrigger = ENUM_AccessSpecStopTriggerType.Null;
            accessSpec.AccessSpecStopTrigger.OperationCountValue = 0;

            accessSpec.AccessCommand = new PARAM_AccessCommand();
            accessSpec.AccessCommand.AirProtocolTagSpec = new UNION_AirProtocolTagSpec();
            PARAM_C1G2TagSpec c1g2Spec = new PARAM_C1G2TagSpec();
            PARAM_C1G2TargetTag tagToTarget = new PARAM_C1G2TargetTag();

            tagToTarget.TagMask = new LLRPBitArray();
            tagToTarget.Match = true;
            c1g2Spec.C1G2TargetTag = new PARAM_C1G2TargetTag[] { tagToTarget };
            accessSpec.AccessCommand.AirProtocolTagSpec.Add(c1g2Spec);

            accessSpec.AccessCommand.AccessCommandOpSpec = new UNION_AccessCommandOpSpec();
            var read = new PARAM_C1G2Read();
            read.MB = new TwoBits(3);
            read.OpSpecID = (ushort)201;
            read.WordPointer = 0;
            read.WordCount = 32;

            accessSpec.AccessCommand.AccessCommandOpSpec.Add(read);

            accessSpec.AccessReportSpec = new PARAM_AccessReportSpec();
            accessSpec.AccessReportSpec.AccessReportTrigger = ENUM_AccessReportTriggerType.Whenever_ROReport_Is_Generated;


            return accessSpec;
        }

        /// <summary>
        /// Returns the raw GET_ACCESSSPECS response, or null when the reader did not answer.
        /// </summary>
        public object GetAccessSpecs()
        {
            MSG_GET_ACCESSSPECS req = new MSG_GET_ACCESSSPECS();

            MSG_ERROR_MESSAGE error = null;
            return CallReaderFunction<MSG_GET_ACCESSSPECS, MSG_GET_ACCESSSPECS_RESPONSE>(_reader.GET_ACCESSSPECS, req,
                out error, _timeout);

        }

        public event Action<string> WriteError;
        public event Action<string> TagWriteMessage;
    
        /// <summary>
        /// Queues one write. It refuses when no tries are left or an open write carries identical
        /// user data, and replaces any AccessSpec using this write's spec ID. Without an EPC it
        /// first waits for a tag. It then adds and enables a one-shot AccessSpec that writes the
        /// user data and reads it back, and records the write in _openWriteCommands for AddTagData
        /// to complete. Returns true once the enable request got a response.
        /// </summary>
        private bool WriteTagData(TagData tagData)
        {
            if (tagData.Tries == 0)
            {
                return false;
            }

            List<TagData> openWrites;
            lock (_openWriteSyncObj)
            {
                openWrites = _openWriteCommands.ToList();
            }
            // Compares user data word by word. Entries where either side has no user data never
            // count as duplicates, nor do different lengths. Example: with [1,2,3] open, a new
            // [1,2,3] is refused but [1,2,4] is allowed.
            if (openWrites.Any(t =>
            {
                bool retVal = true;
                retVal = t.UserData != null && tagData.UserData != null && t.UserData.Length == tagData.UserData.Length;
                if (retVal)
                {
                    for (int i = 0; i < t.UserData.Length; i++)
                    {
                        if (t.UserData[i] != tagData.UserData[i])
                        {
                            retVal = false;
                            break;
                        }
                    }
                }
                return retVal;
            }))
            {
                return false;
            }

            if (TagWriteMessage != null)
            {
                TagWriteMessage(string.Format("Attempting to write to tag {1} ({0} attempts left)", tagData.Tries, tagData.EPC));
            }

            var specId = tagData.SpecId;

            MSG_ERROR_MESSAGE error = null;
            MSG_DELETE_ACCESSSPEC deleteSpec = new MSG_DELETE_ACCESSSPEC();
            // Deleting this spec ID first lets a retry from AddTagData reuse the same ID for the
            // add. An error reply aborts the write.
            deleteSpec.AccessSpecID = specId;
            CallReaderFunction<MSG_DELETE_ACCESSSPEC, MSG_DELETE_ACCESSSPEC_RESPONSE>(_reader.DELETE_ACCESSSPEC, deleteSpec,
                out error, _timeout);
            if (error != null)
            {
                if (WriteError != null)
                    WriteError(error.LLRPStatus.ErrorDescription);

                return false;
            }

            // Without an EPC, the method harvests for up to 20 s and takes the EPC of the first
            // 96-bit tag reported. Nothing is written until a tag has been seen.
            if (string.IsNullOrEmpty(tagData.EPC))
            {
                if(TagWriteMessage != null)
                {
                    TagWriteMessage("Waiting for tag presentation");
                }
                //for those times when we want to automatically grab the next tag and write it
                delegateRoAccessReport handler = (report) =>
                {

                    // Only the first tag of each report is considered. A tag whose EPC is not
                    // 96-bit is skipped and the wait goes on.
                    if (report.TagReportData != null && report.TagReportData.Length > 0)
                    {
                        var rawTag = report.TagReportData[0];
                        var epc80 = rawTag.EPCParameter[0] as PARAM_EPC_96;
                        if (epc80 == null)
                            return;

                        tagData.EPC = epc80.EPC.ToHexString();

                        if (rawTag.AccessCommandOpSpecResult != null && rawTag.AccessCommandOpSpecResult.Length > 0)
                        {
                            for (int i = 0; i < rawTag.AccessCommandOpSpecResult.Length; i++)
                            {
                                var result = rawTag.AccessCommandOpSpecResult[i];
                                if (result is PARAM_C1G2ReadOpSpecResult)
                                {

                                    //the read result
                                    UInt16Array data = (result as PARAM_C1G2ReadOpSpecResult).ReadData;
                                    byte[] bytes = new byte[data.data.Count * 2];
                                    Buffer.BlockCopy(data.data.ToArray(), 0, bytes, 0, bytes.Length);
                                    StringBuilder text = new StringBuilder();
                                    for (int j = 0; j < bytes.Length; j += 2)
                                    {
                                        byte b1 = bytes[j];
                                        byte b2 = (byte)0;
                                        if (j < bytes.Length - 1)
                                        {
                                            b2 = bytes[j + 1];
                                        }
                                        if (b1 != 0)
                                            text.Append((char)b1);
                                        if (b2 != 0)
                                            text.Append((char)b2);
                                    }
                                }
                            }
                        }
                    }
                };

                // The temporary handler runs alongside the normal report handler, so the presented
                // tag is also delivered through TagListChanged while harvesting.
                Client.OnRoAccessReportReceived += handler;
                StartHarvesting();
                TimeSpan _readTimeout = new TimeSpan(0, 0, 20);
                DateTime startTime = DateTime.Now;
                bool isTimedOut = true;
                // Polls every 100 ms. The loop ends once an EPC has been captured or 20 s have
                // passed, and isTimedOut is false whenever it ends.
                while (isTimedOut)
                {
                    isTimedOut = string.IsNullOrEmpty(tagData.EPC) && DateTime.Now.Subtract(startTime) < _readTimeout;
                    if (!isTimedOut)
                    {
                        break;
                    }

                    Thread.Sleep(100);
                }
                StopHarvesting();

                Client.OnRoAccessReportReceived -= handler;

                // Because isTimedOut is always false after the loop, this branch runs exactly when
                // no EPC arrived within 20 s, and it reports "No tag presented" through
                // TagWriteResult.
                if (!isTimedOut && string.IsNullOrEmpty(tagData.EPC))
                {
                    var resultArgs = new TagWriteResultArgs();
                    resultArgs.Data = tagData;
                    resultArgs.Message = "No tag presented";
                    resultArgs.WriteSuccess = false;
                    if (TagWriteResult != null)
                    {
                        TagWriteResult(this, resultArgs);
                    }
                    return false; //error!
                }

                if (TagWriteMessage != null)
                {
                    TagWriteMessage(string.Format("Tag found: {0} : Attempting to write to tag", tagData.EPC));
                }
            }

            error = null;
            MSG_ADD_ACCESSSPEC addSpec = new MSG_ADD_ACCESSSPEC();

            PARAM_AccessSpec accessSpec = new PARAM_AccessSpec();
            accessSpec.CurrentState = ENUM_AccessSpecState.Disabled;
            accessSpec.AccessSpecID = specId;
            accessSpec.AntennaID = 0; //all
            accessSpec.ProtocolID = ENUM_AirProtocols.EPCGlobalClass1Gen2;
            accessSpec.ROSpecID = 0; // any ro spec

            //Stop on one operation execution
            accessSpec.AccessSpecStopTrigger = new PARAM_AccessSpecStopTrigger();
            accessSpec.AccessSpecStopTrigger.AccessSpecStopTrigger = ENUM_AccessSpecStopTriggerType.Operation_Count;
            accessSpec.AccessSpecStopTrigger.OperationCountValue = 1;

            accessSpec.AccessCommand = new PARAM_AccessCommand();
            accessSpec.AccessCommand.AirProtocolTagSpec = new UNION_AirProtocolTagSpec();
            PARAM_C1G2TagSpec c1g2Spec = new PARAM_C1G2TagSpec();
            PARAM_C1G2TargetTag tagToTarget = new PARAM_C1G2TargetTag();
            //Attempt to write to the desired tag
            var tagMaskHexCharCount = string.IsNullOrEmpty(tagData.EPC) ? 0 : tagData.EPC.Length;
            tagToTarget.Match = !string.IsNullOrEmpty(tagData.EPC);
            var sb = new StringBuilder();
            // One F per EPC hex digit gives an all-ones mask of the same length, so every EPC bit
            // must match. A 24-digit EPC gives 24 F's, which is a 96-bit mask.
            for (var i = 0; i < tagMaskHexCharCount; i++)
            {
                sb.Append("F");
            }
            tagToTarget.TagMask = LLRPBitArray.FromHexString(sb.ToString());
            // Matching starts at bit 32 of memory bank 1 and compares against the EPC hex set
            // below.
            tagToTarget.Pointer = 32;
            tagToTarget.MB = new TwoBits(1);
            tagToTarget.TagData = new LLRPBitArray();
            if (!string.IsNullOrEmpty(tagData.EPC))
            {
                tagToTarget.TagData = LLRPBitArray.FromHexString(tagData.EPC);
            }
            c1g2Spec.C1G2TargetTag = new PARAM_C1G2TargetTag[1] { tagToTarget };
            accessSpec.AccessCommand.AirProtocolTagSpec.Add(c1g2Spec);

            accessSpec.AccessCommand.AccessCommandOpSpec = new UNION_AccessCommandOpSpec();
            var write = new PARAM_C1G2Write();
            // The write goes to memory bank 3 with access password 0.
            write.MB = new TwoBits(3);
            write.OpSpecID = (ushort)101;
            write.WordPointer = 0; // Tag Ids are always stored at 0, so always begin write here
            write.AccessPassword = 0;
            write.WriteData = new UInt16Array();
            // The whole user data is sent, and the loop below pads it with zeros up to 32 words.
            // For example, 10 words become 10 data words plus 22 zeros; longer data is sent as is.
            foreach (var d in tagData.UserData)
            {
                write.WriteData.Add(d);
            }
            //fill in rest of data in 32 count increments
            while (write.WriteData.Count < 32)
            {
                write.WriteData.Add(0);
            }

            accessSpec.AccessCommand.AccessCommandOpSpec.Add(write);

            // The read-back of the same 32 words sits in the same AccessSpec, so AddTagData can
            // see both a write result and a read result for the tag.
            var read = new PARAM_C1G2Read();
            read.MB = new TwoBits(3);
            read.OpSpecID = (ushort)104;
            read.WordPointer = 0;
            read.AccessPassword = 0;
            read.WordCount = 32;

            accessSpec.AccessCommand.AccessCommandOpSpec.Add(read);

            accessSpec.AccessReportSpec = new PARAM_AccessReportSpec();
            accessSpec.AccessReportSpec.AccessReportTrigger = ENUM_AccessReportTriggerType.Whenever_ROReport_Is_Generated;


            addSpec.AccessSpec = accessSpec;



            // Add and enable errors go to WriteError and end the write before it is recorded as
            // open.
            error = null;
            CallReaderFunction<MSG_ADD_ACCESSSPEC, MSG_ADD_ACCESSSPEC_RESPONSE>(_reader.ADD_ACCESSSPEC, addSpec,
                out error, _timeout);
            if (error != null)
            {
                if (WriteError != null)
                    WriteError(error.LLRPStatus.ErrorDescription);

                return false;
            }

            error = null;
            MSG_ENABLE_ACCESSSPEC enableSpec = new MSG_ENABLE_ACCESSSPEC();
            enableSpec.AccessSpecID = specId;
            MSG_ENABLE_ACCESSSPEC_RESPONSE ret = CallReaderFunction<MSG_ENABLE_ACCESSSPEC, MSG_ENABLE_ACCESSSPEC_RESPONSE>(_reader.ENABLE_ACCESSSPEC,
                enableSpec, out error, _timeout);
            if (error != null)
            {
                if (WriteError != null)
                    WriteError(error.LLRPStatus.ErrorDescription);

                return false;
            }



            // The add here and the removal in AddTagData both lock _openWriteSyncObj.
            lock (_openWriteSyncObj)
            {
                _openWriteCommands.Add(tagData);
            }


            // True as soon as the enable request got a response. The actual write outcome arrives
            // later through TagWriteResult.
            return ret != null;
        }

        /// <summary>
        /// Writes a batch. It pauses harvesting if it was running and disables the read AccessSpec.
        /// Each tag gets a free spec ID and is queued, and the batch stops at the first refusal.
        /// The read spec is re-enabled here only in discovery mode with no writes open; otherwise
        /// AddTagData re-enables it when the last write completes. Harvesting resumes if it was
        /// active before.
        /// </summary>
        public bool WriteTagData(List<TagData> tagDatas)
        {        
            var harvesting = _continue;
            if (harvesting) StopHarvesting();
            ReaderDisableAccessSpec(READSPECID);
            // Write spec IDs start one above READSPECID.
            UInt32 spec = 334;
            var ret = true;
            foreach (var tagData in tagDatas)
            {

                lock (_openWriteSyncObj)
                {
                    // Skips IDs held by open writes. Example: with 334 and 335 open, the next tag
                    // gets 336. A queued tag's ID is already in the list, so the following tag
                    // moves on to the next free ID.
                    while (_openWriteCommands.Any(s => s.SpecId == spec))
                    {
                        spec++;
                    }
                }
                tagData.SpecId = spec;
                // A failed tag ends the batch: the tags after it are not attempted, and the method
                // returns false.
                if (!WriteTagData(tagData))
                {
                    ret = false;
                    break;
                }
            }
           
            if (_discovery && _openWriteCommands.Count == 0)
            {
                ReaderEnableAccessSpec(READSPECID);
            }

            if (harvesting) StartHarvesting();
        

            return ret;

        }

        #endregion

        /// <summary>
        /// Returns the IDs of the ROSpecs installed on the reader and logs each one; any failure or
        /// exception gives an empty array. InitializeLPR uses it to find a leftover standard
        /// ROSpec.
        /// </summary>
        private int[] GetRoSpecs()
        {
            try
            {
                MachineManager.OnDebugLogEvent(this, "Getting ROSPECS");
                MSG_GET_ROSPECS req = new MSG_GET_ROSPECS();
                MSG_ERROR_MESSAGE error = null;
                var ret = CallReaderFunction<MSG_GET_ROSPECS, MSG_GET_ROSPECS_RESPONSE>(_reader.GET_ROSPECS, req,
                    out error, _timeout);
                if ((ret != null) && (ret.ROSpec != null) && (error == null) && ret.LLRPStatus.StatusCode == ENUM_StatusCode.M_Success)
                {
                    // The Where clause keeps every element; it only serves to log each ROSpec.
                    return ret.ROSpec.Where(r =>
                        {
                            MachineManager.OnDebugLogEvent(this, r.ToString());

                            return true;
                        })
                        .Select(o => (int)o.ROSpecID).ToArray();
                }
                else
                {
                    return new int[] { };
                }
            }
            catch
            {
                MachineManager.OnDebugLogEvent(this, "Unable to get ROSPECS");
            }


            return new int[] { };
        }

        /// <summary>
        /// Enables the discovery mode for the given reader.  In Discovery mode, any tag is read, 
        /// regardless of if it was read before.
        /// </summary>
        public bool DiscoveryMode
        {
            get { return _discovery; }
            // Stores the flag and immediately enables or disables the read AccessSpec on the
            // reader. The batch write also checks the flag to decide whether to re-enable that
            // spec.
            set
            {
                _discovery = value;
                if (_discovery)
                {
                    ReaderEnableAccessSpec(READSPECID);
                }
                else
                {
                    ReaderDisableAccessSpec(READSPECID);
                }
            }
        }




        /// <summary>
        /// Runs once per arming: ReaderOk's setter schedules it with period -1. _timerStarted is
        /// cleared only after the reinit finishes, so failures raised while reconnecting cannot
        /// queue a second reinit. A reinit that fails sets ReaderOk false again, which re-arms the
        /// timer.
        /// </summary>
        private void ReinitTimerCallback(object state)
        {
            // While a setup is already running, the callback only clears the armed flag, so the
            // next write of false to ReaderOk can arm it again.
            if (_initializing)
            {
                _timerStarted = false;
                return;
            }

            // If ReaderOk was set back to true meanwhile, for example by an arriving report,
            // nothing is reinitialized.
            if (!ReaderOk)
            {
                MachineManager.OnLogEvent(this, "Reinitializing RFID Reader");
                bool restarted = false;
                try
                {
                    // StopHarvesting still talks to the old client. If it throws, the catch below
                    // treats the reinit as failed.
                    StopHarvesting();
                    // Re-runs the same kind of setup as last time, and reuses the stored time
                    // source for LPR.
                    if (_lprContext)
                    {
                        restarted = InitializeLPR(_timeGetter);
                    }
                    else
                    {
                        restarted = Initialize();
                    }
                    // Cleared before StartHarvesting, so a failure while enabling the ROSpec can
                    // arm a new attempt.
                    _timerStarted = false;
                    if (restarted)
                    {
                        StartHarvesting();
                    }
                }
                catch (Exception ex)
                {
                    restarted = false;
                    MachineManager.OnLogEvent(this, "Unable to reinitialize RFID Reader: {0}", ex);
                }
                _timerStarted = false;
                // Example: with a Timeout setting of 2000 ms, failed reinits repeat about every 2
                // s plus the time each attempt takes.
                if (!restarted)
                {
                    ReaderOk = false;
                }
            }
            else
            {
                _timerStarted = false;
            }
        }

        /// <summary>
        /// Writing false arms the one-shot reinit timer, with the Timeout setting as due time,
        /// unless a reinit is already pending. Writing true only updates the field; it never
        /// cancels a pending reinit, which re-checks the value when it fires.
        /// </summary>
        public bool ReaderOk
        {
            get { return _readerOk; }
            set
            {
                _readerOk = value;
                if (!_readerOk && !_timerStarted)
                {
                    _reInitTimer.Change(Properties.Settings.Default.Timeout, -1);
                    _timerStarted = true;
                }
            }
        }
        public bool SinglePassRead { get { return false; } }

        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;
        public event Action<RFIDTagDirection> TagDirectionEvent;

        /// <summary>
        /// When false, AddTagData skips the direction statistics entirely.
        /// </summary>
        public bool CalculateTagDirection { get; set; }
        /// <summary>
        /// The direction settings are stored in the direction handler, not in this class.
        /// </summary>
        public string TagDirectionString
        {
            get { return _tagDirectionHandler.TagDirectionString; }
            set { _tagDirectionHandler.TagDirectionString = value; }
        }
        public string Direction1Name
        {
            get { return _tagDirectionHandler.Direction1Name; }
            set { _tagDirectionHandler.Direction1Name = value; }
        }
        public string Direction2Name
        {
            get { return _tagDirectionHandler.Direction2Name; }
            set { _tagDirectionHandler.Direction2Name = value; }
        }
        public int TagDirectionThreshold
        {
            get { return _tagDirectionHandler.TagDirectionThreshold; }
            set { _tagDirectionHandler.TagDirectionThreshold = value; }
        }
        #region Variables

        private Timer _reInitTimer;
        protected LLRPClient _reader;
        /// <summary>
        /// Starts true and is set by Initialize, InitializeLPR, StartHarvesting and
        /// ResumeHarvesting, and cleared by StopHarvesting and SuspendHarvesting. The report
        /// handlers drop tag data while it is false.
        /// </summary>
        private bool _continue = true;
        private Action<IRFIDTagReader, List<RFIDTagInfo>> _tagListChanged;
        private Object _flushSync = new Object();
        /// <summary>
        /// Reader clock minus local clock, in seconds, refreshed on each timestamped event
        /// notification.
        /// </summary>
        private double _timeOffsetInSeconds = 0;
        Dictionary<string, RFIDTagInfo> _tags = new Dictionary<string, RFIDTagInfo>();

        /// <summary>
        /// Created by the polling thread in GetReportLoop and signalled by StopHarvesting.
        /// </summary>
        private AutoResetEvent _resetEvent;
        /// <summary>
        /// Set by InitializeLPR and never cleared in this class. It decides which ROSpec
        /// StartHarvesting enables and which setup ReinitTimerCallback re-runs.
        /// </summary>
        private bool _lprContext = false;

        /// <summary>
        /// Plain bool guard, checked by both initializers and by ReinitTimerCallback.
        /// </summary>
        private bool _initializing = false;

        /// <summary>
        /// MinValue until the first keepalive, so HealthCheck fails before any keepalive has
        /// arrived.
        /// </summary>
        private DateTime _lastkeepAliveReceived = DateTime.MinValue;

        private bool _gettingReaderReport;
        private UInt32Array _hop;

        /// <summary>
        /// Null until TransmitPowerIndex is set; null means the shared default is used.
        /// </summary>
        private int? _txPwr;
        /// <summary>
        /// True while a reinit callback is pending. The ReaderOk setter sets it and
        /// ReinitTimerCallback clears it.
        /// </summary>
        private bool _timerStarted;

        private DateTime _lastTagReport = DateTime.MinValue;
        private DateTime _reportRequested = DateTime.MinValue;

        /// <summary>
        /// Last value sent to each GPO port, used by WriteGPO to skip repeats. It starts empty, so
        /// the first write to each port is always sent.
        /// </summary>
        private Dictionary<int, bool> _portStates = new Dictionary<int, bool>();

        /// <summary>
        /// Taken only with TryEnter in OnTagListChanged and never waited on.
        /// </summary>
        private object _eventLock = new object();

        /// <summary>
        /// The default is replaced from settings in the constructor. It serves as the timeout for
        /// every reader request and for the polling wait.
        /// </summary>
        protected int _timeout = 2000;


        /// <summary>
        /// ID of the read AccessSpec; write specs are numbered from 334 upward.
        /// </summary>
        public const UInt32 READSPECID = 333;
        private bool _discovery = false;

        /// <summary>
        /// Base for converting reader timestamps given in microseconds.
        /// </summary>
        private static readonly DateTime UnixUniversal = DateTime.Parse("01/01/1970");

        #endregion

        /// <summary>
        /// Guards _openWriteCommands, which is used both by write calls and by report handling.
        /// </summary>
        private object _openWriteSyncObj = new object();
        /// <summary>
        /// Writes whose AccessSpec has been enabled and whose result has not yet come back.
        /// AddTagData matches entries by EPC, ignoring case.
        /// </summary>
        private List<TagData> _openWriteCommands = new List<TagData>();


        private object _readerReportLockObject = new object();
        private object _syncObject = new object();
        /// <summary>
        /// Mode setting captured at construction; SetReaderMode does not update it.
        /// </summary>
        protected int ModeSetting = Properties.Settings.Default.Mode;

        /// <summary>
        /// Held for each request sent through CallReaderFunction, which serializes those requests.
        /// It is protected, so subclasses can take the same lock.
        /// </summary>
        protected object _readerLock = new object();

        /// <summary>
        /// Local time source for the clock offset; InitializeLPR can replace it.
        /// </summary>
        private Func<DateTime> _timeGetter = () => DateTime.Now;
        /// <summary>
        /// Identifies if we are online
        /// </summary>
        private bool _readerOk = true;
        /// <summary>
        /// Holds the direction statistics. It is created in the constructor, and its event is
        /// re-raised with this reader's name.
        /// </summary>
        private TagDirectionHandler _tagDirectionHandler { get; set; }
    }
}
