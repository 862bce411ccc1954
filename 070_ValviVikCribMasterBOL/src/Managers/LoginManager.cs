using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>The login events kept in the login audit.</summary>
    public enum LoginType
    {
        Login = 1,
        LoggedIn = Login
    }

    /// <summary>
    /// The login audit: each event is kept in EventLog (action Login, key the employee) when
    /// login auditing is on (Options/LoginAuditing, on unless turned off).
    /// </summary>
    public class LoginManager
    {
        public static bool IsLoginAuditingEnabled
        {
            get { return GlobalSettingsCache.Get("Options", "LoginAuditing", true); }
        }

        public void LogEvent(LoginType type, string employeeID, DateTime eventDate)
        {
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                tx.ExecuteCommand("INSERT INTO EventLog (EventLogDate, EventLogType, EventLogMessage, EventLogComputerName, EventLogKey, EventLogAction, EventLogUserID) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6})",
                    eventDate, (int)EventLogTypes.Information, string.Format("{0} {1}", employeeID, type), System.Environment.MachineName, employeeID, type.ToString(), employeeID);
            });
        }
    }
}
