namespace Csla.WORMapper
{
	/// <summary>
	/// SSL Security Roles
	/// </summary>
	public enum SystemSecurityRole : int
	{
		/// <summary>
		/// Roles ordered from least to most access.
		/// </summary>
		Guest,
		SystemUser,
		SuperUser
	}
}
