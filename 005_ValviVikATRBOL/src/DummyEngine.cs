/*
 * Implements ITransactionEngine without consulting any data. No password is required, both
 * IsEmployeeValid overloads return true for every ID and password, and GetUserTableInfo returns an
 * empty list.
 */
using System;
using ValviVik.CribMaster.Data.Util;
using System.Net.NetworkInformation;
using ValviVik.CribMaster.Data;


namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// An ITransactionEngine that accepts any employee without a password and has no user tables.
    /// </summary>
    public class DummyEngine : ITransactionEngine
    {
        public bool IsPasswordRequired
        {
            get { return false; }
        }

        public bool IsEmployeeValid(string employeeID)
        {
            return true;
        }

        public bool IsEmployeeValid(string employeeID, string password)
        {
            return true;
        }

        public UserTableInfoList GetUserTableInfo()
        {
            // A new list is returned on each call, so a caller that changes it does not affect
            // later calls.
            return new UserTableInfoList();
        }

        public bool IsValidUser1(string entry)
        {
            throw new NotImplementedException();
        }

        public bool IsValidUser2(string entry)
        {
            throw new NotImplementedException();
        }

        public bool IsValidUser3(string entry)
        {
            throw new NotImplementedException();
        }

        public bool IsValidUser4(string entry)
        {
            throw new NotImplementedException();
        }

        public bool IsValidUser5(string entry)
        {
            throw new NotImplementedException();
        }

        public bool IsValidUser6(string entry)
        {
            throw new NotImplementedException();
        }
    }
}
