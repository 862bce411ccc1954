/*
 * Exposes a settable integer port number for the implementing object.
 */
namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IPortNumber
    {
        int Port { get; set; }
    }
}
