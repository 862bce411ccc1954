using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;

using Csla.WORMapper.Config;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;
using Wilson.ORMapper;

namespace Csla.WORMapper
{
	/// <summary>
	/// The central configuration: one connection (connectionStrings entry named by the database
	/// key: Base, CNS, WH, Pending, WebDshBrd, WebDshBrdExt) and one ObjectSpace per database key,
	/// built from the mapping file that the data part registered for that key.
	/// </summary>
	public static class Cfg
	{
		public delegate void MissingDatabaseKeyEventHandler(object sender, MissingDatabaseKeyEventArgs args);

		/// <summary>
		/// Raised when no connectionStrings entry exists for a key; a handler may supply one.
		/// </summary>
		public class MissingDatabaseKeyEventArgs : EventArgs
		{
			public MissingDatabaseKeyEventArgs(string databaseKey)
			{
				DatabaseKey = databaseKey;
			}

			public string DatabaseKey { get; private set; }
			public string Connectionstring { get; set; }
			public string ProviderName { get; set; }
			public bool Handled { get; set; }
		}

		/// <summary>
		/// Tells whether two tables live in the same physical schema.
		/// </summary>
		public delegate bool TableSchemaComparerHandler(string table1, string table2);

		public const string DEFAULT_MAPPING_FILE = "mapping.config";

		private static readonly object _syncLock = new object();
		private static readonly Dictionary<string, MappingAssembly> _assemblyTable = new Dictionary<string, MappingAssembly>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<string, DatabaseConfiguration> _configurations = new Dictionary<string, DatabaseConfiguration>(StringComparer.OrdinalIgnoreCase);
		private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(typeof(Cfg));

		public static event MissingDatabaseKeyEventHandler MissingDatabaseKey;

		/// <summary>
		/// Raised after a business object was deleted.
		/// </summary>
		public static event ObjectEventHandler<object> DeleteObject;

		public static TableSchemaComparerHandler TableSchemaComparer { get; set; }

		public static log4net.ILog Logger
		{
			get { return _logger; }
		}

		/// <summary>
		/// The mapping assembly registered for each database key.
		/// </summary>
		internal static Dictionary<string, MappingAssembly> AssemblyTable
		{
			get { return _assemblyTable; }
		}

