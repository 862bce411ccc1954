using System.IO;
using ValviVik.Crystal.Interface;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Ranger
{
    public partial class RangerBO
    {
        /// <summary>
        /// Applies the run's selection to a report: its record selection formula (joined by the
        /// report to the selection it holds), and its sequence and the More page's further sort
        /// fields as the report's sort fields, each in its direction.
        /// </summary>
        public void SetUpReport(ICmCrystal cReport)
        {
            string selection = GetSelectionFormula();
            if (!string.IsNullOrEmpty(selection))
            {
                cReport.SetSelectionFormula(selection);
            }
            string[] sorts = { Sequence1, Sequence2, Sequence3, Sequence4 };
            bool[] ascending = { Ascending1, Ascending2, Ascending3, Ascending4 };
            for (int i = 0, n = 0; i < sorts.Length && !NoSort; i++)
            {
                if (!string.IsNullOrEmpty(sorts[i]))
                    cReport.SetNthSortField(n++, sorts[i], ascending[i] ? RSort.Ascending : RSort.Descending, sorts[i]);
            }
        }

        /// <summary>
        /// Exports a PO's report for a transport, in the format its address names (PDF when it
        /// names none): to the file the address names for a file transport, otherwise to a
        /// temporary file PO{number} of the report's sensitivity. The file is queued on the
        /// transport unless the transport is local (or unknown), which leaves that to the caller.
        /// Returns the transport's scheme; wroteFile is the file written.
        /// </summary>
        public TransportScheme ExportToDiskFile(ICmCrystal cReport, TransportManager transport, ref string wroteFile, int poNumber)
        {
            TransportScheme scheme = transport.Scheme;
            CmExportFormat format = transport.ParseEMailAddressParts != null ? transport.ParseEMailAddressParts.cmExportFormat : CmExportFormat.crEFTPDF;
            string extension = string.IsNullOrEmpty(transport.DesiredExtension) ? ".pdf" : transport.DesiredExtension;
            int sensitivity = Reports.GetSensitivity(Path.GetFileName(cReport.GetRptName()));

            string fileName;
            if (scheme == TransportScheme.File && !string.IsNullOrEmpty(transport.FileFilename))
            {
                fileName = transport.FileFilename;
            }
            else
            {
                fileName = Path.Combine(TransportManager.GetTempExportPath(sensitivity), "PO" + poNumber + extension);
            }

            cReport.Export(format, fileName);
            wroteFile = fileName;

            if (scheme != TransportScheme.Local && scheme != TransportScheme.Unknown)
            {
                transport.AddFile(fileName, sensitivity, true);
            }
            return scheme;
        }
    }
}
