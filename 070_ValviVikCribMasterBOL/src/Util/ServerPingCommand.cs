using System;
using Csla;
using Csla.WORMapper;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Asks the data portal's server whether it answers and, when asked to, whether the main
    /// database (key Base) answers a query.
    /// </summary>
    [Serializable]
    public class ServerPingCommand : CommandBase
    {
        private readonly bool _reachDatabase;
        private bool _answered;

        private ServerPingCommand(bool reachDatabase)
        {
            _reachDatabase = reachDatabase;
        }

        /// <summary>
        /// True when the server (and, with reachDatabase, the database) answered; false when
        /// either failed.
        /// </summary>
        public static bool Ping(bool reachDatabase)
        {
            try
            {
                return DataPortal.Execute(new ServerPingCommand(reachDatabase))._answered;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override void DataPortal_Execute()
        {
            if (_reachDatabase)
            {
                Wilson.ORMapper.ObjectSpace database = Cfg.GetObjectSpace("Base");
                database.ExecuteScalar(database.Context.Provider.IsOracleProvider ? "SELECT 1 FROM DUAL" : "SELECT 1");
            }
            _answered = true;
        }
    }
}
