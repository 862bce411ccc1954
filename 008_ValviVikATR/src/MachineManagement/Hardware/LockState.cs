using ValviVik.ATR.MachineManagement.Hardware;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    /// <summary>
    /// Two states only, Locked and Unlocked.
    /// </summary>
    public enum LockState
    {
        Locked,
        Unlocked
    }
}
