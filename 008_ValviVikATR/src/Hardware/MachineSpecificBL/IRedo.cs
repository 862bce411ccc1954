/*
 * Declares a Redo operation that takes a cribBin and returns a bool.
 */
namespace ValviVik.ATR.Hardware.MachineSpecificBL
{
    public interface IRedo
    {
        bool Redo(string cribBin); 
    } 
}
