/*
 * Port machine contract: a settable PortState, the visible tag strings, entering and leaving admin
 * state through an IPortAdminVisitor, and accepting a tag, which returns a list of integers.
 */
using System.Collections.Generic;

namespace ValviVik.ATR.Hardware.MachineSpecificBL
{
    public interface IPortMachine
    {
        PortState CurrentPortState { get; set; }

        IEnumerable<string> GetCurrentlyVisibleTags();

        void EnterAdminState(IPortAdminVisitor controller);

        void LeaveAdminState(IPortAdminVisitor controller);

        List<int> AcceptTag(RFIDTagInfo info);

        bool DualPort { get; set; }

        bool SaveTagsLocally { get; }
    }
    
    public enum PortState
    {
        Entering,
        Exiting,
        Idle,
        Arriving,
        Arrived,
        Departing
    }
}
