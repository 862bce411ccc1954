/*
 * Runs database initialization as a Csla command and returns true in its result only when
 * initialization and the optional timeout setup both finish without throwing.
 */
using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Mobile
{
    public class InitDatabaseCommand
        : Command<bool, InitDatabaseCommand>
    {
        // Implement DataPortal_Execute. In this method represents the database update method to be executed.
        protected override void DataPortal_Execute()
        {
            bool outCome = false;
            try
            {
                GlobalSettings.ForceDatabaseInitialization();
                int queryTimeout = GlobalSettingsCache.Get<int>("Advanced", "CMServerODBCQueryTimeout", -1);
                // The default of -1 leaves the connection's command timeout untouched; any value
                // of 0 or more, such as 30, is applied.
                if (queryTimeout >= 0)
                {
                    TransactionContext.GetTransactionContext(GlobalSettings.DatabaseKey).ObjectSpace.Context.Connection.CommandTimeout = queryTimeout;
                }
                outCome = true;
            }
            catch (Exception e)
            {
                // Errors are logged rather than rethrown, so callers must check the result.
                MobileMgr.Logger.LogError("Unable to connect to database: {0}", e.Message);
            }
            _result = outCome;
        }
    }
}
