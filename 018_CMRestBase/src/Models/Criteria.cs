/*
 * Holds list paging, sorting and filter settings read from JSON and turns the filter conditions
 * into a SQL where builder. Each condition's field must be a plain identifier and its operator one
 * of a fixed set, because the field and operator text are written into the SQL itself;
 * GetSQLFilterBuilder throws ArgumentException at the first condition that fails either check.
 */
namespace CMRestBase.Models
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using Csla.WORMapper;
    using Newtonsoft.Json;

    /// <summary>
    /// The "criteria" of a list or count request, sent as JSON:
    /// {"filter":[{"field":"ID","op":"=","value":"1"}],"sort":"ID DESC","pagesize":20,"pageindex":1}.
    /// Filter conditions are ANDed; values go to the database as parameters.
    /// </summary>
    public class Criteria
    {
        /// <summary>
        /// A letter or underscore then letters, digits or underscores: "ID" passes, "ID;X" and
        /// "a.b" fail.
        /// </summary>
        private static readonly Regex FieldName = new Regex(@"^[A-Za-z_][A-Za-z0-9_]*$");
        private static readonly string[] Operators = { "=", "<>", "<", "<=", ">", ">=", "LIKE" };

        public Criteria()
        {
        }

        /// <summary>
        /// Null or empty text leaves filter and sort null and pagesize and pageindex 0.
        /// </summary>
        public Criteria(string criteria)
        {
            if (!string.IsNullOrEmpty(criteria))
                JsonConvert.PopulateObject(criteria, this);
        }

        public List<Condition> filter { get; set; }

        public string sort { get; set; }

        public int pagesize { get; set; }

        public int pageindex { get; set; }

        public SQLFilterBuilder GetSQLFilterBuilder()
        {
            SQLFilterBuilder builder = new SQLFilterBuilder();
            // No filter gives a builder with no conditions.
            if (filter == null)
                return builder;

            foreach (Condition c in filter)
            {
                // A missing operator means "=", and " like " becomes "LIKE".
                string op = (c.op ?? "=").Trim().ToUpperInvariant();
                if (c.field == null || !FieldName.IsMatch(c.field) || Array.IndexOf(Operators, op) < 0)
                    throw new ArgumentException(string.Format("Invalid filter: {0} {1}", c.field, c.op));

                // A null value cannot be compared: "<>" gives IS NOT NULL and every other operator
                // gives IS NULL, e.g. {"field":"ID","op":"<","value":null} gives "ID IS NULL".
                if (c.value == null)
                    builder.AppendWhereSQL("AND", op == "<>" ? c.field + " IS NOT NULL" : c.field + " IS NULL");
                else
                    builder.AppendWhereSQL("AND", c.field + " " + op + " {0}", c.value);
            }
            return builder;
        }

        /// <summary>
        /// One condition: field, operator and value.
        /// </summary>
        public class Condition
        {
            public string field { get; set; }

            public string op { get; set; }

            public object value { get; set; }
        }
    }
}
