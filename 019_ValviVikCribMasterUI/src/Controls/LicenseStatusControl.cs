using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.UI.Util;
using static ValviVik.CPPNativeProxy.LicenseManagerBase;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The licence status page, opened by the Dispatcher as a tabbed page: the licence that the
    /// program's licence manager holds (its key, state, expiry and the seats of each program type).
    /// </summary>
    public class LicenseStatusControl : DelayedBindingControl
    {
        private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };

        public LicenseStatusControl()
        {
            Controls.Add(_table);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowStatus(LicensingHelper.LicenseManager);
        }

        private void ShowStatus(CMLicenseManager manager)
        {
            bool hasKey = !string.IsNullOrEmpty(manager.GetKeyStoneFromDatabase());
            AddRow("Machine", manager.GetMachineID());
            AddRow("License key", hasKey ? "Entered" : "No key");
            AddRow("Status", manager.IsLicensed ? "Licensed" : hasKey && manager.IsLicenseExpired ? "Expired" : "Not licensed");
            AddRow("Expires", hasKey ? manager.ExpirationDate.ToShortDateString() : string.Empty);
            foreach (LicenseType type in new[] { LicenseType.Cribmaster, LicenseType.Remote, LicenseType.Admin, LicenseType.Tooltouch, LicenseType.Web })
                AddRow(type + " seats", manager.GetEncodedLicenseCount(type).ToString());
        }

        private void AddRow(string name, string value)
        {
            _table.Controls.Add(new LabelControl { Text = name, AutoSize = true });
            _table.Controls.Add(new LabelControl { Text = value, AutoSize = true, Name = name });
        }
    }
}
