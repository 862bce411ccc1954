using System;
using System.Reflection;
using System.Configuration;
using System.Collections.Specialized;
using CSLA = Csla;
using WORMapper = Csla.WORMapper;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

namespace ValviVik.CribMaster.Data.Util
{
	/// <summary>
	/// This class provides the environment-specific initialization. This class is used by the
	/// CSLA WORMapper class to perform environment-specific initialization as databases are
	/// configured.
	/// 
	/// This class subscribes to <see cref="Csla.WORMapper.ExtendableObjectSpace.DatabaseReset">Csla.WORMapper.ExtendableObjectSpace.OnDatabaseReset</see> events.
	/// </summary>
	[WORMapper.Util.DatabaseResetAttribute("OnDatabaseReset")]
	public class DatabaseSettingsInitializer
	{
		/// <summary>
		/// Default number of seconds to wait before terminating the attempt to execute a command and generating an error. To
		/// use this setting, specify the SQLQueryTimeout setting in the application's .config file. The maximum value of the
		/// setting is 65375.
		/// </summary>
		public const int DEFAULT_QUERY_TIMEOUT = 15;

		private static int _sqlQueryTimeout = -1;
		private static ListDictionary _SchemaLookup;

		///<summary>
		///Performs one time initialization.
		///</summary>
		static DatabaseSettingsInitializer()
		{
			// The handler is attached once per AppDomain, when this type is first touched.
			WORMapper.Cfg.MissingDatabaseKey += new WORMapper.Cfg.MissingDatabaseKeyEventHandler(Cfg_MissingDatabaseKey);
		}


		///<summary>
		///Configuration Setting is called whenever the database key required to bind to the entire database context
		///is missing, default to the connection/mapping etc. for GlobalSettings
		///</summary>
		private static void Cfg_MissingDatabaseKey(object sender, WORMapper.Cfg.MissingDatabaseKeyEventArgs args)
		{
			// If no parameters then caller will default to first schema provider context
			if ((args.DatabaseKey.Equals(WORMapper.WORMapperBusinessBase<CommonItem>.DatabaseKey)))
			{
				// Failures in looking up the fallback leave the event unhandled, so the caller
				// falls back to its own default.
				try
				{
					string sDefaultOptionCNS = ConfigurationManager.AppSettings["DefaultCNSConnection"];
					// The fallback is on unless DefaultCNSConnection is "false", in any letter
					// case. A missing setting enables it.
					if (! "false".Equals(sDefaultOptionCNS, StringComparison.OrdinalIgnoreCase))
					{
						// Contrived as there is no connection string or database provider for the base ISchemaContext
						ConnectionStringSettings cs = WORMapper.Cfg.GetConnectionSettings(WORMapper.WORMapperBusinessBase<GlobalSettings>.DatabaseKey);
						args.Connectionstring = cs.ConnectionString;
						args.ProviderName = cs.ProviderName;
						args.Handled = true;
					}
				}
				catch (Exception)
				{
				}
			}
		}	// private static void Cfg_MissingDatabaseKey(object sender, WORMapper.Cfg.MissingDatabaseKeyEventArgs args)


