using System;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Schema;
using Xunit;

namespace ValviVikCribMasterData.Tests
{
	/// <summary>
	/// Issue 28, J037: a fresh database made from schema.sql passes the whole schema check list
	/// (the desktop client's "Check Database Schema" page).
	/// </summary>
	[Collection("database")]
	public class Issue28SchemaCheckTests
	{
		public Issue28SchemaCheckTests()
		{
			TestDatabase.EnsureCreated();
		}

		[Fact]
		public void AFreshDatabasePassesTheSchemaCheckList()
		{
			var notRead = new System.Collections.Generic.List<string>();
			foreach (string typeName in DatabaseHelper.GetMappedEntityTypes("Base"))
			{
				try { ReferentialIntegrityRules.GetRules(typeName.Substring(typeName.LastIndexOf('.') + 1), true); }
				catch (Exception x) { while (x.InnerException != null) x = x.InnerException; notRead.Add(typeName + ": " + x.Message + "\n" + x.StackTrace); }
			}
			foreach (var t in new[]{typeof(ValviVik.CribMaster.Data.RFID)})
				try { t.GetMethod("CheckReferentialFieldSizes", System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Static|System.Reflection.BindingFlags.FlattenHierarchy).Invoke(null,null); }
				catch (Exception x) { while (x.InnerException != null) x = x.InnerException; notRead.Add("DBG " + t.Name + ": " + x); }
			SchemaCheckList list = SchemaCheckList.GetList();
			System.IO.File.WriteAllLines("/tmp/w28b-checks.txt", notRead.Concat(list.Select(c => c.ObjectName + " " + c.Success + " " + c.Message)));
			Assert.Equal("", string.Join("\n", list.Where(c => !c.Success).Select(c => c.ObjectName + ": " + c.Message)));
		}
	}
}
