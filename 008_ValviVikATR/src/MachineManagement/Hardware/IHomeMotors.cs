/*
 * Homes all motors and returns an untyped Object result.
 */
using System;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IHomeMotors
    {
        Object HomeAllMotors();
    } 
}
