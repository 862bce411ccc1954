using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using Csla.Core;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Ranger
{
    /// <summary>
    /// The record selection of a report run as the report pages edit it: the report dialog (and so
    /// the report section), the sequence and its range, the check lists, additional criteria, the
    /// one item or PO range a label or PO print is limited to, and the chosen reports.
    /// </summary>
    public partial class RangerBO : INotifyPropertyChanged
    {
        private RptDlg _rptDialog;
        private string _sequence1;
        private ChecksSaverList _selectionList;
        private AdditionalCriteriaList _additionalCriteria;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        [field: NonSerialized]
        public event EventHandler<ChildChangedEventArgs> ChildChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The report dialog (page) this selection belongs to. Setting it sets the report section
        /// to the dialog's number; a selection made elsewhere (a server job) sets its section itself.
        /// </summary>
        public RptDlg RptDialog
        {
            get { return _rptDialog; }
            set
            {
                _rptDialog = value;
                SectionId = (int)value;
                OnPropertyChanged("RptDialog");
            }
        }

        public int SectionId { get; set; }

        /// <summary>The name of the report page control the selection was made on (empty until a page schedules it).</summary>
        public string RptControlName { get; set; } = string.Empty;

        /// <summary>The data name of the field the reports are sequenced (and ranged) by.</summary>
        public string Sequence1
        {
            get { return _sequence1; }
            set
            {
                _sequence1 = value;
                OnPropertyChanged("Sequence1");
            }
        }

        /// <summary>The first value of the sequence's range.</summary>
        public string From { get; set; }

        /// <summary>The last value of the sequence's range.</summary>
        public string To { get; set; }

        /// <summary>Reports of this page are not sequenced by the user.</summary>
        public bool NoSort { get; set; }

        /// <summary>The data names of the fields the reports are sorted by after the sequence (the More page).</summary>
        public string Sequence2 { get; set; }
        public string Sequence3 { get; set; }
        public string Sequence4 { get; set; }

        /// <summary>Whether the sequence and each further sort field sort ascending (else descending).</summary>
        public bool Ascending1 { get; set; } = true;
        public bool Ascending2 { get; set; } = true;
        public bool Ascending3 { get; set; } = true;
        public bool Ascending4 { get; set; } = true;

        /// <summary>A record selection formula written on the More page, joined to the run's selection by AND, and its caption.</summary>
        public string FreeFormCrystal { get; set; }
        public string FreeFormLabel { get; set; }

        public void ClearSequence()
        {
            _sequence1 = null;
            From = null;
            To = null;
        }

        /// <summary>
        /// Makes the field the user chose the sequence, and drops the range of the sequence before;
        /// a field that is not one of the section's selection fields clears the sequence.
        /// </summary>
        public void ResetSequence(SelDataClass selData, RangerSelectionData chosen)
        {
            if (chosen == null || !selData.Contains(chosen))
            {
                ClearSequence();
                return;
            }
            From = null;
            To = null;
            Sequence1 = chosen.DataName;
        }

        /// <summary>The selection reads the data warehouse rather than the suite database.</summary>
        public bool IsWarehouse { get; set; }

        /// <summary>Whether the client has the data warehouse (the global warehouse setting).</summary>
        public static bool ClientHasPurchasedWarehouse()
        {
            return GlobalSettingsCache.IsWarehouseEnabled;
        }

        public int? Days { get; set; }

        /// <summary>The serialized items a serial report run takes: 0 all items, 1 gauges, 2 inspected tools.</summary>
        public int GaugeType { get; set; }

        /// <summary>The date field (data name) of the section that the run's date range applies to.</summary>
        public string DateField { get; set; }

        /// <summary>The first day of the run's date range (none: open at the start).</summary>
        public DateTime? StartDate { get; set; }

        /// <summary>The last day of the run's date range (none: open at the end).</summary>
        public DateTime? EndDate { get; set; }

        public int StartingPONumber { get; set; }

        public int EndingPONumber { get; set; }

        /// <summary>The key of the one record (bin, item, PO) a label run is limited to.</summary>
        public string OneItemKey { get; set; }

        public int? BinLabelBatchID { get; set; }

        public int? BinaryImageNo { get; set; }

        public string RFIDEPCPrefix { get; set; }

        /// <summary>The tag ID (hex digits) the run's RFID labels start from, after RFIDEPCPrefix.</summary>
        public string RFIDEPCValue { get; set; }

        public string RFIDOneItemKey { get; set; }

        public short RFIDOneItemType { get; set; }

        /// <summary>Label counts by key, for RFID labels of several records.</summary>
        public System.Collections.Generic.Dictionary<string, int> RFIDMultiItemKeys { get; set; }

        public bool RFIDPrintGenericLabel { get; set; }

        /// <summary>The check lists (chosen values of a field) of the selection, by name.</summary>
        public ChecksSaverList SelectionList
        {
            get
            {
                if (_selectionList == null)
                    _selectionList = new ChecksSaverList();
                return _selectionList;
            }
        }

        public void AddChecksList(ChecksSaver saver)
        {
            SelectionList.Add(saver);
            OnChildChanged(saver);
        }

        public ChecksSaver GetChecksList(string name)
        {
            return SelectionList.FindCheckSaver(name);
        }

        public AdditionalCriteriaList AdditionalCriteria
        {
            get
            {
                if (_additionalCriteria == null)
                    _additionalCriteria = AdditionalCriteriaList.Create();
                return _additionalCriteria;
            }
        }

        /// <summary>
        /// The run's record selection as a report formula: the formula given (SomeSelectionFormula)
        /// and what the page chose, joined by AND: the sequence's From/To range, the additional
        /// criteria (fields by their label among the section's selection fields), the date range,
        /// the free-form formula, the label batch a label page saved and the check lists. A range is written as its field's type asks:
        /// text quoted, numbers bare, dates as Date(yyyy,M,d). Empty when nothing is given or chosen.
        /// </summary>
        public string GetSelectionFormula()
        {
            string selection = SomeSelectionFormula ?? string.Empty;
            var fields = new SelDataClass();
            if (!string.IsNullOrEmpty(Sequence1) || AdditionalCriteria.Count > 0)
                fields.LoadForSection(SectionId);

            if (!string.IsNullOrEmpty(Sequence1))
            {
                RangerSelectionData sequence = fields.FirstOrDefault(f => f.DataName == Sequence1);
                RType type = sequence == null ? RType.String : sequence.Type;
                AddRange(ref selection, Sequence1, Literal(type, From), Literal(type, To));
            }
            foreach (RangerReportCriteria criteria in AdditionalCriteria)
            {
                RangerSelectionData field = fields.FirstOrDefault(f => f.LabelName == criteria.LabelName);
                if (field != null)
                    AddRange(ref selection, field.DataName, Literal(field.Type, criteria.From), Literal(field.Type, criteria.To));
            }
            if (!string.IsNullOrEmpty(DateField))
                AddRange(ref selection, DateField, DateLiteral(StartDate), DateLiteral(EndDate));
            if (!string.IsNullOrEmpty(FreeFormCrystal))
                selection = selection.Length == 0 ? FreeFormCrystal : string.Format("({0}) AND ({1})", selection, FreeFormCrystal);
            // A label run reads the label rows (BinLabel) of the batch its page has just saved.
            if (BinLabelBatchID.HasValue)
                selection = selection.Length == 0 ? "{BinLabel.BatchId} = " + BinLabelBatchID : string.Format("({0}) AND ({{BinLabel.BatchId}} = {1})", selection, BinLabelBatchID);

            string label = string.Empty;
            foreach (ChecksSaver saver in SelectionList)
            {
                // The serial page's gauge type narrows the gauge item type of its item type list.
                if (saver.SelectionName == "ItemTypes")
                    saver.GaugeType = GaugeType;
                saver.AddSelections(ref selection, ref label);
            }
            return selection;
        }

        /// <summary>Adds "{field} >= from AND {field} <= to" (either end may be open) to the selection.</summary>
        private static void AddRange(ref string selection, string dataName, string from, string to)
        {
            string range = from == null ? null : string.Format("{{{0}}} >= {1}", dataName, from);
            if (to != null)
                range = (range == null ? string.Empty : range + " AND ") + string.Format("{{{0}}} <= {1}", dataName, to);
            if (range != null)
                selection = selection.Length == 0 ? range : string.Format("({0}) AND ({1})", selection, range);
        }

        private static string Literal(RType type, string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            if (type == RType.Number)
                return value;
            if (type == RType.Date)
                return DateLiteral(Convert.ToDateTime(value));
            return "'" + value.Replace("'", "''") + "'";
        }

        private static string DateLiteral(DateTime? date)
        {
            return date.HasValue ? string.Format("Date({0})", date.Value.ToString("yyyy,M,d", CultureInfo.InvariantCulture)) : null;
        }

        /// <summary>
        /// Adds a report to the chosen ones; a report already chosen stays listed once (the report
        /// list ticks the chosen reports again when it loads, and Select All ticks them with the rest).
        /// </summary>
        public void AddReport(Reports report)
        {
            if (report == null || ReportsChoosen.Any(x => x.ReportFilename == report.ReportFilename))
                return;
            ReportsChoosen.Add(ChosenReport.Create(report.ReportFilename, report.ReportName));
            OnChildChanged(ReportsChoosen);
        }

        public void RemoveReport(Reports report)
        {
            if (report == null)
                return;
            var chosen = ReportsChoosen.FirstOrDefault(x => x.ReportFilename == report.ReportFilename);
            if (chosen != null)
            {
                ReportsChoosen.Remove(chosen);
                OnChildChanged(ReportsChoosen);
            }
        }

        [NonSerialized]
        private CultureInfo _savedCulture;

        /// <summary>
        /// Runs what follows (a report engine call) in the invariant culture, so that the numbers
        /// and dates written into report formulas read the same on every machine.
        /// </summary>
        public void SetCulture()
        {
            _savedCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>Returns to the culture SetCulture found.</summary>
        public void RestoreCulture()
        {
            if (_savedCulture != null)
            {
                Thread.CurrentThread.CurrentCulture = _savedCulture;
                _savedCulture = null;
            }
        }

        /// <summary>Tells the listeners that the chosen reports may have changed.</summary>
        public void ReportListChanged()
        {
            OnPropertyChanged("ReportsChoosen");
        }

        private void OnChildChanged(object child)
        {
            if (ChildChanged != null)
                ChildChanged(this, new ChildChangedEventArgs(child, null, null));
        }
    }
}
