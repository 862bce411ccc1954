namespace Csla.WORMapper.Util
{
	/// <summary>
	/// Kinds of action a permission check can cover. The other names the callers use are
	/// synonyms of these four, plus a few kinds of their own.
	/// </summary>
	public enum PermissionType
	{
		Add,
		Edit,
		Delete,
		View,

		None,
		Execute,
		AllRightsInclDelete,
		ReadAll,
		Inactivate,
		ACChild,

		Create = Add,
		New = Add,
		Insert = Add,
		AllowInsert = Add,
		CreateObject = Add,
		CreateInstance = Add,

		Modify = Edit,
		Write = Edit,
		Update = Edit,
		AllowUpdate = Edit,
		Save = Edit,
		SAVE = Edit,
		EditObject = Edit,
		WriteAuthorized = Edit,
		ACModify = Edit,

		Remove = Delete,
		AllowDelete = Delete,
		DeleteObject = Delete,
		DeleteAuthorized = Delete,
		ACDelete = Delete,

		Read = View,
		READ = View,
		VIEW = View,
		Browse = View,
		Get = View,
		GetObject = View,
		Fetch = View,
		Retrieve = View,
		SelectObject = View,
		ReadOnly = View,
		ReadAuthorized = View,
		ViewAuthorized = View
	}
}
