/*
 * Callbacks for a port admin controller: switch changes, reader tag list changes and status
 * messages, plus a settable link to a previous visitor.
 */
using System.Collections.Generic;
using ValviVik.ATR.MachineManagement.Hardware;

namespace ValviVik.ATR.Hardware.MachineSpecificBL
{
    public interface IPortAdminVisitor
    {
        void InsideSwitched(SwitchState state);

        void OutsideSwitched(SwitchState state);

        void TagListChanged(IRFIDTagReader reader, List<RFIDTagInfo> tags);

        void AddStatusMessage(string msg);

        IPortAdminVisitor PreviousVisitor { get; set; }

    }
}
