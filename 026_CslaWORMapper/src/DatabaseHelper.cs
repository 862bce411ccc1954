using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using Csla.WORMapper.Util;
using Csla.Validation;

namespace Csla.WORMapper
{
	/// <summary>
	/// Database helper methods.
	/// </summary>
	[Csla.WORMapper.Util.DatabaseReset("OnDatabaseReset", "", ResetPriority.Critical)]
	public static class DatabaseHelper
	{
		/// <summary>
		/// Guards the per-key lookup table and the column information map.
		/// </summary>
		private static Object _syncLock = new object();
		
		/// <summary>
		/// Singleton class to provide database connection strings and queries to determine information from the database.
		/// </summary>
		private static class Singleton
		{
			/// <summary>
			/// Holds one DatabaseInfo per database key, created on first request and dropped by
			/// Reset.
			/// </summary>
			internal static readonly ListDictionary _LookupTable = new ListDictionary();
		}

		/// <summary>
		/// Accessor for lookup table.
		/// </summary>
		private static ListDictionary LookupTable
		{
			get {return Singleton._LookupTable;}
		}

		/// <summary>
		/// Retrieve structure for database connection.
		/// </summary>
		/// <param name="index">Key in lookup table;.</param>
		/// <returns>Structure for identified database.</returns>
		private static DatabaseInfo GetDatabaseInfo(string index)
		{
		   // The check and the add happen under one lock, so two threads cannot both add the same
		   // key; ListDictionary.Add throws on a duplicate.
		   lock (_syncLock)
		   {
		      if (!LookupTable.Contains(index))
			  {
			  	  LookupTable.Add(index, new DatabaseInfo());
			  }
			  return LookupTable[index] as DatabaseInfo;
		   }
		}

		/// <summary>
		/// Connection information.
		/// </summary>
		[Serializable] 
		private class CustomProviderCommand : Command<Wilson.ORMapper.CustomProvider, CustomProviderCommand>
		{
			/// <summary>
			/// Execute the command.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				Wilson.ORMapper.ObjectSpace os = Cfg.GetObjectSpace(_databaseKey);
				// The provider is read where the object space lives, which is wherever the portal
				// runs this command.
				_result = os.Context.Provider;
			}
		}

		/// <summary>
		/// List of all mapped types in all configured databases.
		/// </summary>
		[Serializable] 
		private class MappedTypeListCommand : Command<List<string>, MappedTypeListCommand>
		{
			/// <summary>
			/// Execute the command.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				Cfg.Logger.DebugFormat("MappedTypeListCommand: DatabaseKey - {0}", _databaseKey);
				
				// A null or empty key means types from every configured database are gathered.
				if (!string.IsNullOrEmpty(_databaseKey))
				{
					AddTypes(_databaseKey);
				}
				else
				{
					foreach (string key in Cfg.GetDatabaseKeys())
					{
						Cfg.Logger.DebugFormat("Adding types for key: {0}", key);
						AddTypes(key);	
					}
				}

				// When no database added types, an empty list is returned instead of null.
				if (_result == null)
				{
					_result = new List<string>(1);
				}
			}

