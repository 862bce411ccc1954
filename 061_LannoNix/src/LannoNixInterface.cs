/*
 * Drives one crib's carousel and locker hardware over a serial port through the static
 * OutboundCommand layer. Initialize must run first: it loads the crib's settings, opens the port,
 * sets module LEDs, subscribes to command responses, polls firmware for every zone and schedules a
 * daily calibration. The firmware map filled by QueryStatus decides which carousels can be
 * auto-calibrated or excluded. The two exclusion lists form a two-step path: a first AddToExcluded
 * puts a carousel in the lobby list, and a second moves it to ExcludedCarousels and logs a
 * critical failure. A ComPort of "DEBUG" makes vend and open calls succeed without touching
 * hardware.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace LannoNix
{
    /// <summary>
    /// This class communicates with, and has knowledge about, the hardware to which it is a liason.
    /// </summary>
    public class LannoNixInterface : IMachineHardwareInterface, IShowCheckoutItems, IVendSelection, IOpenable, IDoorSwitch
    {
        /// <summary>
        /// Settings for this crib, loaded in Initialize and read later by the response handler.
        /// </summary>
        private Properties.Settings _mySettings;

        /// <summary>
        /// Created by StartCalTimer and released in Dispose.
        /// </summary>
        private Timer _calTimer;

        /// <summary>
        /// Carousels excluded once; a second AddToExcluded for a carousel in this list escalates it
        /// to ExcludedCarousels.
        /// </summary>
        public List<int> _excludedLobby = new List<int>();

        public const int NEXSECONDCHANCEDELTA = 20;
        public const int NEXMAXSLOT = 56;

        /// <summary>
        /// Firmware version per zone, filled by QueryStatus; a zone missing from the map counts as
        /// neither calibratable nor door-closable.
        /// </summary>
        private Dictionary<int, byte> _firmwareVersions = new Dictionary<int, byte>();


        /// <summary>
        /// Helper and Crib must be set before Initialize, which uses Crib to look up settings and
        /// Helper to list zones.
        /// </summary>
        public LannoNixInterface()
        {
            this.ExcludedCarousels = new List<int>();
        }
        internal IObtabexHelper Helper { get; set; }
        internal int Crib { get; set; }

        public string ComPort { get; private set; }
        public event HardwareEventHandler ReportStatus;

        public void Initialize()
        {
            MachineManager.OnLogEvent(this, "Getting port settings for my crib: {0}", this.Crib);

            _mySettings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(this.Crib, typeof(ObtabexMachine));

            // A missing port setting falls back to "DEBUG", which switches DebugMode on.
            this.ComPort = _mySettings.ComPort ?? ("DEBUG");
            int ackTimeout = _mySettings.CommandTimeout;

            OutboundCommand.InitializePort(ComPort.ToUpper(), ackTimeout, this.Crib);

            if (this.Helper != null)
            {
                foreach (int zone in this.Helper.GetZoneList(this.Crib))
                {
                    // Lockers and carousels have separate light flags, and the zone's kind picks
                    // which one applies.
                    if (this.Helper.IsLockerZone(Crib, zone) ? _mySettings.LockerLightsOn : _mySettings.CarouselLightsOn)
                    {
                        OutboundCommand.TurnOnModuleLED(zone, this.ComPort);
                    }
                    else
                    {
                        OutboundCommand.TurnOffModuleLED(zone, this.ComPort);
                    }
                }
            }

            // The handler reads _mySettings, so it is attached only after the settings are loaded
            // above.
            OutboundCommand.ResponseAdded += OutboundCommand_ResponseAdded;

            // An empty bin polls firmware for every zone, so _firmwareVersions is filled before
            // FullAutoCalibrate checks it.
            QueryStatus(string.Empty);

            if (!string.IsNullOrEmpty(_mySettings.DailyCalibrationTime))
            {
                int interval = -1;
                DateTime dtInterval = DateTime.MinValue;

                // An integer is taken as an hour, so "3" schedules 03:00; otherwise any parseable
                // date/time supplies its time of day. If neither parses, no timer is created, but
                // the calibration below still runs once.
                if (int.TryParse(_mySettings.DailyCalibrationTime, out interval))
                {
                    StartCalTimer(new DateTime(1, 1, 1, interval, 0, 0));
                }
                else if (DateTime.TryParse(_mySettings.DailyCalibrationTime, out dtInterval))
                {
                    StartCalTimer(dtInterval);
                }
            }

            FullAutoCalibrate();
        }

        /// <summary>
        /// Delays the first run until the next occurrence of the time of day, then repeats every 24
        /// hours. Example: target 03:00 at 22:00 becomes 27:00, minus 22:00 gives a 5-hour delay.
        /// </summary>
        private void StartCalTimer(DateTime time)
        {
            TimeSpan targetTime = time.TimeOfDay;
            TimeSpan now = DateTime.Now.TimeOfDay;
            if (now > targetTime)
            {
                targetTime = targetTime.Add(TimeSpan.FromDays(1));
            }
            targetTime = targetTime.Subtract(now);

            // The instance is passed as the timer state, and the callback runs on a thread-pool
            // thread.
            _calTimer = new System.Threading.Timer(state => ((LannoNixInterface)state).FullAutoCalibrate(), this, (int)targetTime.TotalMilliseconds, 1000 * 60 * 60 * 24);
        }

        /// <summary>
        /// Starts calibration of each calibratable carousel on the thread pool, pausing 2 seconds
        /// between starts, so the caller blocks about 2 seconds per carousel. The progress bar is
        /// stopped once every calibration has been started, not when they finish.
        /// </summary>
        internal void FullAutoCalibrate()
        {
            if (this.Helper != null)
            {
                foreach (int zone in this.Helper.GetZoneList(this.Crib))
                {
                    if (!this.Helper.IsLockerZone(this.Crib, zone) && IsCalibratableCarousel(zone))
                    {
                        ValviVik.ATR.BOL.ATRLiteManager.Global.StartIndefiniteProgressBar(string.Format("Calibrating carousel {0}", zone));
                        ThreadPool.QueueUserWorkItem(state => OutboundCommand.AutoCalibrateCarousel(zone, this.ComPort.ToUpper()));
                        Thread.Sleep(2000);
                    }
                }
                ValviVik.ATR.BOL.ATRLiteManager.Global.StopeIndefiniteProgressBar();
            }
        }

        /// <summary>
        /// With an empty bin, the result reflects only the last zone polled, because each iteration
        /// overwrites status; no zones gives Unknown. With a bin, the carousel status of its zone
        /// maps Acknowledge or Ok to Available, rotating to MustWait, and anything else to Unknown.
        /// </summary>
        public HardwareStatus QueryStatus(string cribBin)
        {
            HardwareStatus status = HardwareStatus.Unknown;
            if (string.IsNullOrEmpty(cribBin))
            {
                foreach (var zone in this.Helper != null ? this.Helper.GetZoneList(this.Crib) : Enumerable.Empty<int>())
                {
                    if (!_firmwareVersions.ContainsKey(zone))
                    {
                        // Seeds 33 only for zones not yet seen. A zone that answers 0 keeps its
                        // earlier or seeded value and so stays calibratable.
                        _firmwareVersions[zone] = 33;
                    }
                    byte firmware = OutboundCommand.QueryFirmwareVersion(zone, this.ComPort);
                    if (firmware != 0)
                    {
                        _firmwareVersions[zone] = firmware;
                        status = HardwareStatus.Available;
                    }
                    else
                    {
                        status = HardwareStatus.Unknown;
                    }
                }
            }
            else
            {
                Response.ResponseType carStatus = OutboundCommand.GetCarouselStatus(this.GetZoneFromCribBin(cribBin), this.ComPort);
                if ((carStatus == Response.ResponseType.Acknowledge) || (carStatus == Response.ResponseType.Ok))
                {
                    status = HardwareStatus.Available;
                }
                else if (carStatus == Response.ResponseType.CarouselRotating)
                {
                    status = HardwareStatus.MustWait;
                }
                else
                {
                    status = HardwareStatus.Unknown;
                }
            }

            return status;
        }

        public void Dispose()
        {
            // The timer is stopped before the port is released, so no scheduled calibration fires
            // on a closed port.
            if (_calTimer != null) { _calTimer.Dispose(); _calTimer = null; }
            OutboundCommand.DisposePort(this.ComPort);
        }

        internal bool DebugMode
        {
            get
            {
                return "DEBUG".Equals(this.ComPort, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// hardwareAddress must be a string. The result is true only when the command reaches Done
        /// with no error message; any error message is reported to the machine manager and forces
        /// false.
        /// </summary>
        public object VendSelection(object hardwareAddress)
        {
            if (DebugMode)
            {
                return true;
            }
            HardwareOpenCommand command = new HardwareOpenCommand((string)hardwareAddress);
            command.WaitForClose = false;
            command.Execute();
            bool success = command.CurrentState == CommandState.Done;
            if (!string.IsNullOrEmpty(command.ErrorMessage))
            {
                string message = command.ErrorMessage;
                MachineManager.GlobalManager.OnMachineError(message, command.ErrorDetails, new Exception(command.ErrorDetails));
                success = false;
            }
            return success;
        }


        /// <summary>
        /// Carousels already in ExcludedCarousels are ignored. First call: the carousel joins the
        /// lobby and is recalibrated, and a failed calibration recurses into the escalation branch.
        /// Second call: it leaves the lobby, joins ExcludedCarousels if its firmware allows, and a
        /// critical failure is logged.
        /// </summary>
        public void AddToExcluded(int carousel)
        {
            if (!this.ExcludedCarousels.Contains(carousel))
            {
                if (_excludedLobby.Contains(carousel))
                {
                    this.RemoveFromExcluded(carousel);
                    if (IsExcludableCarousel(carousel))
                    {
                        this.ExcludedCarousels.Add(carousel);
                    }
                    CriticalFailure(carousel);
                }
                else
                {
                    this.RemoveFromExcluded(carousel);
                    _excludedLobby.Add(carousel);
                    // A carousel whose firmware cannot calibrate stays in the lobby, and this call
                    // does not escalate it.
                    if (IsCalibratableCarousel(carousel) && !OutboundCommand.AutoCalibrateCarousel(carousel, this.ComPort))
                    {
                        AddToExcluded(carousel);
                    }
                }
            }
        }

        private bool IsCalibratableCarousel(int carousel)
        {
            // Requires firmware 33 or higher, excluding 0x32.
            return _firmwareVersions.ContainsKey(carousel) && _firmwareVersions[carousel] >= 33 && _firmwareVersions[carousel] != 0x32;
        }

        internal bool IsCarouselDoorClosable(int carousel)
        {
            // Same rule as calibration, but with a floor of 36.
            return _firmwareVersions.ContainsKey(carousel) && _firmwareVersions[carousel] >= 36 && _firmwareVersions[carousel] != 0x32;
        }

        private bool IsExcludableCarousel(int carousel)
        {
            return IsCalibratableCarousel(carousel);
        }

        private void CriticalFailure(int carousel)
        {
            // The crib and carousel fill the {0} and {1} placeholders of the message.
            ValviVik.ATR.BOL.EventLogger.Log("Crib {0} Carousel {1} is experiencing hardware failures and may need further service", ValviVik.CribMaster.Data.EventLogTypes.Hardware, "PROSTOCK", this.Crib.ToString(), this.Crib, carousel);
        }

        public void ClearExcluded()
        {
            this._excludedLobby.Clear();
            this.ExcludedCarousels.Clear();
        }

        public void RemoveFromExcluded(int carousel)
        {
            this._excludedLobby.RemoveAll(i => i == carousel);
            this.ExcludedCarousels.RemoveAll(i => i == carousel);
        }

        internal List<int> ExcludedCarousels { get; private set; }

        /// <summary>
        /// A 'w' response turns the LED back on for the carousel zone in Data1 when carousel lights
        /// are enabled. A '}' response with Data2 equal to 1 clears every exclusion of that zone
        /// and marks the response handled.
        /// </summary>
        private void OutboundCommand_ResponseAdded(Response arg1, Response.ResponseEventArgs arg2)
        {
            if (_mySettings.CarouselLightsOn && arg1.Code == 'w' && _mySettings.CarouselLightsOn && !this.Helper.IsLockerZone(this.Crib, arg1.Data1))
            {
                OutboundCommand.TurnOnModuleLED(arg1.Data1, this.ComPort);
            }
            if (arg1.Code == '}')
            {
                if (arg1.Data2 == 1)
                {
                    RemoveFromExcluded(arg1.Data1);
                    arg2.Handled = true;
                }
            }
        }


        /// <summary>
        /// Takes the first dash-separated part of the bin. A bin of "3-12" gives zone 3, and a
        /// non-numeric first part gives 0, because TryParse writes 0 on failure.
        /// </summary>
        public int GetZoneFromCribBin(string cribBin)
        {
            string[] hardwareAddress = (string[])this.GetHardwareAddressFromCribBin(cribBin);
            int zone = -1;
            if (hardwareAddress.Length > 0)
            {
                int.TryParse(hardwareAddress[0], out zone);
            }
            return zone;
        }

        public object GetHardwareAddressFromCribBin(string cribBin)
        {
            return LannoNixInterface.StaticGetHardwareAddressFromCribBin(cribBin);
        }

        public static object StaticGetHardwareAddressFromCribBin(string cribBin)
        {
            string bin = ValviVik.ATR.MachineManagement.Utilities.BinOf(cribBin);
            return bin.Split('-');
        }

        /// <summary>
        /// The crib bin itself is passed to VendSelection, which hands it to HardwareOpenCommand.
        /// </summary>
        public bool Open(string cribBin)
        {
            if (DebugMode)
            {
                return true;
            }
            return (bool)this.VendSelection(cribBin);
        }

        /// <summary>
        /// Returns false when Helper is unset. Otherwise it sends an open-lockers command to every
        /// zone and returns true without checking the replies.
        /// </summary>
        public bool OpenAll()
        {
            if (Helper == null)
            {
                return false;
            }
            if (DebugMode)
            {
                return true;
            }
            foreach (int zone in this.Helper.GetZoneList(this.Crib))
            {
                OutboundCommand.OpenLockers(zone, this.ComPort);
            }
            return true;
        }

        public int NumberOfOpenables
        {
            // Recounts the zones on each read, and Helper must be set.
            get { return this.Helper.GetZoneList(this.Crib).Count(); }
        }

        public enum SpinDirection
        {
            Clockwise = 0,
            CounterClockwise = 1,
            NoSpin = 2
        }

        #region IDoorSwitch Members

        public event Action<SwitchState> DoorSwitch;

        /// <summary>
        /// Always reports the door as closed, without querying hardware.
        /// </summary>
        public bool IsDoorOpen()
        {
            return false;
        }

        #endregion
    }
}
