// The scale locker machine plug-in: lockers opened through the multi-open relay board, and bin quantities
// that follow the scales under the lockers. Issue and return open the bin's lockers; every
// AutoAdjustInterval minutes, while the doors are shut, a bin whose scale quantity differs from its
// stored quantity is set to the scale quantity in the local database.
using System;
using System.Threading;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

namespace ScaleLockerMachine
{
    /// <summary>
    /// Exposes one hardware object as an issue and return machine whose bin counts come from a
    /// timer rather than from the transactions. Initialize must run first: it starts the hardware
    /// and, from this crib's settings, the periodic scale check. Issue and Return only open
    /// lockers, and AdjustFromScales later writes the quantities the scales report.
    /// </summary>
    [FriendlyName("Scale Locker")]
    public class LockerScaleMachine : IMachine, IIssue, IReturn
    {
        /// <summary>
        /// Built with the machine and owned by it, so the HardwareInterface setter throws and
        /// Dispose releases it.
        /// </summary>
        private readonly LockerScaleMachineInterface _hardware = new LockerScaleMachineInterface();
        private Timer _adjustTimer;

        public IMachineHardwareInterface HardwareInterface
        {
            get { return _hardware; }
            set { throw new NotSupportedException(); }
        }

        public int Crib
        {
            get { return _hardware.Crib; }
            set { _hardware.Crib = value; }
        }

        public IssueMode MachineIssueMode
        {
            get { return IssueMode.Lock; }
        }

        public int CribType
        {
            get { return (int)Properties.Settings.Default.GetCribType(); }
        }

        public void Initialize()
        {
            _hardware.Initialize();
            var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, GetType());
            // Minutes to milliseconds, e.g. 5 becomes 300000; zero or less creates no timer, so no
            // automatic adjustment happens.
            int interval = settings.AutoAdjustInterval * 60000;
            if (interval > 0)
                _adjustTimer = new Timer(state => AdjustFromScales(), null, interval, interval);
        }

        /// <summary>
        /// The quantities are only logged; the stored count changes when the scales are next read.
        /// </summary>
        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            MachineManager.OnLogEvent(this, "Scale locker issue of {0} from {1}", quantity, cribBin);
            return _hardware.Open(cribBin);
        }

        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return false;
        }

        public bool Return(string bin, int returnQuantity)
        {
            MachineManager.OnLogEvent(this, "Scale locker return of {0} to {1}", returnQuantity, bin);
            return _hardware.Open(bin);
        }

        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        internal void AdjustFromScales()
        {
            // With a door open, this tick reads nothing and the next tick tries again.
            if (_hardware.IsDoorOpen())
                return;
            try
            {
                // Each entry pairs a bin key with its new scale quantity.
                foreach (var change in _hardware.GetChangedBinQuantities())
                {
                    var station = STATION.Get(change.Key);
                    MachineManager.OnLogEvent(this, "Scale locker adjusts {0} from {1} to {2}", change.Key, station.BinQuantity, change.Value);
                    station.SetBinQuantity(change.Value);
                    station.Save();
                }
            }
            catch (Exception ex)
            {
                // An exception ends this pass, while earlier bins stay saved and the timer keeps
                // running.
                MachineManager.OnLogEvent(this, "Scale locker automatic adjustment failed: {0}", ex.Message);
            }
        }

        public void Dispose()
        {
            // The timer goes first so that no new tick starts after the hardware is released.
            if (_adjustTimer != null)
                _adjustTimer.Dispose();
            _hardware.Dispose();
        }
    }
}
