using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
	public partial class PropertyPageViewCommand : UICommand
	{
		public PropertyPageViewCommand() : base("PropertyPage", OnInvoke, OnEnable) { }

		/// <summary>
		/// Determines if command is enabled.
		/// </summary>
		/// <param name="e">Contains the Target property, which refers to the element that invokes the command.</param>
		public static void OnEnable(object sender, EnableEventArgs e)
		{
			if (e.Target == null)
			{
				e.Enabled = false;
				return;
			}

			// The enable check uses the runtime type of the target, not its declared type, so a
			// subclass needs its own property page creator.
			var t = e.Target.GetType();

			// Two things must both hold: a property page has to exist for the type, and the user
			// needs VIEW permission on this specific object.
			e.Enabled = ControlFactory.HasPropertyPageCreator(t) &&
				SecurityMgrProxy.HasObjectPermission(e.Target, PermissionType.VIEW);
		}

		/// <summary>
		/// Responds to the invoke event by showing the property page of the target.
		/// </summary>
		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			UIController.OpenPropertyPageInForm(e.Target.GetType(), e.Target);
		}
	}
}
