using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls
{
    /// <summary>
    /// The serial status history properties page, added to the property page by PropertyPageHelper:
    /// one status change of a serial ID (the rows ItemSerialStatusHistoryControl lists), bound to the
    /// record and saved by the page.
    /// </summary>
    public class ItemSerialStatusHistoryPropertiesControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource serialStatusHistoryBindingSource;
        private TextEdit serialStatusHistoryNoTextEdit;
        private TextEdit serialIdTextEdit;
        private TextEdit parentIdTextEdit;
        private LookUpEdit statusLookUpEdit;
        private LookUpEdit statusReasonCodeLookUpEdit;
        private DateEdit statusDateDateEdit;
        private TextEdit employeeIdTextEdit;
        private TextEdit serialIDEmployeeTextEdit;
        private TextEdit cribBinTextEdit;
        private int _top;

        public ItemSerialStatusHistoryPropertiesControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.statusLookUpEdit.Properties.DataSource = SerialStatusList.GetList();
                this.statusReasonCodeLookUpEdit.Properties.DataSource = ValviVik.CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(StatusReasonCode), string.Empty);
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.serialStatusHistoryBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.serialStatusHistoryBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.serialStatusHistoryNoTextEdit = AddField("History No.:", "SerialStatusHistoryNo", new TextEdit());
            this.serialStatusHistoryNoTextEdit.Properties.ReadOnly = true;
            this.serialIdTextEdit = AddField("Serial ID:", "SerialId", new TextEdit());
            this.parentIdTextEdit = AddField("Parent ID:", "ParentId", new TextEdit());
            this.statusLookUpEdit = AddField("Status:", "Status", new LookUpEdit());
            this.statusLookUpEdit.Properties.ValueMember = "Key";
            this.statusLookUpEdit.Properties.DisplayMember = "Value";
            this.statusLookUpEdit.Properties.NullText = string.Empty;
            this.statusLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Status"));
            this.statusReasonCodeLookUpEdit = AddField("Reason Code:", "StatusReasonCode", new LookUpEdit());
            this.statusReasonCodeLookUpEdit.Properties.ValueMember = "StatusReasonCodeMember";
            this.statusReasonCodeLookUpEdit.Properties.DisplayMember = "StatusReasonCodeMember";
            this.statusReasonCodeLookUpEdit.Properties.NullText = string.Empty;
            this.statusReasonCodeLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("StatusReasonCodeMember", "Reason Code"));
            this.statusReasonCodeLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("StatusReasonDescription", "Description"));
            this.statusDateDateEdit = AddField("Status Date:", "StatusDate", new DateEdit());
            this.employeeIdTextEdit = AddField("Employee ID:", "EmployeeId", new TextEdit());
            this.serialIDEmployeeTextEdit = AddField("Serial ID Employee:", "SerialIDEmployee", new TextEdit());
            this.cribBinTextEdit = AddField("Crib/Bin:", "CribBin", new TextEdit());
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "ItemSerialStatusHistoryPropertiesControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.serialStatusHistoryBindingSource, member, true));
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
