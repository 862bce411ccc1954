namespace ValviVik.ATR.Hardware.MachineSpecificBL
{
    /// <summary>
    /// A machine with no hardware at the kiosk; its returns are booked without driving anything.
    /// </summary>
    public interface IRemote
    {
        bool Return(string bin, int returnQuantity);
    }
}
