using System;
using System.Linq;

namespace ValviVik.CribMaster.Data
{
    public partial class EMPLOYEE
    {
        /// <summary>
        /// The employee that a gate badge names: the ID (or badge number) read from the badge, of an
        /// employee with access to the crib's site; false when none.
        /// </summary>
        public static bool ResolveMGateEmployee(out EMPLOYEE employee, string id, string siteID)
        {
            employee = string.IsNullOrEmpty(id) ? null : Get(id) ?? GetList("BadgeNumber = {0}", "ID", id).FirstOrDefault();
            if (employee != null && employee.GetSiteAccessType(siteID) == SiteAccessType.NoAccess)
                employee = null;
            return employee != null;
        }

        /// <summary>
        /// The employee that an entered or scanned id names: by ID, else by badge number; false
        /// when none.
        /// </summary>
        public static bool ResolveEmployee(out EMPLOYEE employee, string id)
        {
            employee = string.IsNullOrEmpty(id) ? null : Get(id) ?? GetList("BadgeNumber = {0}", "ID", id).FirstOrDefault();
            return employee != null;
        }

        /// <summary>
        /// Whether the employee may take from the crib: a crib group that holds the crib lists the employee.
        /// </summary>
        public bool HasVendingAccess(int crib)
        {
            return CribGroupEmployeeJunction.Count("EmployeeId = {0} AND GroupId IN (SELECT GroupId FROM CribGroupCribJunction WHERE CribId = {1})", ID, crib) > 0;
        }
    }
}
