using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The request notification options dialog, shown modally by the Dispatcher (Common.DisplayForm):
    /// the signed-in employee's choices of request e-mail notifications, as EmailNotificationOptions
    /// reads them (global settings section "RequestNotification:" + employee ID): when to hear that
    /// a request was routed to them (and the hour of a daily notice), and for each request and
    /// request line status, when to hear of it. OK saves them.
    /// </summary>
    public class RequestOptionsForm : XtraForm
    {
        private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private readonly Dictionary<string, ComboBox> _schedules = new Dictionary<string, ComboBox>();
        private readonly NumericUpDown routeNotifyHourEdit = new NumericUpDown { Minimum = 0, Maximum = 23, Width = 60 };
        private readonly SimpleButton okButton = new SimpleButton { Text = "OK" };
        private readonly SimpleButton cancelButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private readonly string _section = "RequestNotification:" + EMPLOYEE.GetCurrentUserId();

        public RequestOptionsForm()
        {
            Text = "Request Notification Options";
            ClientSize = new Size(440, 520);

            AddSchedule("Request routed to me", "RouteNotifyOption");
            AddRow("Hour of a daily notice", routeNotifyHourEdit);
            routeNotifyHourEdit.Value = GlobalSettingsCache.Get(_section, "RouteNotifyHour", 8);
            foreach (Request.Status status in Enum.GetValues(typeof(Request.Status)))
                AddSchedule("Request " + status, "Request." + status);
            foreach (RequestDetail.Status status in Enum.GetValues(typeof(RequestDetail.Status)))
                AddSchedule("Request line " + status, "Detail." + status);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            okButton.Click += okButton_Click;
            buttons.Controls.AddRange(new Control[] { cancelButton, okButton });
            Controls.Add(_table);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private void AddRow(string name, Control editor)
        {
            _table.Controls.Add(new LabelControl { Text = name, AutoSize = true, Padding = new Padding(0, 4, 0, 0) });
            _table.Controls.Add(editor);
        }

        private void AddSchedule(string name, string key)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
            foreach (EmailNotificationOptions.NotificationSchedule schedule in Enum.GetValues(typeof(EmailNotificationOptions.NotificationSchedule)))
                combo.Items.Add(schedule);
            combo.SelectedItem = (EmailNotificationOptions.NotificationSchedule)GlobalSettingsCache.Get(_section, key, 0);
            _schedules[key] = combo;
            AddRow(name, combo);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, ComboBox> schedule in _schedules)
                GlobalSettingsCache.Write(_section, schedule.Key, (int)(EmailNotificationOptions.NotificationSchedule)schedule.Value.SelectedItem);
            GlobalSettingsCache.Write(_section, "RouteNotifyHour", (int)routeNotifyHourEdit.Value);
            DialogResult = DialogResult.OK;
        }
    }
}
