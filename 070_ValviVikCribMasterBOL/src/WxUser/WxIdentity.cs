using System;
using System.Security.Principal;

namespace ValviVik.CribMaster.BOL.WxUser
{
    /// <summary>
    /// Who the program works for: an employee (ID and name), the superuser, or nobody
    /// (unauthenticated). As an IIdentity its Name is the employee's ID, which the data layer
    /// records as the current user.
    /// </summary>
    [Serializable]
    public partial class WxIdentity : IIdentity
    {
        public const string SuperUserId = "*";

        private readonly string _employeeId;
        private readonly string _name;
        private readonly bool _isAuthenticated;
        private readonly string _authenticationType;

        protected WxIdentity(string employeeId, string name, bool isAuthenticated, string authenticationType)
        {
            _employeeId = employeeId ?? string.Empty;
            _name = name ?? string.Empty;
            _isAuthenticated = isAuthenticated;
            _authenticationType = authenticationType;
        }

        /// <summary>
        /// Nobody: the identity of a program with no one logged in.
        /// </summary>
        public static WxIdentity Unauthenticated
        {
            get { return new WxIdentity(string.Empty, string.Empty, false, string.Empty); }
        }

        /// <summary>
        /// An employee the kiosk or the hand-held has already identified (badge, PIN or its own
        /// login).
        /// </summary>
        public static WxIdentity GetATRIdentity(string employeeId, string name)
        {
            if (string.IsNullOrEmpty(employeeId))
                return Unauthenticated;
            return new WxIdentity(employeeId, name, true, "ATR");
        }

        public string EmployeeId
        {
            get { return _employeeId; }
        }

        /// <summary>
        /// The employee's name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        string IIdentity.Name
        {
            get { return _employeeId; }
        }

        public bool IsAuthenticated
        {
            get { return _isAuthenticated; }
        }

        public bool IsSuperUser
        {
            get { return _isAuthenticated && _employeeId == SuperUserId; }
        }

        public string AuthenticationType
        {
            get { return _authenticationType; }
        }

        public override string ToString()
        {
            return _isAuthenticated ? string.Format("{0} ({1})", _employeeId, _name) : "(not logged in)";
        }
    }
}
