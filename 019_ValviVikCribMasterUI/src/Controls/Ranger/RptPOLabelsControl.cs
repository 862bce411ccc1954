using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The page of the PO labels dialog: the labels of the lines of one PO (the report's
    /// OneItemKey), or of one of its lines when PODetailNo is set.
    /// </summary>
    public class RptPOLabelsControl : DelayedBindingControl, IRptControl
    {
        private const string POLabelReport = "Label PO.Rpt";

        private RangerBO _rangerBO1;
        private readonly LabelControl poLabelControl = new LabelControl();

        public RptPOLabelsControl()
        {
            poLabelControl.Name = "poLabelControl";
            poLabelControl.Dock = DockStyle.Top;
            poLabelControl.Padding = new Padding(8);
            Controls.Add(poLabelControl);
        }

        /// <summary>The PO line to print; 0 prints every line of the PO.</summary>
        public int PODetailNo { get; set; }

        protected override void PrebindControls()
        {
            poLabelControl.Text = PODetailNo != 0
                ? string.Format("Labels of line {0} of PO {1}", PODetailNo, _rangerBO1.OneItemKey)
                : "Labels of the lines of PO " + _rangerBO1.OneItemKey;
            var rbc = RangerButtonsControl.FindRangerButtonsControl(this);
            if (rbc != null)
            {
                rbc.OnPrintAction += rbc_OnPrintAction;
                rbc.BarLargeButtonPreview.Enabled = true;
                rbc.BarLargeButtonPrint.Enabled = true;
            }
        }

        void rbc_OnPrintAction(object sender, RangerButtonsControl.PrintActionEventArgs args)
        {
            string formula = string.Format("{{PODETAIL.PONumber}}={0}", _rangerBO1.OneItemKey);
            if (PODetailNo != 0)
            {
                formula += string.Format(" AND {{PODETAIL.Id}}={0}", PODetailNo);
            }
            args.ReportRequest.SelectionFormula = formula;
        }

        #region IRptControl Members

        public void SetRangerBO(RangerBO therangerbo)
        {
            _rangerBO1 = therangerbo;
            if (_rangerBO1.ReportsChoosen.Count == 0)
            {
                _rangerBO1.ReportsChoosen.Add(ChosenReport.Get(POLabelReport, "PO Labels"));
            }
        }

        public void EndEdit()
        {
        }

        public bool UsesMoreDialog()
        {
            return false;
        }

        public bool CanSchedule() { return false; }

        public bool AllowsWarehouse() { return false; }

        #endregion
    }
}
