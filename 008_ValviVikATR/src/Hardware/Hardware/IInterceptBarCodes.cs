namespace ValviVik.ATR.Hardware.Hardware
{
    /// <summary>
    /// A type implemented by various OmniDevices that provide access to some sort of
    /// cribbin identification sensor.
    /// </summary>
    public interface IInterceptBarCodes
    {
        /// <summary>
        /// Accept some data implemented by an implemetor of this method potentially
        /// converting the data to a cribbin or a cribbin location.
        ///
        /// To ignore the data simpley return immediately.
        /// </summary>
        /// <param name="data">
        /// 'Data' as delivered by the underlying hardware mechanism. An OmDevie with OmniEvents
        /// peferred is one such hardware mechanism. A bar code scanner is another.
        /// </param>
        /// <returns>
        /// If the decode succeeded return True otherwise return False. Only when true is returned
        /// will any listener be repoted to that an barcode scan happened.
        /// </returns>
        bool AcceptBarCode(string data);
    }
}
