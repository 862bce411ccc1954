/*
 * Creates the shared SQLite test file once per application domain under a lock and fills it in one
 * transaction. It then registers the Base key with Cfg, so mapped entities that use that key can
 * find the file. ConnectionString names the file only after EnsureCreated has run.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Csla.WORMapper;

namespace CslaWORMapper.Tests
{
	/// <summary>
	/// A SQLite file with a Widget table of 250 rows (WidgetNo 1..250, Name "W001".., Code "AB.."
	/// on even numbers, Qty = WidgetNo % 10), reached through Cfg as the Base database key.
	/// </summary>
	public static class TestDatabase
	{
		public const int Rows = 250;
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
				// _path is set only after the commit, so no caller sees a half-filled file; the
				// lock makes concurrent first calls wait for it.
				if (_path != null)
					return;
				string path = Path.Combine(Path.GetTempPath(), "cslawormapper-tests-" + Guid.NewGuid().ToString("N") + ".db");
				using (var connection = new SQLiteConnection("Data Source=" + path))
				{
					connection.Open();
					using (var create = new SQLiteCommand("CREATE TABLE Widget (WidgetNo INTEGER PRIMARY KEY, Name VARCHAR(20), Code VARCHAR(10), Qty INTEGER)", connection))
						create.ExecuteNonQuery();
					// One transaction for all 250 inserts instead of a commit per row.
					using (var transaction = connection.BeginTransaction())
					using (var insert = new SQLiteCommand("INSERT INTO Widget (WidgetNo, Name, Code, Qty) VALUES (@no, @name, @code, @qty)", connection, transaction))
					{
						for (int i = 1; i <= Rows; i++)
						{
							insert.Parameters.Clear();
							insert.Parameters.AddWithValue("@no", i);
							// Row 7 is named O'Hara instead of W007, for the quoting tests.
							insert.Parameters.AddWithValue("@name", i == 7 ? "O'Hara" : "W" + i.ToString("000"));
							// The number is not padded here, e.g. AB2, CD3, AB250.
							insert.Parameters.AddWithValue("@code", (i % 2 == 0 ? "AB" : "CD") + i);
							insert.Parameters.AddWithValue("@qty", i % 10);
							insert.ExecuteNonQuery();
						}
						transaction.Commit();
					}
				}

				_path = path;
				// The file is deleted when the domain unloads; any IOException is ignored.
				AppDomain.CurrentDomain.DomainUnload += (sender, args) => { try { File.Delete(path); } catch (IOException) { } };

				// This runs once, inside the lock, so Cfg gets a single handler. It fills in only
				// the Base key and leaves any other key unhandled.
				Cfg.RegisterMappingAssembly("Base", typeof(TestDatabase).Assembly);
				Cfg.MissingDatabaseKey += (sender, args) =>
				{
					if (args.DatabaseKey == "Base")
					{
						args.Connectionstring = ConnectionString;
						args.ProviderName = "System.Data.SQLite";
						args.Handled = true;
					}
				};
			}
		}
	}
}
