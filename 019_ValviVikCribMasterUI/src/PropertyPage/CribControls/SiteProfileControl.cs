using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The site information tab of a site, added to the property page by PropertyPageHelper: the
    /// site's name, addresses, purchasing and regional fields, bound to the site and saved by the page,
    /// as CribAdvancedControl does for a crib. Bar Code Mapping (1) shows the page's mapping tab.
    /// </summary>
    public class SiteProfileControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource siteProfileBindingSource;
        private TextEdit siteIDTextEdit;
        private TextEdit siteNameTextEdit;
        private TextEdit siteDescriptionTextEdit;
        private TextEdit siteCompanyNameTextEdit;
        private CheckEdit siteInactiveCheckEdit;
        private TextEdit parentSiteIDTextEdit;
        private TextEdit siteGroupIDTextEdit;
        private TextEdit sitePrefixTextEdit;
        private TextEdit sitePhoneTextEdit;
        private TextEdit siteFaxPhoneTextEdit;
        private TextEdit siteBillTo1TextEdit;
        private TextEdit siteBillTo2TextEdit;
        private TextEdit siteBillTo3TextEdit;
        private TextEdit siteBillTo4TextEdit;
        private TextEdit siteShipTo1TextEdit;
        private TextEdit siteShipTo2TextEdit;
        private TextEdit siteShipTo3TextEdit;
        private TextEdit siteShipTo4TextEdit;
        private TextEdit siteBuyerIDTextEdit;
        private TextEdit sitePOCommentTextEdit;
        private TextEdit siteShippingTextEdit;
        private TextEdit sitePOApproverIDTextEdit;
        private TextEdit sitePOEMailAddressTextEdit;
        private TextEdit ovrAutoPurchaseDaysListTextEdit;
        private TextEdit recoveryVendorNumberTextEdit;
        private TextEdit nextRecoveryBillNumberTextEdit;
        private SpinEdit siteWebLicenseCountSpinEdit;
        private TextEdit siteDefaultLocaleTextEdit;
        private TextEdit siteTimeZoneIDTextEdit;
        private SpinEdit barCodeMappingOptionSpinEdit;
        private SpinEdit latitudeSpinEdit;
        private SpinEdit longitudeSpinEdit;
        private int _top;

        public SiteProfileControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.KeyField = this.siteIDTextEdit.Properties;
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.siteProfileBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.siteProfileBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.siteIDTextEdit = AddField("Site ID:", "SiteID", new TextEdit());
            this.siteNameTextEdit = AddField("Site Name:", "SiteName", new TextEdit());
            this.siteDescriptionTextEdit = AddField("Description:", "SiteDescription", new TextEdit());
            this.siteCompanyNameTextEdit = AddField("Company Name:", "SiteCompanyName", new TextEdit());
            this.siteInactiveCheckEdit = AddField("Inactive:", "SiteInactive", new CheckEdit());
            this.siteInactiveCheckEdit.Properties.Caption = string.Empty;
            this.siteInactiveCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.parentSiteIDTextEdit = AddField("Parent Site:", "ParentSiteID", new TextEdit());
            this.siteGroupIDTextEdit = AddField("Site Group:", "SiteGroupID", new TextEdit());
            this.sitePrefixTextEdit = AddField("Prefix:", "SitePrefix", new TextEdit());
            this.sitePhoneTextEdit = AddField("Phone:", "SitePhone", new TextEdit());
            this.siteFaxPhoneTextEdit = AddField("Fax Phone:", "SiteFaxPhone", new TextEdit());
            this.siteBillTo1TextEdit = AddField("Bill To:", "SiteBillTo1", new TextEdit());
            this.siteBillTo2TextEdit = AddField(" ", "SiteBillTo2", new TextEdit());
            this.siteBillTo3TextEdit = AddField(" ", "SiteBillTo3", new TextEdit());
            this.siteBillTo4TextEdit = AddField(" ", "SiteBillTo4", new TextEdit());
            this.siteShipTo1TextEdit = AddField("Ship To:", "SiteShipTo1", new TextEdit());
            this.siteShipTo2TextEdit = AddField(" ", "SiteShipTo2", new TextEdit());
            this.siteShipTo3TextEdit = AddField(" ", "SiteShipTo3", new TextEdit());
            this.siteShipTo4TextEdit = AddField(" ", "SiteShipTo4", new TextEdit());
            this.siteBuyerIDTextEdit = AddField("Buyer ID:", "SiteBuyerID", new TextEdit());
            this.sitePOCommentTextEdit = AddField("PO Comment:", "SitePOComment", new TextEdit());
            this.siteShippingTextEdit = AddField("Shipping:", "SiteShipping", new TextEdit());
            this.sitePOApproverIDTextEdit = AddField("PO Approver:", "SitePOApproverID", new TextEdit());
            this.sitePOEMailAddressTextEdit = AddField("PO E-Mail Address:", "SitePOEMailAddress", new TextEdit());
            this.ovrAutoPurchaseDaysListTextEdit = AddField("Auto Purchase Days:", "OvrAutoPurchaseDaysList", new TextEdit());
            this.recoveryVendorNumberTextEdit = AddField("Recovery Supplier:", "RecoveryVendorNumber", new TextEdit());
            this.nextRecoveryBillNumberTextEdit = AddField("Next Recovery Bill No.:", "NextRecoveryBillNumber", new TextEdit());
            this.siteWebLicenseCountSpinEdit = AddField("Web License Count:", "SiteWebLicenseCount", new SpinEdit());
            this.siteWebLicenseCountSpinEdit.Properties.IsFloatValue = false;
            this.siteDefaultLocaleTextEdit = AddField("Default Locale:", "SiteDefaultLocale", new TextEdit());
            this.siteTimeZoneIDTextEdit = AddField("Time Zone:", "SiteTimeZoneID", new TextEdit());
            this.barCodeMappingOptionSpinEdit = AddField("Bar Code Mapping:", "BarCodeMappingOption", new SpinEdit());
            this.barCodeMappingOptionSpinEdit.Properties.IsFloatValue = false;
            this.latitudeSpinEdit = AddField("Latitude:", "Latitude", new SpinEdit());
            this.longitudeSpinEdit = AddField("Longitude:", "Longitude", new SpinEdit());
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "SiteProfileControl";
            this.Size = new Size(500, 900);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.siteProfileBindingSource, member, true));
            AddLayoutItem(caption, edit, height);
            return edit;
        }

        private LayoutControlItem AddLayoutItem(string caption, Control control, int height)
        {
            this.mainLayoutControl.Controls.Add(control);
            LayoutControlItem item = new LayoutControlItem();
            item.Name = "layoutControlItem" + control.Name;
            item.Control = control;
            item.Text = caption;
            item.CustomizationFormText = caption;
            item.Location = new Point(0, _top);
            item.Size = new Size(FieldWidth, height);
            this.mainLayoutControl.Root.AddItem(item);
            _top += height;
            return item;
        }
    }
}
