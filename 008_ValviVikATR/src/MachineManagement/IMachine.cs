using System;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

namespace ValviVik.ATR.MachineManagement
{
    /// <summary>
    /// General machine functions besides gets and sets.
    /// </summary>
    public interface IMachine : IAdjust, ICount, IDisposable
    {
        /// <summary>
        /// Prepares the machine for use.
        /// </summary>
        void Initialize(); 

        /// <summary>
        /// Hardware interface object reference
        /// </summary>
        IMachineHardwareInterface HardwareInterface { get; set; }
        
        /// <summary>
        /// Identifies machine object's crib
        /// </summary>
        int Crib { get; set; }

        /// <summary>
        /// Machine's IssueMode
        /// </summary>
        IssueMode MachineIssueMode { get; }

        /// <summary>
        /// Integer cross referenced by database
        /// </summary>
        int CribType { get;}
    }
}
