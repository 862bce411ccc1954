using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using ValviVik.ATR.Data;
using Xunit;

// One SQLite file serves every test: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValviVikATRData.Tests
{
	/// <summary>
	/// Makes the SQLite file that the configured "ATR" connection names afresh, from the schema that
	/// ships in the data part, once per test run.
	/// </summary>
	public static class LocalDatabase
	{
		private static readonly object _lock = new object();
		private static bool _created;

		public static void EnsureCreated()
		{
			lock (_lock)
			{
				if (_created)
					return;
				string connectionString = ConfigurationManager.ConnectionStrings["ATR"].ConnectionString;
				string path = Path.GetFullPath(new SQLiteConnectionStringBuilder(connectionString).DataSource);
				if (File.Exists(path))
					File.Delete(path);

				string schema;
				using (Stream stream = typeof(DataManager).Assembly.GetManifestResourceStream("ValviVik.ATR.Data.Schema.sql"))
				using (StreamReader reader = new StreamReader(stream))
					schema = reader.ReadToEnd();

				using (SQLiteConnection connection = new SQLiteConnection(connectionString))
				{
					connection.Open();
					using (SQLiteCommand create = new SQLiteCommand(schema, connection))
						create.ExecuteNonQuery();
				}
				_created = true;
			}
		}
	}
}
