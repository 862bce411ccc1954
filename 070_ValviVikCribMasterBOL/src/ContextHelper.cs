using System;
using System.Configuration;
using Csla;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.BOL
{
    /// <summary>
    /// What the running program is (its application role) and the context its business objects work
    /// in: the licence's enterprise and PM bits, the API session's values and the agent's start hour.
    /// </summary>
    public static partial class ContextHelper
    {
        /// <summary>
        /// The kinds of program. C3 and Requester come first: the login screen lists them in that
        /// order and saves the position it shows, which is read back as the role.
        /// </summary>
        public enum ApplicationRoleType
        {
            C3 = 0,
            Requester = 1,
            None,
            RoleNotSet,
            CribMaster,
            ReadOnly,
            ReadWrite,
            SingleReadWriteMachine,
            Remote,
            ValvivikAdministrator,
            Administrator3,
            DocumentManager,
            Supplier,
            SupplierPortal,
            ATR,
            ATRollItem,
            CmAgent,
            AgentService,
            SchedulerService,
            ApplicationServer,
            Server,
            Web,
            SingleThreadedForWeb,
            MOBILE_DATA_SERVER,
            MWXVending,
            MWXDevice,
            CMScanner,
            CMIntegration
        }

        private const string IsApiKey = "ContextHelper.IsAPI";
        private const string AccessLevelKey = "ContextHelper.EmployeeAccessLevel";

        private static ApplicationRoleType _applicationRole = ApplicationRoleType.RoleNotSet;

        /// <summary>
        /// The role of this process; each program sets it once at start.
        /// </summary>
        public static ApplicationRoleType ApplicationRole
        {
            get { return _applicationRole; }
            set { _applicationRole = value; }
        }

        /// <summary>
        /// Read-only, requester and supplier programs record no crib transactions.
        /// </summary>
        public static bool ApplicationAllowsCribTransactions
        {
            get
            {
                switch (ApplicationRole)
                {
                    case ApplicationRoleType.ReadOnly:
                    case ApplicationRoleType.Requester:
                    case ApplicationRoleType.Supplier:
                    case ApplicationRoleType.SupplierPortal:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// The enterprise bit of a valid licence; an unlicensed program has none.
        /// </summary>
        public static bool IsEnterprise
        {
            get
            {
                CMLicenseManager license = CMLicenseManager.Global;
                return license.IsLicensed && license.IsEnterprise;
            }
        }

        /// <summary>
        /// The PM bit of a valid licence; an unlicensed program has none.
        /// </summary>
        public static bool IsPMLicensed
        {
            get
            {
                CMLicenseManager license = CMLicenseManager.Global;
                return license.IsLicensed && license.IsPM;
            }
        }

        /// <summary>
        /// Grids load their rows page by page from the server (appSettings EnableGridServerMode).
        /// </summary>
        public static bool EnableGridServerMode
        {
            get
            {
                bool enabled;
                return bool.TryParse(ConfigurationManager.AppSettings["EnableGridServerMode"], out enabled) && enabled;
            }
        }

        /// <summary>
        /// True while an API session's request runs on this thread.
        /// </summary>
        public static bool IsAPI
        {
            get { return true.Equals(ApplicationContext.LocalContext[IsApiKey]); }
            set { ApplicationContext.LocalContext[IsApiKey] = value; }
        }

        /// <summary>
        /// The access level of the API session's employee on this thread.
        /// </summary>
        public static byte EmployeeAccessLevel
        {
            get
            {
                object level = ApplicationContext.LocalContext[AccessLevelKey];
                return level == null ? (byte)0 : (byte)level;
            }
            set { ApplicationContext.LocalContext[AccessLevelKey] = value; }
        }
    }
}
