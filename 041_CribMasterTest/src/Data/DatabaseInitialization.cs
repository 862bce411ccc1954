/*
 * Checks that database initialization through the shared test helper completes without throwing.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CribMaster.Test.Data
{
    [TestClass]
    public class DatabaseInitialization
    {
        [TestMethod]
        public void TestDatabaseInitialization()
        {
            Internals.Utility.InitializeDatabase();
        }
    }
}
