using System;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// Names the permission(s) ("Group:Function", comma separated) that an action of the given
	/// type on the marked class needs. No permission string at all means no one may do it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true, Inherited = true)]
	public class PermissionAttribute : Attribute
	{
		public PermissionAttribute(PermissionType permissionType)
		{
			PermissionType = permissionType;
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
