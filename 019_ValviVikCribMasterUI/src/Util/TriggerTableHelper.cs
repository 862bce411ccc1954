/*
 * Passes the table-name check straight to the data-layer helper.
 */
namespace ValviVik.CribMaster.UI.Util
{
	public static class TriggerTableHelper
	{
		public static bool IsPessimisticReload(string tableName)
		{
			return Data.Util.TriggerTableHelper.IsPessimisticReload(tableName);
		}
	}
}
