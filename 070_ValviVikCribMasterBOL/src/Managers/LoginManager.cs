using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>The login events kept in the login audit.</summary>
    public enum LoginType
    {
        Login = 1,
        LoggedIn = Login,
        FailedLogin = 2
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
            LogEvent(type, employeeID, eventDate, null, null, null, null, null, null);
        }

        /// <summary>
        /// The event with where it came from; a handheld gives its device id, which is then kept
        /// as the computer name.
        /// </summary>
        public void LogEvent(LoginType type, string employeeID, DateTime eventDate, string computerName, string ipAddress,
            string macAddress, string application, string note, string deviceId)
        {
            string computer = !string.IsNullOrEmpty(deviceId) ? deviceId
                : (!string.IsNullOrEmpty(computerName) ? computerName : System.Environment.MachineName);
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                tx.ExecuteCommand("INSERT INTO EventLog (EventLogDate, EventLogType, EventLogMessage, EventLogComputerName, EventLogKey, EventLogAction, EventLogUserID) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6})",
                    eventDate, (int)EventLogTypes.Information, string.Format("{0} {1}", employeeID, type), computer, employeeID, type.ToString(), employeeID);
            });
        }

        /// <summary>
        /// Disables the login of employees who have logged in before but not for
        /// Options/DisableInactiveUsersDays days (0, the default: never).
        /// </summary>
        public static int DisableInactiveUsers()
        {
            int days = GlobalSettingsCache.Get("Options", "DisableInactiveUsersDays", 0);
            if (days <= 0)
                return 0;
            DateTime cutoff = DateTimeHelper.Now.AddDays(-days);
            string login = LoginType.Login.ToString();
            return SQLCommandParams.Execute("UPDATE EMPLOYEE SET LoginDisabled = 1 WHERE (LoginDisabled IS NULL OR LoginDisabled = 0)" +
                " AND EXISTS (SELECT * FROM EventLog WHERE EventLogKey = EMPLOYEE.ID AND EventLogAction = {0})" +
                " AND NOT EXISTS (SELECT * FROM EventLog WHERE EventLogKey = EMPLOYEE.ID AND EventLogAction = {0} AND EventLogDate >= {1})", "Base",
                login, cutoff);
        }

        /// <summary>A wrong password: counted towards the lockout.</summary>
        public void ProcessFailedLogin(string employeeID)
        {
            LogEvent(LoginType.FailedLogin, employeeID, DateTimeHelper.Now);
        }

        /// <summary>
        /// Locked out after Options/MaxLoginAttempts failed logins in a row (0: never), for
        /// Options/LockoutMinutes after the last of them.
        /// </summary>
        public bool IsUserLockedOut(string employeeID)
        {
            int maxAttempts = GlobalSettingsCache.Get("Options", "MaxLoginAttempts", 0);
            if (maxAttempts <= 0)
                return false;
            DateTime since = DateTimeHelper.Now.AddMinutes(-GlobalSettingsCache.Get("Options", "LockoutMinutes", 30));
            int failed = 0;
            foreach (EventLog e in EventLog.GetList("EventLogKey={0} AND (EventLogAction={1} OR EventLogAction={2}) AND EventLogDate >= {3}",
                "EventLogDate DESC", employeeID, LoginType.Login.ToString(), LoginType.FailedLogin.ToString(), since))
            {
                if (e.EventLogAction != LoginType.FailedLogin.ToString())
                    break;
                failed++;
            }
            return failed >= maxAttempts;
        }

        /// <summary>The last login or failed login of the employee, if any.</summary>
        public void GetLastLoginStatus(string employeeID, out LoginType? type, out DateTime? eventDate)
        {
            type = null;
            eventDate = null;
            EventLog last = EventLog.GetFirst("EventLogKey={0} AND (EventLogAction={1} OR EventLogAction={2})", "EventLogDate DESC",
                employeeID, LoginType.Login.ToString(), LoginType.FailedLogin.ToString());
            if (last != null)
            {
                type = (LoginType)Enum.Parse(typeof(LoginType), last.EventLogAction);
                eventDate = last.EventLogDate;
            }
        }
    }
}
