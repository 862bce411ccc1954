/*
 * Decides whether a CSLA DataPortal request may run, using values the client puts in
 * ClientContext. Authorize first skips everything when the current local context is already marked
 * validated. Otherwise it rejects principals whose identity string is "*" and admits clients whose
 * APPID is an exempt role or whose RDC key has an unexpired entry in a static token table shared
 * by every instance. Remaining requests must be registration requests, allowed types, or pass
 * ValidateToken, which compares a hash and looks up the client's DeviceRouting record; a passing
 * token is then cached. Registration updates are also checked against a configured employee
 * permission list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Security.Principal;
using Csla;
using Csla.Server;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL;
using static ValviVik.CribMaster.BOL.ContextHelper;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Util;
using System.Web;

namespace ValviVik.CribMaster.DataPortalSecurity
{
    /// <summary>
    /// Implements a security mechanism for DataPortal servers.
    /// </summary>
    public class MacAddressAuthorizer : IAuthorizeDataPortal
    {
        #region Private Instance Members...

        /// <summary>
        /// Resolved from the RegistrationProvider setting on first use and then shared by all
        /// instances; stays null when that setting is empty.
        /// </summary>
        private static volatile Type _requestType;
        private static object _syncLock = new object();
        /// <summary>
        /// Set to String.Empty when no RegistrationProvider is configured, so the lookup is not
        /// repeated on every request even though _requestType stays null.
        /// </summary>
        private static volatile String _typeName = null;

        /// <summary>
        /// Types that skip token validation, alongside any type from this assembly and any type
        /// whose full name starts with "Csla.WORMapper.Cfg".
        /// </summary>
        private static readonly Type[] _allowedTypes = new Type[]
        {
            typeof(SchemaCategoryList),
        };

        /// <summary>
        /// Roles read from RegistrationNotRequired; a client whose APPID matches one of them skips
        /// token checks entirely.
        /// </summary>
        private ApplicationRoleType[] _notRequiredList;

        /// <summary>
        /// Permission expression tested in UserHasPermissions when a registration is submitted; see
        /// that method for the '+' and ',' syntax.
        /// </summary>
        private String _permissions;

        #endregion

        #region Internal types...

        private class Singleton
        {
            /// <summary>
            /// Maps an RDC token string to its cached ActiveToken. It is static, so it outlives
            /// each authorizer instance, and every read or write goes through _syncLock.
            /// </summary>
            internal static Dictionary<string, ActiveToken> _tokenTable = new Dictionary<string, ActiveToken>();
        }

        private class SingletonLogger
        {
            /// <summary>
            /// Single logger shared by the static LogDebug and LogError helpers.
            /// </summary>
            internal static readonly SafeLogger _logger = new SafeLogger(typeof(MacAddressAuthorizer));
        }

        #endregion

        #region Constructor...

        /// <summary>
        /// Initializes a new instance of the <see cref="MacAddressAuthorizer"/> class.
        /// </summary>
        public MacAddressAuthorizer()
        {
            this._permissions = ConfigurationManager.AppSettings["RegistrationPermissions"];
            if (string.IsNullOrEmpty(this._permissions))
            {
                this._permissions = "Misc:Security";    // Default to requiring miscellaneous security permissions
            }

            this.InitializeNotRequiredList();
        }

        /// <summary>
        /// Builds the exempt-role array once per instance so IsRegistrationNotRequired never sees
        /// null.
        /// </summary>
        private void InitializeNotRequiredList()
        {
            string requiredSetting = ConfigurationManager.AppSettings["RegistrationNotRequired"];

            if (!string.IsNullOrEmpty(requiredSetting))
            {
                // Accepts either ',' or ';' as a separator, so "Server;Client" and "Server,Client"
                // give the same list.
                string[] list = requiredSetting.Split(new char[] { ',', ';' });
                List<ApplicationRoleType> roleList = new List<ApplicationRoleType>(list.GetLength(0));

                for (int i = 0; i < list.GetLength(0); i++)
                {
                    try
                    {
                        // Parsing ignores case. A name that is not a role, or an empty entry such
                        // as the middle of "A,,B", throws and is skipped by the empty catch, so
                        // one bad entry does not drop the others.
                        ApplicationRoleType item = (ApplicationRoleType)Enum.Parse(typeof(ApplicationRoleType), list[i], true);
                        roleList.Add(item);
                    }
                    catch
                    {
                    }
                }

                this._notRequiredList = roleList.ToArray();
            }
            else
            {
                // An empty array makes IsRegistrationNotRequired return false without reading
                // ClientContext.
                this._notRequiredList = new ApplicationRoleType[] { };
            }
        }

        #endregion

        #region Authorize...

        private Dictionary<string, ActiveToken> TokenTable
        {
            get
            {
                return Singleton._tokenTable;
            }
        }

        /// <summary>
        /// Used to determine which client requests involve client registration.
        /// The value specified in the config file must be a valid assembly qualified type name.
        /// </summary>
        public static string RegistrationProvider
        {
            get
            {
                // A missing or empty setting comes back as String.Empty rather than null.
                string results = ConfigurationManager.AppSettings["RegistrationProvider"];
                if (String.IsNullOrEmpty(results))
                {
                    results = String.Empty;
                }

                return results;
            }
        }

        /// <summary>
        /// True only for Create or Update operations whose object type equals the configured
        /// registration provider type; Fetch and Delete are never registration requests.
        /// </summary>
        private bool IsRegistrationRequest(AuthorizeRequest clientRequest)
        {
            bool results = false;

            if ((clientRequest.Operation == DataPortalOperations.Update) ||
                (clientRequest.Operation == DataPortalOperations.Create))
            {
                // Double-checked lookup: the first test avoids taking the lock once either field
                // is set, and the second stops two threads from both resolving the type.
                if ((_requestType == null) && (_typeName == null))
                {
                    lock (_syncLock)
                    {
                        if ((_requestType == null) && (_typeName == null))
                        {
                            string typeName = RegistrationProvider;
                            if (!String.IsNullOrEmpty(typeName))
                            {
                                // Passing true makes Type.GetType throw when the configured name
                                // cannot be resolved, so a bad setting fails the request instead
                                // of quietly matching nothing.
                                _requestType = Type.GetType(typeName, true);
                            }
                            else
                            {
                                _typeName = String.Empty;
                            }
                        }
                    }
                }

                // With no provider configured _requestType is null, so this is false for every
                // request.
                results = (clientRequest.ObjectType == _requestType);
            }

            return results;
        }

        /// <summary>
        /// Returns true only when the client's RDC value is a string with an unexpired cached
        /// token. A missing, non-string or expired value returns false, and Authorize then falls
        /// through to full validation.
        /// </summary>
        private bool ValidateCachedToken()
        {
            object val = ApplicationContext.ClientContext["RDC"];
            if (val is String)
            {
                ActiveToken token;
                bool haveToken;
                lock (_syncLock)
                {
                    haveToken = TokenTable.TryGetValue(val.ToString(), out token);
                }

                // token is only read after TryGetValue succeeded, so it is never null here.
                if (haveToken && (!token.IsExpired))
                {
                    return true;
                }

                if (Logger.IsDebugEnabled)
                {
                    string val2 = ApplicationContext.ClientContext["RDCA"] as string;
                    if (haveToken)
                    {
                        LogDebug("Previously registered token expired: RDC [{0}] RDCA[{1}] Expiration - [{2}]", val, val2, token.Expires);
                    }
                    else
                    {
                        LogDebug("No previously registered token found: RDC [{0}] RDCA[{1}]", val, val2);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a cache entry for the client's RDC value, or calls Refresh on the existing one.
        /// The lookup and the store are separate locked sections; the store is keyed by
        /// token.Token.
        /// </summary>
        private void AddToken()
        {
            object val = ApplicationContext.ClientContext["RDC"];
            if (val is String)
            {
                ActiveToken token;
                bool updating;
                lock (_syncLock)
                {
                    updating = TokenTable.TryGetValue(val.ToString(), out token);
                }

                if (!updating)
                {
                    token = new ActiveToken(val.ToString());
                }
                else
                {
                    token.Refresh();
                }

                lock (_syncLock)
                {
                    TokenTable[token.Token] = token;
                }

                if (Logger.IsDebugEnabled)
                {
                    string val2 = ApplicationContext.ClientContext["RDCA"] as string;
                    LogDebug("Adding/updating cached token: RDC [{0}] RDCA[{1}] Expiration - [{2}]", val, val2, token.Expires);
                }
            }
        }

        /// <summary>
        /// Rejects a principal whose identity string form is exactly "*". A null principal is
        /// allowed.
        /// </summary>
        private bool CredentialsAreAllowed()
        {
            bool results = true;

            IPrincipal principal = ApplicationContext.User;
            if ((principal != null) && (principal.Identity.ToString() == "*"))
            {
                results = false;
            }

            return results;
        }

        /// <summary>
        /// Any one of the three conditions admits the type. ObjectType must be non-null, because
        /// its Assembly and FullName are read directly.
        /// </summary>
        private bool CheckForAllowedType(AuthorizeRequest clientRequest)
        {
            return _allowedTypes.Contains(clientRequest.ObjectType) ||
                   (clientRequest.ObjectType.Assembly == this.GetType().Assembly) ||
                   (clientRequest.ObjectType.FullName.StartsWith("Csla.WORMapper.Cfg"));
        }

        /// <summary>
        /// On the server this is true when RDC_VALID holds the boxed int 1, which Authorize and
        /// ValidateClientAddressCommand set. Elsewhere it relies on LogicalExecutionLocation being
        /// an int greater than 1.
        /// </summary>
        private static bool AlreadyValidated()
        {
            if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
            {
                object res = ApplicationContext.LocalContext["RDC_VALID"];
                // Object.Equals compares the boxed values, so only an int 1 matches; a long or a
                // string "1" would not.
                return Object.Equals(res, Convert.ToInt32(1));
            }
            else
            {
                object res = ApplicationContext.LocalContext["LogicalExecutionLocation"];
                return (res is int) && (int)res > 1;
            }
        }

        /// <summary>
        /// Scans the exempt roles for the client's APPID and stops at the first match.
        /// </summary>
        private bool IsRegistrationNotRequired()
        {
            bool results = false;

            int listLength = this._notRequiredList.GetLength(0);
            if (listLength > 0)
            {
                object appID = ApplicationContext.ClientContext["APPID"];

                for (int i = 0; i < listLength; i++)
                {
                    // object.Equals needs APPID to be an ApplicationRoleType with the same value.
                    // A plain int holding the same number does not match.
                    if (object.Equals(appID, this._notRequiredList[i]))
                    {
                        results = true;
                        break;
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Called by the <see cref="T:Csla.Server.DataPortal"/> 
        /// object to see if the user
        /// is authorized to execute the requested operation on
        /// the business object.
        /// </summary>
        /// <exception cref="DataPortalAccessException">If the Windows credentials are not allowed access.</exception>
        /// <exception cref="DataPortalAccessException">If there is no active token for this client and this is not a <see cref="RegisterDataPortalClient"/> command.</exception>
        /// <exception cref="DataPortalAccessException">If the current user lacks permissions when the request is a <see cref="RegisterDataPortalClient"/> command.</exception>
        public void Authorize(AuthorizeRequest clientRequest)
        {
            if (!AlreadyValidated())
            {
                if (!this.CredentialsAreAllowed())
                {
                    throw new DataPortalAccessException(String.Format("User '{0}' not authorized", ApplicationContext.User));
                }

                // The check runs in this order: exempt role, then cached token. Only when both
                // fail does the request go through full validation below.
                if (!this.IsRegistrationNotRequired() && !this.ValidateCachedToken())
                {
                    bool validated = false;

                    // Registration requests and allowed types pass without ValidateToken. In that
                    // case validated stays false, so no token is cached for them.
                    if ((!this.IsRegistrationRequest(clientRequest)) &&
                        (!this.CheckForAllowedType(clientRequest)))
                    {
                        if (!(validated = this.ValidateToken()))
                        {
                            LogError("Client authorization rejected: {0} [{1}]", clientRequest.ObjectType, clientRequest.Operation);
                            throw new DataPortalAccessException("Client not authorized");
                        }
                    }

                    if (validated)
                    {
                        this.AddToken();
                    }
                }

                // Marks this server-side context as validated, so later Authorize calls in the
                // same LocalContext return early through AlreadyValidated.
                if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
                {
                    ApplicationContext.LocalContext["RDC_VALID"] = 1;
                }
            }

            // Runs even when validation was skipped above, so a registration update is always
            // checked against the employee's permissions.
            if ((clientRequest.Operation == DataPortalOperations.Update) && 
                (clientRequest.ObjectType == typeof(ValviVik.CribMaster.BOL.Util.RegisterDataPortalClient)))
            {
                ValviVik.CribMaster.BOL.Util.RegisterDataPortalClient registration = (ValviVik.CribMaster.BOL.Util.RegisterDataPortalClient)clientRequest.RequestObject;
                EMPLOYEE employee = WORMapperBusinessBase<EMPLOYEE>.Get(registration.EmployeeID);
                // If the employee cannot be loaded (null), the request is not rejected here; only
                // a loaded employee without the permissions causes the exception.
                if ((employee != null) && (!UserHasPermissions(employee, this._permissions, ContextHelper.CurrentCrib)))
                {
                    throw new DataPortalAccessException(String.Format(Resources.IDS_EMPLOYEESDOESNOTHAVEPERMISSIONFORTHISFUNCTION, registration.EmployeeID));
                }
            }
        }

        /// <summary>
        /// Checks to see if the employee has the given permission list.
        /// </summary>
        /// <param name="emp">the employee object being tested</param>
        /// <param name="permissionlist">comma (OR) or a plus (AND) seperated permission list</param>
        /// <param name="nCrib">the crib to apply the security to</param>
        /// <returns>true if an employee has the given permission list, otherwise false</returns>
        private static bool UserHasPermissions(ValviVik.CribMaster.Data.EMPLOYEE emp, string permissionlist, Int32 nCrib)
        {
            // Trace for "A+B": the list is split on '+' and both A and B must pass. For "A,B",
            // either one is enough. A mix like "A+B,C" splits only on '+', giving "A" and "B,C".
            if ((permissionlist == null) || (permissionlist.Length == 0))
            {
                // no need to check once there are no rights to check
                return true;
            }

            string[] list;
            bool fMustHaveAll;

            if (permissionlist.IndexOf('+') >= 0)
            {
                // plus delimited- AND logic
                list = permissionlist.Split(new char[] { '+' });
                fMustHaveAll = true;
            }
            else
            {
                // comma delimited - OR logic
                list = permissionlist.Split(new char[] { ',' });
                fMustHaveAll = false;
            }

            // The result is the outcome of the last item checked. Under AND that is the first
            // failure or the final item; under OR it is the first success or the final failure.
            bool fCurrentOK = false;
            foreach (string item in list)
            {
                fCurrentOK = emp.HasPermission(item, nCrib);
                if (fCurrentOK)
                {
                    if (fMustHaveAll)
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    if (fMustHaveAll)
                    {
                        break;
                    }
                }
            }

            return fCurrentOK;
        }

        /// <summary>
        /// This is the majority of the action that permits a client to continue a <see cref="Csla.DataPortal"/> request for this server.
        /// The logic in this method assumes that the HASH key uses a naming convention rooted with a version identifier of 0.
        /// </summary>
        private bool ValidateToken()
        {
            // Only RDC values whose first character is "0" are accepted; the remaining characters
            // must equal the hash computed below.
            const int supportedTokenVersion = 0;

            bool success = false;

            string mac = ApplicationContext.ClientContext["RDC"] as String;
            string msg = ApplicationContext.ClientContext["RDCA"] as String;
            // Both RDC and RDCA must be non-empty before any hashing; otherwise the missing-token
            // error is logged and false is returned.
            if (!(String.IsNullOrEmpty(mac) || String.IsNullOrEmpty(msg)) &&
                 (mac.StartsWith(supportedTokenVersion.ToString())))
            {
                {
                    string client = mac.Substring(1);
                    // The hash input is RDCA, a '/', and the numeric value of this process's
                    // application role. The same client therefore yields a different expected
                    // value for each role.
                    string hash = Encryption.HashAsciiString(msg + '/' + (int)ContextHelper.ApplicationRole);
                    if (!client.Equals(hash))
                    {
                        // Only a Server role gets a second try, hashing with the Administrator3
                        // role value instead.
                        if (ContextHelper.ApplicationRole == ApplicationRoleType.Server)
                        {
                            hash = Encryption.HashAsciiString(msg + '/' + (int)ApplicationRoleType.Administrator3);
                        }
                    }

                    if (client.Equals(hash))
                    {
                        LogDebug("Validating client address for token: RDC [{0}] RDCA[{1}]", mac, msg);

                        // Even with a matching hash, the result depends on the DeviceRouting
                        // lookup for the RDCA value.
                        success = ValidateClientAddressCommand.Execute(msg);                            
                        LogDebug("Client address validation {2} for token : RDC [{0}] RDCA[{1}]", mac, msg, success ? "succeeded" : "FAILED");
                    }
                    else
                    {
                        LogError("Token hash failure: RDC [{0}] RDCA[{1}]. Please register your client again.", mac, msg);
                    }
                }
            }
            else
            {
                LogError("Unrecognized/missing authorization tokens: RDC [{0}] RDCA[{1}]", mac, msg);
            }

            return success;
        }
        #endregion

        #region Utility Methods and Types...

        /// <summary>
        /// Checks the level before formatting, so the extra context lookups in FormatLogMessage
        /// cost nothing when debug logging is off.
        /// </summary>
        internal static void LogDebug(string format, params object[] parms)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.LogDebug(FormatLogMessage(format, parms));
            }
        }

        internal static void LogError(string format, params object[] parms)
        {
            if (Logger.IsErrorEnabled)
            {
                Logger.LogError(FormatLogMessage(format, parms));
            }
        }

        /// <summary>
        /// Appends optional context after the formatted text. For example, "Client not authorized"
        /// with current user 42 and crib 3 becomes "Client not authorized USER:42 CRIB:3", plus "
        /// IP:" and the request's host address when an HttpContext exists.
        /// </summary>
        private static String FormatLogMessage(String format, Object[] parms)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(format, parms);

            string employeeID = EMPLOYEE.GetCurrentUserId();
            if (!string.IsNullOrEmpty(employeeID))
            {
                sb.AppendFormat(" USER:{0}", employeeID);
            }

            if (ApplicationContext.ClientContext.Contains("CRIB"))
            {
                sb.AppendFormat(" CRIB:{0}", ApplicationContext.ClientContext["CRIB"]);
            }

            if ((HttpContext.Current != null) && (HttpContext.Current.Request != null) && 
                (!String.IsNullOrEmpty(HttpContext.Current.Request.UserHostAddress)))
            {
                sb.AppendFormat(" IP:{0}", HttpContext.Current.Request.UserHostAddress);
            }

            return sb.ToString();
        }

        internal static SafeLogger Logger
        {
            get
            {
                return SingletonLogger._logger;
            }
        }

        #endregion
    }

    /// <summary>
    /// Takes the RDCA string as its argument and returns whether a matching, active DeviceRouting
    /// record exists.
    /// </summary>
    internal class ValidateClientAddressCommand : CommandWithArg<bool, ValidateClientAddressCommand, string>
    {
        /// <summary>
        /// RunLocal keeps this execution in the calling process, so the record lookup runs where
        /// the LocalContext change below is visible.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Execute()
        {
            // RDC_VALID is set to the Server w/this command so that we can execute this DataPortal_Fetch operation
            //  without circularly invoking the DataPortal Authorization logic (i.e. we only want to validate the 
            //  client address once 
            object clientValid = ApplicationContext.LocalContext["RDC_VALID"];
            DeviceRouting validationObject = null;

            try
            {
                // The previous value is saved first and restored in finally, so a failing lookup
                // does not leave the context marked validated.
                ApplicationContext.LocalContext["RDC_VALID"] = 1;
                // The lookup key is "RDC:" plus the argument in upper case; "ab12" becomes
                // "RDC:AB12".
                validationObject = WORMapperBusinessBase<DeviceRouting>.Get("RDC:" + this._arg.ToUpperInvariant());
            }
            finally
            {
                ApplicationContext.LocalContext["RDC_VALID"] = clientValid;
            }

            // A missing record gives false. Any DeviceInactive value other than true counts as
            // active.
            this._result = ((validationObject != null) && (validationObject.DeviceInactive != true));
        }
    }
}
