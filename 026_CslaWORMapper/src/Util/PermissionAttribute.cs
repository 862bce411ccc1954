using System;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// Names the permission(s) ("Group:Function", comma separated) that an action of the given
	/// type on the marked class needs. An action named with no permission string is open to anyone
	/// (a stored session: "anyone may read or create"); a null string means no one may do it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true, Inherited = true)]
	public class PermissionAttribute : Attribute
	{
		public PermissionAttribute(PermissionType permissionType)
			: this(permissionType, string.Empty)
		{
		}

		public PermissionAttribute(PermissionType permissionType, string permissions)
		{
			PermissionType = permissionType;
			Permissions = permissions;
		}

		public PermissionType PermissionType { get; private set; }

		public string Permissions { get; private set; }
	}
}
