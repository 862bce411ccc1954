using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The page of the kit component labels dialog: the labels of the components of one kit (the
    /// report's OneItemKey). Printing limits the chosen report to that kit's components.
    /// </summary>
    public class RptKitComponentLabelsControl : DelayedBindingControl, IRptControl
    {
        private RangerBO _rangerBO1;
        private readonly LabelControl kitLabelControl = new LabelControl();

        public RptKitComponentLabelsControl()
        {
            kitLabelControl.Name = "kitLabelControl";
            kitLabelControl.Dock = DockStyle.Top;
            kitLabelControl.Padding = new Padding(8);
            Controls.Add(kitLabelControl);
        }

        protected override void PrebindControls()
        {
            var rbc = RangerButtonsControl.FindRangerButtonsControl(this);
            if (rbc != null)
            {
                rbc.OnPrintAction += rbc_OnPrintAction;
            }
        }

        void rbc_OnPrintAction(object sender, RangerButtonsControl.PrintActionEventArgs args)
        {
            args.ReportRequest.SelectionFormula = string.Format("{{KIT.KitNumber}}='{0}'", _rangerBO1.OneItemKey);
        }

        #region IRptControl Members

        public void SetRangerBO(RangerBO therangerbo)
        {
            _rangerBO1 = therangerbo;
            kitLabelControl.Text = "Component labels of kit " + therangerbo.OneItemKey;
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
