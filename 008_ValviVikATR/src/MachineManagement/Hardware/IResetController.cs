/*
 * Resets the controller board and returns an untyped Object result.
 */
using System;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IResetController
    {
        Object ResetControllerBoard();
    }
}
