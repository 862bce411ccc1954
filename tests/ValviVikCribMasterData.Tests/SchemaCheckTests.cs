using System;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Schema;
using Xunit;

namespace ValviVikCribMasterData.Tests
{
	/// <summary>
	/// A fresh database made from schema.sql passes the whole schema check list once
	/// the tables' referential integrity rules are read, as the Referential Integrity List reads them
	/// (Crib's and SiteProfile's name SecAuditHistory). Run in an application domain of its own: the
	/// rules, once read, hold for the process and would check other tests' rows.
	/// </summary>
	public class SchemaCheckTests
	{
		[Fact]
		public void AFreshDatabasePassesTheSchemaCheckListWithItsRulesRead()
		{
			AppDomain domain = AppDomain.CreateDomain("SchemaCheck", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				domain.DoCallBack(CheckAFreshDatabase);
				Assert.Contains("SECAUDITHISTORY", (string[])domain.GetData("checked"));
				Assert.Equal(string.Empty, domain.GetData("failed"));
				Assert.Equal("CNS", domain.GetData("attributeTypeKey")); // a CNS class the check reads before any is made keeps its database
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		private static void CheckAFreshDatabase()
		{
			TestDatabase.EnsureCreated();
			ReferentialIntegrityRules.GetRules("Crib", true);
			ReferentialIntegrityRules.GetRules("SiteProfile", true);
			foreach (string typeName in DatabaseHelper.GetMappedEntityTypes("Base"))
			{
				try { ReferentialIntegrityRules.GetRules(typeName.Substring(typeName.LastIndexOf('.') + 1), true); }
				catch (Exception) { } // the list names such a table and goes on
			}

			SchemaCheckList checks = SchemaCheckList.GetList();
			AppDomain.CurrentDomain.SetData("checked", checks.Select(c => c.ObjectName).ToArray());
			AppDomain.CurrentDomain.SetData("failed", string.Join("; ", checks.Where(c => !c.Success).Select(c => c.ObjectName + ": " + c.Message)));
			AppDomain.CurrentDomain.SetData("attributeTypeKey", WORMapperBusinessBase<ValviVik.CribMaster.Data.AttributeType>.DefaultDatabaseKey);
		}
	}
}
