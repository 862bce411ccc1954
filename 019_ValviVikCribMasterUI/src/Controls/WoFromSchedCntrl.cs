using System;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The create work orders from schedules screen, opened by the Dispatcher as a tabbed page:
    /// lists the work order schedules due by the date chosen (WoFromSchedObject.SelectAll), each
    /// checked to get a work order; Create Work Orders makes the work orders of the checked ones.
    /// </summary>
    public class WoFromSchedCntrl : DelayedBindingControl
    {
        private readonly WoFromSchedObject _woFromSched = WoFromSchedObject.Create();
        private readonly DateEdit _dateEdit = new DateEdit { Width = 120 };
        private readonly Button _selectButton = new Button { Text = "Select Due Schedules", AutoSize = true };
        private readonly Button _createButton = new Button { Text = "Create Work Orders", AutoSize = true };
        private readonly Label _resultLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly ListView _schedules = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, CheckBoxes = true };

        public WoFromSchedCntrl()
        {
            _schedules.Columns.Add("Schedule", 80);
            _schedules.Columns.Add("Work order definition", 220);
            _schedules.Columns.Add("Asset", 200);
            _schedules.Columns.Add("Next work order date", 140);
            _dateEdit.EditValue = DateTime.Today;
            _selectButton.Click += (sender, e) => LoadSchedules();
            _createButton.Click += (sender, e) => CreateWorkOrders();
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, WrapContents = false };
            top.Controls.Add(new Label { Text = "Due by:", AutoSize = true, Anchor = AnchorStyles.Left });
            top.Controls.Add(_dateEdit);
            top.Controls.Add(_selectButton);
            top.Controls.Add(_createButton);
            top.Controls.Add(_resultLabel);
            Controls.Add(_schedules);
            Controls.Add(top);
        }

        protected override void PrebindControls()
        {
            LoadSchedules();
        }

        private void LoadSchedules()
        {
            _woFromSched.SchedDate = _dateEdit.EditValue is DateTime ? ((DateTime)_dateEdit.EditValue).Date.AddDays(1).AddTicks(-1) : DateTime.Today;
            _woFromSched.SelectAll();
            _schedules.Items.Clear();
            foreach (WODefSchedule schedule in _woFromSched.Schedules)
            {
                DateTime? next = schedule.OverrideNextWODate ?? schedule.NextWODate;
                _schedules.Items.Add(new ListViewItem(new[]
                {
                    schedule.WODefScheduleNo.ToString(), schedule.WODefDescription, schedule.AssetDescription, next.HasValue ? next.Value.ToShortDateString() : string.Empty
                }) { Tag = schedule, Checked = schedule.CreateWO });
            }
            _createButton.Enabled = _schedules.Items.Count > 0;
        }

        private void CreateWorkOrders()
        {
            foreach (ListViewItem row in _schedules.Items)
                ((WODefSchedule)row.Tag).CreateWO = row.Checked;
            int created = 0;
            try
            {
                TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
                {
                    created = _woFromSched.CreateWorkOrders(false, null, tx);
                });
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, "Create Work Orders From Schedules");
                return;
            }
            LoadSchedules();
            _resultLabel.Text = string.Format("{0} work order(s) created.", created);
        }
    }
}
