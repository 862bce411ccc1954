/*
 * Drives a 24-locker cabinet that combines relay-board locks with a door switch and serial scales,
 * so bins can be opened and their stock counted by weight. Initialize loads per-crib settings and
 * opens the lock board and the switch. Unless the scale port is set to DEBUG, it also probes two
 * scale boards, and their answers fill the table of known scales. Each bin maps to a board address
 * and channel through its starting locker and join count, and that table decides which bins
 * GetChangedBinQuantities reweighs. Quantities come from weight divided by unit weight; serialized
 * bins are held to zero or one and checked against a return-weight tolerance.
 */
using Csla.WORMapper;
using CABoardInterface;
using WeighStationMachine;
using System.IO.Ports;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Data;
using System.Windows.Forms;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CommonResources;
using ValviVik.ATR.Machines;

namespace ScaleLockerMachine
{
    /// <summary>
    /// Machine         : Locker &amp; Scale Machine
    /// </summary>
    public class LockerScaleMachineInterface : IMachineHardwareInterface, IShowCheckoutItems, IDoorSwitch, IOpenable
    {
        private Properties.Settings _settings;
        private CABoardMultiOpen _board;
        private LockerDoorSwitch _switch;
        /// <summary>
        /// Maps each scale board address that answered discovery to the channel weights it first
        /// reported. Its keys and channels are the only scales treated as present, and it stays
        /// empty in debug mode.
        /// </summary>
        private Dictionary<string, Dictionary<int, double>> _allScales = new Dictionary<string, Dictionary<int, double>>();
        internal SerialPort _scalePort;
        private bool _isDebug;
        /// <summary>
        /// Board address of the first twelve lockers; the next twelve use the following address.
        /// Both are written as four digits, so 101 becomes "0101".
        /// </summary>
        public const int STARTINGBOARD = 101;

        #region IMachineHardwareInterface Members

        public int Crib { get; set; }

        public int NumberOfOpenables { get { return 24; } }

        public event HardwareEventHandler ReportStatus;
        public event Action<SwitchState> DoorSwitch;
        /// <summary>
        /// Forces the hardware to release all of its resources and clean up
        /// </summary>
        public void Dispose()
        {
            // Only the lock board and door switch are released, and each only if Initialize
            // created it.
            if (_board != null)
                _board.Dispose();
            if (_switch != null)
                _switch.Dispose();
        }

        /// <summary>
        /// Hardware should get itself ready to go
        /// </summary>
        public void Initialize()
        {
            // Settings are read first because the lock board, the switch and the scale port all
            // take their ports from them.
            _settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(this.Crib, this.GetType());
            _board = new CABoardMultiOpen(_settings.LockComPort, 38400);
            _switch = new LockerDoorSwitch();
            _switch.ComPort = _settings.SwitchComPort;
            // The handler is attached before the switch is initialized, so state changes it raises
            // from then on pass to this object's DoorSwitch event.
            _switch.DoorSwitch += _switch_DoorSwitch;
            _switch.Initialize();

            if (string.Equals("DEBUG", _settings.ScaleComPort, StringComparison.InvariantCultureIgnoreCase))
            {
                // In debug mode no scale port is opened and discovery is skipped, so no bin has a
                // known scale and GetWeight returns NaN.
                _isDebug = true;
            }
            else
            {
                _scalePort = WeighStationMachineInterface.GetPort(_settings.ScaleComPort);
                ScaleDiscovery();
            }
        }

        /// <summary>
        /// Probes the two fixed board addresses and records a board only when it returns a
        /// non-empty model number. Any exception is swallowed so the other address is still tried.
        /// </summary>
        private void ScaleDiscovery()
        {
            foreach (string boardAddress in new string[]{"0101", "0102"})
            {
                try
                {
                    var command = new ScaleCommand(_scalePort);
                    var response = command.RequestModelNumber(boardAddress);
                    if (!string.IsNullOrEmpty(response))
                    {
                        // The first read of every channel is stored. The final delegate supplies
                        // negative infinity, the value this class treats as a failed read.
                        var result = command.RequestAllWeight(boardAddress, (s, i) => true, 0, 10, (s, i) => ScaleSize.GRAM, 1, false, (s, i) => double.NegativeInfinity);
                        _allScales.Add(boardAddress, result);
                    }
                }
                catch { }
            } 
        }

