using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    /// <summary>
    /// Machine that operates with RFID tags.
    /// </summary>
    public interface IRFIDMachine : IHaveTagReader, IReceive, IPassiveIssue, IHandleDomesticTags
    {
        /// <summary>
        /// Removes a tag from the current tags list.
        /// </summary>
        int RemoveFromCurrentTags(string rfid);

        IEnumerable<RFIDTagInfo> GetCurrentTags();

        /// <summary>
        /// Empties the current tag list that GetCurrentTags returns.
        /// </summary>
        void ClearCurrentTags();

        event EventHandler<TagEventArgs> TagAdded;

        /// <summary>
        /// Determines if current tags should be flushed when an issue or receive
        /// occurs.
        /// </summary>
        bool InitialHarvestTaken { get; set; }

        /// <summary>
        /// Read-only; reflects whether the reader runs in power save mode.
        /// </summary>
        bool UsingPowerSave { get; }

        /// <summary>
        /// Settable integer threshold used by the RFID machine.
        /// </summary>
        int Threshold { get; set; }

        bool AssignMode { get; set; }
    }
}
