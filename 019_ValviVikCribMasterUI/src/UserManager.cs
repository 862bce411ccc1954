/*
 * Tracks which users are logged on to the client and which of them is current. The Login overloads
 * converge on Login(WxIdentity) and Login(User, bool, bool): an existing User with the same
 * employee ID is reused, otherwise a new one wraps the identity. It is listed when authenticated,
 * made current and announced through UserLogOn. The current user is only ever changed through the
 * CurrentUser setter, which raises CurrentUserChanging, remembers the previous user, logs the
 * identity into WxPrincipal and raises CurrentUserChanged. LogOff and LogOffAll undo this,
 * optionally saving profiles, and SetThreadSafeUser defers a switch to a timer tick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Csla;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;
using System.Diagnostics.CodeAnalysis;


namespace ValviVik.CribMaster.UI
{
	public class UserManager
    {
        #region Fields
        /// <summary>
        /// Assigned only by the CurrentUser setter; null when nobody is current.
        /// </summary>
        private User _currentUser;
        /// <summary>
        /// Holds whichever user, possibly null, was current before the last actual change of
        /// CurrentUser.
        /// </summary>
        private User _previousUser;
        /// <summary>
        /// Non-null only between SetThreadSafeUser and the timer tick that applies it; while set,
        /// it blocks a second pending switch.
        /// </summary>
        private User _delayedUser;
        /// <summary>
        /// Created lazily by ActiveUserList. It holds at most one User per employee ID, because
        /// AddToActiveUserList rejects repeats.
        /// </summary>
        private List<User> _userList;
        #endregion

        #region events
        /// <summary>
        /// Carries the kind of change and the user it concerns. OtherUser holds the previously
        /// current user on log-ons and stays null when the two-argument constructor is used.
        /// </summary>
        public class UserManagerEventArgs : EventArgs
        {
            public enum EventType
            {
                Login,
                Logout,
                SwitchUser
            }
            internal UserManagerEventArgs(EventType type, User user)
            {
                this.Type = type;
                this.EventUser = user;
            }
            internal UserManagerEventArgs(EventType type, User user, User otherUser)
            {
                this.Type = type;
                this.EventUser = user;
                this.OtherUser = otherUser;
            }

            public readonly EventType Type;
            public readonly User EventUser;
            public readonly User OtherUser;
        }

        public delegate void UserManagerEventHandler(object sender, UserManagerEventArgs e);
        public event UserManagerEventHandler CurrentUserChanging;
        public event UserManagerEventHandler CurrentUserChanged;
        public event UserManagerEventHandler UserLogOn;
        public event UserManagerEventHandler UserLogOff;
        #endregion
        #region Properties

        public User PreviousUser
        {
            get { return _previousUser; }
        }

        #endregion

        /// <summary>
        /// List of users logged on
        /// </summary>
        public List<User> ActiveUserList
        {
            get
            {
                if (_userList == null)
                {
                    _userList = new List<User>();
                }
                return _userList;
            }
        }

        /// <summary>
        /// Searches the active list linearly by employee ID and returns null when no logged-on user
        /// matches. Reading ActiveUserList here also creates the list if needed.
        /// </summary>
        public User GetUser(string ID)
        {
            foreach (User user in this.ActiveUserList)
            {
                if (user.ID == ID)
                {
                    return user;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses _userList directly, so the list must already exist; each Login path calls GetUser
        /// first, which creates it. A User whose ID is already listed is dropped and the existing
        /// entry is kept.
        /// </summary>
        protected void AddToActiveUserList(User u)
        {
            // check for duplicate
            foreach (User user in this._userList)
            {
                if (user.ID == u.ID)
                {
                    return;
                }
            }
            this._userList.Add(u);
        }

        /// <summary>
        /// Logs off user, persisting profile for next logon, and
        /// optionally, logs in again as a guest
        /// </summary>
        /// <param name="u">user to log off</param>
        /// <param name="bSaveProfile">persist profile for next login</param>
        public void LogOff(User u, bool bSaveProfile)
        {
            this.LogOff(u, bSaveProfile, false);
        }

        /// <summary>
        /// Users not in the active list are ignored. A current user is cleared through CurrentUser
        /// first, which raises its change events, before UserLogOff fires with a SwitchUser event
        /// type. Profile and grid columns are saved only when requested, and only for authenticated
        /// non-super users. The user's forms are then cleared and the user removed; if the third
        /// flag is true, a login with an empty ID and password follows.
        /// </summary>
        public void LogOff(User u, bool bSaveProfile, bool b)
        {
            if (this.ActiveUserList.Contains(u))
            {
                if (this.CurrentUser == u)
                {
                    this.CurrentUser = null;
                }

                if (this.UserLogOff != null)
                {
                    this.UserLogOff(
                        this,
                        new UserManagerEventArgs(UserManagerEventArgs.EventType.SwitchUser, u));
                }
                if (bSaveProfile && (!u.Identity.IsSuperUser) && u.Identity.IsAuthenticated)
                {
                    // persist settings for next logon
                    ValviVik.CribMaster.UI.Util.UserProfile.SaveUserProfile(u.ID, u.Profile);
                    GridViewManager.SaveCachedColumns(u);
                }

                u.Forms.Clear();
                this.ActiveUserList.Remove(u);

                // log in as a guest after someone logs off
                if (b)
                    Login("", "");
            }

        }

        /// <summary>
        /// Logs off all current users
        /// </summary>
        public void LogOffAll(bool bSaveProfile)
        {
            // Because the current user is cleared first, the individual LogOff calls never have to
            // change it. The loop runs from the end because each LogOff removes its user: with
            // three users it visits indexes 2, 1, 0 and skips none.
            this.CurrentUser = null;
            for (int i = ActiveUserList.Count - 1; i >= 0; i--)
            {
                User user = ActiveUserList[i];
                this.LogOff(user, bSaveProfile);
            }
        }

        /// <summary>
        /// A null employee returns null without attempting a login. Otherwise the employee's Id and
        /// the password go through the ID/password path.
        /// </summary>
        public User Login(EMPLOYEE e, string passwd)
        {
            if (e == null)
            {
                return null;
            }
            return this.Login(e.Id, passwd);
        }

        /// <summary>
        /// A null or invalid credential returns null. If the credential names a role other than
        /// RoleNotSet that differs from the current one, LicenseManager.FailSafeReleaseCookie is
        /// called before ContextHelper.ApplicationRole is changed. A credential carrying an
        /// employee takes the employee path; otherwise its user ID and password are used.
        /// </summary>
        public User Login(ValviVik.CribMaster.BOL.WxUser.WxCredential credential)
        {
            if (credential == null || credential.IsValid == false)
            {
                return null;
            }

            // Switch role without changing users == allow credential to switch role (6417)
            if (credential.ApplicationRole != ContextHelper.ApplicationRoleType.RoleNotSet && 
                credential.ApplicationRole != ContextHelper.ApplicationRole)
            {
                //Release license if current role requires it
                ValviVik.CribMaster.UI.Util.LicensingHelper.LicenseManager.FailSafeReleaseCookie();

                ContextHelper.ApplicationRole = credential.ApplicationRole;
            }


            EMPLOYEE emp = credential.Employee;

            User u;
            if (emp != null)
            {
                u = Login(emp);
            }
            else
            {
                u = Login(credential.UserID, credential.Passwd);
            }
            return u;
        }

        /// <summary>
        /// Caches the known employee with SecurityManager before building an identity from it, then
        /// logs in with that identity.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected User Login(EMPLOYEE emp)
        {
            if (emp == null)
            {
                throw new ArgumentNullException();
            }

            // when EMPLOYEE object is already known, cache it!
            SecurityManager.Global.CacheEmployee(emp);
            return this.Login(WxIdentity.GetUserIdentity(emp));
        }

        /// <summary>
        /// If a listed user has the same employee ID, that user is reused and the event reports a
        /// switch. Otherwise a new User wraps the identity and the event reports a login. In either
        /// case the user is made current.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected User Login(WxIdentity identity)
        {
            User u = this.GetUser(identity.EmployeeId);
            bool bIsSwitch;
            if (u == null)
            {
                u = new User(identity);
                bIsSwitch = false;
            }
            else
            {
                bIsSwitch = true;
            }

            this.Login(u, true, bIsSwitch);
            return u;
        }

        /// <summary>
        /// Primary login routine
        /// </summary>
        /// <param name="ID">Employee ID</param>
        /// <param name="passwd">Employee passwd</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.WinWare.BugFinding", "WW4010:AddWxCredentialSetAccessNodeWithExplicitRequestorParam")]
        public User Login(string ID, string passwd)
        {
            // look for existing logon
            User u = this.GetUser(ID);

            // An ID not yet logged on gets a new identity from the ID and password. A listed ID is
            // made current again and reported as a switch.
            if (u == null)   
            {
                // create and login new user
                u = this.Login(WxIdentity.GetUserIdentity(ID, passwd));
            }
            else
            {
                this.Login(u, true, true);
            }
            return u;
        }

        /// <summary>
        /// An identity that is not authenticated still becomes current when bSetCurrent is true,
        /// but it is never added to the active list, so GetUser will not find it later. prevUser is
        /// read before the change so UserLogOn can report who was current. The grid layout cache is
        /// cleared after every login.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors"),
         SuppressMessage("Microsoft.WinWare.BugFinding", "WW3010:DoNotCallOverridableMethodsInConstructors")]
        protected void Login(User u, bool bSetCurrent, bool bIsSwitch)
        {
            if (u.Identity.IsAuthenticated)
            {
                AddToActiveUserList(u);
            }

            User prevUser = this.CurrentUser;
            if (bSetCurrent)
            {
                this.CurrentUser = u;
            }
            if (this.UserLogOn != null)
            {
                this.UserLogOn(
                    this,
                    new UserManagerEventArgs(
                        bIsSwitch ? UserManagerEventArgs.EventType.SwitchUser : UserManagerEventArgs.EventType.Login,
                        u,
                        prevUser));
            }
            GridViewManager.GridLayoutCache.Clear();
        }

        /// <summary>
        /// Stores the user and starts a one-millisecond Windows Forms timer. CurrentUser therefore
        /// changes later, in the Tick dispatched through the creating thread's message loop, not
        /// inside this call. A second call before that tick throws InvalidOperationException.
        /// </summary>
        public void SetThreadSafeUser(User u)
        {
            if (this._delayedUser != null)
            {
                throw new InvalidOperationException("Cannot set delayed/thread-safe user twice in same interval");
            }

            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 1;
            t.Tick += new EventHandler(DelayedUserTimer_Tick);

            this._delayedUser = u;
            t.Start();
        }

        /// <summary>
        /// Stops the timer so it fires only once. The pending user is cleared before it is
        /// assigned, so a new SetThreadSafeUser is allowed again, even from within the change
        /// events.
        /// </summary>
        private void DelayedUserTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer t = sender as System.Windows.Forms.Timer;
            if (t != null)
            {
                t.Stop();

                User u = this._delayedUser;
                this._delayedUser = null;

                this.CurrentUser = u;
            }
        }

        #region Current User management

        public User CurrentUser
        {
            get
            {
                return this._currentUser;
            }
            set
            {
                // Assigning the same instance again does nothing and raises no events. Otherwise
                // CurrentUserChanging carries the outgoing user and CurrentUserChanged the
                // incoming one, both typed SwitchUser.
                if (ReferenceEquals(value, this._currentUser) == false)
                {
                    if (this.CurrentUserChanging != null)
                    {
                        this.CurrentUserChanging(
                            this,
                            new UserManagerEventArgs(UserManagerEventArgs.EventType.SwitchUser, this._currentUser));
                    }

                    this._previousUser = this._currentUser;
                    this._currentUser = value;

                    // log into Wx security layer
                    WxIdentity id = (this._currentUser == null)
                        ? null
                        : this._currentUser.Identity;
                    // When the current user is cleared, a null identity is passed.
                    WxPrincipal.Login(id);

                    if (this.CurrentUserChanged != null)
                    {
                        this.CurrentUserChanged(
                            this,
                            new UserManagerEventArgs(UserManagerEventArgs.EventType.SwitchUser, this._currentUser));
                    }
                }
            }
        }
        #endregion Current user management

        #region Nested classes
        /// <summary>
        /// Wraps a WxIdentity and keeps per-session UI state for one user: open forms, the active
        /// MDI form, dock panel layout bytes and a lazily loaded profile.
        /// </summary>
        public class User
        {
            /// <summary>
            /// The ID "*" goes straight to an identity built with the given password. Any other ID
            /// must already be in the SecurityManager employee cache; otherwise ArgumentException
            /// is thrown with the invalid-employee-ID message.
            /// </summary>
            public User(string id, string password)
            {
                if (id == "*")
                {
                    //superuser login
                    this._identity = WxIdentity.GetUserIdentity(id, password);
                    return;
                }

                EMPLOYEE emp = SecurityManager.Global.GetCachedEmployee(id);
                if (emp != null)
                {
                    this._identity = WxIdentity.GetUserIdentity(emp.Id, password);
                    return;
                }
                
                throw new ArgumentException(ValviVik.CribMaster.BOL.Properties.Resources.IDS_INVALIDEMPLOYEEID);
            }

            public User(WxIdentity i)
            {
                this._identity = i;
            }

            #region Public Properties and Properties
            public List<Form> Forms
            {
                get
                {
                    if (this._formList == null)
                    {
                        this._formList = new List<Form>();
                    }
                    return this._formList;
                }
            }

            public Form ActiveMDIForm { get; set; }

            public bool ViewedLoginStatus { get; set; }

            public byte[] DockPanelLayoutStream
            {
                get
                {
                    return this._dockPanelBuffer;
                }
                set
                {
                    this._dockPanelBuffer = value;
                }
            }

            /// <summary>
            /// Loaded by ID on first access and kept afterwards. LogOff saves it back only for
            /// authenticated non-super users.
            /// </summary>
            public CribMaster.UI.Util.UserProfile Profile
            {
                get
                {
                    if (this._profile == null)
                    {
                        this._profile = CribMaster.UI.Util.UserProfile.GetUserProfile(this.ID);
                    }
                    return this._profile;
                }
                protected set
                {
                    this._profile = value;
                }
            }
            #endregion

            /// <summary>
            /// Returns an empty string when there is no identity; Name behaves the same way.
            /// </summary>
            public string ID
            {
                get
                {
                    if (this._identity == null)
                    {
                        return string.Empty;
                    }
                    return this._identity.EmployeeId;
                }
            }

            public string Name
            {
                get
                {
                    if (this._identity == null)
                    {
                        return string.Empty;
                    }
                    return this._identity.Name;
                }
            }

            public override string ToString()
            {
                if (this._identity != null)
                {
                    return string.Format("User {0}: {1}", this.ID, this.Name);
                }
                return string.Format("User <empty>");
            }
            #region Fields
            private byte[] _dockPanelBuffer;
            private WxIdentity _identity;
            private List<Form> _formList;
            private CribMaster.UI.Util.UserProfile _profile;
            #endregion
            #region WxUser

            /// <summary>
            ///  Obtain read-only Employee object
            /// </summary>
            public EMPLOYEE Employee
            {
                // Not stored on the user; each read asks the SecurityManager cache for the
                // employee with this ID.
                get
                {
                    return SecurityManager.Global.GetCachedEmployee(this.ID);
                }
            }

            /// <summary>
            /// WxUser implementation.  Instantiate directly for modeless impersonation
            /// </summary>
            public WxIdentity Identity
            {
                get
                {
                    return this._identity;
                }
            }
            #endregion

        }
        #endregion

    }
}
