using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The crib information tab of a crib: its number, name, site, area, type, contacts, label
    /// printer and comments, edited here and saved with the crib by the page. The crib number is
    /// the key and can be typed only on a new crib.
    /// </summary>
    public class CribInfoControl : PropertyPageWithProtectedKeyControl
    {
        private readonly BindingSource cribBindingSource = new BindingSource();
        private readonly LayoutControl layoutControl1;
        private readonly SpinEdit cribMemberSpinEdit;
        private readonly TextEdit nameTextEdit;
        private readonly LookUpEdit siteIDLookUpEdit;
        private readonly TextEdit cribAreaTextEdit;
        private readonly LookUpEdit cribTypeLookUpEdit;
        private readonly TextEdit cribTelephoneTextEdit;
        private readonly TextEdit alertEMailAddressTextEdit;
        private readonly TextEdit atrAlertEmailAddressTextEdit;
        private readonly TextEdit labelPrinterNameTextEdit;
        private readonly MemoEdit commentsMemoEdit;

        public CribInfoControl()
        {
            layoutControl1 = new LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
            cribMemberSpinEdit = Add(new SpinEdit { Name = "cribMemberSpinEdit" }, "Crib", "CribMember");
            nameTextEdit = Add(new TextEdit { Name = "nameTextEdit" }, "Name", "Name");
            siteIDLookUpEdit = Add(new LookUpEdit { Name = "siteIDLookUpEdit" }, "Site", "SiteID");
            cribAreaTextEdit = Add(new TextEdit { Name = "cribAreaTextEdit" }, "Area", "CribArea");
            cribTypeLookUpEdit = Add(new LookUpEdit { Name = "cribTypeLookUpEdit" }, "Crib Type", "CribType");
            cribTelephoneTextEdit = Add(new TextEdit { Name = "cribTelephoneTextEdit" }, "Telephone", "CribTelephone");
            alertEMailAddressTextEdit = Add(new TextEdit { Name = "alertEMailAddressTextEdit" }, "Alert E-Mail Address", "AlertEMailAddress");
            atrAlertEmailAddressTextEdit = Add(new TextEdit { Name = "atrAlertEmailAddressTextEdit" }, "ATR Alert E-Mail Address", "ATRAlertEmailAddress");
            labelPrinterNameTextEdit = Add(new TextEdit { Name = "labelPrinterNameTextEdit" }, "Label Printer", "LabelPrinterName");
            commentsMemoEdit = Add(new MemoEdit { Name = "commentsMemoEdit", MinimumSize = new System.Drawing.Size(200, 80) }, "Comments", "Comments");
            Controls.Add(layoutControl1);
            MainLayoutControl = layoutControl1;
            Name = "CribInfoControl";
        }

        private T Add<T>(T editor, string caption, string property) where T : BaseEdit
        {
            editor.DataBindings.Add(new Binding("EditValue", cribBindingSource, property, true));
            layoutControl1.Root.AddItem(caption, editor, null, DevExpress.XtraLayout.Utils.InsertType.Bottom);
            return editor;
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                siteIDLookUpEdit.Properties.DataSource = SiteProfile.GetAll();
                siteIDLookUpEdit.Properties.ValueMember = "SiteID";
                siteIDLookUpEdit.Properties.DisplayMember = "SiteID";

                var cribTypes = new List<Csla.NameValueListBase<short, string>.NameValuePair>();
                foreach (CribType type in CribType.GetAll())
                {
                    cribTypes.Add(new Csla.NameValueListBase<short, string>.NameValuePair((short)type.CribTypeMember, type.Description));
                }
                cribTypeLookUpEdit.Properties.DataSource = cribTypes;
                cribTypeLookUpEdit.Properties.ValueMember = "Key";
                cribTypeLookUpEdit.Properties.DisplayMember = "Value";

                // The crib number is the key: ProtectKeyFieldCore makes it read-only once the crib
                // exists.
                KeyField = cribMemberSpinEdit.Properties;
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            cribBindingSource.DataSource = src.Current;
            Crib crib = src.Current as Crib;
            if (crib != null && !IsReadOnly)
            {
                cribMemberSpinEdit.Properties.ReadOnly = !crib.IsNew;
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            // An existing crib keeps its number whatever the page allows.
            Crib crib = cribBindingSource.Current as Crib;
            if (crib != null && !crib.IsNew)
            {
                cribMemberSpinEdit.Properties.ReadOnly = true;
            }
        }
    }
}
