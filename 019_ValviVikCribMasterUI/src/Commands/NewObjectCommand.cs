using System.ComponentModel;
using System.Reflection;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI.Commands
{
	/// <summary>
	/// "NewObject:&lt;type name&gt;": creates a new, unsaved object of the type (its static Create)
	/// and opens its property page in a form. Enabled when the user may create objects of the
	/// type. A command may set its own InvokeHandler to prepare the object differently.
	/// </summary>
	public class NewObjectCommand<T> : UICommand
	{
		public NewObjectCommand()
			: base("NewObject:" + typeof(T).Name, OnInvoke, OnEnable)
		{
			// "New Item" for INVENTRY: the type's display name, as a new record's tab names it
			var names = typeof(T).GetCustomAttributes(typeof(DisplayNameAttribute), false);
			Description = "New " + (names.Length > 0 ? ((DisplayNameAttribute)names[0]).DisplayName : StringUtility.InsertSpacesBeforeCapitals(typeof(T).Name));
		}

		public static void OnEnable(object sender, EnableEventArgs e)
		{
			e.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(T), PermissionType.New);
		}

		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			object newObj = ValviVik.CribMaster.Util.MethodCaller.CallMethodIfImplemented(typeof(T), "Create", BindingFlags.Static);
			if (newObj != null)
				UIController.OpenPropertyPageInForm(newObj.GetType(), newObj);
		}
	}
}
