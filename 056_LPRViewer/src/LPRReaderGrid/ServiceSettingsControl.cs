// Plain WinForms, from its caller Form1: edits this host's LPR service options (reader list, check-in and flush intervals)
// and saves them through the provider that the reader list's LPRConfigControl sets up.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;

namespace LPRManagement.LPRReaderGrid
{
    public class ServiceSettingsControl : UserControl
    {
        readonly TextBox _readerIps = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        readonly NumericUpDown _checkInInterval = new NumericUpDown { Minimum = 1, Maximum = 1440 };
        readonly NumericUpDown _nullRfidFlushInterval = new NumericUpDown { Minimum = 1, Maximum = 1440 };
        readonly Button _save = new Button { Text = "Save" };
        GeneralOptions _options;

        public ServiceSettingsControl()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.Controls.Add(new Label { Text = "Service host", AutoSize = true }, 0, 0);
            layout.Controls.Add(new Label { Text = LPRManager.HostName, AutoSize = true }, 1, 0);
            layout.Controls.Add(new Label { Text = "Check-in interval (minutes)", AutoSize = true }, 0, 1);
            layout.Controls.Add(_checkInInterval, 1, 1);
            layout.Controls.Add(new Label { Text = "Unknown tag flush (minutes)", AutoSize = true }, 0, 2);
            layout.Controls.Add(_nullRfidFlushInterval, 1, 2);
            layout.Controls.Add(new Label { Text = "Reader IP addresses (one a line)", AutoSize = true }, 0, 3);
            layout.Controls.Add(_readerIps, 1, 3);
            layout.Controls.Add(_save, 1, 4);
            Controls.Add(layout);
            _save.Click += (s, e) => SaveOptions();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
                LoadOptions();
        }

        public void LoadOptions()
        {
            _options = GeneralOptions.GetServiceOptions(LPRManager.HostName);
            _readerIps.Lines = _options.ReaderIps.Cast<string>().ToArray();
            _checkInInterval.Value = Math.Max(_checkInInterval.Minimum, Math.Min(_checkInInterval.Maximum, _options.CheckInInterval));
            _nullRfidFlushInterval.Value = Math.Max(_nullRfidFlushInterval.Minimum, Math.Min(_nullRfidFlushInterval.Maximum, _options.NullRfidFlushInterval));
        }

        public void SaveOptions()
        {
            var ips = new StringCollection();
            ips.AddRange(_readerIps.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToArray());
            _options.ReaderIps = ips;
            _options.CheckInInterval = (int)_checkInInterval.Value;
            _options.NullRfidFlushInterval = (int)_nullRfidFlushInterval.Value;
            _options.Save();
        }
    }
}