		/// <summary>
		/// True when the data portal runs on a remote application server (CslaDataPortalProxy set).
		/// </summary>
		public static bool IsRemotePortal
		{
			get
			{
				string proxy = ConfigurationManager.AppSettings["CslaDataPortalProxy"];
				return !string.IsNullOrEmpty(proxy) && !string.Equals(proxy, "Local", StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// Database work runs where the data portal runs; a client of a remote portal has no
		/// connection of its own.
		/// </summary>
		public static void NotAllowedOnClient()
		{
			if (IsRemotePortal && Csla.ApplicationContext.ExecutionLocation == Csla.ApplicationContext.ExecutionLocations.Client)
				throw new InvalidOperationException("Database access is not allowed on the client of a remote data portal");
		}

		public static void RegisterMappingAssembly(string databaseKey, Assembly assembly)
		{
			RegisterMappingAssembly(databaseKey, assembly, DEFAULT_MAPPING_FILE);
		}

		public static void RegisterMappingAssembly(string databaseKey, Assembly assembly, string mappingFile)
		{
			lock (_syncLock)
			{
				_assemblyTable[databaseKey] = new MappingAssembly(assembly, mappingFile);
			}
		}

		/// <summary>
		/// The database key of a mapped type: its DatabaseKey attribute, else the first key its
		/// assembly was registered under, else Base.
		/// </summary>
		public static string GetDatabaseKey(Type type)
		{
			DatabaseKeyAttribute attribute = (DatabaseKeyAttribute)Attribute.GetCustomAttribute(type, typeof(DatabaseKeyAttribute), true);
			if (attribute != null)
				return attribute.DatabaseKey;

			lock (_syncLock)
			{
				foreach (KeyValuePair<string, MappingAssembly> pair in _assemblyTable)
				{
					if (pair.Value.Assembly == type.Assembly)
						return pair.Key;
				}
			}
			return "Base";
		}

		/// <summary>
		/// The keys with a connection configured.
		/// </summary>
		public static string[] GetDatabaseKeys()
		{
			List<string> keys;
			lock (_syncLock)
			{
				keys = new List<string>(_assemblyTable.Keys);
			}
			return keys.Where(k => !IsEmptyDatabaseConfiguration(k)).ToArray();
		}

		public static ConnectionStringSettings GetConnectionSettings(string databaseKey)
		{
			ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[databaseKey];
			if (settings == null && MissingDatabaseKey != null)
			{
				MissingDatabaseKeyEventArgs args = new MissingDatabaseKeyEventArgs(databaseKey);
				MissingDatabaseKey(null, args);
				if (args.Handled)
					settings = new ConnectionStringSettings(databaseKey, args.Connectionstring, args.ProviderName);
			}
			return settings;
		}

		internal static DatabaseConfiguration GetDatabaseConfiguration(string databaseKey)
		{
			lock (_syncLock)
			{
				DatabaseConfiguration configuration;
				if (!_configurations.TryGetValue(databaseKey, out configuration))
				{
					ConnectionStringSettings settings = GetConnectionSettings(databaseKey);
					if (settings == null)
						return null;

					configuration = DatabaseConfiguration.NewDatabaseConfiguration(settings);
					if (!configuration.IsEmpty)
					{
						configuration.ObjectSpace = CreateObjectSpace(databaseKey, configuration.ConnectionString, settings.ProviderName);
						configuration.ObjectSpace.SetInterceptor(configuration);
						TransactionContext.RegisterTransactionContext(databaseKey, configuration.ObjectSpace);
					}
					_configurations[databaseKey] = configuration;
				}
				return configuration;
			}
		}

		/// <summary>True when the key has no connection; it asks the settings only, so no mapping need be registered yet.</summary>
		public static bool IsEmptyDatabaseConfiguration(string databaseKey)
		{
			ConnectionStringSettings settings = GetConnectionSettings(databaseKey);
			return settings == null || DatabaseConfiguration.NewDatabaseConfiguration(settings).IsEmpty;
		}

		/// <summary>
		/// The ObjectSpace of a database key; the first call connects and runs the DatabaseReset
		/// handlers for the key.
		/// </summary>
		public static ObjectSpace GetObjectSpace(string databaseKey)
		{
			bool created;
			DatabaseConfiguration configuration;
			lock (_syncLock)
			{
				created = !_configurations.ContainsKey(databaseKey);
				configuration = GetDatabaseConfiguration(databaseKey);
			}
			if (configuration == null || configuration.ObjectSpace == null)
				throw new InvalidOperationException(string.Format("No connection defined for database key '{0}'", databaseKey));

			if (created)
				RaiseDatabaseReset(databaseKey);
			return configuration.ObjectSpace;
		}

		public static ValviVik.CribMaster.Util.ConnectionDescriptor GetConnectionDescriptor(string databaseKey)
		{
			ConnectionStringSettings settings = GetConnectionSettings(databaseKey);
			return settings == null ? null : ValviVik.CribMaster.Util.ConnectionDescriptor.CreateFromConnectionStringSettings(settings);
		}

		public static string GetConnectionString(string databaseKey)
		{
			DatabaseConfiguration configuration = GetDatabaseConfiguration(databaseKey);
			return configuration == null ? null : configuration.ConnectionString;
		}

		public static string GetDatabaseName(string databaseKey)
		{
			DatabaseConfiguration configuration = GetDatabaseConfiguration(databaseKey);
			return configuration == null ? null : configuration.DatabaseName;
		}

		public static string DatabaseName()
		{
			return GetDatabaseName("Base");
		}

		public static string DatabaseServerName(string databaseKey)
		{
			DatabaseConfiguration configuration = GetDatabaseConfiguration(databaseKey);
			return configuration == null ? null : configuration.ServerName;
		}

		public static void RaiseOnDeleteObject(object obj)
		{
			ObjectEventHandler<object> handler = DeleteObject;
			if (handler != null)
				handler(null, new ObjectEventArgs<object>(obj));
		}

		/// <summary>
		/// Puts the process id in the log4net context, for log layouts that print %property{pid}.
		/// </summary>
		public static void RegisterLog4NetProcessID()
		{
			log4net.GlobalContext.Properties["pid"] = System.Diagnostics.Process.GetCurrentProcess().Id;
		}

		/// <summary>
		/// Configures log4net from the application's configuration when nothing configured it yet.
		/// </summary>
		public static void CheckAutoConfigureLog(string applicationName)
		{
			log4net.GlobalContext.Properties["ApplicationName"] = applicationName;
			if (!log4net.LogManager.GetRepository(Assembly.GetCallingAssembly()).Configured)
				log4net.Config.XmlConfigurator.Configure(log4net.LogManager.GetRepository(Assembly.GetCallingAssembly()));
		}

		private static ObjectSpace CreateObjectSpace(string databaseKey, string connectionString, string providerName)
		{
			MappingAssembly mappingAssembly;
			if (!_assemblyTable.TryGetValue(databaseKey, out mappingAssembly))
				throw new InvalidOperationException(string.Format("No mapping assembly registered for database key '{0}'", databaseKey));

			string resource = mappingAssembly.Assembly.GetManifestResourceNames()
				.FirstOrDefault(n => n.Equals(mappingAssembly.MappingFile, StringComparison.OrdinalIgnoreCase)
					|| n.EndsWith("." + mappingAssembly.MappingFile, StringComparison.OrdinalIgnoreCase));
			if (resource == null)
				throw new InvalidOperationException(string.Format("Mapping file '{0}' is not embedded in {1}", mappingAssembly.MappingFile, mappingAssembly.ShortName));

			using (Stream mapping = mappingAssembly.Assembly.GetManifestResourceStream(resource))
			{
				return new ObjectSpace(mapping, connectionString, GetProvider(providerName), 20, 5);
			}
		}

		private static Provider GetProvider(string providerName)
		{
			string name = providerName ?? string.Empty;
			if (name.IndexOf("SQLite", StringComparison.OrdinalIgnoreCase) >= 0)
				return Provider.SQLite;
			if (name.IndexOf("Oracle", StringComparison.OrdinalIgnoreCase) >= 0)
				return Provider.Oracle;
			if (name.IndexOf("OleDb", StringComparison.OrdinalIgnoreCase) >= 0)
				return Provider.Access;
			if (name.IndexOf("Odbc", StringComparison.OrdinalIgnoreCase) >= 0)
				return Provider.ODBC;
			return Provider.MsSql;
		}

		/// <summary>
		/// Calls every [DatabaseReset] handler for the key in the loaded assemblies, highest
		/// priority first.
		/// </summary>
		private static void RaiseDatabaseReset(string databaseKey)
		{
			var handlers = new List<KeyValuePair<DatabaseResetAttribute, Type>>();
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.IsDynamic)
					continue;
				Type[] types;
				try { types = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				foreach (Type type in types)
				{
					if (type.ContainsGenericParameters)
						continue;
					foreach (DatabaseResetAttribute attribute in type.GetCustomAttributes(typeof(DatabaseResetAttribute), false))
					{
						if (attribute.AppliesTo(databaseKey))
							handlers.Add(new KeyValuePair<DatabaseResetAttribute, Type>(attribute, type));
					}
				}
			}

			foreach (var handler in handlers.OrderByDescending(h => h.Key.Priority))
			{
				MethodInfo method = handler.Value.GetMethod(handler.Key.MethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy, null, new Type[] { typeof(string) }, null);
				if (method == null)
					throw new InvalidOperationException(string.Format("{0} has no static {1}(string databaseKey)", handler.Value.FullName, handler.Key.MethodName));
				method.Invoke(null, new object[] { databaseKey });
			}
		}
	}
}
