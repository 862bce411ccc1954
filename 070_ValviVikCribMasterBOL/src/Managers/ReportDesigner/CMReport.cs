using System;
using System.Configuration;
using System.IO;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Ranger;

namespace ValviVik.CribMaster.BOL.Managers.ReportDesigner
{
    /// <summary>Report-designer (.mrt) reports: their templates and their database connection.</summary>
    public static class CMReport
    {
        /// <summary>Reads a report template from the report folder on the data portal server.</summary>
        [Serializable]
        public class GetStiReportCommand : CommandWithArg<byte[], GetStiReportCommand, string>
        {
            protected override void DataPortal_Execute()
            {
                _result = File.ReadAllBytes(RangerBO.MakeFullReportName(_arg));
            }
        }

        /// <summary>Points the report at the suite database (connection "Base").</summary>
        public static void SetupStimulsoftConnection(Stimulsoft.Report.StiReport report)
        {
            ConnectionStringSettings settings = Cfg.GetConnectionSettings("Base");
            report.ConnectionString = settings == null ? null : settings.ConnectionString;
        }
    }
}
