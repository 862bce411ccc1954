using System;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Carries the Updater program's exit code (see UpdaterReturnCode) to the IAutoUpdater
    /// completion events.
    /// </summary>
    public class AutoUpdaterEventArgs : EventArgs
    {
        public AutoUpdaterEventArgs(int returnCode)
        {
            ReturnCode = returnCode;
        }

        public int ReturnCode { get; private set; }
    }
}
