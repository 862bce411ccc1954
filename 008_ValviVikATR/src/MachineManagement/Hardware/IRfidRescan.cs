/*
 * Raises RescanResults events carrying RescanEventArgs after an RFID rescan.
 */
using System;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IRfidRescan
    {
        event EventHandler<RescanEventArgs> RescanResults;
    }
}
