using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// The referential integrity rules of every primary table, one manager per table name.
	/// </summary>
	public static class ReferentialIntegrityRules
	{
		private static readonly Dictionary<string, ReferentialIntegrityRulesManager> _managers =
			new Dictionary<string, ReferentialIntegrityRulesManager>(StringComparer.OrdinalIgnoreCase);

		public static ReferentialIntegrityRulesManager GetManager(Type primaryType, bool create)
		{
			return GetManager(primaryType.Name, create);
		}

		public static ReferentialIntegrityRulesManager GetManager(string tableName, bool create)
		{
			lock (_managers)
			{
				ReferentialIntegrityRulesManager manager;
				if (!_managers.TryGetValue(tableName, out manager) && create)
				{
					manager = new ReferentialIntegrityRulesManager();
					_managers.Add(tableName, manager);
				}
				return manager;
			}
		}

		/// <summary>
		/// True once rules were registered for the type.
		/// </summary>
		public static bool RulesExistFor(Type primaryType)
		{
			ReferentialIntegrityRulesManager manager = GetManager(primaryType, false);
			return manager != null && manager.RulesList.Count > 0;
		}

		public static List<ReferentialIntegrityRule> GetRules(string tableName)
		{
			return GetRules(tableName, false);
		}

		/// <summary>
		/// The rules of a primary table; with addClassRules the table's entity type registers
		/// its rules first when it has not yet.
		/// </summary>
		public static List<ReferentialIntegrityRule> GetRules(string tableName, bool addClassRules)
		{
			if (addClassRules && !RulesExistForTable(tableName))
			{
				Type type = DataHelper.Global.GetEntityType(tableName);
				if (type != null)
					AddClassReferentialIntegrityRules(type);
			}
			ReferentialIntegrityRulesManager manager = GetManager(tableName, false);
			return manager == null ? new List<ReferentialIntegrityRule>() : new List<ReferentialIntegrityRule>(manager.RulesList);
		}

		/// <summary>
		/// The rules, of every primary table, whose referencing (foreign) type is the given one.
		/// </summary>
		public static List<ReferentialIntegrityRule> GetForeignKeyRules(Type foreignType)
		{
			lock (_managers)
			{
				return _managers.Values.SelectMany(m => m.RulesList).Where(r => r.ForeignType == foreignType).ToList();
			}
		}

		/// <summary>
		/// Has a business type register its rules (through its ReferentialIntegrityRules).
		/// </summary>
		public static void AddClassReferentialIntegrityRules(Type type)
		{
			if (RulesExistFor(type))
				return;
			PropertyInfo rules = type.GetProperty("ReferentialIntegrityRules", BindingFlags.Public | BindingFlags.Instance);
			if (rules != null)
				rules.GetValue(Activator.CreateInstance(type, true), null);
		}

		private static bool RulesExistForTable(string tableName)
		{
			ReferentialIntegrityRulesManager manager = GetManager(tableName, false);
			return manager != null && manager.RulesList.Count > 0;
		}
	}
}
