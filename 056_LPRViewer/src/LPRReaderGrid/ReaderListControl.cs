// Plain WinForms, from its caller Form1: lists the readers routed to this host and edits the chosen one in an
// LPRConfigControl; Save stores the routing row and the reader's settings.
using System;
using System.Windows.Forms;
using LPRViewer;
using ValviVik.CribMaster.Data;

namespace LPRManagement.LPRReaderGrid
{
    public class ReaderListControl : UserControl
    {
        readonly ListBox _readers = new ListBox { Dock = DockStyle.Fill, DisplayMember = "DeviceID" };
        readonly Button _add = new Button { Text = "Add reader", Dock = DockStyle.Bottom };
        readonly Button _save = new Button { Text = "Save", Dock = DockStyle.Bottom };
        readonly LPRConfigControl _config = new LPRConfigControl { Dock = DockStyle.Fill };
        readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
        DeviceRouting _current;
        DeviceRouting _selected;

        public ReaderListControl()
        {
            _split.Panel1.Controls.Add(_readers);
            _split.Panel1.Controls.Add(_add);
            _split.Panel1.Controls.Add(_save);
            _split.Panel2.Controls.Add(_config);
            Controls.Add(_split);
            _readers.SelectedIndexChanged += (s, e) => Edit(_readers.SelectedItem as DeviceRouting);
            _add.Click += (s, e) => AddReader();
            _save.Click += (s, e) => SaveCurrent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // once docked to its full size: a narrow reader list beside the settings
            _split.SplitterDistance = 220;
            if (!DesignMode)
                LoadReaders();
        }

        public void LoadReaders()
        {
            _readers.Items.Clear();
            foreach (var reader in DeviceRouting.GetList("HostID = {0} AND DEVICETYPE = {1}", "DeviceID",
                LPRManager.HostName, DeviceRouting.DeviceTypes.TcpIp))
                _readers.Items.Add(reader);
        }

        void Edit(DeviceRouting reader)
        {
            if (reader == null || reader == _selected)
                return;
            _selected = reader;
            // the list's rows are children of it: the one edited and saved is fetched on its own
            _current = DeviceRouting.Get(reader.DeviceID);
            _config.SetCurrent(_current);
        }

        public void AddReader()
        {
            var reader = DeviceRouting.Create();
            reader.HostID = LPRManager.HostName;
            reader.HostPortNumber = 0;
            reader.DeviceType = (byte)DeviceRouting.DeviceTypes.TcpIp;
            _current = reader;
            _selected = null;
            _readers.ClearSelected();
            _config.SetCurrent(reader);
        }

        public void SaveCurrent()
        {
            _config.SaveCurrentSettings();
            if (_current != null && !string.IsNullOrEmpty(_current.DeviceID))
            {
                _current.Save();
                LoadReaders();
            }
        }
    }
}
