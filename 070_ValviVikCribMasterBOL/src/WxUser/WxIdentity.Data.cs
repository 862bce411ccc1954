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
    }
}
