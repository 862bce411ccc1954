/*
 * Creates placeholder employees while connected. Each one is named TEMP TEMP, gets the next
 * AUTO-prefixed ID and uses the badge as both its badge number and its local ID. It is linked to
 * each numeric crib in MyCribs, then merged into the local store and read back. Any failure marks
 * the manager disconnected and yields null, as does calling while disconnected.
 */
using System;
using ValviVik.ATR.BOL;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data.Util;
using CommonResources;
using Csla.WORMapper.Util;
using EmployeeCrib = ValviVik.CribMaster.Data.EmployeeCrib;

namespace ValviVik.ATR.BOL
{
    public static class EmployeeCreator
    {
        /// <summary>
        /// Adds the minimum required information field to create
        /// an employee in checkout.
        /// </summary>
        public static ValviVik.ATR.Data.Employee CreateEmployee(string badge)
        {
            Data.Employee employee = null;
            if (ATRLiteManager.Connected)
            {
                try
                {
                    EMPLOYEE newEmployee = EMPLOYEE.Create();
                    newEmployee.Id = CreateNewEmployeeId();
                    newEmployee.BadgeNumber = newEmployee.EmployeeLocalID = badge;
                    newEmployee.FirstName = "TEMP";
                    newEmployee.LastName = "TEMP";
                    newEmployee.EmployeeSiteID = DataDownloader.GetMySiteId();
                    newEmployee = newEmployee.Save();

                    foreach (string cribName in ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs)
                    {
                        int cribId = -1;

                        // Crib names that do not parse as integers are skipped, because
                        // EmployeeCrib stores the crib as a short.
                        if (int.TryParse(cribName, out cribId))
                        {
                            EmployeeCrib newEmployeeCrib = EmployeeCrib.Create();
                            newEmployeeCrib.EmployeeID = newEmployee.Id;
                            newEmployeeCrib.Crib = (short)cribId;
                            newEmployeeCrib.Save();
                        }
                    }

                    // The new ID is passed where a badge is expected; the lookup in
                    // MergeSingleEmployee also matches on ID, so it still finds the record.
                    employee = MergeSingleEmployee(newEmployee.Id);

                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }
            }

            return employee;                       
        }

        internal static string CreateNewEmployeeId()
        {
            string newId = "AUTO00000001";

            SQLFilterBuilder builder = new SQLFilterBuilder();
            builder.AppendFormat("SELECT MAX(ID) FROM EMPLOYEE WHERE ID LIKE {0}", String.Format("AUTO{0}", 
                    DatabaseHelper.LikeCharacter));
            var result = SQLDataListParams.Execute(builder);
            // Keeps AUTO00000001 when no AUTO ID exists, when the value is not a string, or when
            // the text after the four-character prefix does not parse.
            if (result.Count > 0 && result[0] != null && result[0].Length > 0
                && !string.IsNullOrEmpty(result[0][0] as string))
            {
                string newEmpNumber = (result[0][0] as string).ToString().Substring(4);
                int currentNumber = 1;

                if (int.TryParse(newEmpNumber, out currentNumber ))
                {
                    currentNumber++;
                    // For example, a maximum of AUTO00000041 gives suffix 41, which is incremented
                    // to 42 and padded to eight digits as AUTO00000042; at this fixed width,
                    // string MAX follows numeric order.
                    newId = String.Format("AUTO{0:00000000}", currentNumber);
                }
            }

            return newId;
        }

        /// <summary>
        /// Merges a single employee if they do not already exist in the client crib.
        /// </summary>
        /// <param name="badge">Badge of employee to merge</param>
        public static Data.Employee MergeSingleEmployee(string badge)
        {
            Data.Employee employee = null;
            DataDownloader.SQLEmployeeMerger merger = new DataDownloader.SQLEmployeeMerger(badge);
            // Returns null without querying when the merger reports that the employee is not
            // mergable.
            if (merger.Mergable)
            {
                merger.DoMerge();
                
                // The same value is tried as ID, local ID and badge number, so callers may pass
                // any of the three.
                employee = Data.Employee.GetFirst("ID = {0} OR EmployeeLocalID = {0} OR BADGENUMBER = {0}", "", new object[]{badge});
            }

            return employee;
        }
    }
}
