using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Timers;

namespace CMGateHardware
{
    /// <summary>
    /// Contains information on GateReader comp object
    /// </summary>
    public class GateReader
    {
        /// <summary>
        /// Fires when a barcode approaches the gate. Message is the data on the barcode
        /// </summary>
        public event ScanMessageFiring ScanEvent;

        public delegate void ScanMessageFiring(string message);

        /// <summary>
        /// Microsoft data class for the COM port
        /// </summary>
        public SerialPort gatePort { get; set; }

        /// <summary>
        /// The current status of the reader as reported by the reader class
        /// </summary>
        public string ReaderStatus { get; set; }

        /// <summary>
        /// Periodically closes and reopens the same port to recover a reader that has stopped
        /// delivering data.
        /// </summary>
        private System.Timers.Timer COMResetTimer { get; set; }

        /// <summary>
        /// Keeps a port reset from closing the port while a scan is being read.
        /// </summary>
        private readonly object portLock = new object();

        /// <summary>
        /// Constructs a gate reader
        /// </summary>
        /// <param name="sp">SerialPort to use for RS232 communications</param>
        /// <param name="resubscribeTime">Time between port resets</param>
        public GateReader(SerialPort sp, int resubscribeTime)
        {
            COMResetTimer = new Timer();

            // Zero or negative turns off periodic port resets; the timer is created but never
            // started.
            if (resubscribeTime > 0)
            {
                COMResetTimer.AutoReset = true;
                COMResetTimer.Elapsed += COMResetTimer_Elapsed;
                COMResetTimer.Interval = resubscribeTime;

                COMResetTimer.Start();

            }

            try
            {
                this.gatePort = sp;
                // Subscribed before Open so no data arriving right after opening is missed.
                this.gatePort.DataReceived += new SerialDataReceivedEventHandler(gatePort_DataReceived);

                gatePort.Open();
                SerialDataEvents.SerialDataPump.Start(gatePort);
                ReaderStatus = "Ready";
            }
            catch (Exception e)
            {
                ReaderStatus = string.Format("Initilization failed: {0}", e.Message);
            }
        }

        void COMResetTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ChangeCOMPort(this.gatePort.PortName);
        }

        void gatePort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // A time budget in milliseconds to wait for the end of the scan.
            int timeout = 2000;

            StringBuilder sb = new StringBuilder();

            lock (portLock)
            {
                if (!this.gatePort.IsOpen)
                {
                    return;
                }

                Stopwatch waited = Stopwatch.StartNew();
                while (!sb.ToString().EndsWith("\r\n") && waited.ElapsedMilliseconds < timeout)
                {
                    if (this.gatePort.BytesToRead > 0)
                    {
                        sb.Append(this.gatePort.ReadExisting());
                    }
                }
            }

            string newScan = sb.ToString();

            // Status is only updated when someone is listening; the scan is otherwise discarded.
            if (ScanEvent != null)
            {
                ReaderStatus = string.Format("Value \"{0}\" scanned @ {1}", newScan, DateTime.Now);
                ScanEvent.Invoke(newScan);
            }
        }

        public void ChangeCOMPort(string newCom)
        {
            lock (portLock)
            {
                ChangeCOMPortLocked(newCom);
            }
        }

        private void ChangeCOMPortLocked(string newCom)
        {
            if (gatePort != null && gatePort.IsOpen)
            {
                gatePort.Close();
            }

            // Unsubscribed before reopening so a repeat call or the reset timer never attaches the
            // handler twice.
            gatePort.DataReceived -= gatePort_DataReceived;

            gatePort.PortName = newCom;
            try
            {
                gatePort.Open();
                // Only resubscribed when Open succeeds; after a failure the reader stays deaf
                // until the next successful change or reset.
                gatePort.DataReceived += gatePort_DataReceived;
                SerialDataEvents.SerialDataPump.Start(gatePort);
            }
            catch (Exception e)
            {
                ReaderStatus = string.Format("Initilization failed: {0}", e.Message);
            }
        }
    }
}
