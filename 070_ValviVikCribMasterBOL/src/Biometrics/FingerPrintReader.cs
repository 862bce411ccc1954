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
        /// <summary>Raised with the template of a captured finger scan.</summary>
        public event Action<byte[]> FingerScanCaptured;

        public FingerPrintReader()
        {
            throw new InvalidOperationException("No fingerprint reader is attached.");
        }

        /// <summary>Whether a reader is attached: never here.</summary>
        public static bool ReaderAttached()
        {
            return false;
        }

        /// <summary>The name of the reader in use.</summary>
        public string ActiveReaderName { get { return string.Empty; } }

        public void StartListening()
        {
        }

        public void StopListening()
        {
        }

        /// <summary>
        /// The index of the enrolled template that matches the scan, or -1: with no reader
        /// there is no matcher, so nothing matches.
        /// </summary>
        public int FindMatch(byte[] scan, System.Collections.Generic.IEnumerable<byte[]> templates)
        {
            return -1;
        }

        public void Dispose()
        {
        }
    }
}
