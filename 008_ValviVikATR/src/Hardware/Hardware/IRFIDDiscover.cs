namespace ValviVik.ATR.Hardware.Hardware
{
    using System;

    public interface IRFIDDiscover
    {
        /// <summary>
        /// Raised once discovery finishes, carrying the result to every registered handler.
        /// </summary>
        event EventHandler<DiscoveryEventArgs> DiscoveryReport;

        /// <summary>
        /// Polls the RFID reader (i.e. does the RFID inventory) and then broadcasts the
        /// result to all registered handlers of the DiscoveryReport event.
        /// </summary>
        void StartDiscovery();
    }
}
