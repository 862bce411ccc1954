using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    /// <summary>
    /// The work order template properties page, added to the property page by PropertyPageHelper: the
    /// template's ID, description, type, owner and estimates, bound to the template and saved by the
    /// page, as WorkOrderGeneral does for a work order.
    /// </summary>
    public class WOTemplateControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource wODefBindingSource;
        private TextEdit wODefNoTextEdit;
        private TextEdit wODefIDTextEdit;
        private TextEdit wODefDescriptionTextEdit;
        private LookUpEdit wOTypeNoLookUpEdit;
        private TextEdit wODefOwnerTextEdit;
        private TextEdit ownerNameTextEdit;
        private DateEdit dateCreatedDateEdit;
        private SpinEdit wODefRevisionSpinEdit;
        private SpinEdit wODefEstimatedCostSpinEdit;
        private CheckEdit wODefInactiveCheckEdit;
        private MemoEdit wODefCommentMemoEdit;
        private int _top;

        public WOTemplateControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.KeyField = this.wODefIDTextEdit.Properties;
                this.wOTypeNoLookUpEdit.Properties.DataSource = WOTypeList.GetList();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.wODefBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.wODefBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.wODefNoTextEdit = AddField("Template No.:", "WODefNo", new TextEdit());
            this.wODefNoTextEdit.Properties.ReadOnly = true;
            this.wODefIDTextEdit = AddField("Template ID:", "WODefID", new TextEdit());
            this.wODefDescriptionTextEdit = AddField("Description:", "WODefDescription", new TextEdit());
            this.wOTypeNoLookUpEdit = AddField("Type:", "WOTypeNo", new LookUpEdit());
            this.wOTypeNoLookUpEdit.Properties.ValueMember = "Key";
            this.wOTypeNoLookUpEdit.Properties.DisplayMember = "Value";
            this.wOTypeNoLookUpEdit.Properties.NullText = string.Empty;
            this.wOTypeNoLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Type"));
            this.wODefOwnerTextEdit = AddField("Owner:", "WODefOwner", new TextEdit());
            this.ownerNameTextEdit = AddField("Owner Name:", "OwnerName", new TextEdit());
            this.ownerNameTextEdit.Properties.ReadOnly = true;
            this.dateCreatedDateEdit = AddField("Created:", "DateCreated", new DateEdit());
            this.wODefRevisionSpinEdit = AddField("Revision:", "WODefRevision", new SpinEdit());
            this.wODefRevisionSpinEdit.Properties.IsFloatValue = false;
            this.wODefEstimatedCostSpinEdit = AddField("Estimated Cost:", "WODefEstimatedCost", new SpinEdit());
            this.wODefInactiveCheckEdit = AddField("Inactive:", "WODefInactive", new CheckEdit());
            this.wODefInactiveCheckEdit.Properties.Caption = string.Empty;
            this.wODefInactiveCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.wODefCommentMemoEdit = AddField("Comment:", "WODefComment", new MemoEdit(), 3 * RowHeight);
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "WOTemplateControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.wODefBindingSource, member, true));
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
