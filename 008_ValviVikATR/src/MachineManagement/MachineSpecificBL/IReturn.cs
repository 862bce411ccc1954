using System;

namespace ValviVik.ATR.MachineManagement.MachineSpecificBL
{
    /// <summary>
    /// Interface for enabling return operations on a machine.
    /// </summary>
    public interface IReturn
    {
        /// <summary>
        /// Returns whether returnQuantity was put back into the bin.
        /// </summary>
        bool Return( String bin, int returnQuantity );
    }
}
