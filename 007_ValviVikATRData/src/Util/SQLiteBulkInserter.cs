/*
 * Inserts many mapped records into their table in pages: each page becomes one INSERT INTO ...
 * SELECT statement, the first row aliasing each column name and further rows added with UNION ALL
 * in the same field order, with values read through each record's IObjectHelper indexer and run
 * against the ATR object space.
 */
using Csla;
using Csla.WORMapper;
using System.Collections.Generic;
using System.Linq;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

namespace ValviVik.ATR.Data.Util
{
    public class SQLiteBulkInserter<T> 
        where T : WORMapperBusinessBase<T>, IObjectHelper
    {

        public void BulkInsert(IEnumerable<T> allRecords)
        {
            EntityMap type = Cfg.GetObjectSpace("ATR").Context.Mappings[typeof(T)];
            // E.g. 9 mapped fields give 999 / 9 = 111 records per statement.
            int pageSize = 999 / type.FieldCount;
            foreach (var page in Utilities.Paged(allRecords, pageSize))
            {
                var builder = new SQLFilterBuilder($"INSERT INTO '{type.Table}'\r\n");
                T first = page.FirstOrDefault();
                // An empty page ends the whole method, not just this page.
                if (first == null) return;
                builder.Append("SELECT ");
                foreach (FieldMap field in type.Fields)
                {
                    builder.AppendFormat(" {0} as '" + field.Field + "',", ((IObjectHelper)first)[field.Member]);
                }
                builder.Remove(builder.Length - 1, 1);
                builder.Append("\r\n");

                foreach (var record in page.Skip(1))
                {
                    builder.Append("UNION ALL SELECT ");
                    foreach (FieldMap field in type.Fields)
                    {
                        builder.AppendFormat("{0},", ((IObjectHelper)record)[field.Member]);
                    }
                    builder.Remove(builder.Length - 1, 1);
                    builder.Append("\r\n");
                }
                builder = TransactionalCommand<LocalSQLCommand, SQLFilterBuilder>.Execute(builder, "ATR");
            }
        }
    }

}
