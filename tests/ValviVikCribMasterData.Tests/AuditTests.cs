using System.Linq;
using System.Security.Principal;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using Xunit;

namespace ValviVikCribMasterData.Tests
{
	/// <summary>
	/// A table audited field by field (a TableAudit row, as the Table Auditing Options
	/// page saves it) writes one TableAuditHistory row for a changed field, which the item's Audit
	/// tab lists.
	/// </summary>
	[Collection("database")]
	public class AuditTests
	{
		public AuditTests()
		{
			TestDatabase.EnsureCreated();
		}

		[Fact]
		public void AChangedDescriptionOfAnAuditedTableWritesOneHistoryRow()
		{
			TestDatabase.Scalar("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1) VALUES ('AU-1', 'Drill')");
			TableAudit audit = TableAudit.Create();
			audit.TableName = "INVENTRY";
			audit.TableAuditType = 2; // DataAuditType.FieldLevel
			audit.Save();

			IPrincipal saved = Csla.ApplicationContext.User;
			Csla.ApplicationContext.User = new GenericPrincipal(new GenericIdentity("ADMIN"), new string[0]);
			try
			{
				INVENTRY item = INVENTRY.Get("AU-1");
				item.Description1 = "Drill 6mm";
				item.Save();

				TableAuditHistory history = INVENTRY.Get("AU-1").AuditHistory.Single();
				Assert.Equal(new[] { "INVENTRY", "Description1", "AU-1", "Drill", "Drill 6mm", "ADMIN" },
					new[] { history.TableName, history.FieldName, history.KeyValue, history.PreviousValue, history.CurrentValue, history.AuditUID });
			}
			finally
			{
				Csla.ApplicationContext.User = saved;
				TestDatabase.Scalar("DELETE FROM TableAudit WHERE TableName = 'INVENTRY'");
				TableAudit.LoadAuditRules("Base");
			}
		}

		/// <summary>
		/// The upgrade audits GlobalSettings (SchemaChangeMgr.CheckGlobalSettingsAuditable): a setting
		/// is still written, stamped with its writer.
		/// </summary>
		[Fact]
		public void ASettingOfTheAuditedGlobalSettingsIsWrittenAndStamped()
		{
			TestDatabase.Scalar("INSERT OR REPLACE INTO TableAudit (TableName, TableAuditType, TableAuditSchemaID) VALUES ('GLOBALSETTINGS', 1, 0)");
			TableAudit.LoadAuditRules("Base");
			IPrincipal saved = Csla.ApplicationContext.User;
			Csla.ApplicationContext.User = new GenericPrincipal(new GenericIdentity("ADMIN"), new string[0]);
			try
			{
				GlobalSettingsCache.Write("Options", "AuditTest", "on");
				Assert.Equal("ADMIN", TestDatabase.Scalar("SELECT GlobalSettings_AddUID FROM GlobalSettings WHERE KeyName = 'Options_AuditTest'"));
			}
			finally
			{
				Csla.ApplicationContext.User = saved;
				TestDatabase.Scalar("DELETE FROM TableAudit WHERE TableName = 'GLOBALSETTINGS'");
				TableAudit.LoadAuditRules("Base");
			}
		}
	}
}
