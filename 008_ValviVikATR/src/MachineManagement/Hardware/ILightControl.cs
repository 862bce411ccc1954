/*
 * Declares light states and an interface that switches a light to one.
 */
using System;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public enum LightState {
        On,
        Off,
        GreenLed,
        GreenLedOff,
        /// <summary>
        /// Alias with the same value as On.
        /// </summary>
        LightOn = On
    }

    public interface ILightControl
    {
        Object ControlLight(LightState state);
    }
}
