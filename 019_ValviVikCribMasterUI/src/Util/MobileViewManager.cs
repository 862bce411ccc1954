using System;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// Stand-in for the client of the MobileView asset-tracking server, which this build does not
    /// have: it never connects, so a caller skips the removal (its callers treat a failed Connect
    /// as "nothing to do").
    /// </summary>
    public class MobileViewManager : IDisposable
    {
        public bool Connect()
        {
            return false;
        }

        public bool RemoveSerialNumber(string tagId, string serialNumber)
        {
            return false;
        }

        public void Dispose()
        {
        }
    }
}
