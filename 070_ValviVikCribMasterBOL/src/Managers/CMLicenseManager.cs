using System;
using System.Collections.Generic;
using Csla.WORMapper.Util;
using ValviVik.CPPNativeProxy;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// The licence of the suite's programs. The key is kept in the database and decoded by the key
    /// device (KeyStoneEx); a program is licensed only by a valid, unexpired key that has a seat
    /// for its licence type. Seats held by this process are counted against the key's seat count
    /// for the type.
    /// </summary>
    public partial class CMLicenseManager : LicenseManagerBase
    {
        private static readonly Dictionary<LicenseType, HashSet<string>> _seats = new Dictionary<LicenseType, HashSet<string>>();
        private static CMLicenseManager _global;

        /// <summary>
        /// A manager for the licence type of the running program (ContextHelper.ApplicationRole).
        /// </summary>
        public CMLicenseManager()
            : base(LicenseTypeOf(ContextHelper.ApplicationRole))
        {
        }

        protected CMLicenseManager(LicenseType licenseType)
            : base(licenseType)
        {
        }

        /// <summary>
        /// The licence the business layer reads its licence bits from, initialized on first use.
        /// </summary>
        internal static CMLicenseManager Global
        {
            get
            {
                if (_global == null)
                {
                    var manager = new CMLicenseManager();
                    manager.Initialize();
                    _global = manager;
                }
                return _global;
            }
        }

        internal static LicenseType LicenseTypeOf(ContextHelper.ApplicationRoleType role)
        {
            switch (role)
            {
                case ContextHelper.ApplicationRoleType.ATR:
                case ContextHelper.ApplicationRoleType.ATRollItem:
                    return LicenseType.Tooltouch;
                case ContextHelper.ApplicationRoleType.Remote:
                    return LicenseType.Remote;
                case ContextHelper.ApplicationRoleType.ValvivikAdministrator:
                case ContextHelper.ApplicationRoleType.Administrator3:
                case ContextHelper.ApplicationRoleType.DocumentManager:
                    return LicenseType.Admin;
                case ContextHelper.ApplicationRoleType.Web:
                case ContextHelper.ApplicationRoleType.SingleThreadedForWeb:
                case ContextHelper.ApplicationRoleType.MOBILE_DATA_SERVER:
                case ContextHelper.ApplicationRoleType.MWXVending:
                case ContextHelper.ApplicationRoleType.MWXDevice:
                case ContextHelper.ApplicationRoleType.CMScanner:
                case ContextHelper.ApplicationRoleType.CMIntegration:
                    return LicenseType.Web;
                case ContextHelper.ApplicationRoleType.CmAgent:
                case ContextHelper.ApplicationRoleType.AgentService:
                case ContextHelper.ApplicationRoleType.SchedulerService:
                case ContextHelper.ApplicationRoleType.ApplicationServer:
                case ContextHelper.ApplicationRoleType.Server:
                    return LicenseType.CMServer;
                default:
                    return LicenseType.Cribmaster;
            }
        }

        #region Key storage

        /// <summary>
        /// The key kept in the database; none while the database holds none.
        /// </summary>
        public override string GetKeyStoneFromDatabase(bool bPrimary)
        {
            string keyStone = string.Empty;
            ReadKeyStone(bPrimary, ref keyStone);
            return keyStone;
        }

        public override void WriteKeyStoneToDatabase(string KeyStone, bool bPrimary)
        {
            WriteKeyStone(KeyStone ?? string.Empty, bPrimary);
        }

        // The licence's records in the database (CMLicenseManager.Store.cs).
        partial void ReadKeyStone(bool primary, ref string keyStone);
        partial void WriteKeyStone(string keyStone, bool primary);
        partial void ReadController(ref string controller);
        partial void WriteController(string controller);

        /// <summary>
        /// This host's name: the licence's seats are counted by machine.
        /// </summary>
        public override string GetMachineID()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// Tells one device of a host from another (mobile radios, API devices).
        /// </summary>
        public string MachineQualifier
        {
            get { return _machineQualifier; }
            set { _machineQualifier = value; }
        }

        #endregion

        #region Licence state

        /// <summary>
        /// Decodes the key; the next check re-checks at once.
        /// </summary>
        public override ReturnCode Initialize(string keyStone)
        {
            ReturnCode result = base.Initialize(keyStone);
            _referenceTime = default(DateTime);
            return result;
        }

        /// <summary>
        /// No valid key, or its expiration date has passed.
        /// </summary>
        public bool IsLicenseExpired
        {
            get { return _licenseKey == null || !_licenseKey.IsValid || DateTimeHelper.CurrentTime.Date > _licenseKey.Expiration; }
        }

        /// <summary>
        /// The key's PM bit.
        /// </summary>
        public bool IsPM
        {
            get { return (_licenseFlag & StoneFlags.PM) == StoneFlags.PM; }
        }

        /// <summary>
        /// The seats the key holds for a licence type (0 without a valid key).
        /// </summary>
        public int GetEncodedLicenseCount(LicenseType type)
        {
            if (_licenseKey == null || !_licenseKey.IsValid)
                return 0;
            switch (type)
            {
                case LicenseType.Web:
                    return _licenseKey.Web;
                case LicenseType.Demo:
                case LicenseType.CMServer:
                    return 0;
                default:
                    return _licenseKey.GetLicenseCount(GetApplicationType(type));
            }
        }

        #endregion

        #region Checking

        public bool CheckLicensing()
        {
            return CheckLicensing(false);
        }

        /// <summary>
        /// Checks the licence again once EXPT_INTERVAL seconds have passed since the last check,
        /// when it was not licensed, or when flush is set (flush reads the key again first). A
        /// demo key used on more machines than MAX_DEMO_COUNT throws LicenseException.
        /// </summary>
        public virtual bool CheckLicensing(bool flush)
        {
            if (flush || !_init)
                Initialize();

            if (!IsBusy)
            {
                _isBusy = true;
                try
                {
                    TimeSpan age = DateTimeHelper.CurrentTime - (DateTime)(_referenceTime ?? default(DateTime));
                    if (!IsLicensed || Math.Abs(age.TotalSeconds) > EXPT_INTERVAL)
                    {
                        _referenceTime = DateTimeHelper.CurrentTime;
                        _isLicensed = false;
                        _checkCount++;
                        _deferred = false;

                        if (_licenseKey.IsValid && IsDemoLicense && GetDemoCodeCount() > MAX_DEMO_COUNT)
                            throw new LicenseException(Properties.Resources.IDS_MSG_TRIALEXPIRED);

                        _isLicensed = !IsLicenseExpired && GetCookie((int)_licenseType);
                    }
                }
                catch (Exception)
                {
                    _referenceTime = default(DateTime);
                    throw;
                }
                finally
                {
                    _isBusy = false;
                }
            }

            if (_isLicensed)
                RegisterLicense();

            return _isLicensed;
        }

        /// <summary>
        /// Takes a seat of the licence type for this machine: a valid, unexpired key with a seat
        /// left for the type (a site licence has seats for every machine). The server needs a full
        /// key and no seat.
        /// </summary>
        protected bool GetCookie(int licenseType)
        {
            if (IsLicenseExpired)
                return false;
            LicenseType type = (LicenseType)licenseType;
            if (type == LicenseType.CMServer)
                return _licenseKey.IsFullLicense;
            if (type == LicenseType.Demo)
                return false;

            string machine = GetMachineID();
            lock (_seats)
            {
                HashSet<string> holders = SeatsOf(type);
                if (holders.Contains(machine))
                    return true;
                bool site = type != LicenseType.Web && IsSiteLicense((int)type);
                return site || holders.Count < GetEncodedLicenseCount(type);
            }
        }

        /// <summary>
        /// Records this machine's seat while the licence holds.
        /// </summary>
        public void RegisterLicense()
        {
            if (_licenseType == LicenseType.CMServer || _licenseType == LicenseType.Demo)
                return;
            lock (_seats)
            {
                SeatsOf(_licenseType).Add(GetMachineID());
            }
        }

        /// <summary>
        /// The machines that use this key as a demo.
        /// </summary>
        protected int GetDemoCodeCount()
        {
            lock (_seats)
            {
                HashSet<string> holders = SeatsOf(_licenseType);
                return holders.Contains(GetMachineID()) ? holders.Count : holders.Count + 1;
            }
        }

        /// <summary>
        /// Gives this machine's seat back.
        /// </summary>
        public bool FailSafeReleaseCookie()
        {
            lock (_seats)
            {
                return SeatsOf(_licenseType).Remove(GetMachineID());
            }
        }

        public bool ReleaseCookie()
        {
            return FailSafeReleaseCookie();
        }

        private static HashSet<string> SeatsOf(LicenseType type)
        {
            HashSet<string> holders;
            if (!_seats.TryGetValue(type, out holders))
                _seats[type] = holders = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            return holders;
        }

        /// <summary>
        /// This machine controls the licence when it is the one recorded as controller; with
        /// claim set, a licence that has no controller yet is claimed for this machine.
        /// </summary>
        public bool IsLicenseController(bool claim)
        {
            string controller = string.Empty;
            ReadController(ref controller);
            if (string.IsNullOrEmpty(controller) && claim)
            {
                controller = GetMachineID();
                WriteController(controller);
            }
            _isLicenseController = string.Equals(controller, GetMachineID(), StringComparison.OrdinalIgnoreCase);
            return _isLicenseController;
        }

        /// <summary>
        /// MobileView needs a licensed program whose key has web seats.
        /// </summary>
        public static bool IsMobileViewLicensed()
        {
            CMLicenseManager license = Global;
            return license.IsLicensed && license.GetEncodedLicenseCount(LicenseType.Web) > 0;
        }

        /// <summary>
        /// The mobile-service devices the key allows: negative when it has expired (or there is no
        /// valid key), else the key's web seats.
        /// </summary>
        public static int GetMobileServiceLicenseCount()
        {
            CMLicenseManager license = Global;
            if (license.IsLicenseExpired)
                return -1;
            return license.GetEncodedLicenseCount(LicenseType.Web);
        }

        #endregion
    }
}
