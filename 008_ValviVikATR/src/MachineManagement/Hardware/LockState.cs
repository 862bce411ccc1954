using ValviVik.ATR.MachineManagement.Hardware;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    /// <summary>
    /// Locked and Unlocked; some locks also report the door Open or Closed.
    /// </summary>
    public enum LockState
    {
        Locked,
        Unlocked,
        Open,
        Closed,
        LOCKED
    }
}
