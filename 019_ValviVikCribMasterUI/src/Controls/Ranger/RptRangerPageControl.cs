using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// A report page of one report section: the record selection (RangerBaseControl) above the
    /// section's report list, both bound to the page's RangerBO. Each Rpt*Control of a section
    /// derives from it and names its report dialog.
    /// </summary>
    public class RptRangerPageControl : DelayedBindingControl, IRptControl
    {
        private readonly RptDlg _reportDialog;
        private readonly LayoutControl mainLayoutControl = new LayoutControl();
        private readonly LayoutControlGroup mainLayoutControlGroup = new LayoutControlGroup();
        protected readonly RangerBaseControl rangerBaseControl1 = new RangerBaseControl();
        protected readonly RangerReportListControl rangerReportListControl1 = new RangerReportListControl();
        private readonly BindingSource rangerBOBindingSource = new BindingSource();

        protected RptRangerPageControl(RptDlg reportDialog)
        {
            _reportDialog = reportDialog;

            rangerBaseControl1.Name = "rangerBaseControl1";
            rangerReportListControl1.Name = "rangerReportListControl1";
            mainLayoutControl.Controls.Add(rangerBaseControl1);
            mainLayoutControl.Controls.Add(rangerReportListControl1);
            mainLayoutControl.Dock = DockStyle.Fill;
            mainLayoutControl.Name = "mainLayoutControl";
            mainLayoutControl.Root = mainLayoutControlGroup;
            mainLayoutControlGroup.TextVisible = false;
            mainLayoutControlGroup.Items.AddRange(new BaseLayoutItem[]
                {
                    new LayoutControlItem { Control = rangerBaseControl1, TextVisible = false, Location = new Point(0, 0), Size = new Size(770, 68) },
                    new LayoutControlItem { Control = rangerReportListControl1, Text = "Available Reports", TextLocation = Locations.Top, Location = new Point(0, 68), Size = new Size(770, 396) }
                });
            rangerBOBindingSource.DataSource = typeof(RangerBO);
            Controls.Add(mainLayoutControl);
        }

        protected override void PrebindControls()
        {
            // A BO handed over earlier through SetRangerBO is kept.
            if (rangerBaseControl1.GetRangerBO() == null)
            {
                SetRangerBO(RangerBO.Create());
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src != null && src.Current is RangerBO)
            {
                rangerBOBindingSource.DataSource = src.Current;
            }
        }

        public void SetRangerBO(RangerBO therangerbo)
        {
            rangerBaseControl1.SetBaseRangerBO(therangerbo);
            rangerBaseControl1.SetReportDialog(_reportDialog);
            rangerBOBindingSource.DataSource = therangerbo;
        }

        public void EndEdit()
        {
            rangerBOBindingSource.EndEdit();
        }

        public virtual bool UsesMoreDialog()
        {
            return true;
        }

        public virtual bool CanSchedule()
        {
            return true;
        }

        public virtual bool AllowsWarehouse()
        {
            return true;
        }
    }
}
