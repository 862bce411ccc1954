/*
 * RFID tag reader whose discovery mode can be read and switched.
 */
namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IDiscoveryReader : IRFIDTagReader
    {
        bool DiscoveryMode { get; set; }
    }
}
