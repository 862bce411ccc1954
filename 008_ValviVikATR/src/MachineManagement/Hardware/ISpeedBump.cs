/*
 * Sets the speed bump with an untyped Object parameter and result.
 */
using System;
using ValviVik.ATR.MachineManagement.Hardware;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface ISpeedBump
    {
        Object SetSpeedBump(Object param);
    }
}
