using System;
using System.Data.SQLite;
using System.IO;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVikCribMasterData.Tests
{
	/// <summary>
	/// A SQLite file made from the part's own schema (SQL/SQLite/schema.sql beside CMDATA.dll),
	/// reached through Cfg as the Base and CNS database keys.
	/// </summary>
	public static class TestDatabase
	{
		private static readonly object _lock = new object();
		private static string _path;

		public static string ConnectionString
		{
			get { return "Data Source=" + _path; }
		}

		public static void EnsureCreated()
		{
			lock (_lock)
			{
				if (_path != null)
					return;
				// CodeBase, not Location: the test runner may run a shadow copy of the assembly.
				string dataDir = Path.GetDirectoryName(new Uri(typeof(PersistBase<>).Assembly.CodeBase).LocalPath);
				string schema = File.ReadAllText(Path.Combine(dataDir, "SQL", "SQLite", "schema.sql"));
				string path = Path.Combine(Path.GetTempPath(), "cmdata-tests-" + Guid.NewGuid().ToString("N") + ".db");
				using (var connection = new SQLiteConnection("Data Source=" + path))
				{
					connection.Open();
					using (var create = new SQLiteCommand(schema, connection))
						create.ExecuteNonQuery();
				}
				_path = path;
				AppDomain.CurrentDomain.DomainUnload += (sender, args) => { try { File.Delete(_path); } catch (IOException) { } };

				Cfg.MissingDatabaseKey += (sender, args) =>
				{
					if (args.DatabaseKey == "Base" || args.DatabaseKey == "CNS")
					{
						args.Connectionstring = ConnectionString;
						args.ProviderName = "System.Data.SQLite";
						args.Handled = true;
					}
				};
				// As a program starts: registers the mappings and opens the database.
				GlobalSettings.ForceDatabaseInitialization();
			}
		}

		/// <summary>Runs SQL on the test file outside the part (to set up or to look).</summary>
		public static object Scalar(string sql, params object[] values)
		{
			using (var connection = new SQLiteConnection(ConnectionString))
			{
				connection.Open();
				using (var command = new SQLiteCommand(sql, connection))
				{
					for (int i = 0; i < values.Length; i++)
						command.Parameters.AddWithValue("@p" + i, values[i]);
					return command.ExecuteScalar();
				}
			}
		}
	}
}
