using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// The site access page's view of the attached employee's explicit access rows: EmployeeSite
    /// rows for site nodes and EmployeeCrib rows for crib nodes. A node without a row has no access
    /// of its own (it takes its site's). Changes go into the employee's lists and are saved with
    /// the employee; removed rows are marked DeferredDelete.
    /// </summary>
    public class EmployeeSiteCache
    {
        private EMPLOYEE _employee;

        public void Attach(EMPLOYEE employee)
        {
            _employee = employee;
        }

        public void Reset()
        {
            _employee = null;
        }

        private EmployeeSite FindSite(string siteID)
        {
            if (_employee != null)
                foreach (EmployeeSite row in _employee.EmployeeSiteList)
                    if (!row.DeferredDelete && string.Equals(row.SiteID, siteID))
                        return row;
            return null;
        }

        private EmployeeCrib FindCrib(int crib)
        {
            if (_employee != null)
                foreach (EmployeeCrib row in _employee.EmployeeCribList)
                    if (!row.DeferredDelete && row.Crib == crib)
                        return row;
            return null;
        }

        /// <summary>
        /// The node's own access option (EmployeeSite.ACCESS_*), or null when it has no row.
        /// </summary>
        private byte? GetAccess(EmployeeSiteEx node)
        {
            if (node == null)
                return null;
            if (node.Crib != null)
            {
                EmployeeCrib row = FindCrib(node.Crib.Value);
                return row == null ? null : row.CribAccessOption;
            }
            EmployeeSite site = FindSite(node.SiteID);
            return site == null ? null : site.SiteAccessOption;
        }

        public bool IsNoneAccess(EmployeeSiteEx node)
        {
            return GetAccess(node) == EmployeeSite.ACCESS_DENY;
        }

        public bool IsPrimaryAccess(EmployeeSiteEx node)
        {
            return GetAccess(node) == EmployeeSite.ACCESS_PRIMARY;
        }

        public bool IsSecondaryAccess(EmployeeSiteEx node)
        {
            return GetAccess(node) == EmployeeSite.ACCESS_SECONDARY;
        }

        /// <summary>
        /// A crib row whose site the employee is explicitly denied: its access cannot be granted.
        /// </summary>
        public bool IsLockedDenyCrib(EmployeeSiteEx node)
        {
            if (node == null || node.Crib == null)
                return false;
            EmployeeSite site = FindSite(node.SiteID);
            return site != null && site.SiteAccessOption == EmployeeSite.ACCESS_DENY;
        }

        /// <summary>
        /// Gives the node an explicit Primary or Secondary row; any other grant stores None (deny).
        /// </summary>
        public void SetAccess(EmployeeSiteEx node, EmployeeSiteExList.GrantType grant)
        {
            if (_employee == null || node == null)
                return;
            byte option = grant == EmployeeSiteExList.GrantType.Primary ? EmployeeSite.ACCESS_PRIMARY
                : grant == EmployeeSiteExList.GrantType.Secondary ? EmployeeSite.ACCESS_SECONDARY
                : EmployeeSite.ACCESS_DENY;

            if (node.Crib != null)
            {
                EmployeeCrib row = FindCrib(node.Crib.Value);
                if (row == null)
                {
                    row = EmployeeCrib.Create();
                    row.EmployeeID = _employee.ID;
                    row.Crib = node.Crib.Value;
                    _employee.EmployeeCribList.Add(row);
                }
                row.CribAccessOption = option;
            }
            else
            {
                EmployeeSite row = FindSite(node.SiteID);
                if (row == null)
                {
                    row = EmployeeSite.Create();
                    row.EmployeeID = _employee.ID;
                    row.SiteID = node.SiteID;
                    _employee.EmployeeSiteList.Add(row);
                }
                row.SiteAccessOption = option;
            }
        }

        /// <summary>
        /// Drops the employee's own row for the crib; true when there was one.
        /// </summary>
        public bool RemoveCribAccess(int crib)
        {
            EmployeeCrib row = FindCrib(crib);
            if (row == null)
                return false;
            row.DeferredDelete = true;
            return true;
        }

        /// <summary>
        /// Drops the employee's own row for the site; true when there was one.
        /// </summary>
        public bool RemoveSiteAccess(string siteID)
        {
            EmployeeSite row = FindSite(siteID);
            if (row == null)
                return false;
            row.DeferredDelete = true;
            return true;
        }
    }
}
