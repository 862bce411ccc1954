/*
 * Logs employees into the ATR client. It checks initialization, site status, the password and its
 * expiry, then sets the current employee, installs a WxPrincipal identity and records a login
 * history row. AttemptLogin is the central path, and Authenticate calls it in authenticate-only
 * mode, which marks the employee as authenticated without logging in. A barcoded login defers
 * WxPrincipal.Login to a one-millisecond Windows Forms timer through _delayedUser.
 * LoginAcceptedOnTimer is raised after that deferred login or after an authenticate-only success,
 * and the one shared instance is reached through Global.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ValviVik.ATR.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data;
using CommonResources;
using ValviVik.CribMaster.BOL;
using WxUser = ValviVik.CribMaster.BOL.WxUser;
using LoginHistory = ValviVik.ATR.Data.LoginHistory;

namespace ValviVik.ATR.BOL
{
    public class UserManager
    {
        /// <summary>
        /// Holds the identity waiting for the timer tick. While it is non-null a deferred login is
        /// pending, and any further barcoded requests are ignored until the tick clears it.
        /// </summary>
        WxUser.WxIdentity _delayedUser;

        // thread safe singleton
        private class Creator
        {
            /// <summary>
            /// The explicit static constructor stops the type from being marked beforefieldinit, so
            /// _instance is created lazily on the first access to Global.
            /// </summary>
            static Creator() 
            { 
            }

            internal static readonly UserManager _instance = new UserManager();
        }

        private UserManager() {}

        public static UserManager Global
        {
            get { return Creator._instance; }
        }

        /// <summary>
        /// Builds the identity from ATRLiteManager's current employee. With no employee set it uses
        /// an identity for a null EMPLOYEE; otherwise it uses the fetched employee's Id and Name,
        /// and throws if that fetch returns null. Barcoded logins are deferred, and all others log
        /// in at once.
        /// </summary>
        public void SetWxPrincipal(bool barcoded)
        {
            WxUser.WxIdentity ident = null;
            if (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
                ident = WxUser.WxIdentity.GetUserIdentity((EMPLOYEE)null);
            else
            {
                Employee emp = ATRLiteManager.Global.FetchCurrentEmployee();
                
                if (emp == null)
                    throw new Exception(ATRMessage.Employee_not_found);

                ident = WxUser.WxIdentity.GetATRIdentity(emp.Id, emp.Name);
            }

            ATRLiteManager.Logger.InfoFormat("About to log in {0} on thread {1}", ident, System.Threading.Thread.CurrentThread.ManagedThreadId);

            if (barcoded)
                SetThreadSafeUser(ident);
            else
                WxPrincipal.Login(ident);
        }

        /// <summary>
        /// The Tick handler runs from the Windows Forms message loop rather than inside this call,
        /// so the login happens after the caller returns. While a login is pending, the new
        /// identity is dropped and no second timer is started.
        /// </summary>
        void SetThreadSafeUser(WxUser.WxIdentity u)
        {
            if (_delayedUser != null)
                return;

            System.Windows.Forms.Timer delayTimer = new System.Windows.Forms.Timer();
            delayTimer.Interval = 1;
            delayTimer.Tick += new EventHandler(DelayedUserTimer_Tick);
            _delayedUser = u;
            delayTimer.Start();
        }

        internal event Action LoginAcceptedOnTimer;
        void DelayedUserTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer on its first tick makes the deferred login run once.
            System.Windows.Forms.Timer t = sender as System.Windows.Forms.Timer;

            if (t != null)
                t.Stop();

            // Clearing the field before logging in lets the next barcoded request schedule a new
            // login.
            WxUser.WxIdentity user = _delayedUser;
            _delayedUser = null;
            WxPrincipal.Login(user);

            if (LoginAcceptedOnTimer != null)
                LoginAcceptedOnTimer();
        }

        /// <summary>
        /// Gets or sets the password change policy for the employee. If set, employees will automatically
        /// get prompted for a password change when logging in.
        /// </summary>
        public Action PasswordChangeValidation { get; set; }

        /// <summary>
        /// Validates password and records the employee passed in parameter "emp"
        /// as the authenticated employee
        /// </summary>
        /// <param name="emp">instance of Employee</param>
        /// <param name="password">password</param>
        /// <param name="failMessage">error message if password validation failed</param>
        /// <returns>true if validation success else false</returns>
        public bool Authenticate(Employee emp, string password, bool barcoded, out string failMessage, bool passwordRequired)
        {
            return AttemptLogin(emp, password, barcoded, out failMessage, passwordRequired, true);
        }

        public bool AttemptLogin(Employee emp, string password, bool barcoded, out string failMessage, bool passwordRequired)
        {
            return AttemptLogin(emp, password, barcoded, out failMessage, passwordRequired, false);
        }

        /// <summary>
        /// The checks run in order: initialization, site deactivation, then a null employee, and
        /// each sets its own failMessage. After those checks the generic message stays unless an
        /// expiry message replaces it.
        /// </summary>
        public bool AttemptLogin(Employee emp, string password, bool barcoded, out string failMessage, bool passwordRequired, bool authenticateOnly)
        {
            if (ATRLiteManager.Global.Initialized == false)
            {
                failMessage = ATRMessage.ATR_Initializing_please_log_in_once_initialization_is_complete;
                return false;
            }

            if (Properties.Settings.Default.SiteDeactivated)
            {
                failMessage = string.Format("{0}\r\n{1}", ATRMessage.Site_profile_deactivated, ATRMessage.Please_contact_site_admin);
                return false;
            }

            if (emp == null)
            {
                failMessage = ATRMessage.Employee_not_found;
                return false;
            }

            failMessage = ATRMessage.Unable_to_authenticate_employee;

            bool authenticated = false;

            // The password is checked only when the engine requires passwords and the caller asks
            // for one. Otherwise the non-null test passes, because emp was already checked above.
            bool localCheck = ATRLiteManager.GetEngine().IsPasswordRequired && passwordRequired;

            var passwordValidated = localCheck ?
                                    ATRPasswordManager.ValidatePassword(emp.Id, password, emp.EmployeePassword) : 
                                    emp != null;

            //check if pin is expired
            if (passwordValidated)
            {
                bool changePassword = false;
                // Expiry is checked only when a password was checked and the client is connected.
                // A time past PasswordExpiration fails the login when AllowChangePin is false, and
                // flags a change when it is true. If the check throws, the client is marked
                // disconnected and the login goes on with no change flagged.
                if (localCheck && ATRLiteManager.Connected)
                {
                    try
                    {
                        if (LocalDateTimeHelper.CurrentTime > emp.PasswordExpiration)
                        {
                            if (Properties.Settings.Default.AllowChangePin)
                                changePassword = true;
                            else
                            {
                                failMessage = ATRMessage.Your_password_is_expired_Change_your_password_in_CribMaster;
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        changePassword = false;
                        ATRLiteManager.SetDisconnected(ex);
                    }
                }

                // In authenticate-only mode an expired password fails even when pin changes are
                // allowed. On success it stores the Id and the local Id and raises
                // LoginAcceptedOnTimer, but it writes no history row.
                if (authenticateOnly)
                {
                    if (changePassword)
                    {
                        failMessage = ATRMessage.Your_password_is_expired_Please_change_your_password;
                        return false;
                    }

                    ATRLiteManager.Global.AuthenticatedEmployee = emp.Id;
                    ATRLiteManager.Global.AuthenticatedEmployeeLocalId = emp.EmployeeLocalID;

                    if (LoginAcceptedOnTimer != null)
                        LoginAcceptedOnTimer();

                    return true;
                }

                // CurrentEmployee must be set before SetWxPrincipal, because that method reads it
                // to build the identity.
                ATRLiteManager.Global.CurrentEmployee = emp.Id;

                SetWxPrincipal(barcoded);

                // With an expired password the employee stays logged in and the principal is set.
                // The method still returns false with the expiry message, and it writes no history
                // row.
                if (changePassword)
                {
                    // The change prompt runs only if PasswordChangeValidation was set.
                    if (PasswordChangeValidation != null)
                        PasswordChangeValidation();
                    failMessage = ATRMessage.Your_password_is_expired_Please_change_your_password;
                    passwordValidated = false;
                }
            }

            if (passwordValidated)
            {
                // The history row takes CurrentEmployee and is saved with the Inserted status. The
                // employee's cache entry is then removed.
                LoginHistory loginHistory = Csla.WORMapper.WORMapperBusinessBase<LoginHistory>.Create();
                loginHistory.LoginDate = LocalDateTimeHelper.CurrentTime;
                loginHistory.EmployeeID = ATRLiteManager.Global.CurrentEmployee;
                loginHistory.UpdateStatus = (byte)StatusCodes.Inserted;
                loginHistory.Save();

                SecurityManager.Global.EmployeeCache.RemoveKey(ATRLiteManager.Global.CurrentEmployee);

                if (Properties.Settings.Default.ShowLastLogin)
                {
                    LocalSettings lastLoginSettings = LocalSettings.GetOrCreate("LastLoginEmployee");
                    // The result looks like "[E1] Name @ 10:05", with the login time converted to
                    // local time.
                    lastLoginSettings.String = string.Format("[{0}] {1} @ {2}", loginHistory.EmployeeID, ATRLiteManager.Global.FetchCurrentEmployee().Name, LocalDateTimeHelper.ConvertToLocalTime(loginHistory.LoginDate));
                    lastLoginSettings.Save();
                }


                
                if (Properties.Settings.Default.LogEmployeeEvent)
                {
                    EventLogger.Log("Crib {0} Employee Enter {1}", EventLogTypes.INFORMATION, "LOGIN", emp.Id, ATRLiteManager.Global.ClientCrib, emp.Name);
                }
                    
            }

            return passwordValidated;
        }

        /// <summary>
        /// Copies the Password field of the EMPLOYEE record into the local Employee and saves it.
        /// Any exception inside the try is logged and swallowed.
        /// </summary>
        public static void DownloadNewPassword(string employeeId)
        {
            Employee empReadOnly = WORMapperBusinessBase<Employee>.Get(employeeId);
            try
            {
                empReadOnly.EmployeePassword = WORMapperBusinessBase<EMPLOYEE>.GetField<string>("Password", employeeId);
                empReadOnly = empReadOnly.Save();
            }
            catch
            {
                ATRLiteManager.Logger.ErrorFormat("Unable to fetch and save new employee password for employee {0}", employeeId);
            }
        }

        /// <summary>
        /// Clears only the WxPrincipal; this method does not reset CurrentEmployee.
        /// </summary>
        public void Logout()
        {
            WxPrincipal.Logout();
        }
    }
}
