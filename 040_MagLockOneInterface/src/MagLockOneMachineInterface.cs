/*
 * Drives a magnetic-lock drawer controller over a serial port with ASCII line commands, and lets
 * the machine manager open one bin or every bin of a crib through it. Crib must be set first,
 * because it selects the per-crib settings and, through the station number provider, the station
 * number that prefixes every command as two digits. Initialize configures the port, and each
 * command then opens and closes it again under _syncObject. OpenMaglock sends an OD command and
 * polls QueryStatus, whose RS reply MagLockStatus parses. _globalStatus is set by OpenMaglock and
 * cleared on a WaitingForClose reply, and it decides how an Idle reply is reported.
 */
using System;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Hardware;
using System.IO.Ports;
using System.Text;
using System.Threading;
using CommonResources;
using System.Linq;
using ValviVik.ATR.MachineManagement;

namespace MagLockOneInterface
{
    /// <summary>
    /// Serves one crib: the instance holds the port, the settings-derived timings and the
    /// pending-open flag that its methods share.
    /// </summary>
    public class MagLockOneMachineInterface : IMachineHardwareInterface,
        IDisposable, IShowCheckoutItems, IOpenable
    {
        private SerialPort _port;
        /// <summary>
        /// Milliseconds waited after sending a status query before reading, and between polls in
        /// OpenMaglock; Initialize replaces it from settings unless in debug mode.
        /// </summary>
        private int _sleepTry = 300;
        private int _statusReplyLength = 41;
        private int _crib;
        private int _stationNumber;
        /// <summary>
        /// Serializes QueryStatus and OpenMaglock, so one command and its reply use the port at a
        /// time.
        /// </summary>
        private Object _syncObject = new object();
        /// <summary>
        /// Set to 1 when OpenMaglock sends an open and to 0 when a WaitingForClose reply is seen;
        /// an Idle reply reads as OutOfStock while it is 1 and as NotReady while it is 0, its
        /// starting value.
        /// </summary>
        private int _globalStatus;

        public int Crib
        {
            get { return _crib; }
            set
            {
                _crib = value;
                // The station number is refreshed only when the manager has a provider; otherwise
                // the previous value stays.
                if (MachineManager.GlobalManager.StationNumberProvider != null)
                {
                    this.StationNumber = MachineManager.GlobalManager.StationNumberProvider(_crib);
                }
            }
        }

        public int StationNumber
        {
            get
            {
                // Zero means not yet resolved, so the first read asks the provider for the current
                // crib and caches the answer; a provider that returns 0 is asked again on every
                // read.
                if (_stationNumber == 0)
                {
                    _stationNumber = MachineManager.GlobalManager.StationNumberProvider(Crib);
                }
                return _stationNumber;
            }
            private set
            {
                _stationNumber = value;
            }
        }

        public event HardwareEventHandler ReportStatus;

        public void Initialize()
        {
            // Settings are looked up per crib, so Crib must be assigned before Initialize.
            var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, typeof(MagLockOneMachine));
            string portString = settings.ComPort;

            // In debug mode no port is created and the timing fields keep their defaults;
            // QueryStatus and OpenMaglock return before touching _port.
            if (!DebugMode)
            {
                _port = new SerialPort(portString);
                _port.BaudRate = 38400;
                _port.DataBits = 8;
                _port.Parity = Parity.None;
                _port.StopBits = StopBits.One;
                // The Timeout setting is in seconds, so 5 gives 5000 ms read and write timeouts;
                // OpenMaglock also uses ReadTimeout as its polling limit.
                _port.ReadTimeout = settings.Timeout * 1000;
                _port.WriteTimeout = settings.Timeout * 1000;

                _sleepTry = settings.SleepTry;
                _statusReplyLength = settings.StatusReplyLength;
            }

        }

