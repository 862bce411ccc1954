namespace Csla.WORMapper.Util
{
	/// <summary>
	/// Kinds of action a permission check can cover.
	/// </summary>
	public enum PermissionType
	{
		Add,
		Edit,
		Delete,
		View
	}
}
