using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The craft code properties page, added to the property page by PropertyPageHelper and opened
    /// for a new craft code by ManageItemLimitsControl (OKCancelControlHostForm): the craft code's
    /// fields, bound to the record and saved by the page, as ItemLimitGrpControl does for a group.
    /// </summary>
    public class CraftCodeControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource craftCodeBindingSource;
        private TextEdit craftCodeMemberTextEdit;
        private TextEdit craftDescriptionTextEdit;
        private SpinEdit craftHourlyRateSpinEdit;
        private GridLookUpEdit craftCodeSiteIDGridLookUpEdit;
        private int _top;

        public CraftCodeControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.KeyField = this.craftCodeMemberTextEdit.Properties;
                ColumnEditHelper.InitTableLookupEditor(this.craftCodeSiteIDGridLookUpEdit.Properties, typeof(SiteProfile), "Site ID");
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.craftCodeBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.craftCodeBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.craftCodeMemberTextEdit = AddField("Craft Code:", "CraftCodeMember", new TextEdit());
            this.craftDescriptionTextEdit = AddField("Description:", "CraftDescription", new TextEdit());
            this.craftHourlyRateSpinEdit = AddField("Hourly Rate:", "CraftHourlyRate", new SpinEdit());
            this.craftCodeSiteIDGridLookUpEdit = AddField("Site ID:", "CraftCodeSiteID", new GridLookUpEdit());
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "CraftCodeControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.craftCodeBindingSource, member, true));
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
