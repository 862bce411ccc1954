namespace ValviVik.CribMaster.Data.Schema
{
    /// <summary>
    /// Declares every table and field change as handled automatically, so no explicit upgrade steps
    /// run here.
    /// </summary>
    public class AutomaticUpgradeEngine : IUpgradeDatabaseSchema
    {
        /// <summary>
        /// All table and field changes will be handled automatically by WOM
        /// </summary>
        public SchemaUpgradeStatus UpgradeDatabase(SchemaChangeMgr mgr)
        {
            return SchemaUpgradeStatus.automatic;
        }
    }

}