        private bool DebugMode
        {
            get
            {
                var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, typeof(MagLockOneMachine));
                // Settings are read on every access, so a COM port setting of "DEBUG", in any
                // letter case, switches all port work off.
                return "DEBUG".Equals(settings.ComPort, StringComparison.OrdinalIgnoreCase);
            }
        }

        public HardwareStatus QueryStatus(string cribBin)
        {
            if (DebugMode)
            {
                return HardwareStatus.Ready;
            }
            // For station 3 the query is "@03RS" followed by CR LF.
            string query = string.Format("@{0:00}RS\r\n", StationNumber);
            // CommunicationError stays the result if the write fails or no non-blank reply
            // arrives.
            HardwareStatus result = HardwareStatus.CommunicationError;
            lock (_syncObject)
            {
                MachineManager.OnLogEvent(this, "Sending: {0}", query);
                byte[] bytes = Encoding.ASCII.GetBytes(query);
                bool sent = false;
                try
                {
                    if (!_port.IsOpen)
                        _port.Open();
                    // Stale input is dropped so the following ReadLine reads the reply to this
                    // query.
                    _port.DiscardInBuffer();
                    _port.Write(bytes, 0, bytes.Length);
                    sent = true;
                }
                catch (Exception ex)
                {
                    MachineManager.OnLogEvent(this, "Serial Port Error: {0}\r\n{1}", ex.Message, ex.StackTrace);
                    result = HardwareStatus.CommunicationError;
                    sent = false;
                }
                try
                {
                if (sent)
                {
                    // Try a few times...
                    Thread.Sleep(_sleepTry);
                    StringBuilder sb = new StringBuilder();
                    // Every branch for a non-empty reply breaks, so the loop only repeats while
                    // ReadLine returns blank lines. A ReadLine timeout throws out of this method,
                    // because no catch block handles it.
                    for (int i = 0; i < 1000; i++)
                    {
                        // ReadLine waits for the port's NewLine, LF by default, so a trailing CR
                        // in the reply is removed by the Trim below.
                        sb.Append(_port.ReadLine());
                        string read = sb.ToString().Trim();
                        MachineManager.OnLogEvent(this, "Receiving: {0}", read);
                        if (read.Length > 0)
                        {
                            result = HardwareStatus.Busy;
                            // Parsing throws on a short or non-numeric reply; that exception
                            // leaves this method after the finally block closes the port.
                            var status = new MagLockStatus(read);
                            if (status.Status == StatusCode.WaitingForMaster1 ||
                                status.Status == StatusCode.WaitingForClose)
                            {
                                result = HardwareStatus.NotReady;
                                if (status.Status == StatusCode.WaitingForClose)
                                {
                                    _globalStatus = 0;
                                }
                                break;
                            }
                            else
                            {
                                if (status.Status == StatusCode.Idle)
                                {
                                    if (_globalStatus == 0)
                                    {
                                        result = HardwareStatus.NotReady;
                                        break;
                                    }
                                    else
                                    {
                                        result = HardwareStatus.OutOfStock;
                                        break;
                                    }
                                }
                                else
                                {
                                    // Any other status code leaves the result as Busy, and
                                    // OpenMaglock keeps polling while it sees Busy, up to Timeout.
                                    break;
                                }
                            }
                        }
                    }
                }
                }
                finally
                {
                    // The port is closed after each query and reopened by the next call.
                    _port.Close();
                }
            }
            return result;
        }
        
        public void Dispose()
        {
            if (_port != null)
            {
                // _port is null when Initialize was not called or ran in debug mode.
                _port.Dispose();
            }
        }

        public bool Open(string cribBin)
        {
            return OpenMaglock(cribBin);
        }

        internal bool OpenMaglock(string cribBin)
        {
            if (DebugMode)
            {
                return true;
            }

            bool opened = false;
            lock(_syncObject)
            {
                // Marks an open as pending, so an Idle reply before any WaitingForClose is
                // reported as OutOfStock.
                _globalStatus = 1;
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("@{0:00}OD", StationNumber);
                // Letters are removed from the value of Utilities.BinOf before splitting on '-';
                // for example "A3-12-4" becomes "3-12-4", and for station 5 the command becomes
                // "@05OD031204" with CR LF.
                string[] elements = StripLetters(Utilities.BinOf(cribBin)).Split('-');
                int drawer = 0, front = 0, rear = 0;

                // One to three numbers give drawer, front and rear, each written with at least two
                // digits; int.Parse throws on an empty or non-numeric part, such as one left by a
                // bin made only of letters.
                if (elements.Length == 3)
                {
                    drawer = int.Parse(elements[0]);
                    front = int.Parse(elements[1]);
                    rear = int.Parse(elements[2]);
                    sb.AppendFormat("{0:00}{1:00}{2:00}\r\n", drawer, front, rear);
                }
                else if (elements.Length == 2)
                {
                    drawer = int.Parse(elements[0]);
                    front = int.Parse(elements[1]);
                    sb.AppendFormat("{0:00}{1:00}\r\n", drawer, front);
                }
                else if (elements.Length == 1)
                {
                    drawer = int.Parse(elements[0]);
                    sb.AppendFormat("{0:00}\r\n", drawer);
                }
                else
                {
                    // Reached only with four or more parts, since Split returns at least one
                    // element; the error goes to the manager and false is returned.
                    opened = false;
                    MachineManager.GlobalManager.OnMachineError(ATRMessage.Unable_to_parse_bin_format, 
                        new Exception("Bin Parsing Error"));
                    return opened;
                }
                
                var command = sb.ToString();
                MachineManager.OnLogEvent(this, "Sending: {0}", command);
                var bytes = Encoding.ASCII.GetBytes(command);
                try
                {
                    // Both buffers are cleared before the command, and the port is closed right
                    // after the write so that QueryStatus can reopen it.
                    _port.Open();
                    _port.DiscardInBuffer();
                    _port.DiscardOutBuffer();
                    _port.Write(bytes, 0, bytes.Length);
                    opened = true;
                    _port.Close();
                }
                catch (Exception ex)
                {
                    MachineManager.OnLogEvent(this, "Serial Port Error: {0}\r\n{1}", ex.Message, ex.StackTrace);
                    opened = false;
                    if (_port.IsOpen)
                        _port.Close();
                }
                if (opened)
                {
                    // Gives the controller half a second before the first status poll.
                    Thread.Sleep(500);
                    // QueryStatus takes _syncObject again while it is already held here. This
                    // works because lock is re-entrant on the same thread. Polling stops after the
                    // configured Timeout, so a controller stuck in another status does not hold the lock.
                    var polling = System.Diagnostics.Stopwatch.StartNew();
                    while (QueryStatus(cribBin) == HardwareStatus.Busy && polling.ElapsedMilliseconds < _port.ReadTimeout)
                    {
                        Thread.Sleep(_sleepTry);
                    }
                    // One more query decides the outcome: only NotReady counts as success, which
                    // covers WaitingForMaster1, WaitingForClose, and Idle after a close cleared
                    // the pending flag; OutOfStock, CommunicationError or a lasting Busy give
                    // false.
                    opened = QueryStatus(cribBin) == HardwareStatus.NotReady;
                }
            }
            return opened;
        }

        /// <summary>
        /// Drops every character for which char.IsLetter is true and keeps digits, separators and
        /// anything else in order.
        /// </summary>
        private static string StripLetters(string cribBin)
        {
            StringBuilder newBin = new StringBuilder();
            foreach (var ch in cribBin)
            {
                if (!char.IsLetter(ch))
                {
                    newBin.Append(ch);
                }
            }
            return newBin.ToString();
        }

        public bool OpenAll()
        {
            bool success = true;
            // Every bin is tried even after a failure; the result is false if any open failed, and
            // true for a crib with no bins.
            foreach (string bin in MachineManager.GlobalManager.CribBinProvider(this.Crib))
            {
                if (!Open(bin))
                {
                    success = false;
                }
            }
            return success;
        }

        public int NumberOfOpenables
        {
            get
            {
                // The provider is called again on each read, so the count follows its current
                // list.
                return MachineManager.GlobalManager.CribBinProvider(Crib).Count();
            }
        }

        #region Nested Types

        /// <summary>
        /// Reads fixed positions of an RS reply: '=', a two-digit master number, "RS", a two-digit
        /// status code and a two-digit current drawer.
        /// </summary>
        public class MagLockStatus
        {
            public MagLockStatus(string statusMsg)
            {
                ParseMsg(statusMsg);
            }

            private void ParseMsg(string msg)
            {
                Valid = msg.Length == 41;
                Valid = msg[0] == '=';
                CasCMasterNumber = int.Parse(msg.Substring(1, 2));
                Valid = msg.Substring(3, 2) == "RS";
                // The cast does not check range, so a code outside 0 to 20 gives an unnamed
                // StatusCode, which QueryStatus reports as Busy.
                Status = (StatusCode)int.Parse(msg.Substring(5, 2));
                CurrentActiveDrawer = int.Parse(msg.Substring(7, 2));
            }

            public bool Valid { get; private set; }
            public int CasCMasterNumber { get; private set; }
            public StatusCode Status { get; private set; }
            public int CurrentActiveDrawer { get; private set; }
        }

        /// <summary>
        /// The numeric values match the two-digit status field of replies; QueryStatus acts only on
        /// Idle, WaitingForClose and WaitingForMaster1 and treats all others as Busy.
        /// </summary>
        public enum StatusCode
        {
            Idle = 0,
            LookForSuper = 1,
            LookForUser = 2,
            ModifyAccess = 3,
            LookForAccess = 4,
            WaitingForOpen = 5,
            WaitingForClose = 6,
            ClearingEEPROM = 7,
            WaitingForMaster1 = 8,
            WaitingForMaster2 = 9,
            Startup = 10,
            Sandout = 11,
            OverrideActive = 12,
            OverrideOpen = 13,
            BODelay = 14,
            PowerFailState = 15,
            PowerFailOpen = 16,
            DrawerNotSelected = 17,
            DrawerNotOpenedAlarm = 18,
            DrawerLeftOpen = 19,
            RemoteCommandError = 20
        }
        #endregion
    }
}
