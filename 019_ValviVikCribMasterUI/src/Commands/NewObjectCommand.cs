using System.Reflection;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Mdi;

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
