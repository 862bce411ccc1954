/*
 * Handlers of TemperatureReport receive the reporting device and a Temperature, and
 * RequestTemperature asks for a reading.
 */
namespace ValviVik.ATR.Hardware.Hardware
{
    using System;

    public interface IReportTemperature
    {
        event Action<IReportTemperature, Temperature> TemperatureReport;

        void RequestTemperature();
    }
}
