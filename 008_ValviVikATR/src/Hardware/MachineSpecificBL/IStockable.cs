using System;
using System.Collections.Generic;

namespace ValviVik.ATR.Hardware.MachineSpecificBL
{
    /// <summary>
    /// Interface for machine that requires stock operations.
    /// </summary>
    public interface IStockable
    {
        /// <summary>
        /// Takes quantities keyed by bin and returns a dictionary with the same key and value
        /// types.
        /// </summary>
        Dictionary<String, int> Stock(Dictionary<string, int> binQuanties); 
    } 
}
