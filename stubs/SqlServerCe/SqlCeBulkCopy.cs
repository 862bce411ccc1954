// Stand-in for ErikEJ.SqlCe.SqlCeBulkCopy (bulk insert into a SQL Server Compact .sdf file). SQL Server
// Compact cannot be had here, so there is no .sdf engine to write to: WriteToServer fails the way it does
// on a machine without the SQL CE runtime. Callers take their SQLite path when the local database is SQLite.
using System;
using System.Collections;

namespace ErikEJ.SqlCe
{
    public class SqlCeBulkCopy : IDisposable
    {
        private readonly string _connectionString;

        public SqlCeBulkCopy(string connectionString)
        {
            _connectionString = connectionString;
        }

        public string DestinationTableName { get; set; }

        public void WriteToServer(IEnumerable rows)
        {
            throw new NotSupportedException(string.Format(
                "SQL Server Compact is not installed; cannot bulk copy into table {0} of {1}.",
                DestinationTableName, _connectionString));
        }

        public void Dispose()
        {
        }
    }
}
