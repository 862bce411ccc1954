using System;
using System.Collections.Generic;
using System.IO;
using ValviVik.CribMaster.BOL.Ranger;

namespace ValviVik.CribMaster.BOL.Importing
{
    /// <summary>
    /// Runs a data export definition (.Rex) for a report request. The layout of .Rex definitions
    /// is not known here, so a definition is read but cannot be run: Export refuses.
    /// </summary>
    public class ExportManager
    {
        private readonly CmReportRequest _request;
        private string _rexFile;

        public ExportManager(CmReportRequest request)
        {
            _request = request;
            FilesWritten = new List<string>();
            TheVars = new Dictionary<int, object>();
        }

        /// <summary>An export the agent runs from a dropped .Rex file or for a PO (no report request).</summary>
        public ExportManager()
            : this(null)
        {
        }

        /// <summary>The values of the definition's variables, by number (the agent sets 0 to the PO number).</summary>
        public Dictionary<int, object> TheVars { get; private set; }

        public string AdditionalFilter { get; set; }
        public string OverrideFileName { get; set; }
        public List<string> FilesWritten { get; private set; }

        /// <summary>Whether the export wrote Excel workbooks (to be opened in Excel rather than as text).</summary>
        public bool IsExcelFile
        {
            get { return FilesWritten.Count > 0 && FilesWritten.TrueForAll(f => f.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>Expands $DT$, $D$, $T$ and $GUID$ in an output name.</summary>
        public static string ExpandDateTimeTokens(string fileName)
        {
            return Csla.WORMapper.Utility.ExpandDateTimeTokens(fileName);
        }

        public void ReadRexFile(string rexFile)
        {
            if (!File.Exists(rexFile))
            {
                throw new FileNotFoundException("Export definition not found", rexFile);
            }
            _rexFile = rexFile;
        }

        /// <summary>Reads a definition from a stream (a .Rex file dropped for the agent).</summary>
        public void ReadRexStream(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                _rexText = reader.ReadToEnd();
            }
            _rexFile = stream is FileStream ? ((FileStream)stream).Name : "stream";
        }

        private string _rexText;

        public void Export()
        {
            throw new NotSupportedException(string.Format("Export definition {0} cannot be run: the .Rex layout is not available", _rexFile));
        }
    }
}

// The callers (desktop client, agent) name these in BOL.Managers.
namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>Runs a fetch definition (.Fch); its layout is not known here, so it refuses.</summary>
    public static class FetchManager
    {
        public static int Fetch(string fchFile)
        {
            throw new NotSupportedException(string.Format("Fetch definition {0} cannot be run: the .Fch layout is not available", fchFile));
        }
    }

    /// <summary>Runs a send definition (.Send); its layout is not known here, so it refuses.</summary>
    public static class SendManager
    {
        public static int Send(string sendFile)
        {
            throw new NotSupportedException(string.Format("Send definition {0} cannot be run: the .Send layout is not available", sendFile));
        }
    }
}
