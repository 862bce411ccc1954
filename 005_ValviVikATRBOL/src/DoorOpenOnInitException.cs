using System;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// Raised by a machine that finds its door open while the kiosk initializes the machines; the
    /// kiosk shell then offers to restart or exit.
    /// </summary>
    public class DoorOpenOnInitException : Exception
    {
        public DoorOpenOnInitException(string message) : base(message)
        {
        }
    }
}
