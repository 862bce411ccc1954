using System;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using Csla.WORMapper;
using ValviVik.Crystal.Interface;
using ValviVik.CribMaster.BOL.Importing;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Ranger
{
    /// <summary>
    /// The report selections of one run of reports (Ranger): the chosen reports, their record
    /// selection, PO number, printer and output file; it logs the reports on to the suite
    /// database and sets up their printer.
    /// </summary>
    [Serializable]
    public partial class RangerBO
    {
        private ChosenReportsList _reportsChoosen;

        protected RangerBO() { }

        public static RangerBO Create()
        {
            return new RangerBO();
        }

        public int PONumber { get; set; }
        public string SomeSelectionFormula { get; set; }
        public string OutputFileName { get; set; }
        public bool RFIDLabel { get; set; }
        public string Printer { get; set; }

        /// <summary>The label pages' copies of each record and the first spot used on the sheet (1-based).</summary>
        public int NumberOfLabels { get; set; } = 1;
        public int StartingLabel { get; set; } = 1;

        public ChosenReportsList ReportsChoosen
        {
            get
            {
                if (_reportsChoosen == null)
                {
                    _reportsChoosen = ChosenReportsList.Create();
                }
                return _reportsChoosen;
            }
        }

        #region Report files
        /// <summary>
        /// Reports run on this machine unless the user's PrintLocally option is off (then they are
        /// rendered by the data portal server).
        /// </summary>
        public static bool PrintLocally()
        {
            return LocalSettingsCache.Get("Options", "PrintLocally", true);
        }

        /// <summary>The report folder: global setting Options/ReportPath, else Reports beside the program.</summary>
        private static string ReportPath
        {
            get
            {
                string path = GlobalSettingsCache.Get("Options", "ReportPath", string.Empty);
                return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports") : path;
            }
        }

        public static string MakeFullReportName(string reportName)
        {
            if (string.IsNullOrEmpty(reportName) || Path.IsPathRooted(reportName))
            {
                return reportName;
            }
            return Path.Combine(ReportPath, reportName);
        }

        public static bool FullReportNameExists(ref string foundFullReportName, string reportName)
        {
            foundFullReportName = MakeFullReportName(reportName);
            return !string.IsNullOrEmpty(foundFullReportName) && File.Exists(foundFullReportName);
        }

        public void UpdateReportUsageCount(string reportFriendlyName)
        {
            SQLCommandParams.Execute("UPDATE Reports SET RenderCount = COALESCE(RenderCount, 0) + 1 WHERE ReportName = @p0", "Base", (object)reportFriendlyName);
        }
        #endregion

        #region Export tracking
        /// <summary>
        /// Splits a report formula naming a field ("{Table.Field}", quoted or not) into its table
        /// and field; returns the field, or an empty string when the formula names none.
        /// </summary>
        public static string ParseFormulaField(string formula, ref string table, ref string field, ref string tablePrefix)
        {
            string text = (formula ?? string.Empty).Trim().Trim('"', '\'').Trim().TrimStart('{').TrimEnd('}');
            int dot = text.LastIndexOf('.');
            if (dot <= 0 || dot == text.Length - 1)
            {
                return string.Empty;
            }
            table = text.Substring(0, dot);
            field = text.Substring(dot + 1);
            return field;
        }

        /// <summary>
        /// The report's record selection as a condition to append to an export-tracking UPDATE:
        /// " AND (...)" with the report's {Table.Field} references as SQL columns, or empty.
        /// </summary>
        public static string GetTrackingSelectionCriteria(ICmCrystal cRpt)
        {
            string selection = cRpt.GetSelectionFormula();
            if (string.IsNullOrEmpty(selection))
            {
                return string.Empty;
            }
            return " AND (" + Regex.Replace(selection, @"\{([^{}]+)\}", "$1") + ")";
        }
        #endregion

        #region Report setup
        /// <summary>Points the report's tables at the suite database (connection "Base").</summary>
        public void CrystalLogon(ICmCrystal cReport)
        {
            ConnectionStringSettings settings = Cfg.GetConnectionSettings("Base");
            if (settings == null)
            {
                return;
            }
            ValviVik.CribMaster.Util.ConnectionDescriptor descriptor = ValviVik.CribMaster.Util.ConnectionDescriptor.CreateFromConnectionStringSettings(settings);
            cReport.SetLogOnInfo(descriptor.ServerName, descriptor.DatabaseName, descriptor.UserName, descriptor.Password, settings.ProviderName ?? string.Empty);
        }

        public void SetUpPrinter(ICmCrystal cReport)
        {
            cReport.RFIDReport = RFIDLabel;
            if (!string.IsNullOrEmpty(Printer) && Printer != Properties.Resources.IDS_DEFAULTPRINTERFORREPORT)
            {
                cReport.SetPrinter(null, Printer, null);
            }
        }

        /// <summary>As SetUpPrinter, for a report rendered on the server into a temporary file.</summary>
        public void SetupPrinterWithOriginalFilename(ICmCrystal cReport, string originalFileName)
        {
            SetUpPrinter(cReport);
        }

        public void SetupReport(Stimulsoft.Report.StiReport report, string reportFriendlyName)
        {
            report.ReportAlias = reportFriendlyName ?? string.Empty;
        }

        public void SetUpReport(ExportManager exportManager)
        {
            exportManager.AdditionalFilter = SomeSelectionFormula;
            if (!string.IsNullOrEmpty(OutputFileName))
            {
                exportManager.OverrideFileName = OutputFileName;
            }
        }
        #endregion
    }
}
