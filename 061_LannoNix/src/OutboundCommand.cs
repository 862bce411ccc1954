/*
 * Drives carousel and locker modules over serial ports by writing five-byte frames and reading
 * five-byte replies. Open ports live in static tables keyed by the upper-cased port name, each
 * with its own lock object and crib number; InitializePort or discovery fills them and DisposePort
 * removes the port. SendCommand takes the port lock, stops the background timer, writes the frame
 * and calls GetResponse, which splits incoming bytes into Response objects and raises
 * ResponseAdded for each one; the sending instance and any extra handlers pick their replies out
 * of that event. Between commands a timer drains unsolicited bytes every five seconds. Several
 * entry points, SendCommand among them, skip the hardware when the port name is "DEBUG".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using ValviVik.ATR.Hardware;
using CommonResources;
using ValviVik.ATR.MachineManagement.Hardware;
using System.Diagnostics;
using LannoNix.Properties;

namespace LannoNix
{
    /// <summary>
    /// Each instance is one outbound frame plus the predicate and the reply captured while it is
    /// being sent; the static helpers build one instance per request and interpret the reply
    /// fields.
    /// </summary>
    public class OutboundCommand
    {
        #region constants

        /// <summary>
        /// Open ports keyed by upper-cased name; GetResponse and the timer callback look ports up
        /// here, and DisposePort removes entries.
        /// </summary>
        private static Dictionary<string, SerialPort> _ports = new Dictionary<string, SerialPort>();
        /// <summary>
        /// Per-port lock objects keyed like _ports; the timer callback indexes this table with
        /// every key of _ports, so each port added there needs an entry here, which
        /// TryInitializePort writes at the same time.
        /// </summary>
        private static Dictionary<string, object> _portSyncObjects = new Dictionary<string, object>();
        /// <summary>
        /// Crib number per port; SendCommand and the two-part query helpers read it to fetch
        /// CommandTimeout from that crib's settings.
        /// </summary>
        private static Dictionary<string, int> _portCribs = new Dictionary<string, int>();
        /// <summary>
        /// Ports found by discovery; entries are only added, never removed, so repeated discovery
        /// returns the accumulated list.
        /// </summary>
        private static List<string> _availablePorts = new List<string>();
        private char _commandCode;

        #endregion

        #region Ctor

        static OutboundCommand()
        {
            // The timer is created with no schedule; StartResponseTimer then sets its first tick
            // and its period.
            _getResponseTimer = new Timer(GetAutoCalResponsesTimerCallback);
            StartResponseTimer();
        }

        #endregion

        #region Static Functions

        internal static IEnumerable<string> GetPortsInUse()
        {
            // Returns the live key collection, so later initialising or disposing changes what an
            // open enumeration sees.
            return _ports.Keys;
        }

        internal static void GetCribFromComPort(string comPort, out int crib)
        {
            // The lookup upper-cases the name like every table key; an unregistered port yields
            // crib 0.
            if (!_portCribs.TryGetValue(comPort.ToUpper(), out crib))
                crib = 0;
        }

        internal static IEnumerable<string> DiscoverComPorts()
        {
            // Discovery runs only while no port is open; otherwise a new empty list is returned.
            if (_ports.Count == 0)
            {
                // The probe runs on a BackgroundWorker while this thread pumps Windows Forms
                // messages with DoEvents, so a UI caller stays responsive but still blocks until
                // the worker finishes.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += worker_DoWork;
                worker.RunWorkerAsync();
                while (worker.IsBusy)
                    System.Windows.Forms.Application.DoEvents();
                worker.Dispose();

                // Returns the shared list itself, not a copy.
                return _availablePorts;
            }

            return new List<string>();
        }

        static void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // For each system port name not yet listed, a port already open in _ports is listed
            // straight away; otherwise it is opened with crib 0, asked for its firmware version at
            // zone 128, closed again, and kept only if the version is non-zero (no reply gives 0).
            foreach (string portName in SerialPort.GetPortNames())
            {
                if (!_availablePorts.Contains(portName))
                {
                    if (_ports.ContainsKey(portName))
                    {
                        _availablePorts.Add(portName);
                    }
                    else
                    {
                        Exception exception = null;
                        if (TryInitializePort(portName, 500, 0, out exception))
                        {
                            var version = QueryFirmwareVersion(128, portName);
                            // The probe port is disposed whatever the reply, so a probe leaves no
                            // port open.
                            DisposePort(portName);
                            if (version != 0)
                            {
                                _availablePorts.Add(portName);
                            }
                        }
                        else
                        {
                            // A failed open may already have registered the port in _ports, so it
                            // is removed again here.
                            DisposePort(portName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setup an addition to the comport table
        /// </summary>
        public static void InitializePort(string comPort, int timeout, int crib)
        {
            // "DEBUG" ports are never opened; SendCommand answers for them without hardware.
            if ("DEBUG".Equals(comPort, StringComparison.OrdinalIgnoreCase))
                return;

            Exception exception = null;
            if (!TryInitializePort(comPort, timeout, crib, out exception))
            {
                // Fallback so the log line and the machine error always receive a non-null
                // exception.
                if (exception == null)
                    exception = new Exception("Unknown Port Error");
                MachineManager.OnLogEvent(typeof(OutboundCommand), "Error initializing COMPORT\r\n{0}\r\n{1}", exception.Message, exception.StackTrace);
                MachineManager.GlobalManager.OnMachineError(ATRMessage.Error_initializing_COMPORT, exception);
            }
        }

        /// <summary>
        /// Returns false with the exception in e instead of throwing. The tables are written before
        /// Open, so if Open fails the port stays in _ports until DisposePort is called, as the
        /// discovery worker does.
        /// </summary>
        private static bool TryInitializePort(string comPort, int timeout, int crib, out Exception e)
        {
            e = null;
            bool flag = false;

            try
            {
                // if the port is already in use, dispose of it, then create a new one
                DisposePort(comPort);

                // Fixed line settings: 9600 baud, no parity, 8 data bits, one stop bit.
                SerialPort serialPort = new SerialPort(comPort, 9600, Parity.None, 8, StopBits.One);

                MachineManager.OnLogEvent(null, "Adding Comport {0}", comPort);

                // All three tables use the upper-cased name, so every later lookup must upper-case
                // too.
                _ports[comPort.ToUpper()] = serialPort;
                _portSyncObjects[comPort.ToUpper()] = new object();
                _portCribs[comPort.ToUpper()] = crib;
                serialPort.DataReceived += port_DataReceived;
                serialPort.ErrorReceived += _port_ErrorReceived;
                serialPort.Open();
                SerialDataEvents.SerialDataPump.Start(serialPort);

                flag = true;
            }
            catch (Exception ex)
            {
                e = ex;
            }
            return flag;
        }

        /// <summary>
        /// Only logs; replies are read by polling in GetResponse, not in this handler.
        /// </summary>
        static void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort port = sender as SerialPort;
            MachineManager.OnLogEvent(sender, "Data received on serial Port: {0} - {2} bytes - on comport {1}", e.EventType, port.PortName, port.BytesToRead);
        }

        internal static void DisposePort(string thePort)
        {
            // A null name becomes an empty key, which matches no registered port.
            var comPort = thePort == null ? String.Empty : thePort.ToUpper();
            _continue = false;
            if (_ports.ContainsKey(comPort))
            {
                // The stack trace is logged so each removal shows which caller closed the port.
                var trace = new StackTrace();
                MachineManager.OnLogEvent(null, "Removing comport {0} at\r\n{1}", comPort, trace.ToString());
                var oldPort = _ports[comPort];
                // Only the _ports entry is removed; the lock object and crib for the name stay,
                // and TryInitializePort overwrites them on the next open.
                _ports.Remove(comPort);
                if (oldPort != null)
                {
                    oldPort.ErrorReceived -= _port_ErrorReceived;
                    oldPort.Close();
                    oldPort.Dispose();
                }
            }
        }

        static void _port_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            SerialPort port = sender as SerialPort;
            MachineManager.OnLogEvent(sender, "Serial Port Error: {0} on comport {1}", e.EventType.ToString(), port.PortName);
        }


        #endregion

        #region Construction

        /// <summary>
        /// Frame written by SendCommand, always five bytes; the framed constructor fills it as 'Y',
        /// code, data1, data2, 'Z'.
        /// </summary>
        private byte[] buffer = new byte[5];
        /// <summary>
        /// Text returned by ToString in the form "code-data1-data2"; stays empty for the raw-byte
        /// constructor.
        /// </summary>
        private string _rep = string.Empty;

        /// <summary>
        /// Builds a raw frame from caller-chosen bytes with no 'Y'/'Z' framing and no predicate
        /// text; AssignModule uses it.
        /// </summary>
        private OutboundCommand(Byte byte0, Byte byte1, Byte byte2, Byte byte3, Byte byte4)
        {
            buffer[0] = byte0;
            buffer[1] = byte1;
            buffer[2] = byte2;
            buffer[3] = byte3;
            buffer[4] = byte4;
        }

        /// <summary>
        /// Each int is cast to byte, keeping only the low eight bits: 300 becomes 44, while 133
        /// stays 133.
        /// </summary>
        private OutboundCommand(char code, int data1, int data2)
            : this(code, (byte)data1, (byte)data2)
        {
        }

        private OutboundCommand(char code, byte data1, byte data2)
        {
            _commandCode = code;
            // Example: code 'r', zone 3, slot 133 gives the bytes 'Y', 'r', 3, 133, 'Z' and the
            // text "r-3-133".
            buffer[0] = (byte)'Y';
            buffer[1] = (byte)code;
            buffer[2] = (byte)data1;
            buffer[3] = (byte)data2;
            buffer[4] = (byte)'Z';
            MachineManager.OnLogEvent(this, string.Format("Creating Outbound command: {0}-{1}-{2}", code, data1, data2));
            _rep = string.Format("{0}-{1}-{2}", code, data1, data2);
        }

        #endregion

        /// <summary>
        /// Raised by GetResponse for every parsed reply on any port; a handler sets Handled on the
        /// args to claim it, otherwise the reply is logged as unsolicited.
        /// </summary>
        public static event Action<Response, Response.ResponseEventArgs> ResponseAdded;

        /// <summary>
        /// Reply claimed by OutboundCommand_ResponseAdded during SendCommand; stays null when
        /// nothing matched.
        /// </summary>
        private Response _theResponse;
        /// <summary>
        /// Predicate stored by SendCommand; GetResponse uses it to decide when reading may stop and
        /// the event handler uses it to claim the reply.
        /// </summary>
        private Func<Response, bool> _function;

        public static Response SendCommand(OutboundCommand command, Func<Response, bool> function, string thePort)
        {
            // Waits for a single reply by default.
            return SendCommand(command, function, thePort, 1);
        }

        private static void GetAutoCalResponsesTimerCallback(object state)
        {
            KeyValuePair<string, SerialPort>[] ports;
            try
            {
                // Copies the table so other threads can add or dispose ports while this loop runs;
                // a copy that fails is simply skipped.
                ports = _ports.ToArray();
            }
            catch (Exception)
            {
                // The table changed while it was being copied; the next tick tries again.
                return;
            }
            foreach (KeyValuePair<string, SerialPort> kvp in ports)
            {
                var lockObject = _portSyncObjects[kvp.Key];
                // TryEnter skips any port currently held by SendCommand, so the timer never reads
                // a reply meant for a command in flight.
                if (Monitor.TryEnter(lockObject))
                {
                    {
                        try
                        {
                            // Pending bytes are parsed with a ']' predicate, a 1000 ms limit and
                            // one expected reply; every parsed reply goes out through
                            // ResponseAdded, where subscribed handlers can claim it.
                            if (kvp.Value.IsOpen && kvp.Value.BytesToRead > 0)
                            {
                                GetResponse(r => r.Code == ']',
                                            kvp.Key, 1000, 1);
                            }
                        }
                        finally
                        {
                            Monitor.Exit(lockObject);
                        }
                    }
                }
            }
        }

        private static void StopResponseTimer()
        {
            // -1 for both arguments is Timeout.Infinite, which halts the timer.
            _getResponseTimer.Change(-1, -1);
        }

        private static void StartResponseTimer()
        {
            // First tick after 5000 ms, then one every 5000 ms.
            _getResponseTimer.Change(5000, 5000);
        }

        /// <summary>
        /// Returns the first reply accepted by function, or null when none arrives within the
        /// crib's CommandTimeout, when writing fails, or when the port is not registered. With
        /// "DEBUG" it returns a default Response without touching any port.
        /// </summary>
        public static Response SendCommand(OutboundCommand command, Func<Response, bool> function, string thePort, int responsesExpected)
        {
            MachineManager.OnDebugLogEvent(command, string.Format("Entering SENDCOMMAND function - {0}", command));
            //If no port configured for debug mode just say we got all responses with response of 0
            if ("DEBUG".Equals(thePort, StringComparison.OrdinalIgnoreCase))
            {
                return new Response();
            }

            // The timer is stopped for the whole exchange so its callback cannot consume the
            // reply; the StartResponseTimer call at the end of the method restarts it.
            StopResponseTimer();
            string comPort = thePort.ToUpper();
            // The predicate is stored on the instance because both the command overload of
            // GetResponse and the event handler read it.
            command._function = function;
            if (_ports.ContainsKey(comPort))
            {
                SerialPort serialPort = _ports[comPort];
                object lockObject = _portSyncObjects[comPort];

                if (serialPort != null)
                {
                    //first lock so that the port is still available from dispose calls
                    lock (lockObject)
                    {
                        // Subscribing before the write ensures a reply parsed by the following
                        // GetResponse reaches this instance's handler.
                        ResponseAdded += command.OutboundCommand_ResponseAdded;
                        try
                        {
                            // Blocks until earlier output has left the driver buffer before the
                            // next frame is written.
                            while (serialPort.BytesToWrite > 0)
                            {
                                MachineManager.OnDebugLogEvent(command, "Waiting to write bytes before writing more");
                            }
                            serialPort.Write(command.buffer, 0, command.buffer.Length);
                        }
                        catch (Exception ex)
                        {
                            MachineManager.OnLogEvent(command, "Exception writing to comport: {0}\r\n{1}\r\n{2}", comPort, ex.Message, ex.StackTrace);
                            command._theResponse = null;
                            return command._theResponse;
                        }
                        MachineManager.OnLogEvent(command, string.Format("Command sent: {0} : {1} : {2}", (char)command.buffer[1], command.buffer[2], command.buffer[3]));

                        // The timeout comes from the settings of the crib number stored when the
                        // port was opened.
                        LannoNix.Properties.Settings config = (LannoNix.Properties.Settings) LannoNix.Properties.Settings.Default.GetCribSettings(_portCribs[comPort], typeof(ObtabexMachine));

                        int timeout = config.CommandTimeout;

                        GetResponse(command, thePort, timeout, responsesExpected);
                        // The handler may already have removed itself on a match; removing a
                        // delegate that is not subscribed leaves the event unchanged.
                        ResponseAdded -= command.OutboundCommand_ResponseAdded;
                    }
                }
            }
            else
            {
                // For an unregistered port a machine error is raised and the method returns the
                // still-null _theResponse.
                MachineManager.GlobalManager.OnMachineError(string.Format(ATRMessage.Unable_to_send_command_1_Com_Port_0_not_configured,
                                                                                comPort, command), new Exception("Com Port Error"));
            }
            StartResponseTimer();
            return command._theResponse;
        }

        private static Timer _getResponseTimer;
        private static Queue<KeyValuePair<OutboundCommand, string>> _staticCommandQueue = new Queue<KeyValuePair<OutboundCommand, string>>();

        private static bool _continue = true;
        private static void ProcessCommandQueue()
        {
            while (_continue)
            {
                foreach (var kvp in _staticCommandQueue)
                {
                }
            }
        }

        private static void GetResponse(OutboundCommand command, string thePort, int timeout, int responsesExpected)
        {
            // Reuses the predicate that SendCommand stored on the command.
            GetResponse(command._function, thePort, timeout, responsesExpected);
        }

        /// <summary>
        /// Read responses from a com port until the function accepts one or the timeout elapses
        /// </summary>
        /// <param name="function">Test for the expected response</param>
        /// <param name="thePort">Com port to retrieve responses from</param>
        /// <param name="timeout">Time to wait in milliseconds</param>
        /// <param name="responsesExpected">Number of responses to read</param>
        public static void GetResponse(Func<Response, bool> function, string thePort, int timeout, int responsesExpected)
        {
            MachineManager.OnDebugLogEvent(thePort, string.Format("Getting response on port {1} at:\r\n\t{0}", new StackTrace(), thePort));
            var comPort = thePort.ToUpper();
            // The dictionary indexer throws KeyNotFoundException for a port never registered; the
            // null check below covers only a null entry.
            var port = _ports[comPort];
            if (port == null)
            {
                throw new Exception(string.Format("No port configured on {0}", thePort));
            }
            // Bytes of the reply being assembled; the list survives across reads, so a reply split
            // over two reads is joined.
            List<byte> responseBytes = new List<byte>();

            var thisResponse = default(Response);
            int responseCount = 0;
            bool done = false;

            Stopwatch watch = new Stopwatch();
            watch.Start();
            // Keeps reading until a reply exists, function has accepted one and responsesExpected
            // replies have been counted, or until timeout ms pass. Example: with responsesExpected
            // 2, a matching first reply still waits for a second; a timeout of 0 or less reads
            // nothing.
            while ((thisResponse == null || !done || responseCount < responsesExpected)
                && watch.ElapsedMilliseconds < timeout)
            {
                try
                {
                    if (port == null)
                        throw new Exception("NULL PORT!!!");

                    // A port found closed is reopened before reading.
                    if ((port != null) && (!port.IsOpen))
                        port.Open();
                    port.ReadTimeout = 500;
                    if (port == null)
                        throw new Exception("NULL PORT!!!");

                    if ((port != null) && port.BytesToRead > 0)
                    {
                        MachineManager.OnDebugLogEvent(thePort, "About to start reading from port");
                        // Reads everything currently buffered in one call.
                        int theBytes = port.BytesToRead;
                        byte[] theBuffer = new byte[theBytes];
                        MachineManager.OnDebugLogEvent(thePort, string.Format("About to read {0} bytes from port", theBytes));
                        int theRead = port.Read(theBuffer, 0, theBuffer.Length);
                        MachineManager.OnDebugLogEvent(thePort, string.Format("{0} bytes read from port", theRead));
                        // Logs bytes below 128 as characters and the rest as numbers.
                        MachineManager.OnDebugLogEvent(thePort, string.Join("-", theBuffer.Select(c => c >= 128 ? c.ToString() : ((char)c).ToString()).ToArray()));

                        foreach (byte c in theBuffer)
                        {
                            try
                            {
                                // A 'W' starts a new reply: partial bytes gathered so far are
                                // logged and discarded before the 'W' itself is stored.
                                if (c == (byte)'W')
                                {
                                    if (responseBytes.Count > 0)
                                    {
                                        var builder = new StringBuilder("Clearing previous response bytes: ");
                                        foreach (var letter in responseBytes)
                                        {
                                            object o;
                                            if (letter < 128)
                                                o = (char)letter;
                                            else o = (int)letter;
                                            builder.AppendFormat(" {0} ", o);

                                        }
                                        MachineManager.OnLogEvent(null, builder.ToString());
                                    }
                                    responseBytes.Clear();
                                }

                                responseBytes.Add(c);

                                // A reply ends at a 'V' byte or at five bytes, whichever comes
                                // first; since the test is on the byte value, a data byte equal to
                                // 'V' also closes it. Example: 'W', 'j', 3, 1, 'V' closes at the
                                // fifth byte.
                                if (c == (byte)'V' || responseBytes.Count == 5)
                                {
                                    thisResponse = new Response(responseBytes);

                                    // Once any reply passes function, done stays true for the rest
                                    // of this call.
                                    done = done || function(thisResponse);
                                    responseCount++;
                                    var builder = new StringBuilder("Clearing response bytes: ");
                                    foreach (var letter in responseBytes)
                                    {
                                        object o;
                                        if (letter < 128)
                                            o = (char)letter;
                                        else o = (int)letter;
                                        builder.AppendFormat(" {0} ", o);

                                    }
                                    MachineManager.OnLogEvent(null, builder.ToString());
                                    responseBytes.Clear();
                                    // Handlers run on this reading thread, in subscription order,
                                    // before the next byte is parsed.
                                    if (ResponseAdded != null)
                                    {
                                        Response.ResponseEventArgs args = new Response.ResponseEventArgs();
                                        ResponseAdded(thisResponse, args);

                                        // The log text interprets only code 'h' with Data2 1 or
                                        // 16, the same values QueryCarouselDoorStatus maps to door
                                        // states.
                                        if (!args.Handled)
                                            MachineManager.OnLogEvent(port, "Unsolicited Response: {0}", thisResponse);
                                        else
                                            MachineManager.OnLogEvent(port, "Response Handled: {0} : {1}", thisResponse,
                                                (thisResponse.Code == 'h' ? (thisResponse.Data2 == (byte)1 ? "Module Door Closed" :
                                                    (thisResponse.Data2 == (byte)16 ? "Module Door Open" : "Module Door Status Unknown")) :
                                                    string.Empty));
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                // An exception from a predicate or handler is logged and the
                                // remaining bytes are still parsed.
                                MachineManager.OnLogEvent(port, "ERROR: {0} at {1}", ex.Message, ex.StackTrace);
                            }
                        }
                    }
                    else
                    {
                        MachineManager.OnDebugLogEvent(thePort, "No bytes to read...waiting");
                    }
                    // The 100 ms pause on every pass sets the polling rate and how finely the
                    // timeout is checked.
                    Thread.Sleep(100);
                }
                catch (System.TimeoutException ex)
                {
                    MachineManager.OnLogEvent(null, "Serial Port Read Timeout Exception: {0}", ex.Message);
                }
                catch (Exception ex)
                {
                    // Logs the whole inner-exception chain; the loop then goes on until the
                    // timeout.
                    var e = ex;
                    do
                    {
                        MachineManager.OnLogEvent(null, "Exception in getting response: {0} at {1}", e.Message, e.StackTrace);
                        e = e.InnerException;
                    }
                    while (e != null);
                }
            }

        }

        void OutboundCommand_ResponseAdded(Response arg1, Response.ResponseEventArgs arg2)
        {
            // Claims only the first reply that passes the predicate, then unsubscribes, so later
            // replies in the same read cannot overwrite _theResponse.
            if (_function != null && _function(arg1))
            {
                _theResponse = arg1;
                arg2.Handled = true;
                ResponseAdded -= this.OutboundCommand_ResponseAdded;
            }
        }

        public Response SendCommand(char expectedReturn, string comPort)
        {
            // Accepts a reply from any zone as long as the code matches.
            return SendCommand(this, response => response.Code.Equals(expectedReturn), comPort);
        }

        public Response SendCommand(char expectedReturn, int zoneAddress, string comPort)
        {
            // Also requires Data1 to equal the zone, compared after casting the zone to byte.
            return OutboundCommand.SendCommand(this, response => response.Code.Equals(expectedReturn) && response.Data1 == (byte)zoneAddress, comPort);
        }
        /// <summary>
        /// Position carousel at slot number
        /// </summary>
        public static Response.ResponseType PositionCarousel(int zoneAddress, int slotNumber, LannoNixInterface.SpinDirection direction, string comPort)
        {
            // Counter-clockwise sets bit 7 of the slot: slot 5 is sent as 133, clockwise as 5.
            int slot = direction == LannoNixInterface.SpinDirection.CounterClockwise ? (slotNumber | 128) : slotNumber;
            OutboundCommand command = new OutboundCommand('r', zoneAddress, slot);

            Response response = command.SendCommand('j', zoneAddress, comPort);
            // Resends until an Acknowledge reply or ten further attempts, so the frame is written
            // at most eleven times; the last reply's type is returned.
            for (int tries = 10; (response == null || response.Type != Response.ResponseType.Acknowledge) && tries > 0; tries--)
            {
                response = command.SendCommand('j', zoneAddress, comPort);
            }
            if (response != null)
            {
                return response.Type;
            }
            return Response.ResponseType.GeneralFailure;
        }

        public static bool CarouselPing(int tries, int sleepBefore, int sleepAfter, int zone, string comPort)
        {
            if (comPort.Equals("DEBUG", StringComparison.CurrentCultureIgnoreCase))
                return true;

            // A tries value of 0 or less returns false without querying; each attempt sleeps, asks
            // for the firmware version and succeeds on any non-zero version.
            for (var thisTry = tries; thisTry > 0; thisTry--)
            {
                Thread.Sleep(sleepBefore);
                var version = QueryFirmwareVersion(zone, comPort);
                if (version != 0)
                    return true;

                Thread.Sleep(sleepAfter);
            }

            return false;
        }

        public static bool CarouselOk(int tries, int sleepBefore, int sleepAfter, int zoneAddress, string comPort, out Response.ResponseType response)
        {
            //just send a command that will get a status answer, thus telling us that communications are still functional
            int tryCount = tries;
            // Stays GeneralFailure when tries is 0 or less; otherwise it holds the last status
            // read.
            response = Response.ResponseType.GeneralFailure;
            for (; tryCount > 0; tryCount--)
            {
                Thread.Sleep(sleepBefore);
                response = GetCarouselStatus(zoneAddress, comPort);

                // Both Ok and Acknowledge count as working communications.
                if (response == Response.ResponseType.Ok || response == Response.ResponseType.Acknowledge)
                {
                    return true;
                }
                Thread.Sleep(sleepAfter);
            }
            return false;
        }

        public static Response.ResponseType GetCarouselStatus(int zoneAddress, string comPort)
        {
            OutboundCommand getModuleStatusCommand = new OutboundCommand('#', zoneAddress, 0);
            int tries = 5;
            Response response = null;
            // Up to five sends, stopping at the first '!' reply from the zone whatever its type.
            for (; response == null && tries > 0; tries--)
            {
                response = getModuleStatusCommand.SendCommand('!', zoneAddress, comPort);
            }
            if (response != null)
            {
                return response.Type;
            }
            return Response.ResponseType.GeneralFailure;
        }

        public static int GetCarouselPosition(int zoneAddress, string comPort)
        {
            OutboundCommand getPositionCommand = new OutboundCommand('z', zoneAddress, 0);
            Response response = null;
            for (int i = 5; response == null && i > 0; i--)
            {
                response = getPositionCommand.SendCommand('N', zoneAddress, comPort);
            }
            if (response != null)
            {
                int result = response.Data2;
                // Values above 128 lose bit 7: 133 becomes 5.
                result = result > 128 ? result - 128 : result;
                MachineManager.OnLogEvent(null, "Current Position on carousel {1} : {0}", result, zoneAddress);
                return result;
            }
            // -1 means no 'N' reply came after five sends.
            return -1;
        }

        public static bool FlashModuleLED(int zoneAddress, string comPort)
        {
            var flashMemberLEDCommand = new OutboundCommand('u', zoneAddress, 0);
            var response = flashMemberLEDCommand.SendCommand('j', zoneAddress, comPort);
            // Any reply type other than Ok, Acknowledge included, gives false.
            return response != null && response.Type == Response.ResponseType.Ok;
        }

        public static bool TurnOnModuleLED(int zoneAddress, string comPort)
        {
            var turnMemberLEDCommand = new OutboundCommand('p', zoneAddress, 0);
            var response = turnMemberLEDCommand.SendCommand('j', zoneAddress, comPort);
            return response != null && response.Type == Response.ResponseType.Ok;
        }

        public static bool TurnOffModuleLED(int zoneAddress, string comPort)
        {
            var turnOffMemberLEDCommand = new OutboundCommand('\'', zoneAddress, 0);
            var response = turnOffMemberLEDCommand.SendCommand('j', zoneAddress, comPort);
            return response != null && response.Type == Response.ResponseType.Ok;
        }

        #region carousel
        public static bool UnlockModuleDoor(int zoneAddress, int binAddress, string comPort)
        {
            MachineManager.OnLogEvent(comPort, "Opening carousel: zone {0}, bin {1}\r\n{2}", zoneAddress, binAddress, new StackTrace());
            OutboundCommand unlockMemberDoorCommand = new OutboundCommand(')', zoneAddress, binAddress);

            int tries = 5;
            var response = default(Response);

            for (; response == null && tries > 0; tries--)
            {
                // The predicate accepts 'j' or 'Q' replies from the zone; the frame is sent up to
                // five times until one arrives.
                response = SendCommand(unlockMemberDoorCommand, res => (res.Code == 'j' || res.Code == 'Q') && res.Data1 == zoneAddress, comPort);
            }
            // A 'j' reply must be Ok or Acknowledge; a 'Q' reply must echo the same zone and bin.
            return response != null && ((response.Code == 'j' && (response.Type == Response.ResponseType.Ok || response.Type == Response.ResponseType.Acknowledge)) ||
                                        (response.Code == 'Q' && response.Data1 == zoneAddress && response.Data2 == binAddress));
        }

        /// <summary>
        /// Set true from another thread to end TrackCarouselPosition.
        /// </summary>
        public static bool TrackerCancel { get; set; }

        public static void TrackCarouselPosition(Action<int> tracker, int zoneAddress, string comPort)
        {
            // Reset on entry, so a cancel set before the call has no effect; the loop runs until
            // another thread sets it again.
            TrackerCancel = false;
            while (tracker != null && !TrackerCancel)
            {
                int pos = TestGetCarouselPosition(zoneAddress, comPort);
                // Every result, including a failed read, is passed to tracker; polling repeats
                // every 50 ms plus the time of the query itself.
                tracker(pos);
                System.Threading.Thread.Sleep(50);
            }
        }

        public static SwitchState QueryCarouselDoorStatus(int zoneAddress, string comPort)
        {
            if (comPort.Equals("DEBUG", StringComparison.CurrentCultureIgnoreCase))
            {
                return SwitchState.Closed;
            }
            var unlockCarouselCommand = new OutboundCommand('l', zoneAddress, 0);
            int tryCount = 5;
            var response = default(Response);
            for (; response == null && tryCount > 0; tryCount--)
            {
                // Only door replies from the zone with Data2 1 or 16 are accepted.
                response = SendCommand(unlockCarouselCommand, res => res.Code == 'h' && res.Data1 == zoneAddress && (res.Data2 == 1 || res.Data2 == 16), comPort);
            }
            if (response != null)
            {
                if (response.Data2 == 1) return SwitchState.Closed;
                else if (response.Data2 == 16) return SwitchState.Open;
                else throw (new Exception("Obtabex cabinet response unrecognized"));
            }
            else
            {
                // No reply after five sends is reported as Closed.
                return SwitchState.Closed;
            }
        }

        public static SwitchState QueryLockerDoorStatus(int zoneAddress, int binAddress, string comPort)
        {
            var unlockCarouselCommand = new OutboundCommand('/', zoneAddress, binAddress);
            // Single send with no retry; a missing or unrecognised reply throws.
            var response = unlockCarouselCommand.SendCommand('K', zoneAddress, comPort);
            if (response != null)
            {
                if (response.Data2 == 1) return SwitchState.Closed;
                else if (response.Data2 == 16) return SwitchState.Open;
                else throw (new Exception("Obtabex cabinet response unrecognized"));
            }
            else
            {
                throw (new Exception("Obtabex cabinet response unrecognized"));
            }
        }

        public static byte QueryFirmwareVersion(int zoneAddress, string comPort)
        {
            OutboundCommand getVersionCommand = new OutboundCommand('y', zoneAddress, 0);
            // Returns 0 when there is no reply, and CarouselPing and discovery treat 0 as no
            // module.
            var response = getVersionCommand.SendCommand('(', zoneAddress, comPort);
            if (response != null)
            {
                return response.Data2;
            }
            return 0;
        }

        public static bool StartIndefiniteCarouselRotation(int zoneAddress, LannoNixInterface.SpinDirection direction, string comPort)
        {
            // Direction travels in the data2 byte as 'T' or 'U', and the expected reply code
            // differs per direction; neither predicate filters by zone.
            char dir = (direction == LannoNixInterface.SpinDirection.CounterClockwise) ? 'T' : 'U';

            OutboundCommand enableRotationCommand =
                    new OutboundCommand((char)'?', (byte)zoneAddress, (byte)dir);
            var response = default(Response);
            if (direction == LannoNixInterface.SpinDirection.CounterClockwise)
            {
                response = enableRotationCommand.SendCommand('c', comPort);
            }
            else
            {
                response = enableRotationCommand.SendCommand('w', comPort);
            }
            // Success needs Data1 'O' and Data2 'K'.
            return response != null && response.Data2 == (byte)'K' && response.Data1 == (byte)'O';
        }

        public static int StopIndefiniteCarouselRotation(int zoneAddress, string comPort)
        {
            // The reply comes in two parts: an 'S', 'p' reply picked by the predicate, and a reply
            // of three digit characters caught by the handler below into _stopResponse.
            _stopResponse = null;
            OutboundCommand disableRotationCommand =
                    new OutboundCommand('?', (byte)zoneAddress, (byte)'S');
            Action<Response, Response.ResponseEventArgs> handler =
                (res, e) =>
                {
                    if (char.IsDigit(res.Code) && char.IsDigit((char)res.Data1) && char.IsDigit((char)res.Data2))
                    {
                        _stopResponse = res;
                        e.Handled = true;
                    }
                };
            // The handler is subscribed before sending, since the digit reply can be parsed within
            // the same GetResponse call; responsesExpected 2 keeps GetResponse reading for it.
            ResponseAdded += handler;
            Response response =
                SendCommand(disableRotationCommand, r => r.Code == 'S' && r.Data1 == (byte)'p', comPort, 2);
            // Polls in 10 ms steps: a CommandTimeout of 3000 gives 300 polls, about three seconds.
            int tries = ((LannoNix.Properties.Settings)LannoNix.Properties.Settings.Default.GetCribSettings(_portCribs[comPort.ToUpper()], typeof(ObtabexMachine))).CommandTimeout / 10;
            while (_stopResponse == null && tries > 0)
            {
                Thread.Sleep(10);
                tries--;
            }
            ResponseAdded -= handler;
            var r2 = _stopResponse;
            StringBuilder responseString = new StringBuilder();
            // The value is the first reply's Data2 as a character followed by the three digits:
            // Data2 '1' with digits '2', '3', '4' gives "1234", parsed to 1234.
            if (response != null && r2 != null)
            {
                responseString.Append((char)response.Data2);
                responseString.Append(r2.Code);
                responseString.Append((char)r2.Data1);
                responseString.Append((char)r2.Data2);
            }
            int value = -1;
            // If either reply is missing the string is empty and value stays -1.
            if (!int.TryParse(responseString.ToString(), out value))
                value = -1;
            // Clears the shared slot so a later call starts from null.
            _stopResponse = null;
            return value;
        }

        public static bool ClearCarouselCalibration(int zoneAddress, string comPort)
        {
            OutboundCommand clearCalibrationCommand =
                                            new OutboundCommand('?', (byte)zoneAddress, (byte)'L');
            Response response = clearCalibrationCommand.SendCommand('O', comPort);
            // Success needs an 'O' reply carrying 'c' and 'l'.
            return response != null && response.Data1 == (byte)'c' && response.Data2 == (byte)'l';
        }

        public static Response.ResponseType SetCarouselCalibration(int zoneAddress, string comPort)
        {
            OutboundCommand calibrateCommand =
                                            new OutboundCommand('?', (byte)zoneAddress, (byte)'O');
            Response response = calibrateCommand.SendCommand('X', comPort);
            if (response == null)
            {
                return Response.ResponseType.GeneralFailure;
            }

            // Maps the reply data pair to a result type; an 'E' in Data1 counts as an EEPROM error
            // whatever Data2 holds.
            if (response.Data1 == (byte)'O' && response.Data2 == (byte)'K')
            {
                return Response.ResponseType.Ok;
            }
            else if (response.Data1 == (byte)'N' && response.Data2 == (byte)'v')
            {
                return Response.ResponseType.IndexWheelInconsistent;
            }
            else if (response.Data1 == (byte)'E')
            {
                return Response.ResponseType.BadBoardEEPROMError;
            }
            else
            {
                return Response.ResponseType.GeneralFailure;
            }
        }

        public static bool AutoCalibrateCarousel(int zoneAddress, string comPort)
        {
            if (string.Equals(comPort, "DEBUG", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            OutboundCommand autoCalibrateCommand = new OutboundCommand(']', zoneAddress, 0);
            var response = autoCalibrateCommand.SendCommand('j', zoneAddress, comPort);
            // Any 'j' reply from the zone counts as success, whatever its type.
            return response != null;
        }

        public static int TestGetCarouselPosition(int zoneAddress, string comPort)
        {
            int retVal = -1;
            // Same two-part scheme as StopIndefiniteCarouselRotation: a first reply of 'O', 'K' or
            // 'N', 'o', then a three-digit reply caught by the handler.
            _positionResponse = null;
            OutboundCommand testGetPositionCommand =
                                            new OutboundCommand('?', (byte)zoneAddress, (byte)'7');
            Action<Response, Response.ResponseEventArgs> handler =
                (response, args) =>
                {
                    if (char.IsDigit(response.Code) && char.IsDigit((char)response.Data1) && char.IsDigit((char)response.Data2))
                    {
                        _positionResponse = response;
                        args.Handled = true;
                    }
                };
            ResponseAdded += handler;
            Response response1 = SendCommand(testGetPositionCommand, response => ((response.Code == 'O' && response.Data1 == (byte)'K') || (response.Code == 'N' && response.Data1 == (byte)'o')), comPort, 2);

            if (response1 != null)
            {
                // The digit reply is awaited only when the first reply arrived.
                int tries = ((LannoNix.Properties.Settings)LannoNix.Properties.Settings.Default.GetCribSettings(_portCribs[comPort.ToUpper()], typeof(ObtabexMachine))).CommandTimeout / 10;
                while (_positionResponse == null && tries > 0)
                {
                    Thread.Sleep(10);
                    tries--;
                }
                ResponseAdded -= handler;
                if (_positionResponse != null)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append((char)response1.Data2);
                    sb.Append(_positionResponse.Code);
                    sb.Append((char)_positionResponse.Data1);
                    sb.Append((char)_positionResponse.Data2);
                    // int.TryParse writes 0 to retVal when parsing fails, so a non-numeric result
                    // yields 0 rather than -1.
                    int.TryParse(sb.ToString(), out retVal);
                }
            }
            return retVal;
        }

        public static int TestGetCarouselOffset(int zoneAddress, string comPort)
        {
            // The first reply may have any code but needs '+' or '-' in Data1; the second is again
            // three digit characters.
            _offsetResponse = null;
            int retVal = -1;
            OutboundCommand getCarouselOffsetCommand = new OutboundCommand('?', (byte)zoneAddress, (byte)'N');
            Action<Response, Response.ResponseEventArgs> handler =
                (response, args) =>
                {
                    if (char.IsDigit(response.Code) && char.IsDigit((char)response.Data1) && char.IsDigit((char)response.Data2))
                    {
                        _offsetResponse = response;
                        args.Handled = true;
                        MachineManager.OnDebugLogEvent(comPort, "Offset response received");
                    }
                };
            ResponseAdded += handler;
            Response r = SendCommand(getCarouselOffsetCommand, response =>
            {
                MachineManager.OnDebugLogEvent(getCarouselOffsetCommand, string.Format("Checking response - Data1 = '{0}'", (char)response.Data1));
                return response.Data1 == (byte)'+' || response.Data1 == (byte)'-';
            }, comPort, 2);
            if (r != null)
            {
                int tries = ((LannoNix.Properties.Settings)LannoNix.Properties.Settings.Default.GetCribSettings(_portCribs[comPort.ToUpper()], typeof(ObtabexMachine))).CommandTimeout / 10;
                MachineManager.OnDebugLogEvent(comPort, "Waiting for offset response");
                while (_offsetResponse == null && tries > 0)
                {
                    Thread.Sleep(10);
                    tries--;
                }
                MachineManager.OnDebugLogEvent(comPort, "Done waiting for offset response");
                ResponseAdded -= handler;
                if (_offsetResponse != null)
                {
                    StringBuilder sb = new StringBuilder();
                    // Sign, Data2 and the three digits are joined: '-', '0' with '1', '2', '3'
                    // give "-0123", parsed as -123.
                    sb.Append((char)r.Data1);
                    sb.Append((char)r.Data2);
                    sb.Append(_offsetResponse.Code);
                    sb.Append((char)_offsetResponse.Data1);
                    sb.Append((char)_offsetResponse.Data2);
                    int.TryParse(sb.ToString(), out retVal);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Query the agent for number of bins configured on the carousel
        /// </summary>
        public static int QueryCarouselBinCount(int zoneAddress, string comPort)
        {
            // The count is Data2 of the ']' reply from the zone; -1 when none arrives.
            OutboundCommand command = new OutboundCommand((char)'[', (byte)zoneAddress, (byte)'L');
            Response response = command.SendCommand(']', zoneAddress, comPort);

            if (response != null)
                return response.Data2;

            return -1;
        }

        /// <summary>
        /// Query the agent for the  address associated with a particular bin index
        /// </summary>
        public static int QueryCarouselBinAddress(int zoneAddress, int binIndex, string comPort)
        {
            OutboundCommand command =
                                           new OutboundCommand('-', zoneAddress, binIndex);
            // The bin index travels in data2; the address is Data2 of the 'a' reply.
            Response response = command.SendCommand('a', zoneAddress, comPort);
            if (response != null)
                return response.Data2;
            return -1;
        }

        /// <summary>
        /// Slots written by response handlers on the reading thread and polled by the calling
        /// method; they are shared by all calls.
        /// </summary>
        private static Response _stopResponse;
        private static Response _positionResponse;
        private static Response _offsetResponse;
        private static Response _assignResponse;

        /// <summary>
        /// common functionality for assigning a new zone address to a newly 
        /// discovered module
        /// </summary>
        public static int AssignModule(int newZoneAddress, string comPort)
        {
            _assignResponse = null;
            // Subscribed first so an 'i' reply parsed during any later read is captured into
            // _assignResponse.
            ResponseAdded += AssignResponseHandler;
            OutboundCommand getNewModuleCommand =
                                        new OutboundCommand('{', (byte)17, (byte)34);
            // Sends '{' with bytes 17 and 34 and waits for an 'i' reply from any zone.
            Response response = getNewModuleCommand.SendCommand('i', comPort);
            // No retry limit: reading goes on in one-second rounds, reusing the 'i' predicate
            // stored by SendCommand, until an 'i' reply has been captured.
            while (response == null)
            {
                MachineManager.OnLogEvent(getNewModuleCommand, "Null response...checking responses again");
                GetResponse(getNewModuleCommand, comPort, 1000, 1);
                response = _assignResponse;
            }
            MachineManager.OnLogEvent(getNewModuleCommand, "Changing zone {0} to zone {1}",response.Data1, newZoneAddress); 
            OutboundCommand assignNewModuleCommand =
                                         new OutboundCommand((byte)0, (byte)newZoneAddress, (byte)0, (byte)0, (byte)0);
            assignNewModuleCommand.SendCommand('i', comPort);
            // The returned zone is Data1 of the first 'i' reply.
            var theZone = response == null ? -1 : response.Data1;
            MachineManager.OnLogEvent(getNewModuleCommand, "SUCCESS: Changed zone {0} to zone {1}", theZone, newZoneAddress); 

            _assignResponse = null;
            return theZone;
        }

        private static void AssignResponseHandler(Response res, Response.ResponseEventArgs e)
        {
            MachineManager.OnDebugLogEvent(null, string.Format("Assign response handler: {0}, {1}", res, e));
            // Claims any 'i' reply regardless of zone.
            if (res.Code == 'i')
            {
                _assignResponse = res;
                e.Handled = true;
            }
        }

        /// <summary>
        /// command to open all bins at once
        /// </summary>
        public static void OpenLockers(int zoneAddress, string comPort)
        {
            var command = new OutboundCommand('[', zoneAddress, (byte)0);
            // Any ']' reply ends the wait; its content is discarded.
            command.SendCommand((char)']', comPort);
        }

        public static Response CloseCarouselDoor(int zoneAddress, string comPort)
        {
            var openMemberCarouselCommand = new OutboundCommand('+', zoneAddress, (byte)0);
            var response = openMemberCarouselCommand.SendCommand((char)'j', comPort);
            return response;
        }

        public static Response InspectCarousel(int zoneAddress, string comPort)
        {
            OutboundCommand setInspectionCommand = new OutboundCommand('"', zoneAddress, (byte)255);

            return setInspectionCommand.SendCommand('j', comPort);

        }

        public static Response GetInspectionStatus(int zoneAddress, string comPort)
        {
            OutboundCommand getInspectionStatusCommand = new OutboundCommand('n', zoneAddress, (byte)0);

            var response = getInspectionStatusCommand.SendCommand('j', comPort);

            return response;
        }

        public static List<int> DiscoverCarousel(int zoneAddress, string comPort)
        {
            // The bin count is Data2 of the '[', 'L' reply; each bin index from 1 to that count is
            // then queried with '-'.
            int binCount = new OutboundCommand('[', zoneAddress, 'L').SendCommand((char)']', comPort).Data2;

            List<int> result = new List<int>();

            for (int x = 1; x <= binCount; x++)
            {
                Response binResponse = new OutboundCommand('-', zoneAddress, x).SendCommand((char)'a', comPort);
                // Missing bin replies are stored as -1, so list position equals bin index minus
                // one.
                result.Add(binResponse != null ? (int)binResponse.Data2 : -1);
            }
            return result;

        }

        public override string ToString()
        {
            // Empty for commands built from raw bytes.
            return _rep;
        }
        #endregion
    }
}
