/*
 * Flushes and adds domestic tags, and raises an event requesting domestic tags.
 */
using System;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IHandleDomesticTags
    {
        void FlushDomestic();

        void AddToDomestic(string tag);

        event EventHandler<DomesticTagRequestEventArgs> RequestDomesticTags; 
    }
}
