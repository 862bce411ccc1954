/*
 * Checks CribMaster licensing through a lazily created CMLicenseManager, and checks that the crib
 * row in the database is bound to this machine's name. CheckLicense returns true only when
 * CheckLicensing succeeds; license exceptions may be reported and the manager is reinitialized,
 * while other exceptions propagate. The parameterless VerifyCribDeviceComputerName throttles the
 * name check to once per hour while the application is not idle, and a failed check switches to
 * disconnected mode.
 */
using System;
using System.Threading;
using ValviVik.CribMaster.BOL.Managers;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.ATR.BOL.Properties;
using Environment = System.Environment;

namespace ValviVik.ATR.BOL
{
    public static class LicenseHelper
    {
        private const Int32 VERIFYCOMPUTERNAMEMINUTES = 60;

        /// <summary>
        /// Also returns false when CheckLicensing returns false without throwing; both paths then
        /// reinitialize and swallow any error from that.
        /// </summary>
        public static Boolean CheckLicense()
        {
            try
            {
                if (LicenseManager.CheckLicensing())
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // The innermost exception is tested because a license exception may arrive
                // wrapped, but the outer message is the one reported.
                var innerEx = CribMaster.Util.ExceptionHelper.GetInnermostException(e);
                if (innerEx is LicenseException)
                {
                    LicenseExceptionJustHappened(e.Message);
                }
                else
                {
                    throw;
                }
            }

            try
            {
                LicenseManager.Initialize();
            }
            catch
            {
                //Intentionally left blank

                //Want to drop it, we're just trying to hurry a new license through
            }

            return false;
        }

        private static void LicenseExceptionJustHappened(String message)
        {
            if (Properties.Settings.Default.NotifyOnLicenseExpiry)
            {
                ATRLiteManager.Global.OnErrorMessage(message);
            }
        }

        /// <summary>
        /// MinValue makes the first eligible call run the check immediately.
        /// </summary>
        private static DateTime _lastComputerNameCheck = DateTime.MinValue;
        private static Int32 _lastComputerNameCheckBusy = 0; // Interlocked

        /// <summary>
        /// Returns true whenever the check is skipped: another caller holds the flag, the
        /// application is idle, or fewer than 60 minutes have passed since the last success. Only
        /// success moves the timestamp, so after a failure the next call checks again. Example:
        /// success at 10:00, a call at 10:30 is skipped, a call at 11:00 checks.
        /// </summary>
        public static bool VerifyCribDeviceComputerName()
        {
            bool rv = true;
            // Atomically claims the flag from 0 to 1; a concurrent caller sees 1 and skips rather
            // than waits.
            if (Interlocked.CompareExchange(ref _lastComputerNameCheckBusy, 1, 0) == 0)
            {
                try
                {
                    if (!ATRLiteManager.Global.IsIdle)
                    {
                        if ((DateTime.Now - _lastComputerNameCheck).TotalMinutes >= VERIFYCOMPUTERNAMEMINUTES)
                        {
                            Exception e = null;
                            rv = VerifyCribDeviceComputerName(out e);
                            if (!rv)
                            {

                                // No exception means the lookup worked but the name did not match,
                                // or the crib row could not be claimed.
                                if (e == null)
                                {
                                    ATRLiteManager.Global.OnWarningMessage(
                                        CommonResources.ATRMessage.Cannot_verify_the_machine_name_for_this_crib_running_in_disconnected_mode);

                                }
                                else
                                {
                                    ATRLiteManager.Logger.Warn("Unable to reach DB to verify computer name for crib.", e);
                                }
                                ATRLiteManager.SetDisconnected(e);
                            }
                            else
                            {
                                _lastComputerNameCheck = DateTime.Now;
                            }
                        }
                    }
                }
                finally
                {
                    // Reset in finally, so a throwing check cannot block all later checks.
                    _lastComputerNameCheckBusy = 0;
                }
            }

            return rv;
        }

        /// <summary>
        /// Machines with a dual port, or with only remote machine types, skip the check. An empty
        /// stored name is claimed by writing this machine's name. Otherwise the names are compared
        /// case-insensitively, and any exception yields false together with the caught exception.
        /// </summary>
        public static bool VerifyCribDeviceComputerName(out Exception e)
        {
            if (ATR.Hardware.MachineManager.GlobalManager.HaveDualPort()
                || ATRLiteManager.Global.AllRemoteMachineTypes())
            {
                e = null;
                return true;
            }

            bool rv = true;
            e = null;
            try
            {
                String cribComp = WORMapperBusinessBase<Crib>.GetField<String>("DeviceComputerName", ATRLiteManager.Global.ClientCrib);
                String myName = Environment.MachineName;
                if (String.IsNullOrEmpty(cribComp))
                {
                    rv = SetCribDeviceName(myName);
                }
                else
                {
                    if (cribComp.Equals(myName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        rv = true;
                    }
                    else
                    {
                        rv = false;
                    }
                }
            }
            catch (Exception eCaught)
            {
                e = eCaught;
                rv = false; //if we cannot verify out connection to this db is not fully functional
            }
            return rv;
        }

        /// <summary>
        /// Returns false when the crib row is not found. Exceptions from Save reach the caller.
        /// </summary>
        internal static bool SetCribDeviceName(String myName)
        {
            Boolean rv = false;
            Crib crib = WORMapperBusinessBase<Crib>.Get(ATRLiteManager.Global.ClientCrib);
            if (crib != null)
            {
                crib.DeviceComputerName = myName;
                crib = crib.Save();
                rv = true;
            }
            else
            {
                rv = false;
            }
            return rv;
        }

        private static CribMaster.BOL.Managers.CMLicenseManager _licensemanager;
        /// <summary>
        /// Rebuilt when missing or stale. If creating or initializing throws, it tries once more,
        /// and a second failure propagates to the caller.
        /// </summary>
        public static CribMaster.BOL.Managers.CMLicenseManager LicenseManager
        {
            get
            {
                try
                {
                    if (_licensemanager == null || _licensemanager.IsStale)
                    {
                        _licensemanager = new CribMaster.BOL.Managers.CMLicenseManager();
                        _licensemanager.Initialize();
                    }
                }
                catch
                {
                    _licensemanager = new CribMaster.BOL.Managers.CMLicenseManager();
                    _licensemanager.Initialize();
                }
                return _licensemanager;
            }
        }
    }

}
