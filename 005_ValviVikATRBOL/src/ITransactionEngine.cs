/*
 * Defines the checks a transaction engine offers: whether a password is required, employee
 * validation with or without a password, the user table info, and six numbered validators that
 * each accept or reject an entry.
 */
using ValviVik.ATR.Data.Util;
using static ValviVik.CribMaster.Data.RFID;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.ATR.BOL
{
    public interface ITransactionEngine
    {
        bool IsPasswordRequired { get; }
        bool IsEmployeeValid(string employeeID);
        bool IsEmployeeValid(string employeeID, string password);
        UserTableInfoList GetUserTableInfo();
        bool IsValidUser1(string entry);
        bool IsValidUser2(string entry);
        bool IsValidUser3(string entry);
        bool IsValidUser4(string entry);
        bool IsValidUser5(string entry);
        bool IsValidUser6(string entry);
    }
}
