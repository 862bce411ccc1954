using System;
using System.Reflection;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The About page, opened by the Dispatcher as a tabbed page (no licence or log-in needed): the
    /// program's version and licence, and the version of each program file beside it
    /// (LocalAssemblyVersionList).
    /// </summary>
    public class AboutControl : DelayedBindingControl
    {
        private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
        private readonly ListView _filesListView = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };

        public AboutControl()
        {
            _filesListView.Columns.Add("File", 300);
            _filesListView.Columns.Add("Version", 140);
            Controls.Add(_filesListView);
            Controls.Add(_table);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Assembly program = Assembly.GetEntryAssembly() ?? typeof(AboutControl).Assembly;
            AddRow("Program", Application.ProductName);
            AddRow("Version", program.GetName().Version.ToString());
            CMLicenseManager manager = LicensingHelper.LicenseManager;
            AddRow("License", manager.IsLicensed ? "Licensed" : "Not licensed");
            if (manager.IsLicensed)
                AddRow("Expires", manager.ExpirationDate.ToShortDateString());

            foreach (AssemblyVersionDetail detail in DataPortal.Fetch<LocalAssemblyVersionList>(""))
                _filesListView.Items.Add(new ListViewItem(new[] { detail.AssemblyName, detail.AssemblyFound ? detail.Version : string.Empty }));
        }

        private void AddRow(string name, string value)
        {
            _table.Controls.Add(new LabelControl { Text = name, AutoSize = true });
            _table.Controls.Add(new LabelControl { Text = value, AutoSize = true, Name = name });
        }
    }
}
