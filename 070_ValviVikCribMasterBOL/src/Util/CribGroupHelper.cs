using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Crib groups: the employees and cribs in groups, and the crib access that a group gives its
    /// employees (primary access, CribAccessOption 1, to each crib of the group).
    /// </summary>
    public static class CribGroupHelper
    {
        private const byte PrimaryAccess = 1;
        private const byte NoAccess = 0;

        /// <summary>
        /// Whether the current user may change crib groups, which give employees crib access: it
        /// takes the right to change employees' access (Employee:Employee Access).
        /// </summary>
        public static bool CheckForGroupPermissions(out string errorMessage)
        {
            if (ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Employee:Employee Access"))
            {
                errorMessage = string.Empty;
                return true;
            }
            errorMessage = "You do not have permission to change crib groups.";
            return false;
        }

        public static List<string> GetEmployeeIdsWithinGroups(List<int> groupIds)
        {
            return groupIds
                .SelectMany(g => WORMapperBusinessBase<CribGroupEmployeeJunction>.GetList("GroupId = {0}", "EmployeeId", g))
                .Select(j => j.EmployeeId)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        public static List<short> GetCribIdsWithinGroups(List<int> groupIds)
        {
            return groupIds
                .SelectMany(g => WORMapperBusinessBase<CribGroupCribJunction>.GetList("GroupId = {0}", "CribId", g))
                .Select(j => (short)j.CribId)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Puts the employees (usingEmployees) or the cribs into the groups and gives each
        /// employee primary access to each crib. Returns the message shown to the user.
        /// </summary>
        public static string AddAccess(List<string> employeeIds, List<short> cribIds, List<int> groupIds, bool usingEmployees)
        {
            return Apply(employeeIds, cribIds, groupIds, usingEmployees, PrimaryAccess,
                "{0} employee(s) given access to {1} crib(s).");
        }

        /// <summary>
        /// Takes the employees (usingEmployees) or the cribs out of the groups and takes each
        /// employee's access to each crib away. Returns the message shown to the user.
        /// </summary>
        public static string RemoveAccess(List<string> employeeIds, List<short> cribIds, List<int> groupIds, bool usingEmployees)
        {
            return Apply(employeeIds, cribIds, groupIds, usingEmployees, NoAccess,
                "{0} employee(s) no longer have access to {1} crib(s).");
        }

        private static string Apply(List<string> employeeIds, List<short> cribIds, List<int> groupIds, bool usingEmployees,
            byte accessOption, string doneFormat)
        {
            bool grant = accessOption != NoAccess;
            try
            {
                TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
                {
                    foreach (int group in groupIds)
                    {
                        if (usingEmployees)
                        {
                            foreach (string employee in employeeIds)
                            {
                                if (!grant)
                                    tx.ExecuteCommand("DELETE FROM CribGroupEmployeeJunction WHERE GroupId = {0} AND EmployeeId = {1}", group, employee);
                                else if (WORMapperBusinessBase<CribGroupEmployeeJunction>.Count("GroupId = {0} AND EmployeeId = {1}", group, employee) == 0)
                                    tx.ExecuteCommand("INSERT INTO CribGroupEmployeeJunction (EmployeeId, GroupId) VALUES ({0}, {1})", employee, group);
                            }
                        }
                        else
                        {
                            foreach (short crib in cribIds)
                            {
                                if (!grant)
                                    tx.ExecuteCommand("DELETE FROM CribGroupCribJunction WHERE GroupId = {0} AND CribId = {1}", group, crib);
                                else if (WORMapperBusinessBase<CribGroupCribJunction>.Count("GroupId = {0} AND CribId = {1}", group, crib) == 0)
                                    tx.ExecuteCommand("INSERT INTO CribGroupCribJunction (CribId, GroupId) VALUES ({0}, {1})", crib, group);
                            }
                        }
                    }

                    foreach (string employee in employeeIds)
                    {
                        foreach (short crib in cribIds)
                        {
                            if (WORMapperBusinessBase<EmployeeCrib>.Count("EmployeeID = {0} AND Crib = {1}", employee, crib) == 0)
                            {
                                if (grant)
                                    tx.ExecuteCommand("INSERT INTO EmployeeCrib (EmployeeID, Crib, CribAccessOption) VALUES ({0}, {1}, {2})", employee, crib, accessOption);
                            }
                            else
                            {
                                tx.ExecuteCommand("UPDATE EmployeeCrib SET CribAccessOption = {0} WHERE EmployeeID = {1} AND Crib = {2}", accessOption, employee, crib);
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return string.Format(doneFormat, employeeIds.Count, cribIds.Count);
        }
    }
}
