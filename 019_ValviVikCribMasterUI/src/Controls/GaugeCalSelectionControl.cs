using System;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The selection of gauges for one calibration action (send to calibration, send a kit's
    /// overdue gauges, return from calibration): lists the gauges the action applies to, those
    /// due for calibration checked, and the action's button gives the checked gauges their new
    /// status (StatusSetter).
    /// </summary>
    public class GaugeCalSelectionControl : DelayedBindingControl
    {
        private readonly Button _actionButton = new Button { AutoSize = true };
        private readonly Label _resultLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly ListView _gauges = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, CheckBoxes = true };

        public GaugeCalSelectionControl(SerialItemManager.GaugeItemActionType actionType)
        {
            ActionType = actionType;
            _gauges.Columns.Add("Serial ID", 120);
            _gauges.Columns.Add("Item", 150);
            _gauges.Columns.Add("Crib/Bin", 100);
            _gauges.Columns.Add("In assembly", 100);
            _gauges.Columns.Add("Next certify date", 120);
            _actionButton.Text = actionType == SerialItemManager.GaugeItemActionType.ReturnFromCAL ? "Return From Calibration" : "Send To Calibration";
            _actionButton.Click += (sender, e) => Act();
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, WrapContents = false };
            top.Controls.Add(_actionButton);
            top.Controls.Add(_resultLabel);
            Controls.Add(_gauges);
            Controls.Add(top);
        }

        public SerialItemManager.GaugeItemActionType ActionType { get; private set; }

        protected override void PrebindControls()
        {
            LoadGauges();
        }

        /// <summary>
        /// Send: the gauges checked in (a kit's: those in an assembly, due only); return: the
        /// gauges in calibration.
        /// </summary>
        private void LoadGauges()
        {
            _gauges.Items.Clear();
            string where;
            GaugeStatuses status;
            switch (ActionType)
            {
                case SerialItemManager.GaugeItemActionType.KitAssemblySentToCAL:
                    where = "ParentID IS NOT NULL AND Status = {0}";
                    status = GaugeStatuses.Assembled;
                    break;
                case SerialItemManager.GaugeItemActionType.ReturnFromCAL:
                    where = "Status = {0}";
                    status = GaugeStatuses.InCalibration;
                    break;
                default:
                    where = "ParentID IS NULL AND Status = {0}";
                    status = GaugeStatuses.CheckedIn;
                    break;
            }
            foreach (ItemSerial serial in WORMapperBusinessBase<ItemSerial>.GetList(where + " AND SerialID IN (SELECT SerialId FROM Gauge)", "SerialID", (int)status))
            {
                Gauge gauge = serial.Gauge;
                bool due = SerialItemManager.IsDueForCalibration(gauge, null, 0) != Gauge.CalibrationReason.None;
                if (ActionType == SerialItemManager.GaugeItemActionType.KitAssemblySentToCAL && !due)
                    continue;
                var row = new ListViewItem(new[]
                {
                    serial.SerialID, serial.ItemNumber, serial.CribBin, serial.ParentID,
                    gauge != null && gauge.NextCertifyDate.HasValue ? gauge.NextCertifyDate.Value.ToShortDateString() : string.Empty
                }) { Tag = serial, Checked = due || ActionType == SerialItemManager.GaugeItemActionType.ReturnFromCAL };
                _gauges.Items.Add(row);
            }
            _actionButton.Enabled = _gauges.Items.Count > 0;
        }

        private void Act()
        {
            int done = 0;
            foreach (ItemSerial serial in _gauges.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => (ItemSerial)i.Tag))
            {
                GaugeStatuses status = ActionType != SerialItemManager.GaugeItemActionType.ReturnFromCAL ? GaugeStatuses.InCalibration
                    : string.IsNullOrEmpty(serial.ParentID) ? GaugeStatuses.CheckedIn : GaugeStatuses.Assembled;
                if (StatusSetter.SetStatus(serial.SerialID, status, serial.CribBin) != null)
                    done++;
            }
            _resultLabel.Text = string.Format(ActionType == SerialItemManager.GaugeItemActionType.ReturnFromCAL ? "{0} gauge(s) returned from calibration." : "{0} gauge(s) sent to calibration.", done);
            LoadGauges();
        }
    }
}
