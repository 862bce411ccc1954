using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.WxUser
{
    public partial class WxIdentity
    {
        /// <summary>
        /// An employee the caller has already authenticated (an API session, the kiosk); no
        /// employee gives the unauthenticated identity.
        /// </summary>
        public static WxIdentity GetUserIdentity(EMPLOYEE employee)
        {
            if (employee == null)
                return Unauthenticated;
            return new WxIdentity(employee.Id, employee.Name, true, "CribMaster");
        }

        /// <summary>
        /// A log-in with ID and password: the employee's identity when the password is valid (and
        /// neither expired nor disabled), else the unauthenticated identity. The superuser has no
        /// employee record and so no password to check here.
        /// </summary>
        public static WxIdentity GetUserIdentity(string id, string password)
        {
            EMPLOYEE employee = id == SuperUserId ? null : (SecurityManager.Global.GetCachedEmployee(id) ?? EMPLOYEE.Get(id));
            if (employee == null)
                return Unauthenticated;
            WxCredential credential = WxCredential.Create(employee, false);
            credential.Passwd = password;
            return credential.IsLegal ? GetUserIdentity(employee) : Unauthenticated;
        }
    }
}