        /// <summary>
        /// Returns null when the bin has no unit weight or the scale gives no weight. Callers must
        /// check before using the result.
        /// </summary>
        internal BinQuantityWithWeight GetBinQuantityAndWeight(string cribBin)
        {
            // The scale address is derived from the bin's locker layout and is not checked against
            // the discovered scales.
            var scale = GetScaleInfoForCribBin(cribBin);
            var bin = STATION.Get(cribBin);
            if (bin.UnitWeight.HasValue)
            {
                var command = new ScaleCommand(_scalePort);
                var status = ScaleCommand.WeightStatus.UNKNOWN;
                var weight = command.RequestWeight(scale.Item1, scale.Item2, ref status, 3, 5, ScaleSize.GRAM, Crib, false, (s, i) => double.NegativeInfinity);
                // Negative infinity is the fallback passed to RequestWeight, so both it and NaN
                // mean there is no usable reading.
                if (double.IsNegativeInfinity(weight) || double.IsNaN(weight))
                {
                    MachineManager.OnLogEvent(this, "Unable to determine quantity! Unable to read weight from Scale " + cribBin);
                    return null;
                }
                var qty = CalculateScaleQuantity(bin, weight);
                return new BinQuantityWithWeight { Quantity = qty, Weight = weight };
            }
            MachineManager.OnLogEvent(this, "Unable to determine quantity! No unit weight is set for Scale " + cribBin);
            return null;
        }

        /// <summary>
        /// Returns NaN in debug mode or when the read gives NaN. A NaN read is also reported
        /// through the global machine error handler along with the scale status.
        /// </summary>
        public double GetWeight(string id, int channel, bool calcOffset)
        {
            if (!_isDebug)
            {
                MachineManager.OnLogEvent(this, "Attempting to retrieve weight for scale id {0} channel {1}", id, channel);
                var command = new ScaleCommand(_scalePort);
                var s = ScaleCommand.WeightStatus.UNKNOWN;
                // The over-capacity handler is attached only for this one read and removed right
                // after, so the per-call command object keeps no subscription.
                command.OverCapacity += Command_OverCapacity;
                var weight = command.RequestWeight(id, channel, ref s, 0, 5, ScaleSize.GRAM, Crib, calcOffset, (st, i) => double.MinValue);
                command.OverCapacity -= Command_OverCapacity;
                if (!double.IsNaN(weight))
                    return weight;
               MachineManager.GlobalManager.OnMachineError(string.Format(ATRMessage.Unable_to_get_weight_from_scale_0_1_STATUS_2, id, channel, s.ToString()), new Exception("Unable to get weight"));
            }

            return double.NaN;
        }

        private void Command_OverCapacity(string arg1, int arg2, double arg3)
        {
            //Overcapacity
        }

        private void _switch_DoorSwitch(SwitchState obj)
        {
            if (DoorSwitch != null)
                DoorSwitch(obj);
        }

        /// <summary>
        /// The bin argument is not used; the status depends only on the shared door switch.
        /// </summary>
        public HardwareStatus QueryStatus(string cribBin)
        {
            var isOpen = IsDoorOpen();
            if (!isOpen)
            {
                return HardwareStatus.DoorClosed;
            }
            else
                return HardwareStatus.OK;
        }

        public bool IsDoorOpen()
        {
            return _switch.IsDoorOpen();
        }
        #endregion

