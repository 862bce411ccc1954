/*
 * Maps data-warehouse ("DW") entity types onto the "WH" database and checks which mapped fields
 * really exist there. On reset, OnDatabaseReset finds the qualifying DW types and calls each one's
 * static LoadMappings. Utility.LoadMappings appends plain and lookup fields to an ORM entity map.
 * SourceFieldsCommand reads the column catalog for a type's table, and SchemaStatusComputer merges
 * those columns with the sorted field list. GetWarehouseType and GetBaseType pair a type with its
 * same-named twin in the other namespace.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;
using Csla.Core.FieldManager;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using static ValviVik.CribMaster.Data.Util.Utilities;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.DW
{
	/// <summary>
	/// The attribute names OnDatabaseReset as the handler for the "WH" database key, at low reset
	/// priority.
	/// </summary>
	[DatabaseReset("OnDatabaseReset", "WH", ResetPriority.Low)]
	public class Utility
	{
		/// <summary>
		/// Runs on the data portal with _arg as the entity type. The type's simple name is also
		/// used as the table name, and _result receives the mapped fields that the schema confirms.
		/// </summary>
		[Serializable]
		internal class SourceFieldsCommand : CommandWithArg<List<FieldMap>, SourceFieldsCommand, Type>
		{
			protected override void DataPortal_Execute()
			{
				ObjectSpace objectSpace = Cfg.GetObjectSpace(_databaseKey);
				EntityMap entityMap = objectSpace.Context.Mappings[_arg];
				TransactionContext tc = TransactionContext.GetTransactionContext("WH");
				// The dialect chooses the catalog query: Oracle reads ALL_TAB_COLUMNS for the
				// default owner, and any other database reads INFORMATION_SCHEMA.COLUMNS.
				if (tc.IsOracleDatabase())
				{
					_result = CheckOracleSchemaStatus(tc, _arg.Name, entityMap.Fields);
				}
				else
				{
					_result = CheckMSSQLSchemaStatus(tc, _arg.Name, entityMap.Fields);
				}
			}
		}

		/// <summary>
		/// A sorted two-list merge with the entity's field maps on the left and catalog rows on the
		/// right; Result collects the fields judged present.
		/// </summary>
		internal class SchemaStatusComputer : ListMergeEngine<FieldMap, DataRow>
		{
			private List<FieldMap> Source { get; set; }

			private DataRowCollection Target { get; set; }

			public List<FieldMap> Result { get; protected set; }

			public static List<FieldMap> Check(IList<FieldMap> source, DataSet target)
			{
				SchemaStatusComputer schemaStatusComputer = new SchemaStatusComputer(source, target.Tables[0].Rows);
				schemaStatusComputer.DoMerge();
				return schemaStatusComputer.Result;
			}

			private SchemaStatusComputer(IList<FieldMap> source, DataRowCollection target)
			{
				Source = new List<FieldMap>(source);
				// The merge walks both lists in step, so fields are sorted by alias here to line
				// up with the catalog rows, which the SQL orders by column name.
				Source.Sort((FieldMap x, FieldMap y) => x.FieldAlias.CompareTo(y.FieldAlias));
				Target = target;
				Result = new List<FieldMap>();
			}

			protected override IEnumerable<FieldMap> GetLeftList()
			{
				return Source;
			}

			protected override IEnumerable<DataRow> GetRightList()
			{
				return GetRows();
			}

			private IEnumerable<DataRow> GetRows()
			{
				foreach (DataRow targetField in Target)
				{
					yield return targetField;
				}
			}

			protected override int Compare(FieldMap leftItem, DataRow rightItem)
			{
				// Matching ignores case, so an alias "Qty" matches a column reported as "QTY".
				return string.Compare(leftItem.FieldAlias, (string)rightItem["SCHEMACOLUMN"], ignoreCase: true);
			}

			protected override AdvanceFlag MatchedItem(FieldMap leftItem, DataRow rightItem)
			{
				Result.Add(leftItem);
				return AdvanceFlag.Both;
			}

			protected override AdvanceFlag UnmatchedLeftItem(FieldMap leftItem)
			{
				// A field with no column of its own is kept only if it is a non-custom lookup
				// whose target table and field answer a probe query; plain and custom fields are
				// not added.
				if (leftItem.IsLookup && !leftItem.IsCustom)
				{
					LookupMap lookupMap = (LookupMap)leftItem;
					if (IsExistentField(lookupMap.Table, lookupMap.Field))
					{
						Result.Add(leftItem);
					}
				}

				return base.UnmatchedLeftItem(leftItem);
			}
		}

		/// <summary>
		/// Returns the DW type with the same simple name, ignoring case. It returns null for null
		/// input, for a type already in a ".DW" namespace, or when nothing resolves. Because the
		/// name is not assembly-qualified, Type.GetType searches only the calling assembly and the
		/// core library.
		/// </summary>
		public static Type GetWarehouseType(Type source)
		{
			Type result = null;
			if (source != null && !IsWarehouseType(source))
			{
				result = Type.GetType("ValviVik.CribMaster.Data.DW." + source.Name, throwOnError: false, ignoreCase: true);
			}

			return result;
		}

		/// <summary>
		/// Reverses GetWarehouseType by dropping ".DW" from the namespace. Unlike GetWarehouseType,
		/// a null source is not checked and throws on Namespace.
		/// </summary>
		public static Type GetBaseType(Type source)
		{
			Type result = null;
			if (IsWarehouseType(source))
			{
				result = Type.GetType("ValviVik.CribMaster.Data." + source.Name, throwOnError: false, ignoreCase: true);
			}

			return result;
		}

		public static bool IsWarehouseType(Type type)
		{
			return type.Namespace.EndsWith(".DW");
		}

		private static string _guidNoField;

		public static void OnDatabaseReset(string databaseKey)
		{
			ObjectSpace objectSpace = Cfg.GetObjectSpace(databaseKey);
			Type[] types = Assembly.GetExecutingAssembly().GetTypes();
			foreach (Type type in types)
			{
				if (!type.IsGenericType && !type.IsInterface && type.IsPublic && IsWarehouseType(type) && typeof(IManagedProperty).IsAssignableFrom(type))
				{
					// FlattenHierarchy lets a public static LoadMappings inherited from a base
					// class be found on each DW type.
					MethodCaller.CallMethod(type, "LoadMappings", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy, objectSpace);
				}
			}

			// Runs after every map has loaded, forcing SiteProfile's static field registrations.
			FieldDataManager.ForceStaticFieldInit(typeof(SiteProfile));
		}

		/// <summary>
		/// Adds fields to destType's existing entity map and throws if there is no map. Fields
		/// whose property name is already an alias are skipped, so a repeated call adds nothing
		/// twice.
		/// </summary>
		internal static void LoadMappings(ObjectSpace session, Type destType, IList<FieldMap> fields)
		{
			EntityMap entityMap = session.Context.Mappings[destType];
			if (entityMap == null)
			{
				throw new InvalidOperationException(string.Format("No mapping found for type {0}", destType.FullName));
			}

			foreach (FieldMap field in fields)
			{
				if (entityMap.AliasHashTable.ContainsKey(field.PropertyName))
				{
					continue;
				}

				FieldMap fieldMap = field;
				if (!field.IsLookup)
				{
					entityMap.AddField(fieldMap.PropertyName, fieldMap.Field, null, fieldMap.PropertyName, fieldMap.Parameter, PersistType.AllExceptReadOnly, session.Context.Provider);
				}
				else
				{
					if (field.IsCustom)
					{
						continue;
					}

					// A lookup is added only when no field already maps its column; otherwise a
					// warning is logged and it is skipped.
					if (entityMap.GetFieldMap(fieldMap.Field, caseSensitive: false) == null)
					{
						LookupMap lookupMap = (LookupMap)fieldMap;
						// SiteNo is appended to both key lists so the lookup joins per site: a
						// source of {"PartNo"} becomes "PartNo,SiteNo".
						string sourceFields = string.Join(",", lookupMap.Source) + ",SiteNo";
						string destFields = string.Join(",", lookupMap.Dest) + ",SiteNo";
						entityMap.AddLookup(lookupMap.PropertyName, lookupMap.Field, null, lookupMap.PropertyName, lookupMap.Parameter, lookupMap.Table, sourceFields, destFields, lookupMap.TableHint, session.Context.Provider);
					}
					else
					{
						StaticLogger<Logger>.LogWarn("Skipping possibly duplicate field {0} aliased to property {1}", field.Field, field.PropertyName);
						continue;
					}
				}

				// Applies to the last field in the map, which is the field just added.
				entityMap[entityMap.Fields.Count - 1].SetCustomMemberType(fieldMap.MemberType);
			}

			// Commands are rebuilt once, after all fields are added, so the generated SQL includes
			// them.
			session.Context.Mappings.RefreshCommands(entityMap.Type);
		}

		internal static List<FieldMap> CheckMSSQLSchemaStatus(TransactionContext context, string tableName, IList<FieldMap> list)
		{
			string sql = "SELECT TABLE_NAME AS SCHEMATABLE, COLUMN_NAME AS " + "SCHEMACOLUMN FROM INFORMATION_SCHEMA.COLUMNS WHERE " + "TABLE_NAME={0} ORDER BY COLUMN_NAME";
			DataSet dataSet = context.GetDataSet(sql, tableName);
			return SchemaStatusComputer.Check(list, dataSet);
		}

		internal static List<FieldMap> CheckOracleSchemaStatus(TransactionContext context, string tableName, IList<FieldMap> list)
		{
			string oracleDefaultTableOwner = DataDictionary.GetOracleDefaultTableOwner(context);
			string sql = "SELECT TABLE_NAME AS SCHEMATABLE, COLUMN_NAME AS " + "SCHEMACOLUMN FROM ALL_TAB_COLUMNS WHERE " + "TABLE_NAME={0} AND owner = {1} ORDER BY SCHEMATABLE, " + "SCHEMACOLUMN";
			// The table name is upper-cased because Oracle's catalog stores unquoted names in
			// upper case.
			DataSet dataSet = context.GetDataSet(sql, tableName.ToUpperInvariant(), oracleDefaultTableOwner);
			return SchemaStatusComputer.Check(list, dataSet);
		}

		/// <summary>
		/// Probes for a column by selecting COUNT of it under WHERE 1=0, which returns no rows but
		/// fails if the table or column is missing. Any exception, including a connection failure,
		/// yields false.
		/// </summary>
		private static bool IsExistentField(string tableName, string FieldName)
		{
			bool result = false;
			try
			{
				SQLCommandScalar.Execute(string.Format("SELECT COUNT({0}) FROM {1} WHERE 1=0", FieldName, tableName), "WH");
				result = true;
			}
			catch (Exception)
			{
			}

			return result;
		}

		/// <summary>
		/// Reads the column name from the "GuidNoField" app setting, falling back to "GUIDNO" when
		/// absent or empty, and caches it after the first read.
		/// </summary>
		private static string GuidNoField
		{
			get
			{
				if (string.IsNullOrEmpty(_guidNoField))
				{
					_guidNoField = ConfigurationManager.AppSettings["GuidNoField"];
					if (string.IsNullOrEmpty(_guidNoField))
					{
						_guidNoField = "GUIDNO";
					}
				}

				return _guidNoField;
			}
		}

		/// <summary>
		/// When the type's table has the GUID column, the backing field _uniqueId becomes the
		/// system key and is mapped to that column under alias "GuidNo". Otherwise it returns false
		/// and leaves the map untouched.
		/// </summary>
		internal static bool MapGuidNoIfExists(ObjectSpace session, Type type)
		{
			if (IsExistentField(type.Name, GuidNoField))
			{
				EntityMap entityMap = session.Context.Mappings[type];
				entityMap.OverrideKey("_uniqueId", KeyType.System);
				entityMap.AddField("_uniqueId", GuidNoField, null, "GuidNo", string.Empty, PersistType.AllExceptReadOnly, session.Context.Provider, setPropertyIfNonExistent: false);
				// Only when dynamic setters are possible does the GuidNo field map get a generated
				// setter writing _uniqueId.
				if (session.CanCreateDynamicSetter)
				{
					entityMap.GetFieldMap("GuidNo").FastSetter = FieldMap.CreateSetter(type, "_uniqueId");
				}

				session.Context.Mappings.RefreshCommands(entityMap.Type);
				return true;
			}

			return false;
		}
	}
}
