/*
 * Hosts one RangerButtonsControl that fills a centred form, and exposes it through RangerButtons
 * so the caller can configure it. CreateLabelDialog maps a label dialog number to its page type,
 * builds a RangerBO for a single record and hands it to the control. It then hides the execute and
 * schedule buttons and shows the general tab only, with its header hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.UI.Controls.Ranger;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// A modal dialog holding one report page (its RangerButtonsControl): the labels or reports of
    /// one record.
    /// </summary>
    public class RptDialog : XtraForm
    {
        private readonly RangerButtonsControl rangerButtonsControl1 = new RangerButtonsControl();

        public RptDialog()
        {
            rangerButtonsControl1.Name = "rangerButtonsControl1";
            rangerButtonsControl1.Dock = DockStyle.Fill;
            Controls.Add(rangerButtonsControl1);
            Size = new Size(820, 620);
            StartPosition = FormStartPosition.CenterScreen;
        }

        public RangerButtonsControl RangerButtons
        {
            get { return rangerButtonsControl1; }
        }

        /// <summary>
        /// A label dialog limited to one record: the label page of the dialog number, started with
        /// the record's key.
        /// </summary>
        public static RptDialog CreateLabelDialog(string caption, RptDlg labelDialog, string oneItemKey)
        {
            Type pageType;
            // Only DL_BINLABEL and DL_PARTFINITEM_LABELS are mapped. Any other value throws before
            // a form is created, so no partly configured dialog is returned.
            switch (labelDialog)
            {
                case RptDlg.DL_BINLABEL:
                    pageType = typeof(RptBinLabelControl);
                    break;
                case RptDlg.DL_PARTFINITEM_LABELS:
                    pageType = typeof(RptSerialLabelControl);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("labelDialog", labelDialog, "Not a label dialog");
            }

            var dlg = new RptDialog() { Text = caption };
            var ranger = RangerBO.Create();
            ranger.RptDialog = labelDialog;
            ranger.OneItemKey = oneItemKey;
            dlg.RangerButtons.SetRangerBO(ranger);
            dlg.RangerButtons.HideExecuteButton();
            dlg.RangerButtons.HideScheduleButton();
            // The page type chosen by the switch is the only page the dialog shows.
            dlg.RangerButtons.AddGeneralTabOnly(pageType);
            dlg.RangerButtons.HideTabHeader();
            return dlg;
        }
    }
}
