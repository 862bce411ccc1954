using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using Csla;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;

namespace ValviVikCribMasterDataPortalSecu.Tests
{
	/// <summary>
	/// The data portal server as its host runs a client's request: the process is the server (role
	/// Server, with the suite's security manager), each request brings the client's context and
	/// leaves nothing behind on the thread. The database is a SQLite file made from the data
	/// layer's schema, with two employees: ADMIN holds Misc:Security, CLERK holds nothing.
	/// </summary>
	internal static class ServerHost
	{
		static ServerHost()
		{
			string connection = ConfigurationManager.ConnectionStrings["Base"].ConnectionString;
			string file = new SQLiteConnectionStringBuilder(connection).DataSource;
			if (File.Exists(file))
				File.Delete(file);
			string dataDir = Path.GetDirectoryName(new Uri(typeof(EMPLOYEE).Assembly.CodeBase).LocalPath);
			using (var sqlite = new SQLiteConnection(connection))
			{
				sqlite.Open();
				string sql = File.ReadAllText(Path.Combine(dataDir, "SQL", "SQLite", "schema.sql")) +
					"INSERT INTO EMPLOYEE (ID, Name) VALUES ('ADMIN', 'Administrator'), ('CLERK', 'Clerk');" +
					"INSERT INTO EmployeeSecurityExt (EmployeeID, FunctionID) SELECT 'ADMIN', FunctionId FROM FunctionNames WHERE FunctionGrpName = 'Misc' AND FunctionName = 'Security';";
				using (var create = new SQLiteCommand(sql, sqlite))
					create.ExecuteNonQuery();
			}

			ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.Server;
			SecurityMgrProxy.SecurityMgr = SecurityManager.Global;
			ApplicationContext.SetExecutionLocation(ApplicationContext.ExecutionLocations.Server);
		}

		/// <summary>A token for an address, made as a client registered in a program of this role holds it.</summary>
		public static string Token(string address, ContextHelper.ApplicationRoleType role)
		{
			return "0" + Encryption.HashAsciiString(address + '/' + (int)role);
		}

		/// <summary>Runs one request with the client context a client sends (RDC token, RDCA address, APPID).</summary>
		public static T Request<T>(string token, string address, object appId, Func<T> call)
		{
			try
			{
				ApplicationContext.ClientContext["RDC"] = token;
				ApplicationContext.ClientContext["RDCA"] = address;
				ApplicationContext.ClientContext["APPID"] = appId;
				return call();
			}
			finally
			{
				ApplicationContext.ClientContext.Clear();
				ApplicationContext.LocalContext.Clear();
			}
		}

		/// <summary>A client registers its address, signed in as the employee; it gets its token.</summary>
		public static string Register(string address, string employeeID)
		{
			return Request(null, address, ContextHelper.ApplicationRoleType.CribMaster,
				() => RegisterDataPortalClient.NewRegistration(employeeID, address).Save().Token);
		}
	}
}
