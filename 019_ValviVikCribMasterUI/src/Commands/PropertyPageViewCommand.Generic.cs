using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI.Commands
{
	/// <summary>
	/// This version knows the business type at compile time and carries the key on the command
	/// itself, not in the target.
	/// </summary>
	public class PropertyPageViewCommand<T, K> : UICommand where T : Csla.WORMapper.WORMapperBusinessBase<T>
	{
		/// <summary>
		/// Constructor requires the UI verb (command text) and the key.
		/// </summary>
		public PropertyPageViewCommand(string commandName, K key)
			: base(commandName, OnInvoke, OnEnable)
		{
			this.Key = key;
		}

		/// <summary>
		/// Get the key of the data record to load data for.
		/// </summary>
		public K Key { get; protected set; }

		/// <summary>
		/// Determines if command is enabled.
		/// </summary>
		/// <param name="e">Contains the Target property, which refers to the element that invokes the command.</param>
		public static void OnEnable(object sender, EnableEventArgs e)
		{
			// This checks READ permission, where the non-generic by-key command checks VIEW.
			e.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(T), PermissionType.READ);
		}

		/// <summary>
		/// Responds to the invoke event by showing the property page.
		/// </summary>
		/// <param name="e">Its Command is the command that holds the key.</param>
		public static void OnInvoke(object sender, InvokeEventArgs e)
		{
			// The key is taken from the command instance that was invoked, so each command object
			// opens exactly one record.
			var command = e.Command as PropertyPageViewCommand<T, K>;
			T bo = Csla.WORMapper.WORMapperBusinessBase<T>.Get(command.Key);
			// There is no not-found check here, so this call assumes Get has returned a record.
			UIController.OpenPropertyPageInForm(bo.GetType(), bo);
		}
	}
}
