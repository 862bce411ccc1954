/*
 * Vends at a hardware address that is looked up from a cribBin.
 */
using System;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IVendSelection
    {
        Object VendSelection(Object hardwareAddress);

        Object GetHardwareAddressFromCribBin(string cribBin);
    }
}
