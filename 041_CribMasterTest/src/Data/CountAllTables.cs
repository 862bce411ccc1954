/*
 * Smoke test: after database initialization, it counts the records of each mapped entity type and
 * passes as long as no call throws.
 */
using Csla.WORMapper;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using ValviVik.CribMaster.BOL.Util;

namespace CribMaster.Test.Data
{
    [TestClass]
    public class CountAllTables
    {
        [TestMethod]
        public void CountAllTables_Smoke()
        {
            Internals.Utility.InitializeDatabase();

            foreach (var entityTypeName in DatabaseHelper.GetMappedEntityTypes())
            {
                // CreateQualifiedName yields "name, CMDATA", so the type is looked up in that
                // assembly.
                var type = Type.GetType(System.Reflection.Assembly.CreateQualifiedName("CMDATA", entityTypeName));
                ObjectListFactory.CountRecordsByType(type);
            }
        }
    }
}
