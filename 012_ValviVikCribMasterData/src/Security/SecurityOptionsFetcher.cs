using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Data
{
    public partial class EMPLOYEE
    {
        /// <summary>
        /// The permissions the kiosk asks about, by function.
        /// </summary>
        public enum PermissionTypes
        {
            Other = 0,
            ATRUserOptions = 1,
        }

        public enum PrivTypes
        {
            CanView = 1,
        }

        /// <summary>
        /// Where a granted permission reaches: everywhere, or only the crib or site its row names.
        /// </summary>
        public enum AccessOptions
        {
            AllRecords = 0,
            CribOrSiteRecords = 1,
        }
    }

    /// <summary>
    /// Reads which employees are granted a function (EmployeeSecurityExt rows).
    /// </summary>
    public static class SecurityOptionsFetcher
    {
        /// <summary>
        /// One employee's grant of a function.
        /// </summary>
        [Serializable]
        public class SecurityOptions
        {
            public string EmpId { get; set; }
            public EMPLOYEE.PermissionTypes eId { get; set; }
            public EMPLOYEE.PrivTypes accessPriv { get; set; }
            public EMPLOYEE.AccessOptions accessOption { get; set; }
        }

        /// <summary>
        /// The grants of the function named by its group and name; none when no such function
        /// exists. A grant naming no crib or site reaches all records.
        /// </summary>
        public static List<SecurityOptions> FetchEmpSecurityList(string functionGroup, string functionName)
        {
            List<SecurityOptions> list = new List<SecurityOptions>();
            FunctionNames function = FunctionNames.GetFirst("FunctionGrpName={0} AND FunctionName={1}", string.Empty, functionGroup, functionName);
            if (function == null)
                return list;
            EMPLOYEE.PermissionTypes type = functionGroup == "Misc" && functionName == "ATR Options"
                ? EMPLOYEE.PermissionTypes.ATRUserOptions
                : EMPLOYEE.PermissionTypes.Other;
            foreach (EmployeeSecurityExt grant in EmployeeSecurityExt.GetList("FunctionID = {0}", string.Empty, function.FunctionId))
            {
                list.Add(new SecurityOptions
                {
                    EmpId = grant.EmployeeID,
                    eId = type,
                    accessPriv = EMPLOYEE.PrivTypes.CanView,
                    accessOption = grant.Crib == null && string.IsNullOrEmpty(grant.SiteID)
                        ? EMPLOYEE.AccessOptions.AllRecords
                        : EMPLOYEE.AccessOptions.CribOrSiteRecords,
                });
            }
            return list;
        }
    }
}
