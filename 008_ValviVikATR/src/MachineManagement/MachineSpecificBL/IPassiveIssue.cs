/*
 * Passive issue machine: BeginIssue starts an issue, EndIssue delivers the machine with its
 * PassiveIssueObject list, and Scan reports the machine with a TimeSpan.
 */
using System;
using System.Collections.Generic;
using ValviVik.ATR.Hardware.MachineSpecificBL;

namespace ValviVik.ATR.MachineManagement.MachineSpecificBL
{
    /// <summary>
    /// Interface for passive issue machine objects.
    /// </summary>
    public interface IPassiveIssue : IMachine, IAdjust
    {
        bool BeginIssue( );

        event Action<IPassiveIssue, IList<PassiveIssueObject>> EndIssue;
        event Action<IPassiveIssue, TimeSpan> Scan;
    }
}