		/// <summary>
		/// Called when connection to the database is being established.
		/// </summary>
		public static void OnDatabaseReset(string databaseKey)
		{
			ObjectSpace objectSpace = WORMapper.Cfg.GetObjectSpace(databaseKey);

			if (objectSpace.Context.Provider.IsOracleProvider)
			{
				objectSpace.Context.Provider.PageQueryHint = LocalSettingsCache.Get("Advanced", "ListOptimizerHint", "FIRST_ROWS");
			}

			WORMapper.Cfg.TableSchemaComparer = InSameSchema;

			EntityMap entityMap =WORMapper.Cfg.GetObjectSpace(databaseKey).Context.Mappings[typeof(STATION)];
			if (entityMap != null)
			{
				// DateLastRecalculated is excluded from server concurrency checks on STATION, so
				// recalculation stamps do not cause update conflicts.
				entityMap.GetFieldMap("DateLastRecalculated").ConcurrencyType = ConcurrencyType.Client;
			}

			if (objectSpace.Context.Provider.Provider == Provider.MsSql || objectSpace.Context.Provider.Provider == Provider.MsAccess || objectSpace.Context.Provider.IsOracleProvider)
			{
				StringParameterType stringParameterType = StringParameterType.NVarChar;
				string sStringParameterType = ConfigurationManager.AppSettings["StringParameterType"];
				if (! string.IsNullOrEmpty(sStringParameterType))
				{
					// Enum.Parse throws on an unknown StringParameterType value. A bad config
					// entry fails the database reset.
					stringParameterType = (StringParameterType) Enum.Parse(typeof(StringParameterType), sStringParameterType, true);
				}
				objectSpace.Context.Connection.StringParameterType = stringParameterType;
			}

			ApplySQLQueryTimeout(objectSpace);


			if (SchemaCategory.Base.ToString().Equals(databaseKey))
			{
				// When delta updates are enabled, the to-date totals on these types use server
				// concurrency instead.
				if (GlobalSettingsCache.Get("Advanced", "EnableDeltaUpdates", false))
				{
					Type[] aTypes = new[]
					{
						typeof(EMPLOYEE),
						typeof(INVENTRY),
						typeof(User1),
						typeof(User2),
						typeof(User3),
						typeof(User4),
						typeof(User5),
						typeof(User6)
					};
					string[] aArray = new[] { "MonthToDate", "WeekToDate", "YearToDate"};
					foreach (Type type in aTypes)
					{
                        entityMap = WORMapper.Cfg.GetObjectSpace(databaseKey).Context.Mappings[type];
						foreach (string fieldName in aArray)
						{
							entityMap.GetFieldMap(fieldName).ConcurrencyType = ConcurrencyType.Server;
						}
					}
				}
			}
		}	// public static void OnDatabaseReset(string databaseKey)

		internal static void ApplySQLQueryTimeout(ObjectSpace objectSpace)
		{
			// ODBC connections are skipped and keep their own timeout.
			if (objectSpace.Context.Provider.Provider != Provider.Odbc)
			{
				try
				{
					objectSpace.Context.Connection.CommandTimeout = SQLQueryTimeout;
				}
				catch (Exception ex)
				{
					CribMaster.Util.WxException.LogException("Error attempting to set CommandTimeout (ignored):" + ex.Message);
				}
			}
		}	// internal static void ApplySQLQueryTimeout(ObjectSpace objectSpace)

		private static int SQLQueryTimeout
		{
			get
			{
				if (_sqlQueryTimeout == -1)
				{
					string SSQLQueryTimeout = ConfigurationManager.AppSettings["SQLQueryTimeout"];
					// The AppSettings value wins. If it is missing, invalid or negative, a client
					// falls back to the local ODBCQueryTimeout setting, and anything still
					// negative becomes 15. The value is resolved once and cached.
					if (string.IsNullOrEmpty(SSQLQueryTimeout) || ! int.TryParse(SSQLQueryTimeout, out _sqlQueryTimeout) || _sqlQueryTimeout < 0)
					{
						if (Csla.ApplicationContext.ExecutionLocation == Csla.ApplicationContext.ExecutionLocations.Client)
						{
							_sqlQueryTimeout = LocalSettingsCache.Get(@"Options\Performance", "ODBCQueryTimeout", DEFAULT_QUERY_TIMEOUT);
						}
						if (_sqlQueryTimeout < 0)
						{
							_sqlQueryTimeout = DEFAULT_QUERY_TIMEOUT;
						}
					}
				}
				return _sqlQueryTimeout;
			}
		}	// private static int SQLQueryTimeout

		/// <summary>
		/// Responds to <see cref="Csla.WORMapper.Cfg.InSameSchema">InSameSchema</see> events.
		/// </summary>
		public static bool InSameSchema(string table1, string table2)
		{
			SchemaCategory cat1;
			if (GetSchemaCategory(table1, out cat1))
			{
				SchemaCategory cat2;
				if (GetSchemaCategory(table2, out cat2))
				{
					return InSameSchema(cat1, cat2);
				}
			}
			return false;
		}	// public static bool InSameSchema(string table1, string table2)

