using System.Windows.Forms;
using ValviVik.CribMaster.Data.Schema;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Asks the user, when the database needs an upgrade, whether to upgrade it now: Yes lets the
    /// schema change manager make the changes, No cancels the upgrade (and the opening).
    /// </summary>
    public static class DatabaseUpgrade
    {
        private class Engine : IUpgradeDatabaseSchema
        {
            public SchemaUpgradeStatus UpgradeDatabase(SchemaChangeMgr mgr)
            {
                Splash.CloseSplashScreen(true);
                return WxMessageBox.Show("The database must be upgraded before it can be used. Upgrade it now?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                    ? SchemaUpgradeStatus.automatic
                    : SchemaUpgradeStatus.cancelled;
            }
        }

        /// <summary>The upgrade handler the client gives the schema change manager.</summary>
        public static IUpgradeDatabaseSchema SchemaUpgradeEngine { get; } = new Engine();
    }
}
