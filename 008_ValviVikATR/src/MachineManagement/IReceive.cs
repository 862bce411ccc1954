/*
 * Receive contract used from the UI: Receive takes a list of bins and a ReceiveModes value, and
 * outcomes per cribBin are reported through the Received event.
 */
using System.Collections.Generic;
using System.Linq;

namespace ValviVik.ATR.MachineManagement
{
    /// <summary>
    /// Called with a cribBin and whether receiving it succeeded.
    /// </summary>
    public delegate void ReceiveReporter(string cribBin, bool successful);

    public enum ReceiveModes
    {
        Receive,
        CompleteTransfer,
        CompleteTransfers,
        Transfers,
        LocationsSpecified,
        NoReport
    }

    /// <summary>
    /// Interface that controls Receive calls from UI.
    /// </summary>
    public interface IReceive
    {
        void Receive(List<string> bins, ReceiveModes mode);
        
        event ReceiveReporter Received; 
    }
}
