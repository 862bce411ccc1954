/*
 * Reloads the global settings and database setup as a data-portal command, applies a configured
 * query timeout to the database connection, and reports success through the command's boolean
 * result.
 */
namespace ValviVik.CmAgentImpl
{
    using System;

    using Csla.WORMapper;
    using ValviVik.CribMaster.Data;
    using Util = ValviVik.CribMaster.Data.Util;

    public class InitDatabaseCommand : Command<bool, InitDatabaseCommand>
    {
        protected override void DataPortal_Execute()
        {
            bool result = false;

            try
            {
                // re-Init Settings data...

                GlobalSettings.ForceDatabaseInitialization();

                // A missing setting yields -1, so the connection keeps its current timeout unless
                // a value of zero or more is configured.
                var timeout = Util.GlobalSettingsCache.Get("Advanced", "CMServerODBCQueryTimeout", -1);
                if (timeout >= 0 )
                {
                    var tc = TransactionContext.GetTransactionContext(GlobalSettings.DatabaseKey);
                    tc.ObjectSpace.Context.Connection.CommandTimeout = timeout;
                }

                result = true;
            }
            catch ( Exception e )
            {
                Agent.LogInfo("Unable to connect to database: {0}", e.Message);
            }

            _result = result;
        }
    }
}
