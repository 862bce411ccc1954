/*
 * Reads an import rule file and loads a CSV into the named table one row at a time. RuleFileReader
 * parses the rule once. ImportFile then reads every line of the rule's CsvFileName, which must be
 * set first, and splits each line with SplitCsv. ImportRow maps the values onto the rule's columns
 * and tries an UPDATE on the key fields before falling back to an INSERT. Any exception in a row
 * is caught, counted as skipped and reported through RowSkipped. The three counters are reset on
 * each call and feed the returned summary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Csla.WORMapper;

namespace ValviVik.CribMaster.BOL.Importing
{
    public class RowProcessedEventArgs : EventArgs
    {
        public RowProcessedEventArgs(int rowNumber, string message)
        {
            RowNumber = rowNumber;
            Message = message;
        }

        public int RowNumber { get; private set; }
        public string Message { get; private set; }
    }

    public delegate void RowProcessedEventHandler(object sender, RowProcessedEventArgs e);

    /// <summary>
    /// An import rule file (.Rul): lines of name=value, ';' starts a comment.
    /// Table = the table filled; Columns = its fields in the order of the CSV columns (an empty name
    /// skips a column); Key = the fields that find an existing row (updated, else a row is inserted);
    /// Header = 1 when the first CSV line holds names; RecalcAll = 1 when the bins need a full update after it.
    /// </summary>
    public class RuleFileReader
    {
        public RuleFileReader(string ruleFile)
        {
            RuleFile = ruleFile;
            Columns = new List<string>();
            KeyFields = new List<string>();
            foreach (string raw in File.ReadAllLines(ruleFile))
            {
                string line = raw;
                // The comment is stripped before the '=' search, so "Table=Parts ; main" gives
                // "Parts", and a ';' inside a value cuts the value short.
                int comment = line.IndexOf(';');
                if (comment >= 0)
                    line = line.Substring(0, comment);
                int eq = line.IndexOf('=');
                // Lines without '=', or starting with it, are ignored. A name given twice keeps
                // its last value.
                if (eq <= 0)
                    continue;
                string name = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                switch (name.ToUpperInvariant())
                {
                    case "TABLE": Table = value; break;
                    // Empty names stay in Columns so that positions keep matching the CSV columns:
                    // "PartNo,,Qty" maps the third CSV column to Qty. Key, by contrast, drops
                    // empty names.
                    case "COLUMNS": Columns = value.Split(',').Select(c => c.Trim()).ToList(); break;
                    case "KEY": KeyFields = value.Split(',').Select(c => c.Trim()).Where(c => c.Length > 0).ToList(); break;
                    case "HEADER": HasHeader = value == "1"; break;
                    case "RECALCALL": RecalcAll = value == "1"; break;
                }
            }
            // A rule with no table, or with only empty column names, fails at construction.
            if (string.IsNullOrEmpty(Table) || Columns.All(string.IsNullOrEmpty))
                throw new InvalidDataException("Rule file " + ruleFile + " names no Table or Columns");
        }

        public string RuleFile { get; private set; }
        public string CsvFileName { get; set; }
        public string Table { get; private set; }
        public List<string> Columns { get; private set; }
        public List<string> KeyFields { get; private set; }
        public bool HasHeader { get; private set; }
        public bool RecalcAll { get; private set; }
    }

    /// <summary>
    /// Imports a CSV file into the table of its rule file, one row at a time; a row that fails is
    /// skipped and reported through RowSkipped.
    /// </summary>
    public class FlatFileImporter
    {
        public event RowProcessedEventHandler RowSkipped;

        public int RowsInserted { get; private set; }
        public int RowsUpdated { get; private set; }
        public int RowsSkipped { get; private set; }

        /// <summary>
        /// Runs with no SiteID or EmployeeID defaults and discards the summary.
        /// </summary>
        public void ImportFile(RuleFileReader rules)
        {
            ImportFile(rules, false, null, null);
        }

        /// <summary>Returns a summary of the import. siteID and employeeID fill the SiteID and
        /// EmployeeID fields when the rule's columns do not give them.</summary>
        public string ImportFile(RuleFileReader rules, bool summarize, string siteID, string employeeID)
        {
            RowsInserted = RowsUpdated = RowsSkipped = 0;
            int rowNumber = 0;
            // rowNumber counts every physical line, the header and blank lines included, so
            // reported numbers match the lines of the file.
            foreach (string line in File.ReadAllLines(rules.CsvFileName))
            {
                rowNumber++;
                if ((rowNumber == 1 && rules.HasHeader) || line.Trim().Length == 0)
                    continue;
                try
                {
                    ImportRow(rules, SplitCsv(line), siteID, employeeID);
                }
                catch (Exception e)
                {
                    RowsSkipped++;
                    if (RowSkipped != null)
                        RowSkipped(this, new RowProcessedEventArgs(rowNumber, string.Format("{0} row {1} skipped: {2}", Path.GetFileName(rules.CsvFileName), rowNumber, e.Message)));
                }
            }
            return string.Format("{0} rows inserted, {1} rows updated, {2} rows skipped", RowsInserted, RowsUpdated, RowsSkipped);
        }

        private void ImportRow(RuleFileReader rules, List<string> values, string siteID, string employeeID)
        {
            var fields = new List<string>();
            var data = new List<object>();
            for (int i = 0; i < rules.Columns.Count; i++)
            {
                if (string.IsNullOrEmpty(rules.Columns[i]))
                    continue;
                fields.Add(rules.Columns[i]);
                // Missing trailing values and empty fields become DBNull: with columns PartNo,Qty
                // the line "A1" gives Qty = DBNull.
                data.Add(i < values.Count && values[i].Length > 0 ? (object)values[i] : DBNull.Value);
            }
            // Defaults are appended after the mapped fields, so each data index still matches its
            // field.
            AddDefault(fields, data, "SiteID", siteID);
            AddDefault(fields, data, "EmployeeID", employeeID);

            int updated = 0;
            if (rules.KeyFields.Count > 0)
            {
                // Placeholders use each field's index in data, not its position in SET. Fields
                // [PartNo, Qty] with key PartNo give "Qty = {1}" and "PartNo = {0}", both bound to
                // the same data array.
                var set = fields.Select((f, i) => f + " = {" + i + "}").Where((s, i) => !rules.KeyFields.Contains(fields[i], StringComparer.OrdinalIgnoreCase));
                // This query is lazy. A key field absent from the columns throws only when the
                // WHERE text is built, which happens only when set has entries, and the throw
                // makes the row skipped.
                var where = rules.KeyFields.Select(k =>
                {
                    int i = fields.FindIndex(f => string.Equals(f, k, StringComparison.OrdinalIgnoreCase));
                    if (i < 0)
                        throw new InvalidDataException("key field " + k + " is not among the columns");
                    return k + " = {" + i + "}";
                });
                // When every field is a key there is nothing to set, so no UPDATE runs and the row
                // goes on to the insert.
                if (set.Any())
                    updated = SQLCommandParams.Execute("UPDATE " + rules.Table + " SET " + string.Join(", ", set) + " WHERE " + string.Join(" AND ", where), data.ToArray());
            }
            // Zero rows updated, whether from no key fields or no matching row, leads to an
            // INSERT.
            if (updated > 0)
            {
                RowsUpdated++;
                return;
            }
            SQLCommandParams.Execute("INSERT INTO " + rules.Table + " (" + string.Join(", ", fields) + ") VALUES (" +
                string.Join(", ", fields.Select((f, i) => "{" + i + "}")) + ")", data.ToArray());
            RowsInserted++;
        }

        private static void AddDefault(List<string> fields, List<object> data, string field, string value)
        {
            // A rule column of the same name wins over the default, and an empty default adds
            // nothing.
            if (!string.IsNullOrEmpty(value) && !fields.Contains(field, StringComparer.OrdinalIgnoreCase))
            {
                fields.Add(field);
                data.Add(value);
            }
        }

        /// <summary>Splits one CSV line; a field in double quotes may hold commas and "" for a quote.</summary>
        internal static List<string> SplitCsv(string line)
        {
            var result = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    // Inside quotes a doubled quote is one literal quote, so "d""e" yields d"e.
                    // Commas there stay part of the field.
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else field.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { result.Add(field.ToString().Trim()); field.Clear(); }
                else field.Append(c);
            }
            // The last field is added after the loop, so a trailing comma yields a final empty
            // field and an empty line yields one empty field. Every field is trimmed, quoted ones
            // too: ` "x" ` gives x.
            result.Add(field.ToString().Trim());
            return result;
        }
    }
}
