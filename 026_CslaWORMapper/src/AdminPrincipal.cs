using System;
using System.Security.Principal;

namespace Csla.WORMapper
{
	/// <summary>
	/// The principal an unattended program (kiosk, gate, service) runs under: the Windows user
	/// the process runs as, in the SystemUser role, until a real user logs in.
	/// </summary>
	[Serializable]
	public class AdminPrincipal : IPrincipal
	{
		private readonly IIdentity _identity;

		private AdminPrincipal(IIdentity identity)
		{
			_identity = identity;
		}

		public IIdentity Identity
		{
			get { return _identity; }
		}

		public bool IsInRole(string role)
		{
			return string.Equals(role, SystemSecurityRole.SystemUser.ToString(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Runs as the user the process runs as.
		/// </summary>
		public static void LoginCurrentWindowsUser()
		{
			Csla.ApplicationContext.User = new AdminPrincipal(new GenericIdentity(Environment.UserDomainName + "\\" + Environment.UserName, "Windows"));
		}

		/// <summary>
		/// Drops any logged-in principal: the thread is anonymous again.
		/// </summary>
		public static void Logout()
		{
			Csla.ApplicationContext.User = new GenericPrincipal(new GenericIdentity(string.Empty), new string[0]);
		}
	}
}
