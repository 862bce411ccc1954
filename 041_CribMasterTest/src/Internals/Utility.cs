/*
 * Sets the application role to Web and then forces database initialization, in that order; the
 * tests here call it before touching data.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;

namespace CribMaster.Test.Internals
{
    static class Utility
    {
        public static void InitializeDatabase()
        {
            ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.Web;
            GlobalSettings.ForceDatabaseInitialization(false);
        }
    }
}
