using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI.Commands
{
	/// <summary>
	/// This command opens a property page on one child inside a named child-list property of a
	/// parent record. The child is chosen by its own key.
	/// </summary>
	public class ChildListPropertyPageViewByKeyCommand : UICommand
	{
		/// <summary>
		/// Data needed to locate objects for and present the property page.
		/// </summary>
		public class CommandArgs
		{
			/// <summary>
			/// Constructor for providing data required to open a property page control.
			/// </summary>
			/// <param name="type">The type that has the container for a sub-group (IChildList) of children of a given type.</param>
			/// <param name="key">The primary key value.</param>
			/// <param name="memberName">The name of the sub-group of children.</param>
			/// <param name="childType">The type contained in the sub-group.</param>
			/// <param name="childKey">The primary key value that identifies the child instance, when sub-group instance is a collection.</param>
			public CommandArgs(System.Type type, object key, string memberName, System.Type childType, object childKey)
			{
				ObjectType = type;
				Key = key;
				MemberName = memberName;
				ChildKey = childKey;
				ChildType = childType;
			}

			/// <summary>
			/// The type that has the container for a sub-group (IChildList) of children of a given type.
			/// </summary>
			public System.Type ObjectType { get; private set; }
			/// <summary>
			/// The key for the type.
			/// </summary>
			public object Key { get; private set; }
			/// <summary>
			/// The name of the sub-group of children.
			/// </summary>
			public string MemberName { get; private set; }
			/// <summary>
			/// The primary key value for the child instance of the child list data.
			/// </summary>
			public object ChildKey { get; private set; }
			/// <summary>
			/// The type of data contained in the sub-group of the related type.
			/// </summary>
			public System.Type ChildType { get; private set; }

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

			///<summary>
			/// Returns a unique MDI tag for the given object and member.
			/// </summary>
			public string MdiTag
			{
				// The tag is made from the type, key and member. So opening the same parent list a
				// second time gives the same tag, for example "WorkOrder-42-Lines".
				get { return ObjectType.Name + "-" + Key.ToString() + "-" + MemberName; }
			}
		}

		public ChildListPropertyPageViewByKeyCommand() : base("ChildListPropertyPageByKey", OnInvoke, OnEnable)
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
				if (string.IsNullOrEmpty(sKey) || sKey.StartsWith("!"))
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

			// Permission is checked on the child type, because the child is what the page will
			// show and edit.
			e.Enabled = SecurityMgrProxy.HasObjectPermission(commandArgs.ChildType, PermissionType.READ);
		}

		/// <summary>
		/// Responds to the invoke event by showing the property page for a child in a child list.
		/// </summary>
		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			var args = (CommandArgs)e.Target;

			// It is really important to do an entirely new this fetch instead of
			// using any cached values in the datasource. otherwise we won't
			// get the data we want. The point of this command is to allow you
			// to edit the value directly from the source, rather than viewing it
			// from a different screen where it might be out of date.

			// Create/find the data to use for this property page
			object foundObject = MethodCaller.CallMethodIfImplemented(args.ObjectType, "Get",
				BindingFlags.Static, args.Key);
			if (foundObject == null)
			{
				WxMessageBox.Show(Resources.IDS_MSG_RECORDNOTFOUND, MessageBoxButtons.OK, args.ObjectType.ToString(), args.Key);
				return;
			}

			// Find the position of the child that is identified by the given key.
			var chosenChildList = ReflectHelper.GetPropertyValue(foundObject, args.MemberName) as IList;
			// If no child has a matching key, position stays 0 and the page opens on the first
			// child.
			int position = 0;
			int i = 0;
			foreach (object item in chosenChildList)
			{
				var child = item as IPrimaryKey;
				// Items that do not implement IPrimaryKey are skipped, but they are still counted
				// so the positions stay in step with the list.
				if (child != null && child.GetPrimaryKeyValue().Equals(args.ChildKey))
				{
					position = i;
					break;
				}
				i++;
			}

			// This looked-up property is not used by the call that follows.
			var p = args.ObjectType.GetProperty(args.MemberName);
			Form detailForm = UIController.OpenPropertyPageInForm(
				UIController.MainForm,
				args.MdiTag,
				() => ControlFactory.CreatePropertyControl(args.ChildType),
				chosenChildList,
				(object data, PropertyPageControl ppc) =>
				{
					// The whole list is bound, not just one child, so the page can move between
					// the siblings.
					var bindingSourceLocal = new BindingSource(data, string.Empty);
					// The position has to be set before EditManager registers the source, so that
					// it starts from the chosen child.
					bindingSourceLocal.Position = position;  // initialize the current index
					// Tell edit manager about the current object, and ensure we get the RemoveCurrent.
					EditManager.Register(ppc, bindingSourceLocal, args.MemberName);

					return bindingSourceLocal;
				}
			);
			args.SignalFormCreated(detailForm);
		}
	}
}
