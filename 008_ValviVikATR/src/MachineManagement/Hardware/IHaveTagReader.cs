/*
 * Marks an object that holds a settable RFID tag reader.
 */
namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IHaveTagReader
    {
        IRFIDTagReader TagReader { get; set; }
        
    }
}