		private static ListDictionary SchemaLookup
		{
			get{
				if (_SchemaLookup == null)
				{
					_SchemaLookup = new ListDictionary();
				}
				return _SchemaLookup;
			}
		}	// private static ListDictionary SchemaLookup

		private static string GetSchemaConnectionString(SchemaCategory cat)
		{
			// The check is done outside the lock and repeated inside it, so the descriptor is
			// looked up at most once per category in the common case.
			if (! SchemaLookup.Contains(cat))
			{
				ValviVik.CribMaster.Util.ConnectionDescriptor condescriptor = WORMapper.Cfg.GetConnectionDescriptor(cat.ToString());
				lock (SchemaLookup)
				{
					if (! SchemaLookup.Contains(cat))
					{
						SchemaLookup.Add(cat, condescriptor == null ? string.Empty : condescriptor.GeneratedConnectionString);
					}

				}
			}

			return SchemaLookup[cat] == null ? string.Empty : (string)SchemaLookup[cat];
		}	// private static string GetSchemaConnectionString(SchemaCategory cat)

		/// <summary>
		/// Returns true if the specified schema categories exist in the same physical database
		/// schema.
		/// </summary>
		/// <param name="cat1">The first schema category to compare.</param>
		/// <param name="cat2">The second schema category to compare.</param>
		public static bool InSameSchema(SchemaCategory cat1, SchemaCategory cat2)
		{
			if (cat1 == cat2)
			{
				return true;
			}

			string cat1ConnectionDesc = GetSchemaConnectionString(cat1);
			string cat2ConnectionDesc = GetSchemaConnectionString(cat2);
			// Categories whose connection is unknown map to empty strings, and any two such
			// categories compare as the same schema.
			return string.Equals(cat1ConnectionDesc, cat2ConnectionDesc, StringComparison.OrdinalIgnoreCase);
		}	// public static bool InSameSchema(SchemaCategory cat1, SchemaCategory cat2)

		/// <summary>
		/// Returns the schema category for a given table name.
		/// </summary>
		/// <param name="tableName">The name of the table.</param>
		/// <param name="cat">The schema category of the table returned by this routine
		/// if it can be determined; otherwise Base.</param>
		public static bool GetSchemaCategory(string tableName, out SchemaCategory cat)
		{
			bool bRet = true;
			// UDF tables are treated as Base without consulting any entity type.
			if (tableName.StartsWith("UDF", System.StringComparison.OrdinalIgnoreCase))
			{
				cat = SchemaCategory.Base;
			}
			else
			{
				bRet = GetSchemaCategory(WORMapper.DataHelper.Global.GetEntityType(tableName), out cat);
			}

			return bRet;
		}

		///<summary>
		///Returns the schema category for a given type.
		///</summary>
		///<param name="type">The type being interrogated. It must be derived from WORMapper.WORMapperBusinessBase.</param>
		///<param name="cat">The schema category of the type returned by this routine if it can be determined; otherwise Base.</param>
		///<returns>True if a type being interrogated is valid; otherwise false.</returns>
		public static bool GetSchemaCategory(Type type, out SchemaCategory cat)
		{
			bool bRet = true;
			if (type != null)
			{
				try
				{
					cat = (SchemaCategory)ValviVik.CribMaster.Util.MethodCaller.CallMethodIfImplemented(type, "GetSchemaCategory", BindingFlags.Public | BindingFlags.Static);
					bRet = true;
				}
				catch
				{
					cat = SchemaCategory.Base;
					bRet = false;
				}
			}
			else
			{
				// A null type still reports true with Base. Only a failed method call reports
				// false.
				cat = SchemaCategory.Base;
			}

			return bRet;
		}	// public static bool GetSchemaCategory(Type type, out SchemaCategory cat)

	}	// public class DatabaseSettingsInitializer
}
