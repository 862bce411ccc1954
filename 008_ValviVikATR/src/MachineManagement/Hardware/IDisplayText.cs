/*
 * Displays a message string and returns a Boolean result.
 */
using System;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IDisplayText
    {
        Boolean DisplayString(String message);
    }
}
