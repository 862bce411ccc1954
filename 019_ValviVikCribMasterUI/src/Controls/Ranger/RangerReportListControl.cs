/*
 * Shows a checkable grid of reports and a language-code lookup bound to a RangerBO, and keeps the
 * grid's check marks in step with the BO's ReportsChoosen list. Data enters through SetRangerBO
 * and UpdateReportList; both of them, and the grid's Load event, call SetChosenReports.
 * SetChosenReports re-checks rows from ReportsChoosen or, when that list is empty, from each
 * report's ReportAutoSelect flag. User check changes flow back through
 * checkGridReportList_SelectionChanged into AddReport and RemoveReport on the BO. In RFID print
 * mode a "Generic RFID Label" entry is added at the top, and at most one report stays checked. The
 * BO's NoSort flag is recomputed from the ReportDisableSort values of the checked reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ValviVik.CribMaster.BOL.Ranger;
using static ValviVik.CribMaster.UI.Util.GridCheckMarksSelection;
using log4net;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using DevExpress.XtraGrid.Views.Base;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    public partial class RangerReportListControl : DelayedBindingControl, IKnowRangerBO, IBindRangerBO
    {

        /// <summary>
        /// Null until SetRangerBO runs. SetChosenReports and the selection handler test it for
        /// null, but UpdateReportList reads RptDialog directly, so SetRangerBO must be called
        /// first.
        /// </summary>
        private RangerBO _rangerBO1;

        public CheckGridControl CheckGridReportList
        {
            get { return checkGridReportList; }
        }

        #region IKnowRangerBO Members

        /// <summary>
        /// Binds the BO to the language lookup through rangerBOBindingSource, then re-applies the
        /// check marks that the BO's chosen reports imply.
        /// </summary>
        public void SetRangerBO(RangerBO bo)
        {
            _rangerBO1 = bo;

            rangerBOBindingSource.DataSource = bo;

            SetChosenReports();
        }

        /// <summary>
        /// In RFID mode, two incoming reports become a list of three with the generic label at
        /// index 0. That entry has ReportAutoSelect set, so it is checked whenever nothing is
        /// chosen yet. Check marks are applied before the columns are best-fitted.
        /// </summary>
        public void UpdateReportList(object reportList)
        {
            if (_rangerBO1.RptDialog == RptDlg.RFIDPrint)
            {
                // Copies the Reports items into a new list, so inserting the generic entry leaves
                // the caller's list unchanged.
                List<Reports> reports = (reportList as IList).OfType<Reports>().ToList();
                // No ReportFilename is set; the selection handler recognises this entry by its
                // name together with the empty filename.
                var report = new Reports(false);
                report.ReportName = "Generic RFID Label";
                report.ReportAutoSelect = true;
                reports.Insert(0, report);
                ReportsBindingSource.DataSource = reports;
            }
            else
            {
                ReportsBindingSource.DataSource = reportList;
            }

            SetChosenReports();
            ConfigureColumns();
        }
        public BindingSource ReportsBindingSource
        {
            get { return reportsBindingSource; }
        }

        #endregion

        public RangerReportListControl()
        {
            InitializeComponent();

            checkGridReportList.GridControl.MainGridView.ColumnProfileKey = "RANGER-REPORTLIST";
            // Column-edit events, and the grid's own column setup, both lead to re-fitting or to
            // GridViewManager's layout.
            CheckGridReportList.GridControl.MainGridView.OnSetColumnEdits+=MainGridView_OnSetColumnEdits;
            checkGridReportList.OnSetColumns += checkGridReportList_OnSetColumns;
        }

        private void checkGridReportList_OnSetColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {

            GridViewManager.SetColumns(e.View);
            // Marking the event handled lets GridViewManager's column setup take the place of the
            // grid's own.
            e.Handled = true;
        }

        private void MainGridView_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e)
        {
            ConfigureColumns();
        }

        private void ConfigureColumns()
        {
            // Sizes every column to its content; runs after new data arrives and after column
            // edits.
            checkGridReportList.GridControl.MainGridView.BestFitColumns();

        }
        protected override void PrebindControls()
        {
            languageCodeLookUpEdit.Properties.Assign(Util.ColumnEditHelper.GetLanguageLookupEditor());


        }
        protected override void UpdateBindingSource(BindingSource src)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private void checkGridReportList_Load(object sender, EventArgs e)
        {
            SetChosenReports();
        }

        /// <summary>
        /// Rebuilds the check marks from scratch. NoSort is reset to false and set back to true
        /// only when a report that gets checked has ReportDisableSort set to true.
        /// </summary>
        private void SetChosenReports()
        {
            CheckGridReportList.CheckHelper.ClearSelection(false);

            if ( _rangerBO1 != null)
            {
                _rangerBO1.NoSort = false;
            }

            if (_rangerBO1 == null || _rangerBO1.ReportsChoosen.Count == 0)
            {
                // With no BO or no chosen reports, rows are checked by index wherever
                // ReportAutoSelect is true; null counts as not auto-selected.
                for (int i = 0; i < checkGridReportList.GridControl.MainView.RowCount; i++)
                {
                    var report = (Reports)checkGridReportList.GridControl.MainView.GetRow(i);
                    if (report.ReportAutoSelect != null)
                    {
                        if (report.ReportAutoSelect==true)
                        {
                            checkGridReportList.CheckHelper.SelectRow(i, true);
                            if (report.ReportDisableSort == true)
                            {
                                if (_rangerBO1 != null)
                                {
                                    _rangerBO1.NoSort = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            { 
                if (_rangerBO1 != null)
                {

                    for (int i = 0; i < CheckGridReportList.GridControl.MainGridView.RowCount; i++)
                    {
                        var report = (Reports)CheckGridReportList.GridControl.MainGridView.GetRow(i);
                        // Filenames match ignoring case, so a chosen "Label.rpt" checks a row
                        // holding "LABEL.RPT". A row whose filename matches no chosen entry stays
                        // unchecked.
                        if (_rangerBO1.ReportsChoosen.FirstOrDefault(x => String.Compare(report.ReportFilename, x.ReportFilename, StringComparison.OrdinalIgnoreCase) == 0) != null)
                        {
                            if (report.ReportDisableSort == true)
                            {
                                _rangerBO1.NoSort = true;
                            }
                            CheckGridReportList.CheckHelper.SelectRow(report, true);
                     
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Scans rows in grid order and returns the name of the first checked report whose
        /// InteractiveOption is non-null and non-zero, or an empty string if there is none.
        /// </summary>
        public string InteractiveReportChecked()
        {
            for (int i = 0; i < checkGridReportList.GridControl.MainView.RowCount; i++)
            {
                if(CheckGridReportList.CheckHelper.IsRowSelected(i))
                {
                    var report = (Reports)checkGridReportList.GridControl.MainView.GetRow(i);
                    if (report.InteractiveOption != null)
                    {
                        if (report.InteractiveOption.GetValueOrDefault() != 0)
                        {
                            return report.ReportName;
                        }
                    }
                }

            }
            return String.Empty;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private void checkGridReportList_SelectionChanged(object sender, CheckEventArgs e)
        {
            if (_rangerBO1 != null)
            {   
                if (_rangerBO1.RptDialog == RptDlg.RFIDPrint)
                {
                    // Clearing both the BO's list and the grid checks before the event is applied
                    // means a Select leaves only its target checked. SelectAll and DeselectAll
                    // return with nothing checked.
                    _rangerBO1.ReportsChoosen.Clear();
                    checkGridReportList.CheckHelper.ClearSelection(false);

                    if ((e.Type == SelectionType.DeselectAll) || (e.Type == SelectionType.SelectAll))
                        return;

                    switch (e.Type)
                    {
                        case (SelectionType.Select):
                        {
                            var report = e.Target as Reports;
                            _rangerBO1.AddReport(e.Target as Reports);
                            checkGridReportList.CheckHelper.SelectRow(e.Target, true);
                            // Choosing the generic entry turns RFIDPrintGenericLabel on; choosing
                            // any other report turns it off.
                            if (report.ReportName == "Generic RFID Label" && string.IsNullOrEmpty(report.ReportFilename))
                            {
                                _rangerBO1.RFIDPrintGenericLabel = true;
                            }
                            else
                            {
                                _rangerBO1.RFIDPrintGenericLabel = false;
                            }

                        }

                        break;
                        case (SelectionType.Deselect):
                        {
                            var  report = e.Target as Reports;
                            _rangerBO1.RemoveReport(e.Target as Reports);
                            
                            // Deselecting another report leaves the flag as it is, which is
                            // already false because only one report can be checked at a time.
                            if (report.ReportName == "Generic RFID Label" && string.IsNullOrEmpty(report.ReportFilename))
                            {
                                _rangerBO1.RFIDPrintGenericLabel = false;
                            }

                        }
                        break;
                    }
                    
                }
                else
                {

                    // Outside RFID mode each event is mirrored into ReportsChoosen; SelectAll adds
                    // every row in view order.
                    switch (e.Type)
                    {
                        case (SelectionType.DeselectAll):
                        {
                            _rangerBO1.ReportsChoosen.Clear();
                            break;
                        }
                        case (SelectionType.SelectAll):
                        {
                            for( int i=0;i< CheckGridReportList.GridControl.MainGridView.RowCount;i++)
                            {
                                
                                var report =(Reports)CheckGridReportList.GridControl.MainGridView.GetRow(i);
                                _rangerBO1.AddReport(report);
                            }

                            break;
                        }
                        case (SelectionType.Deselect):
                        {
                            _rangerBO1.RemoveReport(e.Target as Reports);
                            break;
                        }
                        case (SelectionType.Select):
                        {
                            _rangerBO1.AddReport(e.Target as Reports);
                          
                            break;
                        }
                    }
                }


                // NoSort is recomputed from the grid's current selection, not from the event: one
                // checked report with ReportDisableSort true is enough to set it.
                bool noSort = false;
                foreach (object row in checkGridReportList.CheckHelper.Selection)
                {
                    if (((Reports)(row)).ReportDisableSort == true)
                    {
                        noSort=true;
                        break;
                    }
                }
                _rangerBO1.NoSort = noSort;
            }
        }

        private void MainGridView_ResetColumns(object sender, EventArgs e)
        {
            ConfigureColumns();
        }
        
        /// <summary>
        /// Commits any pending language-code edit from the lookup into the bound BO.
        /// </summary>
        public void EndEdit()
        {
            rangerBOBindingSource.EndEdit();
        }

    }
}
