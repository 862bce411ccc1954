using System;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// This version of the license manager allows for a child class to be
    /// originated with a new ID/Machine-ID which will be statically modifying the
    /// the base.MachineQualifier/MachineID.
    /// </summary>
    public class MobileLicenseMgr : CMLicenseManager
    {
        /// <summary>
        /// This constructor marries the parent's qualifier with the child class
        /// qualifier to create a unique constant which meshes with the license
        /// file on the file-server.
        /// </summary>
        public MobileLicenseMgr(string clientId)
            : base()
        {
            // Device ID used as the qualifier, so each radio gets its own machine ID and needs its
            // own license entry.
            base.MachineQualifier = clientId;
        }
        #region Overrides of CMLicenseManager
        /// <summary>
        /// Compile our unique MachineID. This method is called means that a License file
        /// must bear the corresponding machineID to function correctly as a valid license key.
        /// </summary>
        public override string GetMachineID()
        {
            // Machine name and qualifier are concatenated with no separator; a host named HOST and
            // a device named 42 give HOST42.
            return System.Environment.MachineName + _machineQualifier;
        }
        #endregion
    }
}
