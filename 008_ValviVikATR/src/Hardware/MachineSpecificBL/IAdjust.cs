namespace ValviVik.ATR.Hardware.MachineSpecificBL
{
    /// <summary>
    /// Interface for object that needs adjustment operations
    /// </summary>
    public interface IAdjust
    {
        /// <summary>
        /// Sets the stock level of one crib bin to newQuantity; returns whether the adjustment
        /// succeeded.
        /// </summary>
        bool Adjust(string cribBin, int newQuantity);
    } 
}