			private void AddTypes(string databaseKey)
			{
				Wilson.ORMapper.ObjectSpace os = null;
				DatabaseConfiguration sec = Cfg.GetDatabaseConfiguration(databaseKey);
				if (sec != null)
				{
					os = sec.ObjectSpace;
				}
				else
				{
					// A key with no configuration is an error, while a configured key with no
					// object space is only logged and skipped below.
					throw new InvalidOperationException(string.Format("No connection defined for database key '{0}'", databaseKey));
				}

				if (os != null)
				{
					if (_result == null)
					{
						_result = new List<string>(os.Context.Mappings.Types.Count);
					}
					else
					{
						// Grows the capacity once per database rather than by repeated doubling
						// while types are appended.
						_result.Capacity = _result.Count + os.Context.Mappings.Types.Count;
					}
										
					foreach (object t in os.Context.Mappings.Types)
					{
						_result.Add(t.ToString());
					}
				}
				else
				{
					Cfg.Logger.DebugFormat("MappedTypeListCommand: Ignoring types for empty database configuration - {0}", _databaseKey);
				}

			}
		}

		/// <summary>
		/// Retrieve a list of all mapped types for any database in configuration.
		/// </summary>
		/// <returns>List of all mapped types for any database in configuration.</returns>
		public static List<string> GetMappedEntityTypes(string databaseKey)
		{
			return MappedTypeListCommand.Execute(databaseKey);
		}

		/// <summary>
		/// The database key commands use when given none.
		/// </summary>
		public static string DefaultDatabaseKey
		{
			get { return "Base"; }
		}

		/// <summary>
		/// Retrieve a list of all mapped types for the default database (usually "Base").
		/// </summary>
		/// <returns>List of all mapped types for the default database (usually "Base").</returns>
		public static List<string> GetMappedEntityTypes()
		{
			return MappedTypeListCommand.Execute();
		}
	
		/// <summary>
		/// Retrieve a cached member list for the given type.
		/// </summary>
		/// <param name="type">Type to retrieve member list for.</param>
		/// <returns>Mapped member list.</returns>
		public static List<string> GetMappedFieldList(Type type)
		{
			List<string> list = null;
			string key = Cfg.GetDatabaseKey(type);
			DatabaseInfo info = GetDatabaseInfo(key);

			// The lookup is under the lock, but the fetch below is not, so a slow portal call does
			// not block readers of other types.
			bool found;
			lock (_syncLock)
			{
				found = info.MappedFieldLookupTable.TryGetValue(type, out list);
			}
			if (!found)
			{
				// Force-local types read their mappings in process, without a portal round trip.
				if (DynamicDataPortal.CheckForceLocal(type))
				{
					list = MappedFieldListCommand.GetFieldList(type, key);
				}
				else
				{ 
					list = MappedFieldListCommand.Execute(key, type);
				}

				lock (_syncLock)
				{
					// Another thread may have stored a list while this one fetched; the first
					// stored list wins so every caller shares one instance.
					List<string> refreshedState = null;
					if (info.MappedFieldLookupTable.TryGetValue(type, out refreshedState))
					{
						list = refreshedState;
					}
					else
					{
						info.MappedFieldLookupTable[type] = list;
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Retrieve query to retrieve field information for provided type in database.
		/// </summary>
		/// <param name="type">Type of object for which to retrieve table information.</param>
		/// <returns>Query structure to retrieve column names and related information.</returns>
		public static DataColumnInfoCollection GetColumnInfoCollection(Type type)
		{
			// The database key doubles as the schema index; a type with no key uses the empty
			// string.
			string schema = string.Empty;
			string databaseKey = Cfg.GetDatabaseKey(type);
			if (!string.IsNullOrEmpty(databaseKey))
			{
				schema = databaseKey;
			}
		
			return GetColumnInfoCollection(schema, type);
		}

		/// <summary>
		/// Retrieve query to retrieve field information for provided type in database.
		/// </summary>
		/// <param name="type">Type of object for which to retrieve table information.</param>
		/// <returns>Query structure to retrieve column names and related information.</returns>
		public static DataColumnInfoCollection GetColumnInfoCollection(string schema, Type type)
		{
			DatabaseInfo info = GetDatabaseInfo(schema);

			DataColumnInfoCollection collection;
			bool found;
			lock(_syncLock)
			{
				found = info.ColumnInfoCollectionMap.TryGetValue(type, out collection);
			}
			if (!found)
			{
				DataColumnInfoCollection refreshedState = null;
				// The portal command is used unless the dynamic portal is enabled and the type is
				// force-local, in which case the in-process command runs.
				if (!DynamicDataPortal.IsEnabled || !DynamicDataPortal.IsForceLocal(type))
				{
					refreshedState = DataColumnInfoCollectionCommand.Execute(schema, type);
				}
				else
				{
					refreshedState = LocalDataColumnInfoCollectionCommand.Execute(schema, type);
				}

				lock (_syncLock)
				{
					// First stored collection wins; a later concurrent fetch is discarded.
					if (!info.ColumnInfoCollectionMap.TryGetValue(type, out collection))
					{						
						info.ColumnInfoCollectionMap.Add(type, refreshedState);
						collection = refreshedState;
					}
				}
			}

			return collection;
		}

		/// <summary>
		/// Ensure the cache contains up-to-date column information.
		/// </summary>
		/// <param name="type">Type of object to check.</param>
		/// <param name="columnName">Column name to use during check.</param>
		public static void CheckColumnInfo(Type type, string columnName)
		{
			// Only the "Base" entry is consulted, but the map behind it is shared by every
			// DatabaseInfo, so any cached entry for the type is checked.
			DatabaseInfo info = GetDatabaseInfo("Base");
			DataColumnInfoCollection cInfo;
			lock (_syncLock)
			{
				if (info.ColumnInfoCollectionMap.TryGetValue(type, out cInfo))
				{
					// A cached collection lacking the column is dropped so the next lookup fetches it
					// again, e.g. after a column is added at runtime.
					if (cInfo.FindColumn(columnName) == null)
					{
						info.ColumnInfoCollectionMap.Remove(type);
					}
				}
			}
		}

		/// <summary>
		/// Retrieve specified information for provided type and column name.
		/// </summary>
		/// <param name="type">Type of object for which to retrieve column information.</param>
		/// <param name="columnName">Column name to retrieve column information for.</param>
		/// <returns>Information for specified column.</returns>
		public static DataColumnInfo GetColumnInfo(Type type, string columnName)
		{
			// The indexer may return null for an unknown column; callers below test for it.
			return GetColumnInfoCollection(type)[columnName];
		}

		/// <summary>
		///  Resolve a table column into a property name based on configured mappings.
		/// </summary>
		/// <param name="tableName">Name of table to retrieve mapping for.</param>
		/// <param name="columnName">Column name to retrieve mapping for.</param>
		/// <returns>Mapped property name.</returns>
		public static string ResolveProperty(string tableName, string columnName)
		{
			return ResolveProperty(DataHelper.Global.GetEntityType(tableName), columnName);
		}
	
		/// <summary>
		///  Resolve a table column into a property name based on configured mappings.
		/// </summary>
		/// <param name="type">Type to search for columnName.</param>
		/// <param name="columnName">Column name to retrieve mapping for.</param>
		/// <returns>Mapped property name.</returns>
		public static string ResolveProperty(Type type, string columnName)
		{
			// Returns an empty string, never null, when the type or column has no mapping.
			string property = string.Empty;

			DataColumnInfoCollection columnLookup = GetColumnInfoCollection(type);
			if (columnLookup != null)
			{
				DataColumnInfo colInfo = columnLookup[columnName];
				if (colInfo != null)
				{
					property = colInfo.MappedPropertyName;
				}
			}
		
			return property;
		}

		/// <summary>
		/// Retrieve column size for the given column name.
		/// </summary>
		/// <param name="type">Type to check for provided column.</param>
		/// <param name="columnName">Column name to retrieve size for.</param>
		/// <returns>Column size for the given column.</returns>
		public static int GetColumnSize(Type type, string columnName)
		{
			DataColumnInfo columnInfo = GetColumnInfo(type, columnName);
			if (columnInfo != null)
			{
				return columnInfo.ColumnSize;
			}
			else
			{
				// An unknown column throws rather than reporting a size of zero.
				throw new ArgumentException(string.Format("Invalid column name '{0}' for type '{1}'", columnName, type.Name));
			}
		}

		/// <summary>
		/// Ensure that specified string value is no longer than the specified column size.
		/// </summary>
		/// <param name="type">Type of object that owns specified column.</param>
		/// <param name="column">Column name to test.</param>
		/// <param name="strValue">String to restrict to column size.</param>
		/// <returns>Text limited to the provided size.</returns>
		public static string LimitTextToColumnSize(Type type, string column, string strValue)
		{
			// Null or empty text is returned unchanged without a column lookup.
			if (!string.IsNullOrEmpty(strValue))
			{
				int size = GetColumnSize(type, column);
				if (strValue.Length > size)
				{
					// With a size of 10, "abcdefghijkl" becomes "abcdefghij".
					strValue = strValue.Substring(0, size);
				}
			}
			return strValue;
		}

		/// <summary>
		/// Add a check based on provided database information to the specified
		/// validation rules.
		/// </summary>
		/// <param name="rules">Rule set to add to.</param>
		/// <param name="sourceType">Type to retrieve column information for.</param>
		/// <param name="property">Property that will be associated with the validation rule.</param>
		/// <param name="column">Column name to retrieve database constraint from.</param>
		public static bool AddTextLimitValidationRule(Csla.Validation.ValidationRules rules, 
			Type sourceType, Csla.Core.IPropertyInfo property, string column)
		{
			return AddTextLimitValidationRule(rules, sourceType, property.Name, column);
		}
	
		/// <summary>
		/// Add a check based on provided database information to the specified
		/// validation rules.
		/// </summary>
		/// <param name="rules">Rule set to add to.</param>
		/// <param name="sourceType">Type to retrieve column information for.</param>
		/// <param name="propertyName">Name of property that will be associated with the validation rule.</param>
		/// <param name="column">Column name to retrieve database constraint from.</param>
		public static bool AddTextLimitValidationRule(ValidationRules rules, Type sourceType, 
			string propertyName, string column)
		{
			DataColumnInfo info = GetColumnInfo(sourceType, column);
			if (info != null)
			{
				// The maximum length is the column size at the time the rule is added; later
				// schema changes do not alter an added rule.
				rules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs(propertyName, info.ColumnSize));
				return true;
			}
			return false;
		}
	
		/// <summary>
		/// Retrieve valid string for DateTime for current database connection.
		/// </summary>
		/// <param name="date">Date to retrieve string for.</param>
		/// <returns>Valid string for DateTime for current database connection.</returns>
		public static string GetDateTimeString(DateTime date)
		{
			return GetDateTimeString(date, "Base");
		}

		/// <summary>
		/// Retrieve valid string for DateTime for specified schema.
		/// </summary>
		/// <param name="date">Date to retrieve string for.</param>
		/// <param name="databaseKey">Database key specifying the current transaction context.</param>
		/// <returns>Valid string for DateTime for current database connection.</returns>
		public static string GetDateTimeString(DateTime date, string databaseKey)
		{
			Wilson.ORMapper.CustomProvider p = GetProvider(databaseKey);
			// CleanValue formats the date as a literal for this provider; Oracle and Access
			// results are then wrapped in TO_DATE with the given pattern.
			string res = Wilson.ORMapper.QueryHelper.CleanValue(date, p); 

			// cross-provider checks
			if (p.Provider == Wilson.ORMapper.Provider.Oracle || p.Provider == Wilson.ORMapper.Provider.Access)
			{
				res = string.Format("TO_DATE({0}, 'DD-MON-YYYY HH24:MI:SS')", res);
			}

			return res;
		}

		/// <summary>
		/// Determines if the database supports merge replication.
		/// </summary>
		public static bool IsReplicable(string DatabaseKey)
		{
			Wilson.ORMapper.CustomProvider provider = GetProvider(DatabaseKey);
			bool b = false;
			if (provider.Provider == Wilson.ORMapper.Provider.MSSql || provider.Provider == Wilson.ORMapper.Provider.MSSql)
			{
				b = GetDatabaseInfo(DatabaseKey).IsReplicable;
			}
			return b;
		}

		/// <summary>
		/// Return the "like" character for the specified provider.
		/// </summary>
		public static char LikeCharacter
		{
			// Always '%', whatever the provider.
			get { return '%'; }
		}

		/// <summary>
		/// Retrieve information stored for current database connection.
		/// </summary>
		public static Wilson.ORMapper.CustomProvider GetProvider()
		{
			return GetProvider("Base");
		}

		/// <summary>
		/// Retrieve information stored for specified database connection.
		/// </summary>
		/// <param name="schema">Database key specifying the current transaction context.</param>
		/// <returns>Information stored for specified database connection.</returns>
		public static Wilson.ORMapper.CustomProvider GetProvider(string schema)
		{
			DatabaseInfo info = GetDatabaseInfo(schema);
			// Fetched once per key and cached; concurrent first calls may each fetch, and the last
			// assignment is kept.
			if (info.CustomProvider == null)
			{
				Wilson.ORMapper.CustomProvider newState = CustomProviderCommand.Execute(schema);
				lock(info)
				{
					info.CustomProvider = newState;
				}
			}
			return info.CustomProvider;
		}

		/// <summary>
		/// Reset static configuration - to support new configurations at runtime.
		/// </summary>
		public static void Reset()
		{
			lock (_syncLock)
			{
				// Drops every DatabaseInfo, including cached providers; the column and field maps
				// are static in DatabaseInfo and are not cleared by this.
				LookupTable.Clear();
			}
		}
	
		/// <summary>
		/// Event handler for database reset.
		/// </summary>
		/// <param name="databaseKey">Key that was reset.</param>
		public static void OnDatabaseReset(string databaseKey)
		{
			// A reset of any one key clears the entries for all keys.
			Reset();
		}
	
		/// <summary>
		/// Retrieve column information for provided type.
		/// </summary>
		/// <param name="type">Type to retrieve column information from.</param>
		/// <returns>Column information for provided type.</returns>
		[Serializable]
		private class DataColumnInfoCollectionCommand : CommandWithArg<DataColumnInfoCollection, DataColumnInfoCollectionCommand, Type>
		{
			/// <summary>
			/// Execute command.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				TransactionContext context = TransactionContext.GetTransactionContext(_databaseKey);
				_result = DataColumnInfoCollection.GetColumnInfo(context, _arg);
			}
			/// <summary>
			/// Return a description of the command.
			/// </summary>
			/// <returns>A description of the command.</returns>
			public override string ToString()
			{
				// For example "DataColumnInfoCollectionCommand - Customer".
				return GetType().Name + " - " + _arg.Name;
			}
		}

		/// <summary>
		/// ForceLocal keeps this command in process when the dynamic portal is enabled.
		/// </summary>
		[Serializable, ForceLocal]
		private class LocalDataColumnInfoCollectionCommand : CommandWithArg<DataColumnInfoCollection, LocalDataColumnInfoCollectionCommand, Type>
		{
			/// <summary>
			/// Execute command.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				TransactionContext context = TransactionContext.GetTransactionContext(_databaseKey);
				_result = DataColumnInfoCollection.GetColumnInfo(context, _arg);
			}
		}
		/// <summary>
		/// Retrieve the list of fields for the specified type.
		/// </summary>
		/// <param name="type">Type to retrieve field information for.</param>
		/// <returns>a list of fields for the specified type.</returns>
		[Serializable]
		private class MappedFieldListCommand : CommandWithArg<List<string>, MappedFieldListCommand, Type>
		{
			/// <summary>
			/// Execute the command.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				_result = GetFieldList(_arg, _databaseKey);
			}

			/// <summary>
			/// Retrieve field list without requiring full command execution.
			/// </summary>
			/// <param name="entityType">Type to retrieve field information for.</param>
			/// <param name="databaseKey">Configuration database key.</param>
			/// <returns>List of mapped members for the type.</returns>
			internal static List<string> GetFieldList(Type entityType, string databaseKey)
			{
				Wilson.ORMapper.ObjectSpace os = Cfg.GetObjectSpace(databaseKey);
				Wilson.ORMapper.Internals.EntityMap map = DataHelper.Global.GetEntityMap(entityType, os);
				// Sized to the field count so the list is filled without reallocation.
				List<string> list = new List<string>(map.FieldCount);
				foreach (Wilson.ORMapper.Internals.FieldMap field in map.Fields)
				{
					// Stores member names, not column names.
					list.Add(field.Member);
				}
				return list;
			}
	}
	}

	/// <summary>
	/// Records database information with a cache.
	/// </summary>
	internal sealed class DatabaseInfo
	{
		private Wilson.ORMapper.CustomProvider _customProvider = null;
		/// <summary>
		/// Null means not yet computed; the value is then cached for the life of this instance.
		/// </summary>
		private bool? _replicable = null;
		private object _syncLock = new object();
	
		#region Static Properties

		/// <summary>
		/// Singleton class for column information.
		/// </summary>
		private static class SingletonColumnInfoCollectionMap
		{
			/// <summary>
			/// Static: all DatabaseInfo instances share this one map, keyed by type alone, not by
			/// database key.
			/// </summary>
			internal static readonly Dictionary<Type, DataColumnInfoCollection> _LookupTable = new Dictionary<Type, DataColumnInfoCollection>();
		}


		/// <summary>
		/// Singleton class for members list.
		/// </summary>
		private static class SingletonMemberList
		{
			/// <summary>
			/// Static and shared the same way as the column map.
			/// </summary>
			internal static readonly Dictionary<Type, List<string>> _LookupTable = new Dictionary<Type, List<string>>();
		}

		#endregion
	
		#region Instance Properties

		/// <summary>
		/// Schema custom provider information.
		/// </summary>
		/// <remarks>Value stored to support "public get" and "internal set".</remarks>
		public Wilson.ORMapper.CustomProvider CustomProvider
		{
			get
			{
				return _customProvider;
			}
			set
			{
				_customProvider = value;
			}
		}

		/// <summary>
		/// Determines if the database supports merge replication.
		/// </summary>
		internal bool IsReplicable
		{
			get
			{
				if (!_replicable.HasValue)
				{
					Wilson.ORMapper.CustomProvider provider = this.CustomProvider;
					_replicable = false;
					if (provider.Provider == Wilson.ORMapper.Provider.MSSql || provider.Provider == Wilson.ORMapper.Provider.MSSql)
					{
						// The presence of the MSMERGE_CONTENTS table is taken to mean merge
						// replication; the check goes through the global data helper, not through
						// this key's connection.
						_replicable = DataHelper.Global.IsExistentTable("MSMERGE_CONTENTS");
					}
				}
				return _replicable.Value;
			}
		}

		/// <summary>
		/// Simple reference to singleton lookup table.
		/// </summary>
		public Dictionary<Type, DataColumnInfoCollection> ColumnInfoCollectionMap
		{
			get {return SingletonColumnInfoCollectionMap._LookupTable;}
		}

		/// <summary>
		/// Accessor for member lookup list.
		/// </summary>
		public Dictionary<Type, List<string>> MappedFieldLookupTable
		{
			get {return SingletonMemberList._LookupTable;}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor for DatabaseInfo class.
		/// </summary>
		public DatabaseInfo()
		{
		}
		#endregion
	}
}
