using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>
    /// Tables whose rows the database itself changes on save (a trigger on the table): the mapper's
    /// copy of such a row is stale after a save and has to be read again.
    /// </summary>
    public static class TriggerTableHelper
    {
        public static bool IsPessimisticReload(string tableName)
        {
            return SQLCommandScalarParamsEx<int>.ExecuteScalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'trigger' AND tbl_name = {0}", tableName) > 0;
        }
    }
}
