using System;
using System.Security.Principal;
using Csla.WORMapper;

namespace ValviVik.CribMaster.BOL.WxUser
{
    /// <summary>
    /// The logged-in user of the program, as the current principal of the business objects.
    /// Its roles are the system's levels: Guest when no one is logged in, SystemUser for an
    /// employee, SuperUser for the superuser; a level includes the ones below it.
    /// </summary>
    [Serializable]
    public class WxPrincipal : IPrincipal
    {
        private readonly WxIdentity _identity;

        private WxPrincipal(WxIdentity identity)
        {
            _identity = identity;
        }

        public IIdentity Identity
        {
            get { return _identity; }
        }

        public bool IsInRole(string role)
        {
            SystemSecurityRole asked;
            if (!Enum.TryParse(role, true, out asked))
                return false;
            SystemSecurityRole level = _identity.IsSuperUser ? SystemSecurityRole.SuperUser
                : _identity.IsAuthenticated ? SystemSecurityRole.SystemUser
                : SystemSecurityRole.Guest;
            return level >= asked;
        }

        /// <summary>
        /// Makes the identity the current user; null logs the current user out.
        /// </summary>
        public static void Login(WxIdentity identity)
        {
            Csla.ApplicationContext.User = new WxPrincipal(identity ?? WxIdentity.Unauthenticated);
        }

        public static void Logout()
        {
            Login(null);
        }
    }
}
