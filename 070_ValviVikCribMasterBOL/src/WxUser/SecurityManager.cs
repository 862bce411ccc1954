using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.WxUser
{
    /// <summary>
    /// The rights of the signed-in user and of any employee, as the programs install it in
    /// SecurityMgrProxy.SecurityMgr.
    ///
    /// A permission is a "Group:Function" name of FunctionNames; a group row (no function name)
    /// stands for every function of its group. An employee holds a function through an
    /// EmployeeSecurityExt row of that function or of its group: a row with neither crib nor site
    /// holds everywhere, a row with a crib holds in that crib, a row with a site in the site's
    /// cribs; a function or group granted to one of the employee's security groups holds in every
    /// crib. The crib of a row counts only with per-crib security on (Options/CribSecurity); a
    /// check without a crib asks whether the employee holds the function anywhere. With site
    /// filtering on (Options/EnableSiteFiltering) a crib also needs the employee's access to its
    /// site. The superuser ("*") holds everything. A permission list joins names with ',' (any
    /// one) or '+' (all); an empty list asks for nothing.
    /// </summary>
    public class SecurityManager : ICurrentUserPermissions
    {
        private static readonly SecurityManager _global = new SecurityManager();

        private readonly ObjectCache<EMPLOYEE, string> _employeeCache;

        protected SecurityManager()
        {
            _employeeCache = new ObjectCache<EMPLOYEE, string>();
            _employeeCache.AutoLoad = false;
        }

        public static SecurityManager Global
        {
            get { return _global; }
        }

        #region Employees

        /// <summary>
        /// The employees read so far, by ID.
        /// </summary>
        public ObjectCache<EMPLOYEE, string> EmployeeCache
        {
            get { return _employeeCache; }
        }

        /// <summary>
        /// Keeps an employee the caller has just read (a login), in place of any older copy.
        /// </summary>
        public void CacheEmployee(EMPLOYEE employee)
        {
            if (employee == null)
                return;
            _employeeCache.RemoveKey(employee.Id);
            _employeeCache.WriteCache(employee.Id, employee);
        }

        /// <summary>
        /// The employee of the ID, read once; null when there is none.
        /// </summary>
        public EMPLOYEE GetCachedEmployee(string employeeId)
        {
            if (string.IsNullOrEmpty(employeeId))
                return null;
            return _employeeCache.ReadCache(employeeId);
        }

        /// <summary>
        /// The signed-in employee; null when no one (or the superuser, who is no employee) is
        /// signed in.
        /// </summary>
        public EMPLOYEE CurrentEmployee
        {
            get
            {
                string id = EMPLOYEE.GetCurrentUserId();
                return IsSuperUser(id) ? null : GetCachedEmployee(id);
            }
        }

        private static bool IsSuperUser(string employeeId)
        {
            return employeeId == WxIdentity.SuperUserId;
        }

        #endregion

        #region Current user

        public bool CurrentUserHasAccessTo(string name)
        {
            return UserHasPermission(EMPLOYEE.GetCurrentUserId(), name);
        }

        public bool CurrentUserHasAccessTo(string name, int nCrib)
        {
            return UserHasPermission(EMPLOYEE.GetCurrentUserId(), name, nCrib);
        }

        /// <summary>
        /// A permission in the crib of a record (a bin, an order, ...); a record without a crib is
        /// checked in the current crib.
        /// </summary>
        public bool CurrentUserHasAccessTo(string name, object target)
        {
            return CurrentUserHasAccessTo(name, CribOfTarget(target));
        }

        public bool CurrentUserHasAccessToCrib(string CribOrCribBin)
        {
            return CurrentUserHasAccessToCrib(STATION.CribOf(CribOrCribBin));
        }

        public bool CurrentUserHasAccessToCrib(int Crib)
        {
            string id = EMPLOYEE.GetCurrentUserId();
            return IsSuperUser(id) || HasCribAccess(GetCachedEmployee(id), Crib);
        }

        /// <summary>
        /// A permission list of the current user in a crib (a crib number or a record with a crib).
        /// </summary>
        public bool UserHasPermissions(string permissionList, object target)
        {
            return CurrentUserHasAccessTo(permissionList, CribOfTarget(target));
        }

        private static int CribOfTarget(object target)
        {
            if (target is int)
                return (int)target;
            if (target is short)
                return (short)target;
            if (target is ICribContext)
                return ((ICribContext)target).GetCrib();
            if (target is string)
                return STATION.CribOf((string)target);
            return Data.Crib.CurrentCribNo;
        }

        /// <summary>
        /// The desktop and kiosk programs ask their user; services, servers and API requests do not.
        /// </summary>
        public bool IsInteractive
        {
            get
            {
                if (ContextHelper.IsAPI)
                    return false;
                switch (ContextHelper.ApplicationRole)
                {
                    case ContextHelper.ApplicationRoleType.CmAgent:
                    case ContextHelper.ApplicationRoleType.AgentService:
                    case ContextHelper.ApplicationRoleType.SchedulerService:
                    case ContextHelper.ApplicationRoleType.ApplicationServer:
                    case ContextHelper.ApplicationRoleType.Server:
                    case ContextHelper.ApplicationRoleType.Web:
                    case ContextHelper.ApplicationRoleType.SingleThreadedForWeb:
                    case ContextHelper.ApplicationRoleType.MOBILE_DATA_SERVER:
                    case ContextHelper.ApplicationRoleType.CMIntegration:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// A transaction is recorded only by a user with access to its crib.
        /// </summary>
        public void VerifyTransactionPermission(TRANS pTrans)
        {
            if (pTrans == null || !pTrans.Crib.HasValue)
                return;
            if (!CurrentUserHasAccessToCrib(pTrans.Crib.Value))
                throw new DataPortalAccessException(string.Format(Properties.Resources.IDS_EMPLOYEESDOESNOTHAVEPERMISSIONFORTHISFUNCTION, EMPLOYEE.GetCurrentUserId()));
        }

        #endregion

        #region Any employee

        public bool UserHasPermission(string employeeId, string permission)
        {
            return HasPermissions(employeeId, permission, null);
        }

        public bool UserHasPermission(string employeeId, string permission, int nCrib)
        {
            return HasPermissions(employeeId, permission, nCrib);
        }

        public bool UserHasPermissions(EMPLOYEE employee, string permissionList, int nCrib)
        {
            return employee != null && HasPermissions(employee.Id, permissionList, nCrib);
        }

        /// <summary>
        /// The permission list in any one of the cribs.
        /// </summary>
        public bool UserHasPermissions(EMPLOYEE employee, string permissionList, IEnumerable<int> cribs)
        {
            return employee != null && cribs != null && cribs.Any(crib => HasPermissions(employee.Id, permissionList, crib));
        }

        private bool HasPermissions(string employeeId, string permissionList, int? crib)
        {
            if (string.IsNullOrEmpty(employeeId))
                return false;
            if (IsSuperUser(employeeId))
                return true;

            EMPLOYEE employee = GetCachedEmployee(employeeId);
            if (employee == null)
                return false;
            if (crib.HasValue && !HasCribAccess(employee, crib.Value))
                return false;
            if (string.IsNullOrEmpty(permissionList))
                return true;

            bool mustHaveAll = permissionList.IndexOf('+') >= 0;
            string[] names = permissionList.Split(mustHaveAll ? '+' : ',')
                .Select(n => n.Trim()).Where(n => n.Length > 0).ToArray();
            if (names.Length == 0)
                return true;

            FunctionNames.Cache.Lookup functions = FunctionNames.GetCache.StringLookupTable;
            List<int> grants = GrantsIn(employeeId, crib).Where(g => g.FunctionID.HasValue).Select(g => g.FunctionID.Value)
                .Concat(GroupGrants(employeeId)).ToList();
            return mustHaveAll
                ? names.All(n => Holds(functions, grants, n))
                : names.Any(n => Holds(functions, grants, n));
        }

        /// <summary>
        /// The functions granted to the employee's security groups (an employee's Access tab and
        /// Security Access Codes); they hold in every crib.
        /// </summary>
        private static IEnumerable<int> GroupGrants(string employeeId)
        {
            return SecurityGrpAccess.GetList("SecurityGrpId IN (SELECT SecurityGrpId FROM EmployeeSecurity WHERE EmployeeID = {0})", "FunctionID", employeeId)
                .Where(a => a.FunctionID.HasValue).Select(a => a.FunctionID.Value);
        }

        /// <summary>
        /// The employee's grants that hold in the crib (all of them without a crib or without
        /// per-crib security).
        /// </summary>
        private static List<EmployeeSecurityExt> GrantsIn(string employeeId, int? crib)
        {
            List<EmployeeSecurityExt> grants = WORMapperBusinessBase<EmployeeSecurityExt>.GetReadOnlyList("EmployeeID = {0}", null, employeeId).ToList();
            if (!crib.HasValue || !GlobalSettingsCache.CribSecurity)
                return grants;

            Crib cribRecord = Data.Crib.GetCachedCrib(crib.Value);
            string site = cribRecord == null ? null : cribRecord.SiteID;
            return grants.Where(g => g.Crib.HasValue
                    ? g.Crib.Value == crib.Value
                    : string.IsNullOrEmpty(g.SiteID) || string.Equals(g.SiteID, site, StringComparison.OrdinalIgnoreCase))
                .ToList();
        }

        /// <summary>
        /// A function is held through its own row or its group's; a group is held through its row
        /// or through every one of its functions.
        /// </summary>
        private static bool Holds(FunctionNames.Cache.Lookup functions, List<int> grants, string name)
        {
            FunctionNames.Cache.CacheObj function = functions[name];
            if (function == null)
                return false;
            Func<FunctionNames.Cache.CacheObj, bool> granted = f => f != null && grants.Contains(f._cacheObj.FunctionId);
            if (granted(function))
                return true;

            int colon = name.IndexOf(':');
            if (colon >= 0)
                return granted(functions[name.Substring(0, colon)]);
            return function.ChildList.Count > 0 && function.ChildList.All(granted);
        }

        /// <summary>
        /// With site filtering on, an employee works only in the cribs of the sites open to them.
        /// </summary>
        private static bool HasCribAccess(EMPLOYEE employee, int crib)
        {
            if (employee == null)
                return false;
            if (!GlobalSettingsCache.EnableSiteFiltering)
                return true;
            Crib cribRecord = Data.Crib.GetCachedCrib(crib);
            return cribRecord != null && employee.GetSiteAccessType(cribRecord.SiteID) != SiteAccessType.NoAccess;
        }

        #endregion

        #region Crib filters

        /// <summary>
        /// Limits a query to the cribs the current user may reach and, when privileges are given,
        /// holds one of them in; nothing is added when every crib qualifies.
        /// </summary>
        public void AppendCribAccessFilterEx(SQLFilterBuilder strFilter, string pFieldName, params string[] PrivilegeList)
        {
            List<int> cribs;
            if (AllowedCribs(PrivilegeList, out cribs))
                return;
            strFilter.AppendWhereSQL("AND", Data.Crib.GetCribListFilter(cribs, pFieldName));
        }

        public void AppendCribAccessFilterEx(ref string strFilter, string pFieldName, params string[] PrivilegeList)
        {
            List<int> cribs;
            if (AllowedCribs(PrivilegeList, out cribs))
                return;
            string condition = cribs.Count == 0
                ? pFieldName + " IS NULL"
                : pFieldName + " IN (" + string.Join(",", cribs.Select(c => c.ToString(CultureInfo.InvariantCulture))) + ")";
            strFilter = string.IsNullOrEmpty(strFilter) ? condition : "(" + strFilter + ") AND " + condition;
        }

        /// <summary>
        /// True when every crib qualifies; else the cribs that do.
        /// </summary>
        private bool AllowedCribs(string[] privileges, out List<int> cribs)
        {
            string permissionList = privileges == null ? null : string.Join(",", privileges.Where(p => !string.IsNullOrEmpty(p)));
            string id = EMPLOYEE.GetCurrentUserId();
            List<int> all = WORMapperBusinessBase<Crib>.GetReadOnlyList(string.Empty, "Crib").Select(c => (int)c.CribMember).ToList();
            cribs = IsSuperUser(id) ? all : all.Where(c => HasPermissions(id, permissionList, c)).ToList();
            return cribs.Count == all.Count;
        }

        #endregion
    }
}