        /// <summary>
        /// Runs lazily: scales are read and bins checked only when the result is enumerated, and
        /// again on each new enumeration. It yields a bin and its scale quantity when that differs
        /// from the stored quantity.
        /// </summary>
        internal IEnumerable<KeyValuePair<string, int>> GetChangedBinQuantities()
        {
            //load all bins
            var allBoardWeights = new Dictionary<string, Dictionary<int, double>>();
            // Every discovered board is reread in full, so the loop below looks up weights instead
            // of querying each bin.
            foreach (var boardAddress in _allScales.Keys)
            {
                var command = new ScaleCommand(_scalePort);
                command.OverCapacity += Command_OverCapacity;
                var result = command.RequestAllWeight(boardAddress, (s, i) => true, 3, 5, (s, i) => ScaleSize.GRAM, Crib, false, (s, i) => -0.1);
                command.OverCapacity -= Command_OverCapacity;
                allBoardWeights.Add(boardAddress, result);
            }
            var stations = STATION.GetReadOnlyList("Crib={0} and unitweight is not null", "CRIBBIN", this.Crib);
            foreach (var b in stations)
            {
                if (ScaleExistsForBin(b.CribBin))
                {
                    if (b.UnitWeight.HasValue)
                    {
                        var info = GetScaleInfoForCribBin(b.CribBin);
                        // The board key is present because ScaleExistsForBin only passes bins
                        // whose board came from discovery, which is also the key set here. The
                        // channel may still be missing from this read.
                        if (allBoardWeights[info.Item1].ContainsKey(info.Item2))
                        {
                            var scaleWeight = allBoardWeights[info.Item1][info.Item2];
                            var scaleQty = CalculateScaleQuantity(b, scaleWeight);
                            if (scaleQty == b.BinQuantity)
                            {
                                // An unchanged quantity is skipped unless the bin is serialized
                                // and its first serial ID has the FAKE_RETURNED status, in which
                                // case the quantity is still yielded.
                                if (!b.IsSerialized || b.SerialIDCollection.FirstOrDefault() == null || b.SerialIDCollection.FirstOrDefault().Status != (int)SerialIDStatusType.FAKE_RETURNED)
                                    continue;
                            }
                            // A serialized bin that reads zero is yielded without the tolerance
                            // check.
                            if (b.IsSerialized && scaleQty > 0) //serialized bins only get quantities changed if a qty is reported
                            {
                                //ensure the weight is within unit weight tolerance
                                if (!CheckThreshold(scaleWeight, b.UnitWeight.GetValueOrDefault(0)))
                                {
                                    MachineManager.OnLogEvent(this, 
                                        "Skipping automatic adjustment for bin " + b.CribBin + " - " 
                                        + string.Format("threshold {0} exceeded (Weight = {1} / Unit Weight = {2})", ConvertThresholdSetting(_settings.ReturnWeightThreshold), scaleWeight, b.UnitWeight));
                                    continue;
                                }
                            }
                            yield return new KeyValuePair<string, int>(b.CribBin, scaleQty);
                        }
                        else
                        {
                            MachineManager.OnLogEvent(this, "Skipping automatic adjustment for bin {0} - unable to read weight from scale {1}:{2}", b.CribBin,info.Item1,info.Item2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rounds weight divided by unit weight with Math.Round's default round-to-even rule. At 10
        /// g per unit, 25.4 g gives 2.54 and so 3, while 25 g gives 2.5 and so 2. Non-serialized
        /// bins may come out negative; serialized bins are clamped to 0 or 1.
        /// </summary>
        private int CalculateScaleQuantity(STATION cribBin, double weight)
        {
            int reportedQty = (int)Math.Round(weight / (double)cribBin.UnitWeight.Value);
            MachineManager.OnLogEvent(this, string.Format("Scale {0} detected quantity {1} : (Weight = {2} / Unit Weight = {3})", cribBin.CribBin, reportedQty, weight, cribBin.UnitWeight.Value));
            if (cribBin.IsSerialized)
            {
                if (reportedQty > 1)
                    reportedQty = 1; //cap serialized bins at 1
                else if (reportedQty < 0) 
                    reportedQty = 0; //make sure the qty is 0 or greater
                MachineManager.OnLogEvent(this, string.Format("Serialized bin {0} reporting quantity '{1}'", cribBin, reportedQty));
            }
            return reportedQty;
        }

        internal bool ScaleExistsForBin(string cribBin)
        {
            // True only if the derived board was found in discovery and its first read contained
            // the derived channel.
            var details = GetScaleInfoForCribBin(cribBin);
            return details != null && _allScales.ContainsKey(details.Item1) && _allScales[details.Item1].ContainsKey(details.Item2);
        }

        /// <summary>
        /// Works from the zero-based index of the bin's last joined locker, with twelve lockers per
        /// board and two per channel. For StartingLocker 3 and Joined 2, i is 3, giving board
        /// "0101" and channel 1. StartingLocker 13 with Joined 1 gives i of 12, board "0102" and
        /// channel 0.
        /// </summary>
        internal Tuple<string, int> GetScaleInfoForCribBin(string cribBin)
        {
            var b = new BinOpenInfo(cribBin);
            var i = b.StartingLocker + b.Joined - 1;
            i--;
            var boardAddress = string.Format("{0:0000}", STARTINGBOARD + (i / 12));
            var channel = (i % 12) / 2;
            return Tuple.Create(boardAddress, channel);
        }

        /// <summary>
        /// Expects a List&lt;int&gt; of zero-based lock indices and, after opening them, returns
        /// the door switch state boxed as an object. It returns false when the board was never
        /// created or the address is another type.
        /// </summary>
        public object VendSelection(object hardwareAddress)
        {
            var address = hardwareAddress as List<int>;
            if (_board != null && address != null)
            {
                _board.OpenMultiple(address, 500);
                return _switch.IsDoorOpen();
            }
            return false;
        }

        /// <summary>
        /// Opens Joined times Grouped consecutive locks, starting at the zero-based form of
        /// StartingLocker. For StartingLocker 3, Joined 2 and Grouped 1, the locks are 2 and 3. The
        /// cast relies on VendSelection returning a bool.
        /// </summary>
        public bool Open(string bin)
        {
            var info = new BinOpenInfo(bin);
            var locks = new List<int>();
            var count = info.Joined * info.Grouped;
            for (int i = 0; i < count; i++)
            {
                locks.Add(info.StartingLocker + i - 1);
            }
            return (bool)this.VendSelection(locks);
        }

        /// <summary>
        /// Opens the 24 locks in two batches of twelve, indices 0 to 11 and then 12 to 23, and
        /// returns true without checking either result.
        /// </summary>
        public bool OpenAll()
        {
            var locks = new List<int>(Enumerable.Range(0, 12));
            this.VendSelection(locks);
            locks = new List<int>(Enumerable.Range(12, 12));
            this.VendSelection(locks);
            return true;
        }

        /// <summary>
        /// With validation off, every weight passes. Otherwise the weight must lie within one unit
        /// weight plus or minus the threshold, ends included, so unit weight 10 with threshold
        /// "0.5" accepts 9.5 to 10.5.
        /// </summary>
        internal bool CheckThreshold(double weight, decimal unitWeight)
        {
            if (_settings.ValidateReturnWeight)
            {
                double threshold = ConvertThresholdSetting(_settings.ReturnWeightThreshold);
                double unitW = Convert.ToDouble(unitWeight);
                double min = unitW - threshold;
                double max = unitW + threshold;
                if (weight < min || weight > max)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Parses with the current culture and makes a negative value positive, so "-0.3" gives
        /// 0.3. Text that does not parse gives 0.1.
        /// </summary>
        internal static double ConvertThresholdSetting(string value)
        {
            double result;
            if (double.TryParse(value, out result))
            {
                if (result < 0) result = -1 * result;
                return result;
            }
            return 0.1;
        }

    }

    /// <summary>
    /// Carries a scale-derived quantity together with the weight it was calculated from.
    /// </summary>
    internal class BinQuantityWithWeight
    {
        public int Quantity { get; set; }
        public double Weight { get; set; }
    }
}
