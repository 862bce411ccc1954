using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The site access tab of a report, added to the property page by PropertyPageHelper while site
    /// filtering is on: every site, ticked where the report is given to it (its SiteAccessList);
    /// a tick adds the site through Reports.AddReportSite, an untick removes it through
    /// RemoveReportSite, and the page saves the report.
    /// </summary>
    public class ReportSiteAccessControl : ReadOnlyCapableBindingControl
    {
        private CheckedListBoxControl siteCheckedListBox;
        private Reports _current;
        private bool _loading;

        public ReportSiteAccessControl()
        {
            this.siteCheckedListBox = new CheckedListBoxControl();
            this.siteCheckedListBox.Name = "siteCheckedListBox";
            this.siteCheckedListBox.Dock = DockStyle.Fill;
            this.Controls.Add(this.siteCheckedListBox);
            this.Name = "ReportSiteAccessControl";
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                foreach (object item in ObjectListFactory.GetLookupList(typeof(SiteProfile), string.Empty))
                {
                    SiteProfile site = (SiteProfile)item;
                    this.siteCheckedListBox.Items.Add(site.SiteID, site.SiteID + " - " + site.SiteName);
                }
                this.siteCheckedListBox.ItemCheck += siteCheckedListBox_ItemCheck;
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            _current = src.Current as Reports;
            if (_current != null)
            {
                _loading = true;
                for (int i = 0; i < this.siteCheckedListBox.ItemCount; i++)
                {
                    this.siteCheckedListBox.SetItemChecked(i, HasSite((string)this.siteCheckedListBox.Items[i].Value));
                }
                _loading = false;
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            this.siteCheckedListBox.Enabled = !bReadOnly;
        }

        private bool HasSite(string siteID)
        {
            foreach (ReportSite site in _current.SiteAccessList)
            {
                if (site.SiteID == siteID && !site.DeferredDelete)
                {
                    return true;
                }
            }
            return false;
        }

        private void siteCheckedListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (_loading || _current == null)
            {
                return;
            }
            string siteID = (string)this.siteCheckedListBox.Items[e.Index].Value;
            bool isChecked = e.State == CheckState.Checked;
            // Only a change of the tick changes the report.
            if (isChecked != HasSite(siteID))
            {
                if (isChecked)
                {
                    _current.AddReportSite(siteID);
                }
                else
                {
                    _current.RemoveReportSite(siteID);
                }
            }
        }
    }
}
