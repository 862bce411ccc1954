using System;
using System.Configuration;
using System.IO;
using Csla.Validation;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.ReportDesigner
{
    /// <summary>
    /// A report-designer (.mrt) report: its name, report section and (for labels) label size, and
    /// its template. Saved, the template is written to the report folder as ReportName.mrt and the
    /// report is listed in its section. The class also reads templates and connects reports to
    /// the suite database.
    /// </summary>
    [Serializable]
    public class CMReport : TransactionableObject<CMReport>
    {
        public CMReport()
        {
        }

        public string ReportName { get; set; }
        public decimal? ReportLabelHeight { get; set; }
        public decimal? ReportLabelWidth { get; set; }
        public bool IsLabel { get; set; }
        public int ReportSection { get; set; }
        public byte[] ReportByteArray { get; set; }

        /// <summary>The template's file name in the report folder.</summary>
        public string ReportFilename
        {
            get { return ReportName + ".mrt"; }
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<CMReport>(NameGiven, "ReportName");
        }

        private static bool NameGiven(CMReport target, RuleArgs e)
        {
            if (!string.IsNullOrEmpty(target.ReportName) && target.ReportName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
                return true;
            e.Description = "A report name that can be a file name is required.";
            return false;
        }

        public override void Update(TransactionContext transaction)
        {
            File.WriteAllBytes(RangerBO.MakeFullReportName(ReportFilename), ReportByteArray ?? new byte[0]);
            if (transaction.ExecuteCommand("UPDATE Reports SET ReportName = {0}, ReportSectionId = {1} WHERE ReportFilename = {2}",
                    ReportName, ReportSection, ReportFilename) == 0)
                transaction.ExecuteCommand("INSERT INTO Reports (ReportSectionId, ReportName, ReportFilename) VALUES ({0}, {1}, {2})",
                    ReportSection, ReportName, ReportFilename);
        }

        /// <summary>Reads a report template from the report folder on the data portal server.</summary>
        [Serializable]
        public class GetStiReportCommand : CommandWithArg<byte[], GetStiReportCommand, string>
        {
            protected override void DataPortal_Execute()
            {
                _result = File.ReadAllBytes(RangerBO.MakeFullReportName(_arg));
            }
        }

        /// <summary>
        /// The template a new report of a report type starts from (arguments: the report, the
        /// report type, whether the type's own orientation is kept): the type's template file
        /// ReportType.mrt in the report folder, or an empty report when there is none.
        /// </summary>
        [Serializable]
        public class DesignStiReportCommand : CommandWithArg<byte[], DesignStiReportCommand, CMReport, string, bool>
        {
            protected override void DataPortal_Execute()
            {
                string template = RangerBO.MakeFullReportName(_arg2 + ".mrt");
                _result = File.Exists(template) ? File.ReadAllBytes(template) : new byte[0];
            }
        }

        /// <summary>
        /// Prepares the report engine for an Oracle suite database. The report engine here (the
        /// stand-in under stubs/Stimulsoft) reads every database through the connection string that
        /// SetupStimulsoftConnection gives each report, so there is nothing to register.
        /// </summary>
        public static void SetupStimulsoftForOracle()
        {
        }

        /// <summary>Points the report at the suite database (connection "Base").</summary>
        public static void SetupStimulsoftConnection(Stimulsoft.Report.StiReport report)
        {
            ConnectionStringSettings settings = Cfg.GetConnectionSettings("Base");
            report.ConnectionString = settings == null ? null : settings.ConnectionString;
        }
    }
}
