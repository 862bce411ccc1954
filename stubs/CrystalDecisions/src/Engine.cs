// Stand-in for the Crystal Reports engine (not served by any registry): ReportDocument. Loading a
// report file records its path (the file must exist); the report's tables, formulas, record
// selection, groups, sorts and parameters are the plain collections of its client document.
// Export writes a plain file of the requested format with what the report holds (no rendering,
// no data is read); printing reaches a printer that is not here and fails.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using CrystalDecisions.ReportAppServer.ClientDoc;
using CrystalDecisions.Shared;
using Ras = CrystalDecisions.ReportAppServer.DataDefModel;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class FieldDefinition
    {
        internal FieldDefinition(Ras.ISCRField field) { Name = field.Name; }
        public string Name { get; }
    }

    public class Table
    {
        private readonly Ras.ISCRTable _table;
        internal Table(Ras.ISCRTable table) { _table = table; }

        public string Name { get { return _table.Name; } }

        public List<FieldDefinition> Fields
        {
            get { return _table.DataFields.ConvertAll(f => new FieldDefinition(f)); }
        }
    }

    public class Database
    {
        private readonly Ras.ISCRDatabase _database;
        internal Database(Ras.ISCRDatabase database) { _database = database; }

        /// <summary>
        /// Tables are found here by list index only; Crystal Reports also finds a table by its
        /// name.
        /// </summary>
        public List<Table> Tables
        {
            get { return _database.Tables.ConvertAll(t => new Table(t)); }
        }
    }

    public class FormulaFieldDefinition
    {
        internal FormulaFieldDefinition(Ras.ISCRFormulaField formula) { Name = formula.Name; Text = formula.Text; }
        public string Name { get; }
        /// <summary>
        /// Read-only in this stub; Crystal Reports lets a program set a formula's text.
        /// </summary>
        public string Text { get; }
    }

    public class ParameterFieldDefinition
    {
        public string ParameterFieldName { get; set; }
    }

    public class DataDefinition
    {
        private readonly Ras.DataDefinition _definition;
        internal DataDefinition(Ras.DataDefinition definition) { _definition = definition; }

        public List<FormulaFieldDefinition> FormulaFields
        {
            get { return _definition.FormulaFields.ConvertAll(f => new FormulaFieldDefinition(f)); }
        }

        public Ras.Groups Groups { get { return _definition.Groups; } }

        /// <summary>
        /// Stays empty unless the caller adds to it: the stub reads no parameters from the report
        /// file, unlike Crystal Reports.
        /// </summary>
        public List<ParameterFieldDefinition> ParameterFields { get; } = new List<ParameterFieldDefinition>();

        public string RecordSelectionFormula
        {
            get { return _definition.RecordFilter.FreeEditingText; }
            set { _definition.RecordFilter.FreeEditingText = value; }
        }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; } = string.Empty;
    }

    public class ReportDocument : Component
    {
        private bool _loaded;

        public ReportDocument()
        {
            NewDocument();
        }

        public string FileName { get; set; }
        public bool HasSavedData { get; set; }
        public ISCDReportClientDocument ReportClientDocument { get; private set; }
        public Database Database { get; private set; }
        public DataDefinition DataDefinition { get; private set; }
        public PrintOptions PrintOptions { get; } = new PrintOptions();

        private void NewDocument()
        {
            ReportClientDocument = new ISCDReportClientDocument();
            Database = new Database(ReportClientDocument.Database);
            DataDefinition = new DataDefinition(ReportClientDocument.DataDefController.DataDefinition);
        }

        /// <summary>Records the report file; its definition starts empty.</summary>
        public virtual void Load(string filename)
        {
            // Reads nothing from the file, unlike Crystal Reports, which loads its tables,
            // formulas, groups and sorts.
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                throw new FileNotFoundException("Load report failed: the report file does not exist.", filename);
            }
            NewDocument();
            FileName = Path.GetFullPath(filename);
            _loaded = true;
        }

        /// <summary>No database is reached here; the table locations stay as they were set.</summary>
        public virtual void VerifyDatabase()
        {
            // Connects to no database, unlike Crystal Reports; it fails only when no report is
            // loaded.
            if (!_loaded)
            {
                throw new InvalidOperationException("Invalid report: no report has been loaded.");
            }
        }

        public virtual void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            // Ignores the page range; the overload it calls always throws, so nothing is printed.
            PrintToPrinter(new PrinterSettings { PrinterName = PrintOptions.PrinterName, Copies = (short)nCopies, Collate = collated }, null, false);
        }

        public virtual void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings, bool reformatReportPageSettings)
        {
            throw new InvalidPrinterException(printerSettings);
        }

        public virtual void Export(ExportOptions options)
        {
            if (!_loaded)
            {
                throw new InvalidOperationException("Invalid report: no report has been loaded.");
            }
            var disk = options.ExportDestinationOptions as DiskFileDestinationOptions;
            if (options.ExportDestinationType != ExportDestinationType.DiskFile || disk == null || string.IsNullOrEmpty(disk.DiskFileName))
            {
                throw new ArgumentException("Export needs a disk file name.");
            }
            if (options.ExportFormatType == ExportFormatType.CrystalReport)
            {
                File.Copy(FileName, disk.DiskFileName, true);
                return;
            }
            // Writes a listing of the definition rows, not the rendered report with its data that
            // Crystal Reports exports.
            ExportWriter.Write(options, disk.DiskFileName, Rows());
        }

        /// <summary>What the report holds, one row a line: kind, then values.</summary>
        private List<string[]> Rows()
        {
            var dd = ReportClientDocument.DataDefController.DataDefinition;
            var rows = new List<string[]>();
            rows.Add(new[] { "Report", FileName });
            rows.Add(new[] { "Selection", dd.RecordFilter.FreeEditingText ?? string.Empty });
            foreach (var t in ReportClientDocument.Database.Tables)
            {
                rows.Add(new[] { "Table", t.Name, t.QualifiedName, Logon(t.ConnectionInfo, "Data Source"), Logon(t.ConnectionInfo, "Initial Catalog") });
            }
            foreach (var f in dd.FormulaFields)
            {
                rows.Add(new[] { "Formula", f.Name, f.Text });
            }
            foreach (var g in dd.Groups)
            {
                rows.Add(new[] { "Group", g.ConditionField == null ? string.Empty : g.ConditionField.FormulaForm });
            }
            foreach (var s in dd.Sorts)
            {
                rows.Add(new[] { "Sort", s.SortField == null ? string.Empty : s.SortField.FormulaForm,
                    s.Direction == Ras.CrSortDirectionEnum.crDescendingOrder ? "Descending" : "Ascending" });
            }
            foreach (var p in DataDefinition.ParameterFields)
            {
                rows.Add(new[] { "Parameter", p.ParameterFieldName });
            }
            return rows;
        }

        private static string Logon(Ras.ConnectionInfo ci, string name)
        {
            object bag, value;
            if (ci != null && ci.Attributes != null && ci.Attributes.TryGetValue("QE_LogonProperties", out bag)
                && bag is Ras.PropertyBag && ((Ras.PropertyBag)bag).TryGetValue(name, out value))
            {
                return Convert.ToString(value);
            }
            return string.Empty;
        }
    }
}
