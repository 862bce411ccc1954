// Stand-in for Wilson ORMapper (not served by any registry): the provider description and value
// helpers. Written from the callers' uses.
using System;
using System.Globalization;
using System.Linq;

namespace Wilson.ORMapper
{
    /// <summary>Describes the database kind an ObjectSpace speaks to.</summary>
    [Serializable]
    public class CustomProvider
    {
        public CustomProvider(Provider provider)
        {
            Provider = provider;
        }

        public Provider Provider { get; private set; }

        /// <summary>Optimizer hint for paged queries (used by Oracle kinds; kept for the others).</summary>
        public string PageQueryHint { get; set; }

        public bool IsOracleProvider
        {
            get
            {
                switch (Provider)
                {
                    case Provider.Oracle:
                    case Provider.OracleNoND:
                    case Provider.SqlOracle:
                    case Provider.MicrosoftORAOLEDB:
                    case Provider.ODBC_ORACLE:
                    case Provider.MaxConcurrency:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>Parameter placeholder for a name, e.g. "@P0" (":P0" on Oracle kinds).</summary>
        public string GetParameterDefault(string name)
        {
            string clean = new string((name ?? string.Empty).ToCharArray()
                .Select(c => char.IsLetterOrDigit(c) || c == '_' ? c : '_').ToArray());
            return (IsOracleProvider ? ":" : "@") + clean;
        }

        internal string Delimit(string name)
        {
            if (string.IsNullOrEmpty(name) || name.StartsWith("[") || name.StartsWith("\"") || name.StartsWith("`"))
                return name;
            switch (Provider)
            {
                case Provider.MySql: return "`" + name + "`";
                case Provider.Oracle:
                case Provider.OracleNoND:
                case Provider.SqlOracle: return "\"" + name + "\"";
                // SQLite takes [name] too, and unlike "name" never reads an unknown column as text.
                default: return "[" + name + "]";
            }
        }
    }

    /// <summary>Turns values into SQL literals and into member types.</summary>
    public class QueryHelper
    {
        private readonly CustomProvider _provider;

        internal QueryHelper(CustomProvider provider)
        {
            _provider = provider;
        }

        public string CleanValue(object value)
        {
            return CleanValue(value, _provider);
        }

        /// <summary>The value as a SQL literal for the provider, e.g. 'O''Brien', 1 or NULL.</summary>
        public static string CleanValue(object value, CustomProvider provider)
        {
            if (value == null || value == DBNull.Value) return "NULL";
            if (value is string || value is char) return "'" + value.ToString().Replace("'", "''") + "'";
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is Enum) return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
            if (value is Guid) return "'" + value.ToString() + "'";
            if (value is DateTime)
            {
                DateTime d = (DateTime)value;
                switch (provider == null ? Provider.SQLite : provider.Provider)
                {
                    case Provider.Access:
                        return "#" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                    case Provider.Oracle:
                    case Provider.OracleNoND:
                    case Provider.SqlOracle:
                        return "TO_DATE('" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "', 'YYYY-MM-DD HH24:MI:SS')";
                    default:
                        return "'" + d.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture).TrimEnd('.') + "'";
                }
            }
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : "'" + value.ToString().Replace("'", "''") + "'";
        }

        /// <summary>Converts a database value to the given type (nullable, enum, Guid, bool, byte[] aware).
        /// DBNull and null give null.</summary>
        public static object ChangeType(object value, Type type)
        {
            if (value == null || value == DBNull.Value) return null;
            if (type == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            if (target.IsEnum)
            {
                if (value is string) return Enum.Parse(target, (string)value, true);
                return Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), CultureInfo.InvariantCulture));
            }
            if (target == typeof(Guid))
            {
                if (value is byte[]) return new Guid((byte[])value);
                return new Guid(value.ToString());
            }
            if (target == typeof(bool))
            {
                if (value is string)
                {
                    string s = ((string)value).Trim();
                    if (s == "1") return true;
                    if (s == "0") return false;
                    return bool.Parse(s);
                }
                return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            }
            if (target == typeof(string))
            {
                if (value is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])value);
                if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture).TrimEnd('.');
                IFormattable f = value as IFormattable;
                return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
            }
            if (target == typeof(byte[]))
            {
                if (value is string) return System.Text.Encoding.UTF8.GetBytes((string)value);
                if (value is Guid) return ((Guid)value).ToByteArray();
            }
            if (target == typeof(char))
            {
                string s = value.ToString();
                return s.Length == 0 ? '\0' : s[0];
            }
            if (target == typeof(DateTime) && value is string)
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            if (target == typeof(TimeSpan))
                return value is string ? TimeSpan.Parse((string)value, CultureInfo.InvariantCulture) : TimeSpan.FromTicks(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
