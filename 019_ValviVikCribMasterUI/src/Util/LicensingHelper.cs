/*
 * Wraps a lazily created CMLicenseManager in static helpers that check the license, the site count
 * and Mobile View licensing for the UI. The LicenseManager property creates and initializes the
 * shared manager on first use, and most helpers go through it. CheckLicensing loops on a
 * notification dialog until the license is accepted or the user cancels. AutoRefreshLicense calls
 * RecheckLicensing on a timer, so an already-licensed session is rechecked periodically. A
 * LicenseException is mostly turned into a message or a false result.
 */
using Csla.WORMapper;
using System;
using System.Linq;
using System.Windows.Forms;
using ValviVik.CPPNativeProxy;

using static ValviVik.CribMaster.BOL.ContextHelper;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI.Forms;

namespace ValviVik.CribMaster.UI.Util
{
    public static class LicensingHelper
    {
        /// <summary>
        /// The shared manager stays null until LicenseManager is first read, which lets IsLicensed
        /// report false without creating one.
        /// </summary>
        public static CMLicenseManager _licensemanager;

        /// <summary>
        /// Returns true when the manager's site count check returns zero or more. A
        /// LicenseException gives false and, when bDisplayMessage is set, an error box; other
        /// exceptions propagate.
        /// </summary>
        public static bool CheckSiteCount(bool bDisplayMessage)
        {
            var success = false;

            try
            {
                success = LicenseManager.CheckSiteCount(bDisplayMessage) >= 0;
            }
            catch (LicenseException ex)
            {
                if (bDisplayMessage)
                {
                    WxMessageBox.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return success;
        }

        public static bool CheckBinLimit(bool bDisplayMessage)
        {
            bool success = true;
            return success;
        }

        /// <summary>
        /// Verify that the license is valid
        /// </summary>
        /// <returns>True if license is valid</returns>
        /// <remarks>If license is not valid, prompt user to enter license information</remarks>
        public static bool CheckLicensing()
        {
            string SurplusLicenseMessage = string.Empty;

            for (; ; )
            {
                // If no previous license message
                // and no message from license checking, show the license error form.
                //
                // Otherwise, continue to show the relicensing form until 
                // - valid license is found
                // - user cancels it
                SurplusLicenseMessage = string.Empty;

                try
                {
                    // Captured before LicenseManager is touched, because reading that property
                    // creates the manager; false here means this pass is the first to load license
                    // information.
                    bool hadLicense = _licensemanager != null;

                    if (LicenseManager.CheckLicensing())
                    {
                        // A license that checks out but is stale is treated like a failure: the
                        // message names the expiration date and the dialog is shown.
                        if (LicenseManager.IsStale)
                        {
                            SurplusLicenseMessage = String.Format("{0} {1}", ValviVik.CribMaster.BOL.Properties.Resources.IDS_THELICENSETORECEIVEUPDATEDCRIBMASTERPROGRAMSEXPIREDON, LicenseManager.ExpirationDate.ToShortDateString());
                        }
                        else
                        {
                            // A newly found license is checked for site count and bin limit only
                            // in the read-write roles. A LicenseException from either check lands
                            // in the catch and shows the dialog instead of returning true.
                            if (!hadLicense && (ApplicationRole == ApplicationRoleType.SingleReadWriteMachine || ApplicationRole == ApplicationRoleType.ReadWrite))
                                // if we just found license info, check its goodness
                            {
                                LicenseManager.CheckSiteCount();
                                LicenseManager.CheckBinLimit();
                            }

                            return true;
                        }
                    }
                }
                catch (LicenseException ex)
                {
                    SurplusLicenseMessage = ex.Message;
                }

                // The dialog is shown with an empty message when CheckLicensing returns false
                // without throwing. Cancel ends the loop with false; any other result retries.
                using (LicenseNotificationForm f = new LicenseNotificationForm(SurplusLicenseMessage))
                {
                    if (f.ShowDialog() == DialogResult.Cancel)
                    {
                        return false;
                    }
                }

                // bad license: clear it out, so we don't leave a good one for a rogue instance...
                try
                {
                    // Reinitializes the manager before the next pass so the rejected license state
                    // is not kept; failures are ignored and the loop checks again.
                    LicenseManager.Initialize();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Updates licensing due to site count changes of TCPIP synchronization
        /// </summary>
        public static void RecheckLicensing()
        {
            // Only an already-licensed session is rechecked, and every exception is swallowed,
            // because this runs from AutoRefreshLicense's timer with no caller to handle errors.
            if (IsLicensed)
            {
                try
                {
                    LicenseManager.CheckLicensing();
                }
                catch (Exception)
                {
                }
            }
        }

        public static bool IsLicensed
        {
            get
            {
                // Reads the field directly, so asking does not create a manager.
                return (_licensemanager != null && _licensemanager.IsLicensed == true);
            }
        }

        /// <summary>
        /// Releases the Cookies table entry
        /// for the license manager.
        /// </summary>
        /// <returns></returns>
        public static bool FailSafeReleaseCookie()
        {
            bool bSuccess = false;
            try
            {
                // Any exception, including one thrown while creating the manager, yields false.
                bSuccess = LicenseManager.FailSafeReleaseCookie();
            }
            catch
            {
            }
            return bSuccess;
        }

        /// <summary>
        /// Get the current license manager object
        /// </summary>
        public static CMLicenseManager LicenseManager
        {
            get
            {
                // Created and initialized on first access; later reads return the same instance.
                if (_licensemanager == null)
                {
                    var lm = new ValviVik.CribMaster.BOL.Managers.CMLicenseManager();
                    lm.Initialize();
                    _licensemanager = lm;
                }

                return _licensemanager;
            }
        }

        internal static bool CheckLicensingPermissions(bool bForceInitialize)
        {
            bool bAuthenticated = false;

            if ((bAuthenticated == IsLicensed) == false)
            {
                if (bForceInitialize)
                {
                    try
                    {
                        bAuthenticated = LicenseManager.CheckLicensing();
                    }
                    catch
                    {
                        // nothing
                    }
                }
            }
               
            return (bAuthenticated == false || SecurityManager.Global.CurrentUserHasAccessTo("Misc:License/version information"));
        }

        /// <summary>
        /// Rechecks licensing every EXPT_INTERVAL seconds for as long as the timer runs; the timer
        /// repeats because AutoReset keeps its default.
        /// </summary>
        public class AutoRefreshLicense
        {
            private System.Timers.Timer _licenseTimer;

            /// <summary>
            /// The one and only constructor
            /// </summary>
            /// <param name="parent">The form that will regularly rechecking the license (through a timer).</param>
            public AutoRefreshLicense(Control parent)
            {
                _licenseTimer = new System.Timers.Timer();
                // Elapsed is marshalled onto the parent control's thread, so RecheckLicensing runs
                // on that thread.
                _licenseTimer.SynchronizingObject = parent;
                // Interval is in milliseconds, so EXPT_INTERVAL is taken as seconds; e.g. 60 gives
                // 60000.
                _licenseTimer.Interval = (int)(1000 * LicenseManagerBase.EXPT_INTERVAL);
                _licenseTimer.Elapsed += _licenseTimer_Elapsed;
                _licenseTimer.Start();
            }

            private void _licenseTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
            {
                LicensingHelper.RecheckLicensing();
            }
        }

        /// <summary>
        /// Defaults to showing the error box.
        /// </summary>
        public static bool CheckMobileViewLicense()
        {
            return CheckMobileViewLicense(true);
        }

        /// <summary>
        /// Asks CMLicenseManager statically, so no manager instance is created; the error box
        /// appears only when the session is unlicensed and bDisplayMessage is set.
        /// </summary>
        public static bool CheckMobileViewLicense(bool bDisplayMessage)
        {
            bool success = CMLicenseManager.IsMobileViewLicensed();

            if (false == success && bDisplayMessage)
            {
                WxMessageBox.Show(
                    ValviVik.CribMaster.BOL.Properties.Resources.IDS_MVREQUIRESLICENSE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            return success;
        }

    }
}
