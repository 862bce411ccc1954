using System;
using System.Collections;
using System.Data;
using System.Reflection;

using Csla.Validation;
using ValviVik.CribMaster.Util;
using Wilson.ORMapper;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// One relation between a primary type (its key) and a foreign type (the column(s), ';'
	/// separated, that hold the key, optionally followed by a line with the condition those rows
	/// meet): what renaming, merging or deleting the primary row does to the referencing rows, per
	/// the IntegrityRule flags.
	/// </summary>
	[Serializable]
	public class ReferentialIntegrityRule
	{
		/// <summary>
		/// Builds the filter that selects the referencing rows of a key.
		/// </summary>
		public delegate SQLFilterBuilder GetWhereClauseHandler(object keyValue, ObjectSpace objectSpace, bool excludeSelf);

		public ReferentialIntegrityRule(Type primaryType, Type foreignType, string foreignColumnName, IntegrityRule flags)
		{
			PrimaryType = primaryType;
			ForeignType = foreignType;
			// "KeyName\nTableType=12": the column(s), then on the next line the condition the referencing rows meet
			string[] columnAndCondition = foreignColumnName.Split(new[] { '\n' }, 2);
			ForeignColumnName = columnAndCondition[0];
			if (columnAndCondition.Length > 1)
				Condition = columnAndCondition[1];
			Flags = flags;
			GetWhereClause = GetDefaultWhereClause;
		}

		public Type PrimaryType { get; private set; }

		public Type ForeignType { get; private set; }

		public string ForeignColumnName { get; private set; }

		public IntegrityRule Flags { get; private set; }

		public string Condition { get; set; }

		public int Sequence { get; set; }

		/// <summary>
		/// The primary column the foreign column refers to, when it is not the primary key.
		/// </summary>
		public string PrimaryColumnName { get; private set; }

		public GetWhereClauseHandler GetWhereClause { get; set; }

		public string FirstForeignColumnName
		{
			get { return ForeignColumnName.Split(';')[0]; }
		}

		public virtual string ForeignKeyTable
		{
			get { return ForeignType.Name; }
		}

		public virtual string PrimaryKeyTable
		{
			get { return PrimaryType.Name; }
		}

		/// <summary>
		/// The primary column shown for the reference: the named one, else the primary key.
		/// </summary>
		public string DisplayPrimaryColumn
		{
			get { return PrimaryColumnName ?? GetPrimaryKeyColumn(PrimaryType); }
		}

		/// <summary>
		/// Whether both tables live in the same physical schema (Cfg.TableSchemaComparer).
		/// </summary>
		public bool InSameSchema
		{
			get
			{
				Cfg.TableSchemaComparerHandler comparer = Cfg.TableSchemaComparer;
				return comparer == null || comparer(PrimaryKeyTable, ForeignKeyTable);
			}
		}

		public ReferentialIntegrityRule SetCondition(string condition)
		{
			Condition = condition;
			return this;
		}

		public ReferentialIntegrityRule SetPrimaryColumnName(string primaryColumnName)
		{
			PrimaryColumnName = primaryColumnName;
			return this;
		}

		/// <summary>
		/// The where clause (key as parameter {0}) of the list of referencing rows.
		/// </summary>
		public string GetChildListClause(string memberName)
		{
			string clause = ForeignKeyTable + "." + FirstForeignColumnName + " = {0}";
			if (!string.IsNullOrEmpty(Condition))
				clause += " AND (" + Condition + ")";
			return clause;
		}

		public int GetReferenceCount(object keyValue, TransactionContext context)
		{
			SQLFilterBuilder where = GetWhereClause(keyValue, context.ObjectSpace, true);
			int? count = context.GetScalar<int>("SELECT COUNT(*) FROM " + ForeignKeyTable + " WHERE " + where.GetFilterString(), where.Parameters);
			return count.GetValueOrDefault();
		}

		/// <summary>
		/// Points the references of the old key at the new key.
		/// </summary>
		public void RenameReferences(object previousKeyValue, object newKeyValue, TransactionContext context)
		{
			SQLFilterBuilder command = new SQLFilterBuilder();
			command.AppendFormat("UPDATE " + ForeignKeyTable + " SET " + FirstForeignColumnName + " = {0} WHERE ", GetAlternateKey(newKeyValue));
			command.Append(GetWhereClause(previousKeyValue, context.ObjectSpace, false));
			context.ExecuteCommand(command.GetFilterString(), command.Parameters);
		}

		/// <summary>
		/// Moves the references of the merged (source) row to the row it was merged into.
		/// </summary>
		public void MergeReferences(object sourceKeyValue, object destinationKeyValue, TransactionContext context)
		{
			RenameReferences(sourceKeyValue, destinationKeyValue, context);
		}

		/// <summary>
		/// What deleting the primary row does to its references: cascading rules delete them,
		/// nullifying rules clear the column, the others leave them.
		/// </summary>
		public virtual void DeleteReferences(object keyValue, TransactionContext trans)
		{
			SQLFilterBuilder command = new SQLFilterBuilder();
			if ((Flags & (IntegrityRule.DRT_NULLIFYREF | IntegrityRule.DRT_CLEARREF)) != 0)
				command.Append("UPDATE " + ForeignKeyTable + " SET " + FirstForeignColumnName + " = NULL WHERE ");
			else if ((Flags & (IntegrityRule.DRT_CASCADEDELETE | IntegrityRule.DRT_DELETEREF)) != 0)
				command.Append("DELETE FROM " + ForeignKeyTable + " WHERE ");
			else
				return;
			command.Append(GetWhereClause(keyValue, trans.ObjectSpace, true));
			trans.ExecuteCommand(command.GetFilterString(), command.Parameters);
		}

		/// <summary>
		/// SQL that treats the references left without a primary row as DeleteReferences would.
		/// </summary>
		public string GetPurgeSQL()
		{
			string orphans = FirstForeignColumnName + " IS NOT NULL AND " + FirstForeignColumnName + " NOT IN (SELECT "
				+ DisplayPrimaryColumn + " FROM " + PrimaryKeyTable + ")";
			if ((Flags & (IntegrityRule.DRT_NULLIFYREF | IntegrityRule.DRT_CLEARREF)) != 0)
				return "UPDATE " + ForeignKeyTable + " SET " + FirstForeignColumnName + " = NULL WHERE " + orphans;
			return "DELETE FROM " + ForeignKeyTable + " WHERE " + orphans;
		}

		/// <summary>
		/// Looks the key up in the primary table; actualValue is the key as stored there (its
		/// letter case may differ).
		/// </summary>
		public bool PrimaryKeyExists(object target, object keyValue, out object actualValue)
		{
			return PrimaryKeyExists(PrimaryType, DisplayPrimaryColumn, GetPrimaryKeyValue(keyValue), out actualValue);
		}

		/// <summary>
		/// Looks a key up in a type's table; actualValue is the key as stored there.
		/// </summary>
		public static bool PrimaryKeyExists(Type primaryType, string keyColumn, object keyValue, out object actualValue)
		{
			actualValue = null;
			TransactionContext context = TransactionContext.GetTransactionContext(Cfg.GetDatabaseKey(primaryType));
			using (IDataReader reader = context.GetDataReader("SELECT " + keyColumn + " FROM " + primaryType.Name + " WHERE " + keyColumn + " = {0}", keyValue))
			{
				if (!reader.Read())
					return false;
				actualValue = reader.GetValue(0);
				return true;
			}
		}

		/// <summary>
		/// Sets the foreign key property to the primary key's stored letter case.
		/// </summary>
		public void CheckForeignKeyCase(object target, string memberName)
		{
			object value = ReflectHelper.GetPropertyValue(target, memberName);
			object actual;
			if (value is string && PrimaryKeyExists(target, value, out actual) && !Equals(actual, value))
				ReflectHelper.SetPropertyValue(target, memberName, actual);
		}

		/// <summary>
		/// The value of the foreign key property on the referencing object.
		/// </summary>
		public virtual object GetPropertyValue(IForeignKeyRules source, string property)
		{
			return ReflectHelper.GetPropertyValue(source, property);
		}

		public virtual Type GetForeignKeyColumnType()
		{
			PropertyInfo property = ForeignType.GetProperty(FirstForeignColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			return property == null ? typeof(object) : property.PropertyType;
		}

		public virtual Type GetPrimaryKeyColumnType()
		{
			PropertyInfo property = PrimaryType.GetProperty(DisplayPrimaryColumn, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			return property == null ? typeof(object) : property.PropertyType;
		}

		public virtual string GetForeignTablePrimaryKey()
		{
			return GetPrimaryKeyColumn(ForeignType);
		}

		/// <summary>
		/// The key as the referencing column holds it.
		/// </summary>
		protected virtual object GetAlternateKey(object keyValue)
		{
			if (keyValue != null && (Flags & IntegrityRule.DRT_REFISCHAR) != 0)
				return keyValue.ToString();
			return keyValue;
		}

		/// <summary>
		/// A page of the referencing rows.
		/// </summary>
		protected virtual IList GetForeignKeyReadOnlyList(object keyValue, int pageSize, int pageIndex)
		{
			TransactionContext context = TransactionContext.GetTransactionContext(Cfg.GetDatabaseKey(ForeignType));
			SQLFilterBuilder where = GetWhereClause(keyValue, context.ObjectSpace, true);
			DataTable table = context.GetDataSet("SELECT * FROM " + ForeignKeyTable + " WHERE " + where.GetFilterString(), where.Parameters).Tables[0];
			DataTable page = table.Clone();
			int first = pageSize > 0 ? pageSize * Math.Max(pageIndex - 1, 0) : 0;
			int last = pageSize > 0 ? Math.Min(first + pageSize, table.Rows.Count) : table.Rows.Count;
			for (int i = first; i < last; i++)
				page.ImportRow(table.Rows[i]);
			return page.DefaultView;
		}

		private object GetPrimaryKeyValue(object keyValue)
		{
			Type keyType = GetPrimaryKeyColumnType();
			if (keyValue != null && keyType != typeof(object) && !keyType.IsInstanceOfType(keyValue))
				return Convert.ChangeType(keyValue, Nullable.GetUnderlyingType(keyType) ?? keyType);
			return keyValue;
		}

		private SQLFilterBuilder GetDefaultWhereClause(object keyValue, ObjectSpace objectSpace, bool excludeSelf)
		{
			SQLFilterBuilder where = new SQLFilterBuilder();
			where.AppendField(ForeignKeyTable + "." + FirstForeignColumnName, GetAlternateKey(keyValue), true);
			if (!string.IsNullOrEmpty(Condition))
				where.Append(" AND (" + Condition + ")");
			return where;
		}

		private static string GetPrimaryKeyColumn(Type type)
		{
			PropertyInfo property = type.GetProperty("PrimaryKey", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			return property == null ? null : (string)property.GetValue(null, null);
		}
	}
}
