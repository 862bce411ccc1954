using System;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI.Commands
{
	/// <summary>
	/// This command opens the detail page for a record identified only by its type and key. The
	/// record is loaded through the type's static Get method.
	/// </summary>
	public class PropertyPageViewByKeyCommand : UICommand
	{
		/// <summary>
		/// Data needed to locate and present the property page.
		/// </summary>
		public class CommandArgs
		{
			/// <summary>
			/// Constructor for providing data required to open a property page control.
			/// </summary>
			/// <param name="type">The type that supports the property page control's data binding.</param>
			/// <param name="key">The primary key value for the type.</param>
			public CommandArgs(System.Type type, object key)
			{
				ObjectType = type;
				Key = key;
			}

			/// <summary>
			/// The type that supports the property page control's data binding.
			/// </summary>
			public System.Type ObjectType { get; private set; }
			/// <summary>
			/// The key for the type.
			/// </summary>
			public object Key { get; private set; }

			/// <summary>
			/// Event raised after the form is created.
			/// </summary>
			public event ObjectEventHandler<Form> FormCreated;

			internal void SignalFormCreated(Form f)
			{
				if (FormCreated != null)
				{
					var e = new ObjectEventArgs<Form>(f);
					FormCreated(this, e);
				}
			}
		}

		public PropertyPageViewByKeyCommand() : base("PropertyPageByKey", OnInvoke, OnEnable)
		{
		}

		/// <summary>
		/// Determines if command is enabled.
		/// </summary>
		/// <param name="e">Contains the Target property, which refers to the element that invokes the command.</param>
		public static void OnEnable(object sender, EnableEventArgs e)
		{
			// The target has to be a CommandArgs; any other kind of target makes this cast throw.
			var commandArgs = (CommandArgs)e.Target;

			if (commandArgs.Key == null)
			{
				e.Enabled = false;
				return;
			}

			if (commandArgs.Key is string)
			{
				var sKey = commandArgs.Key as string;
				// An empty string key, or one starting with "!", counts as not a real record, so
				// the command is disabled.
				if (String.IsNullOrEmpty(sKey) || sKey.StartsWith("!"))
				{
					e.Enabled = false;
					return;
				}
			}
			else if (commandArgs.Key == System.DBNull.Value)
			{
				e.Enabled = false;
				return;
			}

			// Permission here is checked against the type, not the specific object, because the
			// object has not been loaded yet.
			e.Enabled = SecurityMgrProxy.HasObjectPermission(commandArgs.ObjectType, PermissionType.VIEW);
		}

		/// <summary>
		/// Responds to the invoke event by showing the property page.
		/// </summary>
		/// <param name="e">Its Target must contain CommandArgs.</param>
		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			var commandArgs = (CommandArgs)e.Target;

			// This returns null when the type has no static Get method or when no record has the
			// key. In both cases a not-found message is shown.
			object foundObject = MethodCaller.CallMethodIfImplemented(commandArgs.ObjectType, "Get",
				BindingFlags.Static, commandArgs.Key);
			if (foundObject == null)
			{
				WxMessageBox.Show(Resources.IDS_MSG_RECORDNOTFOUND, MessageBoxButtons.OK, commandArgs.ObjectType.ToString(), commandArgs.Key);
				return;
			}
			// The property page is picked by the runtime type of the loaded object, which may be a
			// subclass of ObjectType.
			var detailForm = UIController.OpenPropertyPageInForm(foundObject.GetType(), foundObject);
			// The FormCreated event is raised only once a form has opened, never on the not-found
			// path.
			commandArgs.SignalFormCreated(detailForm);
		}
	}
}
