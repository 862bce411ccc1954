/*
 * Names the reader lifecycle events: errors, recovery, harvest start and stop, and initialization.
 */
namespace ValviVik.ATR.MachineManagement.Hardware
{
    public enum ReaderEvents
    {
        CommunicationError,
        ErrorRecovery,
        HarvestStarted,
        HarvestStopped,
        Initialized
    }
}
