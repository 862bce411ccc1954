/*
 * Reports a battery charge read over a serial port. Initialize opens the port at 115200 baud, 8
 * data bits, no parity and one stop bit, then wires up a data handler and two timers. Each
 * received message is trimmed and read until it holds at least four characters; its third and
 * fourth characters are parsed as the charge, and a changed value is stored and raised through
 * BatteryChargeChanged. A five-second repeating timer reopens the port when it is closed, and a
 * fifteen-second one-shot timer spaces those reopen attempts apart.
 */
using System;
using System.IO.Ports;
using System.Timers;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using Timer = System.Timers.Timer;

namespace AccuDrawerCAHardware
{
    public class ADBatteryMonitor : IBatteryMonitor
    {
        /// <summary>
        /// Set whenever a reading parses, whether or not the value changed.
        /// </summary>
        private DateTime _lastBatteryReportTime = DateTime.MinValue;

        /// <summary>
        /// NaN compares unequal to every value, so the first parsed reading always raises
        /// BatteryChargeChanged, and GetCurrentCharge returns NaN until then.
        /// </summary>
        private double _lastBatteryChargeValue = double.NaN;
        
        private Timer ComStatusTimer;
        private Timer ComReinitTimer;

        /// <summary>
        ///     Serial Port that is communicating with the current battery monitor.
        /// </summary>
        private SerialPort _port;

        /// <summary>
        /// Cleared while a reopen attempt is cooling down; the reinit timer sets it back after 15
        /// s.
        /// </summary>
        private bool CanReinitializeCom { get; set; }

        public string BatteryId { get; set; }

        public event EventHandler<BatteryChargeChangedEventArgs> BatteryChargeChanged;

        private void OnBatteryChargeChanged(double newValue)
        {
            BatteryChargeChanged?.Invoke(this, new BatteryChargeChangedEventArgs() {BatteryId = BatteryId, NewValue = newValue});
        }


        public string ComPort { get; set; }

        public bool BatteryEnabled
        {
            get { return true; }
        }

        public double GetCurrentCharge()
        {
            return _lastBatteryChargeValue;
        }

        public void Initialize()
        {
            // The port name doubles as the battery identifier carried in every change event.
            BatteryId = ComPort;

            // With no port name, nothing is opened and both timers stay null, which the null
            // checks in Dispose allow for.
            if (!string.IsNullOrEmpty(ComPort))
            {
                _port = new SerialPort(ComPort, 115200, Parity.None, 8, StopBits.One);
                _port.DataReceived += _port_DataReceived;
                _port.Open();
                SerialDataEvents.SerialDataPump.Start(_port);

                ComStatusTimer = new Timer(5000)
                {
                    AutoReset = true
                };
                ComStatusTimer.Elapsed += ComStatusTimer_Elapsed;
                ComStatusTimer.Start();
                
                // One-shot rather than repeating, so each reopen attempt starts exactly one
                // cooldown.
                ComReinitTimer = new Timer(15000)
                {
                    AutoReset = false
                };
                ComReinitTimer.Elapsed += ComReinitTimer_Elapsed;

                CanReinitializeCom = true;
            }
        }

        void ComReinitTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            CanReinitializeCom = true;
        }

        void ComStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Reopening happens only on a status tick after the 15 s cooldown has ended, so
            // attempts come roughly 15 to 20 s apart.
            if (!_port.IsOpen && CanReinitializeCom)
            {
                MachineManager.OnLogEvent(this, "Re-initializing Battery Monitor on {0}", _port.PortName);
                CanReinitializeCom = false;
                ComReinitTimer.Start();
                _port.Open();
            }
        }

        void _port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            var data = _port.ReadExisting();

            data = data.Trim();

            while (data.Length < 4)
            {
                data += _port.ReadExisting();
                data = data.Trim();
            }

            double chargeValue;

            // Only the characters at index 2 and 3 form the value: trimmed input "AB57" yields
            // "57", parsed as 57. When they do not parse, the reading is dropped and neither the
            // time nor the charge is updated.
            if (double.TryParse(string.Format("{0}{1}", data[2], data[3]), out chargeValue))
            {
                _lastBatteryReportTime = DateTime.Now;

                if (_lastBatteryChargeValue != chargeValue)
                {
                    _lastBatteryChargeValue = chargeValue;
                    OnBatteryChargeChanged(chargeValue);
                }
            }
        }


        public void Dispose()
        {
            ComStatusTimer?.Dispose();
            ComReinitTimer?.Dispose();
            if (_port != null)
            {
                _port.Dispose();
            }
        }
    }
}
