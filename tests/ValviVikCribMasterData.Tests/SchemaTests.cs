using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Schema;
using Xunit;

namespace ValviVikCribMasterData.Tests
{
	/// <summary>
	/// A database upgraded to 932 has nothing a fresh one lacks, and a key SQL Server keeps
	/// NOT NULL is NOT NULL here too.
	/// </summary>
	[Collection("database")]
	public class SchemaTests
	{
		public SchemaTests()
		{
			TestDatabase.EnsureCreated();
		}

		private static List<string> Shape(SQLiteConnection connection)
		{
			var shape = new List<string>();
			using (var command = new SQLiteCommand("SELECT name FROM pragma_table_info('STATION') UNION ALL SELECT FunctionGrpName || ':' || IFNULL(FunctionName, '') FROM FunctionNames WHERE FunctionGrpName = 'Kit' ORDER BY 1", connection))
			using (var reader = command.ExecuteReader())
				while (reader.Read())
					shape.Add(reader.GetString(0));
			return shape;
		}

		[Fact]
		public void AFreshDatabaseIsWhatTheUpgradeTo932MakesAndRefusesAnEmployeeWithNoId()
		{
			string schema = File.ReadAllText(Path.Combine(Path.GetDirectoryName(new Uri(typeof(PersistBase<>).Assembly.CodeBase).LocalPath), "SQL", "SQLite", "schema.sql"));
			List<string> fresh;
			using (var connection = new SQLiteConnection("Data Source=:memory:"))
			{
				connection.Open();
				new SQLiteCommand(schema, connection).ExecuteNonQuery();
				fresh = Shape(connection);
			}

			TestDatabase.Scalar("UPDATE GlobalSettings SET Int = 930 WHERE KeyName = 'Database_UpdateRevision2'");
			SchemaChangeMgr.SchemaUpgradeInterface = new AutomaticUpgradeEngine();
			new SchemaChangeMgr(SchemaCategory.Base).CheckDatabase();
			using (var connection = new SQLiteConnection(TestDatabase.ConnectionString))
			{
				connection.Open();
				Assert.Equal(fresh, Shape(connection));
			}

			EMPLOYEE employee = EMPLOYEE.Create();
			employee.Name = "No, Id";
			Assert.ThrowsAny<Exception>(() => employee.Save());
			Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM EMPLOYEE WHERE ID IS NULL"));
		}
	}
}
