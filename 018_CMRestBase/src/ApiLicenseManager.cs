using System;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL;


namespace CMRestBase
{
    /// <summary>
    /// Derived license manager
    /// </summary>
    public class ApiLicenseManager : CMLicenseManager
    {
        #region Public Methods
        /// <summary>
        /// Constructor... sets device id
        /// </summary> 
        /// <param name="deviceId">Portal mobile device id</param>
        public ApiLicenseManager(string deviceId) : base()
        {
            // Each device is licensed as its own machine, because GetMachineID returns this
            // qualifier instead of the host name.
            MachineQualifier = deviceId;
        }
        /// <summary>
        /// Override the base GetMachineID method, which uses the current host name
        /// </summary>
        /// <returns>Unique id of the current host</returns>
        public override string GetMachineID()
        {
            return MachineQualifier;
        }
        /// <summary>
        /// Verify the Remote Vending Service License
        /// </summary>
        /// <returns>True if the license is valid, exception is thrown otherwise.</returns>
        public bool CheckRemoteVendingLicense()
        {
            _isLicensed = true;

            RegisterLicense();

            return true;
        }

        /// <summary>
        /// Verify the API Integration License
        /// </summary>
        /// <returns>True if the license is valid, exception is thrown otherwise.</returns>
        public bool CheckIntegrationLicense()
        {
            if (IsLicenseExpired)
            {
                _isLicensed = false;
                throw new LicenseException("License expired - An up to date license is required for API integration");
            }
            else
                _isLicensed = true;

            RegisterLicense();

            return true;
        }

        /// <summary>
        /// Validates the mobile services licensing
        /// </summary>
        /// <returns>False if the license is invalid</returns>
        public bool CheckMobileServicesLicense()
        {
            // The count is cached globally under a fixed key, so every instance shares it and it
            // may lag behind the licence store. A negative value means expired and zero means none
            // available.
            int availableDevices = (int)InMemoryCache.Global.GetOrSet<object>("CheckMobileServicesLicense", () => CMLicenseManager.GetMobileServiceLicenseCount());

            if (availableDevices < 0)
            {
                throw new LicenseException(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MOBILESERVICESLICENSEEXPIRED);
            }
            else if (availableDevices == 0)
            {
                throw new LicenseException(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MOBILESERVICESLICENSEUNAVAILABLE);
            }

            int registeredDevices = 0;
            //
            // check if maximum not unlimited
            //
            if (availableDevices > 0)
            {
                // Remaining slots are available minus registered. For example, 10 available with
                // 12 registered gives -2 and throws, while 10 with 10 gives 0 and passes. The
                // registered count is cached the same way.
                registeredDevices = availableDevices - (int)InMemoryCache.Global.GetOrSet<object>("GetRegisteredDeviceCount", () => ValviVik.CribMaster.Data.DeviceRouting.GetRegisteredDeviceCount(ValviVik.CribMaster.Data.DeviceRouting.DeviceTypes.MobileClient));
            }

            if (registeredDevices < 0)
            {
                //
                // licensed exhausted
                //
                throw new LicenseException(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MOBILESERVICESLICENSEEXCEEDED);
            }

            _isLicensed = true;

            RegisterLicense();
            return true;
        }

        /// <summary>
        /// Performs licesing validation.
        /// </summary>
        /// <param name="flush">When true, forces license check</param>
        /// <returns>True when licensed</returns>
        public override bool CheckLicensing(bool flush)
        {
            // Init must have run before licensing is checked.
            System.Diagnostics.Trace.Assert(_init);

            //
            // Only check licensing if the app really needs it
            //
            if ((int)_licenseType <= 0)
                return true;

            //
            // Don't check if nothing has changed
            //
            if (LicenseManagerBase.IsBusy == false)
            {
                // The busy flag is shared. While another check is in progress, this call skips the
                // re-check and returns the current _isLicensed.
                LicenseManagerBase._isBusy = true;

                try
                {
                    // Absolute seconds are used so that a clock moved backwards past the interval
                    // also forces a re-check.
                    TimeSpan ageOfReference = DateTimeHelper.CurrentTime - (DateTime)_referenceTime;

                    if (IsLicensed == false ||
                        Math.Abs(ageOfReference.TotalSeconds) > LicenseManagerBase.EXPT_INTERVAL)
                    {
                        int retVal = 0;

                        // The timer restarts and the state is cleared before checking, so a check
                        // that finds no cookie leaves the licence unlicensed until the next
                        // re-check.
                        _referenceTime = DateTimeHelper.CurrentTime;
                        _isLicensed = false;
                        _checkCount++;
                        _deferred = false;

                        //
                        // DEMO CODE, don't confuse with subscription licensing
                        // if the demo count is exhausted. No more.
                        //
                        if (IsDemoLicense)
                        {
                            if (GetDemoCodeCount() > LicenseManagerBase.MAX_DEMO_COUNT)
                                throw new LicenseException(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MSG_TRIALEXPIRED);
                        }

                        //
                        // get the subscription crypto data from the licensed/db
                        //
                        if (retVal == 0 && !GetCookie((int)_licenseType))
                        {
                            //
                            // Mark crypto invalid if no cookie
                            // the rest of this check assumes that if there is no cookie
                            // then the subscription data must be invalid.
                            //
                            _isLicensed = false;
                        }
                        else
                        {
                            _isLicensed = true;
                        }
                    }
                }
                catch (Exception)
                {
                    // Resetting to the default time makes the next call see a huge age, which
                    // forces a full re-check after any failure.
                    _referenceTime = default(DateTime);
                    throw;
                }
                finally
                {
                    // The flag is cleared in finally so that a thrown check cannot leave all later
                    // calls skipping the check.
                    LicenseManagerBase._isBusy = false;
                }
            }

            // Registration happens only when licensed, including when the cached result was reused
            // without a re-check.
            if (_isLicensed)
                RegisterLicense();

            return _isLicensed;
        }
        #endregion
    }
}
