// Stand-in for the fingerprint reader device: this build carries no reader driver, so no
// reader is ever found. Making one throws, as a missing reader does, and the kiosk goes on
// without fingerprint login.
using System;

namespace ValviVik.CribMaster.BOL.Biometrics
{
    /// <summary>
    /// A fingerprint reader attached to this machine; none is found here (see the note above).
    /// </summary>
    public class FingerPrintReader : IDisposable
    {
        public FingerPrintReader()
        {
            throw new InvalidOperationException("No fingerprint reader is attached.");
        }

        /// <summary>Whether a reader is attached: never here.</summary>
        public static bool ReaderAttached()
        {
            return false;
        }

        public void StopListening()
        {
        }

        public void Dispose()
        {
        }
    }
}
