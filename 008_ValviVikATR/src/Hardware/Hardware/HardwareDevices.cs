using System;
using System.Collections.Generic;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace ValviVik.ATR.Hardware.Hardware
{
    /// <summary>
    /// A temperature reading.
    /// </summary>
    public class Temperature
    {
        public enum Units
        {
            Celsius,
            Fahrenheit,
            Farenheit = Fahrenheit
        }

        readonly double _value;
        readonly Units _units;

        public Temperature(double value, Units units)
        {
            _value = value;
            _units = units;
        }

        public double ConvertTo(Units units)
        {
            if (units == _units)
                return _value;
            return units == Units.Fahrenheit ? _value * 9.0 / 5.0 + 32.0 : (_value - 32.0) * 5.0 / 9.0;
        }
    }

    /// <summary>
    /// The tags a discovery inventory found.
    /// </summary>
    public class DiscoveryEventArgs : EventArgs
    {
        public List<RFIDTagInfo> Tags { get; set; }
    }

    /// <summary>
    /// A machine that weighs its bins.
    /// </summary>
    public interface IWeighStation : IMachine
    {
        /// <summary>
        /// Raised with the crib bin and the weight put on its scale.
        /// </summary>
        event Action<string, double> WeightAdded;

        void OnWeightAdded(string cribBin, double weight);

        /// <summary>
        /// Called once the weight changes of an issue are booked.
        /// </summary>
        void OnEndIssue();

        /// <summary>
        /// The crib bin of a scale board id and channel.
        /// </summary>
        string GetCribBin(string id, int ch);

        bool CreateTransOnAllWeightChange { get; }

        IMachineHardwareInterface GetWeighStationMachineInterface();
    }

    /// <summary>
    /// Marks a machine with scales.
    /// </summary>
    public interface IHaveScales : IMachine
    {
        bool IsScaleBin(string cribBin);

        /// <summary>
        /// The quantity the scale measures in the bin.
        /// </summary>
        int GetMeasuredBinQuantity(string cribBin);
    }

    public interface IBatteryMonitor
    {
        string BatteryId { get; set; }

        bool BatteryEnabled { get; }

        event EventHandler<BatteryChargeChangedEventArgs> BatteryChargeChanged;

        /// <summary>
        /// Charge in percent; NaN when unknown.
        /// </summary>
        double GetCurrentCharge();
    }

    public class BatteryChargeChangedEventArgs : EventArgs
    {
        public string BatteryId { get; set; }

        public double NewValue { get; set; }
    }
}
