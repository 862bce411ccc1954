using System;
using System.Collections.Generic;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// One table that holds references to a row: how many, and whether they block its delete.
	/// </summary>
	[Serializable]
	public class ForeignKeyReference
	{
		public ForeignKeyReference(string table, string column, int count, bool isRequired)
		{
			Table = table;
			Column = column;
			Count = count;
			IsRequired = isRequired;
		}

		public string Table { get; private set; }

		public string Column { get; private set; }

		public int Count { get; private set; }

		public bool IsRequired { get; private set; }

		/// <summary>The entity type of the referencing table.</summary>
		public Type TargetType { get; internal set; }

		/// <summary>The key value the references point at.</summary>
		public object KeyValue { get; internal set; }
	}

	/// <summary>
	/// The references held to one row, per referential integrity rule of its type.
	/// </summary>
	[Serializable]
	public class ForeignKeyReferenceList : ReadOnlyListBase<ForeignKeyReferenceList, ForeignKeyReference>
	{
		[Serializable]
		public class Criteria
		{
			public Criteria(Type primaryType, object keyValue)
			{
				TableName = primaryType.Name;
				DatabaseKey = Cfg.GetDatabaseKey(primaryType);
				KeyValue = keyValue;
			}

			protected Criteria(string tableName, string databaseKey, object keyValue)
			{
				TableName = tableName;
				DatabaseKey = databaseKey;
				KeyValue = keyValue;
			}

			public string TableName { get; private set; }

			public string DatabaseKey { get; private set; }

			public object KeyValue { get; private set; }
		}

		/// <summary>
		/// The references to a row of a user-defined table (Base database).
		/// </summary>
		[Serializable]
		public class CustomTableCriteria : Criteria
		{
			public CustomTableCriteria(string tableName, object keyValue)
				: base(tableName, "Base", keyValue)
			{
			}
		}

		private ForeignKeyReferenceList()
		{
		}

		protected override void DataPortal_Fetch(object fetchCriteria)
		{
			Criteria criteria = (Criteria)fetchCriteria;
			IsReadOnly = false;
			TransactionContext context = TransactionContext.GetTransactionContext(criteria.DatabaseKey);
			foreach (ReferentialIntegrityRule rule in ReferentialIntegrityRules.GetRules(criteria.TableName, true))
			{
				TransactionContext ruleContext = context;
				string key = Cfg.GetDatabaseKey(rule.ForeignType);
				if (!string.Equals(key, context.DatabaseKey))
					ruleContext = TransactionContext.GetTransactionContext(key);

				int count = rule.GetReferenceCount(criteria.KeyValue, ruleContext);
				if (count > 0)
					Add(new ForeignKeyReference(rule.ForeignKeyTable, rule.ForeignColumnName, count, (rule.Flags & IntegrityRule.DRT_REQUIRED) != 0) { TargetType = rule.ForeignType, KeyValue = criteria.KeyValue });
			}
			IsReadOnly = true;
		}
	}
}
