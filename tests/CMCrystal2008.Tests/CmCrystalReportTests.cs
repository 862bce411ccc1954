using System;
using System.Configuration;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportAppServer.DataDefModel;
using ValviVik.Crystal.Crystal2008;
using ValviVik.Crystal.Interface;
using Xunit;

namespace CMCrystal2008.Tests
{
    public class CmCrystalReportTests : IDisposable
    {
        private readonly string _dir;
        private readonly string _rpt;

        public CmCrystalReportTests()
        {
            _dir = Path.Combine(Path.GetTempPath(), "cmcrystal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            _rpt = Path.Combine(_dir, "Stock.rpt");
            File.WriteAllBytes(_rpt, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 1, 2, 3 });
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>The factory as 036 CmCrystal gets it: by the type name in the app setting.</summary>
        private static ICmCrystalFactory Factory()
        {
            string theName = ConfigurationManager.AppSettings.Get("CmCrystalFactory");
            if (string.IsNullOrEmpty(theName))
            {
                theName = "ValviVik.Crystal.Crystal2008.CmCrystalFactory,CMCrystal2008";
            }
            return (ICmCrystalFactory)Activator.CreateInstance(Type.GetType(theName, true));
        }

        private static ISCRField DbField(string table, string name, CrFieldValueTypeEnum type = CrFieldValueTypeEnum.crFieldValueTypeStringField)
        {
            return new ISCRField { Name = name, FormulaForm = "{" + table + "." + name + "}", Kind = CrFieldKindEnum.crFieldKindDBField, Type = type };
        }

        /// <summary>What the report file holds: the Stock table, two formulas and a record selection.</summary>
        private ICmCrystal OpenStockReport()
        {
            ICmCrystal report = Factory().CreateReport();
            report.SetRptName(_rpt);
            report.Open();
            var doc = ((ReportDocument)report).ReportClientDocument;
            var table = new ISCRTable { Name = "Stock", Alias = "Stock", QualifiedName = "dbo.Stock", ConnectionInfo = new ConnectionInfo() };
            table.DataFields.AddRange(new[] { DbField("Stock", "Code"), DbField("Stock", "Bin"), DbField("Stock", "Descr") });
            doc.Database.Tables.Add(table);
            var dd = doc.DataDefController.DataDefinition;
            dd.ResultFields.AddRange(table.DataFields);
            dd.FormulaFields.Add(new FormulaField { Name = "Title", Text = "\"\"" });
            dd.FormulaFields.Add(new FormulaField { Name = "Copies", Text = "1" });
            dd.RecordFilter.FreeEditingText = "{Stock.Crib} = 1";
            return report;
        }

        /// <summary>Reads the exported values: comma-separated, each in double quotes, quotes doubled.</summary>
        private static string[][] Rows(string csvFile)
        {
            return File.ReadAllLines(csvFile).Select(line =>
            {
                var values = new System.Collections.Generic.List<string>();
                var value = new System.Text.StringBuilder();
                bool quoted = false;
                for (int i = 0; i < line.Length; i++)
                {
                    char c = line[i];
                    if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { value.Append('"'); i++; }
                    else if (c == '"') quoted = !quoted;
                    else if (c == ',' && !quoted) { values.Add(value.ToString()); value.Clear(); }
                    else value.Append(c);
                }
                values.Add(value.ToString());
                return values.ToArray();
            }).ToArray();
        }

        [Fact]
        public void OpenLogOnSetFormulasSortAndExport()
        {
            string output = Path.Combine(_dir, "Stock.csv");
            using (ICmCrystal report = OpenStockReport())
            {
                Assert.NotNull(report.SetLogOnInfo("crib-srv", "CribDb", "cm", "pw", "SQLOLEDB"));
                report.SetTableLocation("STOCK", "Stock2");
                report.SetStringFormula("Title", "Tom's \"best\" bins");
                report.SetFormula("copies", "3");
                report.SetSelectionFormula("{Stock.Qty} > 0");
                report.SetNthSortField(0, "Stock.Code", RSort.Descending, "Code");
                Assert.Equal("3", report.GetFormula("Copies"));
                report.Export(CmExportFormat.crEFTCSV, output);
            }

            var rows = Rows(output);
            Assert.Equal(new[] { "Report", _rpt }, rows[0]);
            Assert.Equal(new[] { "Selection", "({Stock.Crib} = 1) AND ({Stock.Qty} > 0)" }, rows[1]);
            Assert.Equal(new[] { "Table", "Stock2", "dbo.Stock2", "CRIB-SRV", "CribDb" }, rows.Single(r => r[0] == "Table"));
            Assert.Equal(new[] { "Formula", "Title", "\"Tom's \"\"best\"\" bins\"" }, rows.First(r => r[0] == "Formula"));
            Assert.Equal(new[] { "Formula", "Copies", "3" }, rows.Last(r => r[0] == "Formula"));
            Assert.Equal(new[] { "Sort", "{Stock.Code}", "Descending" }, rows.Single(r => r[0] == "Sort"));
        }

        [Fact]
        public void MissingReportFile_OpenFailsNamingTheFile_AndNothingActsOnIt()
        {
            ICmCrystal report = Factory().CreateReport();
            string missing = Path.Combine(_dir, "Nope.rpt");
            report.SetRptName(missing);

            var ex = Assert.Throws<Exception>(() => report.Open());
            Assert.Equal("Can't Load -> " + missing, ex.Message);
            Assert.IsType<FileNotFoundException>(ex.InnerException);
            Assert.False(((CmCrystalReport)report).BOpen);
            Assert.Equal("", report.GetFormula("Title"));
            Assert.Equal("", report.GetSelectionFormula());
            Assert.Throws<InvalidOperationException>(() => report.Export(CmExportFormat.crEFTCSV, Path.Combine(_dir, "x.csv")));
        }

        [Theory]
        [InlineData(CmExportFormat.crEFTPDF, "%PDF-1.4", "")]
        [InlineData((CmExportFormat)999, "%PDF-1.4", "")]
        [InlineData(CmExportFormat.crEFTExcel80, "<?xml", "<Workbook")]
        [InlineData(CmExportFormat.crEFTExcel70Tabular, "<?xml", "<Workbook")]
        [InlineData(CmExportFormat.crEFTXML, "<?xml", "<Report>")]
        [InlineData(CmExportFormat.crEFTHTML40, "<html>", "")]
        [InlineData(CmExportFormat.crEFTHTML32, "<html>", "")]
        [InlineData(CmExportFormat.crEFTRTF, "{\\rtf1", "")]
        [InlineData(CmExportFormat.crEFTWord, "{\\rtf1", "")]
        [InlineData(CmExportFormat.crEFTTabSeparatedText, "Report\t", "")]
        [InlineData(CmExportFormat.crEFTPlainText, "Report ", "")]
        [InlineData(CmExportFormat.crEFTPlainTextLineString, "Report/", "")]
        [InlineData(CmExportFormat.crEFTCSV, "\"Report\",\"/", "")]
        public void Export_WritesTheFormatEachChoiceMapsTo_AnUnknownOneAsPdf(CmExportFormat format, string start, string holds)
        {
            string output = Path.Combine(_dir, "out");
            using (ICmCrystal report = OpenStockReport())
            {
                report.Export(format, output);
            }
            string text = File.ReadAllText(output);
            Assert.StartsWith(start, text);
            Assert.Contains(holds, text);
        }

        [Fact]
        public void ExportAsReportFile_CopiesTheReport()
        {
            string output = Path.Combine(_dir, "copy.rpt");
            using (ICmCrystal report = OpenStockReport())
            {
                report.Export(CmExportFormat.crEFTRPT, output);
            }
            Assert.Equal(File.ReadAllBytes(_rpt), File.ReadAllBytes(output));
        }

        [Theory]
        [InlineData("SQLNCLI11", "crib-srv", "CribDb", "", "CRIB-SRV", "SQLNCLI11", true)]
        [InlineData("Microsoft.Jet.OLEDB.4.0", "ignored", "/data/crib.mdb", "cm", "/data/crib.mdb", "Microsoft.Jet.OLEDB.4.0", false)]
        [InlineData("MSDAORA", "ignored", " ORCL ", "cm", "ORCL", "OraOLEDB.Oracle", false)]
        public void SetLogOnInfo_ProviderDecidesTheLogonProperties(string provider, string server, string database, string user,
            string dataSource, string providerUsed, bool integrated)
        {
            using (ICmCrystal report = OpenStockReport())
            {
                var ci = (ConnectionInfo)report.SetLogOnInfo(server, database, user, "pw", provider);
                var logon = (PropertyBag)ci.Attributes["QE_LogonProperties"];
                Assert.Equal(dataSource, logon["Data Source"]);
                Assert.Equal(providerUsed, logon["Provider"]);
                Assert.Equal(integrated, logon.ContainsKey("Integrated Security"));
                Assert.Equal(string.IsNullOrEmpty(user) ? null : user, ci.UserName);
                var table = ((ReportDocument)report).ReportClientDocument.Database.Tables.Single();
                Assert.Same(ci, table.ConnectionInfo);
            }
        }

        [Fact]
        public void SetLogOnInfo_ReportWithSavedData_KeepsItsSource()
        {
            using (ICmCrystal report = OpenStockReport())
            {
                ((ReportDocument)report).HasSavedData = true;
                var before = ((ReportDocument)report).ReportClientDocument.Database.Tables.Single().ConnectionInfo;
                Assert.Null(report.SetLogOnInfo("srv", "db", "cm", "pw", "SQLOLEDB"));
                Assert.Same(before, ((ReportDocument)report).ReportClientDocument.Database.Tables.Single().ConnectionInfo);
            }
        }

        [Fact]
        public void SetNthSortField_OnAGroupLevel_RegroupsAndKeepsDescending()
        {
            using (ICmCrystal report = OpenStockReport())
            {
                var dd = ((ReportDocument)report).ReportClientDocument.DataDefController.DataDefinition;
                var bin = dd.ResultFields[1];
                dd.Groups.Add(new Group { ConditionField = bin, Options = new GroupOptions() });
                dd.Sorts.Add(new Sort { SortField = bin });
                dd.Sorts.Add(new Sort { SortField = dd.ResultFields[2] });

                report.SetNthSortField(0, "Stock.Code", RSort.Descending, "Item");

                Assert.Equal("{Stock.Code}", dd.Groups[0].ConditionField.FormulaForm);
                Assert.Equal("Item", dd.Groups[0].ConditionField.HeadingText);
                Assert.Equal("{Stock.Code}", dd.Sorts[0].SortField.FormulaForm);
                Assert.Equal(CrSortDirectionEnum.crDescendingOrder, dd.Sorts[0].Direction);
            }
        }

        [Fact]
        public void SetNthSortField_PastTheGroups_MovesAnExistingSortOrReplacesTheOneThere()
        {
            using (ICmCrystal report = OpenStockReport())
            {
                var dd = ((ReportDocument)report).ReportClientDocument.DataDefController.DataDefinition;
                dd.Sorts.Add(new Sort { SortField = dd.ResultFields[1] });
                dd.Sorts.Add(new Sort { SortField = dd.ResultFields[2] });

                report.SetNthSortField(0, "Stock.Descr", RSort.Ascending, "");
                Assert.Equal(new[] { "{Stock.Descr}", "{Stock.Bin}" }, dd.Sorts.Select(s => s.SortField.FormulaForm));

                report.SetNthSortField(1, "Stock.Code", RSort.Descending, "");
                Assert.Equal(new[] { "{Stock.Descr}", "{Stock.Code}" }, dd.Sorts.Select(s => s.SortField.FormulaForm));
                Assert.Equal(CrSortDirectionEnum.crDescendingOrder, dd.Sorts[1].Direction);
            }
        }

        [Fact]
        public void ClearGroups_AFieldWantedAtAnotherLevel_IsSwappedForAFreeStringField()
        {
            using (ICmCrystal report = OpenStockReport())
            {
                var dd = ((ReportDocument)report).ReportClientDocument.DataDefController.DataDefinition;
                dd.Groups.Add(new Group { ConditionField = dd.ResultFields[0] });
                dd.Groups.Add(new Group { ConditionField = dd.ResultFields[1] });

                report.ClearGroups(new[] { "{Stock.Bin}", "{}", "", "" });

                Assert.Equal("{Stock.Code}", dd.Groups[0].ConditionField.FormulaForm);
                Assert.Equal("{Stock.Descr}", dd.Groups[1].ConditionField.FormulaForm);
            }
        }

        [Fact]
        public void Params_NamedPm_AreNotCounted()
        {
            using (ICmCrystal report = OpenStockReport())
            {
                var pf = ((ReportDocument)report).DataDefinition.ParameterFields;
                pf.Add(new ParameterFieldDefinition { ParameterFieldName = "Pm-Crib" });
                pf.Add(new ParameterFieldDefinition { ParameterFieldName = "StartDate" });
                Assert.Equal(1, report.GetNParams());
            }
        }

        [Fact]
        public void Printing_NoPrinterHere_FailsPlainly_AndRfidCaptureClearsThePrinter()
        {
            using (ICmCrystal report = OpenStockReport())
            {
                Assert.Throws<InvalidPrinterException>(() => report.PrintToPrinter(1, false, 0, 0));

                report.RFIDReport = true;
                report.SetPrinter(null, "Zebra", null);
                Assert.Null(report.GetZPLCommand());
                Assert.Equal("Zebra", ((CmCrystalReport)report).ThePrinter);
                Assert.Equal(string.Empty, ((ReportDocument)report).PrintOptions.PrinterName);
            }
        }
    }
}
