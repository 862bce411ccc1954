using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;

namespace IdentixReader
{
    /// <summary>
    /// Talks to the reader over one serial port found by probing. "1" starts inventory and "0"
    /// stops it, and each hex tag line is reported as a single-tag list.
    /// </summary>
    public class IdentixRFIDReader : IRFIDTagReader, IDisposable
    {
        // see IRFIDTagReader for interface details.
        // Serial Port to communicate with the hardware device.
        private SerialPort _serialPort;

        public string ReaderName { get; set; }
        public string IpAddress { get; set; }
        public bool ReaderOk { get; set; }
        public bool SinglePassRead { get { return false; } }

        // Raised when the device reads tag data. The data is read asynchronously
        // on a separate thread if available.
        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;

        // Raised to log reader information.
        public event EventHandler<TagReaderEventArgs> ReaderEvent;

        // Not raised by this reader.
        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;

        // Called when the tag reader is disposed.
        public void Dispose()
        {
            if (_serialPort != null)
                _serialPort.Dispose();
        }

        public void DisposeLPR()
        {
            Dispose();
        }

        // Called with information that is useful for debugging. This can be the
        // firmware version of the device, or just a placeholder.
        public bool GetReaderInfo(out string info)
        {
            info = string.Empty;

            return true;
        }

        // Outputs the current power level of the reader. Most readers don't
        // do anything useful with this.
        public int GetTransmitPower()
        {
            // This is a fixed value. SetTransmitPower ignores its argument, so this never changes.
            return 23;
        }

        // This is called to initialize the reader when the program starts. It locates the serial port
        // the reader is attached to, starts the harvesting process and reports whether or not the
        // reader is ready.
        public bool Initialize()
        {
            MachineManager.OnLogEvent(typeof(IdentixRFIDReader), "Initializing IdentixRFIDReader");

            // Locate the identix reader's serial port
            _serialPort = DiscoverSerialPort();

            if (_serialPort == null)
                MachineManager.OnLogEvent(typeof(IdentixRFIDReader), "NO IDENTIX READER FOUND");

            // Power on the harvester loop
            StartHarvesting();

            // ReaderOk mirrors whether discovery found a port. With no port, StartHarvesting above
            // did nothing.
            ReaderOk = _serialPort != null;

            return _serialPort != null;
        }

        public static SerialPort DiscoverSerialPort()
        {
            MachineManager.OnLogEvent(typeof(IdentixRFIDReader), "Identix Reader Serial Port Discovery");

            SerialPort readerSerial = null;

            foreach (var portName in SerialPort.GetPortNames())
            {
                SerialPort port = null;

                try
                {
                    port = new SerialPort(portName, 115200);
                    port.Open();
                    // Timeouts are set after Open. A port that gives no line within 500 ms throws
                    // TimeoutException from ReadLine, and the catch below disposes that port.
                    port.ReadTimeout = 500;
                    port.WriteTimeout = 500;

                    if (port.IsOpen)
                    {
                        // Send a stop command to the harvester, see if it responds "Inventory stopped"
                        port.WriteLine("0");
                        var response = port.ReadLine();
                        // ReadLine splits on the default "\n" newline, so the reader's "\r\n"
                        // reply keeps its trailing "\r", and the expected text includes it.
                        if (string.Equals(response, "Inventory stopped\r", StringComparison.InvariantCultureIgnoreCase))
                        {
                            MachineManager.OnLogEvent(typeof(IdentixRFIDReader), "Identix Reader Serial Port Discovery - READER FOUND ON " + portName);
                            // The matching port stays open and is returned, so the caller owns it.
                            // The search stops at the first port that answers.
                            readerSerial = port;
                            break;
                        }

                        // A port that answers with other text is closed here, so only one port is
                        // ever held open.
                        port.Close();
                        port.Dispose();
                    }
                }
                catch
                {
                    if (port != null)
                        port.Dispose();
                }
            }

            return readerSerial;
        }

        // Call Basic Initialization function
        public bool InitializeLPR(System.Func<DateTime> timeGetter)
        {
            return Initialize();
        }

        // Instructs the reader to clear the tags it has currently collected. Not needed for this reader.
        public void PurgeTags()
        {
        }

        // Called to resume the tag sweep after it has been suspended with SuspendHarvesting.
        public void ResumeHarvesting()
        {
            StartHarvesting();
        }

        // Sets the power level of the reader. Not supported by this reader.
        public void SetTransmitPower(int someValue)
        {
        }

        // Instructs the reader to commence a tag harvest. This is called in initialization, and
        // thereafter used to resume harvesting.
        public void StartHarvesting()
        {
            if (_serialPort != null && _serialPort.IsOpen)
            {
                // Remove event handler first - this protects us from clearing floating handlers
                _serialPort.DataReceived -= _serialPort_DataReceived;
                // Removing the handler before adding it keeps exactly one subscription, even when
                // StartHarvesting runs again through ResumeHarvesting.
                _serialPort.DataReceived += _serialPort_DataReceived;
                SerialDataEvents.SerialDataPump.Start(_serialPort);

                MachineManager.OnLogEvent(typeof(IdentixRFIDReader), "Writing to serial port: 1");
                _serialPort.WriteLine("1"); // start harvesting
            }
        }

        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Only character events are handled. Eof events are ignored.
            if (e.EventType == SerialData.Chars) // Serial event received
            {
                // Each pass consumes one line, so several tags buffered together are each reported
                // in their own TagListChanged call.
                while (_serialPort.BytesToRead > 0) // Collect all tags
                {
                    // Trim drops the "\r" left by ReadLine. ToUpper lets lowercase hex pass IsHex,
                    // and tags are reported in uppercase.
                    string readTag = _serialPort.ReadLine().Trim().ToUpper();

                    MachineManager.OnLogEvent(typeof(IdentixRFIDReader), "Line read from serial port: " + readTag);

                    // Connected, data received, this tag is OK
                    if (!string.IsNullOrEmpty(readTag) && IsHex(readTag) && IsGoodLength(readTag) && (TagListChanged != null))
                        TagListChanged(this, new List<RFIDTagInfo> { new RFIDTagInfo(readTag) });
                }
            }
        }

        private static bool IsHex(string data)
        {
            // Only the characters 0-9 and A-F pass. All returns true for an empty string, which is
            // why the caller checks IsNullOrEmpty first.
            return data.Select(c => new { c, b = (byte)c })
                       .Select(b => b.b >= '0' && b.b <= '9' ||
                                    b.b >= 'A' && b.b <= 'F')
                       .All(x => x);
        }

        /// <summary>
        /// Each hex character carries 4 bits, so 96 / 4 = 24 characters is the minimum. For
        /// example, a 24-character EPC is accepted and a 20-character one is dropped.
        /// </summary>
        private static bool IsGoodLength(string data)
        {
            // Minimum tag length is 96 bits (24 characters). Ignore read data that is smaller than this.
            return data.Length >= 96/4;
        }

        public void StopHarvesting()
        {
            if (_serialPort != null && _serialPort.IsOpen)
            {
                // The handler is detached before the stop command is sent, so no line received
                // from then on is passed to TagListChanged until StartHarvesting attaches it
                // again.
                _serialPort.DataReceived -= _serialPort_DataReceived;
                _serialPort.WriteLine("0"); // stop harvesting
            }
        }

        // Suspend the harvesting process.
        public void SuspendHarvesting()
        {
            // For this version of code - just stop.
            StopHarvesting();
        }
    }
}
