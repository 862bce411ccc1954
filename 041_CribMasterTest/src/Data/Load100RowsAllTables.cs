/*
 * For each mapped entity type, loads a read-only list capped at 100 rows after database
 * initialization, then checks the returned size against the table's record count.
 */
using Csla.WORMapper;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using ValviVik.CribMaster.BOL.Util;

namespace CribMaster.Test.Data
{
    [TestClass]
    public class Load100RowsAllTables
    {
        [TestMethod]
        public void Load100RowsAllTables_Smoke()
        {
            Internals.Utility.InitializeDatabase();

            foreach (var entityTypeName in DatabaseHelper.GetMappedEntityTypes())
            {
                var type = Type.GetType(System.Reflection.Assembly.CreateQualifiedName("CMDATA", entityTypeName));
                var objectList = ObjectListFactory.GetReadOnlyList(type, string.Empty, string.Empty, 100, 1);

                // A short list means the whole table was read. For example, a 37-row table must
                // return 37, matching its count, while a 500-row table must return exactly 100.
                var expected = objectList.Count < 100
                    ? ObjectListFactory.CountRecordsByType(type)
                    : 100;
                Assert.AreEqual(expected, objectList.Count);
            }
        }
    }
}
