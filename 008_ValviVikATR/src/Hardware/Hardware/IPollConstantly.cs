namespace ValviVik.ATR.Hardware.Hardware
{
    /// <summary>
    /// A type implemented by OmDevice types that support constant polling of their
    /// state as the eventing mechanism.
    /// </summary>
    public interface IPollConstantly
    {
        /// <summary>
        /// Start polling the opened omni-device.
        /// </summary>
        void StartPolling();

        /// <summary>
        /// Stop polling the omni-device.
        /// </summary>
        void StopPolling();
    }
}
