using Csla.WORMapper;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// The licence's records: the keys and the controlling machine, in the global settings
    /// (section License) of the main database (key Base).
    /// </summary>
    public partial class CMLicenseManager
    {
        private string _serverName;

        /// <summary>
        /// The database server the key was last read from.
        /// </summary>
        public string ServerName
        {
            get { return _serverName; }
        }

        private const string LicenseSection = "License";
        private const string PrimaryKeyName = "PrimaryKey";
        private const string SecondaryKeyName = "SecondaryKey";
        private const string ControllerKeyName = "Controller";

        partial void ReadKeyStone(bool primary, ref string keyStone)
        {
            _serverName = Cfg.DatabaseServerName("Base");
            keyStone = GlobalSettingsCache.Get(LicenseSection, primary ? PrimaryKeyName : SecondaryKeyName, string.Empty);
        }

        partial void WriteKeyStone(string keyStone, bool primary)
        {
            GlobalSettingsCache.Write(LicenseSection, primary ? PrimaryKeyName : SecondaryKeyName, keyStone);
        }

        partial void ReadController(ref string controller)
        {
            controller = GlobalSettingsCache.Get(LicenseSection, ControllerKeyName, string.Empty);
        }

        partial void WriteController(string controller)
        {
            GlobalSettingsCache.Write(LicenseSection, ControllerKeyName, controller);
        }

        /// <summary>
        /// A new site is checked against the licence as it is saved.
        /// </summary>
        public static void InitSiteProfileCountProxy()
        {
            SiteProfile.CheckSiteCountProxy = display => Global.CheckSiteCount(display);
        }

        public int CheckSiteCount()
        {
            return CheckSiteCount(false);
        }

        /// <summary>
        /// The sites the licence allows beyond those in the database (an unlicensed program
        /// allows none); negative when there are more. With bDisplayMessage an excess throws
        /// LicenseException with the message to show.
        /// </summary>
        public int CheckSiteCount(bool bDisplayMessage)
        {
            int sites = WORMapperBusinessBase<SiteProfile>.Count(string.Empty);
            int allowed = IsLicensed ? _licenseKey.Profiles : 0;
            int left = allowed - sites;
            if (left < 0 && bDisplayMessage)
                throw new LicenseException(string.Format(Properties.Resources.IDS_LICENSEDSITESEXCEEDED, sites, allowed));
            return left;
        }

        /// <summary>
        /// A limited licence holds at most MAX_LIMITED_BINS bins.
        /// </summary>
        public bool CheckBinLimit()
        {
            if ((_licenseFlag & StoneFlags.Limited) != StoneFlags.Limited)
                return true;
            return WORMapperBusinessBase<STATION>.Count(string.Empty) <= MAX_LIMITED_BINS;
        }
    }
}
