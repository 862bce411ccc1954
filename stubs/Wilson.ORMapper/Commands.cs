// Stand-in for Wilson ORMapper (not served by any registry): SQL text built from an entity map,
// and the named parameter values that go with it. Values always travel as parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Wilson.ORMapper.Internals
{
    /// <summary>A named value bound to a command; a value equal to nullValue is sent as NULL.</summary>
    [Serializable]
    public class Parameter
    {
        public Parameter(string name, object value, object nullValue)
        {
            Name = name;
            Value = value;
            NullValue = nullValue;
        }

        public string Name { get; private set; }
        public object Value { get; set; }
        public object NullValue { get; private set; }

        internal object DbValue
        {
            get
            {
                object v = Value;
                if (v == null || (NullValue != null && NullValue.Equals(v))) return DBNull.Value;
                if (v is Enum) return Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
                if (v is char) return v.ToString();
                return v;
            }
        }

        public override string ToString() { return Name + " = " + Value; }
    }

    /// <summary>SQL pieces for one mapped entity.</summary>
    public class Commands
    {
        private readonly EntityMap _map;
        private readonly CustomProvider _provider;
        private readonly string _from;
        private readonly List<FieldMap> _selectFields;

        internal Commands(EntityMap map, CustomProvider provider)
        {
            _map = map;
            _provider = provider;
            _selectFields = new List<FieldMap>(map.Fields);

            StringBuilder from = new StringBuilder(GetTableName());
            Dictionary<string, string> joins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            HashSet<string> usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { map.Table };
            foreach (LookupMap lookup in map.Fields.OfType<LookupMap>())
            {
                string joinKey = lookup.Table + "|" + string.Join(",", lookup.Source) + "|" + string.Join(",", lookup.Dest);
                string alias;
                if (!joins.TryGetValue(joinKey, out alias))
                {
                    alias = lookup.Table;
                    for (int n = 2; usedNames.Contains(alias); n++)
                        alias = lookup.Table + "_" + n;
                    usedNames.Add(alias);
                    joins[joinKey] = alias;
                    from.Append(" LEFT JOIN ").Append(GetDelimited(lookup.Table));
                    if (!string.Equals(alias, lookup.Table, StringComparison.OrdinalIgnoreCase))
                        from.Append(' ').Append(GetDelimited(alias));
                    from.Append(" ON ");
                    for (int i = 0; i < lookup.Source.Length; i++)
                    {
                        if (i > 0) from.Append(" AND ");
                        from.Append(GetDelimited(map.Table, lookup.Source[i])).Append(" = ").Append(GetDelimited(alias, lookup.Dest[i]));
                    }
                }
                lookup.JoinAlias = alias;
            }
            _from = from.ToString();
        }

        internal EntityMap Map { get { return _map; } }
        internal IList<FieldMap> SelectFields { get { return _selectFields; } }

        public bool HasCustomLookups { get { return _map.Fields.Any(f => f.IsLookup); } }

        public string GetDelimited(string name)
        {
            return _provider.Delimit(name);
        }

        public string GetDelimited(string table, string field)
        {
            return _provider.Delimit(table) + "." + _provider.Delimit(field);
        }

        public string GetTableName()
        {
            return GetDelimited(_map.Table);
        }

        /// <summary>The FROM clause: the table and the tables its lookups join.</summary>
        public string GetTableNames()
        {
            return _from;
        }

        /// <summary>A comparison of a column with a value; a null value gives "IS NULL".</summary>
        public string GetExpression(string field, object value)
        {
            FieldMap f = _map.GetFieldMap(field, false);
            string column = f != null && !f.IsLookup ? GetDelimited(_map.Table, f.Field) : field;
            if (value == null || value == DBNull.Value)
                return column + " IS NULL";
            return column + " = " + QueryHelper.CleanValue(value, _provider);
        }

        public string RecordCount(string whereClause)
        {
            return "SELECT COUNT(*) FROM " + _from + Where(whereClause);
        }

        internal string ColumnOf(FieldMap f)
        {
            LookupMap l = f as LookupMap;
            return l != null ? GetDelimited(l.JoinAlias, l.Field) : GetDelimited(_map.Table, f.Field);
        }

        internal string Select(string whereClause, string sortClause, string groupClause, int pageSize, int pageIndex)
        {
            StringBuilder sql = new StringBuilder("SELECT ");
            sql.Append(string.Join(", ", _selectFields.Select(ColumnOf)));
            sql.Append(" FROM ").Append(_from).Append(Where(whereClause));
            if (!string.IsNullOrWhiteSpace(groupClause))
                sql.Append(" GROUP BY ").Append(groupClause);
            if (!string.IsNullOrWhiteSpace(sortClause))
                sql.Append(" ORDER BY ").Append(sortClause);
            // Paging is always written as LIMIT with OFFSET in this stub, a form SQLite reads,
            // whereas Wilson ORMapper, which also serves SQL Server, must write paging in a form
            // that engine accepts, as SQL Server has no LIMIT clause.
            if (pageSize > 0)
                sql.Append(" LIMIT ").Append(pageSize).Append(" OFFSET ").Append((long)pageSize * (Math.Max(pageIndex, 1) - 1));
            return sql.ToString();
        }

        internal string SelectFieldList(string[] selectFields, string whereClause, string sortClause, string groupClause, int pageSize, int pageIndex)
        {
            List<string> columns = new List<string>();
            foreach (string s in selectFields)
            {
                FieldMap f = _map.GetFieldMap(s, false);
                columns.Add(f != null ? ColumnOf(f) + " AS " + GetDelimited(f.FieldAlias) : s);
            }
            StringBuilder sql = new StringBuilder("SELECT ").Append(string.Join(", ", columns));
            sql.Append(" FROM ").Append(_from).Append(Where(whereClause));
            if (!string.IsNullOrWhiteSpace(groupClause))
                sql.Append(" GROUP BY ").Append(groupClause);
            if (!string.IsNullOrWhiteSpace(sortClause))
                sql.Append(" ORDER BY ").Append(sortClause);
            if (pageSize > 0)
                sql.Append(" LIMIT ").Append(pageSize).Append(" OFFSET ").Append((long)pageSize * (Math.Max(pageIndex, 1) - 1));
            return sql.ToString();
        }

        internal static string Where(string whereClause)
        {
            return string.IsNullOrWhiteSpace(whereClause) ? string.Empty : " WHERE " + whereClause;
        }
    }
}
