using Microsoft.Win32;
using ValviVik.CribMaster.Data.Util;
using ValviVik.ATR.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using CommonResources;
using Csla.WORMapper.Util;
using ValviVik.ATR.BOL.Properties;
using BinaryImage = ValviVik.ATR.Data.BinaryImage;
using User1 = ValviVik.ATR.Data.User1;
using User2 = ValviVik.ATR.Data.User2;
using User3 = ValviVik.ATR.Data.User3;
using User4 = ValviVik.ATR.Data.User4;
using User5 = ValviVik.ATR.Data.User5;
using User6 = ValviVik.ATR.Data.User6;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// This class doesn't force a Sql Server connection
    /// </summary>
    public class DisconnectedEngine : ITransactionEngine
    {
        /// <returns>If global password is set (true), otherwise false</returns>
        public bool IsPasswordRequired
        {
            get { return Settings.Default.UsePassword; }
        }

        /// <summary>
        /// Determines if an employee is valid by Id, Badge, or Local.
        /// </summary>
        /// <param name="employeeID">Employee Id</param>
        /// <returns>True if they exist, otherwise false</returns>
        public bool IsEmployeeValid(string employeeID)
        {
            // Employee.Exists is tried first; the badge lookup runs only when no employee matches
            // the entered value.
            bool retVal = Employee.Exists(employeeID);
            //# 48030 Check Employee badge number for entered value.
            if (!retVal)
            {
                // A match on the badge number counts as valid, so a scanned badge can stand in for
                // an employee id.
                retVal = Employee.GetFirst("BADGENUMBER={0}", "", new object[] { employeeID }) != null;
            }
            return retVal;
        }

        /// <summary>
        /// Determines if an employee is valid and has the correct password
        /// </summary>
        /// <param name="employeeID">Id of employee</param>
        /// <param name="password">Employee password</param>
        /// <returns>True if valid, otherwise false</returns>
        public bool IsEmployeeValid(string employeeID, string password)
        {
            // Unlike the one-argument overload, this lookup uses only the employee id, so a badge
            // number entered here fails.
            Employee employee = Employee.Get(employeeID);
            if (employee == null)
            {
                return false;
            }

            // The stored password is passed along with the id, so validation may depend on both
            // and not on the password alone.
            return ATRPasswordManager.ValidatePassword(employeeID, password, employee.EmployeePassword);
        }

        /// <summary>
        /// Returns a list of User Table Info objects.
        /// </summary>
        /// <returns>List of User Table Info Objects</returns>
        public UserTableInfoList GetUserTableInfo()
        {
            return BinaryImage.GetUserTableInfo();
        }

        /// <summary>
        /// Determines if a user 1 entry is valid
        /// </summary>
        /// <param name="entry">Entry</param>
        /// <returns>True if valid, else false</returns>
        public bool IsValidUser1(string entry)
        {
            return User1.Exists(entry);
        }

        /// <summary>
        /// Determines if a user 2 entry is valid
        /// </summary>
        /// <param name="entry">Entry</param>
        /// <returns>True if valid, else false</returns>
        public bool IsValidUser2(string entry)
        {
            return User2.Exists(entry);
        }

        /// <summary>
        /// Determines if a user 3 entry is valid
        /// </summary>
        /// <param name="entry">Entry</param>
        /// <returns>True if valid, else false</returns>
        public bool IsValidUser3(string entry)
        {
            return User3.Exists(entry);
        }

        /// <summary>
        /// Determines if a user 4 entry is valid
        /// </summary>
        /// <param name="entry">Entry</param>
        /// <returns>True if valid, else false</returns>
        public bool IsValidUser4(string entry)
        {
            return User4.Exists(entry);
        }

        /// <summary>
        /// Determines if a user 5 entry is valid
        /// </summary>
        /// <param name="entry">Entry</param>
        /// <returns>True if valid, else false</returns>
        public bool IsValidUser5(string entry)
        {
            return User5.Exists(entry);
        }

        /// <summary>
        /// Determines if a user 6 entry is valid
        /// </summary>
        /// <param name="entry">Entry</param>
        /// <returns>True if valid, else false</returns>
        public bool IsValidUser6(string entry)
        {
            return User6.Exists(entry);
        }
    }
}
