/*
 * Keeps an ordered list of ReferentialIntegrityRule entries, each linking a primary type to a
 * foreign type and property, and finds them by foreign table. Rules built by the type-based
 * AddRule get a Sequence equal to their list position. A prebuilt rule passed to AddRule keeps its
 * own Sequence. Lookups compare ForeignKeyTable and ForeignColumnName ignoring case, and the Type
 * overloads pass Type.Name, so namespaces play no part in matching.
 */
using System;
using System.Collections.Generic;

namespace Csla.WORMapper.Util
{
    public class ReferentialIntegrityRulesManager
    {
        private List<ReferentialIntegrityRule> _rulesList;
        /// <summary>
        /// Get the full list of rules.
        /// </summary>
        public List<ReferentialIntegrityRule> RulesList
        {
            get
            {
                // The list is created on first access, so callers never see null.
                if (_rulesList == null)
                { _rulesList = new List<ReferentialIntegrityRule>(); }
                return _rulesList;
            }
        }
        public ReferentialIntegrityRule AddRule(Type PrimaryTable, Type ForeignTable, string PropertyName, IntegrityRule Flags)
        {
            return AddRule(PrimaryTable, ForeignTable, PropertyName, Flags, string.Empty);
        }

        public ReferentialIntegrityRule AddRule(Type PrimaryTable, Type ForeignTable, string PropertyName, IntegrityRule Flags, string Condition)
        {
            ReferentialIntegrityRule rule = new ReferentialIntegrityRule(PrimaryTable, ForeignTable, PropertyName, Flags);
            // A null or empty Condition leaves the rule's Condition as the constructor set it.
            if (!string.IsNullOrEmpty(Condition))
            { rule.Condition = Condition; }
            // Sequence is the count before adding. For example, the third rule added gets 2.
            rule.Sequence = RulesList.Count;
            RulesList.Add(rule);
            return rule;
        }
        public void AddRule(ReferentialIntegrityRule rule)
        {
            RulesList.Add(rule);
        }
        /// <summary>
        /// Returns a list of rules that apply to a specific class.
        /// </summary>
        /// <param name="foreignType"></param>
        /// <returns></returns>
        public List<ReferentialIntegrityRule> GetRulesForForeignTable(string foreignType)
        {
            // Builds a new list each call, empty when nothing matches. The rule objects themselves
            // are the ones held in RulesList.
            List<ReferentialIntegrityRule> fList = new List<ReferentialIntegrityRule>();
            foreach (ReferentialIntegrityRule f in RulesList)
            {
                if (string.Equals(f.ForeignKeyTable, foreignType, StringComparison.OrdinalIgnoreCase))
                {
                    fList.Add(f);
                }
            }
            return fList;
        }
        public List<ReferentialIntegrityRule> GetRulesForForeignTable(Type foreignType)
        {
            return GetRulesForForeignTable(foreignType.Name);
        }
        public ReferentialIntegrityRule GetRuleForForeignTable(Type foreignType, string columnName)
        {
            return GetRuleForForeignTable(foreignType.Name, columnName);
        }
        public ReferentialIntegrityRule GetRuleForForeignTable(string foreignType, string columnName)
        {
            // The first match in list order wins. Null is returned when no rule has both the table
            // and the column.
            foreach (ReferentialIntegrityRule f in RulesList)
            {
                if (string.Equals(f.ForeignKeyTable, foreignType, StringComparison.OrdinalIgnoreCase) &&
                      string.Equals(f.ForeignColumnName, columnName, StringComparison.OrdinalIgnoreCase))
                {
                    return f;
                }
            }
            return null;
        }
    }
}
