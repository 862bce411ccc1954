using System;
using System.Collections.Generic;
using System.Data;

using Csla.Validation;
using Csla.WORMapper.Util.Schema;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// A table column as the database describes it, with the member and property that the
	/// mapping binds to it (or, for a lookup, the table and column it is read from).
	/// </summary>
	[Serializable]
	public class DataColumnInfo
	{
		public string ColumnName { get; set; }
		public int ColumnOrdinal { get; set; }
		public int ColumnSize { get; set; }
		public int NumericPrecision { get; set; }
		public int NumericScale { get; set; }
		public bool Nullable { get; set; }
		public Type DataType { get; set; }
		public string MappedFieldName { get; set; }
		public string MappedPropertyName { get; set; }
		public string ForeignTableName { get; set; }
		public string ForeignColumnName { get; set; }

		/// <summary>
		/// A custom field: mapped, but not held in a member of the entity.
		/// </summary>
		public bool IsCustom { get; set; }

		public bool IsString
		{
			get { return DataType == typeof(string); }
		}

		public bool IsInteger
		{
			get { return DataType == typeof(int) || DataType == typeof(short) || DataType == typeof(long) || DataType == typeof(byte); }
		}
	}

	/// <summary>
	/// The columns of a mapped type's table.
	/// </summary>
	[Serializable]
	public class DataColumnInfoCollection : List<DataColumnInfo>
	{
		/// <summary>
		/// How many bytes a character takes in the database's reported sizes (Oracle varchar2
		/// sizes in bytes); 1 leaves the sizes as reported.
		/// </summary>
		public static int VarCharMaxSizeFactor = 1;

		/// <summary>
		/// How the keys of the type are generated.
		/// </summary>
		public KeyType KeyGenerateType { get; set; }

		public List<DataColumnInfo> Columns
		{
			get { return this; }
		}

		/// <summary>
		/// The column of that name (any letter case), or null.
		/// </summary>
		public DataColumnInfo this[string columnName]
		{
			get { return FindColumn(columnName); }
		}

		public DataColumnInfo FindColumn(string columnName)
		{
			return Find(c => string.Equals(c.ColumnName, columnName, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The column bound to the property of that name, or null.
		/// </summary>
		public DataColumnInfo FindMappedProperty(string propertyName)
		{
			return Find(c => string.Equals(c.MappedPropertyName, propertyName, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The column bound to a property; the property name itself when none is.
		/// </summary>
		public string GetColumnName(string propertyName)
		{
			DataColumnInfo info = FindMappedProperty(propertyName);
			return info == null ? propertyName : info.ColumnName;
		}

		/// <summary>
		/// The property bound to a column; empty when none is.
		/// </summary>
		public string ResolveProperty(Type type, string columnName)
		{
			DataColumnInfo info = FindColumn(columnName);
			return info == null || info.MappedPropertyName == null ? string.Empty : info.MappedPropertyName;
		}

		/// <summary>
		/// A maximum-length rule on every property bound to a sized text column.
		/// </summary>
		public void AddFieldLengthValidationRules(ValidationRules rules, Type type)
		{
			foreach (DataColumnInfo info in this)
			{
				if (info.IsString && info.ColumnSize > 0 && !string.IsNullOrEmpty(info.MappedPropertyName) && string.IsNullOrEmpty(info.ForeignTableName))
					rules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs(info.MappedPropertyName, info.ColumnSize));
			}
		}

		/// <summary>
		/// One column from a row of a schema table.
		/// </summary>
		internal static DataColumnInfo GetColumnInfo(Schema.Provider provider, DataRow row)
		{
			provider.DataRow = row;
			return new DataColumnInfo
			{
				ColumnName = provider.ColumnName,
				ColumnOrdinal = provider.ColumnOrdinal,
				ColumnSize = provider.ColumnSize,
				NumericPrecision = provider.NumericPrecision,
				NumericScale = provider.NumericScale,
				Nullable = provider.Nullable,
				DataType = provider.DataType
			};
		}

		/// <summary>
		/// Reads the columns of the type's table and binds them to the type's mapping.
		/// </summary>
		public static DataColumnInfoCollection GetColumnInfo(TransactionContext context, Type type)
		{
			EntityMap map = context.ObjectSpace.Context.Mappings[type];
			DataColumnInfoCollection collection = new DataColumnInfoCollection();
			collection.KeyGenerateType = map.KeyType;

			DataTable schema;
			using (IDataReader reader = context.ObjectSpace.Context.Connection.GetSchemaReader(type, "SELECT * FROM " + context.ObjectSpace.Context.Mappings.Commands(type).GetDelimited(map.Table) + " WHERE 1=0"))
			{
				schema = reader.GetSchemaTable();
			}
			GetSchemaTableProvider provider = new GetSchemaTableProvider();
			foreach (DataRow row in schema.Rows)
			{
				DataColumnInfo info = GetColumnInfo(provider, row);
				if (info.IsString && VarCharMaxSizeFactor > 1 && context.IsOracleDatabase())
					info.ColumnSize = info.ColumnSize / VarCharMaxSizeFactor;
				collection.Add(info);
			}

			foreach (FieldMap field in map.Fields)
			{
				DataColumnInfo info;
				if (field.IsLookup)
				{
					LookupMap lookup = (LookupMap)field;
					info = new DataColumnInfo { ColumnName = lookup.Field, ForeignTableName = lookup.Table, ForeignColumnName = lookup.Field, DataType = lookup.MemberType, Nullable = true };
					collection.Add(info);
				}
				else
				{
					info = collection.FindColumn(field.Field);
					if (info == null)
						continue;
				}
				info.MappedFieldName = field.Member;
				info.MappedPropertyName = field.PropertyName;
				info.IsCustom = field.IsCustom;
			}
			return collection;
		}
	}
}
