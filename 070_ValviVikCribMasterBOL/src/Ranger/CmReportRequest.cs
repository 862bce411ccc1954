using System;
using System.Collections.Generic;
using ValviVik.Crystal.Interface;
using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.BOL.Ranger
{
    /// <summary>
    /// One request to print, preview, export or e-mail a report: the report file, its record
    /// selection and formulas, what to do with it (print code, printer, address) and the Ranger
    /// selections behind it. A request whose Ranger holds several chosen reports stands for one
    /// single request per chosen report (GetFirstCrrSingle/GetNextCrrSingle).
    /// </summary>
    [Serializable]
    public class CmReportRequest
    {
        private readonly List<KeyValuePair<string, string>> _formulas = new List<KeyValuePair<string, string>>();
        private CmReportRequest _parent;
        private int _index = -1;
        [NonSerialized]
        private object _myViewer;

        public CmReportRequest(string rptName)
        {
            RptName = rptName;
            RptFriendlyName = string.Empty;
            SelectionFormula = string.Empty;
            EMailAddress = string.Empty;
            Printer = string.Empty;
            PONumbers = new List<int>();
            ThePrintCode = PrintCode.Print;
            ExportFormat = CmExportFormat.crEFTRPT;
            RangerBO1 = RangerBO.Create();
        }

        public CmReportRequest()
            : this(string.Empty)
        {
        }

        /// <summary>A request for one PO's report, PO.Rpt (print, fax, e-mail... as printCode says).</summary>
        public CmReportRequest(int poNumber, PrintCode printCode)
            : this("PO.Rpt")
        {
            PONumbers.Add(poNumber);
            RangerBO1.PONumber = poNumber;
            ThePrintCode = printCode;
        }

        /// <summary>A report formula and the value it is set to.</summary>
        [Serializable]
        public class FormulaSetting
        {
            public FormulaSetting(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; private set; }
            public string Value { get; private set; }
        }

        private readonly List<FormulaSetting> _formulaSettings = new List<FormulaSetting>();

        /// <summary>Further formulas that Setup sets on the report.</summary>
        public List<FormulaSetting> FormulaSettings
        {
            get { return _formulaSettings; }
        }

        public string EMailCC { get; set; }
        public string EMailBCC { get; set; }

        public CmReportRequest(string reportFile, string aSelectionFormula, PrintCode printCode, string printer)
            : this(reportFile)
        {
            SelectionFormula = aSelectionFormula ?? string.Empty;
            ThePrintCode = printCode;
            Printer = printer ?? string.Empty;
        }

        public CmReportRequest(string reportFile, PrintCode printCode, string aSelectionFormula = null, string eMailAddress = null, string rangeLabel = null,
            string aFormula = null, string aValue = null, string bFormula = null, string bValue = null, string cFormula = null, string cValue = null)
            : this(reportFile)
        {
            ThePrintCode = printCode;
            SelectionFormula = aSelectionFormula ?? string.Empty;
            EMailAddress = eMailAddress ?? string.Empty;
            RangeLabel = rangeLabel;
            AddFormula(aFormula, aValue);
            AddFormula(bFormula, bValue);
            AddFormula(cFormula, cValue);
        }

        private void AddFormula(string name, string value)
        {
            if (!string.IsNullOrEmpty(name))
            {
                _formulas.Add(new KeyValuePair<string, string>(name, value ?? string.Empty));
            }
        }

        public string RptName { get; set; }
        public string RptFriendlyName { get; set; }
        public string SelectionFormula { get; set; }
        public string RangeLabel { get; set; }
        public string EMailAddress { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string Printer { get; set; }
        public string AgentDescription { get; set; }
        public string CustomFormatFile { get; set; }
        public string OutputFileName { get; set; }
        public bool IsForExport { get; set; }
        public CmExportFormat ExportFormat { get; set; }
        public PrintCode ThePrintCode { get; set; }
        public List<int> PONumbers { get; private set; }
        public RangerBO RangerBO1 { get; set; }

        /// <summary>The viewer to show the report in (a report panel); null opens a viewer window.</summary>
        public object MyViewer
        {
            get { return _myViewer; }
            set { _myViewer = value; }
        }

        /// <summary>A request for one PO selects that PO's record.</summary>
        public void CheckPO()
        {
            if (RangerBO1 != null && RangerBO1.PONumber > 0)
            {
                SelectionFormula = string.Format("{{PO.PONumber}}={0}", RangerBO1.PONumber);
            }
        }

        /// <summary>
        /// Applies the request to the report: its Ranger's selection and sort (the callers hand the
        /// Ranger the request's record selection as SomeSelectionFormula; the Ranger joins the
        /// page's choices to it), then the range label and formulas.
        /// </summary>
        public void Setup(ICmCrystal cReport)
        {
            RangerBO1.SetUpReport(cReport);
            if (!string.IsNullOrEmpty(RangeLabel))
            {
                cReport.SetStringFormula("RangeLabel", RangeLabel);
            }
            foreach (KeyValuePair<string, string> formula in _formulas)
            {
                cReport.SetFormula(formula.Key, formula.Value);
            }
            foreach (FormulaSetting formula in _formulaSettings)
            {
                cReport.SetFormula(formula.Name, formula.Value ?? string.Empty);
            }
        }

        #region One request per chosen report
        public CmReportRequest GetFirstCrrSingle()
        {
            if (RangerBO1 == null || RangerBO1.ReportsChoosen.Count == 0)
            {
                return this;
            }
            return MakeSingle(0);
        }

        public CmReportRequest GetNextCrrSingle()
        {
            if (_parent == null || _index + 1 >= _parent.RangerBO1.ReportsChoosen.Count)
            {
                return null;
            }
            return _parent.MakeSingle(_index + 1);
        }

        private CmReportRequest MakeSingle(int index)
        {
            ChosenReport chosen = RangerBO1.ReportsChoosen[index];
            CmReportRequest single = (CmReportRequest)MemberwiseClone();
            single._parent = this;
            single._index = index;
            single.RptName = chosen.ReportFilename;
            single.RptFriendlyName = chosen.ReportFriendlyName;
            return single;
        }
        #endregion
    }

    /// <summary>Report requests gathered to be printed, exported or viewed together.</summary>
    [Serializable]
    public class CmCrystalList : List<CmReportRequest>
    {
    }
}
