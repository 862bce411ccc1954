/*
 * Exposes a read-only flag telling whether transactions are hidden.
 */
namespace ValviVik.ATR.Hardware.MachineSpecificBL
{
    public interface IHideTransactions
    {
        bool HideTransactions { get; }
    }
}
