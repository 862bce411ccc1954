using System;
using System.Data;
using Csla.WORMapper;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Runs one INSERT, UPDATE or DELETE statement of the SQL script page in a transaction and
    /// returns the number of rows it touched (one row, one column). Without commit the
    /// transaction is rolled back, so the count can be shown before the user approves the change.
    /// </summary>
    [Serializable]
    public class SqlCrudCommand : SQLCommand<DataTable, SqlCrudCommand>
    {
        private bool _commitTransaction;

        public static DataTable Execute(string sqlText, string databaseKey, bool commitTransaction)
        {
            SqlCrudCommand cmd = new SqlCrudCommand();
            cmd._sql = sqlText;
            cmd._databaseKey = databaseKey;
            cmd._commitTransaction = commitTransaction;
            return Csla.DataPortal.Execute<SqlCrudCommand>(cmd)._result;
        }

        protected override void DataPortal_Execute()
        {
            int rowsAffected;
            using (TransactionContext tc = new TransactionContext(_databaseKey))
            {
                tc.BeginTrans();
                try
                {
                    rowsAffected = tc.ExecuteCommand(_sql);
                    if (_commitTransaction)
                        tc.Commit();
                    else
                        tc.Rollback();
                }
                catch (Exception e)
                {
                    tc.Rollback(e);
                    throw;
                }
            }

            _result = new DataTable();
            _result.Columns.Add("rowsAffected", typeof(int));
            DataRow r = _result.NewRow();
            r["rowsAffected"] = rowsAffected;
            _result.Rows.Add(r);
        }
    }
}
