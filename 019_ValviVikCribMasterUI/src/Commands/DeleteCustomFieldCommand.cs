/*
 * Deletes a custom field definition under the "Custom Fields" utility permission. Unsaved fields
 * are removed from their list. Saved ones are confirmed with a message that depends on whether the
 * field has a lookup table, and the message is filled with the column and base table names.
 */
using System;
using Csla.Core;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
	public class DeleteCustomFieldCommand : UICommand
	{
		public DeleteCustomFieldCommand() : base("DeleteCustomFieldCommand", OnInvoke)
		{
			this.AutoSaveActivePage = false;
			this.Permissions = this.Permissions = "Database Utilities:Custom Fields";
		}

		public static void OnInvoke(object sender, InvokeEventArgs e)
		{

			// Only data dictionary entries are handled.
			if (!(e.Target is DataDictionary)) return;
			var cf = (DataDictionary)e.Target;
			if (cf.IsNew)
			{
				if (!CslaListHelper.RemoveFromList(cf))
				{
					throw new InvalidOperationException("Cannot delete unsaved object");
				}
			}
			else
			{
				// A field with an empty or null lookup table gets the plain removal message; any
				// other field gets the lookup-specific one.
				if (WxMessageBox.Show(string.IsNullOrEmpty(cf.LookupTable) ? 
					Resources.IDS_THISWILLREMOVECUSTOMFIELD : Resources.IDS_CONFIRMLOOKUPCUSTOMFIELDDELETION,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation, cf.ColumnName, cf.BaseTable) == DialogResult.Yes)
				{
					// If the field cannot be taken out of a parent list, it is deleted and saved
					// directly.
					if (!CslaListHelper.RemoveFromList(cf))
					{
						cf.Delete();
						cf.Save();
					}
				}
			}
		}
	}
}
