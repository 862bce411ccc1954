using System;
using System.Linq;

namespace ValviVik.ATR.MachineManagement.MachineSpecificBL
{
    /// <summary>
    /// Interface for object that may exclude certain machine bins from normal operations.
    /// </summary>
    public interface IExcludeBins
    {
        /// <summary>
        /// Returns true when the bin should be left out of normal operations.
        /// </summary>
        bool Exclude(String cribBin);
    }
}
